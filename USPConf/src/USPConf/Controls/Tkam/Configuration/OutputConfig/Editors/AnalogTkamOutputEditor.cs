/*
 * Edits the first output's analog setting, the voltage at 0° and at 180°, in two spin editors. The
 * constructor gives both editors the voltage mask, shared event handlers and hidden spin buttons.
 * ApplyParams loads a device reply into them, or resets them through Refresh when the reply has no
 * configuration block. FillParams copies them back into outgoing parameters. Both transfer methods
 * first check base.Context.
 */
using Devices.Tkam;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using USPConf.Helpers;
using USPConf.Properties;

namespace USPConf.Controls.Tkam.Configuration.OutputConfig.Editors
{
	/// <summary>
	/// The base constructor receives the caller's output type together with ValveState.Analog.
	/// </summary>
	internal class AnalogTkamOutputEditor : InnerTkamOutputEditorBase
	{
		private IContainer components;

		private NoCustomizationLayoutControl layoutControl;

		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup;

		private DevExpress.XtraEditors.SpinEdit spinEdit_Voltage180;

		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem_Voltage180;

		private DevExpress.XtraEditors.SpinEdit spinEdit_Voltage0;

		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem_Voltage0;

		/// <summary>
		/// The host reads the size limits from the layout root, so the editor grows or shrinks with
		/// its two layout items.
		/// </summary>
		public override Size MinSize => layoutControl.Root.MinSize;

		public override Size MaxSize => layoutControl.Root.MaxSize;

		public AnalogTkamOutputEditor(PumpState outputType)
			: base(outputType, ValveState.Analog)
		{
			InitializeComponent();
			SettingsFormHelper.ApplyMaskFormat(spinEdit_Voltage0, Resources.ValueUnitsVoltage);
			SettingsFormHelper.ApplyMaskFormat(spinEdit_Voltage180, Resources.ValueUnitsVoltage);
			SettingsFormHelper.HookSpinEditEvents(spinEdit_Voltage0);
			SettingsFormHelper.HookSpinEditEvents(spinEdit_Voltage180);
			SettingsFormHelper.HideSpinButton(spinEdit_Voltage0);
			SettingsFormHelper.HideSpinButton(spinEdit_Voltage180);
			// Runs after mask and event setup so the initial value shows with the voltage format.
			SettingsFormHelper.SetSpinToMaxValue(spinEdit_Voltage0);
			SettingsFormHelper.SetSpinToMaxValue(spinEdit_Voltage180);
		}

		/// <summary>
		/// Copies the editors' values as they are, with no check between them, so a 0° voltage
		/// above the 180° voltage is passed on unchanged.
		/// </summary>
		public override void FillParams(ref WritableTkamParams config)
		{
			// Only the first output can be analog; any other context is a wiring error and
			// throws rather than writing wrong fields.
			if (base.Context != PumpState.First)
			{
				throw new InvalidOperationException($"{base.Context} can't be analog");
			}
			// Writing creates the configuration block when missing, so both voltages are always
			// sent even if nothing was read before.
			if (config.Configuration == null)
			{
				config.Configuration = new TkamConfiguration();
			}
			config.Configuration.VoltageAt0 = spinEdit_Voltage0.Value;
			config.Configuration.VoltageAt180 = spinEdit_Voltage180.Value;
		}

		/// <summary>
		/// Mirrors FillParams, with the same context check before any editor is touched.
		/// </summary>
		public override void ApplyParams(ReadableTkamParams config)
		{
			if (base.Context != PumpState.First)
			{
				throw new InvalidOperationException($"{base.Context} can't be analog");
			}
			// A device reply without a configuration block resets both fields to the range ends
			// instead of keeping stale values.
			if (config.Configuration == null)
			{
				Refresh();
			}
			else
			{
				spinEdit_Voltage0.EditValue = config.Configuration.VoltageAt0;
				spinEdit_Voltage180.EditValue = config.Configuration.VoltageAt180;
			}
		}

