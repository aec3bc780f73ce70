using System.Data;
using System.Windows.Forms;
using Zenderen.Gauges;

namespace Zenderen.Zenderen_DATA.GUI
{
    /// <summary>
    /// The gauge's groups table, row i for group i; choosing a row chooses the group.
    /// </summary>
    class GridGroups : DataGridView
    {
        public GridGroups()
        {
            Dock = DockStyle.Fill;
            ReadOnly = true;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            AllowUserToResizeRows = false;
            RowHeadersVisible = false;
            MultiSelect = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
        }

        /// <summary>
        /// Rows are copied in, not bound, so they exist before the grid is shown.
        /// </summary>
        public void LoadData(GaugeBasic gauge)
        {
            DataTable table = gauge.GetGroupsTable();
            Rows.Clear();
            Columns.Clear();
            foreach (DataColumn column in table.Columns)
            {
                int i = Columns.Add(column.ColumnName, column.Caption);
                Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            foreach (DataRow row in table.Rows)
                Rows.Add(row.ItemArray);
        }
    }
}
