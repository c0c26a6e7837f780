/*
 * Holds one fixed ITklsDevice that is checked non-null at construction, so Device never changes
 * and never returns null.
 */
using System;
using Devices.Tkls;

internal class DeviceSource : DeviceHolder<ITklsDevice>
{
    private readonly ITklsDevice _device;

    public override ITklsDevice Device => _device;

    public DeviceSource(ITklsDevice device)
    {
        _device = device ?? throw new ArgumentNullException(nameof(device));
    }
}
