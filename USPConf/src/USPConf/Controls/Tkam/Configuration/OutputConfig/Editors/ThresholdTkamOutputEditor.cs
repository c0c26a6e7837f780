/*
 * Edits one output's threshold settings in a TKAM configuration: active level, threshold, delay
 * and, for analog signals, the voltage. The constructor fixes editor limits, masks and visible
 * rows. ApplyParams copies stored values into the editors, FillParams copies them back into a
 * writable params object, and Refresh resets the editors to defaults. Both transfer methods pick
 * the Output1 or Output2 fields by Context, throw for any other value, and touch VoltageAt180 only
 * when Owner is Analog.
 */
using Devices.Tkam;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using USPConf.Helpers;

namespace USPConf.Controls.Tkam.Configuration.OutputConfig.Editors
{
    /// <summary>
    /// Editor for one output channel; Context selects which output's fields (1 or 2) are read and
    /// written, and Owner decides whether the voltage field takes part.
    /// </summary>
    internal class ThresholdTkamOutputEditor : InnerTkamOutputEditorBase
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.LookUpEdit lookUpEdit_ActiveLevel;
        private NoCustomizationLayoutControl layoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup Root;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem_ActiveLevel;
        private DevExpress.XtraEditors.SpinEdit spinEdit_Threshold;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem_Threshold;
        private DevExpress.XtraEditors.SpinEdit spinEdit_Voltage;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem_Voltage;
        private DevExpress.XtraEditors.TimeSpanEdit timeSpanEdit_Delay;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem_Delay;

        /// <summary>
        /// InitializeComponent must run first, because every later step configures the controls it
        /// creates. The threshold limits passed in replace the designer's maximum of 180, and
        /// mvOrUnitsString only sets the threshold mask.
        /// </summary>
        public ThresholdTkamOutputEditor(PumpState signalType, ValveState activeLevel, string mvOrUnitsString, int minThreshold, int maxThreshold, bool isExcessive)
            : base(signalType, activeLevel)
        {
            InitializeComponent();
            SettingsFormHelper.BindLookUpData(lookUpEdit_ActiveLevel, EnumerateItems().ToList<object>());
            SettingsFormHelper.HookSpinEditEvents(spinEdit_Threshold);
            SettingsFormHelper.HookSpinEditEvents(spinEdit_Voltage);
            // Example: with minThreshold 10 and maxThreshold 100 the editor accepts 10..100. It
            // then shows 100 until ApplyParams runs, and Refresh puts it back to 10.
            spinEdit_Threshold.Properties.MinValue = minThreshold;
            spinEdit_Threshold.Properties.MaxValue = maxThreshold;
            SettingsFormHelper.ApplyMaskFormat(spinEdit_Threshold, mvOrUnitsString);
            SettingsFormHelper.ApplyMaskFormat(spinEdit_Voltage, Properties.Resources.ValueUnitsVoltage);
            SettingsFormHelper.HideSpinButton(spinEdit_Threshold);
            SettingsFormHelper.HideSpinButton(spinEdit_Voltage);
            // The spin editors are set to their maximum here; the stored values replace this when
            // ApplyParams runs.
            SettingsFormHelper.SetSpinToMaxValue(spinEdit_Threshold);
            SettingsFormHelper.SetSpinToMaxValue(spinEdit_Voltage);
            timeSpanEdit_Delay.Properties.MinValue = MinDelay;
            timeSpanEdit_Delay.Properties.MaxValue = MaxDelay;
            // The delay row is shown only for excessive outputs, yet FillParams still writes the
            // delay, which is zero unless set.
            if (!isExcessive)
            {
                layoutControlItem_Delay.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            }
            // The voltage row is hidden for a frequency signal, matching FillParams, which writes
            // voltage only for an analog one.
            if (Owner == ValveState.Frequency)
            {
                layoutControlItem_Voltage.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            }
        }

        /// <summary>
        /// Both sizes are read from the layout root on each access rather than cached.
        /// </summary>
        public override Size MinSize => layoutControl.Root.MinSize;
        public override Size MaxSize => layoutControl.Root.MaxSize;

