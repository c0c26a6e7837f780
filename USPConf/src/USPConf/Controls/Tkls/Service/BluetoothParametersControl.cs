/*
 * Edits the Bluetooth part of a TklsParams object: lookups are filled on Load, ApplyDeviceInfo
 * decides whether the Bluetooth rows are shown, and LoadParams/SaveParams copy values between the
 * editors and the parameter object. LoadParams and SaveParams both read BluetoothEnabled, so
 * ApplyDeviceInfo has to run before them for the flag to match the device. SubscribeEvents is
 * separate from the constructor and must be called to get revalidation on PIN edits and error-icon
 * refresh on style changes.
 */
using DevExpress.Utils;
using Devices.Tkls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using USPConf.Helpers;
using USPConf.Properties;
using Devices;
using USPConf.Controls.ParamsEditor;


namespace USPConf.Controls.Tkls.Service
{
    internal partial class BluetoothParametersControl : ControlBase, IParamsEditor
    {
        /// <summary>
        /// Gates the Bluetooth power and advertisement-format rows; false until ApplyDeviceInfo
        /// sets it.
        /// </summary>
        protected bool BluetoothEnabled;
        protected bool IsLswlFirmware;

        public override System.Drawing.Size MinSize => layoutControl.Root.MinSize;
        public override System.Drawing.Size MaxSize => System.Drawing.Size.Empty;

        public BluetoothParametersControl()
        {
            InitializeComponent();

            Load += BluetoothParametersControl_Load;
        }

        /// <summary>
        /// Typing in the PIN box reruns validation on each change.
        /// </summary>
        public void SubscribeEvents()
        {
            StyleChanged += OnAppearanceChanged;
            pinTextEdit.TextChanged += (s, e) => ValidateChildren();
            LookAndFeel.StyleChanged += OnAppearanceChanged;
        }

        /// <summary>
        /// Lookups are bound here rather than in the constructor, so their data sources exist only
        /// once the control has loaded.
        /// </summary>
        private void BluetoothParametersControl_Load(object sender, EventArgs e)
        {
            SettingsFormHelper.BindLookUpData(pinEnabledLookUp, SettingsFormHelper.EnumerateResourceOptions().ToList());

            SettingsFormHelper.BindLookUpData(advertisementFormatLookUp, GetAdvFormats().ToList());

            advertisementFormatItem.OptionsToolTip.ToolTip =
                "Новый формат данных предназначен для работы датчика с приложением TKLS Monitor и контроллерами АвтоГРАФ серии Х.\n" +
                "Старый формат данных предназначен для работы датчика с контроллерами АвтоГРАФ серии GSM";

            OnXtraSizeChanged();
        }

        private void OnAppearanceChanged(object sender, EventArgs e)
        {
            dxErrorProvider.RefreshControls();
        }

        /// <summary>
        /// The bool value is what ends up in BluetoothInfo as the advertisement-format flag: false
        /// for the first entry, true for the second.
        /// </summary>
        private IEnumerable<object> GetAdvFormats()
        {
            yield return new DisplayValuePair<string, bool>(Resources.TklsBluetoothAdvertisementFormatMonitor, false);
            yield return new DisplayValuePair<string, bool>(Resources.TklsBluetoothAdvertisementFormatAutograph, true);
        }

        /// <summary>
        /// A null firmware version enables Bluetooth without checking peripherals and leaves
        /// IsLswlFirmware unchanged. Otherwise, for example, Prefix "LSWL" gives false even when
        /// peripherals.Bluetooth is true.
        /// </summary>
        public void ApplyDeviceInfo(PeripheralsInfo peripherals, FirmwareVersion firmwareVersion)
        {
            if (firmwareVersion == null)
            {
                BluetoothEnabled = true;
            }
            else
            {
                IsLswlFirmware = firmwareVersion.Prefix == "LSWL";
                BluetoothEnabled = IsLswlFirmware
                    ? false
                    : peripherals.Bluetooth;
            }

            UpdateAppearance();
        }

        /// <summary>
        /// Rebinds the power lookup on every call, so any earlier selection in it must be set again
        /// afterwards.
        /// </summary>
        private void UpdateAppearance()
        {
            List<object> basicValues = SettingsFormHelper.EnumerateResourceOptions().ToList();

            bluetoothItem.Visibility = advertisementFormatItem.Visibility =
                DevExpress.XtraLayout.Utils.LayoutVisibilityConvertor.FromBoolean(BluetoothEnabled);
            SettingsFormHelper.BindLookUpData(bluetoothLookUp, basicValues);
        }

        /// <summary>
        /// Power gets index 0; the advertisement format gets true, the second entry from
        /// GetAdvFormats.
        /// </summary>
        public virtual void ClearInputs()
        {
            pinEnabledLookUp.EditValue = false;
            pinTextEdit.Text = String.Empty;
            advertisementFormatLookUp.EditValue = true;
            bluetoothLookUp.ItemIndex = 0;
        }

        /// <summary>
        /// Each lookup it reads must hold a bool EditValue, or the cast throws.
        /// </summary>
        public virtual void SaveParams(ref TklsParams paramObj)
        {
            bool bluetooth = false;
            bool advFormat = false;
            // With Bluetooth hidden, power and format are saved as false whatever the editors
            // show.
            if (BluetoothEnabled)
            {
                bluetooth = (bool)bluetoothLookUp.EditValue;
                advFormat = (bool)advertisementFormatLookUp.EditValue;
            }
            bool bluetoothPin = (bool)pinEnabledLookUp.EditValue;


            BluetoothInfo bluetoothInfo = new BluetoothInfo(bluetoothPin, advFormat);
            paramObj.BluetoothInfo = bluetoothInfo;
            paramObj.BluetoothPin = pinTextEdit.Text;
            paramObj.BluetoothPower = bluetooth;
        }

        public virtual void LoadParams(TklsParams paramObj)
        {
            if (paramObj == null || paramObj.IsEmpty)
            {
                ClearInputs();
                return;
            }

            TklsParamCode[] initializedParams = paramObj.GetInitializedParamCodes();

            // PIN-enabled and format are loaded only when RADIO_PASSWORD is initialized; otherwise
            // the editors keep their current values.
            if (initializedParams.Contains(TklsParamCode.RADIO_PASSWORD))
            {
                pinEnabledLookUp.EditValue = paramObj.BluetoothInfo.PinEnabled;
                if (BluetoothEnabled)
                    advertisementFormatLookUp.EditValue = paramObj.BluetoothInfo.OldAdvFormat;
            }

            // Copied unconditionally, unlike the lookups.
            pinTextEdit.Text = paramObj.BluetoothPin;
            // A hidden Bluetooth row loads as false even if the stored power is on.
            if (initializedParams.Contains(TklsParamCode.RADIO))
                bluetoothLookUp.EditValue = BluetoothEnabled && paramObj.BluetoothPower;
        }

        public override bool ValidateChildren()
        {
            bool result = base.ValidateChildren();
            return result;
        }
    }
}
