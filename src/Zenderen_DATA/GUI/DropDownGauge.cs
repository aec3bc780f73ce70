using System;
using System.Windows.Forms;
using Zenderen.Gauges;

namespace Zenderen.Zenderen_DATA.GUI
{
    /// <summary>
    /// Gauge menu item: a click hands its gauge type to the launcher.
    /// </summary>
    class DropDownGauge : ToolStripMenuItem
    {
        GaugeTypes gaugeType;
        FormMain.ConnectorLauncherDelegate launcher;

        public DropDownGauge(GaugeTypes gaugeType, FormMain.ConnectorLauncherDelegate launcher, string text)
        {
            this.gaugeType = gaugeType;
            this.launcher = launcher;
            this.Text = text;
            this.Click += new EventHandler(DropDownGauge_Click);
        }

        void DropDownGauge_Click(object sender, EventArgs e)
        {
            launcher(gaugeType);
        }
    }
}
