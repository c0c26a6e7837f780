/*
 * Edits a TKLS device's settings in a DevExpress layout and moves them to and from a TklsParams
 * object. A host first calls SetDeviceInfo, which derives four flags from the firmware prefix, the
 * firmware version and the peripherals. UpdateControlsVisibility then shows or hides layout
 * groups, and UpdateControlValues rebinds the lookup lists; the Modbus list depends on the
 * firmware. WriteParamsToEditors resets every editor and then fills only the parameters the device
 * reported. ReadParamsFromEditors copies the editors back but skips the groups the flags hide, so
 * the flags must stay the same between a write and the read that follows it. The password editor
 * can be filled with a random eight-character password, and on validation it is checked against
 * the serial number and a fixed default.
 */
using DevExpress.XtraLayout;
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Linq;
using USPConf.Properties;
using System.ComponentModel;
using System.Drawing;
using DevExpress.XtraEditors.Controls;
using System.Windows.Forms;
using USPConf.Controls.ParamsEditor;
using USPConf.Helpers;
using DevExpress.XtraEditors.DXErrorProvider;
using TklsParams = Devices.Tkls.TklsParams;
using TklsParamCode = Devices.Tkls.TklsParamCode;
using TklsOutputFormat = Devices.Tkls.TklsOutputFormat;
using FrequencyOutputMode = Devices.Tkls.FrequencyOutputMode;
using AutoOutputMode = Devices.Tkls.AutoOutputMode;
using TklsModbusFormat = Devices.Tkls.TklsModbusFormat;
using ProtocolCan = Devices.Tkls.ProtocolCan;
using Devices;
using PeripheralsInfo = Devices.Tkls.PeripheralsInfo;
using DevExpress.XtraLayout.Utils;
using DevExpress.Utils;
using DevExpress.XtraEditors.Mask;
using System.Security.Cryptography;

namespace USPConf.Controls.Tkls.Configuration
{
	/// <summary>
	/// Its ITklsParamsHandler members are explicit and forward to the public virtual methods, so a
	/// subclass changes behaviour by overriding those methods.
	/// </summary>
	internal class TklsConfigControl : ResisableXtraUserControl, ITklsParamsHandler
	{
		/// <summary>
		/// Shows the analog output group and gates copying the analog values in both directions. It
		/// is true when there is no firmware info; otherwise it equals IsAnalog, except on LSWL
		/// firmware, where it is false.
		/// </summary>
		private bool isGeneratorAssetModelValid;
		/// <summary>
		/// Shows the frequency output group and gates its three values. Once non-LSWL firmware is
		/// known, it is always the opposite of the analog flag.
		/// </summary>
		private bool isFrequencyControlValid;
		/// <summary>
		/// Shows the CAN group and gates the four CAN values. On non-LSWL firmware it follows the
		/// peripherals' CAN flag.
		/// </summary>
		private bool isCanControlValid;
		/// <summary>
		/// True only when the firmware prefix is exactly LSWL. It hides the interface items and is
		/// one of the two conditions for the accelerometer editor.
		/// </summary>
		private bool isLswlFirmware;
		/// <summary>
		/// Passwords come from this cryptographic generator, so generated passwords are not
		/// predictable from a seed or from time.
		/// </summary>
		private readonly RandomNumberGenerator _random = RandomNumberGenerator.Create();
		/// <summary>
		/// Zero and negative values also turn off the serial-number check in
		/// PasswordEdit_Validating, not just the default -1.
		/// </summary>
		private int _serialNumber = -1;

		/// <summary>
		/// Null until SetDeviceInfo runs. While it is null, the output format is always read and
		/// the Modbus list offers all four framings.
		/// </summary>
		private FirmwareVersion _firmwareVersion;
		private PeripheralsInfo _peripheralsInfo;

		private IContainer components;
		protected NoCustomizationLayoutControl LayoutControl;
		protected LayoutControlGroup RootGroup;
		protected SpinEdit EmptyLevelEdit;
		protected SpinEdit FullLevelEdit;
		protected SpinEdit AvgIntervalEdit;
		protected LookUpEdit ConnectionSpeedEdit;
		protected TextEdit IdEdit;
		protected ButtonEdit PasswordEdit;
		protected LayoutControlItem PasswordItem;
		protected LayoutControlItem IdItem;
		protected LayoutControlItem ConnectionSpeedItem;
		protected LayoutControlItem AvgIntervalItem;
		protected LayoutControlItem FullLevelItem;
		protected LayoutControlItem EmptyLevelItem;
		protected SpinEdit AddressEdit;
		protected LayoutControlItem AddressItem;
		protected LookUpEdit FreqOutputModeEdit;
		protected SpinEdit FreqFullEdit;
		protected SpinEdit FreqEmptyEdit;
		protected LookUpEdit ModbusFormatEdit;
		protected SpinEdit AutoOutPeriodEdit;
		protected LookUpEdit AutoOutputEdit;
		protected LookUpEdit OutputFormatEdit;
		protected LayoutControlGroup FrequencyOutputGroup;
		protected LayoutControlItem FreqSignalTypeItem;
		protected LayoutControlItem FreqFullItem;
		protected LayoutControlItem FreqEmptyItem;
		protected LayoutControlItem ModbusFormatItem;
		protected LayoutControlItem AutoOutPeriodItem;
		protected LayoutControlItem AutoOutputItem;
		protected LayoutControlItem OutputFormatItem;
		protected LayoutControlGroup MainGroup;
		protected LayoutControlGroup OutputRangeGroup;
		protected LayoutControlGroup AutoOutputGroup;
		private LayoutControlGroup _canGroup;
		protected LayoutControlItem LengthCanItem;
		protected LayoutControlItem ProtocolCanItem;
		protected LayoutControlItem SpeedCanItem;
		protected LayoutControlItem IdCanItem;
		protected SpinEdit IdCanEdit;
		protected LookUpEdit SpeedCanEdit;
		protected LookUpEdit ProtocolCanEdit;
		protected SpinEdit LengthCanEdit;
		protected DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider ErrorProvider;
		protected SpinEdit FullAnalogEdit;
		protected SpinEdit EmptyAnalogEdit;
		protected LayoutControlGroup AnalogOutputGroup;
		protected LayoutControlItem AnalogFullItem;
		protected LayoutControlItem AnalogEmptyItem;
		private ToolTipController _toolTipController;
		protected LookUpEdit AccelerometerEdit;
		protected LayoutControlItem AccelerometerItem;
		private EmptySpaceItem _spacerItem;

		/// <summary>
		/// Taken live from the layout root group each time it is read, not cached.
		/// </summary>
		public override Size MinSize => ((BaseLayoutItem) LayoutControl.Root).MinSize;

		/// <summary>
		/// Outside the designer the height is fixed to the minimum layout height, so the control
		/// only grows sideways.
		/// </summary>
		public override Size MaxSize =>
			new Size(((BaseLayoutItem) LayoutControl.Root).MaxSize.Width, DesignMode ? 0 : MinSize.Height);

		/// <summary>
		/// Hidden from the property grid and never serialized by the designer, so it only holds a
		/// value set at run time. PasswordEdit_Validating reads it.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int SerialNumber
		{
			get => _serialNumber;
			set => _serialNumber = value;
		}

		/// <summary>
		/// InitializeComponent must run first, because every helper call below works on editors it
		/// creates.
		/// </summary>
		public TklsConfigControl()
		{
			InitializeComponent();

			// A change to either the control's own style or its look-and-feel refreshes the error
			// provider, so the error icons redraw in the new skin.
			StyleChanged += OnStyleChanged;
			LookAndFeel.StyleChanged += OnStyleChanged;
			SettingsFormHelper.ApplyMaskFormat(AvgIntervalEdit, Resources.ValueUnitsSeconds);
			SettingsFormHelper.ApplyMaskFormat(AutoOutPeriodEdit, Resources.ValueUnitsSeconds);
			SettingsFormHelper.ApplyMaskFormat(FreqFullEdit, Resources.ValueUnitsHertz);
			SettingsFormHelper.ApplyMaskFormat(FreqEmptyEdit, Resources.ValueUnitsHertz);
			SettingsFormHelper.ApplyMaskFormat(FullAnalogEdit, Resources.ValueUnitsVoltage);
			SettingsFormHelper.ApplyMaskFormat(EmptyAnalogEdit, Resources.ValueUnitsVoltage);
			SettingsFormHelper.ApplyMaskFormat(LengthCanEdit, Resources.ValueUnitsMilimeters);
			// Only the connection speed list is loaded here. The other lookups stay empty until
			// UpdateControlValues binds them, on Load or in SetDeviceInfo.
			SettingsFormHelper.LoadLookUp(ConnectionSpeedEdit);
			SettingsFormHelper.HideSpinButton(AddressEdit);
			SettingsFormHelper.HideSpinButton(AvgIntervalEdit);
			SettingsFormHelper.HideSpinButton(EmptyLevelEdit);
			SettingsFormHelper.HideSpinButton(FullLevelEdit);
			SettingsFormHelper.HideSpinButton(AutoOutPeriodEdit);
			SettingsFormHelper.HideSpinButton(FreqFullEdit);
			SettingsFormHelper.HideSpinButton(FreqEmptyEdit);
			SettingsFormHelper.HideSpinButton(FullAnalogEdit);
			SettingsFormHelper.HideSpinButton(EmptyAnalogEdit);
			SettingsFormHelper.HideSpinButton(LengthCanEdit);
			SettingsFormHelper.HideSpinButton(IdCanEdit);
			SettingsFormHelper.SetSpinToMaxValue(AddressEdit);
			SettingsFormHelper.SetSpinToMaxValue(AvgIntervalEdit);
			SettingsFormHelper.SetSpinToMaxValue(EmptyLevelEdit);
			SettingsFormHelper.SetSpinToMaxValue(FullLevelEdit);
			SettingsFormHelper.SetSpinToMaxValue(AutoOutPeriodEdit);
			SettingsFormHelper.SetSpinToMaxValue(FreqFullEdit);
			SettingsFormHelper.SetSpinToMaxValue(FreqEmptyEdit);
			SettingsFormHelper.SetSpinToMaxValue(FullAnalogEdit);
			SettingsFormHelper.SetSpinToMaxValue(EmptyAnalogEdit);
			SettingsFormHelper.SetSpinToMaxValue(LengthCanEdit);
			SettingsFormHelper.SetSpinToMaxValue(IdCanEdit);
		}

