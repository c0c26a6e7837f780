// Stands in for the sensors behind the library: the simulated sensors listed in sensors.json.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LowLevelAPI;
using Newtonsoft.Json.Linq;

namespace Devices.Simulation
{
    /// <summary>
    /// The simulated sensors, loaded once from sensors.json (or the file USPCONF_SENSORS names).
    /// One state per serial number, shared by every manager that finds the sensor.
    /// </summary>
    internal static class SensorStore
    {
        private static readonly object Sync = new object();
        private static List<SimSensor> sensors;

        public static IReadOnlyList<SimSensor> Sensors
        {
            get
            {
                lock (Sync)
                {
                    return sensors ?? (sensors = Load(USBAGAPI.SensorsFile));
                }
            }
        }

        public static SimSensor Find(int serialNumber) => Sensors.FirstOrDefault(s => s.Serial == serialNumber);

        /// <summary>Sensors on a link, e.g. "rs485", "usb", "server".</summary>
        public static IEnumerable<SimSensor> OnConnection(string connection) =>
            Sensors.Where(s => string.Equals(s.Connection, connection, StringComparison.OrdinalIgnoreCase));

        private static List<SimSensor> Load(string path)
        {
            if (!File.Exists(path))
                return new List<SimSensor>();
            var list = JObject.Parse(File.ReadAllText(path))["sensors"] as JArray;
            if (list == null)
                return new List<SimSensor>();
            return list.OfType<JObject>().Select(entry => new SimSensor(entry)).ToList();
        }
    }
}
