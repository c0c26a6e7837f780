// Stands in for the DevExpress WinForms suite: chart series, points, views and diagram settings (XtraCharts).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using DevExpress.Utils;

namespace DevExpress.XtraCharts
{
    /// <summary>
    /// A named line of points. Bound to the chart's data source through ArgumentDataMember (X) and the
    /// first of ValueDataMembers (Y); otherwise its points are the ones added to Points.
    /// </summary>
    public class Series : ISupportInitialize
    {
        private SeriesViewBase view;

        public Series()
            : this(string.Empty, ViewType.Line)
        {
        }

        public Series(string name, ViewType viewType)
        {
            Name = name;
            Points = new SeriesPointCollection();
            ValueDataMembers = new DataMemberCollection();
            // The viewType argument is ignored and every series gets a LineSeriesView, so
            // Series("x", ViewType.Bar) still draws a line; in DevExpress the view type picks the
            // matching view, such as a bar view for Bar.
            View = new LineSeriesView();
        }

        public string Name { get; set; }

        public string ArgumentDataMember { get; set; }

        public bool DataSourceSorted { get; set; }

        public DataMemberCollection ValueDataMembers { get; }

        public SeriesPointCollection Points { get; }

        public bool Visible { get; set; } = true;

        public SeriesViewBase View
        {
            get { return view; }
            set { view = value ?? new LineSeriesView(); }
        }

        internal bool IsBound => !string.IsNullOrEmpty(ArgumentDataMember) && ValueDataMembers.Count > 0;

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        public override string ToString() => Name;
    }

    public class SeriesPoint
    {
        private readonly double[] values;

        public SeriesPoint(double argument, params double[] values)
        {
            NumericalArgument = argument;
            this.values = values ?? new double[0];
        }

        public double NumericalArgument { get; }

        public string Argument => NumericalArgument.ToString();

        public double[] Values => values;

        public double? GetNumericValue(ValueLevel valueLevel)
        {
            var index = (int)valueLevel;
            if (index < 0 || index >= values.Length)
                return null;
            return values[index];
        }
    }

    public class SeriesPointCollection : IEnumerable<SeriesPoint>
    {
        private readonly List<SeriesPoint> points = new List<SeriesPoint>();

        public int Count => points.Count;

        public SeriesPoint this[int index] => points[index];

        public void Add(SeriesPoint point)
        {
            points.Add(point);
        }

        public void Clear()
        {
            points.Clear();
        }

        internal void Replace(IEnumerable<SeriesPoint> range)
        {
            points.Clear();
            points.AddRange(range);
        }

        public IEnumerator<SeriesPoint> GetEnumerator() => points.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => points.GetEnumerator();
    }

    public class DataMemberCollection : IEnumerable<string>
    {
        private readonly List<string> members = new List<string>();

        public int Count => members.Count;

        public string this[int index] => members[index];

        public void AddRange(params string[] range)
        {
            members.AddRange(range.Where(m => !string.IsNullOrEmpty(m)));
        }

        public void Clear()
        {
            members.Clear();
        }

        public IEnumerator<string> GetEnumerator() => members.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => members.GetEnumerator();
    }

    public class SeriesCollection : IEnumerable<Series>
    {
        private readonly List<Series> items = new List<Series>();
        private readonly ChartControl chart;

        internal SeriesCollection(ChartControl chart)
        {
            this.chart = chart;
        }

        public int Count => items.Count;

        public Series this[int index] => items[index];

        public Series this[string name] => items.FirstOrDefault(s => s.Name == name);

        public void Add(Series series)
        {
            AddRange(new[] { series });
        }

        public void AddRange(Series[] range)
        {
            items.AddRange(range.Where(s => s != null));
            chart.OnSeriesChanged();
        }

        public void Remove(Series series)
        {
            items.Remove(series);
            chart.OnSeriesChanged();
        }

        public void Clear()
        {
            items.Clear();
            chart.OnSeriesChanged();
        }

        public IEnumerator<Series> GetEnumerator() => items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => items.GetEnumerator();
    }

    public abstract class SeriesViewBase
    {
        public Color Color { get; set; } = Color.Empty;
    }