		/// <summary>
		/// Load refreshes visibility with whatever flags exist. If SetDeviceInfo has not run yet,
		/// all three group flags are still false, so the frequency, analog and CAN groups start
		/// hidden.
		/// </summary>
		private void TklsConfigControl_Load(object sender, EventArgs e)
		{
			UpdateControlsVisibility();
			OnXtraSizeChanged();
			AvgIntervalItem.OptionsToolTip.ToolTip = "Диапазон допустимых значений от 1 до 200 секунд. Рекомендации:\r\n- от 1 до 10 – стационарные и малоподвижные объекты\r\n- от 30 до 60 – объекты, движущиеся по ровной асфальтированной трассе\r\n- от 60 до 90 – объекты, движущиеся по нервной, грунтовой дороге\r\n- от 100 до 150 – строительная, сельскохозяйственная и пр. техника, движущаяся по пересеченной местности\r\n- от 150 до 200 – особенные условия эксплуатации ДУТ (плоские баки, баки сложной формы, ДУТ установлен на краю бака и т.п.)";
		}

		private void OnStyleChanged(object sender, EventArgs e)
		{
			ErrorProvider.RefreshControls();
		}

		/// <summary>
		/// Lets a subclass drop the spacer that pads the frequency group below its three items.
		/// </summary>
		protected void HideSpacerItem()
		{
			_spacerItem.Visibility = LayoutVisibility.Never;
		}

		/// <summary>
		/// Stores both arguments for later checks and ends by refreshing visibility and the lookup
		/// lists. perInfo is read only when fv is non-null and not LSWL. Example: TKLS firmware
		/// with IsAnalog false and CAN true shows the frequency and CAN groups and hides the analog
		/// one.
		/// </summary>
		public void SetDeviceInfo(PeripheralsInfo perInfo, FirmwareVersion fv)
		{
			_firmwareVersion = fv;
			_peripheralsInfo = perInfo;

			// With no firmware info every optional output group stays visible, so values can be
			// edited before the device is identified.
			if (fv == null)
			{
				isLswlFirmware = false;
				isGeneratorAssetModelValid = true;
				isFrequencyControlValid = true;
				isCanControlValid = true;
			}
			else
			{
				// LSWL firmware hides the frequency, analog and CAN groups whatever the
				// peripherals report.
				isLswlFirmware = fv.Prefix == "LSWL";
				if (isLswlFirmware)
				{
					isGeneratorAssetModelValid = false;
					isFrequencyControlValid = false;
					isCanControlValid = false;
				}
				else
				{
					// The analog and frequency outputs exclude each other: IsAnalog shows exactly
					// one of the two groups.
					isGeneratorAssetModelValid = perInfo.IsAnalog;
					isFrequencyControlValid = !perInfo.IsAnalog;
					isCanControlValid = perInfo.CAN;
				}
			}

			UpdateControlsVisibility();
		}

		/// <summary>
		/// Called from Load and SetDeviceInfo. It always ends in UpdateControlValues, so the lookup
		/// lists match the stored firmware.
		/// </summary>
		private void UpdateControlsVisibility()
		{
			FrequencyOutputGroup.Visibility = LayoutVisibilityConvertor.FromBoolean(isFrequencyControlValid);
			AnalogOutputGroup.Visibility = LayoutVisibilityConvertor.FromBoolean(isGeneratorAssetModelValid);
			_canGroup.Visibility = LayoutVisibilityConvertor.FromBoolean(isCanControlValid);
			// The accelerometer item is hidden on every refresh and shown again only for LSWL
			// firmware whose peripherals report acceleration.
			AccelerometerItem.Visibility = LayoutVisibility.Never;

			if (isLswlFirmware)
			{
				AddressItem.Visibility = LayoutVisibility.Never;
				ConnectionSpeedItem.Visibility = LayoutVisibility.Never;
				AutoOutPeriodItem.Visibility = LayoutVisibility.Never;
				AutoOutputItem.Visibility = LayoutVisibility.Never;
				ModbusFormatItem.Visibility = LayoutVisibility.Never;

				// This dereferences _firmwareVersion and _peripheralsInfo, so the LSWL branch
				// assumes SetDeviceInfo has stored both; isLswlFirmware can only become true
				// there.
				if (_firmwareVersion.Version < new Version(1, 32))
					OutputFormatItem.Visibility = LayoutVisibility.Never;

				if (_peripheralsInfo.Acceleration)
					AccelerometerItem.Visibility = LayoutVisibility.Always;
			}

			UpdateControlValues(_firmwareVersion);
		}

		/// <summary>
		/// fv may be null. Each local iterator pairs a caption with the enum value that becomes the
		/// lookup's EditValue, and ReadParamsFromEditors casts that value straight back to the
		/// enum.
		/// </summary>
		private void UpdateControlValues(FirmwareVersion fv)
		{
			IEnumerable<object> SensorOutputTypeSource()
			{
				yield return new DisplayValuePair<string, AutoOutputMode>(Resources.TklsSettingsAutoOutputModeOff, AutoOutputMode.Off);
				yield return new DisplayValuePair<string, AutoOutputMode>(Resources.TklsSettingsAutoOutputModeHex, AutoOutputMode.Hex);
				yield return new DisplayValuePair<string, AutoOutputMode>(Resources.TklsSettingsAutoOutputModeAscii, AutoOutputMode.Ascii);
			}

			IEnumerable<object> LevelFormatSource()
			{
				yield return new DisplayValuePair<string, TklsOutputFormat>(Resources.TklsSettingsOutputFormatParrots, TklsOutputFormat.Level);
				yield return new DisplayValuePair<string, TklsOutputFormat>(Resources.TklsSettingsOutputFormatLiters, TklsOutputFormat.Volume);
				yield return new DisplayValuePair<string, TklsOutputFormat>(Resources.TklsSettingsOutputFormatPercents, TklsOutputFormat.Percent);
			}

			IEnumerable<object> SignalTypeSource()
			{
				yield return new DisplayValuePair<string, FrequencyOutputMode>(Resources.TklsSettingsFrequencyOutputModeFrequency, FrequencyOutputMode.Frequency);
				yield return new DisplayValuePair<string, FrequencyOutputMode>(Resources.TklsSettingsFrequencyOutputModePwm, FrequencyOutputMode.Pwm);
				yield return new DisplayValuePair<string, FrequencyOutputMode>(Resources.TklsSettingsFrequencyOutputModePeriodicCounter, FrequencyOutputMode.PeriodicCounter);
				yield return new DisplayValuePair<string, FrequencyOutputMode>(Resources.TklsSettingsFrequencyOutputModeAutotaring, FrequencyOutputMode.Autotaring);
			}

			IEnumerable<object> ModbusFormatSource()
			{
				yield return new DisplayValuePair<string, TklsModbusFormat>("8N1", TklsModbusFormat.OneStopBit);
				yield return new DisplayValuePair<string, TklsModbusFormat>("8N2", TklsModbusFormat.TwoStopBits);
				// Odd and even parity are offered only when there is no firmware info, for TKLS
				// firmware above 1.59, or for ATLS firmware; any other known firmware stops after
				// 8N1 and 8N2.
				if (fv != null && !(fv.Prefix == "TKLS" && fv.Version > new Version(1, 59)) && fv.Prefix != "ATLS")
					yield break;
				// Example: TKLS 1.59 or LSWL firmware gets two entries, while TKLS 1.60 or any
				// ATLS version gets all four.
				yield return new DisplayValuePair<string, TklsModbusFormat>("8O1", TklsModbusFormat.Odd);
				yield return new DisplayValuePair<string, TklsModbusFormat>("8E1", TklsModbusFormat.Even);
			}

			IEnumerable<object> CanProtocolType()
			{
				// The captions are the enum member names themselves rather than resource strings.
				ProtocolCan canProtocol = ProtocolCan.ProtocolCan_0;
				yield return new DisplayValuePair<string, ProtocolCan>(canProtocol.ToString(), ProtocolCan.ProtocolCan_0);
				canProtocol = ProtocolCan.ProtocolCan_1;
				yield return new DisplayValuePair<string, ProtocolCan>(canProtocol.ToString(), ProtocolCan.ProtocolCan_1);
			}

			IEnumerable<object> CanSpeedValues()
			{
				int[] speeds = {100, 125, 250, 500, 1000};

				// The list shows kbit/s values but stores bit/s, so 250 is stored as 250000 and
				// displayed through ValueFormatSpeedCan.
				return speeds.Select(s => new ValueDisplayPair<int, string>(s * 1000, string.Format(Resources.ValueFormatSpeedCan, s)));
			}

			// ToList runs each iterator once, so ModbusFormatSource reads fv at this point.
			var levelFormats = LevelFormatSource().ToList();
			var sensorOutputTypes = SensorOutputTypeSource().ToList();
			var modbusFormats = ModbusFormatSource().ToList();
			var signalTypes = SignalTypeSource().ToList();
			var canProtocols = CanProtocolType().ToList();
			var canSpeeds = CanSpeedValues().ToList();
			// Lookup sources are rebuilt on each refresh because the Modbus list depends on the
			// current firmware version.
			var accelerometerStates = SettingsFormHelper.EnumerateResourceOptions().ToList<object>();

			SettingsFormHelper.LoadLookUp(ConnectionSpeedEdit);
			SettingsFormHelper.BindLookUpData(OutputFormatEdit, levelFormats);
			SettingsFormHelper.BindLookUpData(AutoOutputEdit, sensorOutputTypes);
			SettingsFormHelper.BindLookUpData(ModbusFormatEdit, modbusFormats);
			SettingsFormHelper.BindLookUpData(FreqOutputModeEdit, signalTypes);
			SettingsFormHelper.BindLookUpData(ProtocolCanEdit, canProtocols);
			SettingsFormHelper.BindLookUpData(SpeedCanEdit, canSpeeds);
			// ReadParamsFromEditors casts this editor's EditValue to bool, so the helper's option
			// values must be booleans.
			SettingsFormHelper.BindLookUpData(AccelerometerEdit, accelerometerStates);
			// Pinning the maximum size to the minimum keeps the CAN speed lookup from stretching
			// in the layout.
			SpeedCanEdit.MaximumSize = SpeedCanEdit.MinimumSize;

			// Re-reports the size after rebinding, because the visibility changes above can alter
			// MinSize and MaxSize.
			OnXtraSizeChanged();
		}

		void ITklsParamsHandler.ReadParams(ref TklsParams unitParams) => ReadParamsFromEditors(ref unitParams);

		void ITklsParamsHandler.WriteParams(TklsParams unitParams) => WriteParamsToEditors(unitParams);

		void ITklsParamsHandler.Reset() => ResetEditors();

