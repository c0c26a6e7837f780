namespace USPConf.Controls.Tkam.Configuration.OutputConfig.Editors
{
    partial class DipperTkamOutputEditor
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DipperTkamOutputEditor));
            this.lookUpEdit_ActiveLevel = new DevExpress.XtraEditors.LookUpEdit();
            this.layoutControl = new USPConf.Controls.NoCustomizationLayoutControl();
            this.layoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem_ActiveLevel = new DevExpress.XtraLayout.LayoutControlItem();
            this.spinEdit_Threshold = new DevExpress.XtraEditors.SpinEdit();
            this.layoutControlItem_Threshold = new DevExpress.XtraLayout.LayoutControlItem();
            this.spinEdit_Voltage = new DevExpress.XtraEditors.SpinEdit();
            this.layoutControlItem_Voltage = new DevExpress.XtraLayout.LayoutControlItem();
            this.timeSpanEdit_DelayOn = new DevExpress.XtraEditors.TimeSpanEdit();
            this.layoutControlItem_DelayOn = new DevExpress.XtraLayout.LayoutControlItem();
            this.timeSpanEdit_DelayOff = new DevExpress.XtraEditors.TimeSpanEdit();
            this.layoutControlItem_DelayOff = new DevExpress.XtraLayout.LayoutControlItem();
            this.labelControl_Delta = new DevExpress.XtraEditors.LabelControl();
            this.layoutControlItem_Delta = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit_ActiveLevel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_Threshold.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_Voltage.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeSpanEdit_DelayOn.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeSpanEdit_DelayOff.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_ActiveLevel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_Threshold)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_Voltage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_DelayOn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_DelayOff)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_Delta)).BeginInit();
            this.SuspendLayout();
            //
            // lookUpEdit_ActiveLevel
            //
            resources.ApplyResources(this.lookUpEdit_ActiveLevel, "lookUpEdit_ActiveLevel");
            this.lookUpEdit_ActiveLevel.Name = "lookUpEdit_ActiveLevel";
            this.lookUpEdit_ActiveLevel.Properties.Appearance.Options.UseTextOptions = true;
            this.lookUpEdit_ActiveLevel.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lookUpEdit_ActiveLevel.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEdit_ActiveLevel.Properties.Buttons"))))});
            this.lookUpEdit_ActiveLevel.StyleController = this.layoutControl;
            //
            // layoutControl
            //
            this.layoutControl.Controls.Add(this.labelControl_Delta);
            this.layoutControl.Controls.Add(this.timeSpanEdit_DelayOff);
            this.layoutControl.Controls.Add(this.timeSpanEdit_DelayOn);
            this.layoutControl.Controls.Add(this.spinEdit_Voltage);
            this.layoutControl.Controls.Add(this.spinEdit_Threshold);
            this.layoutControl.Controls.Add(this.lookUpEdit_ActiveLevel);
            resources.ApplyResources(this.layoutControl, "layoutControl");
            this.layoutControl.Name = "layoutControl";
            this.layoutControl.Root = this.layoutControlGroup;
            //
            // layoutControlGroup
            //
            this.layoutControlGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup.GroupBordersVisible = false;
            this.layoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem_ActiveLevel,
            this.layoutControlItem_Threshold,
            this.layoutControlItem_Voltage,
            this.layoutControlItem_DelayOn,
            this.layoutControlItem_DelayOff,
            this.layoutControlItem_Delta});
            this.layoutControlGroup.Name = "Root";
            this.layoutControlGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup.Size = new System.Drawing.Size(409, 234);
            this.layoutControlGroup.TextVisible = false;
            //
            // layoutControlItem_ActiveLevel
            //
            this.layoutControlItem_ActiveLevel.Control = this.lookUpEdit_ActiveLevel;
            resources.ApplyResources(this.layoutControlItem_ActiveLevel, "layoutControlItem_ActiveLevel");
            this.layoutControlItem_ActiveLevel.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem_ActiveLevel.Name = "layoutControlItem_ActiveLevel";
            this.layoutControlItem_ActiveLevel.Size = new System.Drawing.Size(409, 26);
            this.layoutControlItem_ActiveLevel.TextSize = new System.Drawing.Size(136, 16);
            //
            // spinEdit_Threshold
            //
            resources.ApplyResources(this.spinEdit_Threshold, "spinEdit_Threshold");
            this.spinEdit_Threshold.Name = "spinEdit_Threshold";
            this.spinEdit_Threshold.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("spinEdit_Threshold.Properties.Buttons"))))});
            this.spinEdit_Threshold.Properties.IsFloatValue = false;
            this.spinEdit_Threshold.Properties.Mask.EditMask = resources.GetString("spinEdit_Threshold.Properties.Mask.EditMask");
            this.spinEdit_Threshold.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("spinEdit_Threshold.Properties.Mask.MaskType")));
            this.spinEdit_Threshold.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("spinEdit_Threshold.Properties.Mask.UseMaskAsDisplayFormat")));
            this.spinEdit_Threshold.Properties.MaxValue = new decimal(new int[] {
            180,
            0,
            0,
            0});
            this.spinEdit_Threshold.StyleController = this.layoutControl;
            //
            // layoutControlItem_Threshold
            //
            this.layoutControlItem_Threshold.Control = this.spinEdit_Threshold;
            resources.ApplyResources(this.layoutControlItem_Threshold, "layoutControlItem_Threshold");
            this.layoutControlItem_Threshold.Location = new System.Drawing.Point(0, 26);
            this.layoutControlItem_Threshold.Name = "layoutControlItem_Threshold";
            this.layoutControlItem_Threshold.Size = new System.Drawing.Size(409, 26);
            this.layoutControlItem_Threshold.TextSize = new System.Drawing.Size(136, 16);
            //
            // spinEdit_Voltage
            //
            resources.ApplyResources(this.spinEdit_Voltage, "spinEdit_Voltage");
            this.spinEdit_Voltage.Name = "spinEdit_Voltage";
            this.spinEdit_Voltage.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("spinEdit_Voltage.Properties.Buttons"))))});
            this.spinEdit_Voltage.Properties.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.spinEdit_Voltage.Properties.Mask.EditMask = resources.GetString("spinEdit_Voltage.Properties.Mask.EditMask");
            this.spinEdit_Voltage.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("spinEdit_Voltage.Properties.Mask.UseMaskAsDisplayFormat")));
            this.spinEdit_Voltage.Properties.MaxValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.spinEdit_Voltage.StyleController = this.layoutControl;
            //
            // layoutControlItem_Voltage
            //
            this.layoutControlItem_Voltage.Control = this.spinEdit_Voltage;
            resources.ApplyResources(this.layoutControlItem_Voltage, "layoutControlItem_Voltage");
            this.layoutControlItem_Voltage.Location = new System.Drawing.Point(0, 104);
            this.layoutControlItem_Voltage.Name = "layoutControlItem_Voltage";
            this.layoutControlItem_Voltage.Size = new System.Drawing.Size(409, 26);
            this.layoutControlItem_Voltage.TextSize = new System.Drawing.Size(136, 16);
            //
            // timeSpanEdit_DelayOn
            //
            resources.ApplyResources(this.timeSpanEdit_DelayOn, "timeSpanEdit_DelayOn");
            this.timeSpanEdit_DelayOn.Name = "timeSpanEdit_DelayOn";
            this.timeSpanEdit_DelayOn.Properties.Appearance.Options.UseTextOptions = true;
            this.timeSpanEdit_DelayOn.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.timeSpanEdit_DelayOn.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("timeSpanEdit_DelayOn.Properties.Buttons"))))});
            this.timeSpanEdit_DelayOn.StyleController = this.layoutControl;
            //
            // layoutControlItem_DelayOn
            //
            this.layoutControlItem_DelayOn.Control = this.timeSpanEdit_DelayOn;
            resources.ApplyResources(this.layoutControlItem_DelayOn, "layoutControlItem_DelayOn");
            this.layoutControlItem_DelayOn.Location = new System.Drawing.Point(0, 78);
            this.layoutControlItem_DelayOn.Name = "layoutControlItem_DelayOn";
            this.layoutControlItem_DelayOn.Size = new System.Drawing.Size(409, 26);
            this.layoutControlItem_DelayOn.TextSize = new System.Drawing.Size(136, 16);
            //
            // timeSpanEdit_DelayOff
            //
            resources.ApplyResources(this.timeSpanEdit_DelayOff, "timeSpanEdit_DelayOff");
            this.timeSpanEdit_DelayOff.Name = "timeSpanEdit_DelayOff";
            this.timeSpanEdit_DelayOff.Properties.Appearance.Options.UseTextOptions = true;
            this.timeSpanEdit_DelayOff.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.timeSpanEdit_DelayOff.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("timeSpanEdit_DelayOff.Properties.Buttons"))))});
            this.timeSpanEdit_DelayOff.StyleController = this.layoutControl;
            //
            // layoutControlItem_DelayOff
            //
            this.layoutControlItem_DelayOff.Control = this.timeSpanEdit_DelayOff;
            resources.ApplyResources(this.layoutControlItem_DelayOff, "layoutControlItem_DelayOff");
            this.layoutControlItem_DelayOff.Location = new System.Drawing.Point(0, 52);
            this.layoutControlItem_DelayOff.Name = "layoutControlItem_DelayOff";
            this.layoutControlItem_DelayOff.Size = new System.Drawing.Size(409, 26);
            this.layoutControlItem_DelayOff.TextSize = new System.Drawing.Size(136, 16);
            //
            // labelControl_Delta
            //
            this.labelControl_Delta.Appearance.Options.UseTextOptions = true;
            this.labelControl_Delta.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            resources.ApplyResources(this.labelControl_Delta, "labelControl_Delta");
            this.labelControl_Delta.Name = "labelControl_Delta";
            this.labelControl_Delta.StyleController = this.layoutControl;
            //
            // layoutControlItem_Delta
            //
            this.layoutControlItem_Delta.Control = this.labelControl_Delta;
            resources.ApplyResources(this.layoutControlItem_Delta, "layoutControlItem_Delta");
            this.layoutControlItem_Delta.Location = new System.Drawing.Point(0, 130);
            this.layoutControlItem_Delta.Name = "layoutControlItem_Delta";
            this.layoutControlItem_Delta.Size = new System.Drawing.Size(409, 104);
            this.layoutControlItem_Delta.TextSize = new System.Drawing.Size(136, 16);
            //
            // DipperTkamOutputEditor
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.layoutControl);
            this.Name = "DipperTkamOutputEditor";
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit_ActiveLevel.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_Threshold.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_Voltage.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeSpanEdit_DelayOn.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeSpanEdit_DelayOff.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_ActiveLevel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_Threshold)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_Voltage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_DelayOn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_DelayOff)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_Delta)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.LookUpEdit lookUpEdit_ActiveLevel;
        private System.ComponentModel.IContainer components;
        private NoCustomizationLayoutControl layoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem_ActiveLevel;
        private DevExpress.XtraEditors.SpinEdit spinEdit_Threshold;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem_Threshold;
        private DevExpress.XtraEditors.SpinEdit spinEdit_Voltage;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem_Voltage;
        private DevExpress.XtraEditors.TimeSpanEdit timeSpanEdit_DelayOn;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem_DelayOn;
        private DevExpress.XtraEditors.TimeSpanEdit timeSpanEdit_DelayOff;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem_DelayOff;
        private DevExpress.XtraEditors.LabelControl labelControl_Delta;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem_Delta;
    }
}
