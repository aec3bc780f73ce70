using System;
using System.Drawing;
using System.Windows.Forms;
using Zenderen.Zenderen_DATA.Report;

namespace Zenderen.Zenderen_DATA.GUI
{
    /// <summary>
    /// Report window: the whole client area is the report panel; the chart images it uses are
    /// deleted when the window closes.
    /// </summary>
    class FormReport : Form
    {
        private WebPanel webPanel;

        public FormReport(ReportData reportData)
        {
            webPanel = new WebPanel(reportData);
            this.Controls.Add(webPanel);
            this.ClientSize = new Size(800, 600);
            this.Text = strings_GUI.FormReportTitle;
            this.FormClosed += new FormClosedEventHandler((s, e) => { webPanel.WebPanel_ClearTempFiles(); });
        }
    }
}
