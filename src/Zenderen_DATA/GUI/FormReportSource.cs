using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Zenderen.Gauges.Groups;

namespace Zenderen.Zenderen_DATA.GUI
{
    public delegate void ReportLoader(IEnumerable<GroupIndexed> batches);

    // SKELETON: filled by the report work.
    class FormReportSource : Form
    {
        public FormReportSource(IEnumerable<GroupIndexed> groups, GroupIndexed selected, ReportLoader loader)
        {
            throw new NotImplementedException();
        }
    }
}
