// Stands in for the live reading that ComplexConfigControl hands to the calibration panel.
using Devices.Tkls;
using NLog;

namespace USPConf.Controls.Tkls.Configuration
{
    /// <summary>
    /// Опрос датчика для панели калибровки: уровень, сырые данные, частота, напряжение и признак
    /// стабильности. Опрос идёт, пока <c>Enabled</c> включён; <c>Dispose</c> останавливает его.
    /// </summary>
    internal class SensorReading : TklsMultiSensor
    {
        public SensorReading(ILogger logger, DeviceHolder<ITklsDevice> deviceHolder) : base(logger, deviceHolder)
        {
        }
    }
}
