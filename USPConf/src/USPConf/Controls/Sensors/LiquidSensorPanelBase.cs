/*
 * Shows a liquid sensor as a level scale on the left and a column of value labels on the right:
 * raw data, level, frequency, voltage and temperature. Both sit inside nested layout controls.
 * Assigning Sensor subscribes to its Changed event. Each change is moved to the UI thread and
 * rewrites the labels and the scale through UpdateData. Appearance properties change fonts,
 * captions or visibility and then call UpdateLayout, which recomputes the value column's size
 * limits and reports a size change to the host. ContentHeight and LiquidCenterY let a caller align
 * this panel with others by moving height between the empty spaces above and below the scale.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;

using USPConf.Controls.Sensors.LiquidSensorControl;
using USPConf.Properties;
using USPConf.Sensors;

#endregion

namespace USPConf.Controls.Sensors
{
    /// <remarks>
    /// Панель параметров датчика жидкости: шкала уровня слева, значения справа
    /// </remarks>
    [ToolboxItem(false)]
    internal class LiquidSensorPanelBase : ResisableXtraUserControl, IDiagnosticPanel
    {
        #region Fields

        /// <summary>
        /// Отступ вокруг панели значений
        /// </summary>
        private const int ValuesContainerPadding = 4;

        /// <summary>
        /// На сколько панель значений может быть шире своего минимума
        /// </summary>
        private const int ValuesContainerMaxWidth = 50;

        /// <summary>
        /// The only sensor whose Changed handler this panel holds; kept in step by the Sensor
        /// setter and Dispose.
        /// </summary>
        private ITklsSensor sensor;
        private TextLocation labelTextLocation;
        private bool voltageVisible;
        private bool showLiters;
        private int valueFontSizeDelta;

        private CombinedLiquidSensorControl liquidControl;
        private LayoutControlGroup valuesGroup;

        protected NoCustomizationLayoutControl mainLayout;
        protected LayoutControlGroup mainGroup;
        protected LayoutControlGroup topValuesGroup;
        protected NoCustomizationLayoutControl valuesLayout;

        protected EmptySpaceItem topSpaceItem;
        protected EmptySpaceItem bottomSpaceItem;
        protected EmptySpaceItem topValuesSpaceItem;
        protected LayoutControlItem liquidControlItem;
        protected LayoutControlItem valuesItem;

        protected LayoutControlItem rawDataItem;
        protected LayoutControlItem levelItem;
        protected LayoutControlItem frequencyItem;
        protected LayoutControlItem voltageItem;
        protected LayoutControlItem temperatureItem;

        protected LabelControl rawDataLabel;
        protected LabelControl levelLabel;
        protected LabelControl frequencyLabel;
        protected LabelControl voltageLabel;
        protected LabelControl temperatureLabel;

        #endregion

        #region Public Properties

        /// <summary>
        /// Датчик, значения которого показывает панель
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public virtual ITklsSensor Sensor
        {
            get => sensor;
            // The old sensor is detached first, so a replaced sensor stops driving this panel.
            // Assigning the same sensor again detaches and reattaches it, leaving exactly one
            // subscription. Null shows the empty values.
            set
            {
                if (sensor != null)
                    sensor.Changed -= Sensor_Changed;

                sensor = value;

                if (sensor != null)
                    sensor.Changed += Sensor_Changed;

                // Refreshes at once instead of waiting for the sensor's next change.
                UpdateData();
            }
        }

        /// <summary>
        /// Вид шкалы уровня (бак или узкий индикатор)
        /// </summary>
        public MeasurementUnits ControlMode
        {
            get => liquidControl.Mode;
            set => liquidControl.Mode = value;
        }

        /// <summary>
        /// Расположение подписей значений
        /// </summary>
        [DefaultValue(TextLocation.Default)]
        public TextLocation LabelTextLocation
        {
            get => labelTextLocation;
            set
            {
                labelTextLocation = value;

                // Как у панели наклона: вертикальная ориентация ставит подпись справа по центру.
                var vertical = value == TextLocation.Vertical;
                // Applies to all five rows, raw data included, unlike the font properties.
                foreach (var item in ValueItems)
                {
                    item.TextLocation = vertical ? Locations.Right : Locations.Default;
                    item.AppearanceItemCaption.TextOptions.HAlignment = vertical ? HorzAlignment.Center : HorzAlignment.Default;
                }

                UpdateLayout();
            }
        }

        /// <summary>
        /// Изменение размера шрифта значений (кроме «сырых» данных)
        /// </summary>
        [DefaultValue(0)]
        public virtual int ValuesFontDelta
        {
            // Reads only the level caption; the setter keeps all four non-raw rows equal, so any
            // of them would do.
            get => levelItem.AppearanceItemCaption.FontSizeDelta;
            set
            {
                // The raw data row is left out; it has its own ValueFontSizeDelta.
                foreach (var item in new[] { levelItem, frequencyItem, voltageItem, temperatureItem })
                    item.AppearanceItemCaption.FontSizeDelta = value;

                foreach (var label in new[] { levelLabel, frequencyLabel, voltageLabel, temperatureLabel })
                    label.Appearance.FontSizeDelta = value;

                UpdateLayout();
            }
        }

        /// <summary>
        /// Изменение размера шрифта «сырых» данных
        /// </summary>
        [DefaultValue(0)]
        public int ValueFontSizeDelta
        {
            get => valueFontSizeDelta;
            set
            {
                valueFontSizeDelta = value;
                rawDataItem.AppearanceItemCaption.FontSizeDelta = value;
                rawDataLabel.Appearance.FontSizeDelta = value;

                UpdateLayout();
            }
        }

        /// <summary>
        /// Показывать напряжение
        /// </summary>
        [DefaultValue(false)]
        public bool VoltageVisible
        {
            get => voltageVisible;
            set
            {
                voltageVisible = value;
                // A hidden row no longer counts toward the value column's minimum size, which
                // UpdateLayout recomputes.
                voltageItem.Visibility = value ? LayoutVisibility.Always : LayoutVisibility.Never;

                UpdateLayout();
            }
        }

        /// <summary>
        /// Показывать уровень в литрах, когда он известен; иначе — в процентах
        /// </summary>
        [DefaultValue(false)]
        public bool ShowLiters
        {
            get => showLiters;
            set
            {
                showLiters = value;

                // Only the level label text depends on this; the scale always uses percent.
                UpdateData();
            }
        }

        /// <summary>
        /// Показывать «сырые» данные и температуру
        /// </summary>
        public bool OptionalItemsVisible
        {
            // Write-only: raw data and temperature are always shown or hidden together.
            set
            {
                var visibility = value ? LayoutVisibility.Always : LayoutVisibility.Never;
                rawDataItem.Visibility = visibility;
                temperatureItem.Visibility = visibility;

                UpdateLayout();
            }
        }

        /// <summary>
        /// Высота содержимого панели; меняется за счет пробелов над и под шкалой
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int ContentHeight
        {
            get => mainLayout.Root.Height;
            set
            {
                // Example with top 10, bottom 30 and height 200 asked to become 180: delta 20, top
                // share round(20·10/40) = 5, giving spaces 5 and 15. Asking for 220 gives delta
                // −20 and spaces 15 and 45. Shrinking is capped at the total space; growing is not
                // capped.
                var spaces = topSpaceItem.Height + bottomSpaceItem.Height;
                var delta = Math.Min(ContentHeight - value, spaces);

                // With no space to share, the proportion below would divide by zero.
                if (spaces <= 0)
                    return;

                // Пробелы уменьшаются (или растут) пропорционально своей высоте.
                var topDelta = (int)Math.Round(delta * ((double)topSpaceItem.Height / spaces));

                // SetSpaceHeights floors each height at 1, so a full shrink leaves 1 and 1 rather
                // than 0 and 0.
                SetSpaceHeights(topSpaceItem.Height - topDelta, bottomSpaceItem.Height - (delta - topDelta));
            }
        }

        /// <summary>
        /// Вертикальная координата центра шкалы уровня; меняется перемещением шкалы между пробелами
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int LiquidCenterY
        {
            // Measured in the main layout's coordinates, because the scale is placed directly in
            // it.
            get => liquidControl.Location.Y + (liquidControl.Height / 2);
            set
            {
                // Example with top 10, bottom 30 and centre 100 asked to become 150: delta 50 is
                // capped to the bottom space 30, giving spaces 40 and 0, which is raised to 1. The
                // two heights keep their sum, so only the scale moves.
                var delta = value - LiquidCenterY;

                if (delta > bottomSpaceItem.Height)
                    delta = bottomSpaceItem.Height;

                if (-delta > topSpaceItem.Height)
                    delta = -topSpaceItem.Height;

                SetSpaceHeights(topSpaceItem.Height + delta, bottomSpaceItem.Height - delta);
            }
        }

        /// <summary>
        /// Минимальный размер панели
        /// </summary>
        public override Size MinSize => mainLayout.Root.MinSize;

        /// <summary>
        /// Максимальный размер панели
        /// </summary>
        public override Size MaxSize => mainLayout.Root.MaxSize;

        #endregion

        #region Constructor

        public LiquidSensorPanelBase()
        {
            InitializeComponent();
            // With no sensor yet, this shows the empty values and gives the value column its first
            // size limits.
            UpdateData();
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Оформление вкладки диагностики: крупный шрифт значений
        /// </summary>
        public virtual void ActivateDiagnosticDesign()
        {
            // Enlarges the four non-raw rows; raw data keeps its own delta.
            ValuesFontDelta = 13;
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Минимальный размер графы значений
        /// </summary>
        protected Size CalculateValuesMinSize()
        {
            var valuesPadding = valuesItem.Padding;

            // Adds the value layout's own minimum, the fixed 4 px margin and the item padding,
            // whose width and height each combine both sides. Example: a root minimum of 120×150
            // with 10 px of padding each way gives 134×164.
            return new Size(
                valuesLayout.Root.MinSize.Width + ValuesContainerPadding + valuesPadding.Width,
                valuesLayout.Root.MinSize.Height + ValuesContainerPadding + valuesPadding.Height);
        }

        /// <summary>
        /// Обновляет размеры графы значений
        /// </summary>
        protected virtual void UpdateValuesItemSizes()
        {
            valuesItem.MinSize = CalculateValuesMinSize();
            // The column may grow at most 50 px wider than its minimum, and its height is fixed at
            // the minimum.
            valuesItem.MaxSize = new Size(valuesItem.MinSize.Width + ValuesContainerMaxWidth, valuesItem.MinSize.Height);
        }

        protected override void Dispose(bool disposing)
        {
            // Detaching here keeps a still-live sensor from calling into a disposed panel.
            if (disposing && sensor != null)
                sensor.Changed -= Sensor_Changed;

            base.Dispose(disposing);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// A new array on each access, in row order from top to bottom.
        /// </summary>
        private LayoutControlItem[] ValueItems => new[] { rawDataItem, levelItem, frequencyItem, voltageItem, temperatureItem };

        private void SetSpaceHeights(int topHeight, int bottomHeight)
        {
            // Equal min and max heights fix each space exactly, and a height of 0 or less is
            // raised to 1. The width is constrained only by its minimum of 1.
            topSpaceItem.MinSize = new Size(1, Math.Max(topHeight, 1));
            topSpaceItem.MaxSize = new Size(0, Math.Max(topHeight, 1));
            bottomSpaceItem.MinSize = new Size(1, Math.Max(bottomHeight, 1));
            bottomSpaceItem.MaxSize = new Size(0, Math.Max(bottomHeight, 1));
        }

        private void UpdateLayout()
        {
            // Updates are nested, the inner layout inside the outer one, and ended in reverse
            // order so the main layout re-arranges once with the new column limits.
            mainLayout.BeginUpdate();
            valuesLayout.BeginUpdate();

            UpdateValuesItemSizes();

            valuesLayout.EndUpdate();
            mainLayout.EndUpdate();

            // Raised after the layouts settle, so the host reads the new MinSize and MaxSize.
            OnXtraSizeChanged();
        }

        private void Sensor_Changed(object sender, EventArgs e)
        {
            // Changed may be raised off the UI thread; the handler re-runs itself there and drops
            // the original sender and arguments.
            if (InvokeRequired)
            {
                TryInvoke(new Action(() => Sensor_Changed(null, EventArgs.Empty)));
                return;
            }

            // Checked after marshalling, because the panel can be disposed before the queued call
            // runs.
            if (Disposing || IsDisposed)
                return;

            UpdateData();
        }

        /// <summary>
        /// Показывает значения датчика; без датчика или без связи — «нет данных»
        /// </summary>
        private void UpdateData()
        {
            // A local copy, so every line below reads one sensor even if Sensor is reassigned
            // meanwhile.
            var current = sensor;

            // No sensor and a disconnected sensor look the same. UseFixedColor is left as it was,
            // since the liquid is hidden anyway.
            if (current == null || current.Disconnected)
            {
                foreach (var label in new[] { rawDataLabel, levelLabel, frequencyLabel, voltageLabel, temperatureLabel })
                    label.Text = Resources.ValueEmpty;

                liquidControl.FillPercent = 0;
                liquidControl.ShowLiquid = false;
            }
            else
            {
                rawDataLabel.Text = string.Format(Resources.ValueFormatLevel, current.RawData);
                // Litres are shown only when asked for and the sensor knows them; otherwise
                // percent is shown.
                levelLabel.Text = ShowLiters && current.LevelLiters.HasValue
                    ? string.Format(Resources.ValueFormatLiquidLevelLiters, current.LevelLiters.Value)
                    : string.Format(Resources.ValueFormatLiquidLevelPercent, current.LevelPercent);
                frequencyLabel.Text = string.Format(Resources.ValueFormatFrequency, current.Frequency);
                voltageLabel.Text = string.Format(Resources.ValueFormatVoltage, current.Voltage);
                temperatureLabel.Text = string.Format(Resources.ValueFormatTemperature, current.Temperature);

                liquidControl.FillPercent = current.LevelPercent;
                liquidControl.ShowLiquid = true;
                // Пока уровень не устоялся, жидкость рисуется постоянным цветом.
                liquidControl.UseFixedColor = !current.IsStable;
            }

            // New text can change label widths and so the column's minimum size.
            UpdateLayout();
        }

        /// <summary>
        /// Needs valuesLayout to exist already, as the label uses it as style controller and is
        /// added to its controls.
        /// </summary>
        private LabelControl CreateValueLabel(string name)
        {
            var label = new LabelControl();
            label.Appearance.Options.UseTextOptions = true;
            label.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            label.Name = name;
            label.StyleController = valuesLayout;
            label.Text = Resources.ValueEmpty;
            label.Click += Contents_Click;
            valuesLayout.Controls.Add(label);
            return label;
        }

        /// <summary>
        /// Rows are 30 px high at the given y, and their 122 px width matches the values group.
        /// </summary>
        private LayoutControlItem CreateValueItem(string name, string text, LabelControl label, int y)
        {
            var item = new LayoutControlItem();
            item.Control = label;
            item.Location = new Point(0, y);
            item.Name = name;
            item.Size = new Size(122, 30);
            item.Text = text;
            item.Click += Contents_Click;
            return item;
        }

        /// <summary>
        /// A click on the scale, a label or a row is raised as a click on the whole panel.
        /// </summary>
        private void Contents_Click(object sender, EventArgs e)
        {
            OnClick(EventArgs.Empty);
        }

        /// <summary>
        /// The labels are made only after valuesLayout has its root group. The voltage row starts
        /// hidden, matching voltageVisible's default. Both spaces start fixed at 10 px, and the
        /// value column sits at x 100, beside the 100 px scale.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainLayout = new NoCustomizationLayoutControl();
            this.valuesLayout = new NoCustomizationLayoutControl();
            this.liquidControl = new CombinedLiquidSensorControl();
            this.mainGroup = new LayoutControlGroup();
            this.topValuesGroup = new LayoutControlGroup();
            this.valuesGroup = new LayoutControlGroup();
            this.topSpaceItem = new EmptySpaceItem();
            this.bottomSpaceItem = new EmptySpaceItem();
            this.topValuesSpaceItem = new EmptySpaceItem();
            this.liquidControlItem = new LayoutControlItem();
            this.valuesItem = new LayoutControlItem();
            this.mainLayout.SuspendLayout();
            this.valuesLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // valuesLayout
            // 
            this.valuesLayout.Name = "valuesLayout";
            this.valuesLayout.OptionsView.UseDefaultDragAndDropRendering = false;
            this.valuesLayout.Root = this.valuesGroup;
            this.rawDataLabel = CreateValueLabel("rawDataLabel");
            this.levelLabel = CreateValueLabel("levelLabel");
            this.frequencyLabel = CreateValueLabel("frequencyLabel");
            this.voltageLabel = CreateValueLabel("voltageLabel");
            this.temperatureLabel = CreateValueLabel("temperatureLabel");
            this.rawDataItem = CreateValueItem("rawDataItem", "АЦП", this.rawDataLabel, 0);
            this.levelItem = CreateValueItem("levelItem", "Уровень", this.levelLabel, 30);
            this.frequencyItem = CreateValueItem("frequencyItem", "Частота", this.frequencyLabel, 60);
            this.voltageItem = CreateValueItem("voltageItem", "Напряжение", this.voltageLabel, 90);
            this.temperatureItem = CreateValueItem("temperatureItem", "Температура", this.temperatureLabel, 120);
            this.temperatureItem.ImageOptions.SvgImage = Resources.ImageTemperature;
            this.voltageItem.Visibility = LayoutVisibility.Never;
            // 
            // valuesGroup
            // 
            this.valuesGroup.GroupBordersVisible = false;
            this.valuesGroup.Items.AddRange(new BaseLayoutItem[] {
                this.rawDataItem,
                this.levelItem,
                this.frequencyItem,
                this.voltageItem,
                this.temperatureItem});
            this.valuesGroup.Name = "valuesGroup";
            this.valuesGroup.Size = new Size(122, 187);
            this.valuesGroup.TextVisible = false;
            // 
            // liquidControl
            // 
            this.liquidControl.Name = "liquidControl";
            this.liquidControl.Click += Contents_Click;
            // 
            // mainLayout
            // 
            this.mainLayout.Controls.Add(this.liquidControl);
            this.mainLayout.Controls.Add(this.valuesLayout);
            this.mainLayout.Dock = DockStyle.Fill;
            this.mainLayout.Name = "mainLayout";
            this.mainLayout.OptionsView.UseDefaultDragAndDropRendering = false;
            this.mainLayout.Root = this.mainGroup;
            // 
            // mainGroup
            // 
            this.mainGroup.GroupBordersVisible = false;
            this.mainGroup.Items.AddRange(new BaseLayoutItem[] {
                this.topSpaceItem,
                this.liquidControlItem,
                this.bottomSpaceItem,
                this.topValuesGroup});
            this.mainGroup.Name = "mainGroup";
            this.mainGroup.Size = new Size(222, 197);
            this.mainGroup.TextVisible = false;
            // 
            // topSpaceItem
            // 
            this.topSpaceItem.AllowHotTrack = false;
            this.topSpaceItem.Location = new Point(0, 0);
            this.topSpaceItem.MaxSize = new Size(0, 10);
            this.topSpaceItem.MinSize = new Size(1, 10);
            this.topSpaceItem.Name = "topSpaceItem";
            this.topSpaceItem.Size = new Size(100, 10);
            this.topSpaceItem.SizeConstraintsType = SizeConstraintsType.Custom;
            this.topSpaceItem.TextSize = new Size(0, 0);
            // 
            // liquidControlItem
            // 
            this.liquidControlItem.Control = this.liquidControl;
            this.liquidControlItem.FillControlToClientArea = true;
            this.liquidControlItem.Location = new Point(0, 10);
            this.liquidControlItem.Name = "liquidControlItem";
            this.liquidControlItem.Size = new Size(100, 177);
            this.liquidControlItem.TextSize = new Size(0, 0);
            this.liquidControlItem.TextVisible = false;
            this.liquidControlItem.Click += Contents_Click;
            // 
            // bottomSpaceItem
            // 
            this.bottomSpaceItem.AllowHotTrack = false;
            this.bottomSpaceItem.Location = new Point(0, 187);
            this.bottomSpaceItem.MaxSize = new Size(0, 10);
            this.bottomSpaceItem.MinSize = new Size(1, 10);
            this.bottomSpaceItem.Name = "bottomSpaceItem";
            this.bottomSpaceItem.Size = new Size(100, 10);
            this.bottomSpaceItem.SizeConstraintsType = SizeConstraintsType.Custom;
            this.bottomSpaceItem.TextSize = new Size(0, 0);
            // 
            // topValuesGroup
            // 
            this.topValuesGroup.GroupBordersVisible = false;
            this.topValuesGroup.Items.AddRange(new BaseLayoutItem[] {
                this.topValuesSpaceItem,
                this.valuesItem});
            this.topValuesGroup.Location = new Point(100, 0);
            this.topValuesGroup.Name = "topValuesGroup";
            this.topValuesGroup.Size = new Size(122, 197);
            this.topValuesGroup.TextVisible = false;
            // 
            // topValuesSpaceItem
            // 
            this.topValuesSpaceItem.AllowHotTrack = false;
            this.topValuesSpaceItem.Location = new Point(0, 0);
            this.topValuesSpaceItem.Name = "topValuesSpaceItem";
            this.topValuesSpaceItem.Size = new Size(122, 10);
            this.topValuesSpaceItem.TextSize = new Size(0, 0);
            // 
            // valuesItem
            // 
            this.valuesItem.Control = this.valuesLayout;
            this.valuesItem.FillControlToClientArea = false;
            this.valuesItem.Location = new Point(0, 10);
            this.valuesItem.Name = "valuesItem";
            this.valuesItem.Size = new Size(122, 187);
            this.valuesItem.SizeConstraintsType = SizeConstraintsType.Custom;
            this.valuesItem.TextSize = new Size(0, 0);
            this.valuesItem.TextVisible = false;
            this.valuesItem.TrimClientAreaToControl = false;
            // 
            // LiquidSensorPanelBase
            // 
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.Controls.Add(this.mainLayout);
            this.Name = "LiquidSensorPanelBase";
            this.Size = new Size(222, 197);
            this.valuesLayout.ResumeLayout(false);
            this.mainLayout.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