    public class LineSeriesView : SeriesViewBase, ISupportInitialize
    {
        public LineSeriesView()
        {
            LineMarkerOptions = new MarkerBase();
            LineStyle = new LineStyle();
        }

        public MarkerBase LineMarkerOptions { get; }

        public LineStyle LineStyle { get; }

        public DefaultBoolean MarkerVisibility { get; set; } = DefaultBoolean.Default;

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class MarkerBase
    {
        public int Size { get; set; } = 8;

        public Color Color { get; set; } = Color.Empty;
    }

    public class LineStyle
    {
        public LineJoin LineJoin { get; set; } = LineJoin.Miter;

        public int Thickness { get; set; } = 2;

        public DashStyle DashStyle { get; set; } = DashStyle.Solid;
    }

    public abstract class Diagram
    {
    }

    public class XYDiagram : Diagram, ISupportInitialize
    {
        public XYDiagram()
        {
            AxisX = new AxisX();
            AxisY = new AxisY();
            ZoomingOptions = new ZoomingOptions2D();
        }

        public AxisX AxisX { get; }

        public AxisY AxisY { get; }

        public bool EnableAxisXScrolling { get; set; }

        public bool EnableAxisXZooming { get; set; }

        public bool EnableAxisYScrolling { get; set; }

        public bool EnableAxisYZooming { get; set; }

        public ZoomingOptions2D ZoomingOptions { get; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public abstract class AxisBase
    {
        protected AxisBase()
        {
            WholeRange = new WholeAxisRange();
        }

        public WholeAxisRange WholeRange { get; }

        public string VisibleInPanesSerializable { get; set; }

        public bool Visible { get; set; } = true;
    }

    public class AxisX : AxisBase
    {
    }

    public class AxisY : AxisBase
    {
    }

    /// <summary>
    /// Side margins of an axis; with AutoSideMargins off and percentage units, each margin widens the
    /// drawn range by that share of the data range.
    /// </summary>
    public class WholeAxisRange
    {
        public bool AutoSideMargins { get; set; } = true;

        public double StartSideMargin { get; set; }

        public double EndSideMargin { get; set; }

        public SideMarginSizeUnit SideMarginSizeUnit { get; set; }
    }

    public class ZoomingOptions2D
    {
        public double AxisXMaxZoomPercent { get; set; } = 10000;

        public double AxisYMaxZoomPercent { get; set; } = 10000;
    }

    public class Legend
    {
        public Legend()
        {
            Border = new RectangularBorder();
        }

        public string Name { get; set; }

        public LegendAlignmentVertical AlignmentVertical { get; set; } = LegendAlignmentVertical.Top;

        public LegendMarkerMode MarkerMode { get; set; } = LegendMarkerMode.Marker;

        public RectangularBorder Border { get; }

        public DefaultBoolean Visibility { get; set; } = DefaultBoolean.Default;
    }

    public class RectangularBorder
    {
        public Color Color { get; set; } = Color.Gray;

        public DefaultBoolean Visibility { get; set; } = DefaultBoolean.Default;
    }

    public class CrosshairOptions
    {
        public bool HighlightPoints { get; set; } = true;

        public bool ShowArgumentLabels { get; set; }

        public bool ShowGroupHeaders { get; set; } = true;

        public bool ShowOnlyInFocusedPane { get; set; } = true;

        public bool ShowOutOfRangePoints { get; set; }
    }

    public class ChartToolTipOptions
    {
        public bool ShowForSeries { get; set; }
    }

    /// <summary>
    /// This stub lists only five view types, while DevExpress XtraCharts defines many more, such as
    /// the pie, stacked and financial views.
    /// </summary>
    public enum ViewType
    {
        Bar,
        Point,
        Line,
        Spline,
        Area
    }

    public enum ValueLevel
    {
        Value,
        Value_1,
        Value_2,
        Value_3,
        Value_4
    }

    public enum SideMarginSizeUnit
    {
        AxisUnit,
        AxisRangePercentage
    }

    public enum LegendAlignmentVertical
    {
        TopOutside,
        Top,
        Center,
        Bottom,
        BottomOutside
    }

    public enum LegendMarkerMode
    {
        None,
        Marker,
        CheckBox,
        MarkerAndCheckBox,
        CheckBoxAndMarker
    }
}
