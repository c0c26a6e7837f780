/*
 * Firmware-update control for a Tkar device. It uses a logger created from the RcwlServiceKey
 * resource and passes the given lock to its base. Assigning Device binds the holder to that logger
 * and enables the control only when a holder is present.
 */
#region using

using System.ComponentModel;
using Devices;
using Devices.Tkar;

#endregion

namespace USPConf.Controls.Tkar;

internal class TkarUpdateFirmwareControl : UpdateFirmwareControlBase, ITkarDeviceHolder
{
	private DeviceHolder<ITkarDevice> createDevice;

	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public DeviceHolder<ITkarDevice> Device
	{
		get => createDevice;
		set
		{
			createDevice = value;
			BindingHelper.SetDeviceWrapper<ITkarDevice>(Logger, createDevice);
			// A null holder disables the control.
			Enabled = createDevice != null;
		}
	}

	public TkarUpdateFirmwareControl(AsyncReaderWriterLock context)
		: base(AppServices.CreateLogger(ResourceKeys.RcwlServiceKey), context)
	{
	}

	protected override IUpdatableFwDevice GetUpdatableDevice()
	{
		// Returns null when no holder is set or the held device does not implement
		// IUpdatableFwDevice.
		return Device?.Device as IUpdatableFwDevice;
	}
}
