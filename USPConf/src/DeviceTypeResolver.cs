/*
 * Maps a device serial number to a model name by checking it against fixed numeric ranges, and
 * logs a warning and returns null when no range matches.
 */
using NLog;

internal class DeviceTypeResolver : DeviceResolverBase
{
	private readonly ILogger logger;

	public DeviceTypeResolver(ILogger logger)
	{
		this.logger = logger;
	}

	public override string GetDeviceModel(int serialNumber)
	{
		// Each range includes its lower bound and excludes its upper one, so 10095000 falls in the
		// second range and yields TKLS-Ex, while 12150000 yields TKAM-Air.
		if (serialNumber >= 10000000 && serialNumber < 10090000) {
			return "TKLS";
		} else if (serialNumber >= 10090000 && serialNumber < 10100000) {
			return "TKLS-Ex";
		} else if (serialNumber >= 10100000 && serialNumber < 11000000) {
			return "TKLS";
		} else if (serialNumber >= 11000000 && serialNumber < 12000000) {
			return "TKLS-L";
		} else if (serialNumber >= 12000000 && serialNumber < 12100000) {
			return "TKLS-Air";
		} else if (serialNumber >= 12100000 && serialNumber < 12200000) {
			return "TKAM-Air";
		} else if (serialNumber >= 13000000 && serialNumber < 13100000) {
			return "TK-Receiver-Air";
		} else if (serialNumber >= 8080000 && serialNumber < 8090000) {
			return "TKAM";
		} else if (serialNumber >= 8100000 && serialNumber < 8110000) {
			return "TK-Маркер-BT";
		}

		this.logger?.Warn($"Can't determine device type. Serial number: {serialNumber}");
		return null;
	}
}
