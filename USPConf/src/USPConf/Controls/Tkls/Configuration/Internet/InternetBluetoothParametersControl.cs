/*
 * Adapts the shared Bluetooth parameter panel so that it edits only Bluetooth power. The
 * constructor drops the advertisement-format and PIN items, and InitializeControls adds a checkbox
 * next to the power lookup. The checkbox decides whether power is written on save, and
 * SetBleEnabled enables the lookup only while the checkbox is ticked. InitializeControls must run
 * before loading, saving or clearing, because it creates the checkbox those methods read. A read
 * lock marks batch changes so that SetBleEnabled skips its work until the batch ends.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using Devices.Tkls;
using USPConf.Helpers;
using USPConf.Controls.Tkls.Service;

namespace USPConf.Controls.Tkls.Configuration.Internet;

internal class InternetBluetoothParametersControl : BluetoothParametersControl
{
    /// <summary>
    /// This is held as a read lock while the checkbox is changed in a batch. SetBleEnabled sees the
    /// read count and skips, so the enable state is applied once after the lock is released.
    /// </summary>
    private readonly ReaderWriterLockSlim bluetoothLockSlim = new();
    private CheckEdit useBluetoothPowerCheckEdit;
    /// <summary>
    /// These checkboxes are unticked when no parameter codes are given. The array holds only the
    /// power checkbox.
    /// </summary>
    private CheckEdit[] bluetoothControlsWithoutPower;

    public InternetBluetoothParametersControl()
    {
        layoutControl.Remove(advertisementFormatItem);
        layoutControl.Remove(pinItem);
        layoutControl.Remove(pinEnabledItem);
        advertisementFormatLookUp.Visible = false;
        pinTextEdit.Visible = false;
        pinEnabledLookUp.Visible = false;
    }

    public void InitializeControls()
    {
        SubscribeEvents();
        bluetoothLockSlim.EnterReadLock();
        bluetoothItem.Visibility = LayoutVisibilityConvertor.FromBoolean(true);
        List<object> powers = SettingsFormHelper.EnumerateResourceOptions().ToList();
        SettingsFormHelper.BindLookUpData(bluetoothLookUp, powers);
        useBluetoothPowerCheckEdit = CreateCheckEditInLayoutItemAndAddToLayoutControl(bluetoothItem);
        bluetoothControlsWithoutPower = new[] { useBluetoothPowerCheckEdit };
        bluetoothLockSlim.ExitReadLock();
        // This runs after the read lock is released, because SetBleEnabled returns early while the
        // lock is held.
        SetBleEnabled();
    }

    private CheckEdit CreateCheckEditInLayoutItemAndAddToLayoutControl(BaseLayoutItem layoutItem)
    {
        return SettingsFormHelper.CreateCheckBoxItem(layoutControl, layoutItem, TestBluetoothValueChanged);
    }

    private void TestBluetoothValueChanged(object sender, EventArgs args)
    {
        SetBleEnabled();
        ValidateChildren();
    }

    private void SetBleEnabled()
    {
        // While any read lock is held, this returns without change, and the batch caller applies
        // the state itself afterwards.
        if (bluetoothLockSlim.CurrentReadCount > 0)
            return;

        // The zero timeout means that if the lock can't be taken at once, the update is skipped
        // rather than waited for.
        if (!bluetoothLockSlim.TryEnterWriteLock(0))
            return;

        layoutControl.BeginUpdate();
        try
        {
            bluetoothItem.Enabled = useBluetoothPowerCheckEdit.Checked;
        }
        finally
        {
            layoutControl.EndUpdate();
            bluetoothLockSlim.ExitWriteLock();
        }
    }

    public override void SaveParams(ref TklsParams @params)
    {
        // Null params have nothing to receive values.
        if (@params == null)
            return;

        // An unchecked box leaves the params as they are.
        if (!useBluetoothPowerCheckEdit.Checked)
            return;

        // Convert.ToBoolean turns a null EditValue into false.
        @params.BluetoothPower = Convert.ToBoolean(bluetoothLookUp.EditValue);
    }
    
    public override void LoadParams(TklsParams @params)
    {
        TklsParamCode[] codes = @params.GetInitializedParamCodes();
        // The lookup is set only when the params hold a power code, and it shows false whenever
        // BluetoothEnabled is false. For example, power true with BluetoothEnabled false displays
        // false.
        if (codes.Contains(TklsParamCode.BluetoothPower))
            bluetoothLookUp.EditValue = BluetoothEnabled && @params.BluetoothPower;

        UpdateBluetoothCheckEdits(@params.GetInitializedParamCodes());
    }
    
    public override void ClearInputs()
    {
        UpdateBluetoothCheckEdits();
        // Index 0 selects the first option bound from EnumerateResourceOptions.
        bluetoothLookUp.ItemIndex = 0;
    }

    private void UpdateBluetoothCheckEdits(TklsParamCode[] initializedParamCodes = null)
    {
        bluetoothLockSlim.EnterReadLock();
        // Null or empty codes, as passed by ClearInputs, untick every listed checkbox. Otherwise
        // the power box is ticked exactly when BluetoothPower is initialized. For example, codes
        // without BluetoothPower leave the lookup disabled, and SaveParams then ignores it.
        if (initializedParamCodes == null || initializedParamCodes.Length == 0)
        {
            CheckEdit[] checkEdits = bluetoothControlsWithoutPower;
            for (int i = 0; i < checkEdits.Length; i++)
            {
                CheckEdit checkEdit = checkEdits[i];
                checkEdit.Checked = false;
            }
        }
        else
        {
            useBluetoothPowerCheckEdit.Checked = initializedParamCodes.Contains(TklsParamCode.BluetoothPower);
        }

        bluetoothLockSlim.ExitReadLock();
        SetBleEnabled();
    }
}
