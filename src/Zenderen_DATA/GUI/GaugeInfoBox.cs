using System;
using System.Windows.Forms;

namespace Zenderen.Zenderen_DATA.GUI
{
    /// <summary>
    /// Read-only text of the page's gauge name, file name and reading date.
    /// </summary>
    class GaugeInfoBox : TextBox
    {
        public GaugeInfoBox(string gaugeName, string fileName, string date)
        {
            Dock = DockStyle.Fill;
            Multiline = true;
            ReadOnly = true;
            BorderStyle = BorderStyle.None;
            Text = strings_GUI.GaugeName + ": " + gaugeName + Environment.NewLine +
                   strings_GUI.FilePath + ": " + fileName + Environment.NewLine +
                   strings_GUI.ReadingDate + ": " + date;
        }
    }
}
