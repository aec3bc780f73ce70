/*
 * Opens one two-group K5 gauge as a tab of a shown FormMain and drives the page through its
 * private controls. It checks that choosing a group, unticking a point, typing a value or a
 * comment changes the statistics, chart, gauge data and changed flag as expected. xUnit builds a
 * new instance for every test, so each starts from the same fresh form and gauge, and Dispose
 * closes the form. Pump lets the message loop handle what bindings and focus changes post before a
 * result is read.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Xunit;
using Zenderen.Gauges;
using Zenderen.Zenderen_DATA;
using Zenderen.Zenderen_DATA.GUI;

namespace Zenderen.Tests
{
    /// <summary>
    /// A gauge page as FormMain opens it: groups, points, statistics, chart and comment.
    /// </summary>
    public class PageTests : IDisposable
    {
        readonly FormMain form;
        /// <summary>
        /// The same object the page edits, so changes are read straight from its tables.
        /// </summary>
        readonly GaugeBasic gauge;
        readonly DevicePage page;

        /// <summary>
        /// A K5 dump with groups of 12.3 13.0 11.8 12.5 and of 5.0 5.5 5.2 (bits 15-14 set: tenths).
        /// </summary>
        public PageTests()
        {
            // Little-endian words: an ignored word, 2 batches, lengths 4 and 3.
            ArrayList dump = new ArrayList { (byte)0, (byte)0, (byte)2, (byte)0, (byte)4, (byte)0, (byte)3, (byte)0 };
            foreach (int v in new[] { 123, 130, 118, 125, 50, 55, 52 })
            {
                dump.Add((byte)(v & 0xFF));
                // 0xC0 sets bits 15-14 of the high byte; v >> 8 is 0 for these values, e.g. 123
                // gives 0x7B, 0xC0.
                dump.Add((byte)(0xC0 | (v >> 8)));
            }
            dump.Add((byte)0xFF);
            dump.Add((byte)0xFF);
            gauge = new GaugeK5(dump);
            // Settings.Default is shared by all tests, so this value is set before the form is
            // built.
            Settings.Default.gauge_last = 0;
            form = new FormMain();
            // The path is only passed along; the first test finds it in the info box text.
            page = new DevicePage(gauge, Probe.Get<FormMain.ToolstripProvider>(form, "toolstripEditProvider"), "/data/k5.dat");
            TabControl tabs = Probe.Get<TabControl>(form, "tabDevices");
            tabs.Controls.Add(page);
            tabs.SelectTab(page);
            tabs.Visible = true;
            form.Show();
            Pump();
        }

        public void Dispose()
        {
            form.Dispose();
        }

        static void Pump()
        {
            // Several rounds, as handling one message can post others.
            for (int i = 0; i < 5; i++)
                Application.DoEvents();
        }

        T Field<T>(string name)
        {
            return Probe.Get<T>(page, name);
        }

        string Stat(int row)
        {
            // Row 1 holds the mean, e.g. (12.3 + 13.0 + 11.8 + 12.5) / 4 = 12.4 for group 0.
            return (string)Field<StatBox>("statBox").GetData().Rows[row]["val"];
        }

        [Fact]
        public void ChoosingAGroupShowsItsPointsStatisticsAndChart()
        {
            GridGroups groups = Field<GridGroups>("gridGroups");
            GridPoints points = Field<GridPoints>("gridPoints");
            Assert.Equal(2, groups.Rows.Count);
            Assert.Equal(4, points.Rows.Count);
            Assert.Equal("12.4", Stat(1));

            // Moving the current cell to row 1 selects the second group.
            groups.CurrentCell = groups.Rows[1].Cells[0];
            Pump();
            Assert.Equal(3, points.Rows.Count);
            Assert.Equal(5.5f, (float)points.Rows[1].Cells["final"].Value);
            // The header is shown in full, not cut when the grid is bound again.
            Assert.True(points.Columns["final"].Width >= TextRenderer.MeasureText(points.Columns["final"].HeaderText, points.Font).Width);
            // (5.0 + 5.5 + 5.2) / 3 = 5.233; row 4 shows 5.5, the largest of the three.
            Assert.Equal("5.233", Stat(1));
            Assert.Equal("5.5", Stat(4));
            // One chart point per reading of the chosen group.
            Assert.Equal(3, Probe.Get<Chart>(Field<ChartPage>("chartPage"), "chartData").Series[0].Points.Count);
            Assert.Contains("/data/k5.dat", Field<GaugeInfoBox>("gaugeInfoBox").Text);
        }

        [Fact]
        public void UntickingAPointChangesTheMeanAndChartAndMarksThePageChanged()
        {
            GridPoints points = Field<GridPoints>("gridPoints");
            Assert.False(page.IsDocChanged());
            points.Focus();
            // Space pressed and released on the isActive cell toggles it; the protected key
            // handlers are reached through Probe.
            points.CurrentCell = points.Rows[1].Cells["isActive"];
            Probe.Call(points, "OnKeyDown", new KeyEventArgs(Keys.Space));
            Probe.Call(points, "OnKeyUp", new KeyEventArgs(Keys.Space));
            Pump();
            Assert.False((bool)gauge.GetGroup(0).GetPointsTable().Rows[1]["isActive"]);
            // With 13.0 off, the mean is (12.3 + 11.8 + 12.5) / 3 = 12.2, and the chart keeps
            // three points.
            Assert.Equal("12.2", Stat(1));
            Assert.Equal(3, Probe.Get<Chart>(Field<ChartPage>("chartPage"), "chartData").Series[0].Points.Count);
            Assert.True(page.IsDocChanged());
        }

        [Fact]
        public void TypingAValueMarksItEditedAndChangesTheMean()
        {
            GridPoints points = Field<GridPoints>("gridPoints");
            points.Focus();
            points.CurrentCell = points.Rows[0].Cells["final"];
            // Typing into the editing control and ending the edit goes through the grid's own
            // commit path.
            points.BeginEdit(true);
            points.EditingControl.Text = "27.9";
            points.EndEdit();
            Pump();
            DataRow row = gauge.GetGroup(0).GetPointsTable().Rows[0];
            Assert.Equal(27.9f, (float)row["final"]);
            Assert.True((bool)row["isEdited"]);
            // 27.9 in place of 12.3 gives (27.9 + 13.0 + 11.8 + 12.5) / 4 = 16.3.
            Assert.Equal("16.3", Stat(1));
            // The histogram counts every reading, the largest too.
            Assert.Equal(4, Probe.Get<Chart>(Field<ChartPage>("chartPage"), "chartHist").Series[0].Points.Sum(p => p.YValues[0]));
            Assert.True(page.IsDocChanged());
        }

        [Fact]
        public void SelectAllAndCopyButtonsPutTheShownPointCellsOnTheClipboard()
        {
            GridPoints points = Field<GridPoints>("gridPoints");
            points.Focus();
            Pump();
            Assert.False(Probe.Get<ToolStripButton>(form, "buttonPaste").Enabled);
            Clipboard.Clear();
            Probe.Get<ToolStripButton>(form, "buttonSelectAll").PerformClick();
            Probe.Get<ToolStripButton>(form, "buttonCopy").PerformClick();
            // Empty entries are dropped, so only the four point rows count.
            string[] lines = Clipboard.GetText().Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal(4, lines.Length);
            // The second reading: its number, its value with one decimal, and its active state,
            // tab-separated.
            Assert.Equal("2\t13.0\tTrue", lines[1]);
        }

        [Fact]
        public void ClosingAChangedPageKeepsItWhenItsSaveIsCancelledAndAnsweredNoRemovesAndDisposesIt()
        {
            // A point edited: the page is changed and the focus stays in its points grid.
            Probe.Call(page, "gridPoints_TableChanged", null, EventArgs.Empty);
            Field<GridPoints>("gridPoints").Focus();
            Probe.DesktopFolder();
            // The first modal, the save question, is answered Yes; only then is a second handler
            // set up, so the save dialog that follows is the one cancelled.
            Probe.OnModal(box =>
            {
                box.DialogResult = DialogResult.Yes;
                Probe.OnModal(dialog => dialog.DialogResult = DialogResult.Cancel);
            });
            Probe.Call(form, "buttonClose_Click", null, EventArgs.Empty);
            // A cancelled save keeps the page open and selected.
            Assert.Same(page, Probe.Get<TabControl>(form, "tabDevices").SelectedTab);

            // Answered No, the page closes without being saved.
            Probe.OnModal(box => box.DialogResult = DialogResult.No);
            Probe.Call(form, "buttonClose_Click", null, EventArgs.Empty);
            Assert.Empty(Probe.Get<TabControl>(form, "tabDevices").Controls);
            Assert.True(page.IsDisposed);
        }

        [Fact]
        public void AfterASplitterDragInStepsThePanelsFollowTheWindowAgain()
        {
            SplitContainer container = Field<SplitContainer>("containerH");
            int width = container.Panel2.Width;
            // A drag raises SplitterMoving on every step and SplitterMoved once at its end.
            for (int i = 0; i < 3; i++)
                container.OnSplitterMoving(new SplitterCancelEventArgs(0, 0, 0, 0));
            container.OnSplitterMoved(new SplitterEventArgs(0, 0, 0, 0));
            // Widening the window must widen Panel2 again once the drag has ended.
            form.Width += 200;
            Pump();
            Assert.True(container.Panel2.Width > width);
        }

        [Fact]
        public void TypedCommentReachesTheGaugeAndMarksThePageChanged()
        {
            CommentBox comment = Field<CommentBox>("commentBox");
            // Index 2 brings the comment tab forward so its box can take focus.
            Field<TabControl>("tabInfoGauge").SelectedIndex = 2;
            Pump();
            Assert.False(page.IsDocChanged());
            comment.Focus();
            comment.SelectAll();
            comment.SelectedText = "Weld 7";
            // Moving focus away is what lets the typed comment reach the gauge here.
            Field<GridPoints>("gridPoints").Focus();
            Pump();
            Assert.Equal("Weld 7", gauge.comment);
            Assert.True(page.IsDocChanged());
        }
    }
}
