/*
 * Copies the groups into a list in their given order and shows each by number in a checked list,
 * so item i matches list entry i. Select closes the dialog with OK and passes the checked entries,
 * still in list order, to the loader.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Zenderen.Gauges.Groups;

namespace Zenderen.Zenderen_DATA.GUI
{
    /// <summary>
    /// Receives the groups chosen for a report, in the order of the gauge's list.
    /// </summary>
    public delegate void ReportLoader(IEnumerable<GroupIndexed> batches);

    /// <summary>
    /// Dialog that lists the gauge's groups by number, the page's selected group ticked, and hands
    /// the ticked ones to the loader.
    /// </summary>
    class FormReportSource : Form
    {
        private List<GroupIndexed> groups;
        private ReportLoader loader;
        private GroupBox groupBox;
        private CheckedListBox listGroups;
        private Button buttonSelect, buttonSelectAll, buttonCancel;

        public FormReportSource(IEnumerable<GroupIndexed> groups, GroupIndexed selected, ReportLoader loader)
        {
            this.groups = groups.ToList();
            this.loader = loader;
            InitializeComponent();
            // The selected group is a new object from the page, so it is found by its number.
            foreach (GroupIndexed item in this.groups)
                listGroups.Items.Add(item.ix, selected != null && item.ix == selected.ix);
        }

        private void buttonSelect_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            // CheckedIndices are item positions, which index groups directly because items were
            // added in list order. ToList fixes the selection before the dialog closes. An empty
            // selection still calls the loader, with an empty list.
            loader(listGroups.CheckedIndices.Cast<int>().Select(i => groups[i]).ToList());
        }

        private void buttonSelectAll_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < listGroups.Items.Count; i++)
                listGroups.SetItemChecked(i, true);
        }

        private void InitializeComponent()
        {
            groupBox = new GroupBox();
            listGroups = new CheckedListBox();
            buttonSelect = new Button();
            buttonSelectAll = new Button();
            buttonCancel = new Button();
            this.SuspendLayout();
            // listGroups
            listGroups.CheckOnClick = true;
            listGroups.IntegralHeight = false;
            listGroups.Dock = DockStyle.Fill;
            // groupBox
            groupBox.Text = strings_GUI.FormReportGroup;
            groupBox.Location = new Point(12, 12);
            groupBox.Size = new Size(260, 200);
            groupBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            groupBox.Controls.Add(listGroups);
            // buttons
            buttonSelect.Text = strings_GUI.Select;
            buttonSelect.Location = new Point(12, 220);
            buttonSelect.Click += new EventHandler(buttonSelect_Click);
            buttonSelectAll.Text = strings_GUI.SelectAll;
            buttonSelectAll.Location = new Point(98, 220);
            buttonSelectAll.Click += new EventHandler(buttonSelectAll_Click);
            buttonCancel.Text = strings_GUI.CancelButtonText;
            buttonCancel.Location = new Point(184, 220);
            buttonCancel.DialogResult = DialogResult.Cancel;
            foreach (Button button in new Button[] { buttonSelect, buttonSelectAll, buttonCancel })
            {
                button.Size = new Size(80, 26);
                button.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            }
            // FormReportSource
            this.AcceptButton = buttonSelect;
            this.CancelButton = buttonCancel;
            this.ClientSize = new Size(284, 258);
            this.Controls.AddRange(new Control[] { groupBox, buttonSelect, buttonSelectAll, buttonCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = strings_GUI.ReportSelectBatches;
            this.ResumeLayout(false);
        }
    }
}
