/*
 * Shows and edits one device output's settings: an active level, low and high thresholds, and a
 * voltage value, laid out in a DevExpress layout control. The constructor binds the level choices
 * and limits both threshold fields to the caller's min and max. It then formats them with the
 * caller's unit. ApplyParams copies values from a ReadableTkamParams into the fields, FillParams
 * writes them back into a WritableTkamParams, and Refresh resets them to fixed defaults. Context
 * decides which output's fields are read or written, and the voltage value moves only when Owner
 * is Analog.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Devices.Tkam;
using DevExpress.Utils;
using DevExpress.XtraLayout.Utils;
using USPConf.Helpers;
using USPConf.Properties;

namespace USPConf.Controls.Tkam.Configuration.OutputConfig.Editors
{
    /// <summary>
    /// Editor for one output's thresholds and active level; the constructor's context picks output
    /// 1 or output 2, and the owner decides whether the voltage field is shown and written.
    /// </summary>
    internal class RangeTkamOutputEditor : InnerTkamOutputEditorBase
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Its items are boxed bool values, so EditValue is read and written as a bool.
        /// </summary>
        private DevExpress.XtraEditors.LookUpEdit lookUpEdit_ActiveLevel;
        private NoCustomizationLayoutControl layoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup Root;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem_ActiveLevel;
        /// <summary>
        /// Its range comes from the constructor, not from the designer's 180.
        /// </summary>
        private DevExpress.XtraEditors.SpinEdit spinEdit_Max;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem_Max;
        private DevExpress.XtraEditors.SpinEdit spinEdit_Min;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem_Min;
        /// <summary>
        /// Read and written only for the Analog owner, with its own voltage unit.
        /// </summary>
        private DevExpress.XtraEditors.SpinEdit spinEdit_Voltage;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem_Voltage;

        /// <summary>
        /// Both limits are read live from the layout root rather than stored, so the owner sizes
        /// the panel from the layout's own constraints.
        /// </summary>
        public override Size MinSize => layoutControl.Root.MinSize;      
        public override Size MaxSize => layoutControl.Root.MaxSize;

        /// <summary>
        /// min and max bound both threshold fields, and unit sets only their display mask; the
        /// voltage field ignores unit.
        /// </summary>
        public RangeTkamOutputEditor(PumpState open, ValveState unitType, string unit,
            int min, int max)
            : base(open, unitType)
        {
            // Must run first, because every helper call below works on fields created here.
            InitializeComponent();

            // The list must hold boxed bool values, because FillParams casts EditValue straight to
            // bool.
            SettingsFormHelper.BindLookUpData(lookUpEdit_ActiveLevel, EnumerateItems().ToList<object>());

            SettingsFormHelper.HookSpinEditEvents(spinEdit_Min);
            SettingsFormHelper.HookSpinEditEvents(spinEdit_Max);
            SettingsFormHelper.HookSpinEditEvents(spinEdit_Voltage);

            // The min and max fields share one range, and nothing here checks that the low value
            // stays at or below the high value.
            spinEdit_Min.Properties.MinValue = min;
            spinEdit_Max.Properties.MinValue = min;

            // These bounds replace the designer's limit of 180; for example, a caller passing min
            // 0 and max 100 caps both fields at 100.
            spinEdit_Min.Properties.MaxValue = max;
            spinEdit_Max.Properties.MaxValue = max;

            SettingsFormHelper.ApplyMaskFormat(spinEdit_Min, unit);
            SettingsFormHelper.ApplyMaskFormat(spinEdit_Max, unit);
            SettingsFormHelper.ApplyMaskFormat(spinEdit_Voltage, Resources.ValueUnitsVoltage);

            SettingsFormHelper.HideSpinButton(spinEdit_Min);
            SettingsFormHelper.HideSpinButton(spinEdit_Max);
            SettingsFormHelper.HideSpinButton(spinEdit_Voltage);

            // These calls run after the ranges are set, so each field starts from the bounds given
            // to this constructor.
            SettingsFormHelper.SetSpinToMaxValue(spinEdit_Min);
            SettingsFormHelper.SetSpinToMaxValue(spinEdit_Max);
            SettingsFormHelper.SetSpinToMaxValue(spinEdit_Voltage);

            // Without a voltage owner the voltage row stays hidden for the lifetime of the panel.
            if (Owner == ValveState.Frequency)
                layoutControlItem_Voltage.Visibility = LayoutVisibility.Never;
        }

        public override void FillParams(ref WritableTkamParams tkamParams)
        {
            // Each cast throws if the lookup holds null, and the short casts throw if a range
            // passed in exceeds short.
            bool activeLevel = (bool)lookUpEdit_ActiveLevel.EditValue;
            // The explicit decimal-to-short conversion drops any fraction; IsFloatValue is false
            // on both fields, so they hold whole numbers.
            short lowValue = (short)spinEdit_Min.Value;
            short highValue = (short)spinEdit_Max.Value;
            // Any other Context throws before anything is written, so tkamParams is left
            // untouched.
            switch (Context)
            {
                case PumpState.First:
                    // When the configuration is missing, a new one is created, so this output's
                    // fields are written onto defaults.
                    if (tkamParams.Configuration == null)
                        tkamParams.Configuration = new TkamConfiguration();
                    // Only this output's three fields change; the other output's values in the
                    // same Configuration are kept.
                    tkamParams.Configuration.Output1Configuration.ActiveLevel = activeLevel;
                    tkamParams.Configuration.Output1Lo = lowValue;
                    tkamParams.Configuration.Output1Hi = highValue;
                    break;
                case PumpState.Second:
                    if (tkamParams.Configuration == null)
                        tkamParams.Configuration = new TkamConfiguration();
                    tkamParams.Configuration.Output2Configuration.ActiveLevel = activeLevel;
                    tkamParams.Configuration.Output2Hi = highValue;
                    tkamParams.Configuration.Output2Lo = lowValue;
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            // For the two shown contexts, Configuration is never null here because the switch
            // above already filled it.
            if (Owner == ValveState.Analog)
                tkamParams.Configuration.VoltageAt180 = spinEdit_Voltage.Value;
        }

        /// <summary>
        /// Assumes Configuration is present; a null configuration throws here rather than leaving
        /// the fields unchanged.
        /// </summary>
        public override void ApplyParams(ReadableTkamParams tkamParams)
        {
            short lowValue;
            short highValue;
            bool activeLevel;
            // An unknown Context throws before any field is set, so the editor keeps its current
            // values.
            switch (Context)
            {
                case PumpState.First:
                    activeLevel = tkamParams.Configuration.Output1Configuration.ActiveLevel;
                    lowValue = tkamParams.Configuration.Output1Lo;
                    highValue = tkamParams.Configuration.Output1Hi;
                    break;
                case PumpState.Second:
                    activeLevel = tkamParams.Configuration.Output2Configuration.ActiveLevel;
                    highValue = tkamParams.Configuration.Output2Hi;
                    lowValue = tkamParams.Configuration.Output2Lo;
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            // For non-voltage owners the voltage field keeps its previous value.
            if (Owner == ValveState.Analog)
                spinEdit_Voltage.Value = tkamParams.Configuration.VoltageAt180;

            // Example: in Context First with Output1Lo 20 and Output1Hi 150, the low field shows
            // 20 and the high field 150.
            lookUpEdit_ActiveLevel.EditValue = activeLevel;
            spinEdit_Min.Value = lowValue;
            spinEdit_Max.Value = highValue;
        }

        /// <summary>
        /// Defaults: active level true, low threshold at its minimum, high threshold and voltage at
        /// their maximums.
        /// </summary>
        public override void Refresh()
        {
            // true must match one of the boxed bool items bound in the constructor. With min 0,
            // max 180 and the designer's voltage limit of 10, the fields become 0, 180 and 10.
            lookUpEdit_ActiveLevel.EditValue = true;
            spinEdit_Min.Value = spinEdit_Min.Properties.MinValue;
            spinEdit_Max.Value = spinEdit_Max.Properties.MaxValue;
            spinEdit_Voltage.Value = spinEdit_Voltage.Properties.MaxValue;
        }

        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit Dispose, not on the finalizer
            // path.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The rows stack at y 0, 26, 52 and 78, with the high-threshold row at 26 placed above the
        /// low-threshold row at 52. The voltage row is 156 high, so 78 + 156 fills Root's height of
        /// 234. Texts, masks and button kinds come from the resx through resources, and the
        /// BeginInit and SuspendLayout calls hold layout until the matching EndInit and
        /// ResumeLayout calls at the end.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RangeTkamOutputEditor));
            this.lookUpEdit_ActiveLevel = new DevExpress.XtraEditors.LookUpEdit();
            this.layoutControl = new NoCustomizationLayoutControl();
            this.spinEdit_Voltage = new DevExpress.XtraEditors.SpinEdit();
            this.spinEdit_Min = new DevExpress.XtraEditors.SpinEdit();
            this.spinEdit_Max = new DevExpress.XtraEditors.SpinEdit();
            this.Root = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem_ActiveLevel = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem_Min = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem_Max = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem_Voltage = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit_ActiveLevel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_Voltage.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_Min.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_Max.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_ActiveLevel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_Min)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_Max)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_Voltage)).BeginInit();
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
            this.layoutControl.Controls.Add(this.spinEdit_Voltage);
            this.layoutControl.Controls.Add(this.spinEdit_Min);
            this.layoutControl.Controls.Add(this.spinEdit_Max);
            this.layoutControl.Controls.Add(this.lookUpEdit_ActiveLevel);
            resources.ApplyResources(this.layoutControl, "layoutControl");
            this.layoutControl.Name = "layoutControl";
            this.layoutControl.Root = this.Root;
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
            // spinEdit_Min
            // 
            resources.ApplyResources(this.spinEdit_Min, "spinEdit_Min");
            this.spinEdit_Min.Name = "spinEdit_Min";
            this.spinEdit_Min.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("spinEdit_Min.Properties.Buttons"))))});
            this.spinEdit_Min.Properties.IsFloatValue = false;
            this.spinEdit_Min.Properties.Mask.EditMask = resources.GetString("spinEdit_Min.Properties.Mask.EditMask");
            this.spinEdit_Min.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("spinEdit_Min.Properties.Mask.MaskType")));
            this.spinEdit_Min.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("spinEdit_Min.Properties.Mask.UseMaskAsDisplayFormat")));
            this.spinEdit_Min.Properties.MaxValue = new decimal(new int[] {
            180,
            0,
            0,
            0});
            this.spinEdit_Min.StyleController = this.layoutControl;
            // 
            // spinEdit_Max
            // 
            resources.ApplyResources(this.spinEdit_Max, "spinEdit_Max");
            this.spinEdit_Max.Name = "spinEdit_Max";
            this.spinEdit_Max.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("spinEdit_Max.Properties.Buttons"))))});
            this.spinEdit_Max.Properties.IsFloatValue = false;
            this.spinEdit_Max.Properties.Mask.EditMask = resources.GetString("spinEdit_Max.Properties.Mask.EditMask");
            this.spinEdit_Max.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("spinEdit_Max.Properties.Mask.MaskType")));
            this.spinEdit_Max.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("spinEdit_Max.Properties.Mask.UseMaskAsDisplayFormat")));
            this.spinEdit_Max.Properties.MaxValue = new decimal(new int[] {
            180,
            0,
            0,
            0});
            this.spinEdit_Max.StyleController = this.layoutControl;
            // 
            // Root
            // 
            this.Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.Root.GroupBordersVisible = false;
            this.Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem_ActiveLevel,
            this.layoutControlItem_Min,
            this.layoutControlItem_Max,
            this.layoutControlItem_Voltage});
            this.Root.Name = "Root";
            this.Root.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.Root.Size = new System.Drawing.Size(409, 234);
            this.Root.TextVisible = false;
            // 
            // layoutControlItem_ActiveLevel
            // 
            this.layoutControlItem_ActiveLevel.Control = this.lookUpEdit_ActiveLevel;
            this.layoutControlItem_ActiveLevel.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem_ActiveLevel.Name = "layoutControlItem_ActiveLevel";
            this.layoutControlItem_ActiveLevel.Size = new System.Drawing.Size(409, 26);
            resources.ApplyResources(this.layoutControlItem_ActiveLevel, "layoutControlItem_ActiveLevel");
            this.layoutControlItem_ActiveLevel.TextSize = new System.Drawing.Size(134, 16);
            // 
            // layoutControlItem_Min
            // 
            this.layoutControlItem_Min.Control = this.spinEdit_Min;
            this.layoutControlItem_Min.Location = new System.Drawing.Point(0, 52);
            this.layoutControlItem_Min.Name = "layoutControlItem_Min";
            this.layoutControlItem_Min.Size = new System.Drawing.Size(409, 26);
            resources.ApplyResources(this.layoutControlItem_Min, "layoutControlItem_Min");
            this.layoutControlItem_Min.TextSize = new System.Drawing.Size(134, 16);
            // 
            // layoutControlItem_Max
            // 
            this.layoutControlItem_Max.Control = this.spinEdit_Max;
            this.layoutControlItem_Max.Location = new System.Drawing.Point(0, 26);
            this.layoutControlItem_Max.Name = "layoutControlItem_Max";
            this.layoutControlItem_Max.Size = new System.Drawing.Size(409, 26);
            resources.ApplyResources(this.layoutControlItem_Max, "layoutControlItem_Max");
            this.layoutControlItem_Max.TextSize = new System.Drawing.Size(134, 16);
            // 
            // layoutControlItem_Voltage
            // 
            this.layoutControlItem_Voltage.Control = this.spinEdit_Voltage;
            this.layoutControlItem_Voltage.Location = new System.Drawing.Point(0, 78);
            this.layoutControlItem_Voltage.Name = "layoutControlItem_Voltage";
            this.layoutControlItem_Voltage.Size = new System.Drawing.Size(409, 156);
            resources.ApplyResources(this.layoutControlItem_Voltage, "layoutControlItem_Voltage");
            this.layoutControlItem_Voltage.TextSize = new System.Drawing.Size(134, 16);
            // 
            // RangeTkamOutputEditor
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.layoutControl);
            this.Name = "RangeTkamOutputEditor";
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit_ActiveLevel.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_Voltage.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_Min.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_Max.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_ActiveLevel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_Min)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_Max)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_Voltage)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