		public virtual void ReadParamsFromEditors(ref TklsParams unitParams)
		{
			// Fields outside the flag-gated blocks are always overwritten, whatever the layout
			// hides. For example, on LSWL firmware Address and ModbusFormat are still written from
			// their hidden editors.
			unitParams.Password = PasswordEdit.Text;
			unitParams.BluetoothId = IdEdit.Text;
			// The address editor limits values to 1..254, so the byte cast cannot overflow.
			unitParams.Address = (byte) AddressEdit.Value;
			// A null lookup value becomes 0 through GetValueOrDefault instead of throwing.
			unitParams.Rs485Speed = ((int?) ConnectionSpeedEdit?.EditValue).GetValueOrDefault();
			// The interval editor tops out at 200, well inside the ushort range.
			unitParams.AverageInterval = (ushort) AvgIntervalEdit.Value;

			// The output format is written only for firmware 1.32 or later, the same threshold
			// that hides its editor on LSWL firmware. With no firmware info it is written as
			// well, since its editor stays visible.
			if (_firmwareVersion == null || _firmwareVersion.Version >= new Version(1, 32))
			{
				unitParams.OutputFormat = ((TklsOutputFormat?) OutputFormatEdit?.EditValue).GetValueOrDefault();
			}

			// The period is read even when auto output is Off and its item is disabled. Its editor
			// keeps it within 1..120.
			unitParams.AutoOutput = new Devices.Tkls.AutoOutput
			{
				AUTOVALUEFORMAT = ((AutoOutputMode?) AutoOutputEdit?.EditValue).GetValueOrDefault(),
				DATAOUTPUTPERIOD = ((int?) AutoOutPeriodEdit?.Value).GetValueOrDefault()
			};
			unitParams.ModbusFormat = ((TklsModbusFormat?) ModbusFormatEdit?.EditValue).GetValueOrDefault();
			// The level editors allow at most 65535, the ushort maximum, so the casts keep every
			// value.
			unitParams.OutputRangeInfo =
				new Devices.Tkls.OutputRangeInfo
				{
					MAXLEVEL = (ushort) FullLevelEdit.Value,
					MINLEVEL = (ushort) EmptyLevelEdit.Value
				};

			// Hidden output groups are not copied back, so the fields they cover keep whatever
			// unitParams already held.
			if (isFrequencyControlValid)
			{
				// This direct cast needs a selected value; ResetEditors selects the first item so
				// the lookup is not empty.
				unitParams.FrequencyOutputMode = (FrequencyOutputMode) FreqOutputModeEdit.EditValue;
				// The frequency editors limit both values to 100..3000, so the ushort casts keep
				// them.
				unitParams.EmptyTankFrequency = (ushort) FreqEmptyEdit.Value;
				unitParams.FullTankFrequency = (ushort) FreqFullEdit.Value;
			}

			if (isGeneratorAssetModelValid)
			{
				// Analog values stay decimal. Their editors cap them at 10 and spin in 0.1 steps.
				unitParams.FullTankAnalog = FullAnalogEdit.Value;
				unitParams.EmptyTankAnalog = EmptyAnalogEdit.Value;
			}

			if (isCanControlValid)
			{
				// SpeedCan receives bit/s, for example 250000 for the 250 entry, because that is
				// the value member CanSpeedValues binds.
				unitParams.SpeedCan = (int) SpeedCanEdit.EditValue;
				unitParams.IdCan = (int) IdCanEdit.Value;
				unitParams.ProtocolCan = (ProtocolCan) ProtocolCanEdit.EditValue;
				// The editor limits LengthCan to 150..3000.
				unitParams.LengthCan = (int) LengthCanEdit.Value;
			}

			// The accelerometer flag is read only on LSWL firmware with acceleration, the same
			// condition that shows its editor.
			if (isLswlFirmware && _peripheralsInfo.Acceleration)
				unitParams.TurningOnAccelerometer = (bool) AccelerometerEdit.EditValue;
		}

		/// <summary>
		/// Editors are reset first, so any parameter the device did not report shows its default
		/// rather than a stale value from an earlier device.
		/// </summary>
		public virtual void WriteParamsToEditors(TklsParams unitParams)
		{
			ResetEditors();

			// Only parameter codes the device actually reported are written, which keeps missing
			// values from overwriting the defaults set by ResetEditors.
			var codes = unitParams.GetInitializedParamCodes();

			if (codes.Contains(TklsParamCode.PasswordDevice)) PasswordEdit.Text = unitParams.Password;
			if (codes.Contains(TklsParamCode.RetranslatorID)) IdEdit.Text = unitParams.BluetoothId;
			if (codes.Contains(TklsParamCode.Modbus_Address)) AddressEdit.Value = unitParams.Address;
			// The stored speed selects the list entry with the same value that LoadLookUp
			// supplied.
			if (codes.Contains(TklsParamCode.NetSpeed)) ConnectionSpeedEdit.EditValue = unitParams.Rs485Speed;
			if (codes.Contains(TklsParamCode.NumberOfAveraging))
				AvgIntervalEdit.Value = unitParams.AverageInterval;

			// The range is written only when its object exists. A reported code with null data
			// leaves the full-scale range that ResetEditors set.
			if (codes.Contains(TklsParamCode.DistanceParameters) && unitParams.OutputRangeInfo != null)
			{
				EmptyLevelEdit.Value = unitParams.OutputRangeInfo.MINLEVEL;
				FullLevelEdit.Value = unitParams.OutputRangeInfo.MAXLEVEL;
			}

			// Unlike in ReadParamsFromEditors, this is written for any firmware version once the
			// device reports DataFormat.
			if (codes.Contains(TklsParamCode.DataFormat))
				OutputFormatEdit.EditValue = unitParams.OutputFormat;

			if (codes.Contains(TklsParamCode.AutoDataOut) &&
			    unitParams.AutoOutput != null)
			{
				AutoOutputEdit.EditValue = unitParams.AutoOutput.AUTOVALUEFORMAT;
				AutoOutPeriodEdit.Value = unitParams.AutoOutput.DATAOUTPUTPERIOD;
			}

			if (codes.Contains(TklsParamCode.Modbus_Format))
				ModbusFormatEdit.EditValue = unitParams.ModbusFormat;

			// Groups hidden by the flags keep the ResetEditors defaults, even when the device
			// reported their codes.
			if (isFrequencyControlValid)
			{
				if (codes.Contains(TklsParamCode.FreqHigh))
					FreqOutputModeEdit.EditValue = unitParams.FrequencyOutputMode;
				if (codes.Contains(TklsParamCode.EmptyTankFreq))
					FreqEmptyEdit.Value = unitParams.EmptyTankFrequency;
				if (codes.Contains(TklsParamCode.FullTankFreq))
					FreqFullEdit.Value = unitParams.FullTankFrequency;
			}

			if (isGeneratorAssetModelValid)
			{
				if (codes.Contains(TklsParamCode.FullTankAnalog))
					FullAnalogEdit.Value = unitParams.FullTankAnalog;

				if (codes.Contains(TklsParamCode.EmptyTankAnalog))
					EmptyAnalogEdit.Value = unitParams.EmptyTankAnalog;
			}

			if (isCanControlValid)
			{
				// SpeedCan must be in bit/s to match the lookup values; for example, 500000
				// selects the 500 entry.
				if (codes.Contains(TklsParamCode.SpeedCan))
					SpeedCanEdit.EditValue = unitParams.SpeedCan;

				if (codes.Contains(TklsParamCode.IdCan))
					IdCanEdit.Value = unitParams.IdCan;

				if (codes.Contains(TklsParamCode.ProtocolCan))
					ProtocolCanEdit.EditValue = unitParams.ProtocolCan;

				if (codes.Contains(TklsParamCode.LengthCan))
					LengthCanEdit.Value = unitParams.LengthCan;
			}

			// Unlike the other fields, the accelerometer flag is not gated by a parameter code. It
			// is written whenever the editor is shown.
			if (_peripheralsInfo.Acceleration && isLswlFirmware)
				AccelerometerEdit.EditValue = unitParams.TurningOnAccelerometer;
		}

		/// <summary>
		/// Empty-side editors start at their minimum and full-side editors at their maximum, so a
		/// reset range spans the whole allowed scale.
		/// </summary>
		public virtual void ResetEditors()
		{
			PasswordEdit.Text = null;
			IdEdit.Text = null;
			// The address resets to 1, the bottom of the editor's 1..254 range.
			AddressEdit.Value = AddressEdit.Properties.MinValue;
			ConnectionSpeedEdit.ItemIndex = 0;
			AvgIntervalEdit.Value = AvgIntervalEdit.Properties.MinValue;
			EmptyLevelEdit.Value = EmptyLevelEdit.Properties.MinValue;
			FullLevelEdit.Value = FullLevelEdit.Properties.MaxValue;
			// ItemIndex 0 picks the first bound entry: Level for output format, Off for auto
			// output, 8N1 for Modbus, Frequency for mode, ProtocolCan_0 for protocol, and 100
			// kbit/s (stored as 100000) for CAN speed.
			OutputFormatEdit.ItemIndex = 0;
			AutoOutputEdit.ItemIndex = 0;
			AutoOutPeriodEdit.Value = AutoOutPeriodEdit.Properties.MinValue;
			ModbusFormatEdit.ItemIndex = 0;
			FreqOutputModeEdit.ItemIndex = 0;
			FreqEmptyEdit.Value = FreqEmptyEdit.Properties.MinValue;
			FreqFullEdit.Value = FreqFullEdit.Properties.MaxValue;
			EmptyAnalogEdit.Value = EmptyAnalogEdit.Properties.MinValue;
			FullAnalogEdit.Value = FullAnalogEdit.Properties.MaxValue;
			SpeedCanEdit.ItemIndex = 0;
			IdCanEdit.Value = IdCanEdit.Properties.MinValue;
			ProtocolCanEdit.ItemIndex = 0;
			// The CAN length resets to its 3000 maximum, while IdCan goes to its minimum.
			LengthCanEdit.Value = LengthCanEdit.Properties.MaxValue;
		}

		/// <summary>
		/// Wired to PasswordEdit.ButtonClick in InitializeComponent. The match ignores case under
		/// invariant culture rules.
		/// </summary>
		private void ButtonPressed(object sender, ButtonPressedEventArgs e)
		{
			// Only the button tagged "GeneratePassword" (any case) does anything; buttons with no
			// string tag are ignored.
			var button = e.Button.Tag as string;
			if (button == null)
				return;
			if (button.Equals("GeneratePassword", StringComparison.InvariantCultureIgnoreCase))
				PasswordEdit.Text = GeneratePassword();
		}

