/*
 * Wraps a DeviceProvider as a holder of ITkarDevice, re-reading and casting the provider's device
 * on every access.
 */
using System;
using Devices.Tkar;

internal class TkarTabProvider : DeviceHolder<ITkarDevice>
{
    private readonly DeviceProvider _deviceProvider;

    /// <summary>
    /// Null when the provider has no device or when its device is not an ITkarDevice.
    /// </summary>
    public override ITkarDevice Device => _deviceProvider.Device as ITkarDevice;

    public TkarTabProvider(DeviceProvider deviceProvider)
    {
        _deviceProvider = deviceProvider ?? throw new ArgumentNullException(nameof(deviceProvider));
    }
}
