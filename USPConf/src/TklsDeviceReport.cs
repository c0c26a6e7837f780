/*
 * Builds an ordered list of key/value entries that describe a TKLS device and its parameters. The
 * first entries hold the app version and fixed device details under literal labels. The rest take
 * their labels from parameter property descriptions through ConfigEntry's lookup constructors. One
 * entry depends on the firmware version.
 */
using System.Collections.Generic;

// ReSharper disable once CheckNamespace
internal class TklsDeviceReport : IItemProvider
{
    private readonly Devices.Tkls.TklsParams parameters;
    private readonly System.Version appVersion;
    private readonly Devices.Tkls.ITklsDevice device;

    public TklsDeviceReport(Devices.Tkls.TklsParams parameters, System.Version appVersion, Devices.Tkls.ITklsDevice device)
    {
        this.parameters = parameters;
        this.appVersion = appVersion;
        this.device = device;
    }

    public List<ConfigEntry> GetItems()
    {
        var entries = new List<ConfigEntry>();
        entries.Add(new ConfigEntry("Версия конфигуратора", appVersion?.ToString(3)));
        entries.Add(new ConfigEntry("Тип устройства", device.DeviceType));
        entries.Add(new ConfigEntry("Серийный номер", device.SerialNumber.ToString()));
        entries.Add(new ConfigEntry("Версия прошивки", device.FirmwareVersion.ToString()));
        entries.Add(new ConfigEntry(parameters, nameof(parameters.Id), parameters.Id));
        entries.Add(new ConfigEntry(parameters, nameof(parameters.Password), parameters.Password));
        entries.Add(new ConfigEntry(parameters, nameof(parameters.FullTank), parameters.FullTank));
        entries.Add(new ConfigEntry(parameters, nameof(parameters.EmptyTank), parameters.EmptyTank));
        // Several values are cast to int so the int overload of ConfigEntry is chosen and the
        // value is stored as a decimal number.
        entries.Add(new ConfigEntry(parameters, nameof(parameters.AverageInterval), (int) parameters.AverageInterval));
        // Version compares each component as a number, so firmware 1.4 is below 1.32 and omits
        // OutputFormat, while 1.32 or 1.40 includes it.
        if (device.FirmwareVersion.Version >= new System.Version(1, 32))
        {
            entries.Add(new ConfigEntry(parameters, nameof(parameters.OutputFormat), parameters.OutputFormat));
        }

        entries.Add(new ConfigEntry(parameters, nameof(parameters.TurningOnAccelerometer), parameters.TurningOnAccelerometer));
        // These two entries take their labels from OutputRangeInfo, so their descriptions are
        // looked up on that object and not on parameters.
        entries.Add(new ConfigEntry(parameters.OutputRangeInfo, nameof(parameters.OutputRangeInfo.MAXLEVEL), (int) parameters.OutputRangeInfo.MAXLEVEL));
        entries.Add(new ConfigEntry(parameters.OutputRangeInfo, nameof(parameters.OutputRangeInfo.MINLEVEL), (int) parameters.OutputRangeInfo.MINLEVEL));
        // The label comes from BluetoothInfo, which holds PinEnabled.
        entries.Add(new ConfigEntry(parameters.BluetoothInfo, nameof(parameters.BluetoothInfo.PinEnabled), parameters.BluetoothInfo.PinEnabled));
        entries.Add(new ConfigEntry(parameters, nameof(parameters.BluetoothPin), parameters.BluetoothPin));
        entries.Add(new ConfigEntry(parameters, nameof(parameters.SaveTemperature), parameters.SaveTemperature));
        entries.Add(new ConfigEntry(parameters, nameof(parameters.SaveBatteryVoltage), (int) parameters.SaveBatteryVoltage));
        entries.Add(new ConfigEntry(parameters, nameof(parameters.SaveErrors), parameters.SaveErrors));
        entries.Add(new ConfigEntry(parameters, nameof(parameters.SaveRawData), parameters.SaveRawData));
        entries.Add(new ConfigEntry(parameters, nameof(parameters.SaveLevel), parameters.SaveLevel));
        entries.Add(new ConfigEntry(parameters, nameof(parameters.SaveStableLevel), parameters.SaveStableLevel));
        entries.Add(new ConfigEntry(parameters, nameof(parameters.SaveRoll), parameters.SaveRoll));
        entries.Add(new ConfigEntry(parameters, nameof(parameters.SavePitch), parameters.SavePitch));
        return entries;
    }
}
