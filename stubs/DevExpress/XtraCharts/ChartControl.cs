// Stands in for the DevExpress WinForms suite: the chart control (XtraCharts), drawing its series as lines and points with GDI+.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraCharts
{
    /// <summary>
    /// Draws an XY diagram: axes with ticks, each series as a polyline with point markers, and a legend.
    /// Moving the mouse over the diagram shows a crosshair at the pointed argument with one label per
    /// series; CustomDrawCrosshair may change the label texts or hide them.
    /// </summary>
    public class ChartControl : Control, ISupportInitialize
    {
        private static readonly Color[] palette =
        {
            Color.FromArgb(91, 155, 213), Color.FromArgb(237, 125, 49), Color.FromArgb(112, 173, 71),
            Color.FromArgb(255, 192, 0), Color.FromArgb(68, 114, 196), Color.FromArgb(165, 165, 165),
            Color.FromArgb(158, 72, 14), Color.FromArgb(38, 68, 120)
        };

        private object dataSource;
        private Point? crosshair;
        private Rectangle plot;
        private double minX, maxX, minY, maxY;

        public ChartControl()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            BackColor = Color.White;
            Series = new SeriesCollection(this);
            Diagram = new XYDiagram();
            Legend = new Legend();
            CrosshairOptions = new CrosshairOptions();
            ToolTipOptions = new ChartToolTipOptions();
        }

        public event CustomDrawCrosshairEventHandler CustomDrawCrosshair;

        public SeriesCollection Series { get; }

        public Series[] SeriesSerializable
        {
            get { return Series.ToArray(); }
            set
            {
                Series.Clear();
                if (value != null)
                    Series.AddRange(value);
            }
        }

        public Diagram Diagram { get; set; }

        public Legend Legend { get; }

        public CrosshairOptions CrosshairOptions { get; }

        public ChartToolTipOptions ToolTipOptions { get; }

        public object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                OnSeriesChanged();
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            OnSeriesChanged();
        }

        public void RefreshData()
        {
            OnSeriesChanged();
        }

        internal void OnSeriesChanged()
        {
            foreach (var series in Series)
                BindPoints(series);
            Invalidate();
        }

        /// <summary>
        /// Reads the points of a bound series from the data source rows.
        /// </summary>
        private void BindPoints(Series series)
        {
            if (!series.IsBound || dataSource == null)
                return;
            var list = ListBindingHelper.GetList(dataSource) as IList;
            var properties = ListBindingHelper.GetListItemProperties(dataSource);
            var argumentProperty = properties.Find(series.ArgumentDataMember, true);
            var valueProperty = properties.Find(series.ValueDataMembers[0], true);
            var points = new List<SeriesPoint>();
            if (list != null && argumentProperty != null && valueProperty != null)
            {
                foreach (var row in list)
                {
                    double argument, value;
                    if (TryGetDouble(argumentProperty.GetValue(row), out argument) && TryGetDouble(valueProperty.GetValue(row), out value))
                        points.Add(new SeriesPoint(argument, value));
                }
            }
            if (!series.DataSourceSorted)
                points = points.OrderBy(p => p.NumericalArgument).ToList();
            series.Points.Replace(points);
        }

        private static bool TryGetDouble(object value, out double result)
        {
            result = 0;
            if (value == null || value == DBNull.Value)
                return false;
            try
            {
                result = Convert.ToDouble(value, CultureInfo.InvariantCulture);
                return !double.IsNaN(result);
            }
            catch (Exception)
            {
                return false;
            }
        }

        #region Painting

        private IEnumerable<Series> VisibleSeries => Series.Where(s => s.Visible);

        private Color GetColor(Series series)
        {
            if (!series.View.Color.IsEmpty)
                return series.View.Color;
            var index = Series.ToList().IndexOf(series);
            return palette[Math.Max(0, index) % palette.Length];
        }

        private void CalcRanges()
        {
            var points = VisibleSeries.SelectMany(s => s.Points).ToList();
            if (points.Count == 0)
            {
                minX = minY = 0;
                maxX = maxY = 1;
                return;
            }
            minX = points.Min(p => p.NumericalArgument);
            maxX = points.Max(p => p.NumericalArgument);
            var values = points.Select(p => p.GetNumericValue(ValueLevel.Value)).Where(v => v.HasValue).Select(v => v.Value).ToList();
            minY = values.Count > 0 ? values.Min() : 0;
            maxY = values.Count > 0 ? values.Max() : 1;
            var diagram = Diagram as XYDiagram;
            ApplyMargins(diagram?.AxisX.WholeRange, ref minX, ref maxX);
            ApplyMargins(diagram?.AxisY.WholeRange, ref minY, ref maxY);
        }

        private static void ApplyMargins(WholeAxisRange range, ref double min, ref double max)
        {
            if (max <= min)
            {
                min -= 1;
                max += 1;
            }
            var span = max - min;
            if (range == null || range.AutoSideMargins)
            {
                min -= span * 0.05;
                max += span * 0.05;
                return;
            }
            if (range.SideMarginSizeUnit == SideMarginSizeUnit.AxisRangePercentage)
            {
                min -= span * range.StartSideMargin / 100;
                max += span * range.EndSideMargin / 100;
            }
            else
            {
                min -= range.StartSideMargin;
                max += range.EndSideMargin;
            }
        }

        private float ToX(double value) => (float)(plot.Left + (value - minX) / (maxX - minX) * plot.Width);

        private float ToY(double value) => (float)(plot.Bottom - (value - minY) / (maxY - minY) * plot.Height);

        private double FromX(int x) => minX + (double)(x - plot.Left) / Math.Max(1, plot.Width) * (maxX - minX);

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            CalcRanges();

            var legendSize = MeasureLegend(g);
            var labelWidth = (int)Math.Ceiling(new[] { minY, maxY }.Max(v => g.MeasureString(FormatValue(v), Font).Width)) + 8;
            plot = new Rectangle(labelWidth + 4, 10, Math.Max(10, ClientSize.Width - labelWidth - 4 - legendSize.Width - 20), Math.Max(10, ClientSize.Height - Font.Height - 24));

            DrawAxes(g);
            var clip = g.Clip;
            g.SetClip(Rectangle.Inflate(plot, 6, 6));
            foreach (var series in VisibleSeries)
                DrawSeries(g, series);
            g.Clip = clip;
            DrawLegend(g, legendSize);
            if (crosshair.HasValue)
                DrawCrosshair(g, crosshair.Value);
        }

        private static string FormatValue(double value)
        {
            return value.ToString(Math.Abs(value) >= 100 ? "N0" : "0.##", CultureInfo.CurrentCulture);
        }

        private static double NiceStep(double span, int maxTicks)
        {
            var raw = span / Math.Max(1, maxTicks);
            var magnitude = Math.Pow(10, Math.Floor(Math.Log10(raw)));
            var residual = raw / magnitude;
            var nice = residual > 5 ? 10 : residual > 2 ? 5 : residual > 1 ? 2 : 1;
            return nice * magnitude;
        }

        private void DrawAxes(Graphics g)
        {
            using (var gridPen = new Pen(Color.FromArgb(225, 225, 225)))
            using (var axisPen = new Pen(Color.FromArgb(150, 150, 150)))
            using (var brush = new SolidBrush(ForeColor))
            {
                var stepX = NiceStep(maxX - minX, Math.Max(2, plot.Width / 80));
                for (var x = Math.Ceiling(minX / stepX) * stepX; x <= maxX; x += stepX)
                {
                    var px = ToX(x);
                    g.DrawLine(gridPen, px, plot.Top, px, plot.Bottom);
                    var text = FormatValue(x);
                    var size = g.MeasureString(text, Font);
                    g.DrawString(text, Font, brush, px - size.Width / 2, plot.Bottom + 4);
                }
                var stepY = NiceStep(maxY - minY, Math.Max(2, plot.Height / 40));
                for (var y = Math.Ceiling(minY / stepY) * stepY; y <= maxY; y += stepY)
                {
                    var py = ToY(y);
                    g.DrawLine(gridPen, plot.Left, py, plot.Right, py);
                    var text = FormatValue(y);
                    var size = g.MeasureString(text, Font);
                    g.DrawString(text, Font, brush, plot.Left - size.Width - 4, py - size.Height / 2);
                }
                g.DrawLine(axisPen, plot.Left, plot.Bottom, plot.Right, plot.Bottom);
                g.DrawLine(axisPen, plot.Left, plot.Top, plot.Left, plot.Bottom);
            }
        }

        private void DrawSeries(Graphics g, Series series)
        {
            var points = series.Points
                               .Where(p => p.GetNumericValue(ValueLevel.Value).HasValue)
                               .Select(p => new PointF(ToX(p.NumericalArgument), ToY(p.GetNumericValue(ValueLevel.Value).Value)))
                               .ToArray();
            if (points.Length == 0)
                return;
            var color = GetColor(series);
            var view = series.View as LineSeriesView;
            using (var pen = new Pen(color, view?.LineStyle.Thickness ?? 2))
            {
                pen.LineJoin = view?.LineStyle.LineJoin ?? LineJoin.Round;
                pen.DashStyle = view?.LineStyle.DashStyle ?? DashStyle.Solid;
                if (points.Length > 1)
                    g.DrawLines(pen, points);
            }
            if (view != null && view.MarkerVisibility == DefaultBoolean.False)
                return;
            var markerSize = view?.LineMarkerOptions.Size ?? 8;
            var markerColor = view != null && !view.LineMarkerOptions.Color.IsEmpty ? view.LineMarkerOptions.Color : color;
            using (var brush = new SolidBrush(markerColor))
            {
                foreach (var point in points)
                    g.FillEllipse(brush, point.X - markerSize / 2f, point.Y - markerSize / 2f, markerSize, markerSize);
            }
        }

        private Size MeasureLegend(Graphics g)
        {
            if (Legend.Visibility == DefaultBoolean.False || !VisibleSeries.Any())
                return Size.Empty;
            var width = VisibleSeries.Max(s => g.MeasureString(s.Name ?? string.Empty, Font).Width) + 30;
            return new Size((int)Math.Ceiling(width), VisibleSeries.Count() * (Font.Height + 6) + 8);
        }

        private void DrawLegend(Graphics g, Size size)
        {
            if (size.IsEmpty)
                return;
            int top;
            switch (Legend.AlignmentVertical)
            {
                case LegendAlignmentVertical.Center:
                    top = (ClientSize.Height - size.Height) / 2;
                    break;
                case LegendAlignmentVertical.Bottom:
                case LegendAlignmentVertical.BottomOutside:
                    top = ClientSize.Height - size.Height - 10;
                    break;
                default:
                    top = 10;
                    break;
            }
            var bounds = new Rectangle(ClientSize.Width - size.Width - 10, top, size.Width, size.Height);
            if (Legend.Border.Visibility != DefaultBoolean.False)
            {
                using (var pen = new Pen(Legend.Border.Color))
                    g.DrawRectangle(pen, bounds);
            }
            var y = bounds.Top + 4;
            using (var textBrush = new SolidBrush(ForeColor))
            {
                foreach (var series in VisibleSeries)
                {
                    if (Legend.MarkerMode != LegendMarkerMode.None)
                    {
                        using (var brush = new SolidBrush(GetColor(series)))
                            g.FillEllipse(brush, bounds.Left + 6, y + (Font.Height - 10) / 2, 10, 10);
                    }
                    g.DrawString(series.Name ?? string.Empty, Font, textBrush, bounds.Left + 22, y);
                    y += Font.Height + 6;
                }
            }
        }

        #endregion

        #region Crosshair

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            Point? position = plot.Contains(e.Location) ? e.Location : (Point?)null;
            if (position == crosshair)
                return;
            crosshair = position;
            Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            if (crosshair == null)
                return;
            crosshair = null;
            Invalidate();
        }

        /// <summary>
        /// Each series gets the value at the pointed argument, interpolated between its two neighbouring points.
        /// </summary>
        private static double? ValueAt(Series series, double argument)
        {
            var points = series.Points.Where(p => p.GetNumericValue(ValueLevel.Value).HasValue).ToList();
            for (int i = 0; i < points.Count; i++)
            {
                var point = points[i];
                if (Math.Abs(point.NumericalArgument - argument) < double.Epsilon)
                    return point.GetNumericValue(ValueLevel.Value);
                if (i > 0)
                {
                    var previous = points[i - 1];
                    var low = Math.Min(previous.NumericalArgument, point.NumericalArgument);
                    var high = Math.Max(previous.NumericalArgument, point.NumericalArgument);
                    if (argument >= low && argument <= high && high > low)
                    {
                        var start = previous.GetNumericValue(ValueLevel.Value).Value;
                        var end = point.GetNumericValue(ValueLevel.Value).Value;
                        return start + (end - start) * (argument - previous.NumericalArgument) / (point.NumericalArgument - previous.NumericalArgument);
                    }
                }
            }
            return null;
        }

        private void DrawCrosshair(Graphics g, Point position)
        {
            var argument = FromX(position.X);
            var axisLabel = new CrosshairAxisLabelElement(argument, FormatValue(argument));
            var group = new CrosshairElementGroup();
            foreach (var series in VisibleSeries)
            {
                var value = ValueAt(series, argument);
                var element = new CrosshairElement(series, value);
                element.LabelElement.Text = value.HasValue ? $"{series.Name}: {FormatValue(value.Value)}" : series.Name;
                element.Visible = value.HasValue || CrosshairOptions.ShowOutOfRangePoints;
                group.CrosshairElements.Add(element);
            }
            var args = new CustomDrawCrosshairEventArgs(new[] { axisLabel }, new[] { group });
            CustomDrawCrosshair?.Invoke(this, args);

            using (var pen = new Pen(Color.FromArgb(200, 60, 60, 60)) { DashStyle = DashStyle.Dash })
                g.DrawLine(pen, position.X, plot.Top, position.X, plot.Bottom);

            if (CrosshairOptions.ShowArgumentLabels)
                DrawLabel(g, axisLabel.Text, new PointF(position.X, plot.Bottom + 2), Color.FromArgb(60, 60, 60), true);

            var y = (float)plot.Top + 4;
            foreach (var element in group.CrosshairElements.Where(el => el.Visible))
            {
                if (element.Value.HasValue)
                {
                    var py = ToY(element.Value.Value);
                    using (var brush = new SolidBrush(GetColor(element.Series)))
                        g.FillEllipse(brush, position.X - 4, py - 4, 8, 8);
                }
                var size = DrawLabel(g, element.LabelElement.Text, new PointF(position.X + 8, y), GetColor(element.Series), false);
                y += size.Height + 2;
            }
        }

        private SizeF DrawLabel(Graphics g, string text, PointF location, Color color, bool centered)
        {
            text = text ?? string.Empty;
            var size = g.MeasureString(text, Font);
            var x = centered ? location.X - size.Width / 2 - 3 : location.X;
            if (x + size.Width + 6 > ClientSize.Width)
                x = ClientSize.Width - size.Width - 6;
            var rect = new RectangleF(x, location.Y, size.Width + 6, size.Height + 2);
            using (var back = new SolidBrush(color))
                g.FillRectangle(back, rect);
            g.DrawString(text, Font, Brushes.White, rect.X + 3, rect.Y + 1);
            return rect.Size;
        }

        #endregion
    }

    public class CustomDrawCrosshairEventArgs : EventArgs
    {
        internal CustomDrawCrosshairEventArgs(IEnumerable<CrosshairAxisLabelElement> axisLabels, IEnumerable<CrosshairElementGroup> groups)
        {
            CrosshairAxisLabelElements = new CrosshairAxisLabelElementCollection(axisLabels);
            CrosshairElementGroups = new CrosshairElementGroupCollection(groups);
        }

        public CrosshairAxisLabelElementCollection CrosshairAxisLabelElements { get; }

        public CrosshairElementGroupCollection CrosshairElementGroups { get; }
    }

    public delegate void CustomDrawCrosshairEventHandler(object sender, CustomDrawCrosshairEventArgs e);

    public class CrosshairAxisLabelElement
    {
        internal CrosshairAxisLabelElement(double axisValue, string text)
        {
            AxisValue = axisValue;
            Text = text;
        }

        public object AxisValue { get; }

        public string Text { get; set; }

        public bool Visible { get; set; } = true;
    }

    public class CrosshairAxisLabelElementCollection : IEnumerable<CrosshairAxisLabelElement>
    {
        private readonly List<CrosshairAxisLabelElement> items;

        internal CrosshairAxisLabelElementCollection(IEnumerable<CrosshairAxisLabelElement> items)
        {
            this.items = items.ToList();
        }

        public int Count => items.Count;

        public CrosshairAxisLabelElement this[int index] => items[index];

        public IEnumerator<CrosshairAxisLabelElement> GetEnumerator() => items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => items.GetEnumerator();
    }

    public class CrosshairElementGroup
    {
        public CrosshairElementGroup()
        {
            CrosshairElements = new CrosshairElementCollection();
        }

        public CrosshairElementCollection CrosshairElements { get; }
    }

    public class CrosshairElementGroupCollection : IEnumerable<CrosshairElementGroup>
    {
        private readonly List<CrosshairElementGroup> items;

        internal CrosshairElementGroupCollection(IEnumerable<CrosshairElementGroup> items)
        {
            this.items = items.ToList();
        }

        public int Count => items.Count;

        public CrosshairElementGroup this[int index] => items[index];

        public IEnumerator<CrosshairElementGroup> GetEnumerator() => items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => items.GetEnumerator();
    }

    public class CrosshairElement
    {
        internal CrosshairElement(Series series, double? value)
        {
            Series = series;
            Value = value;
            LabelElement = new CrosshairSeriesLabelElement();
        }

        public Series Series { get; }

        internal double? Value { get; }

        public CrosshairSeriesLabelElement LabelElement { get; }

        public bool Visible { get; set; } = true;
    }

    public class CrosshairElementCollection : IEnumerable<CrosshairElement>
    {
        private readonly List<CrosshairElement> items = new List<CrosshairElement>();

        public int Count => items.Count;

        public CrosshairElement this[int index] => items[index];

        internal void Add(CrosshairElement element)
        {
            items.Add(element);
        }

        public IEnumerator<CrosshairElement> GetEnumerator() => items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => items.GetEnumerator();
    }

    public class CrosshairSeriesLabelElement
    {
        public string Text { get; set; }

        public bool Visible { get; set; } = true;
    }
}
