/*
 * Publishes changes to the device list for devices of type T through an event whose handlers
 * return a Task.
 */
using System;
using System.Threading.Tasks;
using Devices;

internal interface IDeviceEventSource<T> where T : IDevice
{
    event Func<object, DeviceListEventArgs<T>, Task> DevicesChanged;
}
