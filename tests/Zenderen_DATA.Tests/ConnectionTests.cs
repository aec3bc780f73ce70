using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using Zenderen.Gauges;
using Zenderen.Zenderen_DATA.Connection;
using Zenderen.Zenderen_DATA.GUI;
using WinTimer = System.Windows.Forms.Timer;

namespace Zenderen.Tests
{
    /// <summary>
    /// Reading a gauge as a user does: a gauge menu item, the real dialog and connector, and a
    /// device stand-in from stubs/devices fed with its sample dump. Needs the README's test command
    /// (LD_PRELOAD and LD_LIBRARY_PATH on stubs/devices/bin, write access to /dev).
    /// </summary>
    public class ConnectionTests : IDisposable
    {
        const string Port = "/dev/ttyUSB93";
        static readonly string Devices = FindDevices();
        Process gauge;

        static ConnectionTests()
        {
            // Mono reads it once, at the first registry access.
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Path.GetTempPath(), "zenderen-tests-registry"));
        }

        static string FindDevices()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(dir, "stubs", "devices")))
                dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            return Path.Combine(dir, "stubs", "devices");
        }

        /// <summary>A gauge on a pty linked as Port; with vidPid a USB virtual COM gauge.</summary>
        void StartSerialGauge(string dump, string vidPid = "")
        {
            gauge = Process.Start(new ProcessStartInfo("sh", string.Join(" ", Path.Combine(Devices, "serial-gauge.sh"), dump, Port, vidPid)) { UseShellExecute = false });
            for (int i = 0; i < 50 && !File.Exists(Port); i++)
                Thread.Sleep(100);
        }

        public void Dispose()
        {
            if (gauge != null && !gauge.HasExited)
                gauge.Kill();
            if (gauge != null)
                gauge.WaitForExit();
            File.Delete(Port);
            Environment.SetEnvironmentVariable("HIDAPI_DUMP", null);
        }

        /// <summary>
        /// Clicks the item (a menu path from the Gauge button, or the quick-connect button) in a
        /// new main window; onDialog (if any) runs on the first tick that finds the connection dialog
        /// open, onTick (if any) on every tick (with any message box the connector shows). After 20 s
        /// every window but the main one is closed. Returns the gauge of the new tab, or null when no tab was opened.
        /// </summary>
        static GaugeBasic Read(Action<Form> onDialog, Action<Form, Form> onTick, params string[] menu)
        {
            using (FormMain main = new FormMain())
            using (WinTimer timer = new WinTimer { Interval = 200 })
            {
                main.Show();
                ToolStripItem item = Probe.Get<ToolStripButton>(main, "buttonGaugeConnect");
                if (menu.Length > 0)
                    item = Probe.Get<ToolStripDropDownButton>(main, "buttonGaugeSelect");
                foreach (string text in menu)
                    item = ((ToolStripDropDownItem)item).DropDownItems.Cast<ToolStripItem>().First(i => i.Text == text);
                Form dialog = null;
                DateTime end = DateTime.Now.AddSeconds(20);
                timer.Tick += (s, e) =>
                {
                    Form[] open = Application.OpenForms.Cast<Form>().ToArray();
                    if (DateTime.Now > end)
                        foreach (Form form in open.Where(f => f != main))
                            form.BeginInvoke((MethodInvoker)form.Close);
                    Form found = open.FirstOrDefault(f => f is FormCOMConnector || f is FormUSBConnector);
                    if (found == null)
                        return;
                    if (dialog == null)
                    {
                        dialog = found;
                        onDialog?.Invoke(dialog);
                    }
                    onTick?.Invoke(dialog, open.FirstOrDefault(f => f.GetType().Name == "MessageBoxForm"));
                };
                timer.Start();
                item.PerformClick();
                TabControl tabs = Probe.Get<TabControl>(main, "tabDevices");
                return tabs.TabCount == 0 ? null : ((DevicePage)tabs.SelectedTab).GetGauge();
            }
        }

        static void Connect(Form dialog)
        {
            Probe.Get<ComboBox>(dialog, "comboPorts").SelectedItem = Port;
            Probe.Get<Button>(dialog, "buttonConnect").PerformClick();
        }

        static float[][] Points(GaugeBasic gauge)
        {
            return Enumerable.Range(0, gauge.GetGroupNum()).Select(i => gauge.GetGroup(i).GetPointsTable().Rows
                .Cast<DataRow>().Select(r => (float)r["final"]).ToArray()).ToArray();
        }

        static string Name(GaugeTypes type)
        {
            return GaugeTypesStrings.GetString(type);
        }

        [Fact]
        public void ComGaugeIsReadIntoANewTab()
        {
            StartSerialGauge(Path.Combine(Devices, "bulat1s.hex"));
            GaugeBasic gauge = Read(Connect, null, "Ultrasound", Name(GaugeTypes.Bulat_1S));

            Assert.Equal(GaugeTypes.Bulat_1S, gauge.GetGaugeType());
            Assert.Equal(new[] { new[] { 12.3f, 8.7f, 10.5f }, new[] { 1.25f, 2.5f } }, Points(gauge));
        }

        [Fact]
        public void UsbVirtualComGaugeIsFoundThroughTheRegistryAndRead()
        {
            StartSerialGauge(Path.Combine(Devices, "ktu.hex"), "10c4_ea60");
            GaugeBasic gauge = Read(null, null, "Hardness", Name(GaugeTypes.Zenderen_TU));

            Assert.Equal(GaugeTypes.Zenderen_TU, gauge.GetGaugeType());
            Assert.Equal(new[] { new[] { 45.5f, 46.2f, 47f }, new[] { 210f, 215f } }, Points(gauge));
        }

        [Fact]
        public void WithoutAGaugeTheUsbDialogSaysNotFoundUntilCancelAndQuickConnectStartsItAgain()
        {
            int ticks = 0;
            string text = null;
            Thread worker = null;
            GaugeBasic gauge = Read(null, (dialog, box) =>
            {
                if (++ticks < 8)
                    return;
                text = Probe.Get<Label>(dialog, "labelInfo").Text;
                worker = Probe.Get<Thread>(dialog, "worker");
                Probe.Get<Button>(dialog, "buttonCancel").PerformClick();
            }, "Coating thickness", Name(GaugeTypes.Zenderen_K6c));

            Assert.Null(gauge);
            Assert.Null(worker);
            Assert.Equal(strings_Connection.ConnectionNotDetected, text);

            Environment.SetEnvironmentVariable("HIDAPI_DUMP", Path.Combine(Devices, "k6c.hex"));
            gauge = Read(null, null);

            Assert.Equal(GaugeTypes.Zenderen_K6c, gauge.GetGaugeType());
            Assert.Equal(new[] { new[] { 12.5f, 13f, 11.75f }, new[] { 40.2f, 39.8f } }, Points(gauge));
        }

        [Fact]
        public void HidGaugeIsReadThroughTheK5EntryIntoANewTab()
        {
            // The K5 entry looks for a K5 on USB virtual COM and for a K6C working as a K5 on HID.
            Environment.SetEnvironmentVariable("HIDAPI_DUMP", Path.Combine(Devices, "k5hid.hex"));
            GaugeBasic gauge = Read(null, null, "Coating thickness", Name(GaugeTypes.Zenderen_K5));

            Assert.Equal(GaugeTypes.Zenderen_K5, gauge.GetGaugeType());
            Assert.Equal(new[] { new[] { 0.12f, 0.5f }, new[] { 1.25f } }, Points(gauge));
        }

        [Fact]
        public void BrokenDumpEndsInTheConnectorsErrorWithNoGauge()
        {
            string dump = Path.GetTempFileName();
            File.WriteAllText(dump, File.ReadAllText(Path.Combine(Devices, "bulat2.hex")).Replace("06 68", "06 69"));
            StartSerialGauge(dump);
            string message = null;
            Thread worker = null;
            GaugeBasic gauge = Read(Connect, (dialog, box) =>
            {
                worker = Probe.Get<Thread>(dialog, "worker");
                if (box != null && message == null)
                {
                    message = (string)box.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(box);
                    box.BeginInvoke((MethodInvoker)box.Close);
                }
                else if (message != null && box == null && !worker.IsAlive)
                    dialog.Close();
            }, "Ultrasound", Name(GaugeTypes.Bulat_2));
            File.Delete(dump);

            Assert.Null(gauge);
            Assert.Equal(strings_Gauges.CheckSumError, message);
            Assert.False(worker.IsAlive);
        }
    }
}
