/*
 * Keeps one serial port setting (port name, speed and Modbus format) as JSON in a single file.
 * SaveConfiguration serializes the object over the file, or deletes the file when given null.
 * LoadConfiguration reads it back. Both methods log and swallow every exception, so a failed save
 * goes unreported and a failed load returns null.
 */
using System;
using Newtonsoft.Json;
using Devices.Tkls;
using NLog;
using System.IO;
using USPConf.Controls;

namespace USPConf.Controls
{
    [System.Serializable]
    class SavableSerialPortConfiguration
    {
        /// <summary>
        /// Parameterless constructor so JsonConvert can create the object and then set each
        /// property.
        /// </summary>
        public SavableSerialPortConfiguration() { }

        public SavableSerialPortConfiguration(string port, int speed, TklsModbusFormat protocol)
        {
            Port = port;
            Speed = speed;
            Protocol = protocol;
        }

        public string Port { get; set; }

        public int Speed { get; set; }

        public TklsModbusFormat Protocol { get; set; }
    }
}

class SerialPortConfigFile : ISerialPortConfigStore
{
    private readonly string fileName;
    private readonly ILogger logger = AppServices.CreateLogger("Common");

    public SerialPortConfigFile(string fileName) => this.fileName = fileName ?? throw new ArgumentNullException(nameof(fileName));

    public void SaveConfiguration(SavableSerialPortConfiguration configuration)
    {
        try
        {
            switch (configuration)
            {
                // Null clears the stored setting: with the file gone, the next LoadConfiguration
                // fails to read and returns null.
                case null:
                    File.Delete(fileName);
                    return;
                default:
                    var temp = JsonConvert.SerializeObject(configuration);
                    File.WriteAllText(fileName, temp);
                    break;
            }
        }
        catch (Exception ex)
        {
            logger.Error(ex, "Writing serial port configuration failed");
        }
    }

    public SavableSerialPortConfiguration LoadConfiguration()
    {
        try
        {
            var temp = File.ReadAllText(fileName);
            return JsonConvert.DeserializeObject<SavableSerialPortConfiguration>(temp);
        }
        catch (Exception ex)
        {
            logger.Error(ex, "Reading serial port configuration failed");
            // Null stands for any failure, such as a missing file, malformed JSON or an unreadable
            // path.
            return null;
        }
    }
}
