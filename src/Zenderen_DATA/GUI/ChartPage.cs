using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Zenderen.Gauges.Groups;
using System.Windows.Forms.DataVisualization.Charting;
using System.Data;
using System.Drawing;
using System.IO;
using Zenderen.Zenderen_DATA.GUI;

namespace Zenderen.Zenderen_DATA.GUI
{
	/// <summary>
	/// Панель для отображения графика данных/статистики.
	/// </summary>
	class ChartPage : Panel
	{
        const string areaName = "chartArea";
        const string seriesName = "seriesName";
        const string pageDataName = "dataPage";
        const string pageHistName = "histPage";
        GroupBasic currentGroup;
        Point? prevPosition = null;
        ToolTip tooltip = new ToolTip(); 
        Chart chartData = new Chart();
        Chart chartHist = new Chart();
        TabControl tabControl = new TabControl();
        TabPage pageData = new TabPage();
        TabPage pageHist = new TabPage();
        ToolStrip toolstripGraphType = new ToolStrip();
        ToolStrip toolstripAxesEdit = new ToolStrip();
        ToolStripContainer container = new ToolStripContainer();
        ToolStripLabel lxmin = new ToolStripLabel();
        ToolStripLabel lxmax = new ToolStripLabel();
        ToolStripLabel lymin = new ToolStripLabel();
        ToolStripLabel lymax = new ToolStripLabel();
        ToolStripTextBox txmin = new ToolStripTextBox();
        ToolStripTextBox txmax = new ToolStripTextBox();
        ToolStripTextBox tymin = new ToolStripTextBox();
        ToolStripTextBox tymax = new ToolStripTextBox();
        ToolStripSeparator separator1 = new ToolStripSeparator();
        ToolStripButton resetButton = new ToolStripButton();
        double prevXmin = 0;
        double prevXmax = 0;
        double prevYmin = 0;
        double prevYmax = 0;
        bool nonNumberEntered = false;
        Label labelNotEnoughData = new Label();
        bool notEnoughData = true;

