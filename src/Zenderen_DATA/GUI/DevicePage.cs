/*
 * Shows one gauge on a tab page: a groups/properties/comment tab control above a chart on the
 * left, and a points grid above a statistics box on the right. Entering a row in the groups grid
 * loads that group into the points grid, the statistics and the chart. Editing the points table
 * refreshes the statistics and chart and marks the document changed. Children that implement
 * ToolEditUser configure the shared toolstrip when they gain focus, and they get cloned context
 * menus whose clicks are forwarded to the toolstrip items by index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Zenderen.Gauges;
using Zenderen.Gauges.Groups;
using System.Collections;
using Zenderen.Zenderen_DATA.Report;

namespace Zenderen.Zenderen_DATA.GUI
{
    class DevicePage : TabPage
    {
        #region Поля
        /// <summary>
        /// The focused ToolEditUser child, set in child_Enter and cleared in child_Leave; the copy,
        /// paste and select-all methods do nothing while it is null.
        /// </summary>
        ToolEditUser activeToolEditUser = null;
        SplitContainer containerH, 
                       containerVLeft,containerVRight;
        GridGroups gridGroups;
        GridPoints gridPoints;
        Zenderen.Gauges.GaugeBasic gauge;
        CommentBox commentBox;
        TabPage tabInfoComment;
        TabControl tabInfoGauge;
        TabPage tabInfoGaugeGroups, tabInfoGaugeProps;
        StatBox statBox;
        Zenderen.Gauges.Groups.GroupBasic currentGroup;
        /// <summary>
        /// One-based number of the group shown, that is, the row index plus one.
        /// </summary>
        int currentGroupNum;
        FormMain.ToolstripProvider toolstripProvider;
        GaugeInfoBox gaugeInfoBox;
        ChartPage chartPage; 
        String fileName;
        /// <summary>
        /// Set by edits to the points table and by comment text typed into the focused box; nothing
        /// in this class clears it.
        /// </summary>
        bool docChanged = false;
        #endregion

        #region Конструктор
        /// <summary>
        /// Children are created and wired before InitializeComponent places them. The splitter
        /// distance and the panel contents are set afterwards, because the containers only exist
        /// once InitializeComponent has run.
        /// </summary>
        public DevicePage(GaugeBasic gauge, FormMain.ToolstripProvider toolstripProvider,String fileName)
            : base("newpage")
        {
            this.gauge = gauge;
            this.toolstripProvider = toolstripProvider;
            this.fileName = fileName;
            gridGroups = new GridGroups();
            gridGroups.RowEnter+=new DataGridViewCellEventHandler(gridGroups_RowEnter);
            gridGroups.LoadData(gauge);

            gridPoints = new GridPoints();
            gridPoints.TableChanged += new EventHandler(gridPoints_TableChanged);
            gridPoints.Enter +=new EventHandler(child_Enter);
            gridPoints.Leave += new EventHandler(child_Leave);
            gridPoints.MouseDown += new MouseEventHandler(child_MouseDown);
          
            statBox = new StatBox();
            statBox.Enter += new EventHandler(child_Enter);
            statBox.Leave += new EventHandler(child_Leave);
            statBox.MouseDown += new MouseEventHandler(child_MouseDown);

            // The gauge itself is the binding source, so typing in the box edits the gauge's
            // comment member.
            commentBox = new CommentBox(gauge);
            commentBox.Enter += new EventHandler(child_Enter);
            commentBox.Leave += new EventHandler(child_Leave);
            commentBox.MouseDown += new MouseEventHandler(child_MouseDown);
            commentBox.TextChanged += new EventHandler(commentBox_TextChanged);

            gaugeInfoBox = new GaugeInfoBox(
                Zenderen.Gauges.GaugeTypesStrings.GetString(gauge.GetGaugeType()),
                fileName,gauge.GetDate().ToShortDateString());

            InitializeComponent();
            // The upper pane gets one header height per group row; for example, 4 rows with a
            // 25-pixel header give 100 pixels.
            containerVLeft.SplitterDistance = this.gridGroups.Rows.Count * gridGroups.ColumnHeadersHeight;
            
            containerVLeft.Panel1.Controls.Add(tabInfoGauge);
            containerVLeft.Panel2.Controls.Add(chartPage);

            containerVRight.Panel1.Controls.Add(gridPoints);
            containerVRight.Panel2.Controls.Add(statBox);
        }

        void commentBox_TextChanged(object sender, EventArgs e)
        {
            // The binding also sets the text when the page is shown; only the user's own typing
            // or pasting, in the focused box, changes the document.
            if (commentBox.Focused)
                docChanged = true;
        }
        #endregion

        /// <summary>
        /// The chart and statistics box are reused for each batch group in turn: each group is
        /// drawn, its two chart images are exported, and its tags and table are collected.
        /// Afterwards both views are redrawn for the current group. The chart is hidden until that
        /// restore is done.
        /// </summary>
        public ReportData generate_ReportData(IEnumerable<GroupIndexed> batches)
        {
            chartPage.Hide();
            Zenderen.Zenderen_DATA.Report.ReportData res
                = new Zenderen.Zenderen_DATA.Report.ReportData();
            res.customTags = gauge.GetCustomTagKeys();
            res.statTags = StatBox.GetTagKeys() ;
            // Collects the path of every exported chart image, two per group.
            res.TempFiles = new List<string>();

            foreach (GroupIndexed item in batches)
            {
                Zenderen.Zenderen_DATA.Report.GroupReport report
                    = new Zenderen.Zenderen_DATA.Report.GroupReport();

                //Получаем данные из формы

                chartPage.RefreshChart(item.group);


                string pointsChartFilename, histChartFilename;
                // Exports whatever RefreshChart has just drawn, so it has to come after the
                // refresh for the same group.
                chartPage.ExportChart(out pointsChartFilename,
                                                  out histChartFilename);
                res.TempFiles.Add(pointsChartFilename);
                res.TempFiles.Add(histChartFilename);

                statBox.RefreshTable(item.group);
                Dictionary<String, String[]> tagsAndValuesStatBox
                    = statBox.GetReportTags();

                Dictionary<String, String[]> tagsAndValuesGauge
                    = gauge.GetGroupTagsAndValues(item);

                // Each tag maps to two strings: the HTML image markup and a text taken from
                // strings_GUI.
                tagsAndValuesGauge.Add("{chart_points}", new string[]{"<img src=\""+ pointsChartFilename+"\"/><br/>", strings_GUI.TemplateChartPoints});
                tagsAndValuesGauge.Add("{chart_hist}", new string[] { "<img src=\"" + histChartFilename + "\"/><br/>", strings_GUI.TemplateChartHist });

                // The gauge tags and the statistics tags must not share a key. Union keeps both
                // pairs when their array values differ, and ToDictionary then throws on the
                // repeated key.
                Dictionary<String, String[]> tagsAndValuesGroup
                    = tagsAndValuesGauge.Union(tagsAndValuesStatBox).
                                         ToDictionary(pair => pair.Key, pair => pair.Value);

                //Доработка 2015-06-25 добавлена передача int по ссылке
                int len;
                // The active-points table of strings; len is returned through the out parameter
                // and becomes TableLen.
                String[,] data = item.group.GetActivePointsStringsTable(out len);

                report.TableLen = len;
                report.TagsAndValues = tagsAndValuesGroup;
                report.TableData = data;
                report.Index = item.ix;
                res.GroupData.Add(report);
            }

            res.Gauge = Zenderen.Gauges.GaugeTypesStrings.GetString(gauge.GetGaugeType());
            res.DateCurrent = DateTime.Now.ToShortDateString();

            string strComment = "";

            // An empty box falls back to the gauge's own comment member.
            if (commentBox.Text.Length == 0)
                strComment = gauge.comment;
            else
                strComment=commentBox.Text;

            // Only "\n" is replaced, so in "a\r\nb" the "\r" stays before the "<br/>".
            res.Comment = strComment.Replace("\n", "<br/>");

            // Puts the views back on the group that was selected before the report loop redrew
            // them for other groups.
            statBox.RefreshTable(currentGroup);
            chartPage.RefreshChart(currentGroup);
            chartPage.Show();
            return res;
        }

        #region Обработчики событий
        /// <summary>
        /// A right click moves focus to the control first, so Enter configures the toolstrip and
        /// context menu before the menu shows. Hooked to MouseDown: Mono shows the menu before MouseUp.
        /// </summary>
        void child_MouseDown(object sender, MouseEventArgs e)
        {
            if (sender is ToolEditUser)
            {
                if (e.Button == MouseButtons.Right)
                {
                    (sender as Control).Focus();
                }
            }
        }

        void child_Leave(object sender, EventArgs e)
        {
            if (sender is ToolEditUser)
            {
                // Passes null to ToolstripConfig once a ToolEditUser child loses focus.
                toolstripProvider.ToolstripConfig(null);
                activeToolEditUser = null;
            }
        }

        void child_Enter(object sender, EventArgs e)
        {
            if (sender is ToolEditUser)
            {
                ToolEditUser child = sender as ToolEditUser;
                // The toolstrip is configured first and then cloned, so the menu copies each
                // item's Enabled state after the configuration for this child.
                toolstripProvider.ToolstripConfig(child.GetToolEditAbilities());
                child.SetContextMenuStrip(CloneToolstripItems(toolstripProvider.GetToolstripItems()));
                activeToolEditUser = child;

            }
        }

        /// <summary>
        /// A change to the points table changes the current group's statistics and chart, so both
        /// are redrawn.
        /// </summary>
        void gridPoints_TableChanged(object sender, EventArgs e)
        {
            docChanged = true;

            statBox.RefreshTable(currentGroup);
            chartPage.RefreshChart(currentGroup);
        }
        #endregion

        #region заглушка для стат. свойств на тулстрипе
        public void ToolEditPaste()
        {
            if (activeToolEditUser != null)
            {
                // Only TextBox children can paste; any other focused child is ignored.
                if (activeToolEditUser is TextBox)
                {
                    TextBox tempTextBox = (TextBox)activeToolEditUser;
                    tempTextBox.Paste();
                }
            }
        }

        #endregion

        #region Методы обработки событий формы
        public void ToolEditCopy()
        {
            if (activeToolEditUser != null)
            {
                string str = activeToolEditUser.GetClipboardString();
                // A null or empty selection leaves the clipboard untouched.
                if ((str != null) && (str != ""))
                {
                    Clipboard.SetText(str);
                }
            }
        }

        public void ToolEditSelectAll()
        {
            if (activeToolEditUser != null)
            {
                // A grid selects all of its cells; a text box selects all of its text; any other
                // child is ignored.
                if (activeToolEditUser is DataGridView)
                {
                    DataGridView tempDGV = (DataGridView)activeToolEditUser;
                    tempDGV.SelectAll();
                }
                else
                    if (activeToolEditUser is TextBox)
                    {
                        TextBox tempTextBox = (TextBox)activeToolEditUser;
                        tempTextBox.SelectAll();
                    }

            }

        }

        void gridGroups_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Re-entering the row of the group already shown returns without reloading the
                // points grid.
                if (currentGroup == gauge.GetGroup(e.RowIndex))
                    return;
                currentGroup = gauge.GetGroup(e.RowIndex);
                currentGroupNum = e.RowIndex + 1;
                System.Data.DataTable dt = currentGroup.GetPointsTable();
                gridPoints.LoadData(dt, currentGroup.GetFormat());

                statBox.RefreshTable(currentGroup);
                chartPage.RefreshChart(currentGroup);
            }
            catch (Exception ex)
            {
                // Any exception raised while loading the group is shown in a message box instead
                // of leaving the event handler.
                MessageBox.Show(ex.ToString());
            }
        }
        #endregion

        #region Методы
        #region Разметка
        /// <summary>
        /// Builds the left/right split, its two top/bottom splits and the three tabs. The child
        /// controls are placed inside them between SuspendLayout and ResumeLayout.
        /// </summary>
        private void InitializeComponent()
        {
            containerH = new SplitContainer();
            containerVLeft = new SplitContainer();
            containerVRight = new SplitContainer();
            tabInfoComment = new TabPage();
            tabInfoGauge = new TabControl();
            tabInfoGaugeGroups = new TabPage();
            tabInfoGaugeProps=new TabPage();
            chartPage = new ChartPage();
            this.SuspendLayout();


            //
            // containerH
            //
            containerH.BorderStyle = BorderStyle.Fixed3D;
            containerH.Orientation = Orientation.Vertical;
            containerH.Dock = DockStyle.Fill;
            containerH.SplitterDistance = containerH.Width - 50;
            containerH.Panel1.Controls.Add(containerVLeft);
            containerH.Panel2.Controls.Add(containerVRight);
            containerH.SplitterMoving += new SplitterCancelEventHandler(containerH_SplitterMoving);
            containerH.SplitterMoved += new SplitterEventHandler(containerH_SplitterMoved);

            //
            //containerVLeft
            //
            containerVLeft.BorderStyle = BorderStyle.Fixed3D;
            containerVLeft.Orientation = Orientation.Horizontal;
            containerVLeft.Dock = DockStyle.Fill;
            containerVLeft.Panel2.AutoScroll = true;

            //
            //containerVRight
            //
            containerVRight.BorderStyle = BorderStyle.Fixed3D;
            containerVRight.Orientation = Orientation.Horizontal;
            containerVRight.Dock = DockStyle.Fill;

            //
            //tabInfoComment
            //
            tabInfoComment.Text = strings_GUI.Comments;
            tabInfoComment.Controls.Add(commentBox);

            //
            //tabInfoGauge
            //
            tabInfoGauge.Dock = DockStyle.Fill;
            tabInfoGauge.Multiline = true;
            tabInfoGauge.Controls.Add(tabInfoGaugeGroups);
            tabInfoGauge.Controls.Add(tabInfoGaugeProps);
            tabInfoGauge.Controls.Add(tabInfoComment);
            tabInfoGauge.SelectTab(tabInfoGaugeGroups);

            //
            //tabInfoGaugeGroups
            //
            tabInfoGaugeGroups.Text = strings_GUI.GridGroupsHeader;
            tabInfoGaugeGroups.Controls.Add(this.gridGroups);

            //
            //tabInfoGaugeProps
            //
            tabInfoGaugeProps.Text = strings_GUI.GaugeInfoBoxHeader;
            tabInfoGaugeProps.Controls.Add(this.gaugeInfoBox);
            //
            //DevicePage
            //
            Controls.Add(containerH);
            this.ResumeLayout();
        }

        /// <summary>
        /// Set from the first move step of a drag until it ends: SplitterMoving comes on every
        /// step, SplitterMoved once.
        /// </summary>
        bool splitterMoving;

        void containerH_SplitterMoved(object sender, SplitterEventArgs e)
        {
            // Resumes the layout that was suspended on the first moving step, so the panels are
            // laid out once per drag rather than on every step.
            splitterMoving = false;
            (sender as SplitContainer).ResumeLayout();
        }

        void containerH_SplitterMoving(object sender, SplitterCancelEventArgs e)
        {
            if (!splitterMoving)
                (sender as SplitContainer).SuspendLayout();
            splitterMoving = true;
        }
        #endregion
        #endregion

        #region Методы-обертки для функций класса Прибор
        public GaugeTypes GetGaugeType()
        {
            return this.gauge.GetGaugeType();
        }

        public GaugeBasic GetGauge()
        {
            return gauge;
        }
        #endregion

        #region Вспомогательные функции

        /// <summary>
        /// Each toolstrip item is copied into a new button with the same look, name, text and
        /// Enabled state, and the original stays on the toolstrip. The copies keep the originals'
        /// order, and every copy's click goes to ContextMenuItem_Click.
        /// </summary>
        private ToolStripItem[] CloneToolstripItems(ToolStripItem[] items)
        {
            ToolStripItem[] newItems = new ToolStripItem[items.Length];
            for (int i = 0; i < items.Length; i++)
            {
                ToolStripItem item = items[i];
                ToolStripButton newItem = new ToolStripButton();
                newItem.Image = item.Image;
                newItem.ImageTransparentColor = item.ImageTransparentColor;
                newItem.Name = item.Name;
                newItem.Size = item.Size;
                newItem.Text = item.Text;
                newItem.Enabled = item.Enabled;
                newItem.Click += new EventHandler(ContextMenuItem_Click);

                newItems[i] = newItem;
            }
            return newItems;
        }

        void ContextMenuItem_Click(object sender,EventArgs e)
        {
            // Because the copies keep the toolstrip order, menu index i clicks toolstrip item i;
            // for example, the third menu entry performs the third toolstrip item's click.
            int index = activeToolEditUser.GetClickedItemIndex(sender as ToolStripItem);
            if (index >= 0)
            {
                toolstripProvider.GetToolstripItems()[index].PerformClick();
            }
        }

        public String GetFileName()
        {
            return fileName;
        }

        public bool IsDocChanged()
        {
            return this.docChanged;
        }

        public GroupIndexed GetSelectedGroup()
        {
            // This requires a current cell in the groups grid. The group number is row index plus
            // one, the same numbering as currentGroupNum.
            int rowIndex=gridGroups.CurrentCell.RowIndex;
            return new GroupIndexed(rowIndex + 1,gauge.GetGroup(rowIndex)); 
        }

        #endregion
    }
}
