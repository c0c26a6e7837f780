/*
 * Places the general TKLS config editor, the Bluetooth power panel and the liquid sensor
 * calibration panel in one layout. Loading, saving and reset are passed to each of the three in
 * the same fixed order. UpdateParams hands one params object by reference through all three, so
 * each writes into the object after the previous one. On load, the control sizes itself and fills
 * the editors from a newly constructed params object.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraLayout;
using Devices.Tkls;

namespace USPConf.Controls.Tkls.Configuration.Internet;

internal class InternetComplexConfigControl : ResisableXtraUserControl, ICalibrationView
{
    /// <summary>
    /// The minimum width follows the layout root's minimum width, and the minimum height is left at
    /// 0.
    /// </summary>
    public override Size MinSize => new(layoutControl.Root.MinSize.Width, 0);
    public override Size MaxSize => Size.Empty;
    private IContainer components;
    private NoCustomizationLayoutControl layoutControl;
    private LayoutControlGroup layoutControlGroup;
    private InternetLiquidSensorCalibrationControl liquidSensorCalibrationControl;
    private InternetTklsConfigControl internetTklsConfigControl;
    private LayoutControlItem layoutControlItem_Config;
    private LayoutControlItem layoutControlItem_Calibration;
    private EmptySpaceItem emptySpaceItem_AfterCalibration;
    private InternetBluetoothParametersControl internetBluetoothParametersControl;
    private LayoutControlItem layoutControlItem1;

    public InternetComplexConfigControl()
    {
        InitializeComponent();
        // This must follow InitializeComponent, which creates the Bluetooth panel.
        // InitializeControls builds the panel's checkbox before any load, save or clear reads it.
        internetBluetoothParametersControl.InitializeControls();
    }

    private void InternetComplexConfigControl_Load(object sender, EventArgs e)
    {
        OnXtraSizeChanged();
        // Loading a newly constructed params object sets the editors to their initial state. The
        // Bluetooth checkbox follows whatever codes that object reports as initialized.
        LoadParams(new TklsParams());
    }

    public override bool ValidateChildren()
    {
        // Only enabled child controls are validated, so any editor that is disabled at the time is
        // skipped.
        return ValidateChildren(ValidationConstraints.Enabled);
    }

    public void UpdateParams(ref TklsParams @params)
    {
        internetTklsConfigControl.ReadParamsFromEditors(ref @params);
        // The Bluetooth panel writes power only when its checkbox is ticked. Otherwise
        // BluetoothPower keeps whatever value the object already held.
        internetBluetoothParametersControl.SaveParams(ref @params);
        liquidSensorCalibrationControl.ApplyToParams(ref @params);
    }

    public void LoadParams(TklsParams @params)
    {
        internetTklsConfigControl.WriteParamsToEditors(@params);
        // The Bluetooth panel also ticks or clears its checkbox here, based on the codes
        // initialized in these params.
        internetBluetoothParametersControl.LoadParams(@params);
        liquidSensorCalibrationControl.LoadFromParams(@params);
    }

    public void ResetParams()
    {
        internetTklsConfigControl.ResetEditors();
        // This unticks the power checkbox, which disables the lookup, and resets the lookup to its
        // first option.
        internetBluetoothParametersControl.ClearInputs();
        liquidSensorCalibrationControl.ResetRanges();
    }

    private void ComplexConfigControl_MinimumSizeChanged(object sender, EventArgs e)
    {
        OnXtraSizeChanged();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            components?.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Построение дизайнером
    // Построение
    private void InitializeComponent()
    {
        layoutControl = new NoCustomizationLayoutControl();
        layoutControlGroup = new LayoutControlGroup();
        layoutControlItem_Config = new LayoutControlItem();
        liquidSensorCalibrationControl = new InternetLiquidSensorCalibrationControl();
        internetTklsConfigControl = new InternetTklsConfigControl();
        layoutControlItem_Calibration = new LayoutControlItem();
        emptySpaceItem_AfterCalibration = new EmptySpaceItem();
        internetBluetoothParametersControl = new InternetBluetoothParametersControl();
        layoutControlItem1 = new LayoutControlItem();
        ((ISupportInitialize)layoutControl).BeginInit();
        layoutControl.SuspendLayout();
        ((ISupportInitialize)layoutControlGroup).BeginInit();
        ((ISupportInitialize)layoutControlItem_Config).BeginInit();
        ((ISupportInitialize)layoutControlItem_Calibration).BeginInit();
        ((ISupportInitialize)emptySpaceItem_AfterCalibration).BeginInit();
        ((ISupportInitialize)layoutControlItem1).BeginInit();
        SuspendLayout();
        // 
        // layoutControl
        // 
        layoutControl.Controls.Add(internetBluetoothParametersControl);
        layoutControl.Controls.Add(liquidSensorCalibrationControl);
        layoutControl.Controls.Add(internetTklsConfigControl);
        layoutControl.Dock = DockStyle.Fill;
        layoutControl.Location = new Point(0, 0);
        layoutControl.Margin = new Padding(0);
        layoutControl.Name = "layoutControl";
        layoutControl.OptionsView.UseDefaultDragAndDropRendering = false;
        layoutControl.Root = layoutControlGroup;
        layoutControl.Size = new Size(737, 657);
        layoutControl.TabIndex = 0;
        layoutControl.Text = "layoutControl1";
        // 
        // layoutControlGroup
        // 
        layoutControlGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
        layoutControlGroup.GroupBordersVisible = false;
        layoutControlGroup.Items.AddRange(new BaseLayoutItem[] { layoutControlItem_Config, layoutControlItem_Calibration, emptySpaceItem_AfterCalibration, layoutControlItem1 });
        layoutControlGroup.Name = "Root";
        layoutControlGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
        layoutControlGroup.Size = new Size(737, 657);
        layoutControlGroup.TextVisible = false;
        // 
        // layoutControlItem_Config
        // 
        layoutControlItem_Config.Control = internetTklsConfigControl;
        layoutControlItem_Config.Location = new Point(0, 0);
        layoutControlItem_Config.Name = "layoutControlItem_Config";
        layoutControlItem_Config.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 9, 5);
        layoutControlItem_Config.Size = new Size(426, 657);
        layoutControlItem_Config.TextSize = new Size(0, 0);
        layoutControlItem_Config.TextVisible = false;
        // 
        // liquidSensorCalibrationControl
        // 
        liquidSensorCalibrationControl.LiquidPanelVisible = false;
        liquidSensorCalibrationControl.Location = new Point(431, 0);
        liquidSensorCalibrationControl.Name = "liquidSensorCalibrationControl";
        liquidSensorCalibrationControl.Size = new Size(306, 120);
        liquidSensorCalibrationControl.TabIndex = 5;
        // 
        // internetTklsConfigControl
        // 
        internetTklsConfigControl.AutoValidate = AutoValidate.EnableAllowFocusChange;
        internetTklsConfigControl.Location = new Point(5, 9);
        internetTklsConfigControl.Name = "configControl";
        internetTklsConfigControl.Size = new Size(416, 643);
        internetTklsConfigControl.TabIndex = 4;
        // 
        // layoutControlItem_Calibration
        // 
        layoutControlItem_Calibration.Control = liquidSensorCalibrationControl;
        layoutControlItem_Calibration.Location = new Point(426, 0);
        layoutControlItem_Calibration.Name = "layoutControlItem_Calibration";
        layoutControlItem_Calibration.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 0, 0, 0);
        layoutControlItem_Calibration.Size = new Size(311, 120);
        layoutControlItem_Calibration.TextSize = new Size(0, 0);
        layoutControlItem_Calibration.TextVisible = false;
        // 
        // emptySpaceItem_AfterCalibration
        // 
        emptySpaceItem_AfterCalibration.AllowHotTrack = false;
        emptySpaceItem_AfterCalibration.Location = new Point(426, 277);
        emptySpaceItem_AfterCalibration.MinSize = new Size(1, 1);
        emptySpaceItem_AfterCalibration.Name = "emptySpaceItem_AfterCalibration";
        emptySpaceItem_AfterCalibration.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
        emptySpaceItem_AfterCalibration.Size = new Size(311, 380);
        emptySpaceItem_AfterCalibration.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
        emptySpaceItem_AfterCalibration.Text = " ";
        emptySpaceItem_AfterCalibration.TextSize = new Size(0, 0);
        // 
        // internetBluetoothParametersControl
        // 
        internetBluetoothParametersControl.AutoValidate = AutoValidate.EnableAllowFocusChange;
        internetBluetoothParametersControl.Location = new Point(428, 122);
        internetBluetoothParametersControl.Name = "internetBluetoothParametersControl1";
        internetBluetoothParametersControl.Size = new Size(307, 153);
        internetBluetoothParametersControl.TabIndex = 6;
        // 
        // layoutControlItem1
        // 
        layoutControlItem1.Control = internetBluetoothParametersControl;
        layoutControlItem1.Location = new Point(426, 120);
        layoutControlItem1.Name = "layoutControlItem1";
        layoutControlItem1.Size = new Size(311, 157);
        layoutControlItem1.TextSize = new Size(0, 0);
        layoutControlItem1.TextVisible = false;
        // 
        // InternetComplexConfigControl
        // 
        AutoScaleMode = AutoScaleMode.Inherit;
        Controls.Add(layoutControl);
        Name = "InternetComplexConfigControl";
        Size = new Size(737, 657);
        Load += InternetComplexConfigControl_Load;
        ((ISupportInitialize)layoutControl).EndInit();
        layoutControl.ResumeLayout(false);
        ((ISupportInitialize)layoutControlGroup).EndInit();
        ((ISupportInitialize)layoutControlItem_Config).EndInit();
        ((ISupportInitialize)layoutControlItem_Calibration).EndInit();
        ((ISupportInitialize)emptySpaceItem_AfterCalibration).EndInit();
        ((ISupportInitialize)layoutControlItem1).EndInit();
        ResumeLayout(false);

    }
    #endregion
}
