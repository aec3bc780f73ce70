using System;
using System.Windows.Forms;
using Zenderen.Zenderen_DATA.Report;

namespace Zenderen.Zenderen_DATA.GUI
{
    // SKELETON: filled by the report work.
    class FormReport : Form
    {
        public FormReport(ReportData reportData)
        {
            throw new NotImplementedException();
        }
    }
}