		public ChartPage()
		{
			SuspendLayout();
			container.SuspendLayout();
			this.Dock = DockStyle.Fill;
			// chartData
			chartData.Series.Clear();
			chartData.Series.Add(seriesName);
			chartData.Dock = DockStyle.Fill;
			chartData.ChartAreas.Add(areaName);
			chartData.ChartAreas[areaName].Visible = true;
			chartData.Enabled = true;
			chartData.Visible = true;
            chartData.ChartAreas[areaName].AxisX.MajorGrid.Enabled = false;
            chartData.ChartAreas[areaName].AxisY.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
			// chartHist
            chartHist.Series.Clear();
            chartHist.Series.Add(seriesName);
            chartHist.Dock = DockStyle.Fill;
            chartHist.ChartAreas.Add(areaName);
            chartHist.ChartAreas[areaName].Visible = true;
            chartHist.Enabled = true;
            chartHist.Visible = true;
            chartHist.ChartAreas[areaName].AxisX.MajorGrid.Enabled = false;
            chartHist.ChartAreas[areaName].AxisY.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
            // labels
            lxmin.Text = strings_GUI.ChartPageLabelXmin;
            lxmax.Text = strings_GUI.ChartPageLabelXmax;
            lymin.Text = strings_GUI.ChartPageLabelYmin;
            lymax.Text = strings_GUI.ChartPageLabelYmax;
            // reset button
            resetButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
            resetButton.Text = strings_GUI.ChartPageResetButton;
            resetButton.Click += new EventHandler(resetButton_Click);
            // toolstrip
            toolstripAxesEdit.Items.AddRange(new ToolStripItem[] { resetButton, separator1, lxmin, txmin, lxmax, txmax, lymin, tymin, lymax, tymax });
            // tooltip
            tooltip.AutomaticDelay = 10;
			// container
			container.Dock = DockStyle.Fill;
			container.ContentPanel.Controls.Add(tabControl);
			// tabControl
			tabControl.Dock = DockStyle.Fill;
			tabControl.TabPages.Add(pageData);
			pageData.Text = strings_GUI.ChartPageDropDownMenuItemData;
            pageHist.Text = strings_GUI.ChartPageDropDownMenuItemStats;
            pageData.Name = pageDataName;
            pageHist.Name = pageHistName; 
			tabControl.TabPages.Add(pageHist);
			// pages
			pageData.Controls.Add(chartData);
			pageHist.Controls.Add(chartHist);
			// assemblage
			container.TopToolStripPanel.Controls.Add(toolstripAxesEdit);
			Controls.Add(container);
            tabControl.SelectedIndexChanged += new EventHandler(tabControl_SelectedIndexChanged);
            //labelNotEnoughData
            labelNotEnoughData.Visible = false;
            labelNotEnoughData.Text = strings_GUI.CoupleSizeTooSmall;
            pageHist.Controls.Add(labelNotEnoughData);
            labelNotEnoughData.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            labelNotEnoughData.AutoSize = true;
            labelNotEnoughData.Location = new System.Drawing.Point(0, 20);
            labelNotEnoughData.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            // sizeBoxes
            txmin.Size = new System.Drawing.Size(50, 23);
            txmax.Size = new System.Drawing.Size(50, 23);
            tymin.Size = new System.Drawing.Size(50, 23);
            tymax.Size = new System.Drawing.Size(50, 23);
            // event handling
            chartData.MouseMove += new MouseEventHandler(chart_MouseMove);
            txmin.KeyDown += new KeyEventHandler(textBoxes_KeyDown);
            txmax.KeyDown += new KeyEventHandler(textBoxes_KeyDown);
            tymin.KeyDown += new KeyEventHandler(textBoxes_KeyDown);
            tymax.KeyDown += new KeyEventHandler(textBoxes_KeyDown);
            txmin.KeyPress += new KeyPressEventHandler(textBoxes_KeyPress);
            txmax.KeyPress += new KeyPressEventHandler(textBoxes_KeyPress);
            tymin.KeyPress += new KeyPressEventHandler(textBoxesFloat_KeyPress);
            tymax.KeyPress += new KeyPressEventHandler(textBoxesFloat_KeyPress);
            txmin.KeyUp += new KeyEventHandler(textboxes_KeyUp);
            txmax.KeyUp += new KeyEventHandler(textboxes_KeyUp);
            tymin.KeyUp += new KeyEventHandler(textboxes_KeyUp);
            tymax.KeyUp += new KeyEventHandler(textboxes_KeyUp);
            txmin.LostFocus += new EventHandler(textboxes_LostFocus);
            txmax.LostFocus += new EventHandler(textboxes_LostFocus);
            tymin.LostFocus += new EventHandler(textboxes_LostFocus);
            tymax.LostFocus += new EventHandler(textboxes_LostFocus);
            chartData.AxisViewChanged += new EventHandler<ViewEventArgs>(chart_AxisViewChanged);
            chartData.PostPaint += new EventHandler<ChartPaintEventArgs>(chartData_PostPaint);
			container.ResumeLayout();
			ResumeLayout();
		}

        void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            
            // The axis boxes act only on the data chart, so they are disabled while the histogram
            // tab is selected.
            if (tabControl.SelectedTab.Name == pageHistName)
            {
                toolstripAxesEdit.Enabled = false;
            }
            else
            {
                toolstripAxesEdit.Enabled = true;
            }
        }

        void tabControl_SwitchPage()
        {
            if (tabControl.SelectedTab.Name == pageHistName)
            {
                tabControl.SelectedTab = pageData;
            }
            else
            {
                tabControl.SelectedTab = pageHist;
            }
        }
		
        private Image GenerateImageFromString(string str)
        {
            Bitmap b = new Bitmap(1, 1);
            // A 1x1 bitmap is made first only to get a Graphics object for measuring the text; the
            // real bitmap is then sized to the measured width and height.
            int width = 0;
            int height = 0;
            Font f = new Font("Verdana", 16, FontStyle.Bold,GraphicsUnit.Pixel);
            Graphics g = Graphics.FromImage(b);

            width = (int)g.MeasureString(str, f).Width;
            height = (int)g.MeasureString(str, f).Height;

            b = new Bitmap(b, new Size(width, height));
            g = Graphics.FromImage(b);
            g.Clear(Color.White);
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            g.DrawString(str, f, new SolidBrush(Color.Black), 0, 0);
            g.Flush();

            // The result is a new image built from a GDI bitmap handle, separate from the bitmap
            // drawn on here.
            return Image.FromHbitmap(b.GetHbitmap());
        }

