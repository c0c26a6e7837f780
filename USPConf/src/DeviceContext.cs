/*
 * Wraps a DeviceProvider as a holder of ITklsDevice, reading the provider's device again and
 * casting it on every access.
 */
using System;
using Devices.Tkls;

internal class DeviceContext : DeviceHolder<ITklsDevice>
{
    private readonly DeviceProvider _deviceProvider;

    /// <summary>
    /// Null when the provider has no device or when its device is not an ITklsDevice.
    /// </summary>
    public override ITklsDevice Device => _deviceProvider.Device as ITklsDevice;

    public DeviceContext(DeviceProvider deviceProvider)
    {
        _deviceProvider = deviceProvider ?? throw new ArgumentNullException(nameof(deviceProvider));
    }
}