		private void edit_EditValueChanged(object sender, EventArgs e)
		{
			// Every password edit revalidates the children, so the serial number and default
			// password errors appear while typing.
			ValidateChildren();
		}

		/// <summary>
		/// Rejected bytes cost only one extra draw each. On average about 8 * 256 / 248, a little
		/// over eight bytes, are read per password.
		/// </summary>
		private string GeneratePassword()
		{
			var chars = new char[8];
			var buffer = new byte[1];
			// Rejection sampling: with 62 symbols, limit = 62 * (256 / 62) = 62 * 4 = 248, so
			// bytes 248..255 are dropped and each symbol keeps exactly four byte values, giving a
			// uniform pick.
			int limit = _alChar.Length * (256 / _alChar.Length);
			for (int i = 0; i < chars.Length;)
			{
				_random.GetBytes(buffer);
				// The counter advances only on an accepted byte, so the loop always yields exactly
				// eight characters however many bytes are rejected.
				if (buffer[0] >= limit)
					continue;
				var rIndex = buffer[0] % _alChar.Length;
				chars[i] = _alChar[rIndex];
				i++;
			}

			return new string(chars);
		}

		/// <summary>
		/// Built once per type by the static initializer, before any instance can generate a
		/// password.
		/// </summary>
		private static readonly char[] _alChar = GenerateCharArray();

		private static char[] GenerateCharArray()
		{
			// The alphabet holds 62 characters in the order digits, then upper-case, then
			// lower-case letters; its length feeds the rejection limit in GeneratePassword.
			char[] arr = new char[26 * 2 + 10];
			int i = 0;
			for (int j = 0; j < 10; j++) arr[i++] = (char) ('0' + j);
			for (int j = 0; j < 26; j++) arr[i++] = (char) ('A' + j);
			for (int j = 0; j < 26; j++) arr[i++] = (char) ('a' + j);
			return arr;
		}

		/// <summary>
		/// Old errors are cleared before revalidating so that a password that has been corrected
		/// loses its error mark.
		/// </summary>
		public override bool ValidateChildren()
		{
			ErrorProvider.ClearErrors();
			return base.ValidateChildren(ValidationConstraints.Enabled);
		}

		/// <summary>
		/// This fires for every EditValue change, including those made by ResetEditors and
		/// WriteParamsToEditors, so the period item's enabled state follows loaded values too.
		/// </summary>
		private void AutoOutputEdit_EditValueChanged(object sender, EventArgs e)
		{
			var val = (AutoOutputMode) AutoOutputEdit.EditValue;
			// The period matters only while auto output is on, so its item is disabled in Off
			// mode.
			AutoOutPeriodItem.Enabled = val != AutoOutputMode.Off;
		}

		/// <summary>
		/// string.Equals here is ordinal and case-sensitive, so only exact matches raise errors;
		/// "TestTest" passes the default check.
		/// </summary>
		private void PasswordEdit_Validating(object sender, CancelEventArgs e)
		{
			// The serial number check runs only once a positive serial number has been set; the
			// default -1 skips it. The comparison uses eight zero-padded digits, so serial 1234
			// matches the password "00001234".
			if (SerialNumber > 0 && PasswordEdit.Text.Equals(SerialNumber.ToString("D8")))
			{
				ErrorProvider.SetError(PasswordEdit, Resources.TklsSettingsPasswordEqualsSnError,
					ErrorType.Critical);
				e.Cancel = true;
			}

			// Both checks run independently, so e.Cancel stays true if either one fails, and the
			// later error replaces the earlier one on the editor.
			if (PasswordEdit.Text.Equals("testtest"))
			{
				ErrorProvider.SetError(PasswordEdit, Resources.TklsSettingsDefaultPasswordError,
					ErrorType.Critical);
				e.Cancel = true;
			}
		}