        /// <summary>
        /// All three editor values are read and converted before the switch, so an invalid Context
        /// still evaluates the unbox and casts before it throws. Because tkamParams is passed by
        /// ref, a Configuration created below reaches the caller even if WritableTkamParams is a
        /// value type.
        /// </summary>
        public override void FillParams(ref WritableTkamParams tkamParams)
        {
            // EditValue is unboxed directly; it must hold a bool, which ApplyParams and Refresh
            // always set.
            bool activeLevelChecked = (bool)lookUpEdit_ActiveLevel.EditValue;
            // The threshold editor is limited to minThreshold..maxThreshold and takes no
            // fractions, so this cast relies on those limits fitting in a short.
            short hi = (short)spinEdit_Threshold.Value;
            // The cast drops fractional seconds and does not check range, so the delay limits set
            // on the editor are what keep the value within ushort.
            ushort delay1 = (ushort)timeSpanEdit_Delay.TimeSpan.TotalSeconds;
            // The two branches differ only in the Output1 or Output2 fields they write. A change
            // to one output's mapping must be mirrored in the other branch and in ApplyParams.
            switch (Context)
            {
                case PumpState.First:
                    {
                        // A missing Configuration is created here so a fresh params object can be
                        // filled; ApplyParams has no such check and expects Configuration to be
                        // present.
                        if (tkamParams.Configuration is null)
                        {
                            tkamParams.Configuration = new TkamConfiguration();
                        }

                        tkamParams.Configuration.Output1Configuration.ActiveLevel = activeLevelChecked;
                        tkamParams.Configuration.Output1Hi = hi;
                        tkamParams.Configuration.Output1Delay1 = delay1;
                        break;
                    }
                case PumpState.Second:
                    {
                        if (tkamParams.Configuration is null)
                        {
                            tkamParams.Configuration = new TkamConfiguration();
                        }

                        tkamParams.Configuration.Output2Configuration.ActiveLevel = activeLevelChecked;
                        tkamParams.Configuration.Output2Hi = hi;
                        tkamParams.Configuration.Output2Delay1 = delay1;
                        break;
                    }
                default:
                    // Any Context other than the two outputs is rejected rather than silently
                    // skipped.
                    throw new ArgumentOutOfRangeException();
            }
            // The voltage is written only for an analog signal, after the switch has ensured
            // Configuration exists; in other modes VoltageAt180 keeps whatever the caller passed
            // in.
            if (Owner == ValveState.Analog)
            {
                tkamParams.Configuration.VoltageAt180 = spinEdit_Voltage.Value;
            }
        }

        /// <summary>
        /// The stored values go into locals first, so an invalid Context throws before any editor
        /// is changed. The editors are then written, with voltage first when it applies.
        /// </summary>
        public override void ApplyParams(ReadableTkamParams tkamParams)
        {
            bool activeLevelChecked;
            short hi;
            ushort delay1;
            switch (Context)
            {
                case PumpState.First:
                    {
                        activeLevelChecked = tkamParams.Configuration.Output1Configuration.ActiveLevel;
                        hi = tkamParams.Configuration.Output1Hi;
                        delay1 = tkamParams.Configuration.Output1Delay1;

                        break;
                    }
                case PumpState.Second:
                    {
                        activeLevelChecked = tkamParams.Configuration.Output2Configuration.ActiveLevel;
                        hi = tkamParams.Configuration.Output2Hi;
                        delay1 = tkamParams.Configuration.Output2Delay1;

                        break;
                    }
                default:
                    throw new ArgumentOutOfRangeException();
            }
            // The voltage editor is loaded only for an analog signal; otherwise it keeps its previous
            // or default value.
            if (Owner == ValveState.Analog)
            {
                spinEdit_Voltage.Value = tkamParams.Configuration.VoltageAt180;
            }
            lookUpEdit_ActiveLevel.EditValue = activeLevelChecked;
            // The stored short widens to decimal without loss, and FillParams narrows it back with
            // its cast.
            spinEdit_Threshold.Value = hi;
            // Seconds become a TimeSpan for display. For example, a stored 90 shows as 1:30, and
            // FillParams turns it back into 90 through TotalSeconds.
            timeSpanEdit_Delay.TimeSpan = TimeSpan.FromSeconds(delay1);
        }

        /// <summary>
        /// Resets to defaults: output active, lowest threshold, no delay, highest voltage.
        /// </summary>
        public override void Refresh()
        {
            // Setting a bool here also lets the unbox in FillParams succeed when ApplyParams has
            // never run.
            lookUpEdit_ActiveLevel.EditValue = true;
            // This is the minThreshold given to the constructor, because that call replaced the
            // designer's minimum.
            spinEdit_Threshold.Value = spinEdit_Threshold.Properties.MinValue;
            timeSpanEdit_Delay.TimeSpan = TimeSpan.Zero;
            // The voltage maximum is 10, set in InitializeComponent and left unchanged by the
            // constructor, so this yields 10. The voltage is reset even when Owner hides that row.
            spinEdit_Voltage.Value = spinEdit_Voltage.Properties.MaxValue;
        }

