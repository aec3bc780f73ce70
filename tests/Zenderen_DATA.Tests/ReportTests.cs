/*
 * Builds K5 gauges from plain readings, opens them as pages of FormMain and drives the report
 * window that LoadReport or the report button opens, reading its private template and code
 * editors. The tests check which groups a report covers, how tags in the page and batch templates
 * are filled, that a template survives a save and an open, and that saved HTML takes its images
 * along. File dialogs and the group chooser are modal, so each is answered by a Probe.OnModal
 * timer set up before the click that shows it. Every report window is closed before its FormMain
 * is disposed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using Zenderen.Gauges;
using Zenderen.Zenderen_DATA.GUI;
using Zenderen.Zenderen_DATA.Report;

namespace Zenderen.Tests
{
    public class ReportTests
    {
        public ReportTests()
        {
            // The save and open tests show real Mono file dialogs, which need the desktop folder.
            Probe.DesktopFolder();
        }

        // K5 dump: two ignored bytes, batch count, batch lengths, readings (0xC000: tenths), FF FF.
        static GaugeK5 Gauge(params int[][] batches)
        {
            // e.g. Gauge({111, 112}, {221}) gives the words 0, 2, 2, 1, then 0xC06F, 0xC070,
            // 0xC0DD.
            List<int> words = new List<int> { 0, batches.Length };
            words.AddRange(batches.Select(b => b.Length));
            foreach (int[] b in batches)
                words.AddRange(b.Select(v => 0xC000 | v));
            ArrayList dump = new ArrayList();
            foreach (int w in words)
            {
                dump.Add((byte)(w & 0xFF));
                // Low byte first; w >> 8 keeps the flag bits in the high byte.
                dump.Add((byte)(w >> 8));
            }
            dump.Add((byte)0xFF);
            dump.Add((byte)0xFF);
            return new GaugeK5(dump);
        }

        // Opens the gauge as a page of the main window, as a read or an opened file does.
        static DevicePage Page(FormMain main, GaugeBasic gauge)
        {
            DevicePage page = new DevicePage(gauge, Probe.Get<FormMain.ToolstripProvider>(main, "toolstripEditProvider"), "");
            TabControl tabs = Probe.Get<TabControl>(main, "tabDevices");
            tabs.Controls.Add(page);
            tabs.SelectTab(page);
            tabs.Visible = true;
            main.Show();
            Application.DoEvents();
            return page;
        }

        // The report window LoadReport opens for the page's groups.
        static WebPanel Report(FormMain main, GaugeBasic gauge)
        {
            Page(main, gauge);
            // Passing all groups straight to LoadReport skips the chooser that the report button
            // shows.
            main.LoadReport(gauge.GetGroups());
            Application.DoEvents();
            // The last FormReport opened is the one this call made.
            return Probe.Get<WebPanel>(Application.OpenForms.OfType<FormReport>().Last(), "webPanel");
        }

        static IEnumerable<Control> All(Control c)
        {
            // Depth first: each control comes before its own children.
            return c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x)));
        }

        // Types the path into Mono's file dialog and presses its Open/Save button.
        static void FileDialog(string path)
        {
            Probe.OnModal(f =>
            {
                // Only the exact ComboBox type with DropDown style is taken, which picks the file
                // name box among the dialog's combo boxes.
                All(f).OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                ((Button)f.AcceptButton).PerformClick();
            });
        }

        static T Get<T>(object target, string field)
        {
            return Probe.Get<T>(target, field);
        }

        static void Tab(WebPanel panel, string page)
        {
            Get<TabControl>(panel, "tabControl").SelectedTab = Get<TabPage>(panel, page);
        }

        static void Click(WebPanel panel, string button)
        {
            Get<ToolStripButton>(panel, button).PerformClick();
            Application.DoEvents();
        }

        static int Count(string text, string part)
        {
            // Counts non-overlapping occurrences, e.g. "<td>" found twice splits the text into
            // three parts, giving 2.
            return text.Split(new[] { part }, StringSplitOptions.None).Length - 1;
        }

        [Fact]
        public void ReportButtonOffersPageGroupsAndSelectBuildsReportOfTickedOnes()
        {
            GaugeK5 gauge = Gauge(new[] { 111, 112 }, new[] { 221, 222 }, new[] { 331 });
            using (FormMain main = new FormMain())
            {
                DataGridView grid = Get<GridGroups>(Page(main, gauge), "gridGroups");
                // Group 2 is made current; the chooser then starts with only that group ticked.
                grid.CurrentCell = grid.Rows[1].Cells[0];
                int[] ticked = null;
                // The chooser is modal, so its answer is set up before the click that shows it.
                Probe.OnModal(f =>
                {
                    CheckedListBox list = Get<CheckedListBox>(f, "listGroups");
                    ticked = list.CheckedIndices.Cast<int>().ToArray();
                    Get<Button>(f, "buttonSelectAll").PerformClick();
                    // Select all, then unticking the first entry, leaves groups 2 and 3.
                    list.SetItemChecked(0, false);
                    Get<Button>(f, "buttonSelect").PerformClick();
                });
                Get<ToolStripButton>(main, "buttonReport").PerformClick();
                Application.DoEvents();
                Assert.Equal(new[] { 1 }, ticked);

                WebPanel panel = Get<WebPanel>(Application.OpenForms.OfType<FormReport>().Single(), "webPanel");
                string code = Get<RichTextBox>(panel, "editCode").Text;
                // The header counts two groups; group 1's readings are absent and every reading of
                // groups 2 and 3 is present.
                Assert.Contains("<td class=\"vheader\">Groups</td><td>2</td>", code);
                Assert.DoesNotContain("<td>11.1</td>", code);
                foreach (string v in new[] { "22.1", "22.2", "33.1" })
                    Assert.Contains("<td>" + v + "</td>", code);
                Assert.Equal(2, Count(code, "<table class=\"readings\">"));
                // One taglist more than the groups, and two images per group.
                Assert.Equal(1 + 2, Count(code, "<table class=\"taglist\""));
                Assert.Equal(4, Count(code, "<img src=\""));
                // No {tag} may be left unfilled.
                Assert.DoesNotMatch(@"\{\w+\}", code);
                panel.FindForm().Close();
            }
        }

        [Fact]
        public void GroupWithNoActivePointsStillGivesReport()
        {
            GaugeK5 gauge = Gauge(new[] { 111, 112 });
            // Every point of the only group is made inactive before the report is built.
            foreach (System.Data.DataRow row in gauge.GetGroup(0).GetPointsTable().Rows)
                row["isActive"] = false;
            using (FormMain main = new FormMain())
            {
                WebPanel panel = Report(main, gauge);
                string code = Get<RichTextBox>(panel, "editCode").Text;
                Assert.Contains("<tr class=\"hheader\">", code);
                Assert.DoesNotContain("<td>11.1</td>", code);
                // The group's two images still appear.
                Assert.Equal(2, Count(code, "<img src=\""));
                panel.FindForm().Close();
            }
        }

        [Fact]
        public void TagFromMenuIsInsertedAndApplyFillsIt()
        {
            using (FormMain main = new FormMain())
            {
                WebPanel panel = Report(main, Gauge(new[] { 111 }, new[] { 221 }));
                Tab(panel, "pageTemplate");
                RichTextBox template = Get<RichTextBox>(panel, "editPageTemplate");
                // Cleared so the result holds only the inserted tags and the typed slash.
                template.Text = "";
                ToolStripDropDownButton menu = Get<ToolStripDropDownButton>(panel, "addMenu");
                // The item inserts its tag at the caret; {batch_quantity} is the number of groups,
                // 2 here.
                menu.DropDownItems.OfType<DropDownString>().Single(i => i.Text2 == "{batch_quantity}").PerformClick();
                template.SelectedText = "/";
                // The last menu entry holds the items for the last group, whose {batch_index}{2}
                // fills with 2.
                ToolStripMenuItem group2 = (ToolStripMenuItem)menu.DropDownItems[menu.DropDownItems.Count - 1];
                group2.DropDownItems.OfType<DropDownString>().Single(i => i.Text2 == "{batch_index}{2}").PerformClick();
                Click(panel, "btnApplyTemplate");
                Assert.Equal("2/2", Get<RichTextBox>(panel, "editCode").Text);
                panel.FindForm().Close();
            }
        }

        [Fact]
        public void EditedBatchTemplateAppliesToEveryGroupAndResetRestoresBoth()
        {
            using (FormMain main = new FormMain())
            {
                WebPanel panel = Report(main, Gauge(new[] { 111 }, new[] { 221 }));
                RichTextBox batch = Get<RichTextBox>(panel, "editBatchTemplate");
                RichTextBox page = Get<RichTextBox>(panel, "editPageTemplate");
                // Both texts are kept to check that Reset restores them.
                string batchText = batch.Text, pageText = page.Text;
                Tab(panel, "pageBatchTemplate");
                // One paragraph per group shows that the batch template is applied to each group.
                batch.Text = "<p>{batch_index}</p>";
                Click(panel, "btnApplyTemplate");
                string code = Get<RichTextBox>(panel, "editCode").Text;
                Assert.Contains("<p>1</p>", code);
                Assert.Contains("<p>2</p>", code);
                Click(panel, "buttonResetChanges");
                Assert.Equal(batchText, batch.Text);
                Assert.Equal(pageText, page.Text);
                panel.FindForm().Close();
            }
        }

        // The file dialogs are real: a timer types the path into Mono's dialog and presses its button.
        [Fact]
        public void TemplateSavedToFileOpensAgain()
        {
            // A random name under the temp folder, deleted at the end.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".html");
            using (FormMain main = new FormMain())
            {
                WebPanel panel = Report(main, Gauge(new[] { 111 }));
                RichTextBox batch = Get<RichTextBox>(panel, "editBatchTemplate");
                string batchText = batch.Text;
                Tab(panel, "pageBatchTemplate");
                // Set up before the click, as the save dialog blocks inside it.
                FileDialog(file);
                Click(panel, "buttonSaveTemplate");
                Assert.Equal(batchText, File.ReadAllText(file));
                // Applying "x" replaces the code first, so the check after opening sees code
                // rebuilt from the loaded template.
                batch.Text = "x";
                Click(panel, "btnApplyTemplate");
                FileDialog(file);
                Click(panel, "buttonOpenTemplate");
                Assert.Equal(batchText, batch.Text);
                Assert.Contains("<td>11.1</td>", Get<RichTextBox>(panel, "editCode").Text);
                panel.FindForm().Close();
            }
            File.Delete(file);
        }

        [Fact]
        public void SavedHtmlShowsImagesFromItsFolderAndClosingDeletesTempImages()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(dir);
            using (FormMain main = new FormMain())
            {
                WebPanel panel = Report(main, Gauge(new[] { 111 }, new[] { 221 }));
                // The report's temporary image paths, kept to check them after saving and closing.
                List<string> images = Get<ReportData>(panel, "reportData").TempFiles;
                FileDialog(Path.Combine(dir, "Lot.html"));
                Click(panel, "btnSaveHTML");
                string saved = File.ReadAllText(Path.Combine(dir, "Lot.html"));
                // Two images for each of the two groups.
                Assert.Equal(4, images.Count);
                foreach (string p in images)
                {
                    // Each image is copied into a folder named after the HTML file and linked by a
                    // relative path, and its temporary path appears nowhere in the page.
                    Assert.True(File.Exists(Path.Combine(dir, "Lot", Path.GetFileName(p))));
                    Assert.Contains("<img src=\"Lot/" + Path.GetFileName(p) + "\"", saved);
                    Assert.DoesNotContain(p, saved);
                }
                panel.FindForm().Close();
                // Closing the report removes every temporary image.
                Assert.All(images, p => Assert.False(File.Exists(p)));
            }
            Directory.Delete(dir, true);
        }
    }
}
