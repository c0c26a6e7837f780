/*
 * Shows live readings from a sensor built around the assigned device, and updates eight labels and
 * a running vibration peak each time the sensor raises Changed. Setting Device replaces and owns
 * that sensor: it unhooks and disposes the old one, builds a new one from the holder, and hooks it
 * to config_Changed. Parent visibility notifications turn the sensor's Enabled flag on and off,
 * and the last visibility is remembered for sensors created later. Two buttons reset the stored
 * peak or ask the device to zero its angle, and Resize shares the spacer height equally among four
 * gaps.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using Devices.Tkam;
using USPConf.Properties;
using USPConf.Sensors;

namespace USPConf.Controls.Tkam.Configuration
{
    /// <summary>
    /// Live diagnostics panel for a sensor unit. Sensor polling runs only while the parent panel is
    /// visible.
    /// </summary>
    internal class TkamDiagnosticConfigControl : ResisableXtraUserControl, IParentDependentVisibilityControl, IParentVisibilityHandler
    {
        /// <summary>
        /// The holder passed to Device, from which the sensor is built and from which the
        /// zero-angle button reads the device.
        /// </summary>
        private DeviceHolder<ITkamDevice> tkamReferenceProvider;
        /// <summary>
        /// Sensor owned by this panel. It is null whenever Device is null, and it is replaced and
        /// disposed on every Device assignment and in Dispose.
        /// </summary>
        private TkamSensor config;
        /// <summary>
        /// Highest vibration seen since the last Clear. Assigning a new Device does not reset it,
        /// so a peak from an earlier device carries over until the button is pressed.
        /// </summary>
        private int maxVibration;
        /// <summary>
        /// Starts false, so a device assigned before any visibility notification gets a sensor with
        /// Enabled set to false.
        /// </summary>
        private bool isParentVisible;

        private IContainer components;
        private NoCustomizationLayoutControl layoutControl;
        private LayoutControlGroup Root;
        private LabelControl labelControl_Output2;
        private LabelControl labelControl_Output1;
        private LabelControl labelControl_MaxVibration;
        private LabelControl labelControl_Temperature;
        private LabelControl labelControl_Vibration;
        private LabelControl labelControl_Pitch;
        private LabelControl labelControl_Roll;
        private LabelControl labelControl_Angle;
        private LayoutControlItem layoutControlItem_Angle;
        private LayoutControlItem layoutControlItem_Roll;
        private LayoutControlItem layoutControlItem_Pitch;
        private LayoutControlItem layoutControlItem_Vibration;
        private LayoutControlItem layoutControlItem_Temperature;
        private LayoutControlItem layoutControlItem_Output1;
        private LayoutControlItem layoutControlItem_Output2;
        private LayoutControlItem layoutControlItem_MaxVibration;
        private SimpleButton button_ClearMaxVibration;
        private SimpleButton button_SetZeroAngle;
        private LayoutControlItem layoutControlItem_SetZeroAngle;
        private LayoutControlItem layoutControlItem_ClearMaxVibration;
        private EmptySpaceItem emptySpaceItem1;
        private EmptySpaceItem emptySpaceItem2;
        private EmptySpaceItem emptySpaceItem3;
        private EmptySpaceItem emptySpaceItem4;

        public override Size MinSize => this.layoutControl.Root.MinSize;

        public override Size MaxSize => new Size(0, 0);

        /// <summary>
        /// Returns the current sensor, which is null without a device. Each Device assignment
        /// replaces it, so callers should not hold on to the old instance.
        /// </summary>
        public TkamSensor Monitor => this.config;

        public DeviceHolder<ITkamDevice> Device
        {
            get => this.tkamReferenceProvider;
            set
            {
                // Unsubscribe and dispose the old sensor before creating the new one, so a late
                // Changed event from the old sensor never reaches this panel.
                this.tkamReferenceProvider = value;

                if (this.config != null)
                {
                    this.config.Changed -= this.config_Changed;
                }

                this.config?.Dispose();

                // A null device leaves config null. UpdateData then shows empty values.
                this.config = this.tkamReferenceProvider != null ? new TkamSensor(AppServices.CreateLogger(ResourceKeys.TkamDiagnosticKey), this.tkamReferenceProvider) : null;

                if (this.config != null)
                {
                    this.config.Changed += this.config_Changed;
                    // A new sensor starts enabled only if the parent is visible. Without this it
                    // would poll while the panel is hidden, or stay idle until the next visibility
                    // change.
                    this.config.Enabled = this.isParentVisible;
                }
                else
                {
                    this.UpdateData();
                }
            }
        }

        public TkamDiagnosticConfigControl()
        {
            this.InitializeComponent();

            // Skin changes rerun the label highlighting so the value labels follow the new look.
            this.LookAndFeel.ActiveLookAndFeel.StyleChanged += this.ActiveLookAndFeel_StyleChanged;
        }

        private void ActiveLookAndFeel_StyleChanged(
            object _,
            EventArgs __) =>
            this.RefreshLabelStyles();

        /// <summary>
        /// Collects every value label in one list. Because the method is virtual, a derived control
        /// can pass a different set.
        /// </summary>
        protected virtual void RefreshLabelStyles() =>
            this.ApplyLookAndFeelToLabels(
                this.labelControl_Angle,
                this.labelControl_Roll,
                this.labelControl_Pitch,
                this.labelControl_Temperature,
                this.labelControl_Vibration,
                this.labelControl_MaxVibration,
                this.labelControl_Output1,
                this.labelControl_Output2);

        protected void ApplyLookAndFeelToLabels(params LabelControl[] value)
        {
            // The skin may be unavailable during construction or teardown. In that case the labels
            // keep their current style.
            if (this.LookAndFeel?.ActiveLookAndFeel == null)
            {
                return;
            }

            // Applies the skin's "HighlightedLabel" appearance to each label passed in, so all
            // eight value labels share one highlight style.
            SkinColorNames.ApplyHighlightAppearance(this.LookAndFeel.ActiveLookAndFeel, "HighlightedLabel", value);
        }

        private void this_Load(
            object _,
            EventArgs __)
        {
            // Sample values so the designer shows filled-in labels. At run time the labels get
            // real data only from UpdateData.
            if (this.DesignMode)
            {
                this.labelControl_Angle.Text = string.Format(Resources.ValueFormatDegree, 37.4);
                this.labelControl_Roll.Text = string.Format(Resources.ValueFormatDegree, -10);
                this.labelControl_Pitch.Text = string.Format(Resources.ValueFormatDegree, 23);
                this.labelControl_Temperature.Text = string.Format(Resources.ValueFormatTemperature, 22);
                this.labelControl_Vibration.Text = string.Format(Resources.ValueFormatVibration, 17);
                this.labelControl_Output2.Text = Resources.ValueOutputOn;
                this.labelControl_Output1.Text = Resources.ValueOutputOff;
            }
        }

        private void this_Resize(
            object _,
            EventArgs __)
        {
            // Reads the current spacer heights, which the layout may already have stretched for
            // the new control height, so their total reflects the space to share.
            var emptySpaceItemsHeight = this.emptySpaceItem1.Size.Height;
            emptySpaceItemsHeight += this.emptySpaceItem2.Size.Height;
            emptySpaceItemsHeight += this.emptySpaceItem3.Size.Height;
            emptySpaceItemsHeight += this.emptySpaceItem4.Size.Height;

            // Share the total height of the four spacers equally. For example, 49 + 53 + 56 + 194
            // = 352 gives 88 each. Integer division drops the remainder, so a total of 355 also
            // gives 88 each, and the spacers then add up to 352.
            var emptySpaceItemHeight = emptySpaceItemsHeight / 4;
            // The width of 10 is a placeholder. The layout stretches these items across the full
            // row.
            this.emptySpaceItem1.Size = new Size(10, emptySpaceItemHeight);
            this.emptySpaceItem2.Size = new Size(10, emptySpaceItemHeight);
            this.emptySpaceItem3.Size = new Size(10, emptySpaceItemHeight);
            this.emptySpaceItem4.Size = new Size(10, emptySpaceItemHeight);
        }

        private void config_Changed(
            object _,
            EventArgs __)
        {
            // Changed can fire off the UI thread. The call is re-posted to the UI thread because
            // the labels may only be touched there.
            if (this.InvokeRequired)
            {
                // Re-enters this handler on the UI thread with a null sender. That second call
                // passes the InvokeRequired check and goes on to the disposal check and
                // UpdateData.
                this.TryInvoke(new Action(() => this.config_Changed(null, EventArgs.Empty)));
                return;
            }

            // Избегаем лишних перерисовок.
            if (this.Disposing || this.IsDisposed)
            {
                // A Changed call posted just before disposal can still arrive, so label access
                // stops here.
                return;
            }

            this.UpdateData();
        }

        private void UpdateData()
        {
            // Reads the field once so the null check and every value read below use the same
            // sensor.
            var config = this.config;
            if (config == null)
            {
                // The peak label is left as is in this branch. It keeps its last text, and
                // maxVibration keeps its value.
                this.labelControl_Angle.Text = Resources.ValueEmpty;
                this.labelControl_Roll.Text = Resources.ValueEmpty;
                this.labelControl_Pitch.Text = Resources.ValueEmpty;
                this.labelControl_Temperature.Text = Resources.ValueEmpty;
                this.labelControl_Vibration.Text = Resources.ValueEmpty;
                this.labelControl_Output1.Text = Resources.ValueEmpty;
                this.labelControl_Output2.Text = Resources.ValueEmpty;
            }
            else
            {
                // The peak is a running maximum kept by this panel, not by the sensor. For
                // example, with a peak of 40 and a reading of 17, the peak stays 40.
                this.maxVibration = Math.Max(this.maxVibration, config.Vibration);

                // Each reading passes through a resource format string, so units and decimals come
                // from the resources and not from this code.
                this.labelControl_Angle.Text = string.Format(Resources.ValueFormatDegree, config.Angle);
                this.labelControl_Roll.Text = string.Format(Resources.ValueFormatDegree, config.Roll);
                this.labelControl_Pitch.Text = string.Format(Resources.ValueFormatDegree, config.Pitch);
                this.labelControl_Temperature.Text = string.Format(Resources.ValueFormatTemperature, config.Temperature);
                this.labelControl_Vibration.Text = string.Format(Resources.ValueFormatVibration, config.Vibration);
                this.labelControl_MaxVibration.Text = string.Format(Resources.ValueFormatVibration, this.maxVibration);
                // Each output flag shows one of two resource strings, for example true gives the
                // "on" text.
                this.labelControl_Output1.Text = config.Output1 ? Resources.ValueOutputOn : Resources.ValueOutputOff;
                this.labelControl_Output2.Text = config.Output2 ? Resources.ValueOutputOn : Resources.ValueOutputOff;
            }

            // New label text can change the required size, so the host is told to lay out again.
            this.OnXtraSizeChanged();
        }

        private void button_ClearMaxVibration_Click(
            object _,
            EventArgs __)
        {
            // After a reset, the next refresh takes the current reading as the new peak. For
            // example, a reading of 17 becomes the peak straight away.
            this.maxVibration = 0;
            // With a sensor present, the peak is recomputed straight away from the current
            // reading. With no sensor, the field is zeroed, but the peak label keeps its old text
            // because the null branch does not touch it.
            this.UpdateData();
        }

        public void OnParentVisibleChanged(bool value)
        {
            // The visibility is remembered so that a device assigned later starts in the matching
            // Enabled state.
            this.isParentVisible = value;

            if (this.config != null)
            {
                // Enabled is the switch that starts and stops polling, so hiding the parent stops
                // updates to the labels.
                this.config.Enabled = this.isParentVisible;
            }
        }

        /// <summary>
        /// Labels are not refreshed here. A new angle appears only when the sensor next raises
        /// Changed.
        /// </summary>
        private async void button_SetZeroAngle_Click(
            object _,
            EventArgs __)
        {
            // Without a device there is nothing to zero, so the click does nothing.
            var tkam = this.Device?.Device;
            if (tkam == null)
            {
                return;
            }

            // The click handler returns to the UI thread after the await and has nothing left to
            // do.
            await tkam.SetZeroAngle();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Designer components are released first. The sensor is then unhooked and
                // disposed.
                this.components?.Dispose();

                // The handler is detached before disposing, matching the Device setter, so
                // disposal cannot raise Changed into a dying control.
                if (this.config != null)
                {
                    this.config.Changed -= this.config_Changed;
                }

                this.config?.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout as one vertical column 332 wide. From the top it holds the angle and
        /// zero button, roll and pitch, temperature, then vibration, peak and clear button, and
        /// last the two outputs, with the four spacers between the groups. The spacers start at 49,
        /// 53, 56 and 194, a total of 352, which this_Resize then shares equally. ApplyResources
        /// supplies localized captions and sizes from the resource file.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(TkamDiagnosticConfigControl));
            this.layoutControl = new NoCustomizationLayoutControl();
            this.button_ClearMaxVibration = new SimpleButton();
            this.button_SetZeroAngle = new SimpleButton();
            this.labelControl_Output2 = new LabelControl();
            this.labelControl_Output1 = new LabelControl();
            this.labelControl_MaxVibration = new LabelControl();
            this.labelControl_Temperature = new LabelControl();
            this.labelControl_Vibration = new LabelControl();
            this.labelControl_Pitch = new LabelControl();
            this.labelControl_Roll = new LabelControl();
            this.labelControl_Angle = new LabelControl();
            this.Root = new LayoutControlGroup();
            this.layoutControlItem_Angle = new LayoutControlItem();
            this.layoutControlItem_Roll = new LayoutControlItem();
            this.layoutControlItem_Pitch = new LayoutControlItem();
            this.layoutControlItem_Vibration = new LayoutControlItem();
            this.layoutControlItem_Output1 = new LayoutControlItem();
            this.layoutControlItem_Output2 = new LayoutControlItem();
            this.layoutControlItem_SetZeroAngle = new LayoutControlItem();
            this.layoutControlItem_ClearMaxVibration = new LayoutControlItem();
            this.layoutControlItem_MaxVibration = new LayoutControlItem();
            this.layoutControlItem_Temperature = new LayoutControlItem();
            this.emptySpaceItem1 = new EmptySpaceItem();
            this.emptySpaceItem2 = new EmptySpaceItem();
            this.emptySpaceItem3 = new EmptySpaceItem();
            this.emptySpaceItem4 = new EmptySpaceItem();
            ((ISupportInitialize)this.layoutControl).BeginInit();
            this.layoutControl.SuspendLayout();
            ((ISupportInitialize)this.Root).BeginInit();
            ((ISupportInitialize)this.layoutControlItem_Angle).BeginInit();
            ((ISupportInitialize)this.layoutControlItem_Roll).BeginInit();
            ((ISupportInitialize)this.layoutControlItem_Pitch).BeginInit();
            ((ISupportInitialize)this.layoutControlItem_Vibration).BeginInit();
            ((ISupportInitialize)this.layoutControlItem_Output1).BeginInit();
            ((ISupportInitialize)this.layoutControlItem_Output2).BeginInit();
            ((ISupportInitialize)this.layoutControlItem_SetZeroAngle).BeginInit();
            ((ISupportInitialize)this.layoutControlItem_ClearMaxVibration).BeginInit();
            ((ISupportInitialize)this.layoutControlItem_MaxVibration).BeginInit();
            ((ISupportInitialize)this.layoutControlItem_Temperature).BeginInit();
            ((ISupportInitialize)this.emptySpaceItem1).BeginInit();
            ((ISupportInitialize)this.emptySpaceItem2).BeginInit();
            ((ISupportInitialize)this.emptySpaceItem3).BeginInit();
            ((ISupportInitialize)this.emptySpaceItem4).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl
            // 
            this.layoutControl.Controls.Add(this.button_ClearMaxVibration);
            this.layoutControl.Controls.Add(this.button_SetZeroAngle);
            this.layoutControl.Controls.Add(this.labelControl_Output2);
            this.layoutControl.Controls.Add(this.labelControl_Output1);
            this.layoutControl.Controls.Add(this.labelControl_MaxVibration);
            this.layoutControl.Controls.Add(this.labelControl_Temperature);
            this.layoutControl.Controls.Add(this.labelControl_Vibration);
            this.layoutControl.Controls.Add(this.labelControl_Pitch);
            this.layoutControl.Controls.Add(this.labelControl_Roll);
            this.layoutControl.Controls.Add(this.labelControl_Angle);
            resources.ApplyResources(this.layoutControl, "layoutControl");
            this.layoutControl.Name = "layoutControl";
            this.layoutControl.Root = this.Root;
            // 
            // button_ClearMaxVibration
            // 
            this.button_ClearMaxVibration.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.button_ClearMaxVibration, "button_ClearMaxVibration");
            this.button_ClearMaxVibration.Name = "button_ClearMaxVibration";
            this.button_ClearMaxVibration.StyleController = this.layoutControl;
            this.button_ClearMaxVibration.Click += this.button_ClearMaxVibration_Click;
            // 
            // button_SetZeroAngle
            // 
            this.button_SetZeroAngle.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.button_SetZeroAngle, "button_SetZeroAngle");
            this.button_SetZeroAngle.Name = "button_SetZeroAngle";
            this.button_SetZeroAngle.StyleController = this.layoutControl;
            this.button_SetZeroAngle.Click += this.button_SetZeroAngle_Click;
            // 
            // labelControl_Output2
            // 
            this.labelControl_Output2.Appearance.FontStyleDelta = (FontStyle)resources.GetObject("labelControl_Output2.Appearance.FontStyleDelta");
            this.labelControl_Output2.Appearance.Options.UseFont = true;
            this.labelControl_Output2.ImageAlignToText = ImageAlignToText.LeftCenter;
            this.labelControl_Output2.ImageOptions.SvgImageSize = new Size(16, 16);
            resources.ApplyResources(this.labelControl_Output2, "labelControl_Output2");
            this.labelControl_Output2.Name = "labelControl_Output2";
            this.labelControl_Output2.StyleController = this.layoutControl;
            // 
            // labelControl_Output1
            // 
            this.labelControl_Output1.Appearance.FontStyleDelta = (FontStyle)resources.GetObject("labelControl_Output1.Appearance.FontStyleDelta");
            this.labelControl_Output1.Appearance.Options.UseFont = true;
            this.labelControl_Output1.ImageAlignToText = ImageAlignToText.LeftCenter;
            this.labelControl_Output1.ImageOptions.SvgImageSize = new Size(16, 16);
            resources.ApplyResources(this.labelControl_Output1, "labelControl_Output1");
            this.labelControl_Output1.Name = "labelControl_Output1";
            this.labelControl_Output1.StyleController = this.layoutControl;
            // 
            // labelControl_MaxVibration
            // 
            this.labelControl_MaxVibration.Appearance.FontStyleDelta = (FontStyle)resources.GetObject("labelControl_MaxVibration.Appearance.FontStyleDelta");
            this.labelControl_MaxVibration.Appearance.Options.UseFont = true;
            this.labelControl_MaxVibration.ImageAlignToText = ImageAlignToText.LeftCenter;
            this.labelControl_MaxVibration.ImageOptions.SvgImageSize = new Size(16, 16);
            resources.ApplyResources(this.labelControl_MaxVibration, "labelControl_MaxVibration");
            this.labelControl_MaxVibration.Name = "labelControl_MaxVibration";
            this.labelControl_MaxVibration.StyleController = this.layoutControl;
            // 
            // labelControl_Temperature
            // 
            this.labelControl_Temperature.Appearance.FontStyleDelta = (FontStyle)resources.GetObject("labelControl_Temperature.Appearance.FontStyleDelta");
            this.labelControl_Temperature.Appearance.Options.UseFont = true;
            this.labelControl_Temperature.ImageAlignToText = ImageAlignToText.LeftCenter;
            this.labelControl_Temperature.ImageOptions.SvgImageSize = new Size(16, 16);
            resources.ApplyResources(this.labelControl_Temperature, "labelControl_Temperature");
            this.labelControl_Temperature.Name = "labelControl_Temperature";
            this.labelControl_Temperature.StyleController = this.layoutControl;
            // 
            // labelControl_Vibration
            // 
            this.labelControl_Vibration.Appearance.FontStyleDelta = (FontStyle)resources.GetObject("labelControl_Vibration.Appearance.FontStyleDelta");
            this.labelControl_Vibration.Appearance.Options.UseFont = true;
            this.labelControl_Vibration.ImageAlignToText = ImageAlignToText.LeftCenter;
            this.labelControl_Vibration.ImageOptions.SvgImageSize = new Size(16, 16);
            resources.ApplyResources(this.labelControl_Vibration, "labelControl_Vibration");
            this.labelControl_Vibration.Name = "labelControl_Vibration";
            this.labelControl_Vibration.StyleController = this.layoutControl;
            // 
            // labelControl_Pitch
            // 
            this.labelControl_Pitch.Appearance.FontStyleDelta = (FontStyle)resources.GetObject("labelControl_Pitch.Appearance.FontStyleDelta");
            this.labelControl_Pitch.Appearance.Options.UseFont = true;
            this.labelControl_Pitch.ImageAlignToText = ImageAlignToText.LeftCenter;
            this.labelControl_Pitch.ImageOptions.SvgImageSize = new Size(16, 16);
            resources.ApplyResources(this.labelControl_Pitch, "labelControl_Pitch");
            this.labelControl_Pitch.Name = "labelControl_Pitch";
            this.labelControl_Pitch.StyleController = this.layoutControl;
            // 
            // labelControl_Roll
            // 
            this.labelControl_Roll.Appearance.FontStyleDelta = (FontStyle)resources.GetObject("labelControl_Roll.Appearance.FontStyleDelta");
            this.labelControl_Roll.Appearance.Options.UseFont = true;
            this.labelControl_Roll.ImageAlignToText = ImageAlignToText.LeftCenter;
            this.labelControl_Roll.ImageOptions.SvgImageSize = new Size(16, 16);
            resources.ApplyResources(this.labelControl_Roll, "labelControl_Roll");
            this.labelControl_Roll.Name = "labelControl_Roll";
            this.labelControl_Roll.StyleController = this.layoutControl;
            // 
            // labelControl_Angle
            // 
            this.labelControl_Angle.Appearance.FontStyleDelta = (FontStyle)resources.GetObject("labelControl_Angle.Appearance.FontStyleDelta");
            this.labelControl_Angle.Appearance.Options.UseFont = true;
            this.labelControl_Angle.ImageAlignToText = ImageAlignToText.LeftCenter;
            this.labelControl_Angle.ImageOptions.SvgImageSize = new Size(16, 16);
            resources.ApplyResources(this.labelControl_Angle, "labelControl_Angle");
            this.labelControl_Angle.Name = "labelControl_Angle";
            this.labelControl_Angle.StyleController = this.layoutControl;
            // 
            // Root
            // 
            this.Root.EnableIndentsWithoutBorders = DefaultBoolean.True;
            this.Root.GroupBordersVisible = false;
            this.Root.Items.AddRange(new BaseLayoutItem[]
            {
                this.layoutControlItem_Angle,
                this.layoutControlItem_Roll,
                this.layoutControlItem_Pitch,
                this.layoutControlItem_Vibration,
                this.layoutControlItem_Output1,
                this.layoutControlItem_Output2,
                this.layoutControlItem_SetZeroAngle,
                this.layoutControlItem_ClearMaxVibration,
                this.layoutControlItem_MaxVibration,
                this.layoutControlItem_Temperature,
                this.emptySpaceItem1,
                this.emptySpaceItem2,
                this.emptySpaceItem3,
                this.emptySpaceItem4
            });
            this.Root.Name = "Root";
            this.Root.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.Root.Size = new Size(332, 628);
            this.Root.TextVisible = false;
            // 
            // layoutControlItem_Angle
            // 
            this.layoutControlItem_Angle.Control = this.labelControl_Angle;
            this.layoutControlItem_Angle.ControlAlignment = ContentAlignment.TopRight;
            this.layoutControlItem_Angle.ImageOptions.SvgImage = Resources.ImageAngle;
            this.layoutControlItem_Angle.Location = new Point(0, 0);
            this.layoutControlItem_Angle.Name = "layoutControlItem_Angle";
            this.layoutControlItem_Angle.Size = new Size(332, 28);
            resources.ApplyResources(this.layoutControlItem_Angle, "layoutControlItem_Angle");
            this.layoutControlItem_Angle.TextSize = new Size(113, 24);
            // 
            // layoutControlItem_Roll
            // 
            this.layoutControlItem_Roll.Control = this.labelControl_Roll;
            this.layoutControlItem_Roll.ControlAlignment = ContentAlignment.TopRight;
            this.layoutControlItem_Roll.ImageOptions.SvgImage = Resources.ImageRoll;
            this.layoutControlItem_Roll.Location = new Point(0, 103);
            this.layoutControlItem_Roll.Name = "layoutControlItem_Roll";
            this.layoutControlItem_Roll.Size = new Size(332, 28);
            resources.ApplyResources(this.layoutControlItem_Roll, "layoutControlItem_Roll");
            this.layoutControlItem_Roll.TextSize = new Size(113, 24);
            // 
            // layoutControlItem_Pitch
            // 
            this.layoutControlItem_Pitch.Control = this.labelControl_Pitch;
            this.layoutControlItem_Pitch.ControlAlignment = ContentAlignment.TopRight;
            this.layoutControlItem_Pitch.ImageOptions.SvgImage = Resources.ImagePitch;
            this.layoutControlItem_Pitch.Location = new Point(0, 131);
            this.layoutControlItem_Pitch.Name = "layoutControlItem_Pitch";
            this.layoutControlItem_Pitch.Size = new Size(332, 28);
            resources.ApplyResources(this.layoutControlItem_Pitch, "layoutControlItem_Pitch");
            this.layoutControlItem_Pitch.TextSize = new Size(113, 24);
            // 
            // layoutControlItem_Vibration
            // 
            this.layoutControlItem_Vibration.Control = this.labelControl_Vibration;
            this.layoutControlItem_Vibration.ControlAlignment = ContentAlignment.TopRight;
            this.layoutControlItem_Vibration.ImageOptions.SvgImage = Resources.ImageVibration;
            this.layoutControlItem_Vibration.Location = new Point(0, 296);
            this.layoutControlItem_Vibration.Name = "layoutControlItem_Vibration";
            this.layoutControlItem_Vibration.Size = new Size(332, 28);
            resources.ApplyResources(this.layoutControlItem_Vibration, "layoutControlItem_Vibration");
            this.layoutControlItem_Vibration.TextSize = new Size(113, 24);
            // 
            // layoutControlItem_Output1
            // 
            this.layoutControlItem_Output1.Control = this.labelControl_Output1;
            this.layoutControlItem_Output1.ControlAlignment = ContentAlignment.TopRight;
            this.layoutControlItem_Output1.ImageOptions.SvgImage = Resources.ImageOutput1;
            this.layoutControlItem_Output1.Location = new Point(0, 572);
            this.layoutControlItem_Output1.Name = "layoutControlItem_Output1";
            this.layoutControlItem_Output1.Size = new Size(332, 28);
            resources.ApplyResources(this.layoutControlItem_Output1, "layoutControlItem_Output1");
            this.layoutControlItem_Output1.TextSize = new Size(113, 24);
            // 
            // layoutControlItem_Output2
            // 
            this.layoutControlItem_Output2.Control = this.labelControl_Output2;
            this.layoutControlItem_Output2.ControlAlignment = ContentAlignment.TopRight;
            this.layoutControlItem_Output2.ImageOptions.SvgImage = Resources.ImageOutput2;
            this.layoutControlItem_Output2.Location = new Point(0, 600);
            this.layoutControlItem_Output2.Name = "layoutControlItem_Output2";
            this.layoutControlItem_Output2.Size = new Size(332, 28);
            resources.ApplyResources(this.layoutControlItem_Output2, "layoutControlItem_Output2");
            this.layoutControlItem_Output2.TextSize = new Size(113, 24);
            // 
            // layoutControlItem_SetZeroAngle
            // 
            this.layoutControlItem_SetZeroAngle.Control = this.button_SetZeroAngle;
            this.layoutControlItem_SetZeroAngle.ControlAlignment = ContentAlignment.MiddleRight;
            this.layoutControlItem_SetZeroAngle.Location = new Point(0, 28);
            this.layoutControlItem_SetZeroAngle.Name = "layoutControlItem_SetZeroAngle";
            this.layoutControlItem_SetZeroAngle.Size = new Size(332, 26);
            this.layoutControlItem_SetZeroAngle.TextSize = new Size(0, 0);
            this.layoutControlItem_SetZeroAngle.TextVisible = false;
            // 
            // layoutControlItem_ClearMaxVibration
            // 
            this.layoutControlItem_ClearMaxVibration.Control = this.button_ClearMaxVibration;
            this.layoutControlItem_ClearMaxVibration.ControlAlignment = ContentAlignment.MiddleRight;
            this.layoutControlItem_ClearMaxVibration.Location = new Point(0, 352);
            this.layoutControlItem_ClearMaxVibration.Name = "layoutControlItem_ClearMaxVibration";
            this.layoutControlItem_ClearMaxVibration.Size = new Size(332, 26);
            this.layoutControlItem_ClearMaxVibration.TextSize = new Size(0, 0);
            this.layoutControlItem_ClearMaxVibration.TextVisible = false;
            // 
            // layoutControlItem_MaxVibration
            // 
            this.layoutControlItem_MaxVibration.Control = this.labelControl_MaxVibration;
            this.layoutControlItem_MaxVibration.ControlAlignment = ContentAlignment.TopRight;
            this.layoutControlItem_MaxVibration.ImageOptions.SvgImage = Resources.ImageVibrationMax;
            this.layoutControlItem_MaxVibration.Location = new Point(0, 324);
            this.layoutControlItem_MaxVibration.Name = "layoutControlItem_MaxVibration";
            this.layoutControlItem_MaxVibration.Size = new Size(332, 28);
            resources.ApplyResources(this.layoutControlItem_MaxVibration, "layoutControlItem_MaxVibration");
            this.layoutControlItem_MaxVibration.TextSize = new Size(113, 24);
            // 
            // layoutControlItem_Temperature
            // 
            this.layoutControlItem_Temperature.Control = this.labelControl_Temperature;
            this.layoutControlItem_Temperature.ControlAlignment = ContentAlignment.TopRight;
            this.layoutControlItem_Temperature.ImageOptions.SvgImage = Resources.ImageTemperature;
            this.layoutControlItem_Temperature.Location = new Point(0, 212);
            this.layoutControlItem_Temperature.Name = "layoutControlItem_Temperature";
            this.layoutControlItem_Temperature.Size = new Size(332, 28);
            resources.ApplyResources(this.layoutControlItem_Temperature, "layoutControlItem_Temperature");
            this.layoutControlItem_Temperature.TextSize = new Size(113, 24);
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new Point(0, 54);
            this.emptySpaceItem1.MinSize = new Size(1, 1);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new Size(332, 49);
            this.emptySpaceItem1.SizeConstraintsType = SizeConstraintsType.Custom;
            this.emptySpaceItem1.TextSize = new Size(0, 0);
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.Location = new Point(0, 159);
            this.emptySpaceItem2.MinSize = new Size(1, 1);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new Size(332, 53);
            this.emptySpaceItem2.SizeConstraintsType = SizeConstraintsType.Custom;
            this.emptySpaceItem2.TextSize = new Size(0, 0);
            // 
            // emptySpaceItem3
            // 
            this.emptySpaceItem3.AllowHotTrack = false;
            this.emptySpaceItem3.Location = new Point(0, 240);
            this.emptySpaceItem3.MinSize = new Size(1, 1);
            this.emptySpaceItem3.Name = "emptySpaceItem3";
            this.emptySpaceItem3.Size = new Size(332, 56);
            this.emptySpaceItem3.SizeConstraintsType = SizeConstraintsType.Custom;
            this.emptySpaceItem3.TextSize = new Size(0, 0);
            // 
            // emptySpaceItem4
            // 
            this.emptySpaceItem4.AllowHotTrack = false;
            this.emptySpaceItem4.Location = new Point(0, 378);
            this.emptySpaceItem4.MinSize = new Size(1, 1);
            this.emptySpaceItem4.Name = "emptySpaceItem4";
            this.emptySpaceItem4.Size = new Size(332, 194);
            this.emptySpaceItem4.SizeConstraintsType = SizeConstraintsType.Custom;
            this.emptySpaceItem4.TextSize = new Size(0, 0);
            // 
            // TkamDiagnosticConfigControl
            // 
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.Controls.Add(this.layoutControl);
            this.Name = "TkamDiagnosticConfigControl";
            resources.ApplyResources(this, "$this");
            this.Load += this.this_Load;
            this.Resize += this.this_Resize;
            ((ISupportInitialize)this.layoutControl).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((ISupportInitialize)this.Root).EndInit();
            ((ISupportInitialize)this.layoutControlItem_Angle).EndInit();
            ((ISupportInitialize)this.layoutControlItem_Roll).EndInit();
            ((ISupportInitialize)this.layoutControlItem_Pitch).EndInit();
            ((ISupportInitialize)this.layoutControlItem_Vibration).EndInit();
            ((ISupportInitialize)this.layoutControlItem_Output1).EndInit();
            ((ISupportInitialize)this.layoutControlItem_Output2).EndInit();
            ((ISupportInitialize)this.layoutControlItem_SetZeroAngle).EndInit();
            ((ISupportInitialize)this.layoutControlItem_ClearMaxVibration).EndInit();
            ((ISupportInitialize)this.layoutControlItem_MaxVibration).EndInit();
            ((ISupportInitialize)this.layoutControlItem_Temperature).EndInit();
            ((ISupportInitialize)this.emptySpaceItem1).EndInit();
            ((ISupportInitialize)this.emptySpaceItem2).EndInit();
            ((ISupportInitialize)this.emptySpaceItem3).EndInit();
            ((ISupportInitialize)this.emptySpaceItem4).EndInit();
            this.ResumeLayout(false);
        }
    }
}
