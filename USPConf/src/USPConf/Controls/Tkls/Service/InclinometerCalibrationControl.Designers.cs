/*
 * Builds the calibration page's layout in one layout control: a tilt gauge on top, then two
 * instruction labels and two stage buttons stacked beneath it, then a bottom spacer. Texts and
 * sizes come from resources, and both buttons share one Click handler.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;

namespace USPConf.Controls.Tkls.Service
{
    internal partial class InclinometerCalibrationControl
    {
        private System.ComponentModel.IContainer components = null;
        private NoCustomizationLayoutControl layoutControl;
        private LayoutControlGroup Root;
        private VerticalTiltSensorPanel tiltSensorPanel;
        private LayoutControlItem layoutControlItem_TiltSensor;
        private SimpleButton button_CalibrationStage1;
        private EmptySpaceItem emptySpaceItem_Bottom;
        private LayoutControlItem layoutControlItem_Button1;
        private SimpleButton button_CalibrationStage3;
        private LayoutControlItem layoutControlItem_Button2;
        private LabelControl label_UserAction2;
        private LabelControl label_UserAction1;
        private LayoutControlItem layoutControlItem_UserAction2;
        private LayoutControlItem layoutControlItem_UserAction1;

        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(InclinometerCalibrationControl));
            this.layoutControl = new NoCustomizationLayoutControl();
            this.label_UserAction2 = new DevExpress.XtraEditors.LabelControl();
            this.label_UserAction1 = new DevExpress.XtraEditors.LabelControl();
            this.button_CalibrationStage3 = new DevExpress.XtraEditors.SimpleButton();
            this.button_CalibrationStage1 = new DevExpress.XtraEditors.SimpleButton();
            this.tiltSensorPanel = new VerticalTiltSensorPanel();
            this.Root = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem_TiltSensor = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem_UserAction2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem_UserAction1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem_Bottom = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem_Button1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem_Button2 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_TiltSensor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_UserAction2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_UserAction1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem_Bottom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_Button1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_Button2)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl
            // 
            this.layoutControl.Controls.Add(this.label_UserAction2);
            this.layoutControl.Controls.Add(this.label_UserAction1);
            this.layoutControl.Controls.Add(this.button_CalibrationStage3);
            this.layoutControl.Controls.Add(this.button_CalibrationStage1);
            this.layoutControl.Controls.Add(this.tiltSensorPanel);
            resources.ApplyResources(this.layoutControl, "layoutControl");
            this.layoutControl.Name = "layoutControl";
            this.layoutControl.Root = this.Root;
            // 
            // label_UserAction2
            // 
            this.label_UserAction2.Appearance.Options.UseTextOptions = true;
            this.label_UserAction2.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.label_UserAction2.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.label_UserAction2.StyleController = this.layoutControl;
            resources.ApplyResources(this.label_UserAction2, "label_UserAction2");
            this.label_UserAction2.Name = "label_UserAction2";
            // 
            // label_UserAction1
            // 
            this.label_UserAction1.Appearance.Options.UseTextOptions = true;
            this.label_UserAction1.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.label_UserAction1.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.label_UserAction1.StyleController = this.layoutControl;
            resources.ApplyResources(this.label_UserAction1, "label_UserAction1");
            this.label_UserAction1.Name = "label_UserAction1";
            // 
            // button_CalibrationStage3
            // 
            this.button_CalibrationStage3.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.button_CalibrationStage3, "button_CalibrationStage3");
            this.button_CalibrationStage3.Name = "button_CalibrationStage3";
            this.button_CalibrationStage3.StyleController = this.layoutControl;
            this.button_CalibrationStage3.Click += new System.EventHandler(this.button_Click);
            // 
            // button_CalibrationStage1
            // 
            this.button_CalibrationStage1.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.button_CalibrationStage1, "button_CalibrationStage1");
            this.button_CalibrationStage1.Name = "button_CalibrationStage1";
            this.button_CalibrationStage1.StyleController = this.layoutControl;
            this.button_CalibrationStage1.Click += new System.EventHandler(this.button_Click);
            // 
            // tiltSensorPanel
            // 
            this.tiltSensorPanel.Axis = USPConf.Controls.Sensors.TiltSensorControl.TiltSensorAxis.Pitch;
            this.tiltSensorPanel.BarSegments = 5F;
            this.tiltSensorPanel.BarSegmentsMinValue = 12;
            this.tiltSensorPanel.BarSegmentsRange = 180D;
            resources.ApplyResources(this.tiltSensorPanel, "tiltSensorPanel");
            this.tiltSensorPanel.Name = "tiltSensorPanel";
            this.tiltSensorPanel.Value = USPConf.Controls.Sensors.TiltSensorControl.TiltSensorAxis.NegativeRoll;
            this.tiltSensorPanel.ValuesFontDelta = 2;
            // 
            // Root
            // 
            this.Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.Root.GroupBordersVisible = false;
            this.Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem_TiltSensor,
            this.layoutControlItem_UserAction2,
            this.layoutControlItem_UserAction1,
            this.emptySpaceItem_Bottom,
            this.layoutControlItem_Button1,
            this.layoutControlItem_Button2});
            this.Root.Name = "Root";
            this.Root.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.Root.Size = new System.Drawing.Size(600, 614);
            this.Root.TextVisible = false;
            // 
            // layoutControlItem_TiltSensor
            // 
            this.layoutControlItem_TiltSensor.Control = this.tiltSensorPanel;
            this.layoutControlItem_TiltSensor.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem_TiltSensor.Name = "layoutControlItem_TiltSensor";
            this.layoutControlItem_TiltSensor.Size = new System.Drawing.Size(600, 388);
            this.layoutControlItem_TiltSensor.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem_TiltSensor.TextVisible = false;
            // 
            // layoutControlItem_UserAction2
            // 
            this.layoutControlItem_UserAction2.Control = this.label_UserAction2;
            this.layoutControlItem_UserAction2.Location = new System.Drawing.Point(0, 454);
            this.layoutControlItem_UserAction2.Name = "layoutControlItem_UserAction2";
            this.layoutControlItem_UserAction2.Size = new System.Drawing.Size(600, 50);
            resources.ApplyResources(this.layoutControlItem_UserAction2, "layoutControlItem_UserAction2");
            this.layoutControlItem_UserAction2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem_UserAction2.TextVisible = false;
            // 
            // layoutControlItem_UserAction1
            // 
            this.layoutControlItem_UserAction1.Control = this.label_UserAction1;
            this.layoutControlItem_UserAction1.Location = new System.Drawing.Point(0, 388);
            this.layoutControlItem_UserAction1.Name = "layoutControlItem_UserAction1";
            this.layoutControlItem_UserAction1.Size = new System.Drawing.Size(600, 66);
            resources.ApplyResources(this.layoutControlItem_UserAction1, "layoutControlItem_UserAction1");
            this.layoutControlItem_UserAction1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem_UserAction1.TextVisible = false;
            // 
            // emptySpaceItem_Bottom
            // 
            this.emptySpaceItem_Bottom.AllowHotTrack = false;
            this.emptySpaceItem_Bottom.Location = new System.Drawing.Point(0, 556);
            this.emptySpaceItem_Bottom.MinSize = new System.Drawing.Size(1, 1);
            this.emptySpaceItem_Bottom.Name = "emptySpaceItem_Bottom";
            this.emptySpaceItem_Bottom.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.emptySpaceItem_Bottom.Size = new System.Drawing.Size(600, 58);
            this.emptySpaceItem_Bottom.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.SupportHorzAlignment;
            this.emptySpaceItem_Bottom.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem_Button1
            // 
            this.layoutControlItem_Button1.Control = this.button_CalibrationStage1;
            resources.ApplyResources(this.layoutControlItem_Button1, "layoutControlItem_Button1");
            this.layoutControlItem_Button1.Location = new System.Drawing.Point(0, 504);
            this.layoutControlItem_Button1.Name = "layoutControlItem_Button1";
            this.layoutControlItem_Button1.Size = new System.Drawing.Size(600, 26);
            this.layoutControlItem_Button1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem_Button1.TextVisible = false;
            // 
            // layoutControlItem_Button2
            // 
            this.layoutControlItem_Button2.Control = this.button_CalibrationStage3;
            resources.ApplyResources(this.layoutControlItem_Button2, "layoutControlItem_Button2");
            this.layoutControlItem_Button2.Location = new System.Drawing.Point(0, 530);
            this.layoutControlItem_Button2.Name = "layoutControlItem_Button2";
            this.layoutControlItem_Button2.Size = new System.Drawing.Size(600, 26);
            this.layoutControlItem_Button2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem_Button2.TextVisible = false;
            // 
            // InclinometerCalibrationControl
            // 
            this.Controls.Add(this.layoutControl);
            this.Name = "InclinometerCalibrationControl";
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_TiltSensor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_UserAction2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_UserAction1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem_Bottom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_Button1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_Button2)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
