/*
 * Finds a device by name among the registry's synchronized combined devices. Each read of Device
 * runs a new search, so it follows changes in the registry. The first device whose name matches is
 * returned, and the result is null when none matches.
 */
using System;
using System.Linq;
using Devices;
using USPConf.CombinedDevices;

internal class DeviceTabPageFactory : DeviceProvider
{
    private readonly DeviceRegistry _deviceList;
    private readonly string _deviceName;

    public override IDevice Device => _deviceList.SynchronizedCombinedDevices.FirstOrDefault(IsRequestedDevice);

    public DeviceTabPageFactory(DeviceRegistry deviceList, string deviceName)
    {
        _deviceList = deviceList ?? throw new ArgumentNullException(nameof(deviceList));
        _deviceName = deviceName ?? throw new ArgumentNullException(nameof(deviceName));
    }

    private bool IsRequestedDevice(CombinedDeviceBase device)
    {
        // Ordinal, case-sensitive string comparison.
        return device.Name == _deviceName;
    }
}
