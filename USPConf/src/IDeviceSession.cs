/*
 * A disposable session with connected and busy flags, a device manager, and a status-change event.
 */
using System;
using Devices;

internal interface IDeviceSession : IDisposable
{
    bool IsConnected { get; set; }

    bool IsBusy { get; set; }

    IDeviceManager DeviceManager { get; }

    event EventHandler StatusChanged;
}
