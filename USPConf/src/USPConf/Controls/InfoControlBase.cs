/*
 * Shows a sensor's temperature, battery voltage and signal readings in three icon labels arranged
 * by a layout control. On load, the labels are measured with sample readings and all three get the
 * same minimum width. After that they show real values, or dashes when no sensor is assigned.
 * Assigning SensorBaseInfo subscribes to that sensor's Changed event. Each change is marshalled to
 * the UI thread, rewrites the label text and raises SizeChanged so the parent redoes its layout.
 * Reassigning the sensor or disposing the panel removes the subscription.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using USPConf.Sensors;

namespace USPConf.Controls {
    /// <summary>
    /// Panel showing a sensor's temperature, battery voltage and signal strength, each as an icon
    /// label. It shows dashes while no sensor is assigned.
    /// </summary>
    public class InfoControlBase : ResisableXtraUserControl {
        protected const string EmptyValue = "-";
        /// <summary>
        /// While this is non-null, OnSensorBaseInfoChanged is subscribed to its Changed event. Only
        /// the SensorBaseInfo setter and Dispose add or remove that subscription.
        /// </summary>
        private ISensorBaseInfo sensorBaseInfo;
        /// <summary>
        /// Backing fields for the three Visible properties. Only their setters change them, and
        /// each setter pushes the new value to the matching layout item.
        /// </summary>
        private bool temperatureVisible = true;
        private bool batteryVisible = true;
        private bool signalVisible = true;

        /// <summary>
        /// Only subclasses can create the panel. InitializeComponent builds the labels and layout
        /// items and hooks OnLoad to the Load event.
        /// </summary>
        protected InfoControlBase() {
            InitializeComponent();
        }

        /// <summary>
        /// Sets up the label widths in a fixed order: measure with sample readings, replace the
        /// text with current values, then apply the widest width plus margin to all three labels.
        /// </summary>
        private void OnLoad(object sender, EventArgs e) {
            if(DesignMode && SensorBaseInfo == null) {
                labelControl_Temperature.Text = string.Format(Properties.Resources.ValueFormatTemperature, 22);
                labelControl_Battery.Text = string.Format(Properties.Resources.ValueFormatBatteryVoltage, 3700);
                labelControl_Signal.Text = string.Format(Properties.Resources.ValueFormatSignalStrength, -65);
            }
            // Must run before UpdateValues, because the measurement writes sample readings into
            // the labels. UpdateValues then replaces them with real values or dashes.
            int maxIndicationsWidth = CalcMaxIndicationsWidth();
            UpdateValues();
            // Adds 15 pixels of spare width to the widest measured label.
            maxIndicationsWidth += 15;
            // Fixing a minimum width keeps the labels from shrinking and shifting the layout as
            // readings change.
            SetMaxIndicationsWidth(maxIndicationsWidth);
            // Called after the minimum widths are applied, so it runs with the final label sizes.
            OnXtraSizeChanged();
        }

        /// <summary>
        /// Overwrites all three label texts as a side effect, so callers must refresh the labels
        /// afterwards. Example: if the labels measure 40, 52 and 47 pixels, this returns 52, and
        /// OnLoad turns that into 67.
        /// </summary>
        protected virtual int CalcMaxIndicationsWidth() {
            int maxWidth = 0;
            // These sample readings exist only so the labels can be measured.
            UpdateValuesCore(999, 3075, 999);
            maxWidth = Math.Max(labelControl_Temperature.Width, labelControl_Battery.Width);
            maxWidth = Math.Max(maxWidth, labelControl_Signal.Width);
            return maxWidth;
        }

        /// <summary>
        /// Gives all three labels the same minimum width, taken from the widest one, so the columns
        /// keep a steady size.
        /// </summary>
        protected virtual void SetMaxIndicationsWidth(int maxIndicationsWidth) {
            // A height of 0 leaves the height unconstrained; only the width is fixed.
            var maxIndicationsSize = new Size(maxIndicationsWidth, 0);
            labelControl_Temperature.MinimumSize = maxIndicationsSize;
            labelControl_Battery.MinimumSize = maxIndicationsSize;
            labelControl_Signal.MinimumSize = maxIndicationsSize;
        }

        /// <summary>
        /// Handler for the sensor's Changed event. Its sender and arguments are ignored, which is
        /// why the marshalled call passes null and EventArgs.Empty.
        /// </summary>
        private void OnSensorBaseInfoChanged(object sender, EventArgs e) {
            // Changed may be raised off the UI thread. The call is marshalled back here, and the
            // disposed check then runs on the UI thread.
            if(InvokeRequired)
                this.TryInvoke((MethodInvoker)(() => OnSensorBaseInfoChanged(null, EventArgs.Empty)));
            else if(Disposing || IsDisposed)
                return;
            else
                OnChanged();
        }

        /// <summary>
        /// Shared by the SensorBaseInfo setter and the change handler, so both refresh the text and
        /// the layout in the same way.
        /// </summary>
        private void OnChanged() {
            UpdateValues();
            // Raised so the parent recomputes layout after the label text changed.
            OnSizeChanged(EventArgs.Empty);
        }
        /// <summary>
        /// With no sensor, each format string receives the dash. Otherwise the sensor's three
        /// readings go to UpdateValuesCore.
        /// </summary>
        protected virtual void UpdateValues() {
            // Read once, so the null check and the use see the same instance.
            var info = sensorBaseInfo;
            if(info == null) {
                labelControl_Temperature.Text = string.Format(Properties.Resources.ValueFormatTemperature, EmptyValue);
                labelControl_Battery.Text = string.Format(Properties.Resources.ValueFormatBatteryVoltage, EmptyValue);
                labelControl_Signal.Text = string.Format(Properties.Resources.ValueFormatSignalStrength, EmptyValue);
            }
            else
                UpdateValuesCore(info.Temperature, info.BatteryVoltage, info.Signal);
        }

        /// <summary>
        /// Sets the SVG icon size of the temperature label. The next method does the same for the
        /// battery label, and subclasses can override either.
        /// </summary>
        protected virtual void ChangeImageSizeTemperature(Size size) => labelControl_Temperature.ImageOptions.SvgImageSize = size;

        protected virtual void ChangeImageSizeBattery(Size size) => labelControl_Battery.ImageOptions.SvgImageSize = size;

        /// <summary>
        /// The only place that formats numeric readings. Both the measurement in
        /// CalcMaxIndicationsWidth and live updates go through it, so the measured width matches
        /// the real text layout.
        /// </summary>
        private void UpdateValuesCore(int temperature, ushort batteryVoltage, int signal) {
            // int.MinValue means no temperature reading. It shows a bare dash, unlike the
            // null-sensor path, which formats the dash.
            labelControl_Temperature.Text = temperature != int.MinValue ? string.Format(Properties.Resources.ValueFormatTemperature, temperature) : EmptyValue;
            labelControl_Battery.Text = string.Format(Properties.Resources.ValueFormatBatteryVoltage, batteryVoltage);
            labelControl_Signal.Text = string.Format(Properties.Resources.ValueFormatSignalStrength, signal);
        }

        #region Properties
        /// <summary>
        /// Hidden from the property grid and from designer serialization, so it can only be
        /// assigned at runtime.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual ISensorBaseInfo SensorBaseInfo {
            get { return sensorBaseInfo; }
            set {
                // Detach from the previous sensor first, so it no longer refreshes this panel.
                if(sensorBaseInfo != null)
                    sensorBaseInfo.Changed -= OnSensorBaseInfoChanged;
                sensorBaseInfo = value;
                if(sensorBaseInfo != null)
                    sensorBaseInfo.Changed += OnSensorBaseInfoChanged;
                // Also run for null, so the labels fall back to dashes instead of the old readings.
                OnChanged();
            }
        }
        /// <summary>
        /// Both sizes report the layout root's minimum height. MaxSize gives a width of 0.
        /// </summary>
        public override Size MinSize { get => layoutControl.Root.MinSize; }
        public override Size MaxSize { get => new Size(0, MinSize.Height); }
        [DefaultValue(0)]
        public virtual int ValuesFontDelta {
            // Reads only the temperature label and relies on the setter keeping all three labels
            // at the same delta.
            get => labelControl_Temperature.Appearance.FontSizeDelta;
            set {
                labelControl_Temperature.Appearance.FontSizeDelta = value;
                labelControl_Battery.Appearance.FontSizeDelta = value;
                labelControl_Signal.Appearance.FontSizeDelta = value;
            }
        }
        /// <summary>
        /// The flag is stored first and then converted to a layout visibility value for the
        /// temperature item. The designer does not serialize it.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DefaultValue(true)]
        public bool TemperatureVisible {
            get => temperatureVisible;
            set {
                temperatureVisible = value;
                layoutControlItem_Temperature.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibilityConvertor.FromBoolean(temperatureVisible);
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DefaultValue(true)]
        public bool BatteryVisible {
            get => batteryVisible;
            set {
                batteryVisible = value;
                layoutControlItem_Battery.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibilityConvertor.FromBoolean(batteryVisible);
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DefaultValue(true)]
        public bool SignalVisible {
            get => signalVisible;
            set {
                signalVisible = value;
                layoutControlItem_Signal.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibilityConvertor.FromBoolean(signalVisible);
            }
        }
        #endregion
        /// <summary>
        /// Base disposal runs last, after the components are released and the sensor subscription
        /// is removed.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if(disposing && (components != null))
                components.Dispose();
            // Detach so the sensor stops calling into a disposed panel.
            if(disposing && (sensorBaseInfo != null))
                sensorBaseInfo.Changed -= OnSensorBaseInfoChanged;
            base.Dispose(disposing);
        }
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.layoutControl = new NoCustomizationLayoutControl();
            this.Root = new DevExpress.XtraLayout.LayoutControlGroup();
            this.emptySpaceItem = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem_Temperature = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem_Battery = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem_Signal = new DevExpress.XtraLayout.LayoutControlItem();
            this.labelControl_Temperature = new DevExpress.XtraEditors.LabelControl();
            this.labelControl_Battery = new DevExpress.XtraEditors.LabelControl();
            this.labelControl_Signal = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_Temperature)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_Battery)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_Signal)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl
            // 
            this.layoutControl.Controls.Add(this.labelControl_Signal);
            this.layoutControl.Controls.Add(this.labelControl_Temperature);
            this.layoutControl.Controls.Add(this.labelControl_Battery);
            this.layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl.Location = new System.Drawing.Point(0, 0);
            this.layoutControl.Name = "layoutControl";
            this.layoutControl.OptionsView.UseDefaultDragAndDropRendering = false;
            this.layoutControl.Root = this.Root;
            this.layoutControl.Size = new System.Drawing.Size(393, 150);
            this.layoutControl.TabIndex = 0;
            this.layoutControl.Text = "layoutControl1";
            // 
            // Root
            // 
            this.Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.emptySpaceItem,
            this.layoutControlItem_Temperature,
            this.layoutControlItem_Battery,
            this.layoutControlItem_Signal});
            this.Root.Name = "Root";
            this.Root.Size = new System.Drawing.Size(393, 150);
            this.Root.TextVisible = false;
            // 
            // emptySpaceItem
            // 
            this.emptySpaceItem.AllowHotTrack = false;
            this.emptySpaceItem.Location = new System.Drawing.Point(107, 0);
            this.emptySpaceItem.MinSize = new System.Drawing.Size(1, 1);
            this.emptySpaceItem.Name = "emptySpaceItem";
            this.emptySpaceItem.Size = new System.Drawing.Size(266, 130);
            this.emptySpaceItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem_Temperature
            // 
            this.layoutControlItem_Temperature.Control = this.labelControl_Temperature;
            this.layoutControlItem_Temperature.ControlAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.layoutControlItem_Temperature.FillControlToClientArea = false;
            this.layoutControlItem_Temperature.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem_Temperature.Name = "layoutControlItem_Temperature";
            this.layoutControlItem_Temperature.Size = new System.Drawing.Size(33, 130);
            this.layoutControlItem_Temperature.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem_Temperature.TextVisible = false;
            this.layoutControlItem_Temperature.TrimClientAreaToControl = false;
            // 
            // layoutControlItem_Battery
            // 
            this.layoutControlItem_Battery.Control = this.labelControl_Battery;
            this.layoutControlItem_Battery.ControlAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.layoutControlItem_Battery.FillControlToClientArea = false;
            this.layoutControlItem_Battery.Location = new System.Drawing.Point(33, 0);
            this.layoutControlItem_Battery.Name = "layoutControlItem_Battery";
            this.layoutControlItem_Battery.Size = new System.Drawing.Size(37, 130);
            this.layoutControlItem_Battery.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem_Battery.TextVisible = false;
            this.layoutControlItem_Battery.TrimClientAreaToControl = false;
            // 
            // layoutControlItem_Signal
            // 
            this.layoutControlItem_Signal.Control = this.labelControl_Signal;
            this.layoutControlItem_Signal.ControlAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.layoutControlItem_Signal.FillControlToClientArea = false;
            this.layoutControlItem_Signal.Location = new System.Drawing.Point(70, 0);
            this.layoutControlItem_Signal.Name = "layoutControlItem_Signal";
            this.layoutControlItem_Signal.Size = new System.Drawing.Size(37, 130);
            this.layoutControlItem_Signal.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem_Signal.TextVisible = false;
            this.layoutControlItem_Signal.TrimClientAreaToControl = false;
            // 
            // labelControl_Temperature
            // 
            this.labelControl_Temperature.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.labelControl_Temperature.ImageOptions.SvgImage = global::USPConf.Properties.Resources.ImageTemperature;
            this.labelControl_Temperature.Location = new System.Drawing.Point(12, 61);
            this.labelControl_Temperature.Name = "labelControl_Temperature";
            this.labelControl_Temperature.Size = new System.Drawing.Size(29, 28);
            this.labelControl_Temperature.StyleController = this.layoutControl;
            this.labelControl_Temperature.TabIndex = 4;
            // 
            // labelControl_Battery
            // 
            this.labelControl_Battery.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.labelControl_Battery.ImageOptions.SvgImage = global::USPConf.Properties.Resources.ImageBattery;
            this.labelControl_Battery.Location = new System.Drawing.Point(45, 61);
            this.labelControl_Battery.Name = "labelControl_Battery";
            this.labelControl_Battery.Size = new System.Drawing.Size(33, 28);
            this.labelControl_Battery.StyleController = this.layoutControl;
            this.labelControl_Battery.TabIndex = 1;
            this.labelControl_Battery.Text = " ";
            // 
            // labelControl_Signal
            // 
            this.labelControl_Signal.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.labelControl_Signal.ImageOptions.SvgImage = global::USPConf.Properties.Resources.ImageSignal;
            this.labelControl_Signal.Location = new System.Drawing.Point(82, 61);
            this.labelControl_Signal.Name = "labelControl_Signal";
            this.labelControl_Signal.Size = new System.Drawing.Size(33, 28);
            this.labelControl_Signal.StyleController = this.layoutControl;
            this.labelControl_Signal.TabIndex = 2;
            this.labelControl_Signal.Text = " ";
            // 
            // InfoControlBase
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.layoutControl);
            this.Name = "InfoControlBase";
            this.Size = new System.Drawing.Size(393, 150);
            this.Load += new System.EventHandler(this.OnLoad);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_Temperature)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_Battery)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_Signal)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The layout control and its items are protected so subclasses can reach them. The labels
        /// stay private and are changed only through the methods above.
        /// </summary>
        protected NoCustomizationLayoutControl layoutControl;
        protected DevExpress.XtraLayout.LayoutControlGroup Root;
        protected DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem;
        protected DevExpress.XtraLayout.LayoutControlItem layoutControlItem_Temperature;
        protected DevExpress.XtraLayout.LayoutControlItem layoutControlItem_Battery;
        protected DevExpress.XtraLayout.LayoutControlItem layoutControlItem_Signal;
        private DevExpress.XtraEditors.LabelControl labelControl_Signal;
        private DevExpress.XtraEditors.LabelControl labelControl_Temperature;
        private DevExpress.XtraEditors.LabelControl labelControl_Battery;
    }
}
