/*
 * Wraps a DeviceProvider as a holder of ITkamDevice, re-reading and casting the provider's device
 * on every access.
 */
using System;
using Devices.Tkam;

internal class TkamTabProvider : DeviceHolder<ITkamDevice>
{
    private readonly DeviceProvider _deviceProvider;

    /// <summary>
    /// Null when the provider has no device or when its device is not an ITkamDevice.
    /// </summary>
    public override ITkamDevice Device => _deviceProvider.Device as ITkamDevice;

    public TkamTabProvider(DeviceProvider deviceProvider)
    {
        _deviceProvider = deviceProvider ?? throw new ArgumentNullException(nameof(deviceProvider));
    }
}
