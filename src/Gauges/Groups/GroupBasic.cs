/*
 * Keeps one group of measurement points as a DataTable whose schema is built once in a static
 * template and cloned for each group. The raw-array constructor adds one row per value with a
 * one-based index and the raw reading; column defaults set final to 0, active to true and edited
 * to false. The copy constructor duplicates another group's table. Readers pick rows by their
 * isActive flag, either as a dictionary or as a two-row string grid. Units, measure name and
 * number format come from subclasses, and the base versions throw.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace Zenderen.Gauges.Groups
{
    /// <summary>
    /// Базовый класс группы измерений
    /// </summary>
    public class GroupBasic
    {
        /// <summary>
        /// Шаблон таблицы массива измерений
        /// </summary>
        private static DataTable tableTemplate;
        /// <summary>
        /// Таблица массива измерений
        /// </summary>
        private DataTable pointsTable;
        /// <summary>
        /// Количество точек в группе
        /// </summary>
        private int _chainLen;

        private string _groupComment;

        /// <summary>
        /// Runs once before the class is first used. The index column is unique, so any rows added
        /// to a clone must carry distinct index values.
        /// </summary>
        static GroupBasic()
        {
            tableTemplate = new DataTable("Points list");

            DataColumn idColumn = new DataColumn();
            idColumn.DataType = System.Type.GetType("System.Int32");
            idColumn.Caption = strings_Gauges.NumberSign;
            idColumn.ColumnName = "index";
            idColumn.DefaultValue = 0;
            idColumn.Unique = true;
            tableTemplate.Columns.Add(idColumn);

            DataColumn rawColumn = new DataColumn();
            rawColumn.DataType = System.Type.GetType("System.Single");
            rawColumn.ColumnName = "raw";
            rawColumn.DefaultValue = 0;
            tableTemplate.Columns.Add(rawColumn);

            DataColumn formattedColumn = new DataColumn();
            formattedColumn.DataType = System.Type.GetType("System.Single");
            formattedColumn.ColumnName = "formatted";
            formattedColumn.Caption = "";
            formattedColumn.DefaultValue = 0;
            tableTemplate.Columns.Add(formattedColumn);

            DataColumn activeColumn = new DataColumn();
            activeColumn.DataType = System.Type.GetType("System.Boolean");
            activeColumn.ColumnName = "isActive";
            activeColumn.Caption = "";
            activeColumn.DefaultValue = true;
            tableTemplate.Columns.Add(activeColumn);

    		DataColumn finalColumn = new DataColumn();
    	    finalColumn.DataType = System.Type.GetType("System.Single");
    	    finalColumn.ColumnName = "final";
    	    finalColumn.Caption = "";
            finalColumn.DefaultValue = 0;
    	    tableTemplate.Columns.Add(finalColumn);

            DataColumn editColumn = new DataColumn();
    	    editColumn.DataType = System.Type.GetType("System.Boolean");
    	    editColumn.ColumnName = "isEdited";
    	    editColumn.Caption = "";
            editColumn.DefaultValue = false;
    	    tableTemplate.Columns.Add(editColumn);      
        }

        /// <summary>
        /// Дата создания пачки
        /// </summary>
        public Date dateCreate = new Date();
        /// <summary>
        /// Дата изменения пачки
        /// </summary>
        public Date dateModif = new Date();

        /// <summary>
        /// Copy() duplicates both schema and rows, so later edits to this group's table, including
        /// column captions, do not reach the source. Only the chain length and the table are taken
        /// over; the comment and dates start fresh.
        /// </summary>
        public GroupBasic(GroupBasic other)
        {
            chainLen = other.chainLen;
            pointsTable = other.GetPointsTable().Copy();
        }

        /// <summary>
        /// chainLen is stored as given and is not compared with rawPoints.Length. Clone() takes the
        /// template's columns without rows, so an empty array gives an empty table. For {1.5, 2.0}
        /// the rows get index 1 and 2.
        /// </summary>
        public GroupBasic(int chainLen, float[] rawPoints)
        {
            this.chainLen = chainLen;
            pointsTable = tableTemplate.Clone();

            for (int ii = 0; ii < rawPoints.Length; ii++)
            {
                DataRow newRow = pointsTable.NewRow();
                newRow["index"] = ii + 1;
                newRow["raw"] = rawPoints[ii];
                pointsTable.Rows.Add(newRow);
            }
        }

        /// <summary>
        /// Метод для отображения группы через MyGrid.DataTableToGrid
        /// </summary>
        public virtual DataTable GetPointsTable()
        {
            // Returns the live table, not a copy, so edits made by callers change this group.
            return pointsTable;
        }

        /// <summary>
        /// Метод для отображения группы через MyGrid.StringsTableToGrid
        /// </summary>
        public virtual string GetUnits()
        {
            throw new GaugeException("Не реализован метод GetUnits()");
        }

        /// <summary>
        /// Метод для сохранения группы в файл
        /// </summary>
        public virtual string GetMeasure()
        {
            throw new GaugeException("Не реализован метод GetMeasure()");
        }

        /// <summary>
        /// Метод для передачи группы на печать (тонкого принтера)
        /// </summary>
        public virtual Dictionary<int, float> GetActivePointsTable()
        {
            // Keys are zero-based row positions, unlike the one-based index column: for active
            // rows 0 and 2 the keys are 0 and 2. The cast to float holds because the final column
            // is Single.
            Dictionary<int, float> res = new Dictionary<int, float>();
            for (int ii = 0; ii < pointsTable.Rows.Count; ii++)
            {
                if ((bool)pointsTable.Rows[ii]["isActive"])
                {
                    res.Add(ii, (float)pointsTable.Rows[ii]["final"]);
                }
            }
            return res;
        }

        /// <summary>
        /// Метод для отображения активных точек группы в области "Активные точки" на основной экранной форме
        /// </summary>
        public virtual string[,] GetActivePointsStringsTable(out int tableLen)
        {
            // Each column of the result is one entry, and entry 0 holds the captions, so the
            // length is the active count plus one. With three rows where only the first and third
            // are active, tableLen is 3 and the indices read caption, 1, 3. The final caption is
            // whatever was last set on the column; until a subclass's GetPointsTable runs, it is
            // the template's empty text.
            int ii = 0;
            tableLen = GetActivePointsCount() + 1;
            string[,] res = new string[2, tableLen];
            res[0, ii] = pointsTable.Columns["index"].Caption;
            res[1, ii] = pointsTable.Columns["final"].Caption;
            ii++;
            for (int kk = 0; kk < pointsTable.Rows.Count; kk++)
            {
                if ((bool)pointsTable.Rows[kk]["isActive"])
                {
                    res[0, ii] = (kk + 1).ToString();
                    // GetFormat is virtual; on a plain GroupBasic it throws as soon as any row is
                    // active.
                    res[1, ii] = ((float)pointsTable.Rows[kk]["final"]).ToString(GetFormat());
                    ii++;
                }
            }
            return res;
        }

        /// <summary>
        /// Метод для получения количества активных точек
        /// </summary>
        public virtual int GetActivePointsCount()
        {
            // GetActivePointsStringsTable uses this count to size its array, so both must test
            // isActive the same way.
            int ii = 0;
            for (int kk = 0; kk < pointsTable.Rows.Count; kk++)
            {
                if ((bool)pointsTable.Rows[kk]["isActive"])
                {
                    ii++;
                }
            }
            return ii;
        }

        public int chainLen
        {
            get { return _chainLen; }
            set { _chainLen = value; }
        }

        public virtual string GetFormat()
        {
            throw new GaugeException("Не реализован метод GetFormat()");
        }

        public string groupComment
        {
            get { return _groupComment; }
            set { _groupComment = value; }
        }
    }
}