        /// <summary>
        /// Метод для экспорта графиков из ChartPage и записи их во временные файлы.
        /// </summary>
        /// <param name="dataChartPath">Путь к графику данных.</param>
        /// <param name="histChartPath">Путь к графику статистики.</param>
        public void ExportChart(out string dataChartPath, out string histChartPath)
        {
            // Both pages are updated before saving so pending layout and painting are done before
            // the images are taken.
            pageData.Update();
            pageHist.Update();
            // GetTempFileName creates an empty .tmp file; changing the extension yields a
            // different path, so the image is written next to that empty file rather than into it.
            // The .tmp keeps the name taken until the report deletes both with its images.
            dataChartPath = Path.ChangeExtension(Path.GetTempFileName(), "png");
            chartData.SaveImage(dataChartPath, ChartImageFormat.Png);
            histChartPath = Path.ChangeExtension(Path.GetTempFileName(), "png");
            if (notEnoughData)
            {
                Image noticeImage = GenerateImageFromString(labelNotEnoughData.Text);                
                noticeImage.Save(histChartPath, System.Drawing.Imaging.ImageFormat.Png);
                noticeImage.Dispose();
            }
            else
            {
                chartHist.SaveImage(histChartPath, ChartImageFormat.Png);
            }
        }

        /// <summary>
        /// Метод для сброса зума.
        /// </summary>
        void chartPage_ResetZoom()
        {
            // ZoomReset undoes one zoom step at a time, so it is repeated until the axis no longer
            // reports being zoomed, returning to the full view.
            while (chartData.ChartAreas[areaName].AxisX.ScaleView.IsZoomed)
                chartData.ChartAreas[areaName].AxisX.ScaleView.ZoomReset();
            while (chartData.ChartAreas[areaName].AxisY.ScaleView.IsZoomed)
                chartData.ChartAreas[areaName].AxisY.ScaleView.ZoomReset();
        }

        /// <summary>
        /// Метод вытаскивает текущие размеры осей.
        /// </summary>
        /// <param name="xmin"> левый предел по x</param>
        /// <param name="xmax"> правый предел по x</param>
        /// <param name="ymin"> левый предел по y</param>
        /// <param name="ymax"> правый предел по y</param>
        void getBoundsFromAxes(out double xmin, out double xmax, out double ymin, out double ymax)
        {
            xmin = chartData.ChartAreas[areaName].AxisX.ScaleView.ViewMinimum;
            xmax = chartData.ChartAreas[areaName].AxisX.ScaleView.ViewMaximum;
            ymin = chartData.ChartAreas[areaName].AxisY.ScaleView.ViewMinimum;
            ymax = chartData.ChartAreas[areaName].AxisY.ScaleView.ViewMaximum;
        }

        /// <summary>
        /// Метод вытаскивает размеры осей из текстовых полей. Проверяет на тот случай, если ввели нечисло.
        /// </summary>
        /// <param name="xmin"> левый предел по x</param>
        /// <param name="xmax"> правый предел по x</param>
        /// <param name="ymin"> левый предел по y</param>
        /// <param name="ymax"> правый предел по y</param>
        /// <returns></returns>
        bool textbox_GetValues(out double xmin, out double xmax, out double ymin, out double ymax)
        {
            bool state;
            xmin = xmax = ymin = ymax = 0;
            // Each parse runs only if the previous one succeeded; on the first failure the rest
            // keep their value of 0. Parsing uses the current culture, so the decimal separator
            // must match it.
            state = double.TryParse(txmin.Text, out xmin);
            state = state && double.TryParse(txmax.Text, out xmax);
            state = state && double.TryParse(tymin.Text, out ymin);
            state = state && double.TryParse(tymax.Text, out ymax);
            return state;
        }

