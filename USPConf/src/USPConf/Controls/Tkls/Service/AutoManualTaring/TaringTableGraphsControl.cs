/*
 * Draws a calibration table as a line chart, with one line per device key in the first item's
 * AdcFreq. Each line plots that device's reading on the argument axis against volume on the value
 * axis. Every change to the bound list rebuilds a DataTable and a fresh set of series. The
 * crosshair labels are then replaced with a volume computed for the exact argument under the
 * cursor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraCharts;
using USPConf.Properties;

namespace USPConf.Controls.Tkls.Service.AutoManualTaring
{
    /// <summary>
    /// Графики в виде таблицы из предыдущей версии СВТ
    /// </summary>
    [ToolboxItem(true)]
    internal class TaringTableGraphsControl : PageNavigator
    {

        #region Поля

        /// <summary>
        /// Набор точек по умолчанию для тарировочной калибровочной таблица на случай неопределенности
        /// </summary>
        private static readonly BindingList<TaringItem> s_defaultTaringTable = new BindingList<TaringItem>();

        /// <summary>
        /// Название колонки объема
        /// </summary>
        private const string SERIES_ARGUMENT_NAME = "Volume";

        /// <summary>
        /// Текущая тарировочная калибровочная таблица
        /// </summary>
        private readonly BindingList<TaringItem> calibrationTable;

        /// <summary>
        /// Designer container; Dispose releases it when it has been set.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Created in InitializeComponent and docked to fill the control. Its series and data
        /// source are replaced on every table change.
        /// </summary>
        private DevExpress.XtraCharts.ChartControl chart;

        #endregion Поля

        #region Свойства

        public override bool IsBusy
        {
            get { return true; }
        }

        #endregion Свойства

        #region Конструкторы

        static TaringTableGraphsControl()
        {
            // Seven points with volumes 0 to 30. Each device reading never decreases as the volume
            // grows, so the interpolation in the crosshair walks ordered points.
            s_defaultTaringTable.Add(new TaringItem(0, Make(0, 0, 0)));

            s_defaultTaringTable.Add(new TaringItem(5, Make(100, 0, 0)));

            s_defaultTaringTable.Add(new TaringItem(10, Make(150, 50, 0)));

            s_defaultTaringTable.Add(new TaringItem(15, Make(200, 100, 0)));

            s_defaultTaringTable.Add(new TaringItem(20, Make(225, 125, 25)));

            s_defaultTaringTable.Add(new TaringItem(25, Make(250, 150, 50)));

            s_defaultTaringTable.Add(new TaringItem(30, Make(250, 150, 150)));
        }

        /// <summary>
        /// Marking it obsolete as an error stops code from calling it, while the designer can still
        /// build the control over the static default table.
        /// </summary>
        [Obsolete("Только для дизайнера форм", true)]
        public TaringTableGraphsControl()
            : this(s_defaultTaringTable)
        {
        }

        /// <summary>
        /// The list is kept by reference, not copied, so edits made elsewhere to the same
        /// BindingList show up here.
        /// </summary>
        public TaringTableGraphsControl(BindingList<TaringItem> taringTable)
        {
            if (taringTable == null) throw new ArgumentNullException(nameof(taringTable));

            InitializeComponent();

            calibrationTable = taringTable;

            // Any ListChanged notification rebuilds the whole chart, whether an item was added,
            // removed or edited.
            calibrationTable.ListChanged += OnCalibrationTableItemPropertyChanged;

            // Draws the initial state, because no ListChanged event has fired yet.
            OnCalibrationTableItemPropertyChanged();
        }

        #endregion Конструкторы

        #region Обработчики событий

        #region "Чужие" события

        private void OnCalibrationTableItemPropertyChanged(object sender, ListChangedEventArgs e)
        {
            // The list may be changed from a worker thread. Invoke runs the rebuild synchronously
            // on the control's UI thread before the event returns.
            if (InvokeRequired)
            {
                Invoke(new Action(OnCalibrationTableItemPropertyChanged));
                return;
            }

            OnCalibrationTableItemPropertyChanged();
        }

        #endregion "Чужие" события

        #region Обновление графиков

        private void OnCalibrationTableItemPropertyChanged()
        {
            // Clearing first stops series from piling up on each rebuild, and on the first call it
            // also removes the designer's placeholder series.
            chart.Series.Clear();

            refreshSeries();
        }

        private void refreshSeries()
        {
            DataTable dataSource = createDataSource();
            // The data source is assigned before the series that name its columns are added.
            chart.DataSource = dataSource;
            var series = createSeries();
            // An empty calibration table leaves the chart with no series at all.
            if (series.Any())
            {
                chart.Series.AddRange(series);
            }
        }

        /// <summary>
        /// Создает источник данных для графиков на основании калибровочной таблицы.<br/>
        /// БЕЗ кэширования для вызова при обновлении!
        /// </summary>
        private DataTable createDataSource()
        {
            DataTable dataTable = new DataTable();

            // With no items there is no first item to read keys from, so an empty table with no
            // columns is returned.
            if (!calibrationTable.Any())
                return dataTable;

            int i;
            // Добавляем колонки
            {
                // Колонка значений объема в мл
                dataTable.Columns.Add(SERIES_ARGUMENT_NAME, typeof(decimal));

                // Колонки значений для ЦАПа на определенной ЧД
                string[] freqColumns = calibrationTable[0].AdcFreq.Keys.ToArray();

                for (i = 0; i < freqColumns.Length; i++)
                {
                    string column = freqColumns[i];
                    dataTable.Columns.Add(column, typeof(int));
                }
            }

            // Добавляем строки
            foreach (TaringItem tablePoint in calibrationTable)
            {
                // Slot 0 holds the volume and slots 1..n hold the readings, in the first item's
                // key order. This matches the column order added above, so every item is expected
                // to carry each key of the first item.
                object[] container = new object[calibrationTable[0].AdcFreq.Keys.Count + 1];
                container[0] = tablePoint.Volume;

                for (i = 0; i < calibrationTable[0].AdcFreq.Keys.Count; i++)
                    container[i + 1] = tablePoint.AdcFreq[calibrationTable[0].AdcFreq.ElementAt(i).Key];

                dataTable.Rows.Add(container);
            }

            return dataTable;
        }
        /// <summary>
        /// Создает серии для графиков на основании калибровочной таблицы
        /// </summary>
        private Series[] createSeries()
        {
            if (!calibrationTable.Any())
                return new Series[0];

            var columns = calibrationTable[0].AdcFreq.Keys.ToArray();

            // One series per device key. For keys Device1..Device3 this gives three lines, each
            // named after its key.
            Series[] series = new Series[columns.Length];
            for (int i = 0; i < columns.Length; i++)
            {
                string col = columns[i];
                Series s = new Series(col, ViewType.Line)
                {
                    ArgumentDataMember = col,
                    DataSourceSorted = true
                };
                // The Volume column is the value member while the device column is the argument.
                // The X axis therefore shows the reading and the Y axis shows the volume.
                s.ValueDataMembers.AddRange(SERIES_ARGUMENT_NAME);

                var view = (LineSeriesView)s.View;
                view.LineStyle.LineJoin = LineJoin.Round;
                view.MarkerVisibility = DefaultBoolean.True;
                view.LineMarkerOptions.Size = 7;

                series[i] = s;
            }

            return series;
        }

        #endregion Обновление графиков

        private void chart_CustomDrawCrosshair(object sender, CustomDrawCrosshairEventArgs e)
        {
            // Without an axis label there is no cursor position to evaluate, so the default
            // crosshair is left untouched.
            var cel = e.CrosshairAxisLabelElements.FirstOrDefault();
            if (cel == null)
                return;

            double axisValue = (double)cel.AxisValue;
            cel.Text = axisValue.ToString("N0");

            foreach (CrosshairElementGroup group in e.CrosshairElementGroups)
            {
                foreach (CrosshairElement e1 in group.CrosshairElements)
                {
                    // пересчет значения графика для конкретного сечения
                    // чтобы отработал единственный вариант подписи
                    double value = getValueFromSeries(e1.Series.Points, axisValue);

                    // A negative result means the series is empty or the cursor is past its last
                    // point. NaN comes from a cursor before the first point. In both cases the
                    // element is hidden instead of labelled.
                    if (value < 0.0 || double.IsNaN(value))
                        e1.Visible = false;
                    else
                        e1.LabelElement.Text = $"{e1.Series.Name}: {string.Format(Resources.TklsAutotaringFilledLiters, value)}";
                }
            }
        }
        /// <summary>
        /// Returns the series value at the argument by linear interpolation between neighbouring
        /// points, or -1 when none applies. For points (0,0), (100,5), (150,10) and argument 125,
        /// the lower point advances to (100,5), then 150 &gt; 125 gives k = 5/50 = 0.1 and a value
        /// of 5 + 0.1·25 = 7.5.
        /// </summary>
        private double getValueFromSeries(SeriesPointCollection serPoints, double argument)
        {
            if (serPoints.Count == 0)
                return -1;

            var serPoint = serPoints[0];
            double arg = serPoint.NumericalArgument;
            for (int i = 0; i < serPoints.Count; i++)
            {
                var bufSerPoint = serPoints[i];
                var bufPoint = bufSerPoint.NumericalArgument;
                // Points whose argument is below the current lower point are skipped, so only the
                // rising part of the sequence is used.
                if (bufPoint < arg)
                    continue;
                // Within half a unit of a stored point, its own value is returned without
                // interpolating.
                if (Math.Abs(bufPoint - argument) < 0.5)
                    return bufSerPoint.GetNumericValue(ValueLevel.Value).Value;
                if (bufPoint < argument)
                {
                    serPoint = bufSerPoint;
                    arg = bufPoint;
                }
                else
                {
                    // If the first point already lies past the argument, the start and end are the
                    // same point. The slope becomes 0/0, which yields NaN.
                    if (bufPoint > argument)
                    {
                        var startValue = serPoint.GetNumericValue(ValueLevel.Value).Value;
                        var endValue = bufSerPoint.GetNumericValue(ValueLevel.Value).Value;

                        var endPoint = bufSerPoint.NumericalArgument;
                        var startPoint = serPoint.NumericalArgument;

                        var deltaArg = endPoint - startPoint;

                        var deltaValue = endValue - startValue;

                        var k = deltaValue / deltaArg;

                        var value = startValue + k * (argument - startPoint);

                        return value;
                    }
                }
            }
            // Reached when every point lies below the argument, that is, when the cursor is beyond
            // the data.
            return -1;
        }
        #region component

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.XtraCharts.XYDiagram xyDiagram = new DevExpress.XtraCharts.XYDiagram();
            DevExpress.XtraCharts.Series series = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.LineSeriesView lineSeriesView = new DevExpress.XtraCharts.LineSeriesView();
            this.chart = new DevExpress.XtraCharts.ChartControl();
            ((System.ComponentModel.ISupportInitialize)(this.chart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xyDiagram)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView)).BeginInit();
            this.SuspendLayout();
            // 
            // chart
            // 
            this.chart.CrosshairOptions.HighlightPoints = false;
            this.chart.CrosshairOptions.ShowArgumentLabels = true;
            this.chart.CrosshairOptions.ShowGroupHeaders = false;
            this.chart.CrosshairOptions.ShowOnlyInFocusedPane = false;
            this.chart.CrosshairOptions.ShowOutOfRangePoints = true;
            xyDiagram.AxisX.VisibleInPanesSerializable = "-1";
            xyDiagram.AxisX.WholeRange.AutoSideMargins = false;
            xyDiagram.AxisX.WholeRange.EndSideMargin = 5D;
            xyDiagram.AxisX.WholeRange.SideMarginSizeUnit = DevExpress.XtraCharts.SideMarginSizeUnit.AxisRangePercentage;
            xyDiagram.AxisX.WholeRange.StartSideMargin = 0D;
            xyDiagram.AxisY.VisibleInPanesSerializable = "-1";
            xyDiagram.AxisY.WholeRange.AutoSideMargins = false;
            xyDiagram.AxisY.WholeRange.EndSideMargin = 5D;
            xyDiagram.AxisY.WholeRange.SideMarginSizeUnit = DevExpress.XtraCharts.SideMarginSizeUnit.AxisRangePercentage;
            xyDiagram.AxisY.WholeRange.StartSideMargin = 0D;
            xyDiagram.EnableAxisXScrolling = true;
            xyDiagram.EnableAxisXZooming = true;
            xyDiagram.EnableAxisYScrolling = true;
            xyDiagram.EnableAxisYZooming = true;
            xyDiagram.ZoomingOptions.AxisXMaxZoomPercent = 2000D;
            xyDiagram.ZoomingOptions.AxisYMaxZoomPercent = 2000D;
            this.chart.Diagram = xyDiagram;
            this.chart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chart.Legend.AlignmentVertical = DevExpress.XtraCharts.LegendAlignmentVertical.Center;
            this.chart.Legend.Border.Color = System.Drawing.Color.Black;
            this.chart.Legend.Border.Visibility = DevExpress.Utils.DefaultBoolean.False;
            this.chart.Legend.MarkerMode = DevExpress.XtraCharts.LegendMarkerMode.Marker;
            this.chart.Legend.Name = "Default Legend";
            this.chart.Location = new System.Drawing.Point(2, 2);
            this.chart.Name = "chartControl";
            series.Name = "Series 1";
            lineSeriesView.LineMarkerOptions.Size = 7;
            lineSeriesView.MarkerVisibility = DevExpress.Utils.DefaultBoolean.True;
            series.View = lineSeriesView;
            this.chart.SeriesSerializable = new DevExpress.XtraCharts.Series[] {
            series};
            this.chart.Size = new System.Drawing.Size(677, 427);
            this.chart.TabIndex = 1;
            this.chart.ToolTipOptions.ShowForSeries = true;
            this.chart.CustomDrawCrosshair += new DevExpress.XtraCharts.CustomDrawCrosshairEventHandler(this.chart_CustomDrawCrosshair);
            // 
            // TaringTableGraphsControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.chart);
            this.Name = "TaringTableGraphsControl";
            this.Padding = new System.Windows.Forms.Padding(2);
            this.Size = new System.Drawing.Size(681, 431);
            ((System.ComponentModel.ISupportInitialize)(xyDiagram)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chart)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        #endregion Обработчики событий

        /// <summary>
        /// Удобный метод для описания много-значений сразу, не распылятесь на конструкции методом new Dictionary() с Add
        /// </summary>
        internal static Dictionary<string, int> Make(int device1, int device2, int device3)
        {
            // The fixed keys become the DataTable column names and the series names, so every
            // dictionary made here yields three lines.
            return new Dictionary<string, int>
            {
                { "Device1", device1 },
                { "Device2", device2 },
                { "Device3", device3 }
            };
        }
    }
}