		public override void Refresh()
		{
			// Reset puts the range ends in place: 0° gets the spin minimum and 180° the maximum,
			// so the designer range decides the defaults, currently 0 to 10 with a 0.1 step.
			spinEdit_Voltage0.EditValue = spinEdit_Voltage0.Properties.MinValue;
			spinEdit_Voltage180.EditValue = spinEdit_Voltage180.Properties.MaxValue;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The 0° item sits at the top with a height of 26, and the 180° item below it fills the
		/// remaining 208 of the group's 234. Captions, masks and button kinds come from the
		/// resource file.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(USPConf.Controls.Tkam.Configuration.OutputConfig.Editors.AnalogTkamOutputEditor));
			this.layoutControl = new USPConf.Controls.NoCustomizationLayoutControl();
			this.spinEdit_Voltage0 = new DevExpress.XtraEditors.SpinEdit();
			this.spinEdit_Voltage180 = new DevExpress.XtraEditors.SpinEdit();
			this.layoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutControlItem_Voltage180 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem_Voltage0 = new DevExpress.XtraLayout.LayoutControlItem();
			((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
			this.layoutControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.spinEdit_Voltage0.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spinEdit_Voltage180.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_Voltage180)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_Voltage0)).BeginInit();
			this.SuspendLayout();
			// 
			// layoutControl
			// 
			this.layoutControl.Controls.Add(this.spinEdit_Voltage0);
			this.layoutControl.Controls.Add(this.spinEdit_Voltage180);
			resources.ApplyResources(this.layoutControl, "layoutControl");
			this.layoutControl.Name = "layoutControl";
			this.layoutControl.Root = this.layoutControlGroup;
			// 
			// spinEdit_Voltage0
			// 
			resources.ApplyResources(this.spinEdit_Voltage0, "spinEdit_Voltage0");
			this.spinEdit_Voltage0.Name = "spinEdit_Voltage0";
			this.spinEdit_Voltage0.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("spinEdit_Voltage0.Properties.Buttons"))))});
			this.spinEdit_Voltage0.Properties.Mask.EditMask = resources.GetString("spinEdit_Voltage0.Properties.Mask.EditMask");
			this.spinEdit_Voltage0.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("spinEdit_Voltage0.Properties.Mask.UseMaskAsDisplayFormat")));
			this.spinEdit_Voltage0.Properties.MaxValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.spinEdit_Voltage0.Properties.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this.spinEdit_Voltage0.StyleController = this.layoutControl;
			// 
			// spinEdit_Voltage180
			// 
			resources.ApplyResources(this.spinEdit_Voltage180, "spinEdit_Voltage180");
			this.spinEdit_Voltage180.Name = "spinEdit_Voltage180";
			this.spinEdit_Voltage180.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("spinEdit_Voltage180.Properties.Buttons"))))});
			this.spinEdit_Voltage180.Properties.Mask.EditMask = resources.GetString("spinEdit_Voltage180.Properties.Mask.EditMask");
			this.spinEdit_Voltage180.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("spinEdit_Voltage180.Properties.Mask.UseMaskAsDisplayFormat")));
			this.spinEdit_Voltage180.Properties.MaxValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.spinEdit_Voltage180.Properties.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this.spinEdit_Voltage180.StyleController = this.layoutControl;
			// 
			// layoutControlGroup
			// 
			this.layoutControlGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
			this.layoutControlGroup.GroupBordersVisible = false;
			this.layoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem_Voltage180,
            this.layoutControlItem_Voltage0});
			this.layoutControlGroup.Name = "Root";
			this.layoutControlGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.layoutControlGroup.Size = new System.Drawing.Size(409, 234);
			this.layoutControlGroup.TextVisible = false;
			// 
			// layoutControlItem_Voltage180
			// 
			this.layoutControlItem_Voltage180.Control = this.spinEdit_Voltage180;
			this.layoutControlItem_Voltage180.Location = new System.Drawing.Point(0, 26);
			this.layoutControlItem_Voltage180.Name = "layoutControlItem_Voltage180";
			this.layoutControlItem_Voltage180.Size = new System.Drawing.Size(409, 208);
			resources.ApplyResources(this.layoutControlItem_Voltage180, "layoutControlItem_Voltage180");
			this.layoutControlItem_Voltage180.TextSize = new System.Drawing.Size(190, 16);
			// 
			// layoutControlItem_Voltage0
			// 
			this.layoutControlItem_Voltage0.Control = this.spinEdit_Voltage0;
			this.layoutControlItem_Voltage0.Location = new System.Drawing.Point(0, 0);
			this.layoutControlItem_Voltage0.Name = "layoutControlItem_Voltage0";
			this.layoutControlItem_Voltage0.Size = new System.Drawing.Size(409, 26);
			resources.ApplyResources(this.layoutControlItem_Voltage0, "layoutControlItem_Voltage0");
			this.layoutControlItem_Voltage0.TextSize = new System.Drawing.Size(190, 16);
			// 
			// AnalogTkamOutputEditor
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.Controls.Add(this.layoutControl);
			this.Name = "AnalogTkamOutputEditor";
			resources.ApplyResources(this, "$this");
			((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
			this.layoutControl.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.spinEdit_Voltage0.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spinEdit_Voltage180.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_Voltage180)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_Voltage0)).EndInit();
			this.ResumeLayout(false);

		}
	}
}
