/*
 * A settings panel for a TklsParams set, in which each of eighteen settings gets a tick box placed
 * next to its layout item. A ticked box enables its item and makes ReadParamsFromEditors copy that
 * editor's value. WriteParamsToEditors ticks only the parameter codes the loaded set reports, and
 * ResetEditors unticks all of them. Customization_EditValueChanged is the one place that turns
 * ticks into enabled states. A ReaderWriterLockSlim acts as a re-entrancy flag: bulk tick updates
 * hold its read lock so the handler waits until they finish, and the pass that applies enabled
 * states holds its write lock.
 */
using DevExpress.XtraEditors;
using Devices.Tkls;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using USPConf.Helpers;
using USPConf.Properties;

namespace USPConf.Controls.Tkls.Configuration.Internet
{
    /// <summary>
    /// Panel in which every setting has its own tick box; only ticked settings are copied into
    /// TklsParams, and loading a set ticks exactly the settings it holds.
    /// </summary>
    internal class InternetTklsConfigControl : TklsConfigControl
    {
        /// <summary>
        /// Each tick box is paired with one layout item in the constructor. Its Checked state sets
        /// that item's Enabled and gates one assignment in ReadParamsFromEditors.
        /// </summary>
        private readonly CheckEdit _password_CB;
        private readonly CheckEdit _id_CB;
        private readonly CheckEdit _address_CB;
        private readonly CheckEdit _rs485Speed_CB;
        private readonly CheckEdit _averageInterval_CB;
        private readonly CheckEdit _outputRangeInfo_CB;
        private readonly CheckEdit _outputFormat_CB;
        private readonly CheckEdit _autoOutput_CB;
        private readonly CheckEdit _modbusFormat_CB;
        private readonly CheckEdit _frequencyOutputMode_CB;
        private readonly CheckEdit _fullTankFrequency_CB;
        private readonly CheckEdit _emptyTankFrequency_CB;
        private readonly CheckEdit _fullTankAnalog_CB;
        private readonly CheckEdit _emptyTankAnalog_CB;
        private readonly CheckEdit _idCan_CB;
        private readonly CheckEdit _speedCan_CB;
        private readonly CheckEdit _protocolCan_CB;
        private readonly CheckEdit _lengthCan_CB;
        /// <summary>
        /// Holds all eighteen tick boxes in field order. Only UpdateVisibility uses it, to untick
        /// everything, so a new box must be added here as well as in
        /// Customization_EditValueChanged, ReadParamsFromEditors and UpdateVisibility.
        /// </summary>
        private readonly CheckEdit[] _allCB;
        private IContainer components;

        /// <summary>
        /// Created with the default policy, which forbids recursive entry, so a thread may not take
        /// the write lock while it holds the read lock. Customization_EditValueChanged checks the
        /// read count before trying the write lock for this reason.
        /// </summary>
        private readonly ReaderWriterLockSlim _customization = new ReaderWriterLockSlim();