		/// <summary>
		/// components owns the error provider and the tooltip controller that InitializeComponent
		/// creates with it.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer-style setup. It sets the editor ranges the rest of the class relies on: Address
		/// 1..254, interval up to 200, levels up to 65535, frequencies 100..3000, analog up to 10
		/// in 0.1 steps, auto period 1..120, CAN length 150..3000, IdCan up to 255 and a
		/// seven-character ID. It wires the password button, change and validating handlers, the
		/// auto-output change handler and Load. It also sets AutoValidate so focus can leave an
		/// invalid editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(TklsConfigControl));
			EditorButtonImageOptions editorButtonImageOptions1 = new EditorButtonImageOptions();
			SerializableAppearanceObject serializableAppearanceObject1 = new SerializableAppearanceObject();
			SerializableAppearanceObject serializableAppearanceObject2 = new SerializableAppearanceObject();
			SerializableAppearanceObject serializableAppearanceObject3 = new SerializableAppearanceObject();
			SerializableAppearanceObject serializableAppearanceObject4 = new SerializableAppearanceObject();
			LayoutControl = new NoCustomizationLayoutControl();
			IdCanEdit = new SpinEdit();
			SpeedCanEdit = new LookUpEdit();
			ProtocolCanEdit = new LookUpEdit();
			LengthCanEdit = new SpinEdit();
			AddressEdit = new SpinEdit();
			EmptyLevelEdit = new SpinEdit();
			FullLevelEdit = new SpinEdit();
			AvgIntervalEdit = new SpinEdit();
			ConnectionSpeedEdit = new LookUpEdit();
			IdEdit = new TextEdit();
			PasswordEdit = new ButtonEdit();
			FreqOutputModeEdit = new LookUpEdit();
			EmptyAnalogEdit = new SpinEdit();
			FullAnalogEdit = new SpinEdit();
			FreqFullEdit = new SpinEdit();
			FreqEmptyEdit = new SpinEdit();
			ModbusFormatEdit = new LookUpEdit();
			AutoOutPeriodEdit = new SpinEdit();
			AutoOutputEdit = new LookUpEdit();
			OutputFormatEdit = new LookUpEdit();
			AccelerometerEdit = new LookUpEdit();
			RootGroup = new LayoutControlGroup();
			FrequencyOutputGroup = new LayoutControlGroup();
			FreqSignalTypeItem = new LayoutControlItem();
			FreqFullItem = new LayoutControlItem();
			FreqEmptyItem = new LayoutControlItem();
			_spacerItem = new EmptySpaceItem();
			MainGroup = new LayoutControlGroup();
			OutputFormatItem = new LayoutControlItem();
			AvgIntervalItem = new LayoutControlItem();
			ConnectionSpeedItem = new LayoutControlItem();
			AddressItem = new LayoutControlItem();
			IdItem = new LayoutControlItem();
			PasswordItem = new LayoutControlItem();
			AutoOutputGroup = new LayoutControlGroup();
			AutoOutputItem = new LayoutControlItem();
			AutoOutPeriodItem = new LayoutControlItem();
			AccelerometerItem = new LayoutControlItem();
			OutputRangeGroup = new LayoutControlGroup();
			FullLevelItem = new LayoutControlItem();
			EmptyLevelItem = new LayoutControlItem();
			ModbusFormatItem = new LayoutControlItem();
			_canGroup = new LayoutControlGroup();
			SpeedCanItem = new LayoutControlItem();
			IdCanItem = new LayoutControlItem();
			LengthCanItem = new LayoutControlItem();
			ProtocolCanItem = new LayoutControlItem();
			AnalogOutputGroup = new LayoutControlGroup();
			AnalogFullItem = new LayoutControlItem();
			AnalogEmptyItem = new LayoutControlItem();
			ErrorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(components);
			_toolTipController = new ToolTipController(components);
			((ISupportInitialize) LayoutControl).BeginInit();
			LayoutControl.SuspendLayout();
			((ISupportInitialize) IdCanEdit.Properties).BeginInit();
			((ISupportInitialize) SpeedCanEdit.Properties).BeginInit();
			((ISupportInitialize) ProtocolCanEdit.Properties).BeginInit();
			((ISupportInitialize) LengthCanEdit.Properties).BeginInit();
			((ISupportInitialize) AddressEdit.Properties).BeginInit();
			((ISupportInitialize) EmptyLevelEdit.Properties).BeginInit();
			((ISupportInitialize) FullLevelEdit.Properties).BeginInit();
			((ISupportInitialize) AvgIntervalEdit.Properties).BeginInit();
			((ISupportInitialize) ConnectionSpeedEdit.Properties).BeginInit();
			((ISupportInitialize) IdEdit.Properties).BeginInit();
			((ISupportInitialize) PasswordEdit.Properties).BeginInit();
			((ISupportInitialize) FreqOutputModeEdit.Properties).BeginInit();
			((ISupportInitialize) EmptyAnalogEdit.Properties).BeginInit();
			((ISupportInitialize) FullAnalogEdit.Properties).BeginInit();
			((ISupportInitialize) FreqFullEdit.Properties).BeginInit();
			((ISupportInitialize) FreqEmptyEdit.Properties).BeginInit();
			((ISupportInitialize) ModbusFormatEdit.Properties).BeginInit();
			((ISupportInitialize) AutoOutPeriodEdit.Properties).BeginInit();
			((ISupportInitialize) AutoOutputEdit.Properties).BeginInit();
			((ISupportInitialize) OutputFormatEdit.Properties).BeginInit();
			((ISupportInitialize) AccelerometerEdit.Properties).BeginInit();
			((ISupportInitialize) RootGroup).BeginInit();
			((ISupportInitialize) FrequencyOutputGroup).BeginInit();
			((ISupportInitialize) FreqSignalTypeItem).BeginInit();
			((ISupportInitialize) FreqFullItem).BeginInit();
			((ISupportInitialize) FreqEmptyItem).BeginInit();
			((ISupportInitialize) _spacerItem).BeginInit();
			((ISupportInitialize) MainGroup).BeginInit();
			((ISupportInitialize) OutputFormatItem).BeginInit();
			((ISupportInitialize) AvgIntervalItem).BeginInit();
			((ISupportInitialize) ConnectionSpeedItem).BeginInit();
			((ISupportInitialize) AddressItem).BeginInit();
			((ISupportInitialize) IdItem).BeginInit();
			((ISupportInitialize) PasswordItem).BeginInit();
			((ISupportInitialize) AutoOutputGroup).BeginInit();
			((ISupportInitialize) AutoOutputItem).BeginInit();
			((ISupportInitialize) AutoOutPeriodItem).BeginInit();
			((ISupportInitialize) AccelerometerItem).BeginInit();
			((ISupportInitialize) OutputRangeGroup).BeginInit();
			((ISupportInitialize) FullLevelItem).BeginInit();
			((ISupportInitialize) EmptyLevelItem).BeginInit();
			((ISupportInitialize) ModbusFormatItem).BeginInit();
			((ISupportInitialize) _canGroup).BeginInit();
			((ISupportInitialize) SpeedCanItem).BeginInit();
			((ISupportInitialize) IdCanItem).BeginInit();
			((ISupportInitialize) LengthCanItem).BeginInit();
			((ISupportInitialize) ProtocolCanItem).BeginInit();
			((ISupportInitialize) AnalogOutputGroup).BeginInit();
			((ISupportInitialize) AnalogFullItem).BeginInit();
			((ISupportInitialize) AnalogEmptyItem).BeginInit();
			((ISupportInitialize) ErrorProvider).BeginInit();
			SuspendLayout();
			// 
			// layoutControl
			// 
			LayoutControl.Controls.Add(IdCanEdit);
			LayoutControl.Controls.Add(SpeedCanEdit);
			LayoutControl.Controls.Add(ProtocolCanEdit);
			LayoutControl.Controls.Add(LengthCanEdit);
			LayoutControl.Controls.Add(AddressEdit);
			LayoutControl.Controls.Add(EmptyLevelEdit);
			LayoutControl.Controls.Add(FullLevelEdit);
			LayoutControl.Controls.Add(AvgIntervalEdit);
			LayoutControl.Controls.Add(ConnectionSpeedEdit);
			LayoutControl.Controls.Add(IdEdit);
			LayoutControl.Controls.Add(PasswordEdit);
			LayoutControl.Controls.Add(FreqOutputModeEdit);
			LayoutControl.Controls.Add(EmptyAnalogEdit);
			LayoutControl.Controls.Add(FullAnalogEdit);
			LayoutControl.Controls.Add(FreqFullEdit);
			LayoutControl.Controls.Add(FreqEmptyEdit);
			LayoutControl.Controls.Add(ModbusFormatEdit);
			LayoutControl.Controls.Add(AutoOutPeriodEdit);
			LayoutControl.Controls.Add(AutoOutputEdit);
			LayoutControl.Controls.Add(OutputFormatEdit);
			LayoutControl.Controls.Add(AccelerometerEdit);
			resources.ApplyResources(LayoutControl, "layoutControl");
			LayoutControl.Name = "layoutControl";
			LayoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(609, 396, 1130, 900);
			LayoutControl.OptionsView.UseDefaultDragAndDropRendering = false;
			LayoutControl.Root = RootGroup;
			LayoutControl.ToolTipController = _toolTipController;
			// 
			// spinEdit_IdCan
			// 
			resources.ApplyResources(IdCanEdit, "spinEdit_IdCan");
			IdCanEdit.Name = "spinEdit_IdCan";
			IdCanEdit.Properties.Buttons.AddRange(new EditorButton[] {
				new EditorButton((ButtonPredefines) resources.GetObject("spinEdit_IdCan.Properties.Buttons"))});
			IdCanEdit.Properties.IsFloatValue = false;
			IdCanEdit.Properties.Mask.EditMask = resources.GetString("spinEdit_IdCan.Properties.Mask.EditMask");
			IdCanEdit.Properties.MaxValue = new decimal(new int[] {255, 0, 0, 0});
			IdCanEdit.StyleController = LayoutControl;
			// 
			// lookUpEdit_SpeedCan
			// 
			resources.ApplyResources(SpeedCanEdit, "lookUpEdit_SpeedCan");
			SpeedCanEdit.Name = "lookUpEdit_SpeedCan";
			SpeedCanEdit.Properties.Appearance.Options.UseTextOptions = true;
			SpeedCanEdit.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
			SpeedCanEdit.Properties.Buttons.AddRange(new EditorButton[] {
				new EditorButton((ButtonPredefines) resources.GetObject("lookUpEdit_SpeedCan.Properties.Buttons"))});
			SpeedCanEdit.StyleController = LayoutControl;
			// 
			// lookUpEdit_ProtocolCan
			// 
			resources.ApplyResources(ProtocolCanEdit, "lookUpEdit_ProtocolCan");
			ProtocolCanEdit.Name = "lookUpEdit_ProtocolCan";
			ProtocolCanEdit.Properties.Appearance.Options.UseTextOptions = true;
			ProtocolCanEdit.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
			ProtocolCanEdit.Properties.Buttons.AddRange(new EditorButton[] {
				new EditorButton((ButtonPredefines) resources.GetObject("lookUpEdit_ProtocolCan.Properties.Buttons"))});
			ProtocolCanEdit.StyleController = LayoutControl;
			// 
			// spinEdit_LengthCan
			// 
			resources.ApplyResources(LengthCanEdit, "spinEdit_LengthCan");
			LengthCanEdit.Name = "spinEdit_LengthCan";
			LengthCanEdit.Properties.Buttons.AddRange(new EditorButton[] {
				new EditorButton((ButtonPredefines) resources.GetObject("spinEdit_LengthCan.Properties.Buttons"))});
			LengthCanEdit.Properties.IsFloatValue = false;
			LengthCanEdit.Properties.Mask.EditMask = resources.GetString("spinEdit_LengthCan.Properties.Mask.EditMask");
			LengthCanEdit.Properties.Mask.UseMaskAsDisplayFormat = (bool) resources.GetObject("spinEdit_LengthCan.Properties.Mask.UseMaskAsDisplayFormat");
			LengthCanEdit.Properties.MaxValue = new decimal(new int[] {3000, 0, 0, 0});
			LengthCanEdit.Properties.MinValue = new decimal(new int[] {150, 0, 0, 0});
			LengthCanEdit.StyleController = LayoutControl;
			// 
			// spinEdit_Address
			// 
			resources.ApplyResources(AddressEdit, "spinEdit_Address");
			AddressEdit.Name = "spinEdit_Address";
			AddressEdit.Properties.Buttons.AddRange(new EditorButton[] {
				new EditorButton((ButtonPredefines) resources.GetObject("spinEdit_Address.Properties.Buttons"))});
			AddressEdit.Properties.IsFloatValue = false;
			AddressEdit.Properties.MaskSettings.Set("mask", "##0");
			AddressEdit.Properties.MaxValue = new decimal(new int[] {254, 0, 0, 0});
			AddressEdit.Properties.MinValue = new decimal(new int[] {1, 0, 0, 0});
			AddressEdit.StyleController = LayoutControl;
			// 
			// spinEdit_EmptyLevel
			// 
			resources.ApplyResources(EmptyLevelEdit, "spinEdit_EmptyLevel");
			EmptyLevelEdit.Name = "spinEdit_EmptyLevel";
			EmptyLevelEdit.Properties.Buttons.AddRange(new EditorButton[] {
				new EditorButton((ButtonPredefines) resources.GetObject("spinEdit_EmptyLevel.Properties.Buttons"))});
			EmptyLevelEdit.Properties.IsFloatValue = false;
			EmptyLevelEdit.Properties.Mask.EditMask = resources.GetString("spinEdit_EmptyLevel.Properties.Mask.EditMask");
			EmptyLevelEdit.Properties.Mask.UseMaskAsDisplayFormat = (bool) resources.GetObject("spinEdit_EmptyLevel.Properties.Mask.UseMaskAsDisplayFormat");
			EmptyLevelEdit.Properties.MaxValue = new decimal(new int[] {65535, 0, 0, 0});
			EmptyLevelEdit.StyleController = LayoutControl;
			// 
			// spinEdit_FullLevel
			// 
			resources.ApplyResources(FullLevelEdit, "spinEdit_FullLevel");
			FullLevelEdit.Name = "spinEdit_FullLevel";
			FullLevelEdit.Properties.Buttons.AddRange(new EditorButton[] {
				new EditorButton((ButtonPredefines) resources.GetObject("spinEdit_FullLevel.Properties.Buttons"))});
			FullLevelEdit.Properties.IsFloatValue = false;
			FullLevelEdit.Properties.Mask.EditMask = resources.GetString("spinEdit_FullLevel.Properties.Mask.EditMask");
			FullLevelEdit.Properties.Mask.UseMaskAsDisplayFormat = (bool) resources.GetObject("spinEdit_FullLevel.Properties.Mask.UseMaskAsDisplayFormat");
			FullLevelEdit.Properties.MaxValue = new decimal(new int[] {65535, 0, 0, 0});
			FullLevelEdit.StyleController = LayoutControl;
			// 
			// spinEdit_AvgInterval
			// 
			resources.ApplyResources(AvgIntervalEdit, "spinEdit_AvgInterval");
			AvgIntervalEdit.Name = "spinEdit_AvgInterval";
			AvgIntervalEdit.Properties.Buttons.AddRange(new EditorButton[] {
				new EditorButton((ButtonPredefines) resources.GetObject("spinEdit_AvgInterval.Properties.Buttons"))});
			AvgIntervalEdit.Properties.DisplayFormat.FormatType = FormatType.Numeric;
			AvgIntervalEdit.Properties.EditFormat.FormatType = FormatType.Numeric;
			AvgIntervalEdit.Properties.IsFloatValue = false;
			AvgIntervalEdit.Properties.Mask.EditMask = resources.GetString("spinEdit_AvgInterval.Properties.Mask.EditMask");
			AvgIntervalEdit.Properties.Mask.UseMaskAsDisplayFormat = (bool) resources.GetObject("spinEdit_AvgInterval.Properties.Mask.UseMaskAsDisplayFormat");
			AvgIntervalEdit.Properties.MaxValue = new decimal(new int[] {200, 0, 0, 0});
			AvgIntervalEdit.StyleController = LayoutControl;
			// 
			// lookUpEdit_ConnectionSpeed
			// 
			resources.ApplyResources(ConnectionSpeedEdit, "lookUpEdit_ConnectionSpeed");
			ConnectionSpeedEdit.Name = "lookUpEdit_ConnectionSpeed";
			ConnectionSpeedEdit.Properties.Appearance.Options.UseTextOptions = true;
			ConnectionSpeedEdit.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
			ConnectionSpeedEdit.Properties.Buttons.AddRange(new EditorButton[] {
				new EditorButton((ButtonPredefines) resources.GetObject("lookUpEdit_ConnectionSpeed.Properties.Buttons"))});
			ConnectionSpeedEdit.StyleController = LayoutControl;
			// 
			// textEdit_Id
			// 
			resources.ApplyResources(IdEdit, "textEdit_Id");
			IdEdit.Name = "textEdit_Id";
			IdEdit.Properties.Appearance.Options.UseTextOptions = true;
			IdEdit.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
			IdEdit.Properties.MaxLength = 7;
			IdEdit.StyleController = LayoutControl;
			// 
			// buttonEdit_SettingsPassword
			// 
			resources.ApplyResources(PasswordEdit, "buttonEdit_SettingsPassword");
			PasswordEdit.Name = "buttonEdit_SettingsPassword";
			PasswordEdit.Properties.Appearance.Options.UseTextOptions = true;
			PasswordEdit.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
			editorButtonImageOptions1.SvgImage = Resources.ImageRefresh;
			editorButtonImageOptions1.SvgImageSize = new Size(16, 16);
			PasswordEdit.Properties.Buttons.AddRange(new EditorButton[] {
				new EditorButton((ButtonPredefines) resources.GetObject("buttonEdit_SettingsPassword.Properties.Buttons"),
					resources.GetString("buttonEdit_SettingsPassword.Properties.Buttons1"),
					(int) resources.GetObject("buttonEdit_SettingsPassword.Properties.Buttons2"),
					(bool) resources.GetObject("buttonEdit_SettingsPassword.Properties.Buttons3"),
					(bool) resources.GetObject("buttonEdit_SettingsPassword.Properties.Buttons4"),
					(bool) resources.GetObject("buttonEdit_SettingsPassword.Properties.Buttons5"),
					editorButtonImageOptions1,
					new KeyShortcut(Keys.None),
					serializableAppearanceObject1,
					serializableAppearanceObject2,
					serializableAppearanceObject3,
					serializableAppearanceObject4,
					resources.GetString("buttonEdit_SettingsPassword.Properties.Buttons6"),
					resources.GetString("buttonEdit_SettingsPassword.Properties.Buttons7"),
					(SuperToolTip) resources.GetObject("buttonEdit_SettingsPassword.Properties.Buttons8"),
					(ToolTipAnchor) resources.GetObject("buttonEdit_SettingsPassword.Properties.Buttons9"))});
			PasswordEdit.Properties.Mask.EditMask = resources.GetString("buttonEdit_SettingsPassword.Properties.Mask.EditMask");
			PasswordEdit.Properties.Mask.MaskType = (MaskType) resources.GetObject("buttonEdit_SettingsPassword.Properties.Mask.MaskType");
			PasswordEdit.StyleController = LayoutControl;
			PasswordEdit.ButtonClick += ButtonPressed;
			PasswordEdit.EditValueChanged += edit_EditValueChanged;
			PasswordEdit.Validating += PasswordEdit_Validating;
			// 
			// lookUpEdit_FreqOutputMode
			// 
			resources.ApplyResources(FreqOutputModeEdit, "lookUpEdit_FreqOutputMode");
			FreqOutputModeEdit.Name = "lookUpEdit_FreqOutputMode";
			FreqOutputModeEdit.Properties.Appearance.Options.UseTextOptions = true;
			FreqOutputModeEdit.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
			FreqOutputModeEdit.Properties.Buttons.AddRange(new EditorButton[] {
				new EditorButton((ButtonPredefines) resources.GetObject("lookUpEdit_FreqOutputMode.Properties.Buttons"))});
			FreqOutputModeEdit.StyleController = LayoutControl;
			// 
			// spinEdit_AnalogEmpty
			// 
			resources.ApplyResources(EmptyAnalogEdit, "spinEdit_AnalogEmpty");
			EmptyAnalogEdit.Name = "spinEdit_AnalogEmpty";
			EmptyAnalogEdit.Properties.Buttons.AddRange(new EditorButton[] {
				new EditorButton((ButtonPredefines) resources.GetObject("spinEdit_AnalogEmpty.Properties.Buttons"))});
			EmptyAnalogEdit.Properties.Increment = new decimal(new int[] {1, 0, 0, 65536});
			EmptyAnalogEdit.Properties.Mask.UseMaskAsDisplayFormat = (bool) resources.GetObject("spinEdit_AnalogEmpty.Properties.Mask.UseMaskAsDisplayFormat");
			EmptyAnalogEdit.Properties.MaskSettings.Set("mask", "#0.00");
			EmptyAnalogEdit.Properties.MaxValue = new decimal(new int[] {10, 0, 0, 0});
			EmptyAnalogEdit.StyleController = LayoutControl;
			// 
			// spinEdit_AnalogFull
			// 
			resources.ApplyResources(FullAnalogEdit, "spinEdit_AnalogFull");
			FullAnalogEdit.Name = "spinEdit_AnalogFull";
			FullAnalogEdit.Properties.Buttons.AddRange(new EditorButton[] {
				new EditorButton((ButtonPredefines) resources.GetObject("spinEdit_AnalogFull.Properties.Buttons"))});
			FullAnalogEdit.Properties.Increment = new decimal(new int[] {1, 0, 0, 65536});
			FullAnalogEdit.Properties.Mask.UseMaskAsDisplayFormat = (bool) resources.GetObject("spinEdit_AnalogFull.Properties.Mask.UseMaskAsDisplayFormat");
			FullAnalogEdit.Properties.MaskSettings.Set("mask", "#0.00");
			FullAnalogEdit.Properties.MaxValue = new decimal(new int[] {10, 0, 0, 0});
			FullAnalogEdit.StyleController = LayoutControl;
			// 
			// spinEdit_FreqFull
			// 
			resources.ApplyResources(FreqFullEdit, "spinEdit_FreqFull");
			FreqFullEdit.Name = "spinEdit_FreqFull";
			FreqFullEdit.Properties.Buttons.AddRange(new EditorButton[] {
				new EditorButton((ButtonPredefines) resources.GetObject("spinEdit_FreqFull.Properties.Buttons"))});
			FreqFullEdit.Properties.Mask.EditMask = resources.GetString("spinEdit_FreqFull.Properties.Mask.EditMask");
			FreqFullEdit.Properties.Mask.UseMaskAsDisplayFormat = (bool) resources.GetObject("spinEdit_FreqFull.Properties.Mask.UseMaskAsDisplayFormat");
			FreqFullEdit.Properties.MaxValue = new decimal(new int[] {3000, 0, 0, 0});
			FreqFullEdit.Properties.MinValue = new decimal(new int[] {100, 0, 0, 0});
			FreqFullEdit.StyleController = LayoutControl;
			// 
			// spinEdit_FreqEmpty
			// 
			resources.ApplyResources(FreqEmptyEdit, "spinEdit_FreqEmpty");
			FreqEmptyEdit.Name = "spinEdit_FreqEmpty";
			FreqEmptyEdit.Properties.Buttons.AddRange(new EditorButton[] {
				new EditorButton((ButtonPredefines) resources.GetObject("spinEdit_FreqEmpty.Properties.Buttons"))});
			FreqEmptyEdit.Properties.Mask.EditMask = resources.GetString("spinEdit_FreqEmpty.Properties.Mask.EditMask");
			FreqEmptyEdit.Properties.Mask.UseMaskAsDisplayFormat = (bool) resources.GetObject("spinEdit_FreqEmpty.Properties.Mask.UseMaskAsDisplayFormat");
			FreqEmptyEdit.Properties.MaxValue = new decimal(new int[] {3000, 0, 0, 0});
			FreqEmptyEdit.Properties.MinValue = new decimal(new int[] {100, 0, 0, 0});
			FreqEmptyEdit.StyleController = LayoutControl;
			// 
			// lookUpEdit_ModbusFormat
			// 
			resources.ApplyResources(ModbusFormatEdit, "lookUpEdit_ModbusFormat");
			ModbusFormatEdit.Name = "lookUpEdit_ModbusFormat";
			ModbusFormatEdit.Properties.Appearance.Options.UseTextOptions = true;
			ModbusFormatEdit.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
			ModbusFormatEdit.Properties.Buttons.AddRange(new EditorButton[] {
				new EditorButton((ButtonPredefines) resources.GetObject("lookUpEdit_ModbusFormat.Properties.Buttons"))});
			ModbusFormatEdit.StyleController = LayoutControl;
			// 
			// spinEdit_AutoOutPeriod
			// 
			resources.ApplyResources(AutoOutPeriodEdit, "spinEdit_AutoOutPeriod");
			AutoOutPeriodEdit.Name = "spinEdit_AutoOutPeriod";
			AutoOutPeriodEdit.Properties.Buttons.AddRange(new EditorButton[] {
				new EditorButton((ButtonPredefines) resources.GetObject("spinEdit_AutoOutPeriod.Properties.Buttons"))});
			AutoOutPeriodEdit.Properties.IsFloatValue = false;
			AutoOutPeriodEdit.Properties.Mask.EditMask = resources.GetString("spinEdit_AutoOutPeriod.Properties.Mask.EditMask");
			AutoOutPeriodEdit.Properties.Mask.UseMaskAsDisplayFormat = (bool) resources.GetObject("spinEdit_AutoOutPeriod.Properties.Mask.UseMaskAsDisplayFormat");
			AutoOutPeriodEdit.Properties.MaxValue = new decimal(new int[] {120, 0, 0, 0});
			AutoOutPeriodEdit.Properties.MinValue = new decimal(new int[] {1, 0, 0, 0});
			AutoOutPeriodEdit.StyleController = LayoutControl;
			// 
			// lookUpEdit_AutoOutput
			// 
			resources.ApplyResources(AutoOutputEdit, "lookUpEdit_AutoOutput");
			AutoOutputEdit.Name = "lookUpEdit_AutoOutput";
			AutoOutputEdit.Properties.Appearance.Options.UseTextOptions = true;
			AutoOutputEdit.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
			AutoOutputEdit.Properties.Buttons.AddRange(new EditorButton[] {
				new EditorButton((ButtonPredefines) resources.GetObject("lookUpEdit_AutoOutput.Properties.Buttons"))});
			AutoOutputEdit.StyleController = LayoutControl;
			AutoOutputEdit.EditValueChanged += AutoOutputEdit_EditValueChanged;
			// 
			// lookUpEdit_OutputFormat
			// 
			resources.ApplyResources(OutputFormatEdit, "lookUpEdit_OutputFormat");
			OutputFormatEdit.Name = "lookUpEdit_OutputFormat";
			OutputFormatEdit.Properties.Appearance.Options.UseTextOptions = true;
			OutputFormatEdit.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
			OutputFormatEdit.Properties.Buttons.AddRange(new EditorButton[] {
				new EditorButton((ButtonPredefines) resources.GetObject("lookUpEdit_OutputFormat.Properties.Buttons"))});
			OutputFormatEdit.StyleController = LayoutControl;
			// 
			// lueTurningOnAccelerometer
			// 
			resources.ApplyResources(AccelerometerEdit, "lueTurningOnAccelerometer");
			AccelerometerEdit.Name = "lueTurningOnAccelerometer";
			AccelerometerEdit.Properties.Appearance.Options.UseTextOptions = true;
			AccelerometerEdit.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
			AccelerometerEdit.Properties.Buttons.AddRange(new EditorButton[] {
				new EditorButton((ButtonPredefines) resources.GetObject("lueTurningOnAccelerometer.Properties.Buttons"))});
			AccelerometerEdit.StyleController = LayoutControl;
			// 
			// Root
			// 
			RootGroup.EnableIndentsWithoutBorders = DefaultBoolean.True;
			RootGroup.GroupBordersVisible = false;
			RootGroup.Items.AddRange(new BaseLayoutItem[] {
				FrequencyOutputGroup,
				MainGroup,
				_canGroup,
				AnalogOutputGroup});
			RootGroup.Name = "Root";
			RootGroup.OptionsItemText.TextToControlDistance = 15;
			RootGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			RootGroup.Size = new Size(722, 777);
			RootGroup.TextVisible = false;
			// 
			// layoutControlGroup_FrequencyOutput
			// 
			resources.ApplyResources(FrequencyOutputGroup, "layoutControlGroup_FrequencyOutput");
			FrequencyOutputGroup.Items.AddRange(new BaseLayoutItem[] {
				FreqSignalTypeItem,
				FreqFullItem,
				FreqEmptyItem,
				_spacerItem});
			FrequencyOutputGroup.Location = new Point(0, 316);
			FrequencyOutputGroup.Name = "layoutControlGroup_FrequencyOutput";
			FrequencyOutputGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(6, 6, 6, 6);
			FrequencyOutputGroup.Size = new Size(722, 257);
			// 
			// layoutControlItem_FreqSignalType
			// 
			FreqSignalTypeItem.Control = FreqOutputModeEdit;
			FreqSignalTypeItem.Location = new Point(0, 0);
			FreqSignalTypeItem.Name = "layoutControlItem_FreqSignalType";
			FreqSignalTypeItem.Size = new Size(704, 26);
			resources.ApplyResources(FreqSignalTypeItem, "layoutControlItem_FreqSignalType");
			FreqSignalTypeItem.TextSize = new Size(177, 16);
			// 
			// layoutControlItem_FreqFull
			// 
			FreqFullItem.Control = FreqFullEdit;
			resources.ApplyResources(FreqFullItem, "layoutControlItem_FreqFull");
			FreqFullItem.ImageOptions.SvgImage = Resources.About;
			FreqFullItem.ImageOptions.SvgImageSize = new Size(13, 13);
			FreqFullItem.Location = new Point(0, 26);
			FreqFullItem.Name = "layoutControlItem_FreqFull";
			FreqFullItem.OptionsToolTip.ToolTip = resources.GetString("resource.ToolTip");
			FreqFullItem.Size = new Size(704, 26);
			FreqFullItem.TextSize = new Size(177, 16);
			// 
			// layoutControlItem_FreqEmpty
			// 
			FreqEmptyItem.Control = FreqEmptyEdit;
			resources.ApplyResources(FreqEmptyItem, "layoutControlItem_FreqEmpty");
			FreqEmptyItem.ImageOptions.SvgImage = Resources.About;
			FreqEmptyItem.ImageOptions.SvgImageSize = new Size(13, 13);
			FreqEmptyItem.Location = new Point(0, 52);
			FreqEmptyItem.Name = "layoutControlItem_FreqEmpty";
			FreqEmptyItem.OptionsToolTip.ToolTip = resources.GetString("resource.ToolTip1");
			FreqEmptyItem.Size = new Size(704, 26);
			FreqEmptyItem.TextSize = new Size(177, 16);
			// 
			// emptySpaceItem1
			// 
			_spacerItem.AllowHotTrack = false;
			_spacerItem.Location = new Point(0, 78);
			_spacerItem.MinSize = new Size(10, 29);
			_spacerItem.Name = "emptySpaceItem1";
			_spacerItem.Size = new Size(704, 142);
			_spacerItem.SizeConstraintsType = SizeConstraintsType.Custom;
			_spacerItem.TextSize = new Size(0, 0);
			// 
			// layoutControlGroup1
			// 
			MainGroup.EnableIndentsWithoutBorders = DefaultBoolean.True;
			MainGroup.GroupBordersVisible = false;
			MainGroup.Items.AddRange(new BaseLayoutItem[] {
				OutputFormatItem,
				AvgIntervalItem,
				ConnectionSpeedItem,
				AddressItem,
				IdItem,
				PasswordItem,
				AutoOutputGroup,
				OutputRangeGroup,
				ModbusFormatItem});
			MainGroup.Location = new Point(0, 0);
			MainGroup.Name = "layoutControlGroup1";
			MainGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(6, 6, 0, 0);
			MainGroup.Size = new Size(722, 316);
			MainGroup.TextVisible = false;
			// 
			// layoutControlItem_OutputFormat
			// 
			OutputFormatItem.Control = OutputFormatEdit;
			resources.ApplyResources(OutputFormatItem, "layoutControlItem_OutputFormat");
			OutputFormatItem.Location = new Point(0, 208);
			OutputFormatItem.Name = "layoutControlItem_OutputFormat";
			OutputFormatItem.Size = new Size(706, 26);
			OutputFormatItem.TextSize = new Size(177, 16);
			// 
			// layoutControlItem_AvgInterval
			// 
			AvgIntervalItem.Control = AvgIntervalEdit;
			AvgIntervalItem.ImageOptions.SvgImage = Resources.About;
			AvgIntervalItem.ImageOptions.SvgImageSize = new Size(13, 13);
			AvgIntervalItem.Location = new Point(0, 130);
			AvgIntervalItem.Name = "layoutControlItem_AvgInterval";
			AvgIntervalItem.Size = new Size(706, 26);
			resources.ApplyResources(AvgIntervalItem, "layoutControlItem_AvgInterval");
			AvgIntervalItem.TextSize = new Size(177, 16);
			// 
			// layoutControlItem_ConnectionSpeed
			// 
			ConnectionSpeedItem.Control = ConnectionSpeedEdit;
			ConnectionSpeedItem.Location = new Point(0, 78);
			ConnectionSpeedItem.Name = "layoutControlItem_ConnectionSpeed";
			ConnectionSpeedItem.Size = new Size(706, 26);
			resources.ApplyResources(ConnectionSpeedItem, "layoutControlItem_ConnectionSpeed");
			ConnectionSpeedItem.TextSize = new Size(177, 16);
			// 
			// layoutControlItem_Address
			// 
			AddressItem.Control = AddressEdit;
			AddressItem.ImageOptions.SvgImage = Resources.About;
			AddressItem.ImageOptions.SvgImageSize = new Size(13, 13);
			AddressItem.Location = new Point(0, 52);
			AddressItem.Name = "layoutControlItem_Address";
			AddressItem.OptionsToolTip.ToolTip = resources.GetString("resource.ToolTip2");
			AddressItem.Size = new Size(706, 26);
			resources.ApplyResources(AddressItem, "layoutControlItem_Address");
			AddressItem.TextSize = new Size(177, 16);
			// 
			// layoutControlItem_Id
			// 
			IdItem.Control = IdEdit;
			IdItem.Location = new Point(0, 26);
			IdItem.Name = "layoutControlItem_Id";
			IdItem.Size = new Size(706, 26);
			resources.ApplyResources(IdItem, "layoutControlItem_Id");
			IdItem.TextSize = new Size(177, 16);
			// 
			// layoutControlItem_SettingsPassword
			// 
			PasswordItem.Control = PasswordEdit;
			PasswordItem.ImageOptions.SvgImage = Resources.About;
			PasswordItem.ImageOptions.SvgImageSize = new Size(13, 13);
			PasswordItem.Location = new Point(0, 0);
			PasswordItem.Name = "layoutControlItem_SettingsPassword";
			PasswordItem.OptionsToolTip.ToolTip = resources.GetString("resource.ToolTip3");
			PasswordItem.Size = new Size(706, 26);
			resources.ApplyResources(PasswordItem, "layoutControlItem_SettingsPassword");
			PasswordItem.TextSize = new Size(177, 16);
			// 
			// layoutControlGroup_AutoOutput
			// 
			AutoOutputGroup.GroupBordersVisible = false;
			AutoOutputGroup.Items.AddRange(new BaseLayoutItem[] {
				AutoOutputItem,
				AutoOutPeriodItem,
				AccelerometerItem});
			AutoOutputGroup.Location = new Point(0, 234);
			AutoOutputGroup.Name = "layoutControlGroup_AutoOutput";
			AutoOutputGroup.Size = new Size(706, 78);
			resources.ApplyResources(AutoOutputGroup, "layoutControlGroup_AutoOutput");
			// 
			// layoutControlItem_AutoOutput
			// 
			AutoOutputItem.Control = AutoOutputEdit;
			resources.ApplyResources(AutoOutputItem, "layoutControlItem_AutoOutput");
			AutoOutputItem.Location = new Point(0, 0);
			AutoOutputItem.Name = "layoutControlItem_AutoOutput";
			AutoOutputItem.Size = new Size(706, 26);
			AutoOutputItem.TextSize = new Size(177, 16);
			// 
			// layoutControlItem_AutoOutPeriod
			// 
			AutoOutPeriodItem.Control = AutoOutPeriodEdit;
			AutoOutPeriodItem.ImageOptions.SvgImage = Resources.About;
			AutoOutPeriodItem.ImageOptions.SvgImageSize = new Size(13, 13);
			AutoOutPeriodItem.Location = new Point(0, 26);
			AutoOutPeriodItem.Name = "layoutControlItem_AutoOutPeriod";
			AutoOutPeriodItem.OptionsToolTip.ToolTip = resources.GetString("resource.ToolTip4");
			AutoOutPeriodItem.Size = new Size(706, 26);
			resources.ApplyResources(AutoOutPeriodItem, "layoutControlItem_AutoOutPeriod");
			AutoOutPeriodItem.TextSize = new Size(177, 16);
			// 
			// lciTurningOnAccelerometer
			// 
			AccelerometerItem.Control = AccelerometerEdit;
			AccelerometerItem.Location = new Point(0, 52);
			AccelerometerItem.Name = "lciTurningOnAccelerometer";
			AccelerometerItem.Size = new Size(706, 26);
			resources.ApplyResources(AccelerometerItem, "lciTurningOnAccelerometer");
			AccelerometerItem.TextSize = new Size(177, 16);
			// 
			// layoutControlGroup_OutputRangeInfo
			// 
			OutputRangeGroup.GroupBordersVisible = false;
			OutputRangeGroup.Items.AddRange(new BaseLayoutItem[] {
				FullLevelItem,
				EmptyLevelItem});
			OutputRangeGroup.Location = new Point(0, 156);
			OutputRangeGroup.Name = "layoutControlGroup_OutputRangeInfo";
			OutputRangeGroup.Size = new Size(706, 52);
			resources.ApplyResources(OutputRangeGroup, "layoutControlGroup_OutputRangeInfo");
			// 
			// layoutControlItem_FullLevel
			// 
			FullLevelItem.Control = FullLevelEdit;
			FullLevelItem.ImageOptions.SvgImage = Resources.About;
			FullLevelItem.ImageOptions.SvgImageSize = new Size(13, 13);
			FullLevelItem.Location = new Point(0, 0);
			FullLevelItem.Name = "layoutControlItem_FullLevel";
			FullLevelItem.OptionsToolTip.ToolTip = resources.GetString("resource.ToolTip5");
			FullLevelItem.Size = new Size(706, 26);
			resources.ApplyResources(FullLevelItem, "layoutControlItem_FullLevel");
			FullLevelItem.TextSize = new Size(177, 16);
			// 
			// layoutControlItem_EmptyLevel
			// 
			EmptyLevelItem.Control = EmptyLevelEdit;
			EmptyLevelItem.ImageOptions.SvgImage = Resources.About;
			EmptyLevelItem.ImageOptions.SvgImageSize = new Size(13, 13);
			EmptyLevelItem.Location = new Point(0, 26);
			EmptyLevelItem.Name = "layoutControlItem_EmptyLevel";
			EmptyLevelItem.OptionsToolTip.ToolTip = resources.GetString("resource.ToolTip6");
			EmptyLevelItem.Size = new Size(706, 26);
			resources.ApplyResources(EmptyLevelItem, "layoutControlItem_EmptyLevel");
			EmptyLevelItem.TextSize = new Size(177, 16);
			// 
			// layoutControlItem_ModbusFormat
			// 
			ModbusFormatItem.Control = ModbusFormatEdit;
			resources.ApplyResources(ModbusFormatItem, "layoutControlItem_ModbusFormat");
			ModbusFormatItem.Location = new Point(0, 104);
			ModbusFormatItem.Name = "layoutControlItem_ModbusFormat";
			ModbusFormatItem.Size = new Size(706, 26);
			ModbusFormatItem.TextSize = new Size(177, 16);
			// 
			// layoutControlGroup_Can
			// 
			_canGroup.Items.AddRange(new BaseLayoutItem[] {
				SpeedCanItem,
				IdCanItem,
				LengthCanItem,
				ProtocolCanItem});
			_canGroup.Location = new Point(0, 662);
			_canGroup.Name = "layoutControlGroup_Can";
			_canGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(6, 6, 6, 6);
			_canGroup.Size = new Size(722, 115);
			resources.ApplyResources(_canGroup, "layoutControlGroup_Can");
			// 
			// layoutControlItem_SpeedCan
			// 
			SpeedCanItem.Control = SpeedCanEdit;
			SpeedCanItem.Location = new Point(544, 0);
			SpeedCanItem.Name = "layoutControlItem_SpeedCan";
			SpeedCanItem.Padding = new DevExpress.XtraLayout.Utils.Padding(7, 2, 2, 2);
			SpeedCanItem.Size = new Size(160, 26);
			resources.ApplyResources(SpeedCanItem, "layoutControlItem_SpeedCan");
			SpeedCanItem.TextAlignMode = TextAlignModeItem.AutoSize;
			SpeedCanItem.TextSize = new Size(54, 16);
			SpeedCanItem.TextToControlDistance = 5;
			// 
			// layoutControlItem_IdCan
			// 
			IdCanItem.Control = IdCanEdit;
			IdCanItem.Location = new Point(0, 0);
			IdCanItem.Name = "layoutControlItem_IdCan";
			IdCanItem.Size = new Size(544, 26);
			resources.ApplyResources(IdCanItem, "layoutControlItem_IdCan");
			IdCanItem.TextSize = new Size(177, 16);
			// 
			// layoutControlItem_LengthCan
			// 
			LengthCanItem.Control = LengthCanEdit;
			LengthCanItem.Location = new Point(0, 52);
			LengthCanItem.Name = "layoutControlItem_LengthCan";
			LengthCanItem.Size = new Size(704, 26);
			resources.ApplyResources(LengthCanItem, "layoutControlItem_LengthCan");
			LengthCanItem.TextSize = new Size(177, 16);
			// 
			// layoutControlItem_ProtocolCan
			// 
			ProtocolCanItem.Control = ProtocolCanEdit;
			ProtocolCanItem.Location = new Point(0, 26);
			ProtocolCanItem.Name = "layoutControlItem_ProtocolCan";
			ProtocolCanItem.Size = new Size(704, 26);
			resources.ApplyResources(ProtocolCanItem, "layoutControlItem_ProtocolCan");
			ProtocolCanItem.TextSize = new Size(177, 16);
			// 
			// layoutControlGroup_AnalogOutput
			// 
			AnalogOutputGroup.Items.AddRange(new BaseLayoutItem[] {
				AnalogFullItem,
				AnalogEmptyItem});
			AnalogOutputGroup.Location = new Point(0, 573);
			AnalogOutputGroup.Name = "layoutControlGroup_AnalogOutput";
			AnalogOutputGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(6, 6, 6, 6);
			AnalogOutputGroup.Size = new Size(722, 89);
			resources.ApplyResources(AnalogOutputGroup, "layoutControlGroup_AnalogOutput");
			// 
			// layoutControlItem_AnalogFull
			// 
			AnalogFullItem.Control = FullAnalogEdit;
			AnalogFullItem.Location = new Point(0, 0);
			AnalogFullItem.Name = "layoutControlItem_AnalogFull";
			AnalogFullItem.Size = new Size(704, 26);
			resources.ApplyResources(AnalogFullItem, "layoutControlItem_AnalogFull");
			AnalogFullItem.TextSize = new Size(177, 16);
			// 
			// layoutControlItem_AnalogEmpty
			// 
			AnalogEmptyItem.Control = EmptyAnalogEdit;
			AnalogEmptyItem.Location = new Point(0, 26);
			AnalogEmptyItem.Name = "layoutControlItem_AnalogEmpty";
			AnalogEmptyItem.Size = new Size(704, 26);
			resources.ApplyResources(AnalogEmptyItem, "layoutControlItem_AnalogEmpty");
			AnalogEmptyItem.TextSize = new Size(177, 16);
			// 
			// dxErrorProvider
			// 
			ErrorProvider.ContainerControl = this;
			// 
			// toolTipController
			// 
			_toolTipController.AutoPopDelay = 500000;
			// 
			// TklsConfigControl
			// 
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
			Controls.Add(LayoutControl);
			Name = "TklsConfigControl";
			resources.ApplyResources(this, "$this");
			Load += TklsConfigControl_Load;
			((ISupportInitialize) LayoutControl).EndInit();
			LayoutControl.ResumeLayout(false);
			((ISupportInitialize) IdCanEdit.Properties).EndInit();
			((ISupportInitialize) SpeedCanEdit.Properties).EndInit();
			((ISupportInitialize) ProtocolCanEdit.Properties).EndInit();
			((ISupportInitialize) LengthCanEdit.Properties).EndInit();
			((ISupportInitialize) AddressEdit.Properties).EndInit();
			((ISupportInitialize) EmptyLevelEdit.Properties).EndInit();
			((ISupportInitialize) FullLevelEdit.Properties).EndInit();
			((ISupportInitialize) AvgIntervalEdit.Properties).EndInit();
			((ISupportInitialize) ConnectionSpeedEdit.Properties).EndInit();
			((ISupportInitialize) IdEdit.Properties).EndInit();
			((ISupportInitialize) PasswordEdit.Properties).EndInit();
			((ISupportInitialize) FreqOutputModeEdit.Properties).EndInit();
			((ISupportInitialize) EmptyAnalogEdit.Properties).EndInit();
			((ISupportInitialize) FullAnalogEdit.Properties).EndInit();
			((ISupportInitialize) FreqFullEdit.Properties).EndInit();
			((ISupportInitialize) FreqEmptyEdit.Properties).EndInit();
			((ISupportInitialize) ModbusFormatEdit.Properties).EndInit();
			((ISupportInitialize) AutoOutPeriodEdit.Properties).EndInit();
			((ISupportInitialize) AutoOutputEdit.Properties).EndInit();
			((ISupportInitialize) OutputFormatEdit.Properties).EndInit();
			((ISupportInitialize) AccelerometerEdit.Properties).EndInit();
			((ISupportInitialize) RootGroup).EndInit();
			((ISupportInitialize) FrequencyOutputGroup).EndInit();
			((ISupportInitialize) FreqSignalTypeItem).EndInit();
			((ISupportInitialize) FreqFullItem).EndInit();
			((ISupportInitialize) FreqEmptyItem).EndInit();
			((ISupportInitialize) _spacerItem).EndInit();
			((ISupportInitialize) MainGroup).EndInit();
			((ISupportInitialize) OutputFormatItem).EndInit();
			((ISupportInitialize) AvgIntervalItem).EndInit();
			((ISupportInitialize) ConnectionSpeedItem).EndInit();
			((ISupportInitialize) AddressItem).EndInit();
			((ISupportInitialize) IdItem).EndInit();
			((ISupportInitialize) PasswordItem).EndInit();
			((ISupportInitialize) AutoOutputGroup).EndInit();
			((ISupportInitialize) AutoOutputItem).EndInit();
			((ISupportInitialize) AutoOutPeriodItem).EndInit();
			((ISupportInitialize) AccelerometerItem).EndInit();
			((ISupportInitialize) OutputRangeGroup).EndInit();
			((ISupportInitialize) FullLevelItem).EndInit();
			((ISupportInitialize) EmptyLevelItem).EndInit();
			((ISupportInitialize) ModbusFormatItem).EndInit();
			((ISupportInitialize) _canGroup).EndInit();
			((ISupportInitialize) SpeedCanItem).EndInit();
			((ISupportInitialize) IdCanItem).EndInit();
			((ISupportInitialize) LengthCanItem).EndInit();
			((ISupportInitialize) ProtocolCanItem).EndInit();
			((ISupportInitialize) AnalogOutputGroup).EndInit();
			((ISupportInitialize) AnalogFullItem).EndInit();
			((ISupportInitialize) AnalogEmptyItem).EndInit();
			((ISupportInitialize) ErrorProvider).EndInit();
			ResumeLayout(false);
		}
	}
}