        /// <summary>
        /// Метод заполняет поля размеров осей их значениями.
        /// </summary>
        /// <param name="xmin">левый предел по x</param>
        /// <param name="xmax">правый предел по x</param>
        /// <param name="ymin">левый предел по y</param>
        /// <param name="ymax">правый предел по y</param>
        void textboxes_SetValues(double xmin, double xmax, double ymin, double ymax)
        {
            // X shows point numbers and is printed as whole numbers; Y is printed with two
            // decimals.
            txmin.Text = xmin.ToString("0");
            txmax.Text = xmax.ToString("0");
            tymin.Text = ymin.ToString("0.00");
            tymax.Text = ymax.ToString("0.00");
        }

        /// <summary>
        /// Метод задает предыдущие значения осей.
        /// </summary>
        /// <param name="xmin">левый предел по x</param>
        /// <param name="xmax">правый предел по x</param>
        /// <param name="ymin">левый предел по y</param>
        /// <param name="ymax">правый предел по y</param>
        void setPreviosValues(double xmin, double xmax, double ymin, double ymax)
        {
            prevXmin = xmin;
            prevXmax = xmax;
            prevYmin = ymin;
            prevYmax = ymax;
        }

        /// <summary>
        /// Метод возвращает пользователю предыдущие значения осей.
        /// </summary>
        void textboxes_restorePreviosValues()
        {
            textboxes_SetValues(prevXmin, prevXmax, prevYmin, prevYmax);
        }

        /// <summary>
        /// Проверка корректности значений.
        /// </summary>
        /// <param name="xmin">левый предел по x</param>
        /// <param name="xmax">правый предел по x</param>
        /// <param name="ymin">левый предел по y</param>
        /// <param name="ymax">правый предел по y</param>
        /// <returns></returns>
         bool AxisBoundsValid(double xmin, double xmax, double ymin, double ymax)
        {            
            // Both ranges must be strictly increasing; equal or reversed bounds are rejected and
            // the previous values are put back.
            return (xmax > xmin) && (ymax > ymin);
         }

         /// <summary>
         /// Метод обновляет размеры осей.
         /// </summary>
         void chart_UpdateAxesBounds()
         {
             double xmin; double xmax;
             bool minParsed, maxParsed;
             minParsed = double.TryParse(txmin.Text, out xmin);
             maxParsed = double.TryParse(txmax.Text, out xmax);

             // Each axis is applied on its own, so valid X bounds still take effect when the Y
             // boxes are invalid, and the other way round. The view is given as a start position
             // plus a width, so the width is max minus min.
             if (minParsed && maxParsed && (xmin < xmax))
             {
                 chartData.ChartAreas[areaName].AxisX.ScaleView.Position = xmin;
                 chartData.ChartAreas[areaName].AxisX.ScaleView.Size = xmax - xmin;
             }

             double ymin; double ymax;
             minParsed = double.TryParse(tymin.Text, out ymin);
             maxParsed = double.TryParse(tymax.Text, out ymax);

             if (minParsed && maxParsed && (ymin < ymax))
             {
                 chartData.ChartAreas[areaName].AxisY.ScaleView.Position = ymin;
                 chartData.ChartAreas[areaName].AxisY.ScaleView.Size = ymax - ymin;
                 // Lets the Y view be scrolled or zoomed in steps as small as 0.2.
                 chartData.ChartAreas[areaName].AxisY.ScaleView.SmallScrollMinSize = 0.2;
             }
         } 

