/*
 * Extends the tilt sensor panel with an angle readout: a label in the values layout shows the
 * angle sensor's value in a row above the roll and pitch rows. Assigning AngleSensor also hands
 * the same object to the base Sensor, and each UpdateValues pass fills the angle text after the
 * base values.
 */
using System.ComponentModel;
using System.Windows.Forms;
using USPConf.Sensors;
using USPConf.Properties;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DevExpress.Utils.Svg;

namespace USPConf.Controls.Sensors
{
    class AngleTiltSensorPanelBase : TiltSensorPanelBase
    {
        #region Fields

        /// <summary>
        /// Kept typed as IAngleTiltSensor because the base Sensor cannot give the Angle reading;
        /// null shows the empty placeholder.
        /// </summary>
        IAngleTiltSensor sensorService;

        private IContainer components = null;

        private LabelControl labelControl_Angle;
        protected LayoutControlItem angleItem;

        #endregion Fields

        #region Properties

        /// <summary>
        /// Датчик угла.
        /// </summary>
        public IAngleTiltSensor AngleSensor
        {
            get => sensorService;
            set
            {
                sensorService = value;

                // Setting only the field would leave the base readouts on the previous sensor.
                Sensor = sensorService;
            }
        }

        public override int ValuesFontDelta
        {
            get => base.ValuesFontDelta;
            set
            {
                base.ValuesFontDelta = value;

                // The angle label and its caption take the same delta as the base values, so the
                // added row matches the others.
                labelControl_Angle.Appearance.FontSizeDelta = value;
                angleItem.AppearanceItemCaption.FontSizeDelta = value;
            }
        }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Конструктор
        /// </summary>
        public AngleTiltSensorPanelBase()
        {
            InitializeComponent();
        }

        #endregion Constructors

        #region Methods

        protected override void UpdateValues()
        {
            base.UpdateValues();

            // Null sensor shows the empty placeholder; otherwise Angle is formatted with the
            // degree format resource.
            if (sensorService == null)
            {
                labelControl_Angle.Text = Resources.ValueEmpty;
            }
            else
            {
                labelControl_Angle.Text = string.Format(Resources.ValueFormatDegreeDecimal, sensorService.Angle);
            }
        }

        protected override void ApplyLabelStyles()
        {
            base.ApplyLabelStyles();

            var tmpControl = new[] { labelControl_Angle };

            // Adds the angle label to the base label sizing so it is measured like the others.
            InitLabelsSizes(tmpControl);
        }

        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit dispose; the false path goes straight to
            // base.
            switch (disposing ? 1 : 0)
            {
                case 1:
                    if (components != null)
                        components.Dispose();
                    break;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Puts angleItem at y 0 with height 38, moving Roll to y 38 and Pitch to y 76; the
        /// BeginInit/EndInit and Suspend/Resume pairs hold layout until every change is set.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AngleTiltSensorPanelBase));
            this.labelControl_Angle = new DevExpress.XtraEditors.LabelControl();
            this.angleItem = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.RollItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PitchItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ValuesLayout)).BeginInit();
            this.ValuesLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ValuesGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ValuesInternalGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ValuesItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutControl)).BeginInit();
            this.LayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.InternalGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TiltLevelItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.angleItem)).BeginInit();
            this.SuspendLayout();
            // 
            // RollItem
            // 
            this.RollItem.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("layoutControlItem_Roll.ImageOptions.SvgImage")));
            this.RollItem.ImageOptions.SvgImageSize = new System.Drawing.Size(24, 24);
            this.RollItem.Location = new System.Drawing.Point(0, 38);
            this.RollItem.Size = new System.Drawing.Size(107, 38);
            // 
            // PitchItem
            // 
            this.PitchItem.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("layoutControlItem_Pitch.ImageOptions.SvgImage")));
            this.PitchItem.ImageOptions.SvgImageSize = new System.Drawing.Size(24, 24);
            this.PitchItem.Location = new System.Drawing.Point(0, 76);
            this.PitchItem.Size = new System.Drawing.Size(107, 80);
            // 
            // ValuesLayout
            // 
            this.ValuesLayout.AllowCustomization = false;
            this.ValuesLayout.Controls.Add(this.labelControl_Angle);
            resources.ApplyResources(this.ValuesLayout, "layoutControl_Values");
            this.ValuesLayout.OptionsView.UseDefaultDragAndDropRendering = false;
            this.ValuesLayout.Controls.SetChildIndex(this.labelControl_Angle, 0);
            // 
            // ValuesGroup
            // 
            this.ValuesGroup.Size = new System.Drawing.Size(107, 156);
            // 
            // ValuesInternalGroup
            // 
            this.ValuesInternalGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
                this.angleItem});
            this.ValuesInternalGroup.Size = new System.Drawing.Size(107, 156);
            // 
            // ValuesItem
            // 
            this.ValuesItem.Location = new System.Drawing.Point(89, 0);
            this.ValuesItem.MaxSize = new System.Drawing.Size(111, 0);
            this.ValuesItem.MinSize = new System.Drawing.Size(81, 44);
            this.ValuesItem.Size = new System.Drawing.Size(111, 160);
            // 
            // LayoutControl
            // 
            this.LayoutControl.AllowCustomization = false;
            this.LayoutControl.OptionsView.UseDefaultDragAndDropRendering = false;
            resources.ApplyResources(this.LayoutControl, "layoutControl");
            this.LayoutControl.Controls.SetChildIndex(this.ValuesLayout, 0);
            // 
            // InternalGroup
            // 
            this.InternalGroup.Size = new System.Drawing.Size(200, 160);
            // 
            // TiltLevelItem
            // 
            this.TiltLevelItem.Size = new System.Drawing.Size(89, 160);
            // 
            // labelControl_Angle
            // 
            this.labelControl_Angle.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("labelControl_Angle.Appearance.FontStyleDelta")));
            this.labelControl_Angle.Appearance.Options.UseFont = true;
            this.labelControl_Angle.Appearance.Options.UseTextOptions = true;
            this.labelControl_Angle.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(this.labelControl_Angle, "labelControl_Angle");
            this.labelControl_Angle.Name = "labelControl_Angle";
            this.labelControl_Angle.StyleController = this.ValuesLayout;
            // 
            // angleItem
            // 
            this.angleItem.Control = this.labelControl_Angle;
            this.angleItem.ControlAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.angleItem.ImageOptions.SvgImage = USPConf.Properties.Resources.ImageAngle;
            this.angleItem.Location = new System.Drawing.Point(0, 0);
            this.angleItem.Name = "layoutControlItem_Angle";
            this.angleItem.Size = new System.Drawing.Size(107, 38);
            this.angleItem.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 10, 0);
            resources.ApplyResources(this.angleItem, "layoutControlItem_Angle");
            this.angleItem.TextSize = new System.Drawing.Size(73, 24);
            // 
            // AngleTiltSensorPanelBase
            // 
            this.Name = "AngleTiltSensorPanelBase";
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.RollItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PitchItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ValuesLayout)).EndInit();
            this.ValuesLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ValuesGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ValuesInternalGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ValuesItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutControl)).EndInit();
            this.LayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.InternalGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TiltLevelItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.angleItem)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion Methods
    }
}