        public InternetTklsConfigControl()
        {
            // Must run first, because it configures the inherited editors and layout items that
            // CreateCB attaches tick boxes to.
            InitializeComponent();

            // Fixes the peripheral description the base layout is built for before the tick boxes
            // are attached to its items.
            SetDeviceInfo(new PeripheralsInfo(true, false, LlsLength.LLS_16, false, DacType.Balanced, false, false, false, true, true, true, true), null);

            ((Control)PasswordEdit).Validating += _password_Validating;

            // The read lock is held while the tick boxes are created so their change handlers skip
            // Customization_EditValueChanged; the fields they read are still null until every box
            // exists and _allCB is built.
            _customization.EnterReadLock();
            _password_CB = CreateCB(PasswordItem);

            _id_CB = CreateCB(IdItem);

            _address_CB = CreateCB(AddressItem);

            _rs485Speed_CB = CreateCB(ConnectionSpeedItem);

            _averageInterval_CB = CreateCB(AvgIntervalItem);

            // OutputRangeGroup is a whole group, so this one box governs both the empty and full
            // level editors. ReadParamsFromEditors copies them together into one OutputRangeInfo.
            _outputRangeInfo_CB = CreateCB(OutputRangeGroup);

            _outputFormat_CB = CreateCB(OutputFormatItem);

            // Likewise, one box covers the group holding the auto output mode and its period.
            _autoOutput_CB = CreateCB(AutoOutputGroup);

            _modbusFormat_CB = CreateCB(ModbusFormatItem);

            _frequencyOutputMode_CB = CreateCB(FreqSignalTypeItem);

            _fullTankFrequency_CB = CreateCB(FreqFullItem);

            _emptyTankFrequency_CB = CreateCB(FreqEmptyItem);

            _fullTankAnalog_CB = CreateCB(AnalogFullItem);

            _emptyTankAnalog_CB = CreateCB(AnalogEmptyItem);

            _idCan_CB = CreateCB(IdCanItem);

            _speedCan_CB = CreateCB(SpeedCanItem);

            _protocolCan_CB = CreateCB(ProtocolCanItem);

            _lengthCan_CB = CreateCB(LengthCanItem);

            _allCB = new[]
            {
                _password_CB,
                _id_CB,
                _address_CB,
                _rs485Speed_CB,
                _averageInterval_CB,
                _outputRangeInfo_CB,
                _outputFormat_CB,
                _autoOutput_CB,
                _modbusFormat_CB,
                _frequencyOutputMode_CB,
                _fullTankFrequency_CB,
                _emptyTankFrequency_CB,
                _fullTankAnalog_CB,
                _emptyTankAnalog_CB,
                _idCan_CB,
                _speedCan_CB,
                _protocolCan_CB,
                _lengthCan_CB
            };
            _customization.ExitReadLock();

            HideSpacerItem();

            // Applies the enabled states once, now that every tick box exists and the read lock is
            // released; all items start disabled if the boxes start unticked.
            Customization_EditValueChanged();
        }

        /// <summary>
        /// Blocks leaving the password editor while it is empty; the editor's mask also limits
        /// input to eight characters.
        /// </summary>
        private void _password_Validating(object sender, CancelEventArgs e)
        {
            // Only an empty text is rejected here; any non-empty text passes this check.
            if (string.IsNullOrEmpty(PasswordEdit.Text))
            {
                ErrorProvider.SetError(PasswordEdit, Resources.AuthControlCantBeEmpty,
                    DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical);
                // Setting Cancel keeps focus in the password editor until a non-empty value is
                // entered.
                e.Cancel = true;
            }
        }

        private CheckEdit CreateCB(DevExpress.XtraLayout.BaseLayoutItem controlLayoutItem)
        {
            // The handler ignores its sender and arguments. Any tick change re-applies every
            // item's enabled state and then runs ValidateChildren, whose result is discarded.
            return SettingsFormHelper.CreateCheckBoxItem(LayoutControl, controlLayoutItem,
                (_1, _2) => { Customization_EditValueChanged(); ValidateChildren(); });
        }

