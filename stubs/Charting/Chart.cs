// Stand-in for System.Windows.Forms.DataVisualization.Charting (the chart library), whose Mono
// build is empty inside. Only the members ChartPage uses: it keeps the points it is given, draws
// them plainly (line with markers, or columns), and saves that drawing as a PNG.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum ChartDashStyle { NotSet, Dash, DashDot, DashDotDot, Dot, Solid }
    public enum ChartImageFormat { Jpeg, Png, Bmp, Tiff, Gif, Emf }
    public enum SeriesChartType { Point, FastPoint, Bubble, Line, Spline, StepLine, FastLine, Bar, StackedBar, StackedBar100, Column }
    public enum MarkerStyle { None, Square, Circle, Diamond, Triangle, Cross }
    public enum ChartElementType { Nothing, Title, PlottingArea, Axis, TickMarks, Gridlines, StripLines, AxisLabelImage, AxisLabels, AxisTitle, ScrollBarThumbTracker, ScrollBarSmallDecrement, ScrollBarSmallIncrement, ScrollBarLargeDecrement, ScrollBarLargeIncrement, ScrollBarZoomReset, DataPoint, DataPointLabel, LegendArea, LegendTitle, LegendHeader, LegendItem, Annotation }

    public class ViewEventArgs : EventArgs { }
    public class ChartPaintEventArgs : EventArgs { }

    public class Chart : Control
    {
        public NamedList<Series> Series { get; private set; }
        public NamedList<ChartArea> ChartAreas { get; private set; }
#pragma warning disable 67 // raised by the library's mouse zoom and scroll, which the stand-in has not
        public event EventHandler<ViewEventArgs> AxisViewChanged;
#pragma warning restore 67
        public event EventHandler<ChartPaintEventArgs> PostPaint;

        public Chart()
        {
            Series = new NamedList<Series>(name => new Series(name));
            ChartAreas = new NamedList<ChartArea>(name => new ChartArea(this));
            BackColor = Color.White;
            DoubleBuffered = true;
        }

        protected override Size DefaultSize { get { return new Size(300, 300); } }

        internal Rectangle PlotRect { get { return new Rectangle(50, 10, Math.Max(Width - 60, 1), Math.Max(Height - 50, 1)); } }

        internal IEnumerable<DataPoint> AllPoints { get { return Series.SelectMany(s => s.Points); } }

        public void SaveImage(string imageFileName, ChartImageFormat format)
        {
            using (Bitmap bitmap = new Bitmap(Width, Height))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                    Draw(g);
                bitmap.Save(imageFileName, ImageFormat.Png);
            }
        }

        /// <summary>
        /// The points whose marker is under the given pixel, or one Nothing result.
        /// </summary>
        public HitTestResult[] HitTest(int x, int y, bool ignoreTransparent, params ChartElementType[] requestedElements)
        {
            List<HitTestResult> results = new List<HitTestResult>();
            if (ChartAreas.Count > 0)
                foreach (DataPoint p in AllPoints)
                    if (Math.Abs(ChartAreas[0].AxisX.ValueToPixelPosition(p.XValue) - x) < 4 &&
                        Math.Abs(ChartAreas[0].AxisY.ValueToPixelPosition(p.YValues[0]) - y) < 4)
                        results.Add(new HitTestResult { ChartElementType = ChartElementType.DataPoint, Object = p, ChartArea = ChartAreas[0] });
            if (results.Count == 0)
                results.Add(new HitTestResult { ChartElementType = ChartElementType.Nothing });
            return results.ToArray();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Draw(e.Graphics);
            if (PostPaint != null)
                PostPaint(this, new ChartPaintEventArgs());
        }

        void Draw(Graphics g)
        {
            g.Clear(BackColor);
            if (ChartAreas.Count == 0 || !ChartAreas[0].Visible)
                return;
            ChartArea area = ChartAreas[0];
            Rectangle r = PlotRect;
            g.DrawLine(Pens.Black, r.Left, r.Bottom, r.Right, r.Bottom);
            g.DrawLine(Pens.Black, r.Left, r.Top, r.Left, r.Bottom);
            g.DrawString(area.AxisX.Title, Font, Brushes.Black, r.Left, r.Bottom + 20);
            g.DrawString(area.AxisY.View(true).ToString("0.##") + "  " + area.AxisY.Title, Font, Brushes.Black, 2, r.Top);
            g.DrawString(area.AxisY.View(false).ToString("0.##"), Font, Brushes.Black, 2, r.Bottom - Font.Height);
            g.SetClip(r);
            foreach (Series s in Series)
            {
                PointF[] pixels = s.Points.Select(p => new PointF((float)area.AxisX.ValueToPixelPosition(p.XValue),
                    (float)area.AxisY.ValueToPixelPosition(p.YValues[0]))).ToArray();
                if (s.ChartType != SeriesChartType.Line)
                {
                    float w = Math.Max(r.Width / (pixels.Length + 1f) - 4, 1);
                    foreach (PointF p in pixels)
                        g.FillRectangle(Brushes.SteelBlue, p.X - w / 2, p.Y, w, Math.Max(r.Bottom - p.Y, 0));
                    continue;
                }
                if (pixels.Length > 1)
                    g.DrawLines(Pens.SteelBlue, pixels);
                foreach (PointF p in pixels)
                    g.FillEllipse(Brushes.SteelBlue, p.X - s.MarkerSize / 2f, p.Y - s.MarkerSize / 2f, s.MarkerSize, s.MarkerSize);
            }
            g.ResetClip();
        }
    }

    /// <summary>
    /// A list whose items are added and found by name, as the library's collections are.
    /// </summary>
    public class NamedList<T> : List<T>
    {
        readonly Func<string, T> create;
        readonly List<string> names = new List<string>();

        internal NamedList(Func<string, T> create)
        {
            this.create = create;
        }

        public T this[string name] { get { return this[names.IndexOf(name)]; } }

        public T Add(string name)
        {
            T item = create(name);
            Add(item);
            names.Add(name);
            return item;
        }

        public new void Clear()
        {
            base.Clear();
            names.Clear();
        }
    }

    public class ChartArea
    {
        public bool Visible { get; set; }
        public Axis AxisX { get; private set; }
        public Axis AxisY { get; private set; }

        internal ChartArea(Chart chart)
        {
            Visible = true;
            AxisX = new Axis(chart, true);
            AxisY = new Axis(chart, false);
        }
    }

    public class Axis
    {
        readonly Chart chart;
        readonly bool isX;

        public Grid MajorGrid { get; private set; }
        public TickMark MajorTickMark { get; private set; }
        public LabelStyle LabelStyle { get; private set; }
        public CustomLabelsCollection CustomLabels { get; private set; }
        public AxisScaleView ScaleView { get; private set; }
        public bool IsMarginVisible { get; set; }
        public string Title { get; set; }

        internal Axis(Chart chart, bool isX)
        {
            this.chart = chart;
            this.isX = isX;
            MajorGrid = new Grid();
            MajorTickMark = new TickMark();
            LabelStyle = new LabelStyle();
            CustomLabels = new CustomLabelsCollection();
            ScaleView = new AxisScaleView(this);
            Title = "";
        }

        /// <summary>
        /// The lowest or highest value of the points on this axis (0 and 1 when there are none).
        /// </summary>
        internal double DataBound(bool max)
        {
            List<double> values = chart.AllPoints.Select(p => isX ? p.XValue : p.YValues[0]).ToList();
            if (values.Count == 0)
                return max ? 1 : 0;
            double lo = values.Min(), hi = values.Max();
            double margin = (hi == lo) ? 1 : (isX ? 0 : (hi - lo) / 10);
            return max ? hi + margin : lo - margin;
        }

        internal double View(bool max)
        {
            return max ? ScaleView.ViewMaximum : ScaleView.ViewMinimum;
        }

        internal void Changed()
        {
            chart.Invalidate();
        }

        public double ValueToPixelPosition(double axisValue)
        {
            Rectangle r = chart.PlotRect;
            double part = (axisValue - ScaleView.ViewMinimum) / (ScaleView.ViewMaximum - ScaleView.ViewMinimum);
            return isX ? r.Left + part * r.Width : r.Bottom - part * r.Height;
        }
    }

    /// <summary>
    /// The visible range of an axis: all the points, or Position to Position + Size once set.
    /// </summary>
    public class AxisScaleView
    {
        readonly Axis axis;
        double position = double.NaN;
        double size = double.NaN;

        internal AxisScaleView(Axis axis)
        {
            this.axis = axis;
        }

        public double SmallScrollMinSize { get; set; }
        public bool IsZoomed { get { return !double.IsNaN(size); } }
        public double ViewMinimum { get { return IsZoomed ? position : axis.DataBound(false); } }
        public double ViewMaximum { get { return IsZoomed ? position + size : axis.DataBound(true); } }

        public double Position
        {
            get { return position; }
            set { position = value; if (IsZoomed) axis.Changed(); }
        }

        public double Size
        {
            get { return size; }
            set { size = value; if (double.IsNaN(position)) position = axis.DataBound(false); axis.Changed(); }
        }

        public void ZoomReset()
        {
            position = size = double.NaN;
            axis.Changed();
        }
    }

    public class Grid
    {
        public bool Enabled { get; set; }
        public ChartDashStyle LineDashStyle { get; set; }
    }

    public class TickMark
    {
        public bool Enabled { get; set; }
        public double Interval { get; set; }
    }

    public class LabelStyle
    {
        public string Format { get; set; }
    }

    public class CustomLabelsCollection : List<string>
    {
        public void Add(double fromPosition, double toPosition, string text)
        {
            Add(text);
        }
    }

    public class Series
    {
        public string Name { get; private set; }
        public DataPointCollection Points { get; private set; }
        public SeriesChartType ChartType { get; set; }
        public MarkerStyle MarkerStyle { get; set; }
        public int MarkerSize { get; set; }
        public string Label { get; set; }

        internal Series(string name)
        {
            Name = name;
            Points = new DataPointCollection();
            ChartType = SeriesChartType.Column;
            MarkerSize = 5;
        }
    }

    public class DataPointCollection : List<DataPoint>
    {
        public DataPoint AddXY(object xValue, params object[] yValue)
        {
            DataPoint point = new DataPoint { XValue = Convert.ToDouble(xValue), YValues = yValue.Select(y => Convert.ToDouble(y)).ToArray() };
            Add(point);
            return point;
        }

        public void DataBindXY(IEnumerable xValue, params IEnumerable[] yValues)
        {
            Clear();
            List<object> xs = xValue.Cast<object>().ToList();
            List<List<object>> ys = yValues.Select(y => y.Cast<object>().ToList()).ToList();
            for (int i = 0; i < xs.Count; i++)
                AddXY(xs[i], ys.Select(y => y[i]).ToArray());
        }
    }

    public class DataPoint
    {
        public double XValue { get; set; }
        public double[] YValues { get; set; }
    }

    public class HitTestResult
    {
        public ChartElementType ChartElementType { get; set; }
        public object Object { get; set; }
        public ChartArea ChartArea { get; set; }
    }
}
