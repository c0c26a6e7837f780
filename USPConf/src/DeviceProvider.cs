using Devices;

/// <summary>
/// Gives the device of one tab; null when there is none.
/// </summary>
internal abstract class DeviceProvider
{
    public abstract IDevice Device { get; }
}
