// Stand-in for the commercial WinForms chart library's assembly Dundas.Charting.WinControl, which no
// registry serves (and Mono's System.Windows.Forms.DataVisualization is not implemented).
// Written from the program's main form only: it has the members that form uses and no more.
// It keeps every value it is given; it draws each chart area's columns (in each point's colour,
// hatched where a point has a hatch style) between the axis minimum and maximum, the point labels,
// the chart's title and the x cursor line; a click in a chart area whose CursorX.UserEnabled is set
// raises CursorPositionChanging and moves the cursor. The other look properties are only kept.
// No legend, 3-D, animation or other chart types are drawn.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Windows.Forms;

namespace Dundas.Charting.WinControl
{
    public enum ChartDashStyle { NotSet, Solid }
    public enum DateTimeIntervalType { Auto }
    public enum TickMarkStyle { Outside, None }
    public enum AxisEnabled { Auto, False }
    public enum ChartColorPalette { None }
    public enum ChartHatchStyle { None, Trellis }

    /// <summary>The chart control: chart areas, series, a title and an x cursor per area.</summary>
    public class Chart : Control, ISupportInitialize
    {
        public delegate void CursorEventHandler(object sender, CursorEventArgs e);

        /// <summary>Raised when a click moves a chart area's x cursor, before it moves.</summary>
        public event CursorEventHandler CursorPositionChanging;

        private string _title = "";

        public Chart()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
                     ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            ChartAreas = new ChartAreaCollection(this);
            Series = new SeriesCollection(this);
        }

        public ChartAreaCollection ChartAreas { get; }
        public SeriesCollection Series { get; }

        /// <summary>Drawn centred at the top of the chart.</summary>
        public string Title { get { return _title; } set { _title = value ?? ""; Changed(); } }
        public Font TitleFont { get; set; } = new Font("Microsoft Sans Serif", 8F);
        public Color TitleFontColor { get; set; } = Color.Black;

        // Look values the designer sets; kept, not drawn.
        public Color BackGradientEndColor { get; set; }
        public ChartDashStyle BorderLineStyle { get; set; }
        public int BorderLineWidth { get; set; }
        public BorderSkin BorderSkin { get; } = new BorderSkin();
        public Legend Legend { get; } = new Legend();
        public string ChartData { get; set; } = "";
        public ChartColorPalette Palette { get; set; }

        public void BeginInit() { }
        public void EndInit() { Changed(); }

        /// <summary>Repaints after a change, from any thread.</summary>
        internal void Changed()
        {
            if (!IsHandleCreated || IsDisposed) return;
            if (InvokeRequired) BeginInvoke((MethodInvoker)Invalidate);
            else Invalidate();
        }