        /// <summary>
        /// Copies each tick box's Checked value into its item's Enabled. It runs after any single
        /// tick change and once after each bulk update.
        /// </summary>
        private void Customization_EditValueChanged()
        {
            // A positive read count marks a bulk update of the tick boxes (constructor or
            // UpdateVisibility); each tick change would re-enter here, so the enabled states are
            // applied once after the read lock is released instead of eighteen times.
            if (_customization.CurrentReadCount > 0)
            {
                return;
            }
            // The write lock is taken with a zero timeout so a tick change raised while the
            // enabled states are being applied returns at once instead of re-entering; the lock is
            // not recursive, and waiting on it from the same thread would throw.
            if (!_customization.TryEnterWriteLock(0))
            {
                return;
            }

            // BeginUpdate defers relayout, so the eighteen Enabled changes below cause a single
            // layout pass at EndUpdate.
            LayoutControl.BeginUpdate();
            try
            {
                PasswordItem.Enabled = _password_CB.Checked;
                IdItem.Enabled = _id_CB.Checked;
                AddressItem.Enabled = _address_CB.Checked;
                ConnectionSpeedItem.Enabled = _rs485Speed_CB.Checked;
                AvgIntervalItem.Enabled = _averageInterval_CB.Checked;
                OutputRangeGroup.Enabled = _outputRangeInfo_CB.Checked;
                OutputFormatItem.Enabled = _outputFormat_CB.Checked;
                AutoOutputGroup.Enabled = _autoOutput_CB.Checked;
                ModbusFormatItem.Enabled = _modbusFormat_CB.Checked;
                FreqSignalTypeItem.Enabled = _frequencyOutputMode_CB.Checked;
                FreqFullItem.Enabled = _fullTankFrequency_CB.Checked;
                FreqEmptyItem.Enabled = _emptyTankFrequency_CB.Checked;
                AnalogFullItem.Enabled = _fullTankAnalog_CB.Checked;
                AnalogEmptyItem.Enabled = _emptyTankAnalog_CB.Checked;
                IdCanItem.Enabled = _idCan_CB.Checked;
                SpeedCanItem.Enabled = _speedCan_CB.Checked;
                ProtocolCanItem.Enabled = _protocolCan_CB.Checked;
                LengthCanItem.Enabled = _lengthCan_CB.Checked;
            }
            finally
            {
                // Both steps sit in finally so that an exception in the assignments cannot leave
                // the layout held in update mode or the write lock held; a held write lock would
                // block every later pass.
                LayoutControl.EndUpdate();
                _customization.ExitWriteLock();
            }
        }

        /// <summary>
        /// Only ticked settings are copied; unticked fields of prms are left as they were, so the
        /// caller decides their default.
        /// </summary>
        public override void ReadParamsFromEditors(ref TklsParams prms)
        {
            // Editor values are copied as they stand; nothing here range-checks them beyond the
            // casts below.
            if (_password_CB.Checked)
            {
                prms.Password = PasswordEdit.Text;
            }
            if (_id_CB.Checked)
            {
                prms.BluetoothId = IdEdit.Text;
            }
            if (_address_CB.Checked)
            {
                // The editor masks ("##0", "N00") limit input; a value above 255 in AddressEdit,
                // which the byte cast would refuse, is capped at 255 before its cast.
                prms.Address = (byte)Math.Min(AddressEdit.Value, byte.MaxValue);
            }
            if (_rs485Speed_CB.Checked)
            {
                // EditValue must hold a boxed int; unboxing null or a value of another type
                // throws.
                prms.Rs485Speed = (int)ConnectionSpeedEdit.EditValue;
            }
            if (_averageInterval_CB.Checked)
            {
                // The decimal-to-ushort cast drops any fraction and throws OverflowException for
                // values outside 0 to 65535, so 45.9 is stored as 45.
                prms.AverageInterval = (ushort)AvgIntervalEdit.Value;
            }
            if (_outputRangeInfo_CB.Checked)
            {
                // Both levels come from separate editors and are stored as they are. Nothing here
                // checks that MINLEVEL is below MAXLEVEL, and each ushort cast truncates fractions
                // and throws above 65535.
                prms.OutputRangeInfo = new OutputRangeInfo() { MINLEVEL = (ushort)EmptyLevelEdit.Value, MAXLEVEL = (ushort)FullLevelEdit.Value };
            }
            if (_outputFormat_CB.Checked)
            {
                // The enum casts unbox EditValue, so the combo must hold a boxed TklsOutputFormat
                // or a boxed value of its underlying type. The same holds for the other enum casts
                // below.
                prms.OutputFormat = (TklsOutputFormat)OutputFormatEdit.EditValue;
            }
            if (_autoOutput_CB.Checked)
            {
                // Mode and period are read together because one tick box covers the whole group.
                // The period is cast from decimal to int, which drops any fraction.
                prms.AutoOutput = new AutoOutput() { AUTOVALUEFORMAT = (AutoOutputMode)AutoOutputEdit.EditValue, DATAOUTPUTPERIOD = (int)AutoOutPeriodEdit.Value };
            }
            if (_modbusFormat_CB.Checked)
            {
                prms.ModbusFormat = (TklsModbusFormat)ModbusFormatEdit.EditValue;
            }
            if (_frequencyOutputMode_CB.Checked)
            {
                prms.FrequencyOutputMode = (FrequencyOutputMode)FreqOutputModeEdit.EditValue;
            }
            // The frequencies go through the same ushort cast, so a value above 65535 throws
            // instead of wrapping. Assignment order does not matter, since each field is set on
            // its own.
            if (_emptyTankFrequency_CB.Checked)
            {
                prms.EmptyTankFrequency = (ushort)FreqEmptyEdit.Value;
            }
            if (_fullTankFrequency_CB.Checked)
            {
                prms.FullTankFrequency = (ushort)FreqFullEdit.Value;
            }
            if (_emptyTankAnalog_CB.Checked)
            {
                // Casting through ushort drops any fraction before widening to decimal, so 12.7 is
                // stored as 12.
                prms.EmptyTankAnalog = (decimal)(ushort)EmptyAnalogEdit.Value;
            }
            if (_fullTankAnalog_CB.Checked)
            {
                prms.FullTankAnalog = (decimal)(ushort)FullAnalogEdit.Value;
            }
            if (_idCan_CB.Checked)
            {
                // The CAN identifier, and the length below, are cast from decimal to int, which
                // drops any fraction; values beyond the int range throw.
                prms.IdCan = (int)IdCanEdit.Value;
            }
            if (_speedCan_CB.Checked)
            {
                prms.SpeedCan = (int)SpeedCanEdit.EditValue;
            }
            if (_protocolCan_CB.Checked)
            {
                prms.ProtocolCan = (ProtocolCan)ProtocolCanEdit.EditValue;
            }
            if (_lengthCan_CB.Checked)
            {
                prms.LengthCan = (int)LengthCanEdit.Value;
            }
        }

