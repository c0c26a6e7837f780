/*
 * Acts as a device manager that finds no devices. The synchronous search yields nothing, and the
 * asynchronous one returns an already completed task holding an empty list. One shared instance is
 * created the first time Instance is read.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Devices;

/// <summary>
/// Device manager that never finds any devices
/// </summary>
internal class FallbackDeviceManager : DeviceManagerBase
{
    private static FallbackDeviceManager _instance;
    public static IDeviceManager Instance => _instance ?? (_instance = new FallbackDeviceManager());

    /// <summary>
    /// Device search isn't supported
    /// </summary>
    public override int FindingDevicesProgressMax => 0;

    /// <summary>
    /// The cast selects the base constructor overload that takes an NLog logger, and passes none.
    /// </summary>
    public FallbackDeviceManager() : base((NLog.ILogger)null)
    {
    }

    public override IEnumerable<IDevice> GetDevices(IProgress<int> progress)
    {
        yield break;
    }

    public override Task<List<IDevice>> GetDevicesAsync()
    {
        // Wraps the empty enumeration in a finished task, so awaiting it never blocks.
        return Task.FromResult(new List<IDevice>(GetDevices(null)));
    }
}