        /// <summary>
        /// The designer container's components are released only on an explicit dispose, before the
        /// base class cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The rows stack as active level at y 0, threshold at 26, delay at 52 and voltage at 78.
        /// The voltage row is 156 tall, filling the root's 234 height. The voltage editor steps by
        /// 0.1, since decimal(1,0,0,65536) carries scale 1. The threshold editor is set to whole
        /// numbers through IsFloatValue false.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ThresholdTkamOutputEditor));
            this.lookUpEdit_ActiveLevel = new DevExpress.XtraEditors.LookUpEdit();
            this.layoutControl = new NoCustomizationLayoutControl();
            this.timeSpanEdit_Delay = new DevExpress.XtraEditors.TimeSpanEdit();
            this.spinEdit_Voltage = new DevExpress.XtraEditors.SpinEdit();
            this.spinEdit_Threshold = new DevExpress.XtraEditors.SpinEdit();
            this.Root = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem_ActiveLevel = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem_Threshold = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem_Voltage = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem_Delay = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit_ActiveLevel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.timeSpanEdit_Delay.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_Voltage.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_Threshold.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_ActiveLevel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_Threshold)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_Voltage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_Delay)).BeginInit();
            this.SuspendLayout();
            // 
            // lookUpEdit_ActiveLevel
            // 
            resources.ApplyResources(this.lookUpEdit_ActiveLevel, "lookUpEdit_ActiveLevel");
            this.lookUpEdit_ActiveLevel.Name = "lookUpEdit_ActiveLevel";
            this.lookUpEdit_ActiveLevel.Properties.Appearance.Options.UseTextOptions = true;
            this.lookUpEdit_ActiveLevel.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lookUpEdit_ActiveLevel.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton((ButtonPredefines)resources.GetObject("lookUpEdit_ActiveLevel.Properties.Buttons"))});
            this.lookUpEdit_ActiveLevel.StyleController = this.layoutControl;
            // 
            // layoutControl
            // 
            this.layoutControl.Controls.Add(this.timeSpanEdit_Delay);
            this.layoutControl.Controls.Add(this.spinEdit_Voltage);
            this.layoutControl.Controls.Add(this.spinEdit_Threshold);
            this.layoutControl.Controls.Add(this.lookUpEdit_ActiveLevel);
            resources.ApplyResources(this.layoutControl, "layoutControl");
            this.layoutControl.Name = "layoutControl";
            this.layoutControl.Root = this.Root;
            // 
            // timeSpanEdit_Delay
            // 
            resources.ApplyResources(this.timeSpanEdit_Delay, "timeSpanEdit_Delay");
            this.timeSpanEdit_Delay.Name = "timeSpanEdit_Delay";
            this.timeSpanEdit_Delay.Properties.Appearance.Options.UseTextOptions = true;
            this.timeSpanEdit_Delay.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.timeSpanEdit_Delay.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton((ButtonPredefines)resources.GetObject("timeSpanEdit_Delay.Properties.Buttons"))});
            this.timeSpanEdit_Delay.StyleController = this.layoutControl;
            // 
            // spinEdit_Voltage
            // 
            resources.ApplyResources(this.spinEdit_Voltage, "spinEdit_Voltage");
            this.spinEdit_Voltage.Name = "spinEdit_Voltage";
            this.spinEdit_Voltage.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton((ButtonPredefines)resources.GetObject("spinEdit_Voltage.Properties.Buttons"))});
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
            // spinEdit_Threshold
            // 
            resources.ApplyResources(this.spinEdit_Threshold, "spinEdit_Threshold");
            this.spinEdit_Threshold.Name = "spinEdit_Threshold";
            this.spinEdit_Threshold.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton((ButtonPredefines)resources.GetObject("spinEdit_Threshold.Properties.Buttons"))});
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
            // Root
            // 
            this.Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.Root.GroupBordersVisible = false;
            this.Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem_ActiveLevel,
            this.layoutControlItem_Threshold,
            this.layoutControlItem_Voltage,
            this.layoutControlItem_Delay});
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
            // layoutControlItem_Threshold
            // 
            this.layoutControlItem_Threshold.Control = this.spinEdit_Threshold;
            this.layoutControlItem_Threshold.Location = new System.Drawing.Point(0, 26);
            this.layoutControlItem_Threshold.Name = "layoutControlItem_Threshold";
            this.layoutControlItem_Threshold.Size = new System.Drawing.Size(409, 26);
            resources.ApplyResources(this.layoutControlItem_Threshold, "layoutControlItem_Threshold");
            this.layoutControlItem_Threshold.TextSize = new System.Drawing.Size(134, 16);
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
            // layoutControlItem_Delay
            // 
            this.layoutControlItem_Delay.Control = this.timeSpanEdit_Delay;
            this.layoutControlItem_Delay.Location = new System.Drawing.Point(0, 52);
            this.layoutControlItem_Delay.Name = "layoutControlItem_Delay";
            this.layoutControlItem_Delay.Size = new System.Drawing.Size(409, 26);
            resources.ApplyResources(this.layoutControlItem_Delay, "layoutControlItem_Delay");
            this.layoutControlItem_Delay.TextSize = new System.Drawing.Size(134, 16);
            // 
            // ThresholdTkamOutputEditor
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.layoutControl);
            this.Name = "ThresholdTkamOutputEditor";
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit_ActiveLevel.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.timeSpanEdit_Delay.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_Voltage.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_Threshold.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_ActiveLevel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_Threshold)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_Voltage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_Delay)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
