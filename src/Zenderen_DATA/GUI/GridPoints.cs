using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace Zenderen.Zenderen_DATA.GUI
{
    /// <summary>
    /// The points of one group, bound to the group's own table: number, value and active flag.
    /// A typed value marks the point edited; every change raises TableChanged at once.
    /// </summary>
    class GridPoints : DataGridView, ToolEditUser
    {
        public event EventHandler TableChanged;
        string format;

        public GridPoints()
        {
            Dock = DockStyle.Fill;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            AllowUserToResizeRows = false;
            RowHeadersVisible = false;
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            DataBindingComplete += GridPoints_DataBindingComplete;
            CellContentClick += GridPoints_CellContentClick;
            CellValueChanged += GridPoints_CellValueChanged;
        }

        public void LoadData(DataTable live, string format)
        {
            this.format = format;
            DataSource = live;
        }

        void GridPoints_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            DataTable table = (DataTable)DataSource;
            foreach (DataGridViewColumn column in Columns)
            {
                column.HeaderText = table.Columns[column.DataPropertyName].Caption;
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            Columns["raw"].Visible = false;
            Columns["formatted"].Visible = false;
            Columns["isEdited"].Visible = false;
            Columns["index"].ReadOnly = true;
            Columns["final"].DefaultCellStyle.Format = format;
            // Set from the last, as Mono moves the other columns otherwise.
            Columns["isActive"].DisplayIndex = 2;
            Columns["final"].DisplayIndex = 1;
            Columns["index"].DisplayIndex = 0;
            // Mono sizes the columns before the texts above are set, and cuts them.
            AutoResizeColumns();
        }

        /// <summary>
        /// A check box commits at once, not when the cell is left (the click or Space has toggled it).
        /// </summary>
        void GridPoints_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (CurrentCell is DataGridViewCheckBoxCell)
                CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        void GridPoints_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
                return;
            if (Columns[e.ColumnIndex].Name == "final")
                ((DataRowView)Rows[e.RowIndex].DataBoundItem)["isEdited"] = true;
            if (TableChanged != null)
                TableChanged(this, EventArgs.Empty);
        }

        #region ToolEditUser Members
        public ToolstripOptions[] GetToolEditAbilities()
        {
            return new ToolstripOptions[] { ToolstripOptions.Copy, ToolstripOptions.SelectAll };
        }

        /// <summary>
        /// The selected cells of the shown columns as tab-separated lines, or null when nothing is
        /// selected (Mono's GetClipboardContent takes the hidden columns in too).
        /// </summary>
        public string GetClipboardString()
        {
            List<string> lines = new List<string>();
            foreach (DataGridViewRow row in Rows)
            {
                List<string> cells = new List<string>();
                foreach (DataGridViewColumn column in Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex))
                    if (row.Cells[column.Index].Selected)
                        cells.Add(Convert.ToString(row.Cells[column.Index].FormattedValue));
                if (cells.Count > 0)
                    lines.Add(string.Join("\t", cells));
            }
            return (lines.Count == 0) ? null : string.Join(Environment.NewLine, lines);
        }

        public void SetContextMenuStrip(ToolStripItem[] items)
        {
            ContextMenuStrip menu = new ContextMenuStrip();
            menu.ShowCheckMargin = false;
            menu.Items.AddRange(items);
            menu.Opening += ContextMenuStrip_Opening;
            ContextMenuStrip = menu;
        }

        public int GetClickedItemIndex(ToolStripItem item)
        {
            if (ContextMenuStrip != null)
                return ContextMenuStrip.Items.IndexOf(item);
            return -1;
        }
        #endregion

        /// <summary>
        /// The menu opens only over a cell.
        /// </summary>
        void ContextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            System.Drawing.Point pos = PointToClient(Control.MousePosition);
            e.Cancel = HitTest(pos.X, pos.Y).Type != DataGridViewHitTestType.Cell;
        }
    }
}
