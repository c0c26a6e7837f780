partial class TiltSensorTestControl {
    private System.ComponentModel.IContainer components = null;
    protected override void Dispose(bool disposing) {
        if (disposing && (components != null)) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Component Designer generated code

    private void InitializeComponent() {
        this.trackBarControl_Pitch = new DevExpress.XtraEditors.TrackBarControl();
        this.trackBarControl_Roll = new DevExpress.XtraEditors.TrackBarControl();
        this.trackBarControl_Circles = new DevExpress.XtraEditors.TrackBarControl();
        this.trackBarControl_Exaggregation = new DevExpress.XtraEditors.TrackBarControl();
        this.tiltSensorControl = new TiltSensorControl2();
        ((System.ComponentModel.ISupportInitialize)(this.trackBarControl_Pitch)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.trackBarControl_Pitch.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.trackBarControl_Roll)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.trackBarControl_Roll.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.trackBarControl_Circles)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.trackBarControl_Circles.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.trackBarControl_Exaggregation)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.trackBarControl_Exaggregation.Properties)).BeginInit();
        this.SuspendLayout();
        // 
        // trackBarControl_Pitch
        // 
        this.trackBarControl_Pitch.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.trackBarControl_Pitch.Location = new System.Drawing.Point(245, 3);
        this.trackBarControl_Pitch.Name = "trackBarControl_Pitch";
        this.trackBarControl_Pitch.Properties.AutoSize = false;
        this.trackBarControl_Pitch.Properties.LabelAppearance.Options.UseTextOptions = true;
        this.trackBarControl_Pitch.Properties.LabelAppearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        this.trackBarControl_Pitch.Properties.Maximum = 90;
        this.trackBarControl_Pitch.Properties.Minimum = -90;
        this.trackBarControl_Pitch.Properties.Orientation = System.Windows.Forms.Orientation.Vertical;
        this.trackBarControl_Pitch.Properties.TickFrequency = 5;
        this.trackBarControl_Pitch.Size = new System.Drawing.Size(37, 236);
        this.trackBarControl_Pitch.TabIndex = 8;
        this.trackBarControl_Pitch.Value = 0;
        this.trackBarControl_Pitch.EditValueChanged += this.trackBarControlPitch_EditValueChanged;
        // 
        // trackBarControl_Roll
        // 
        this.trackBarControl_Roll.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
        this.trackBarControl_Roll.Location = new System.Drawing.Point(3, 245);
        this.trackBarControl_Roll.Name = "trackBarControl_Roll";
        this.trackBarControl_Roll.Properties.AutoSize = false;
        this.trackBarControl_Roll.Properties.LabelAppearance.Options.UseTextOptions = true;
        this.trackBarControl_Roll.Properties.LabelAppearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        this.trackBarControl_Roll.Properties.Maximum = 90;
        this.trackBarControl_Roll.Properties.Minimum = -90;
        this.trackBarControl_Roll.Properties.TickFrequency = 5;
        this.trackBarControl_Roll.Size = new System.Drawing.Size(236, 37);
        this.trackBarControl_Roll.TabIndex = 7;
        this.trackBarControl_Roll.Value = 0;
        this.trackBarControl_Roll.EditValueChanged += this.trackBarControlRoll_EditValueChanged;
        // 
        // trackBarControl_Circles
        // 
        this.trackBarControl_Circles.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.trackBarControl_Circles.EditValue = 4;
        this.trackBarControl_Circles.Location = new System.Drawing.Point(288, 3);
        this.trackBarControl_Circles.Name = "trackBarControl_Circles";
        this.trackBarControl_Circles.Properties.AutoSize = false;
        this.trackBarControl_Circles.Properties.LabelAppearance.Options.UseTextOptions = true;
        this.trackBarControl_Circles.Properties.LabelAppearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        this.trackBarControl_Circles.Properties.Maximum = 30;
        this.trackBarControl_Circles.Properties.Minimum = 1;
        this.trackBarControl_Circles.Properties.Orientation = System.Windows.Forms.Orientation.Vertical;
        this.trackBarControl_Circles.Size = new System.Drawing.Size(37, 236);
        this.trackBarControl_Circles.TabIndex = 8;
        this.trackBarControl_Circles.Value = 4;
        this.trackBarControl_Circles.EditValueChanged += this.trackBarControlCircles_EditValueChanged;
        // 
        // trackBarControl_Exaggregation
        // 
        this.trackBarControl_Exaggregation.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.trackBarControl_Exaggregation.EditValue = 1;
        this.trackBarControl_Exaggregation.Location = new System.Drawing.Point(331, 3);
        this.trackBarControl_Exaggregation.Name = "trackBarControl_Exaggregation";
        this.trackBarControl_Exaggregation.Properties.AutoSize = false;
        this.trackBarControl_Exaggregation.Properties.LabelAppearance.Options.UseTextOptions = true;
        this.trackBarControl_Exaggregation.Properties.LabelAppearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        this.trackBarControl_Exaggregation.Properties.Maximum = 50;
        this.trackBarControl_Exaggregation.Properties.Minimum = -99;
        this.trackBarControl_Exaggregation.Properties.Orientation = System.Windows.Forms.Orientation.Vertical;
        this.trackBarControl_Exaggregation.Properties.TickFrequency = 5;
        this.trackBarControl_Exaggregation.Size = new System.Drawing.Size(37, 236);
        this.trackBarControl_Exaggregation.TabIndex = 8;
        this.trackBarControl_Exaggregation.Value = 1;
        this.trackBarControl_Exaggregation.EditValueChanged += this.trackBarControlExaggregation_EditValueChanged;
        // 
        // tiltSensorControl
        // 
        this.tiltSensorControl.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
        | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
        this.tiltSensorControl.Location = new System.Drawing.Point(3, 3);
        this.tiltSensorControl.Name = "tiltSensorControl";
        this.tiltSensorControl.Size = new System.Drawing.Size(236, 236);
        this.tiltSensorControl.TabIndex = 6;
        this.tiltSensorControl.SecondaryAxis2 = USPConf.Controls.Sensors.TiltSensorControl.TiltSensorAxis.NegativePitch;
        this.tiltSensorControl.RotationAngle = 0D;
        this.tiltSensorControl.AngleY = 0F;
        this.tiltSensorControl.AngleX = 0F;
        // 
        // TiltSensorTestControl
        // 
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
        this.Controls.Add(this.trackBarControl_Exaggregation);
        this.Controls.Add(this.trackBarControl_Circles);
        this.Controls.Add(this.trackBarControl_Pitch);
        this.Controls.Add(this.trackBarControl_Roll);
        this.Controls.Add(this.tiltSensorControl);
        this.Name = "TiltSensorControlTest";
        this.Size = new System.Drawing.Size(373, 285);
        ((System.ComponentModel.ISupportInitialize)(this.trackBarControl_Pitch.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.trackBarControl_Pitch)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.trackBarControl_Roll.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.trackBarControl_Roll)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.trackBarControl_Circles.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.trackBarControl_Circles)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.trackBarControl_Exaggregation.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.trackBarControl_Exaggregation)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();

    }

    #endregion

    private TiltSensorControl2 tiltSensorControl;
    private DevExpress.XtraEditors.TrackBarControl trackBarControl_Pitch;
    private DevExpress.XtraEditors.TrackBarControl trackBarControl_Roll;
    private DevExpress.XtraEditors.TrackBarControl trackBarControl_Circles;
    private DevExpress.XtraEditors.TrackBarControl trackBarControl_Exaggregation;
}
