using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using Zenderen.Gauges;
using Zenderen.Gauges.Groups;
using Zenderen.Zenderen_DATA.GUI;
using Zenderen.Zenderen_DATA.Report;

namespace Zenderen.Tests
{
    public class ReportTests
    {
        // K5 dump: two ignored bytes, batch count, batch lengths, readings (0xC000: tenths), FF FF.
        static GaugeK5 Gauge(params int[][] batches)
        {
            List<int> words = new List<int> { 0, batches.Length };
            words.AddRange(batches.Select(b => b.Length));
            foreach (int[] b in batches)
                words.AddRange(b.Select(v => 0xC000 | v));
            ArrayList dump = new ArrayList();
            foreach (int w in words)
            {
                dump.Add((byte)(w & 0xFF));
                dump.Add((byte)(w >> 8));
            }
            dump.Add((byte)0xFF);
            dump.Add((byte)0xFF);
            return new GaugeK5(dump);
        }

        // Interim: what DevicePage.generate_ReportData builds, with two image files per group.
        static ReportData Data(GaugeK5 gauge, IEnumerable<GroupIndexed> batches)
        {
            ReportData rd = new ReportData { Gauge = "K5", DateCurrent = "01.01.2026", Comment = "c", TempFiles = new List<string>() };
            rd.customTags = gauge.GetCustomTagKeys();
            rd.statTags = new string[0];
            foreach (GroupIndexed b in batches)
            {
                Dictionary<string, string[]> tags = gauge.GetGroupTagsAndValues(b);
                foreach (string chart in new[] { "points", "hist" })
                {
                    string png = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".png");
                    using (Bitmap bmp = new Bitmap(4, 4)) bmp.Save(png);
                    rd.TempFiles.Add(png);
                    tags.Add("{chart_" + chart + "}", new[] { "<img src=\"" + png + "\"/><br/>", chart });
                }
                int len;
                string[,] table = b.group.GetActivePointsStringsTable(out len);
                rd.GroupData.Add(new GroupReport { TableLen = len, TableData = table, TagsAndValues = tags, Index = b.ix });
            }
            return rd;
        }

        // Answers the next modal dialog (a file dialog here) once the message loop shows it.
        static void OnModal(Action<Form> act)
        {
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Modal);
                if (f == null)
                    return;
                timer.Stop();
                act(f);
            };
            timer.Start();
        }

        static IEnumerable<Control> All(Control c)
        {
            return c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x)));
        }

        // Types the path into Mono's file dialog and presses its Open/Save button.
        static void FileDialog(string path)
        {
            OnModal(f =>
            {
                All(f).OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                ((Button)f.AcceptButton).PerformClick();
            });
        }

        static T Field<T>(WebPanel panel, string name)
        {
            return Probe.Get<T>(panel, name);
        }

        [Fact]
        public void ReportSourceTicksSelectedGroupAndSelectLoadsTickedInOrder()
        {
            GaugeK5 gauge = Gauge(new[] { 11 }, new[] { 22 }, new[] { 33 });
            GroupIndexed selected = gauge.GetGroups().ElementAt(1);
            List<int> loaded = null;
            using (FormReportSource f = new FormReportSource(gauge.GetGroups(), selected, b => loaded = b.Select(g => g.ix).ToList()))
            {
                f.Show();
                CheckedListBox list = Probe.Get<CheckedListBox>(f, "listGroups");
                Assert.Equal(new[] { 1 }, list.CheckedIndices.Cast<int>());
                list.SetItemChecked(2, true);
                Probe.Get<Button>(f, "buttonSelect").PerformClick();
                Assert.Equal(new[] { 2, 3 }, loaded);
                Assert.Equal(DialogResult.OK, f.DialogResult);
                Probe.Get<Button>(f, "buttonSelectAll").PerformClick();
                Probe.Get<Button>(f, "buttonSelect").PerformClick();
                Assert.Equal(new[] { 1, 2, 3 }, loaded);
            }
        }

        [Fact]
        public void ReportWindowShowsBothGroupsAndSaveHtmlCopiesImages()
        {
            GaugeK5 gauge = Gauge(new[] { 123, 456 }, new[] { 789 });
            ReportData rd = Data(gauge, gauge.GetGroups());
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(dir);
            using (FormReport form = new FormReport(rd))
            {
                form.Show();
                Application.DoEvents();
                WebPanel panel = Probe.Get<WebPanel>(form, "webPanel");
                string code = Field<RichTextBox>(panel, "editCode").Text;
                Assert.Contains("<td>12.3</td>", code);
                Assert.Contains("<td>78.9</td>", code);
                Assert.Equal(2, code.Split(new[] { "<table class=\"readings\">" }, StringSplitOptions.None).Length - 1);
                Assert.All(rd.TempFiles, p => Assert.Contains(p, code));

                FileDialog(Path.Combine(dir, "Lot.html"));
                Field<ToolStripButton>(panel, "btnSaveHTML").PerformClick();
                string saved = File.ReadAllText(Path.Combine(dir, "Lot.html"));
                foreach (string p in rd.TempFiles)
                {
                    Assert.True(File.Exists(Path.Combine(dir, "Lot", Path.GetFileName(p))));
                    Assert.Contains("src=\"Lot/" + Path.GetFileName(p) + "\"", saved);
                    Assert.DoesNotContain(p, saved);
                }
                form.Close();
                Assert.All(rd.TempFiles, p => Assert.False(File.Exists(p)));
            }
            Directory.Delete(dir, true);
        }
    }
}