        /// <summary>The callers tie no series to an area: all series are drawn in the first one.</summary>
        private Series[] SeriesIn(ChartArea area) => area == ChartAreas[0] ? Series.ToArray() : new Series[0];

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            foreach (ChartArea area in ChartAreas.ToArray())
                area.Draw(g, ClientRectangle, SeriesIn(area));
            if (_title.Length > 0)
            {
                using (var brush = new SolidBrush(TitleFontColor))
                using (var format = new StringFormat { Alignment = StringAlignment.Center })
                    g.DrawString(_title, TitleFont, brush, new RectangleF(0, 2, Width, TitleFont.Height + 4), format);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left) return;
            foreach (ChartArea area in ChartAreas.ToArray())
            {
                if (!area.CursorX.UserEnabled) continue;
                RectangleF plot = area.PlotRectangle(ClientRectangle);
                if (!plot.Contains(e.Location)) continue;

                // The cursor moves in whole x units: the nearest one to the mouse.
                double min, max;
                area.XRange(SeriesIn(area), out min, out max);
                double x = Math.Floor(min + (e.X - plot.Left) / plot.Width * (max - min) + 0.5);

                var args = new CursorEventArgs(x);
                int setsBefore = area.CursorX.Sets;
                CursorPositionChanging?.Invoke(this, args);
                // A handler that placed the cursor itself (e.g. clamped) keeps its position.
                if (area.CursorX.Sets == setsBefore)
                    area.CursorX.Position = args.NewPosition;
                return;
            }
        }
    }

    public class CursorEventArgs : EventArgs
    {
        public CursorEventArgs(double newPosition) { NewPosition = newPosition; }

        /// <summary>The x value the cursor moves to.</summary>
        public double NewPosition { get; set; }
    }

    public class BorderSkin
    {
        public Color FrameBackColor { get; set; }
        public Color FrameBorderColor { get; set; }
        public Color PageColor { get; set; }
    }

    public class Legend
    {
        public bool AutoFitText { get; set; }
        public Color BackColor { get; set; }
        public Font Font { get; set; }
        public Color FontColor { get; set; }
    }

    public class ChartAreaCollection
    {
        private readonly Chart _chart;
        private readonly List<ChartArea> _items = new List<ChartArea>();

        internal ChartAreaCollection(Chart chart) { _chart = chart; }

        public void Add(ChartArea area)
        {
            area.Chart = _chart;
            _items.Add(area);
            _chart.Changed();
        }

        public ChartArea this[int index] => _items[index];

        /// <summary>The chart area of that name; throws when there is none.</summary>
        public ChartArea this[string name]
        {
            get
            {
                foreach (ChartArea area in _items)
                    if (area.Name == name) return area;
                throw new ArgumentException("No chart area named '" + name + "'.");
            }
        }

        internal ChartArea[] ToArray() => _items.ToArray();
    }

    public class SeriesCollection
    {
        private readonly Chart _chart;
        private readonly List<Series> _items = new List<Series>();

        internal SeriesCollection(Chart chart) { _chart = chart; }

        public void Clear()
        {
            foreach (Series s in _items) s.Chart = null;
            _items.Clear();
            _chart.Changed();
        }

        /// <summary>Adds a series; one without a name gets the first free name Series1, Series2, ...</summary>
        public void Add(Series series)
        {
            if (string.IsNullOrEmpty(series.Name))
            {
                int n = 1;
                while (Find("Series" + n) != null) n++;
                series.Name = "Series" + n;
            }
            series.Chart = _chart;
            _items.Add(series);
            _chart.Changed();
        }

        /// <summary>The series of that name; throws when there is none.</summary>
        public Series this[string name]
        {
            get
            {
                Series s = Find(name);
                if (s == null) throw new ArgumentException("No series named '" + name + "'.");
                return s;
            }
        }

        private Series Find(string name)
        {
            foreach (Series s in _items)
                if (s.Name == name) return s;
            return null;
        }

        internal Series[] ToArray() => _items.ToArray();
    }

    /// <summary>A plotting region of the chart with its axes and x cursor.</summary>
    public class ChartArea
    {
        public ChartArea()
        {
            AxisX = new Axis(this);
            AxisX2 = new Axis(this);
            AxisY = new Axis(this);
            AxisY2 = new Axis(this);
            CursorX = new ChartCursor(this);
        }

        internal Chart Chart { get; set; }
        internal void Changed() => Chart?.Changed();

        public string Name { get; set; } = "";
        public Axis AxisX { get; }
        public Axis AxisX2 { get; }
        public Axis AxisY { get; }
        public Axis AxisY2 { get; }
        public ChartCursor CursorX { get; }

        /// <summary>The area's place in the chart, in percent of the chart.</summary>
        public ElementPosition Position { get; } = new ElementPosition();
        /// <summary>The plot's place in the area, in percent of the area.</summary>
        public ElementPosition InnerPlotPosition { get; } = new ElementPosition();

        /// <summary>Fills the plot.</summary>
        public Color BackColor { get; set; } = Color.Transparent;

        // Look values; kept, not drawn.
        public Color BorderColor { get; set; } = Color.Black;
        public ChartDashStyle BorderStyle { get; set; }
        public int BorderWidth { get; set; } = 1;

        internal RectangleF PlotRectangle(Rectangle chart)
        {
            RectangleF area = Position.Place(chart);
            return InnerPlotPosition.Place(area);
        }

        /// <summary>A series whose points all have x 0 is drawn by index: x = 1, 2, 3, ...</summary>
        private static double PointX(DataPoint[] points, bool indexed, int i) => indexed ? i + 1 : points[i].XValue;

        private static bool Indexed(DataPoint[] points)
        {
            foreach (DataPoint p in points)
                if (p.XValue != 0) return false;
            return true;
        }

        /// <summary>The x range drawn: the axis minimum and maximum, or around the points where unset.</summary>
        internal void XRange(Series[] series, out double min, out double max)
        {
            double lo = double.NaN, hi = double.NaN;
            foreach (Series s in series)
            {
                DataPoint[] points = s.Points.ToArray();
                bool indexed = Indexed(points);
                for (int i = 0; i < points.Length; i++)
                {
                    double x = PointX(points, indexed, i);
                    if (!(x >= lo)) lo = x;
                    if (!(x <= hi)) hi = x;
                }
            }
            min = !double.IsNaN(AxisX.Minimum) ? AxisX.Minimum : double.IsNaN(lo) ? 0 : Math.Min(0, lo - 1);
            max = !double.IsNaN(AxisX.Maximum) ? AxisX.Maximum : double.IsNaN(hi) ? min + 1 : hi + 1;
            if (!(max > min)) max = min + 1;
        }

        private void YRange(Series[] series, out double min, out double max)
        {
            double lo = 0, hi = 0;
            foreach (Series s in series)
                foreach (DataPoint p in s.Points.ToArray())
                {
                    lo = Math.Min(lo, p.YValues[0]);
                    hi = Math.Max(hi, p.YValues[0]);
                }
            min = double.IsNaN(AxisY.Minimum) ? lo : AxisY.Minimum;
            max = double.IsNaN(AxisY.Maximum) ? hi : AxisY.Maximum;
            if (!(max > min)) max = min + 1;
        }

        internal void Draw(Graphics g, Rectangle chart, Series[] series)
        {
            RectangleF plot = PlotRectangle(chart);
            if (plot.Width <= 0 || plot.Height <= 0) return;

            double xMin, xMax, yMin, yMax;
            XRange(series, out xMin, out xMax);
            YRange(series, out yMin, out yMax);
            Func<double, float> px = x => (float)(plot.Left + (x - xMin) / (xMax - xMin) * plot.Width);
            Func<double, float> py = y => (float)(plot.Bottom - (Math.Max(yMin, Math.Min(yMax, y)) - yMin) / (yMax - yMin) * plot.Height);

            using (var back = new SolidBrush(BackColor))
                g.FillRectangle(back, plot);

            GraphicsState state = g.Save();
            g.SetClip(plot);
            float baseline = py(0);
            var labels = new List<(Series series, string text, RectangleF rect)>();
            foreach (Series s in series)
            {
                DataPoint[] points = s.Points.ToArray();
                bool indexed = Indexed(points);
                double width = s.PointWidth();
                for (int i = 0; i < points.Length; i++)
                {
                    DataPoint p = points[i];
                    double x = PointX(points, indexed, i), y = p.YValues[0];
                    float left = px(x - width / 2), right = px(x + width / 2);
                    float top = Math.Min(baseline, py(y)), bottom = Math.Max(baseline, py(y));
                    var column = new RectangleF(left, top, right - left, bottom - top);

                    Color color = p.Color.IsEmpty ? s.Color : p.Color;
                    if (column.Height > 0 && column.Width > 0)
                    {
                        using (Brush brush = p.BackHatchStyle == ChartHatchStyle.Trellis
                                   ? new HatchBrush(HatchStyle.Trellis, p.BackGradientEndColor, color)
                                   : (Brush)new SolidBrush(color))
                            g.FillRectangle(brush, column);
                        if (s.BorderWidth > 0 && p.BorderWidth > 0)
                            using (var pen = new Pen(s.BorderColor, s.BorderWidth))
                                g.DrawRectangle(pen, column.X, column.Y, column.Width, column.Height);
                    }

                    string text = !string.IsNullOrEmpty(p.Label) ? p.Label
                        : p.ShowLabelAsValue ? y.ToString(CultureInfo.CurrentCulture) : null;
                    if (text != null)
                    {
                        labels.Add((s, text, new RectangleF(
                            left - 100, y >= 0 ? top - s.Font.Height - 2 : bottom + 2, right - left + 200, s.Font.Height)));
                    }
                }
            }
            g.Restore(state);

            using (var format = new StringFormat { Alignment = StringAlignment.Center })
                foreach (var label in labels)
                    using (var brush = new SolidBrush(label.series.FontColor))
                        g.DrawString(label.text, label.series.Font, brush, label.rect, format);

            double c = CursorX.Position;
            if (c >= xMin && c <= xMax)
                using (var pen = new Pen(CursorX.LineColor, Math.Max(1, CursorX.LineWidth)))
                    g.DrawLine(pen, px(c), plot.Top, px(c), plot.Bottom);
        }
    }

    /// <summary>A chart axis. Minimum and Maximum are NaN (automatic) until set.</summary>
    public class Axis
    {
        private readonly ChartArea _area;
        private double _minimum = double.NaN, _maximum = double.NaN;

        internal Axis(ChartArea area) { _area = area; }

        public double Minimum { get { return _minimum; } set { _minimum = value; _area.Changed(); } }
        public double Maximum { get { return _maximum; } set { _maximum = value; _area.Changed(); } }

        // Look values; kept, not drawn.
        public AxisEnabled Enabled { get; set; }
        public double Interval { get; set; }
        public bool LabelsAutoFit { get; set; } = true;
        public LabelStyle LabelStyle { get; } = new LabelStyle();
        public Grid MajorGrid { get; } = new Grid();
        public Grid MinorGrid { get; } = new Grid();
        public TickMark MajorTickMark { get; } = new TickMark();
        public TickMark MinorTickMark { get; } = new TickMark();
        public bool MarksNextToAxis { get; set; } = true;
        public Font TitleFont { get; set; }
        public Color TitleColor { get; set; }
        public int LineWidth { get; set; } = 1;
        public bool Margin { get; set; } = true;
    }

    public class LabelStyle
    {
        public bool Enabled { get; set; } = true;
        public Font Font { get; set; }
        public Color FontColor { get; set; }
        public double Interval { get; set; }
        public double IntervalOffset { get; set; }
        public DateTimeIntervalType IntervalOffsetType { get; set; }
        public DateTimeIntervalType IntervalType { get; set; }
    }

    public class Grid
    {
        public bool Enabled { get; set; } = true;
        public double Interval { get; set; }
        public double IntervalOffset { get; set; }
        public DateTimeIntervalType IntervalOffsetType { get; set; }
        public DateTimeIntervalType IntervalType { get; set; }
    }

    public class TickMark : Grid
    {
        public TickMarkStyle Style { get; set; }
    }

    /// <summary>A chart area's x cursor: a vertical line at Position (NaN, not drawn, until set).</summary>
    public class ChartCursor
    {
        private readonly ChartArea _area;
        private double _position = double.NaN;

        internal ChartCursor(ChartArea area) { _area = area; }

        /// <summary>Counts the Position assignments, so a click can tell whether its handler moved the cursor.</summary>
        internal int Sets { get; private set; }

        public double Position
        {
            get { return _position; }
            set { _position = value; Sets++; _area.Changed(); }
        }

        public Color LineColor { get; set; } = Color.Red;
        public int LineWidth { get; set; } = 1;
        /// <summary>Lets a click move the cursor.</summary>
        public bool UserEnabled { get; set; }
    }

    /// <summary>A place in percent of the parent; the whole parent while Auto is set.</summary>
    public class ElementPosition
    {
        public bool Auto { get; set; } = true;
        public float X { get; set; }
        public float Y { get; set; }
        public float Width { get; set; }
        public float Height { get; set; }

        internal RectangleF Place(RectangleF parent)
        {
            if (Auto) return parent;
            return new RectangleF(parent.X + parent.Width * X / 100, parent.Y + parent.Height * Y / 100,
                                  parent.Width * Width / 100, parent.Height * Height / 100);
        }
    }

    /// <summary>A data series, drawn as columns.</summary>
    public class Series
    {
        private readonly Dictionary<string, string> _attributes = new Dictionary<string, string>();
        private Font _font = new Font("Microsoft Sans Serif", 8F);
        private Color _fontColor = Color.Black;

        public Series() { Points = new DataPointCollection(); }

        internal Chart Chart { get; set; }

        /// <summary>Set by SeriesCollection.Add when empty.</summary>
        public string Name { get; set; } = "";
        /// <summary>Kept; every series is drawn as columns ("Column").</summary>
        public string ChartType { get; set; } = "Column";
        /// <summary>The colour of points that have none of their own.</summary>
        public Color Color { get; set; } = Color.Empty;
        public Color BorderColor { get; set; } = Color.Black;
        public int BorderWidth { get; set; } = 1;
        public bool ShowInLegend { get; set; } = true;
        /// <summary>The point labels' font and colour.</summary>
        public Font Font { get { return _font; } set { _font = value; Chart?.Changed(); } }
        public Color FontColor { get { return _fontColor; } set { _fontColor = value; Chart?.Changed(); } }
        public DataPointCollection Points { get; }

        /// <summary>Custom attributes by key, e.g. "PointWidth" (column width in x units, default 0.8).</summary>
        public string this[string name]
        {
            get { string v; return _attributes.TryGetValue(name, out v) ? v : ""; }
            set { _attributes[name] = value; }
        }

        internal double PointWidth()
        {
            double w;
            return double.TryParse(this["PointWidth"], NumberStyles.Float, CultureInfo.InvariantCulture, out w) && w > 0 ? w : 0.8;
        }
    }

    public class DataPointCollection
    {
        private readonly List<DataPoint> _items = new List<DataPoint>();

        internal DataPointCollection() { }

        /// <summary>Adds a point with that y value; returns its index.</summary>
        public int Add(double y) => Add(new DataPoint(0, y));

        /// <summary>Adds the point (the same point may be added more than once); returns its index.</summary>
        public int Add(DataPoint point)
        {
            _items.Add(point);
            return _items.Count - 1;
        }

        public DataPoint this[int index] => _items[index];

        internal DataPoint[] ToArray() => _items.ToArray();
    }

    public class DataPoint
    {
        public DataPoint() : this(0, 0) { }

        public DataPoint(double xValue, double yValue)
        {
            XValue = xValue;
            YValues = new[] { yValue };
        }

        internal double XValue { get; }
        public double[] YValues { get; }

        /// <summary>Fill colour; empty means the series colour.</summary>
        public Color Color { get; set; } = Color.Empty;
        /// <summary>Text drawn at the column's end.</summary>
        public string Label { get; set; } = "";
        /// <summary>Draws the y value when there is no Label.</summary>
        public bool ShowLabelAsValue { get; set; }
        /// <summary>0 leaves the column without its series border.</summary>
        public int BorderWidth { get; set; } = 1;
        /// <summary>Hatches the column in BackGradientEndColor over its colour.</summary>
        public ChartHatchStyle BackHatchStyle { get; set; }
        public Color BackGradientEndColor { get; set; }
    }
}
