/*
 * Builds the ordered rows of a plain-text configuration report for a TKLS device from three
 * inputs: the application version, the connected device and its current parameter set. Each class
 * starts with four rows keyed by fixed Russian labels, holding the configurator version, device
 * type, serial number and firmware version. The rest are rows keyed by an owner object and a
 * member name. The two classes list the same rows in the same order, except that TklsConfigReport
 * puts four Bluetooth rows between the frequency rows and the Save flags. TextReportWriter joins
 * the rows into the report text, one row per line.
 */
using System;
using System.Collections.Generic;
using Devices.Tkls;

/// <summary>
/// ReportFactory picks this report for the "TKLS-L" device type; it carries no Bluetooth rows.
/// </summary>
class TklsLConfigReport : IItemProvider
{
    /// <summary>
    /// The constructor only stores these references, and GetItems reads them on every call, so the
    /// rows show parameter values as they are when the report is built, not when this object was
    /// created.
    /// </summary>
    private readonly TklsParams _params;
    private readonly Version _version;
    private readonly ITklsDevice _device;

    public TklsLConfigReport(TklsParams tklsParams, Version version, ITklsDevice tklsDevice)
    {
        _params = tklsParams;
        _version = version;
        _device = tklsDevice;
    }

    /// <summary>
    /// Returns a new list on each call, and the order of the Add calls is the order of lines in the
    /// text report.
    /// </summary>
    public List<ConfigEntry> GetItems()
    {
        var res = new List<ConfigEntry>();

        res.Add(new ConfigEntry("Версия конфигуратора", (_version?.ToString(3))));
        // _device is not null-checked, so a null device throws here after the version row has been
        // added.
        res.Add(new ConfigEntry("Тип устройства", _device.DeviceType));
        res.Add(new ConfigEntry("Серийный номер", _device.SerialNumber.ToString()));
        res.Add(new ConfigEntry("Версия прошивки", _device.FirmwareVersion.ToString()));
        // nameof resolves to the bare member name ("Id") at compile time, so the row key follows a
        // rename of the property.
        res.Add(new ConfigEntry(_params, nameof(_params.Id), _params.Id));
        res.Add(new ConfigEntry(_params, nameof(_params.Password), _params.Password));
        res.Add(new ConfigEntry(_params, nameof(_params.FullTank), _params.FullTank));
        res.Add(new ConfigEntry(_params, nameof(_params.EmptyTank), _params.EmptyTank));
        // Address, AverageInterval, both range limits and both tank frequencies go through an
        // explicit int cast, so their rows carry an int and not the property's declared type.
        res.Add(new ConfigEntry(_params, nameof(_params.Address), (int)_params.Address));
        res.Add(new ConfigEntry(_params, nameof(_params.Rs485Speed), _params.Rs485Speed));
        // The AutoOutput and OutputRangeInfo rows use string literals as keys, not nameof, so
        // renaming those members does not change these keys.
        res.Add(new ConfigEntry(_params.AutoOutput, "AUTOVALUEFORMAT", _params.AutoOutput.AUTOVALUEFORMAT));
        res.Add(new ConfigEntry(_params.AutoOutput, "DATAOUTPUTPERIOD", _params.AutoOutput.DATAOUTPUTPERIOD));
        res.Add(new ConfigEntry(_params, nameof(_params.ModbusFormat), _params.ModbusFormat));
        res.Add(new ConfigEntry(_params, nameof(_params.AverageInterval), (int)_params.AverageInterval));
        res.Add(new ConfigEntry(_params, nameof(_params.OutputFormat), _params.OutputFormat));
        res.Add(new ConfigEntry(_params.OutputRangeInfo, "MAXLEVEL", (int)_params.OutputRangeInfo.MAXLEVEL));
        res.Add(new ConfigEntry(_params.OutputRangeInfo, "MINLEVEL", (int)_params.OutputRangeInfo.MINLEVEL));
        res.Add(new ConfigEntry(_params, nameof(_params.FrequencyOutputMode), _params.FrequencyOutputMode));
        res.Add(new ConfigEntry(_params, nameof(_params.FullTankFrequency), (int)_params.FullTankFrequency));
        res.Add(new ConfigEntry(_params, nameof(_params.EmptyTankFrequency), (int)_params.EmptyTankFrequency));
        // The Save flags close the report, in the same order as in TklsConfigReport.
        res.Add(new ConfigEntry(_params, nameof(_params.SaveTemperature), _params.SaveTemperature));
        res.Add(new ConfigEntry(_params, nameof(_params.SaveErrors), _params.SaveErrors));
        res.Add(new ConfigEntry(_params, nameof(_params.SaveRawData), _params.SaveRawData));
        res.Add(new ConfigEntry(_params, nameof(_params.SaveLevel), _params.SaveLevel));
        res.Add(new ConfigEntry(_params, nameof(_params.SaveFrequency), _params.SaveFrequency));
        res.Add(new ConfigEntry(_params, nameof(_params.SaveStableLevel), _params.SaveStableLevel));
        res.Add(new ConfigEntry(_params, nameof(_params.SaveRoll), _params.SaveRoll));
        res.Add(new ConfigEntry(_params, nameof(_params.SavePitch), _params.SavePitch));

        return res;
    }
}