		/// <summary>
		/// Метод строит график статистики.
		/// </summary>
		/// <param name="group"> Выбранная группа исследуемых точек </param> 
		public void ShowStatsGraph(GroupBasic group)
		{
            // Only rows flagged isActive are used, and the "final" column is cast straight to
            // float, so it must hold a float value in every active row.
            DataTable points = group.GetPointsTable(); // достаём список точек группы
			List<float> data = new List<float>();
			for (int i = 0; i < points.Rows.Count; i++)
				if ((bool)points.Rows[i]["isActive"])   
					data.Add((float)points.Rows[i]["final"]); //отсортировываем показания ACTIVE точек

            string units = group.GetUnits();
            string measure = group.GetMeasure();

            // Fewer than four active readings is treated as too few for a histogram; the notice
            // label replaces the chart and the flag makes the export write the notice text as an
            // image instead.
            if (data.Count < 4)
            {
                labelNotEnoughData.Visible = true;
                chartHist.Visible = false;
                notEnoughData = true;
            }
            else
            {
                notEnoughData = false;
                chartHist.Visible = true;
                labelNotEnoughData.Visible = false;
                // Bin count is the square root of the number of readings, rounded to nearest: 4
                // readings give 2 bins, 10 give 3, 20 give 4.
                int count = (int)(Math.Sqrt(data.Count) + 0.5);
                data.Sort();
               
                // вычисляем размер ячейки гистограммы
                double step = (data[data.Count - 1] - data[0]) / count;

                // вычисляем координаты ячеек на оси OX
                double[] xLeft = new double[count];
                double[] xLeftReal = new double[count];
                // xLeft holds the right edge of each bin, starting one step above the smallest
                // reading; xLeftReal is the bin centre, half a step below that edge. For data
                // starting at 1.0 with step 1.0 the edges are 2, 3, 4 and the centres are 1.5,
                // 2.5, 3.5.
                xLeft[0] = data[0] + step;
                xLeftReal[0] = xLeft[0] - step/2.0;
                for (int j = 1; j < count; j++)
                {
                    xLeft[j] = xLeft[j - 1] + step;
                    xLeftReal[j] = xLeft[j] - step / 2.0;
                }

                // вычисляем количество точек, попавших в категории гистограммы
                double[] h = new double[count];
                int currData = 0; // попавших в категорию точек
                for (int j = 0; j < count; j++)
                {
                    // Readings are sorted, so a single forward cursor assigns each reading to the
                    // first bin whose right edge is at or above it; a reading equal to an edge
                    // goes to the lower bin. The last bin takes the rest, as its summed edge can
                    // fall just below the largest reading. The inner break stops the index before
                    // it runs past the list once every reading is placed.
                    while (data[currData] <= xLeft[j] || j == count - 1)
                    {
                        h[j]++;
                        currData ++;
                        if (currData >= data.Count) break;
                    }
                    // Once all readings are counted, the remaining bins keep a count of zero.
                    if (currData >= data.Count) break;
                }

                // формируем названия категорий на оси OX
                string[] labels = new string[count];
                for (int j = 0; j < count; j++)
                    labels[j] = xLeftReal[j].ToString("0.00");
                                
                // выставляем необходимые параметры графика
                chartHist.Series.Clear();
                chartHist.Series.Add(seriesName);
                // Y values are bin counts, so they are shown as whole numbers.
                chartHist.ChartAreas[areaName].AxisY.LabelStyle.Format = "D";
                chartHist.ChartAreas[areaName].AxisX.LabelStyle.Format = "F2";
                chartHist.ChartAreas[areaName].AxisX.IsMarginVisible = true; // вот эта тема, создаёт запас от краёв по горизонтали
                chartHist.ChartAreas[areaName].AxisX.MajorTickMark.Enabled = true;
                chartHist.ChartAreas[areaName].AxisX.MajorTickMark.Interval = step;
                chartHist.ChartAreas[areaName].AxisX.Title = measure + ", " + units;
                chartHist.ChartAreas[areaName].AxisY.Title = strings_GUI.ChartPageStatsGraphYAxis;
                chartHist.Series[seriesName].Label = "#VAL{#.##}";
                // вбиваем созданные ранее данные в график
                for (int j = 0; j < count; j++)
                {
                    // DataBindXY replaces all points each pass, so the result is the same as
                    // binding once; the custom label for bin j spans one full step centred on that
                    // bin's midpoint.
                    chartHist.Series[seriesName].Points.DataBindXY(xLeftReal, h);
                    chartHist.ChartAreas[areaName].AxisX.CustomLabels.Add(xLeftReal[j] - step/2.0, xLeftReal[j] + step/2.0, labels[j]);
                }
            }
		}

