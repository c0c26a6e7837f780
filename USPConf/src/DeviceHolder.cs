using Devices;

/// <summary>
/// Holds the device a control works with; each holder reads its device from its own source on
/// every access.
/// </summary>
internal abstract class DeviceHolder<T> where T : IDevice
{
    public abstract T Device { get; }
}
