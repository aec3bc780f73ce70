namespace Zenderen.Zenderen_DATA.GUI
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// Grid of seven fixed statistic rows bound to one DataTable; row order in the table must match
    /// RowNames, since rows are addressed both by enum cast and by literal index 0..6.
    /// </summary>
    internal class StatBox : DataGridView, ToolEditUser
    {
        // Строки статистический данных
        private enum RowNames
        {
            /// <summary>
            /// Values double as row indexes into data.Rows and as keys into rowTags, so reordering
            /// or inserting a member shifts every lookup.
            /// </summary>
            ROW_READINGS = 0,
            ROW_MEAN,
            ROW_STDEV,
            ROW_COV,
            ROW_MAX,
            ROW_MIN,
            ROW_RANGE
        }

        #region Reports

        /// <summary>
        /// Таблица соответвий: имя строки => тэг в отчете
        /// Необходима для генерации отчетов
        /// </summary>
        private static readonly Dictionary<RowNames, string> rowTags = new Dictionary<RowNames, string>
        {
            { RowNames.ROW_READINGS, "{table_len}" },
            { RowNames.ROW_MEAN, "{stat_mean}" },
            { RowNames.ROW_STDEV, "{stat_std}" },
            { RowNames.ROW_COV, "{stat_cov}" },
            { RowNames.ROW_MAX, "{stat_max}" },
            { RowNames.ROW_MIN, "{stat_min}" },
            { RowNames.ROW_RANGE, "{stat_range}" }
        };

        /// <summary>
        /// Готовит коллекцию строк отчетов, соответвующих данному контролу таблицы статистических данных
        /// </summary>
        /// <returns>Возвращает перечисление строк, сгенерированных методом итератора</returns>
        public static IEnumerable<string> GetTagKeys()
        {
            // Yields tags in dictionary enumeration order; callers get the same set of seven tags
            // on every call.
            foreach (var row in rowTags)
            {
                var tag = row.Value;
                yield return tag;
            }
        }

        /// <summary>
        /// Получает структуру с данными для записи соответствующего раздела в отчете
        /// </summary>
        /// <returns>Возвращает структуру с готовыми данными для подстановки в отчет</returns>
        public DataTable GetData()
        {
            // Returns the live table, not a copy, so edits by the caller show up in the grid.
            return data;
        }

        /// <summary>
        /// Получает структуру с данными для записи соответствующего раздела в отчете
        /// </summary>
        /// <param name="statMean">Среднее значение в партии</param>
        /// <param name="statStd">Стандартное отклонение в партии</param>
        /// <param name="statMin">Минимум в партии</param>
        /// <param name="statMax">Максимум в партии</param>
        public void GetReportData(out string statMean, out string statStd,
            out string statMin, out string statMax)
        {
            // Заполнение порций в отчет
            statMean = (string)data.Rows[(int)RowNames.ROW_MEAN]["val"] + " " +
                (string)data.Rows[(int)RowNames.ROW_MEAN]["units"];
            // Each piece is "val units"; when there are no active readings this gives "- - - "
            // with a trailing space because units is empty.
            statStd = (string)data.Rows[(int)RowNames.ROW_STDEV]["val"] + " " +
                (string)data.Rows[(int)RowNames.ROW_STDEV]["units"];
            statMin = (string)data.Rows[(int)RowNames.ROW_MIN]["val"] + " " +
                (string)data.Rows[(int)RowNames.ROW_MIN]["units"];
            statMax = (string)data.Rows[(int)RowNames.ROW_MAX]["val"] + " " +
                (string)data.Rows[(int)RowNames.ROW_MAX]["units"];
        }

        /// <summary>
        /// Получает словарь для подстановки в шаблон отчета
        /// и записи соответствующего раздела в отчете
        /// </summary>
        /// <returns>
        /// Возвращает словарь, содержащий разделы отчета по средним/стандартным данных
        /// (Ключ -- то, что ищем в тексте отчета, Значение -- то, чем заменять)
        /// </returns>
        public Dictionary<string, string[]> GetReportTags()
        {
            // Keys are report tags, values are {formatted value with units, row caption}; the
            // caption is what the report panel shows as the menu text.
            var tagPairs = new Dictionary<string, string[]>();
            foreach (DataRow row in data.Rows)
            {
                var statText = row["text"].ToString();
                // For the readings row units is always empty, so the value ends in a space, e.g.
                // "12 ".
                var statValue = string.Format("{0} {1}", row["val"].ToString(), row["units"].ToString());
                // Relies on each row's position equalling its RowNames value; a table with more
                // than seven rows would throw on the rowTags lookup below.
                var index = (RowNames)data.Rows.IndexOf(row);
                var tag = rowTags[index];
                // Add throws on a duplicate key, so every tag in rowTags must be distinct.
                tagPairs.Add(tag, new string[]{ statValue, statText });
            }

            return tagPairs;
        }

        #endregion

        private DataTable data;

        /// <summary>
        /// Создает таблицу с параметрами статистики
        /// </summary>
        public StatBox()
        {
            // Layout is suspended while columns and rows are built and resumed at the end.
            this.SuspendLayout();

            InitializeComponent();

            // DataBindingComplete handler is defined but only LostFocus is subscribed here.
            this.LostFocus += StatBox_LostFocus;
            
            // Создаем столбики таблицы
            var column0 = new DataGridViewTextBoxColumn();
            // Name and DataPropertyName must equal the DataTable column names below for binding,
            // and GetClipboardString reads cells 0..2 in this column order.
            column0.Name = "text";
            column0.DataPropertyName = "text";
            column0.SortMode = DataGridViewColumnSortMode.NotSortable;
            column0.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            column0.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            Columns.Add(column0);

            var column1 = new DataGridViewTextBoxColumn();
            column1.Name = "val";
            column1.DataPropertyName = "val";
            column1.SortMode = DataGridViewColumnSortMode.NotSortable;
            column1.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            column1.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            Columns.Add(column1);

            var column2 = new DataGridViewTextBoxColumn();
            column2.Name = "units";
            column2.DataPropertyName = "units";
            column2.SortMode = DataGridViewColumnSortMode.NotSortable;
            // Units column takes the remaining width; the first two size to their contents.
            column2.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            column2.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            Columns.Add(column2);

            // Создаем таблицу с данными
            data = new DataTable();

            var dataColumn0 = new DataColumn();
            dataColumn0.DataType = System.Type.GetType("System.String");
            dataColumn0.ColumnName = "text";
            dataColumn0.DefaultValue = "";
            data.Columns.Add(dataColumn0);

            var dataColumn1 = new DataColumn();
            dataColumn1.DataType = System.Type.GetType("System.String");
            dataColumn1.ColumnName = "val";
            dataColumn1.DefaultValue = "";
            data.Columns.Add(dataColumn1);

            var dataColumn2 = new DataColumn();
            dataColumn2.DataType = System.Type.GetType("System.String");
            dataColumn2.ColumnName = "units";
            dataColumn2.DefaultValue = "";
            data.Columns.Add(dataColumn2);

            // Numeric copy of each statistic; "val" holds only its formatted text, and this column
            // has no grid column so it is never shown.
            var dataColumn3 = new DataColumn();
            dataColumn3.DataType = System.Type.GetType("System.Single");
            dataColumn3.ColumnName = "single";
            // The default is a double literal and the DataColumn converts it to Single.
            dataColumn3.DefaultValue = 0.0;
            data.Columns.Add(dataColumn3);

            // Заполняем названиями строк
            var row_readings = data.NewRow();
            row_readings["text"] = strings_GUI.Readings;
            // Rows are inserted at explicit positions 0..6 to match RowNames; this position is
            // what later index-based access depends on.
            data.Rows.InsertAt(row_readings, 0);

            var row_mean = data.NewRow();
            row_mean["text"] = strings_GUI.Mean;
            data.Rows.InsertAt(row_mean, 1);

            var row_stdev = data.NewRow();
            row_stdev["text"] = strings_GUI.StandartDeviation;
            data.Rows.InsertAt(row_stdev, 2);

            var row_cov = data.NewRow();
            row_cov["text"] = strings_GUI.CoefOfVariation;
            data.Rows.InsertAt(row_cov, 3);

            var row_max = data.NewRow();
            row_max["text"] = strings_GUI.Max;
            data.Rows.InsertAt(row_max, 4);

            var row_min = data.NewRow();
            row_min["text"] = strings_GUI.Min;
            data.Rows.InsertAt(row_min, 5);

            var row_range = data.NewRow();
            row_range["text"] = strings_GUI.Range;
            data.Rows.InsertAt(row_range, 6);

            // Назначаем таблицу отображаемым данным контрола
            DataSource = data;

            // Matches the SuspendLayout at the start of the constructor.
            this.ResumeLayout();
        }

        /// <summary>
        /// Сброс выделения при привязке данных
        /// </summary>
        private void StatBox_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            this.ClearSelection();
        }

        /// <summary>
        /// Сбрасывает выделение при потере фокуса таблицы
        /// </summary>
        private void StatBox_LostFocus(object sender, EventArgs e)
        {
            // With MultiSelect off there is at most one selected row.
            foreach (DataGridViewRow row in SelectedRows)
            {
                row.Selected = false;
            }
        }

        #region Инициализация

        /// <summary>
        /// Настройка контрола
        /// </summary>
        private void InitializeComponent()
        {
            this.Dock = DockStyle.Fill;
            this.MultiSelect = false;  // Запрет множественного выделения
            this.ReadOnly = true;
            this.AllowUserToAddRows = false;    // Запрет добавления строк
            this.AllowUserToDeleteRows = false; // Запрет удаления строк
            this.AllowUserToOrderColumns = false;
            this.AllowUserToResizeColumns = true; // Ручное изменение ширины столбцов
            this.AllowUserToResizeRows = false;
            this.TabStop = false;   // Неактивен при стандартной навигации
            this.RowHeadersVisible = false; // Без заголовков строк
            this.ColumnHeadersVisible = false;  // Без заголовков столбцов
            this.AllowDrop = false; // Запрет переноса данных кликами мыши с зажатой кнопкой
            this.DefaultCellStyle.Padding = new Padding(10, 0, 10, 0);  // Внутренний отступ ячеек
            this.BackgroundColor = this.DefaultCellStyle.BackColor; // Цвет фона
            this.AutoGenerateColumns = false;   // Запрещаем автоматическое создание столбцов
            this.SelectionMode = DataGridViewSelectionMode.FullRowSelect;   // Выделять строки целиком при нажатии
            this.BorderStyle = BorderStyle.None;    // Таблица без рамки

            // Подгоняет размеры строк под содержимое
            // Отсюда же запрет переноса для ячеек, т.к. иначе габариты перегибаются
            this.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            this.DefaultCellStyle.WrapMode = DataGridViewTriState.False;
        }
        #endregion

        #region Обновление таблицы с данными

        /// <summary>
        /// Получает из родительского контрола GroupBasic таблицу со значениями точек, вычисляет статистику,
        /// устанавливает контенту значения статистических параметров и отображает таблицу
        /// </summary>
        public void RefreshTable(Gauges.Groups.GroupBasic group)
        {
            // strFormat is a float format string from the group; it is applied to all statistics
            // except the count and the coefficient of variation.
            var strFormat = group.GetFormat();
            var pointsTable = group.GetPointsTable();
            var units = group.GetUnits();

            var list_single = new List<float>(); //лист со значениями параметра

            // Only rows whose "isActive" is true take part; the cast throws if the cell is DBNull
            // or not a bool, and "final" must hold a float.
            for (int i = 0; i < pointsTable.Rows.Count; i++)
            {
                // пропуск неактивных точек
                if ((bool)pointsTable.Rows[i]["isActive"] == true)
                {
                    list_single.Add((float)pointsTable.Rows[i]["final"]);
                }
            }
            // объем выборки
            data.Rows[0]["single"] = list_single.Count;
            // The count is stored through the Single column and read back as float, e.g. 12 is
            // shown as "12".
            data.Rows[0]["val"] = ((float)data.Rows[0]["single"]).ToString("#0.");
            data.Rows[0]["units"] = "";

            // With no readings the mean would divide by zero, so the statistics rows get
            // placeholders instead.
            if (list_single.Count > 0)
            {
                //вычисление параметров и запись в таблицу
                float single_mean = 0.0f;
                foreach (float number in list_single)
                {
                    single_mean += number;
                }
                single_mean /= list_single.Count;
                float single_deviation = 0;
                foreach (float number in list_single)
                {
                    single_deviation += (number - single_mean) * (number - single_mean);
                }
                // Population deviation: divides by n, not n - 1. Example: readings 1, 2, 3 give
                // mean 2 and deviation sqrt(2/3) ≈ 0.816.
                single_deviation = (float)Math.Sqrt(single_deviation / list_single.Count);
                // Sorting is only for max and min below; it happens after the sums so it does not
                // affect them.
                list_single.Sort();

                data.Rows[1]["single"] = single_mean;
                data.Rows[2]["single"] = single_deviation;
                // Coefficient of variation in percent, made positive for negative means; a zero
                // mean yields infinity or NaN. Example: mean 2 and deviation 0.816 give 40.82.
                data.Rows[3]["single"] = Math.Abs((single_deviation / single_mean) * 100.0f);
                data.Rows[4]["single"] = list_single[list_single.Count - 1];
                data.Rows[5]["single"] = list_single[0];
                // размах
                data.Rows[6]["single"] = list_single[list_single.Count - 1] - list_single[0];

                data.Rows[1]["val"] = ((float)data.Rows[1]["single"]).ToString(strFormat);
                data.Rows[2]["val"] = ((float)data.Rows[2]["single"]).ToString(strFormat);
                data.Rows[3]["val"] = ((float)data.Rows[3]["single"]).ToString("#0.00");
                data.Rows[4]["val"] = ((float)data.Rows[4]["single"]).ToString(strFormat);
                data.Rows[5]["val"] = ((float)data.Rows[5]["single"]).ToString(strFormat);
                data.Rows[6]["val"] = ((float)data.Rows[6]["single"]).ToString(strFormat);

                data.Rows[1]["units"] = units;
                data.Rows[2]["units"] = units;
                data.Rows[3]["units"] = "%";
                data.Rows[4]["units"] = units;
                data.Rows[5]["units"] = units;
                data.Rows[6]["units"] = units;
            }
            else if (list_single.Count == 0)
            {
                // Служебная информация
                data.Rows[1]["val"] = "- - -";
                // The numeric "single" cells keep their previous values here; only the text is
                // replaced.
                data.Rows[2]["val"] = "- - -";
                data.Rows[3]["val"] = "- - -";
                data.Rows[4]["val"] = "- - -";
                data.Rows[5]["val"] = "- - -";
                data.Rows[6]["val"] = "- - -";

                // единица измерения
                data.Rows[1]["units"] = "";
                data.Rows[2]["units"] = "";
                data.Rows[3]["units"] = "";
                data.Rows[4]["units"] = "";
                data.Rows[5]["units"] = "";
                data.Rows[6]["units"] = "";
            }
            // Mono leaves the cell padding out of an AllCells width, which cuts the values short.
            for (int i = 0; i < 2; i++)
                Columns[i].Width = Columns[i].MinimumWidth = data.Rows.Cast<DataRow>().Max(r => TextRenderer.MeasureText((string)r[i], Font).Width) + DefaultCellStyle.Padding.Horizontal;
            // Сносим выделение
            this.ClearSelection();
        }

        #endregion

        /// <summary>
        /// Выводит возможности для строки статистики
        /// </summary>
        /// <returns>Возвращает массив действий для панели редактирования с указанием доступных действий</returns>
        public ToolstripOptions[] GetToolEditAbilities()
        {
            // One-element array whose only entry is the default value of ToolstripOptions.
            var options = new ToolstripOptions[1];

            return options;
        }

        /// <summary>
        /// Техническая строка для копирования в буфер обмена
        /// </summary>
        /// <returns>Строка с одним значением единой статистики</returns>
        public string GetClipboardString()
        {
            string unit = null;
            // Returns null unless exactly one row is selected.
            if (this.SelectedRows.Count == 1)
            {
                // Формат: Макс: 12.345m  
                unit = SelectedRows[0].Cells[0].Value.ToString() + ": " +
                        SelectedRows[0].Cells[1].Value.ToString() + " " +
                        SelectedRows[0].Cells[2].Value.ToString();
            }
            return unit;
        }

        /// <summary>
        /// Устанавливает строению статистических данных контекстное меню с переданными опциями
        /// </summary>
        /// <param name="items">Отсортированный массив элементов меню</param>
        public void SetContextMenuStrip(ToolStripItem[] items)
        {
            // Each call builds a new menu and adds another MouseUp and Opening subscription, so
            // repeated calls stack handlers.
            var menu = new ContextMenuStrip();
            menu.ShowCheckMargin = false;
            menu.Items.Clear();
            menu.Items.AddRange(items);
            this.ContextMenuStrip = menu;

            this.MouseUp += StatBox_MouseUp;
            this.ContextMenuStrip.Opening += ContextMenuStrip_Opening;
        }

        /// <summary>
        /// Определяет положение элемента в контекстном меню
        /// </summary>
        /// <param name="item">Выделенный элемент контекстного меню</param>
        /// <returns>Возвращает индекс переданного в параметре элемента в контекстном меню (не в группе)</returns>
        public int GetClickedItemIndex(ToolStripItem item)
        {
            if (this.ContextMenuStrip != null)
            {
                return this.ContextMenuStrip.Items.IndexOf(item);
            }
            return -1;
        }

        /// <summary>
        /// Проверяет возможность для появления контекстного меню
        /// </summary>
        private void ContextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            // Указатель мыши
            Point pos = new Point(Control.MousePosition.X, Control.MousePosition.Y);
            // Uses the current cursor position, not the one from when the menu was requested, so a
            // menu opened by keyboard depends on where the mouse is.
            pos = this.PointToClient(pos);

            HitTestInfo hit = this.HitTest(pos.X, pos.Y);

            // The menu opens only over a cell, so an empty area or a header gives no menu.
            if (hit.Type != DataGridViewHitTestType.Cell)
            {
                e.Cancel = true;
                return;
            }
        }

        /// <summary>
        /// Задает выделенную строку там, где ПКМ
        /// </summary>
        private void StatBox_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // Указатель мыши
                Point pos = new Point(Control.MousePosition.X, Control.MousePosition.Y);
                pos = this.PointToClient(pos);

                HitTestInfo hit = this.HitTest(pos.X, pos.Y);

                // A right click moves the single selection to the clicked row before the menu
                // opens, so menu actions act on that row.
                if (hit.Type == DataGridViewHitTestType.Cell
                    && this.SelectedRows.Count <= 1)           // Если выделена только одна строка
                {
                    this.ClearSelection();
                    this.Rows[hit.RowIndex].Selected = true;
                }
            }
        }

    }
}
