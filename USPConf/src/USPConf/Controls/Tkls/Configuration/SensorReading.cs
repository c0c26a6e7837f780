/*
 * A TklsMultiSensor subtype that passes its logger and device holder to the base unchanged.
 */
using Devices.Tkls;
using NLog;

namespace USPConf.Controls.Tkls.Configuration
{
	internal class SensorReading : TklsMultiSensor
	{
		public SensorReading(ILogger logger, DeviceHolder<ITklsDevice> deviceHolder) : base(logger, deviceHolder)
		{
		}
	}
}
