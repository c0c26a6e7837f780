/*
 * Shows a device-configuration editor, a liquid-sensor calibration panel and a Bluetooth parameter
 * panel side by side in one layout, and moves a TklsParams value between them and the device
 * settings. Setting Device rebuilds a SensorReading that feeds the calibration panel; its Enabled
 * flag follows the parent visibility reported through OnParentVisibleChanged. ApplyPeripherals
 * decides whether the Bluetooth section is shown. That decision also gates Bluetooth reads and
 * writes in LoadParameters and ApplyParameters, so ApplyPeripherals has to run before them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using Devices;
using Devices.Tkls;
using USPConf.Controls.Tkls.Service;

// ReSharper disable LocalizableElement

namespace USPConf.Controls.Tkls.Configuration
{
	internal class ComplexConfigControl : ResisableXtraUserControl,
		IParentDependentVisibilityControl, ITklsDeviceHolder, ICalibrationView
	{
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DeviceHolder<ITklsDevice>? Device {
			get => device;
			set {
				device = value;
				DeviceChanged();
			}
		}

		private DeviceHolder<ITklsDevice>? device;
		/// <summary>
		/// Owned by this control: created in DeviceChanged and disposed there or in Dispose.
		/// </summary>
		private SensorReading? widgetsBindings;

		private bool isParentVisible;
		private PeripheralsInfo peripheralsInfo;
		/// <summary>
		/// Set only by ApplyPeripherals and false until then, so Bluetooth fields are skipped in
		/// both parameter directions before peripherals are applied.
		/// </summary>
		private bool showBluetooth;

		private IContainer? components = null;
		private NoCustomizationLayoutControl layoutControl;
		private LayoutControlGroup Root;
		private LiquidSensorCalibrationControl liquidSensorCalibrationControl;
		private TklsConfigControl configControl;
		private LayoutControlItem layoutControlItem_Config;
		private LayoutControlItem layoutControlItem_Calibration;
		private BluetoothParametersControl bluetoothParametersControl;
		private LayoutControlItem layoutControlItem_BluetoothParameters;

		/// <summary>
		/// The height of 1 lets the control shrink vertically, while MaxSize caps the height at the
		/// layout's minimum height.
		/// </summary>
		public override Size MinSize => new (layoutControl.Root.MinSize.Width, 1);
		/// <summary>
		/// For example, if the root's minimum height is 500, the control can be sized anywhere from
		/// 1 to 500 pixels tall.
		/// </summary>
		public override Size MaxSize => new (layoutControl.Root.MaxSize.Width, layoutControl.Root.MinSize.Height);

		public ComplexConfigControl()
		{
			InitializeComponent();
		}

		private void Control_Load(object sender, System.EventArgs e)
		{
			OnXtraSizeChanged();

			// Bluetooth events are subscribed on Load rather than in the constructor.
			bluetoothParametersControl.SubscribeEvents();

			// A null holder or device makes the comparison false, so the non-LSWL minimum height
			// is applied.
			bool isLsm = Device?.Device?.FirmwareVersion.Prefix == "LSWL";

			liquidSensorCalibrationControl.ApplyMinimumHeight(isLsm);
		}


		public void ApplyPeripherals(PeripheralsInfo perInfo, FirmwareVersion fwVersion)
		{
			configControl.SetDeviceInfo(perInfo, fwVersion);
			bluetoothParametersControl.ApplyDeviceInfo(perInfo, fwVersion);
			peripheralsInfo = perInfo;
			// The Bluetooth section shows for the "LSWL" firmware prefix even when the peripherals
			// report no Bluetooth.
			showBluetooth = fwVersion.Prefix == "LSWL" || perInfo.Bluetooth;

			layoutControlItem_BluetoothParameters.Visibility = showBluetooth ? LayoutVisibility.Always : LayoutVisibility.Never;
		}

		private void DeviceChanged()
		{
			// The previous reading is disposed before a new one is built, so only one
			// SensorReading is ever live; a null device leaves none.
			widgetsBindings?.Dispose();
			widgetsBindings = Device == null ? null : new SensorReading(AppServices.CreateLogger(ResourceKeys.TklsConfigKey), Device);

			var _widgetsBindings = widgetsBindings;
			if (_widgetsBindings != null)
			{
				// A new reading starts enabled only if the parent is already visible, since
				// OnParentVisibleChanged may have fired before the device was set.
				_widgetsBindings.Enabled = isParentVisible;
			}

			// With no device this falls back to false.
			bool isAnalog = Device?.Device?.PeripheralsInfo.IsAnalog ?? false;
			liquidSensorCalibrationControl.LiquidSensorPanel.gvx = isAnalog;

			liquidSensorCalibrationControl.SensorData = widgetsBindings;

			// -1 is passed when there is no device or no serial number.
			configControl.SerialNumber = Device?.Device?.SerialNumber ?? -1;

			// gvy is only ever set to true here, never cleared, so it stays true after a later
			// switch to another device.
			if (Device?.Device?.FirmwareVersion.Prefix == "LSWL")
			{
				liquidSensorCalibrationControl.LiquidSensorPanel.gvy = true;
			}
		}

		/// <summary>
		/// Fields are filled in place in a fixed order: config editors, then Bluetooth, then
		/// calibration. A later step's write wins for any field that is written twice.
		/// </summary>
		public void LoadParameters(ref TklsParams tklsParams)
		{
			configControl.ReadParamsFromEditors(ref tklsParams);

			// Bluetooth values are written into the params only while the Bluetooth section is
			// shown; otherwise tklsParams keeps whatever Bluetooth fields it already had.
			if (showBluetooth)
			{
				bluetoothParametersControl.SaveParams(ref tklsParams);
			}

			liquidSensorCalibrationControl.ApplyToParams(ref tklsParams);
		}

		/// <summary>
		/// This mirrors LoadParameters. While Bluetooth is hidden, its editors keep their previous
		/// values instead of taking the ones in tklsParams.
		/// </summary>
		public void ApplyParameters(TklsParams tklsParams)
		{
			configControl.WriteParamsToEditors(tklsParams);

			if (showBluetooth)
			{
				bluetoothParametersControl.LoadParams(tklsParams);
			}

			liquidSensorCalibrationControl.LoadFromParams(tklsParams);
		}

		public void ResetSettings()
		{
			configControl.ResetEditors();

			// Bluetooth inputs are cleared even while that section is hidden.
			bluetoothParametersControl.ClearInputs();

			liquidSensorCalibrationControl.ResetRanges();
		}

		public void OnParentVisibleChanged(bool visible)
		{
			isParentVisible = visible;

			// Before any device is set there is no reading to update, but the stored flag is
			// applied later by DeviceChanged.
			if (widgetsBindings == null) return;

			widgetsBindings.Enabled = isParentVisible;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing) components?.Dispose();

			widgetsBindings?.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// The layout puts the config editor on the left at full height, calibration at the top
		/// right, and Bluetooth below calibration.
		/// </summary>
		private void InitializeComponent()
		{
			layoutControl = new NoCustomizationLayoutControl();
			bluetoothParametersControl = new BluetoothParametersControl();
			liquidSensorCalibrationControl = new LiquidSensorCalibrationControl();
			configControl = new TklsConfigControl();
			Root = new LayoutControlGroup();
			layoutControlItem_Config = new LayoutControlItem();
			layoutControlItem_Calibration = new LayoutControlItem();
			layoutControlItem_BluetoothParameters = new LayoutControlItem();
			((ISupportInitialize)layoutControl).BeginInit();
			layoutControl.SuspendLayout();
			((ISupportInitialize)Root).BeginInit();
			((ISupportInitialize)layoutControlItem_Config).BeginInit();
			((ISupportInitialize)layoutControlItem_Calibration).BeginInit();
			((ISupportInitialize)layoutControlItem_BluetoothParameters).BeginInit();
			SuspendLayout();
			// 
			// layoutControl
			// 
			layoutControl.Controls.Add(bluetoothParametersControl);
			layoutControl.Controls.Add(liquidSensorCalibrationControl);
			layoutControl.Controls.Add(configControl);
			layoutControl.Dock = DockStyle.Fill;
			layoutControl.Location = new Point(0, 0);
			layoutControl.Margin = new System.Windows.Forms.Padding(0);
			layoutControl.Name = "layoutControl";
			layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(432, 770, 1063, 660);
			layoutControl.OptionsView.UseDefaultDragAndDropRendering = false;
			layoutControl.Root = Root;
			layoutControl.Size = new Size(737, 919);
			layoutControl.TabIndex = 0;
			layoutControl.Text = "layoutControl1";
			// 
			// bluetoothParametersControl
			// 
			bluetoothParametersControl.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			bluetoothParametersControl.AutoValidate = AutoValidate.EnableAllowFocusChange;
			bluetoothParametersControl.Location = new Point(433, 328);
			bluetoothParametersControl.MaximumSize = new Size(0, 159);
			bluetoothParametersControl.MinimumSize = new Size(300, 159);
			bluetoothParametersControl.Name = "bluetoothParametersControl";
			bluetoothParametersControl.Size = new Size(302, 159);
			bluetoothParametersControl.TabIndex = 7;
			// 
			// liquidSensorCalibrationControl
			// 
			liquidSensorCalibrationControl.Location = new Point(433, 0);
			liquidSensorCalibrationControl.Name = "liquidSensorCalibrationControl";
			liquidSensorCalibrationControl.Size = new Size(304, 326);
			liquidSensorCalibrationControl.TabIndex = 5;
			// 
			// configControl
			// 
			configControl.AutoValidate = AutoValidate.EnableAllowFocusChange;
			configControl.Location = new Point(0, 9);
			configControl.Name = "configControl";
			configControl.Size = new Size(429, 910);
			configControl.TabIndex = 4;
			// 
			// Root
			// 
			Root.EnableIndentsWithoutBorders = DefaultBoolean.True;
			Root.GroupBordersVisible = false;
			Root.Items.AddRange(new BaseLayoutItem[] {
				layoutControlItem_Config,
				layoutControlItem_Calibration,
				layoutControlItem_BluetoothParameters});
			Root.Name = "Root";
			Root.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			Root.Size = new Size(737, 919);
			Root.TextVisible = false;
			// 
			// layoutControlItem_Config
			// 
			layoutControlItem_Config.Control = configControl;
			layoutControlItem_Config.Location = new Point(0, 0);
			layoutControlItem_Config.Name = "layoutControlItem_Config";
			layoutControlItem_Config.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 2, 9, 0);
			layoutControlItem_Config.Size = new Size(431, 919);
			layoutControlItem_Config.TextSize = new Size(0, 0);
			layoutControlItem_Config.TextVisible = false;
			// 
			// layoutControlItem_Calibration
			// 
			layoutControlItem_Calibration.Control = liquidSensorCalibrationControl;
			layoutControlItem_Calibration.Location = new Point(431, 0);
			layoutControlItem_Calibration.Name = "layoutControlItem_Calibration";
			layoutControlItem_Calibration.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 0, 0, 0);
			layoutControlItem_Calibration.Size = new Size(306, 326);
			layoutControlItem_Calibration.TextSize = new Size(0, 0);
			layoutControlItem_Calibration.TextVisible = false;
			// 
			// layoutControlItem_BluetoothParameters
			// 
			layoutControlItem_BluetoothParameters.Control = bluetoothParametersControl;
			layoutControlItem_BluetoothParameters.Location = new Point(431, 326);
			layoutControlItem_BluetoothParameters.Name = "layoutControlItem1";
			layoutControlItem_BluetoothParameters.Size = new Size(306, 593);
			layoutControlItem_BluetoothParameters.TextSize = new Size(0, 0);
			layoutControlItem_BluetoothParameters.TextVisible = false;
			// 
			// ComplexConfigControl
			// 
			AutoScaleMode = AutoScaleMode.Inherit;
			Controls.Add(layoutControl);
			Name = "ComplexConfigControl";
			Size = new Size(737, 919);
			Load += Control_Load;
			((ISupportInitialize)layoutControl).EndInit();
			layoutControl.ResumeLayout(false);
			((ISupportInitialize)Root).EndInit();
			((ISupportInitialize)layoutControlItem_Config).EndInit();
			((ISupportInitialize)layoutControlItem_Calibration).EndInit();
			((ISupportInitialize)layoutControlItem_BluetoothParameters).EndInit();
			ResumeLayout(false);
		}
	}
}
