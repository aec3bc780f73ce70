/*
 * Checks the main window just after it is built: its title prefix, which toolbar buttons are
 * enabled before any file or gauge is in use, the Connect and Open labels, and the gauge menu down
 * to the connection choices of the first ultrasound gauge.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;
using Zenderen.Zenderen_DATA;
using Zenderen.Zenderen_DATA.GUI;

namespace Zenderen.Tests
{
    public class StartTests
    {
        [Fact]
        public void MainWindowOpensWithGaugeMenuAndFileButtons()
        {
            // Fixes the stored last-gauge value before the form is built, so the checks do not
            // depend on what an earlier run saved.
            Settings.Default.gauge_last = 0;
            using (FormMain form = new FormMain())
            {
                Assert.StartsWith("Zenderen-DATA v.", form.Text);
                Assert.True(Probe.Get<ToolStripButton>(form, "buttonOpen").Enabled);
                Assert.True(Probe.Get<ToolStripButton>(form, "buttonSettings").Enabled);
                Assert.False(Probe.Get<ToolStripButton>(form, "buttonSave").Enabled);
                Assert.False(Probe.Get<ToolStripButton>(form, "buttonClose").Enabled);
                Assert.False(Probe.Get<ToolStripButton>(form, "buttonReport").Enabled);
                ToolStripButton connect = Probe.Get<ToolStripButton>(form, "buttonGaugeConnect");
                Assert.False(connect.Enabled);
                Assert.Equal("Connect", connect.Text);
                Assert.Equal("Open", Probe.Get<ToolStripButton>(form, "buttonOpen").Text);

                ToolStripDropDownButton gauges = Probe.Get<ToolStripDropDownButton>(form, "buttonGaugeSelect");
                string[] top = gauges.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text).ToArray();
                // Top level of the gauge menu, in this order: three gauge categories, then two
                // more items.
                Assert.Equal(new[] { "Ultrasound", "Coating thickness", "Hardness", "ВД1", "К6ИЕ" }, top);
                ToolStripMenuItem ultrasound = (ToolStripMenuItem)gauges.DropDownItems[0];
                ToolStripMenuItem bulat1m = (ToolStripMenuItem)ultrasound.DropDownItems[0];
                Assert.Equal("БУЛАТ-1М", bulat1m.Text);
                // The first ultrasound gauge offers a USB and a COM connection, in that order.
                Assert.Equal(new[] { "USB", "COM" }, bulat1m.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text).ToArray());
            }
        }
    }
}