        public override void WriteParamsToEditors(TklsParams prms)
        {
            base.WriteParamsToEditors(prms);
            // The base class fills the editors first; ticks are then set only for the codes the
            // loaded set holds, so sending it back resends just those settings.
            UpdateVisibility(prms.GetInitializedParamCodes());
        }

        public override void ResetEditors()
        {
            // Unticks everything before the base clears the editors, so a reset panel sends
            // nothing until a setting is ticked again.
            UpdateVisibility(null);
            base.ResetEditors();
        }

        /// <summary>
        /// Sets the tick boxes rather than visibility: a box ends up ticked exactly when its code
        /// is in the list.
        /// </summary>
        private void UpdateVisibility(TklsParamCode[] initializedParamCodes)
        {
            // The read lock suppresses Customization_EditValueChanged for each of the eighteen
            // assignments below; the single call after the lock is released applies them all at
            // once.
            _customization.EnterReadLock();

            // A null code list means nothing is loaded, so every setting is unticked and none
            // would be sent.
            if (initializedParamCodes is null)
            {
                // A non-null empty array takes the other branch and gives the same result, since
                // every Contains check there is false.
                foreach (CheckEdit cb in _allCB)
                {
                    cb.Checked = false;
                }
            }
            else
            {
                // Every box is assigned, so ticks left from a previously loaded set are cleared.
                // For codes {PASSWORD, ADDRESS}, only those two boxes end up ticked, and
                // ReadParamsFromEditors then copies just Password and Address. Contains scans the
                // whole array, so duplicate codes are harmless.
                _password_CB.Checked = initializedParamCodes.Contains(TklsParamCode.PASSWORD);
                _id_CB.Checked = initializedParamCodes.Contains(TklsParamCode.BLUETOOTH_ID);
                _address_CB.Checked = initializedParamCodes.Contains(TklsParamCode.ADDRESS);
                _rs485Speed_CB.Checked = initializedParamCodes.Contains(TklsParamCode.RS485_SPEED);
                _averageInterval_CB.Checked = initializedParamCodes.Contains(TklsParamCode.AVERAGE_INTERVAL);
                _outputRangeInfo_CB.Checked = initializedParamCodes.Contains(TklsParamCode.OUTPUT_RANGE_INFO);
                _outputFormat_CB.Checked = initializedParamCodes.Contains(TklsParamCode.OUTPUT_FORMAT);
                _autoOutput_CB.Checked = initializedParamCodes.Contains(TklsParamCode.AUTO_OUTPUT);
                _modbusFormat_CB.Checked = initializedParamCodes.Contains(TklsParamCode.MODBUS_FORMAT);
                // FREQUENCY_OUTPUT maps to the box for the frequency output mode, which
                // ReadParamsFromEditors copies into FrequencyOutputMode.
                _frequencyOutputMode_CB.Checked = initializedParamCodes.Contains(TklsParamCode.FREQUENCY_OUTPUT);
                _emptyTankFrequency_CB.Checked = initializedParamCodes.Contains(TklsParamCode.EMPTY_TANK_FREQ);
                _fullTankFrequency_CB.Checked = initializedParamCodes.Contains(TklsParamCode.FULL_TANK_FREQ);
                _emptyTankAnalog_CB.Checked = initializedParamCodes.Contains(TklsParamCode.EMPTY_TANK_ANALOG);
                _fullTankAnalog_CB.Checked = initializedParamCodes.Contains(TklsParamCode.FULL_TANK_ANALOG);
                _idCan_CB.Checked = initializedParamCodes.Contains(TklsParamCode.ID_CAN);
                _speedCan_CB.Checked = initializedParamCodes.Contains(TklsParamCode.SPEED_CAN);
                _protocolCan_CB.Checked = initializedParamCodes.Contains(TklsParamCode.PROTOCOL_CAN);
                _lengthCan_CB.Checked = initializedParamCodes.Contains(TklsParamCode.LENGTH_CAN);
            }

            _customization.ExitReadLock();

            // Must follow ExitReadLock, since Customization_EditValueChanged returns early while
            // any read lock is held.
            Customization_EditValueChanged();
        }