		/// <summary>
		/// Метод строит график данных.
		/// </summary>
		/// <param name="group"> Выбранная группа исследуемых точек </param>
		public void ShowDataGraph(GroupBasic group)
		{
			chartData.Visible = true;
			chartData.Series[seriesName].ChartType = SeriesChartType.Line;
			chartData.Series[seriesName].MarkerStyle = MarkerStyle.Circle;
			chartData.Series[seriesName].MarkerSize = 7;
			string measure = group.GetMeasure();
            DataTable points = group.GetPointsTable();
            string units = group.GetUnits();
			chartData.Series[seriesName].ChartType = SeriesChartType.Line;
			// The Y label format comes from the group, so the axis precision matches the group's
			// own format.
			chartData.ChartAreas[areaName].AxisY.LabelStyle.Format = group.GetFormat();
            chartData.ChartAreas[areaName].AxisX.LabelStyle.Format = "D";
            chartData.ChartAreas[areaName].AxisY.Title = measure  + ", " + units;
            chartData.ChartAreas[areaName].AxisX.Title = strings_GUI.ChartPageDataGraphXAxis;
			// запихиваем данные в график
            for (int i = 0; i < points.Rows.Count; i++)
                if ((bool)points.Rows[i]["isActive"])
                    chartData.Series[seriesName].Points.AddXY(points.Rows[i]["index"], new Object[] {(float)points.Rows[i]["final"]});
		}

		/// <summary>
		/// Метод, который очищает и заполняет данными графики группы.
		/// </summary>
		/// <param name="group"></param>
		public void RefreshChart(GroupBasic group)
		{
            currentGroup = group;
            // Everything from the previous group is cleared, and the zoom is reset, before both
            // charts are built again; the data series otherwise only has points added to it.
            chartData.ChartAreas[areaName].AxisX.CustomLabels.Clear();
			chartPage_ResetZoom();
			chartData.Series[seriesName].Points.Clear();
			chartData.Series[seriesName].Label = "";
			chartData.ChartAreas[areaName].AxisX.MajorTickMark.Interval = 0;
			chartData.ChartAreas[areaName].AxisX.IsMarginVisible = false;
            labelNotEnoughData.Visible = false;
			chartHist.ChartAreas[areaName].AxisX.CustomLabels.Clear();
			chartHist.Series[seriesName].Points.Clear();
			chartHist.Series[seriesName].Label = "";
			chartHist.ChartAreas[areaName].AxisX.MajorTickMark.Interval = 0;
			chartHist.ChartAreas[areaName].AxisX.IsMarginVisible = false;
            labelNotEnoughData.Visible = false;
            ShowStatsGraph(group);
			ShowDataGraph(group);
			chartHist.Invalidate();
			chartData.Invalidate();     
		}

		#region Приватная область и обработчики событий

        /// <summary>
        /// Обработчик кнопки сброса осей. Вторая мера.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void resetButton_Click(object sender, EventArgs e)
        {
            chartPage_ResetZoom();
        }

        /// <summary>
        /// Обработчик паинтинга графика. Заносит данные о текущих размерах осей в память для последующего использования.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void chartData_PostPaint(object sender, ChartPaintEventArgs e)
        {
            // After every repaint the boxes are rewritten from the visible axis range, so any text
            // not yet applied with Enter or by leaving the box is overwritten by the current view.
            getBoundsFromAxes(out prevXmin, out prevXmax, out prevYmin, out prevYmax);
            textboxes_restorePreviosValues();
        }

        /// <summary>
        /// Обработчик потери фокуса.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void textboxes_LostFocus(object sender, EventArgs e)
        {
            double xmin; double xmax; double ymin; double ymax;
            // The parse result is ignored here; if parsing fails, the zeros it leaves fail the
            // bounds check, so the previous values are restored.
            textbox_GetValues(out xmin, out xmax, out ymin, out ymax);
            if (AxisBoundsValid(xmin, xmax, ymin, ymax))
            {
                chart_UpdateAxesBounds();
                setPreviosValues(xmin, xmax, ymin, ymax);
            }
            else
                textboxes_restorePreviosValues();
        }

        /// <summary>
        /// Обработчик нажатий на клавиатуру.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void textboxes_KeyUp(object sender, KeyEventArgs e)
        {
            base.OnKeyUp(e);
            // Enter applies the typed bounds and Escape puts back the last accepted ones.
            if (e.KeyCode == Keys.Return)
            {
                double xmin; double xmax; double ymin; double ymax;
                textbox_GetValues(out xmin, out xmax, out ymin, out ymax);
                if (AxisBoundsValid(xmin, xmax, ymin, ymax))
                {
                    chart_UpdateAxesBounds();
                    setPreviosValues(xmin, xmax, ymin, ymax);
                }
                else
                    textboxes_restorePreviosValues();
            }
            if (e.KeyCode == Keys.Escape)
                textboxes_restorePreviosValues();
        }

