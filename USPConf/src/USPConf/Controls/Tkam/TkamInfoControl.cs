/*
 * Shows a TKAM sensor's vibration reading and the on/off state of its two outputs, on top of the
 * indicators the base control already lays out, plus an error label tied to the same sensor.
 * Setting SensorInfo stores the typed sensor and hands it to both the error label and the base
 * class. UpdateValues fills the labels from that sensor, or with an empty placeholder when none is
 * set. For width sizing, CalcMaxIndicationsWidth measures the labels filled with sample values,
 * and SetMaxIndicationsWidth then uses the chosen width as each label's minimum.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraLayout;
using USPConf.Sensors;

namespace USPConf.Controls.Tkam
{
    public class TkamInfoControl : InfoControlBase
    {
        #region Fields

        /// <summary>
        /// Typed copy of the sensor given to the base class. Null means no sensor, and UpdateValues
        /// then shows placeholder text.
        /// </summary>
        private ITkamSensorInfo _sensorInfo;

        #endregion

        #region Properties

        /// <summary>
        /// Информация о ТКАМ.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ITkamSensorInfo SensorInfo
        {
            get { return _sensorInfo; }
            set
            {
                // Stored before the base setter runs, so anything that setter triggers through the
                // overridden UpdateValues already reads the new sensor.
                _sensorInfo = value;
                labelControl_Error.Sensor = _sensorInfo;
                base.SensorBaseInfo = _sensorInfo;
            }
        }

        /// <inheritdoc />
        [Obsolete("Используй более частное свойство", true)]
        public override ISensorBaseInfo SensorBaseInfo
        {
            get { return base.SensorBaseInfo; }
            // Setting the base property directly would leave _sensorInfo and the error label
            // stale, so the Obsolete attribute turns any use into a compile error.
            set { base.SensorBaseInfo = value; }
        }

        /// <inheritdoc />
        public override int ValuesFontDelta
        {
            get { return base.ValuesFontDelta; }
            set
            {
                // The base applies the delta to its own indicators; the four labels added here
                // need it set one by one.
                base.ValuesFontDelta = value;
                labelControl_Vibration.Appearance.FontSizeDelta = value;
                labelControl_Output1.Appearance.FontSizeDelta = value;
                labelControl_Output2.Appearance.FontSizeDelta = value;
                labelControl_Error.Appearance.FontSizeDelta = value;
            }
        }

        #endregion

        #region Constructors

        public TkamInfoControl()
        {
            InitializeComponent();
        }

        #endregion

        #region Override

        /// <inheritdoc />
        protected override int CalcMaxIndicationsWidth()
        {
            int result = base.CalcMaxIndicationsWidth();
            // Fills the labels with a sample vibration of 1999 and both outputs off so their
            // widths can be measured. These texts stay on screen until UpdateValues next runs.
            SetDetails(1999, false, false);
            // The error label is not measured, so its width never affects the shared indication
            // width.
            result = Math.Max(result, labelControl_Vibration.Width);
            result = Math.Max(result, labelControl_Output1.Width);
            result = Math.Max(result, labelControl_Output2.Width);
            return result;
        }

        /// <inheritdoc />
        protected override void SetMaxIndicationsWidth(int maxIndicationsWidth)
        {
            base.SetMaxIndicationsWidth(maxIndicationsWidth);
            // A height of 0 sets only a minimum width and leaves the height free.
            var size = new Size(maxIndicationsWidth, 0);
            labelControl_Vibration.MinimumSize = size;
            labelControl_Output1.MinimumSize = size;
            labelControl_Output2.MinimumSize = size;
        }

        /// <inheritdoc />
        protected override void UpdateValues()
        {
            base.UpdateValues();
            var info = SensorInfo;
            if (info == null)
            {
                // Without a sensor every detail label shows the empty-value text, so no reading
                // from an earlier sensor is left behind.
                labelControl_Vibration.Text = Properties.Resources.ValueEmpty;
                labelControl_Output1.Text = Properties.Resources.ValueEmpty;
                labelControl_Output2.Text = Properties.Resources.ValueEmpty;
            }
            else
                SetDetails(info.Vibration, info.Output1, info.Output2);
        }

        /// <summary>
        /// Задать подробную информацию.
        /// </summary>
        /// <param name="vibration">Вибрация.</param>
        /// <param name="output1">Состояние выхода 1.</param>
        /// <param name="output2">Состояние выхода 2.</param>
        private void SetDetails(int vibration, bool output1, bool output2)
        {
            // The resource format string gets the raw vibration integer as argument 0.
            labelControl_Vibration.Text = string.Format(Properties.Resources.ValueFormatVibration, vibration);
            labelControl_Output1.Text = output1
                ? Properties.Resources.ValueOutputOn
                : Properties.Resources.ValueOutputOff;
            labelControl_Output2.Text = output2
                ? Properties.Resources.ValueOutputOn
                : Properties.Resources.ValueOutputOff;
        }

        /// <inheritdoc />
        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on an explicit dispose, not from a finalizer. The
            // null check covers the case where the container was never assigned.
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.LabelControl labelControl_Vibration;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem_Vibration;
        private DevExpress.XtraEditors.LabelControl labelControl_Output1;
        private LayoutControlItem layoutControlItem_Output1;
        private DevExpress.XtraEditors.LabelControl labelControl_Output2;
        private LayoutControlItem layoutControlItem_Output2;
        /// <summary>
        /// Receives the sensor from the SensorInfo setter rather than from the designer, which
        /// leaves it null.
        /// </summary>
        private TkarSensorLabel labelControl_Error;
        private LayoutControlItem layoutControlItem_Error;


        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelControl_Vibration = new DevExpress.XtraEditors.LabelControl();
            this.layoutControlItem_Vibration = new DevExpress.XtraLayout.LayoutControlItem();
            this.labelControl_Output1 = new DevExpress.XtraEditors.LabelControl();
            this.layoutControlItem_Output1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.labelControl_Output2 = new DevExpress.XtraEditors.LabelControl();
            this.layoutControlItem_Output2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.labelControl_Error = new TkarSensorLabel();
            this.layoutControlItem_Error = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_Temperature)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_Battery)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_Signal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_Vibration)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_Output1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_Output2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_Error)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl
            // 
            this.layoutControl.AllowCustomization = false;
            this.layoutControl.Controls.Add(this.labelControl_Error);
            this.layoutControl.Controls.Add(this.labelControl_Vibration);
            this.layoutControl.Controls.Add(this.labelControl_Output1);
            this.layoutControl.Controls.Add(this.labelControl_Output2);
            this.layoutControl.OptionsView.UseDefaultDragAndDropRendering = false;
            this.layoutControl.Controls.SetChildIndex(this.labelControl_Output2, 0);
            this.layoutControl.Controls.SetChildIndex(this.labelControl_Output1, 0);
            this.layoutControl.Controls.SetChildIndex(this.labelControl_Vibration, 0);
            this.layoutControl.Controls.SetChildIndex(this.labelControl_Error, 0);
            this.layoutControl.Size = new System.Drawing.Size(797, 52);
            // 
            // Root
            // 
            this.Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem_Vibration,
            this.layoutControlItem_Output1,
            this.layoutControlItem_Output2,
            this.layoutControlItem_Error});
            this.Root.Size = new System.Drawing.Size(797, 52);
            // 
            // emptySpaceItem
            // 
            this.emptySpaceItem.Location = new System.Drawing.Point(363, 0);
            this.emptySpaceItem.Size = new System.Drawing.Size(404, 32);
            // 
            // layoutControlItem_Temperature
            // 
            this.layoutControlItem_Temperature.Size = new System.Drawing.Size(88, 32);
            // 
            // layoutControlItem_Battery
            // 
            this.layoutControlItem_Battery.Location = new System.Drawing.Point(88, 0);
            this.layoutControlItem_Battery.Size = new System.Drawing.Size(88, 32);
            // 
            // layoutControlItem_Signal
            // 
            this.layoutControlItem_Signal.Location = new System.Drawing.Point(176, 0);
            this.layoutControlItem_Signal.Size = new System.Drawing.Size(88, 32);
            // 
            // labelControl_Vibration
            // 
            this.labelControl_Vibration.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.labelControl_Vibration.ImageOptions.SvgImage = global::USPConf.Properties.Resources.ImageVibration;
            this.labelControl_Vibration.Location = new System.Drawing.Point(276, 12);
            this.labelControl_Vibration.Name = "labelControl_Vibration";
            this.labelControl_Vibration.Size = new System.Drawing.Size(29, 28);
            this.labelControl_Vibration.StyleController = this.layoutControl;
            this.labelControl_Vibration.TabIndex = 5;
            // 
            // layoutControlItem_Vibration
            // 
            this.layoutControlItem_Vibration.Control = this.labelControl_Vibration;
            this.layoutControlItem_Vibration.ControlAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.layoutControlItem_Vibration.FillControlToClientArea = false;
            this.layoutControlItem_Vibration.Location = new System.Drawing.Point(264, 0);
            this.layoutControlItem_Vibration.Name = "layoutControlItem_Vibration";
            this.layoutControlItem_Vibration.Size = new System.Drawing.Size(33, 32);
            this.layoutControlItem_Vibration.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem_Vibration.TextVisible = false;
            this.layoutControlItem_Vibration.TrimClientAreaToControl = false;
            // 
            // labelControl_Output1
            // 
            this.labelControl_Output1.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.labelControl_Output1.ImageOptions.SvgImage = global::USPConf.Properties.Resources.ImageOutput1;
            this.labelControl_Output1.Location = new System.Drawing.Point(309, 12);
            this.labelControl_Output1.Name = "labelControl_Output1";
            this.labelControl_Output1.Size = new System.Drawing.Size(29, 28);
            this.labelControl_Output1.StyleController = this.layoutControl;
            this.labelControl_Output1.TabIndex = 5;
            // 
            // layoutControlItem_Output1
            // 
            this.layoutControlItem_Output1.Control = this.labelControl_Output1;
            this.layoutControlItem_Output1.ControlAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.layoutControlItem_Output1.CustomizationFormText = "layoutControlItem_Vibration";
            this.layoutControlItem_Output1.Location = new System.Drawing.Point(297, 0);
            this.layoutControlItem_Output1.Name = "layoutControlItem_Output1";
            this.layoutControlItem_Output1.Size = new System.Drawing.Size(33, 32);
            this.layoutControlItem_Output1.Text = "layoutControlItem_Vibration";
            this.layoutControlItem_Output1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem_Output1.TextVisible = false;
            this.layoutControlItem_Output1.TrimClientAreaToControl = false;
            // 
            // labelControl_Output2
            // 
            this.labelControl_Output2.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.labelControl_Output2.ImageOptions.SvgImage = global::USPConf.Properties.Resources.ImageOutput2;
            this.labelControl_Output2.Location = new System.Drawing.Point(342, 12);
            this.labelControl_Output2.Name = "labelControl_Output2";
            this.labelControl_Output2.Size = new System.Drawing.Size(29, 28);
            this.labelControl_Output2.StyleController = this.layoutControl;
            this.labelControl_Output2.TabIndex = 5;
            // 
            // layoutControlItem_Output2
            // 
            this.layoutControlItem_Output2.Control = this.labelControl_Output2;
            this.layoutControlItem_Output2.ControlAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.layoutControlItem_Output2.CustomizationFormText = "layoutControlItem_Vibration";
            this.layoutControlItem_Output2.Location = new System.Drawing.Point(330, 0);
            this.layoutControlItem_Output2.Name = "layoutControlItem_Output2";
            this.layoutControlItem_Output2.Size = new System.Drawing.Size(33, 32);
            this.layoutControlItem_Output2.Text = "layoutControlItem_Vibration";
            this.layoutControlItem_Output2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem_Output2.TextVisible = false;
            this.layoutControlItem_Output2.TrimClientAreaToControl = false;
            // 
            // labelControl_Error
            // 
            this.labelControl_Error.Appearance.FontStyleDelta = System.Drawing.FontStyle.Bold;
            this.labelControl_Error.Appearance.Options.UseFont = true;
            this.labelControl_Error.HideText = true;
            this.labelControl_Error.Location = new System.Drawing.Point(779, 18);
            this.labelControl_Error.Name = "labelControl_Error";
            this.labelControl_Error.Sensor = null;
            this.labelControl_Error.Size = new System.Drawing.Size(6, 16);
            this.labelControl_Error.StyleController = this.layoutControl;
            this.labelControl_Error.TabIndex = 6;
            this.labelControl_Error.Text = "-";
            // 
            // layoutControlItem_Error
            // 
            this.layoutControlItem_Error.Control = this.labelControl_Error;
            this.layoutControlItem_Error.ControlAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.layoutControlItem_Error.Location = new System.Drawing.Point(767, 0);
            this.layoutControlItem_Error.Name = "layoutControlItem_Error";
            this.layoutControlItem_Error.Size = new System.Drawing.Size(10, 32);
            this.layoutControlItem_Error.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem_Error.TextVisible = false;
            this.layoutControlItem_Error.TrimClientAreaToControl = false;
            // 
            // TkamInfoControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Name = "TkamInfoControl";
            this.Size = new System.Drawing.Size(797, 52);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            this.layoutControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_Temperature)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_Battery)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_Signal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_Vibration)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_Output1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_Output2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_Error)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