        private void InternetTklsConfigControl_Load(object sender, EventArgs e)
        {
            // Removes the size cap on SpeedCanEdit once loaded, so it stretches with its layout
            // item like the other editors.
            SpeedCanEdit.MaximumSize = Size.Empty;
        }

        /// <summary>
        /// Disposes the designer container if one exists, then defers to the base.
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
        /// Configures the editors and layout items inherited from the base. Every BeginInit is
        /// paired with an EndInit at the end, so the property changes in between are applied
        /// together. The SetChildIndex calls bring each editor to the front of LayoutControl's
        /// z-order. The numeric masks allow no decimal places, and some add a unit suffix. The last
        /// step wires InternetTklsConfigControl_Load.
        /// </summary>
        private void InitializeComponent()
        {
            ((ISupportInitialize)LayoutControl).BeginInit();
            LayoutControl.SuspendLayout();
            ((ISupportInitialize)RootGroup).BeginInit();
            ((ISupportInitialize)EmptyLevelEdit.Properties).BeginInit();
            ((ISupportInitialize)FullLevelEdit.Properties).BeginInit();
            ((ISupportInitialize)AvgIntervalEdit.Properties).BeginInit();
            ((ISupportInitialize)ConnectionSpeedEdit.Properties).BeginInit();
            ((ISupportInitialize)IdEdit.Properties).BeginInit();
            ((ISupportInitialize)PasswordEdit.Properties).BeginInit();
            ((ISupportInitialize)PasswordItem).BeginInit();
            ((ISupportInitialize)IdItem).BeginInit();
            ((ISupportInitialize)ConnectionSpeedItem).BeginInit();
            ((ISupportInitialize)AvgIntervalItem).BeginInit();
            ((ISupportInitialize)FullLevelItem).BeginInit();
            ((ISupportInitialize)EmptyLevelItem).BeginInit();
            ((ISupportInitialize)AddressEdit.Properties).BeginInit();
            ((ISupportInitialize)AddressItem).BeginInit();
            ((ISupportInitialize)FreqOutputModeEdit.Properties).BeginInit();
            ((ISupportInitialize)FreqFullEdit.Properties).BeginInit();
            ((ISupportInitialize)FreqEmptyEdit.Properties).BeginInit();
            ((ISupportInitialize)ModbusFormatEdit.Properties).BeginInit();
            ((ISupportInitialize)AutoOutPeriodEdit.Properties).BeginInit();
            ((ISupportInitialize)AutoOutputEdit.Properties).BeginInit();
            ((ISupportInitialize)OutputFormatEdit.Properties).BeginInit();
            ((ISupportInitialize)FrequencyOutputGroup).BeginInit();
            ((ISupportInitialize)FreqSignalTypeItem).BeginInit();
            ((ISupportInitialize)FreqFullItem).BeginInit();
            ((ISupportInitialize)FreqEmptyItem).BeginInit();
            ((ISupportInitialize)ModbusFormatItem).BeginInit();
            ((ISupportInitialize)AutoOutPeriodItem).BeginInit();
            ((ISupportInitialize)AutoOutputItem).BeginInit();
            ((ISupportInitialize)OutputFormatItem).BeginInit();
            ((ISupportInitialize)MainGroup).BeginInit();
            ((ISupportInitialize)OutputRangeGroup).BeginInit();
            ((ISupportInitialize)AutoOutputGroup).BeginInit();
            ((ISupportInitialize)LengthCanItem).BeginInit();
            ((ISupportInitialize)ProtocolCanItem).BeginInit();
            ((ISupportInitialize)SpeedCanItem).BeginInit();
            ((ISupportInitialize)IdCanItem).BeginInit();
            ((ISupportInitialize)IdCanEdit.Properties).BeginInit();
            ((ISupportInitialize)SpeedCanEdit.Properties).BeginInit();
            ((ISupportInitialize)ProtocolCanEdit.Properties).BeginInit();
            ((ISupportInitialize)LengthCanEdit.Properties).BeginInit();
            SuspendLayout();

            LayoutControl.AllowCustomization = false;
            LayoutControl.OptionsView.UseDefaultDragAndDropRendering = false;
            LayoutControl.Size = new Size(722, 546);
            LayoutControl.Controls.SetChildIndex(LengthCanEdit, 0);
            LayoutControl.Controls.SetChildIndex(ProtocolCanEdit, 0);
            LayoutControl.Controls.SetChildIndex(SpeedCanEdit, 0);
            LayoutControl.Controls.SetChildIndex(IdCanEdit, 0);
            LayoutControl.Controls.SetChildIndex(OutputFormatEdit, 0);
            LayoutControl.Controls.SetChildIndex(AutoOutputEdit, 0);
            LayoutControl.Controls.SetChildIndex(AutoOutPeriodEdit, 0);
            LayoutControl.Controls.SetChildIndex(ModbusFormatEdit, 0);
            LayoutControl.Controls.SetChildIndex(FreqEmptyEdit, 0);
            LayoutControl.Controls.SetChildIndex(FreqFullEdit, 0);
            LayoutControl.Controls.SetChildIndex(FreqOutputModeEdit, 0);
            LayoutControl.Controls.SetChildIndex(PasswordEdit, 0);
            LayoutControl.Controls.SetChildIndex(IdEdit, 0);
            LayoutControl.Controls.SetChildIndex(ConnectionSpeedEdit, 0);
            LayoutControl.Controls.SetChildIndex(AvgIntervalEdit, 0);
            LayoutControl.Controls.SetChildIndex(FullLevelEdit, 0);
            LayoutControl.Controls.SetChildIndex(EmptyLevelEdit, 0);
            LayoutControl.Controls.SetChildIndex(AddressEdit, 0);

            RootGroup.OptionsItemText.TextToControlDistance = 15;
            RootGroup.Size = new Size(705, 572);

            EmptyLevelEdit.Properties.Mask.EditMask = "N00";
            EmptyLevelEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            EmptyLevelEdit.Size = new Size(520, 22);

            FullLevelEdit.Properties.Mask.EditMask = "N00";
            FullLevelEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            FullLevelEdit.Size = new Size(520, 22);

            AvgIntervalEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            AvgIntervalEdit.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            AvgIntervalEdit.Properties.Mask.EditMask = "##0 сек.";
            AvgIntervalEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            AvgIntervalEdit.Size = new Size(520, 22);

            ConnectionSpeedEdit.Properties.Appearance.Options.UseTextOptions = true;
            ConnectionSpeedEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            ConnectionSpeedEdit.Size = new Size(520, 22);

            IdEdit.Properties.Appearance.Options.UseTextOptions = true;
            IdEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            IdEdit.Size = new Size(520, 22);

            PasswordEdit.Properties.Appearance.Options.UseTextOptions = true;
            PasswordEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            PasswordEdit.Properties.Mask.EditMask = ".{8}";
            PasswordEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            PasswordEdit.Size = new Size(520, 22);

            PasswordItem.OptionsToolTip.ToolTip = "Пароль на изменение настроек";
            PasswordItem.Size = new Size(689, 26);

            IdItem.Size = new Size(689, 26);
            ConnectionSpeedItem.Size = new Size(689, 26);
            AvgIntervalItem.Size = new Size(689, 26);
            FullLevelItem.Size = new Size(689, 26);
            EmptyLevelItem.Size = new Size(689, 26);

            AddressEdit.Properties.Mask.EditMask = "##0";
            AddressEdit.Size = new Size(520, 22);

            AddressItem.Size = new Size(689, 26);

            FreqOutputModeEdit.Properties.Appearance.Options.UseTextOptions = true;
            FreqOutputModeEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            FreqOutputModeEdit.Size = new Size(518, 22);

            FreqFullEdit.Properties.Mask.EditMask = "#,##0 Гц";
            FreqFullEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            FreqFullEdit.Size = new Size(518, 22);

            FreqEmptyEdit.Properties.Mask.EditMask = "#,##0 Гц";
            FreqEmptyEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            FreqEmptyEdit.Size = new Size(518, 22);

            ModbusFormatEdit.Location = new Point(175, 290);
            ModbusFormatEdit.Properties.Appearance.Options.UseTextOptions = true;
            ModbusFormatEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            ModbusFormatEdit.Size = new Size(520, 22);

            AutoOutPeriodEdit.Properties.Mask.EditMask = "##0 сек.";
            AutoOutPeriodEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            AutoOutPeriodEdit.Size = new Size(520, 22);

            AutoOutputEdit.Properties.Appearance.Options.UseTextOptions = true;
            AutoOutputEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            AutoOutputEdit.Size = new Size(520, 22);

            OutputFormatEdit.Properties.Appearance.Options.UseTextOptions = true;
            OutputFormatEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            OutputFormatEdit.Size = new Size(520, 22);

            FrequencyOutputGroup.Size = new Size(705, 115);

            FreqSignalTypeItem.Size = new Size(687, 26);
            FreqFullItem.Size = new Size(687, 26);
            FreqEmptyItem.Size = new Size(687, 26);

            ModbusFormatItem.Location = new Point(0, 286);
            ModbusFormatItem.Size = new Size(689, 26);

            AutoOutPeriodItem.Size = new Size(689, 26);
            AutoOutputItem.Size = new Size(689, 26);
            OutputFormatItem.Size = new Size(689, 26);

            MainGroup.Size = new Size(705, 316);

            OutputRangeGroup.Size = new Size(689, 52);
            AutoOutputGroup.Size = new Size(689, 52);

            LengthCanItem.Location = new Point(0, 78);
            LengthCanItem.Size = new Size(687, 26);

            ProtocolCanItem.Location = new Point(0, 52);
            ProtocolCanItem.Size = new Size(687, 26);

            SpeedCanItem.Location = new Point(0, 26);
            SpeedCanItem.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            SpeedCanItem.Size = new Size(687, 26);
            SpeedCanItem.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.UseParentOptions;
            SpeedCanItem.TextSize = new Size(150, 16);
            SpeedCanItem.TextToControlDistance = 15;

            IdCanItem.Size = new Size(687, 26);

            IdCanEdit.Properties.Mask.EditMask = "N00";
            IdCanEdit.Size = new Size(518, 22);

            SpeedCanEdit.Location = new Point(176, 487);
            SpeedCanEdit.Properties.Appearance.Options.UseTextOptions = true;
            SpeedCanEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            SpeedCanEdit.Size = new Size(518, 22);

            ProtocolCanEdit.Location = new Point(176, 513);
            ProtocolCanEdit.Properties.Appearance.Options.UseTextOptions = true;
            ProtocolCanEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            ProtocolCanEdit.Size = new Size(518, 22);

            LengthCanEdit.Location = new Point(176, 539);
            LengthCanEdit.Properties.Mask.EditMask = "#,##0 мм";
            LengthCanEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            LengthCanEdit.Size = new Size(518, 22);

            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Inherit;
            Name = "InternetTklsConfigControl";
            Size = new Size(722, 546);
            Load += InternetTklsConfigControl_Load;

            ((ISupportInitialize)LayoutControl).EndInit();
            LayoutControl.ResumeLayout(false);
            ((ISupportInitialize)RootGroup).EndInit();
            ((ISupportInitialize)EmptyLevelEdit.Properties).EndInit();
            ((ISupportInitialize)FullLevelEdit.Properties).EndInit();
            ((ISupportInitialize)AvgIntervalEdit.Properties).EndInit();
            ((ISupportInitialize)ConnectionSpeedEdit.Properties).EndInit();
            ((ISupportInitialize)IdEdit.Properties).EndInit();
            ((ISupportInitialize)PasswordEdit.Properties).EndInit();
            ((ISupportInitialize)PasswordItem).EndInit();
            ((ISupportInitialize)IdItem).EndInit();
            ((ISupportInitialize)ConnectionSpeedItem).EndInit();
            ((ISupportInitialize)AvgIntervalItem).EndInit();
            ((ISupportInitialize)FullLevelItem).EndInit();
            ((ISupportInitialize)EmptyLevelItem).EndInit();
            ((ISupportInitialize)AddressEdit.Properties).EndInit();
            ((ISupportInitialize)AddressItem).EndInit();
            ((ISupportInitialize)FreqOutputModeEdit.Properties).EndInit();
            ((ISupportInitialize)FreqFullEdit.Properties).EndInit();
            ((ISupportInitialize)FreqEmptyEdit.Properties).EndInit();
            ((ISupportInitialize)ModbusFormatEdit.Properties).EndInit();
            ((ISupportInitialize)AutoOutPeriodEdit.Properties).EndInit();
            ((ISupportInitialize)AutoOutputEdit.Properties).EndInit();
            ((ISupportInitialize)OutputFormatEdit.Properties).EndInit();
            ((ISupportInitialize)FrequencyOutputGroup).EndInit();
            ((ISupportInitialize)FreqSignalTypeItem).EndInit();
            ((ISupportInitialize)FreqFullItem).EndInit();
            ((ISupportInitialize)FreqEmptyItem).EndInit();
            ((ISupportInitialize)ModbusFormatItem).EndInit();
            ((ISupportInitialize)AutoOutPeriodItem).EndInit();
            ((ISupportInitialize)AutoOutputItem).EndInit();
            ((ISupportInitialize)OutputFormatItem).EndInit();
            ((ISupportInitialize)MainGroup).EndInit();
            ((ISupportInitialize)OutputRangeGroup).EndInit();
            ((ISupportInitialize)AutoOutputGroup).EndInit();
            ((ISupportInitialize)LengthCanItem).EndInit();
            ((ISupportInitialize)ProtocolCanItem).EndInit();
            ((ISupportInitialize)SpeedCanItem).EndInit();
            ((ISupportInitialize)IdCanItem).EndInit();
            ((ISupportInitialize)IdCanEdit.Properties).EndInit();
            ((ISupportInitialize)SpeedCanEdit.Properties).EndInit();
            ((ISupportInitialize)ProtocolCanEdit.Properties).EndInit();
            ((ISupportInitialize)LengthCanEdit.Properties).EndInit();
            ResumeLayout(false);
        }
    }
}