        /// <summary>
        /// Обработчик изменения шкалы осей. Обновляет значения осей в текстовых полях.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void chart_AxisViewChanged(object sender, ViewEventArgs e)
       {
           double xmin; double xmax; double ymin; double ymax;
           // After the user zooms or scrolls, the boxes and the stored previous values follow the
           // new view.
           getBoundsFromAxes(out xmin, out xmax, out ymin, out ymax);
           textboxes_SetValues(xmin, xmax, ymin, ymax);
           setPreviosValues(xmin, xmax, ymin, ymax);
       }

        /// <summary>
        /// Обработчик нажатий на клавиши из числового блока. Обрабатывает все текстовые поля.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
      void textBoxes_KeyDown(object sender, KeyEventArgs e)
      {
          // KeyDown sets this flag and the following KeyPress reads it to block the character.
          // Only the digit keys on the top row and the numpad, plus Backspace, are allowed, and
          // any key pressed with Shift held is blocked.
          nonNumberEntered = false;
          if (e.KeyCode < Keys.D0 || e.KeyCode > Keys.D9)
              if (e.KeyCode < Keys.NumPad0 || e.KeyCode > Keys.NumPad9)
                  if (e.KeyCode != Keys.Back)
                      nonNumberEntered = true;
          if (Control.ModifierKeys == Keys.Shift)
              nonNumberEntered = true; 
      }

      /// <summary>
      /// Обработчик для текстовых полей для запчасчтей точки.
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      void textBoxesFloat_KeyPress(object sender, KeyPressEventArgs e)
      {
          // The Y boxes also let through a comma and a minus sign even when KeyDown marked the key
          // as non-numeric, so negative and fractional values can be typed.
          if (nonNumberEntered && e.KeyChar != ',' && e.KeyChar != '-')
              e.Handled = true;
      }

      /// <summary>
      /// обработчик одного текстового поля
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      void textBoxes_KeyPress(object sender, KeyPressEventArgs e)
      {            
          // The X boxes accept digits and Backspace only, as point numbers are whole and not
          // negative.
          if (nonNumberEntered)
              e.Handled = true;
      }

       /// <summary>
       /// Обработчик движений мыши вблизи точек. Показывает значения.
       /// </summary>
       /// <param name="sender"></param>
       /// <param name="e"></param>
      void chart_MouseMove(object sender, MouseEventArgs e)
      {
          var pos = e.Location;
          // MouseMove can fire again with the cursor in the same place; returning early avoids
          // clearing and showing the tooltip again without need.
          if (prevPosition.HasValue && pos == prevPosition.Value)
              return;
          tooltip.RemoveAll();
          prevPosition = pos;
          var results = chartData.HitTest(pos.X, pos.Y, false,
                                          ChartElementType.DataPoint);
          foreach (var result in results)
          {
              if (result.ChartElementType == ChartElementType.DataPoint)
              {
                  var prop = result.Object as DataPoint;
                  if (prop != null)
                  {
                      var pointXPixel = result.ChartArea.AxisX.ValueToPixelPosition(prop.XValue);
                      var pointYPixel = result.ChartArea.AxisY.ValueToPixelPosition(prop.YValues[0]);
                      // расстояние до курсора
                      if (Math.Abs(pos.X - pointXPixel) < 2 &&
                          Math.Abs(pos.Y - pointYPixel) < 2)
                          {
                              // Relies on currentGroup being set by RefreshChart before the user
                              // can hover over points.
                              tooltip.Show(prop.XValue.ToString("0") + ": " + prop.YValues[0].ToString("0.00") + " " + currentGroup.GetUnits(), chartData,
                                            pos.X, pos.Y - 15);
                          }
                  }
              }
          }
      }

		#endregion

        enum eGraphType
        {
            Data = 0,
            Stats = 1,
        }
	}
}