/// <summary>
/// ReportFactory picks this report for both "TKLS" and "TKLS-Ex".
/// </summary>
class TklsConfigReport : IItemProvider
{
    private readonly TklsParams _params;
    private readonly Version _version;
    private readonly ITklsDevice _device;

    public TklsConfigReport(TklsParams tklsParams, Version version, ITklsDevice tklsDevice)
    {
        _params = tklsParams;
        _version = version;
        _device = tklsDevice;
    }

    public List<ConfigEntry> GetItems()
    {
        var res = new List<ConfigEntry>();

        res.Add(new ConfigEntry("Версия конфигуратора", (_version?.ToString(3))));
        res.Add(new ConfigEntry("Тип устройства", _device.DeviceType));
        res.Add(new ConfigEntry("Серийный номер", _device.SerialNumber.ToString()));
        res.Add(new ConfigEntry("Версия прошивки", _device.FirmwareVersion.ToString()));
        res.Add(new ConfigEntry(_params, nameof(_params.Id), _params.Id));
        res.Add(new ConfigEntry(_params, nameof(_params.Password), _params.Password));
        res.Add(new ConfigEntry(_params, nameof(_params.FullTank), _params.FullTank));
        res.Add(new ConfigEntry(_params, nameof(_params.EmptyTank), _params.EmptyTank));
        res.Add(new ConfigEntry(_params, nameof(_params.Address), (int)_params.Address));
        res.Add(new ConfigEntry(_params, nameof(_params.Rs485Speed), _params.Rs485Speed));
        res.Add(new ConfigEntry(_params.AutoOutput, "AUTOVALUEFORMAT", _params.AutoOutput.AUTOVALUEFORMAT));
        res.Add(new ConfigEntry(_params.AutoOutput, "DATAOUTPUTPERIOD", _params.AutoOutput.DATAOUTPUTPERIOD));
        res.Add(new ConfigEntry(_params, nameof(_params.ModbusFormat), _params.ModbusFormat));
        res.Add(new ConfigEntry(_params, nameof(_params.AverageInterval), (int)_params.AverageInterval));
        res.Add(new ConfigEntry(_params, nameof(_params.OutputFormat), _params.OutputFormat));
        res.Add(new ConfigEntry(_params.OutputRangeInfo, "MAXLEVEL", (int)_params.OutputRangeInfo.MAXLEVEL));
        res.Add(new ConfigEntry(_params.OutputRangeInfo, "MINLEVEL", (int)_params.OutputRangeInfo.MINLEVEL));
        res.Add(new ConfigEntry(_params, nameof(_params.FrequencyOutputMode), _params.FrequencyOutputMode));
        res.Add(new ConfigEntry(_params, nameof(_params.FullTankFrequency), (int)_params.FullTankFrequency));
        res.Add(new ConfigEntry(_params, nameof(_params.EmptyTankFrequency), (int)_params.EmptyTankFrequency));
        // Of the four Bluetooth rows, two read _params and two read the nested BluetoothInfo
        // object; nameof(_params.BluetoothInfo.PinEnabled) still yields only "PinEnabled".
        res.Add(new ConfigEntry(_params, nameof(_params.BluetoothPower),_params.BluetoothPower));
        res.Add(new ConfigEntry(_params.BluetoothInfo, nameof(_params.BluetoothInfo.PinEnabled), _params.BluetoothInfo.PinEnabled));
        res.Add(new ConfigEntry(_params, nameof(_params.BluetoothPin), _params.BluetoothPin));
        res.Add(new ConfigEntry(_params.BluetoothInfo, nameof(_params.BluetoothInfo.OldAdvFormat), _params.BluetoothInfo.OldAdvFormat));
        res.Add(new ConfigEntry(_params, nameof(_params.SaveTemperature), _params.SaveTemperature));
        res.Add(new ConfigEntry(_params, nameof(_params.SaveErrors), _params.SaveErrors));
        res.Add(new ConfigEntry(_params, nameof(_params.SaveRawData), _params.SaveRawData));
        res.Add(new ConfigEntry(_params, nameof(_params.SaveLevel), _params.SaveLevel));
        res.Add(new ConfigEntry(_params, nameof(_params.SaveFrequency), _params.SaveFrequency));
        res.Add(new ConfigEntry(_params, nameof(_params.SaveStableLevel), _params.SaveStableLevel));
        res.Add(new ConfigEntry(_params, nameof(_params.SaveRoll), _params.SaveRoll));
        res.Add(new ConfigEntry(_params, nameof(_params.SavePitch), _params.SavePitch));

        return res;
    }
}
