/*
 * Event data that carries a device list fixed at construction, plus a settable pending-device list
 * that stays null until something assigns it.
 */
using System;
using System.Collections.Generic;
using Devices;
using USPConf.Controls;

internal class DeviceListEventArgs<TDevice> : EventArgs where TDevice : IDevice
{
	private readonly List<TDevice> devices;

	private List<TDevice> pendingDevices;

	public List<TDevice> Devices => devices;

	public List<TDevice> PendingDevices
	{
		get
		{
			return pendingDevices;
		}
		set
		{
			pendingDevices = value;
		}
	}

	public DeviceListEventArgs(List<TDevice> devices)
	{
		this.devices = devices;
	}
}
