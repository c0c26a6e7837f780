/*
 * On every update this polls a TKAR device for the serial numbers of the sensors it has found and
 * mirrors them into DetectedDevices. UpdateAsync assigns FoundSensors, and its setter reconciles
 * the list: entries whose serials are gone are removed, and new serials whose model the resolver
 * names are added. A missing device, boot firmware or a failed read assigns null, which clears the
 * list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Devices.Exceptions;
using Devices.Tkar;
using NLog;
using USPConf.Sensors.Updatable.Tkar;

namespace USPConf.Sensors.Updatable.Tkar
{
    [Serializable]
    public class DetectedDevice
    {
        public string Type { get; }
        public int SerialNumber { get; }

        public DetectedDevice(string type, int serialNumber)
        {
            Type = type;
            SerialNumber = serialNumber;
        }

        /// <summary>
        /// D8 pads the serial to eight digits, so serial 1234 of type "X" prints as "X: 00001234".
        /// </summary>
        public override string ToString() => $"{Type}: {SerialNumber:D8}";
    }
}

internal class TkarSensorDiscovery : UpdatableSensor
{
    protected readonly DeviceHolder<ITkarDevice> DeviceProvider;

    private readonly DeviceResolverBase btSensorsNamesResolver = new DeviceTypeResolver(AppServices.CreateLogger("BtDeviceNameResolver"));

    public IReadOnlyList<int> FoundSensors
    {
        get => foundSensors;
        private set
        {
            foundSensors = value;
            RefreshDetectedSensorsIndicator();
        }
    }

    public SynchronizedBindingList<DetectedDevice> DetectedDevices { get; private set; }

    private IReadOnlyList<int> foundSensors;

    public TkarSensorDiscovery(ILogger log, DeviceHolder<ITkarDevice> deviceProvider) : base(log)
    {
        if (deviceProvider == null)
            throw new ArgumentNullException("deviceProvider");
        DeviceProvider = deviceProvider;

        BindingHelper.SetDeviceWrapper(Logger, DeviceProvider);

        Interval = 5000;
        DetectedDevices = new SynchronizedBindingList<DetectedDevice>(new BindingList<DetectedDevice>(), SynchronizationContext.Current);
    }

    private void RefreshDetectedSensorsIndicator()
    {
        if (foundSensors == null)
        {
            DetectedDevices.Clear();
            return;
        }

        // Walking backwards keeps RemoveAt from shifting entries not yet visited; with entries 10,
        // 20, 30 and found 20, 40, this removes 30 and then 10.
        for (var i = DetectedDevices.Count - 1; i >= 0; i--)
        {
            if (!(DetectedDevices[i] is DetectedDevice detectedDevice) ||
                foundSensors.Contains(detectedDevice.SerialNumber))
                continue;

            DetectedDevices.RemoveAt(i);
        }

        foreach (var foundSensor in foundSensors)
        {
            // Serials already listed are skipped, so repeated polls add no duplicates; continuing
            // the example, only 40 is resolved.
            if (!DetectedDevices.All(ds => ds.SerialNumber != foundSensor))
                continue;

            var type = btSensorsNamesResolver.GetDeviceModel(foundSensor);
            // An unnamed serial is left out and is retried on the next refresh, since it is still
            // absent from the list.
            if (type == null)
                continue;

            var sensor = new DetectedDevice(type, foundSensor);
            DetectedDevices.Add(sensor);
        }
    }

    protected override async Task UpdateAsync()
    {
        List<int> result = null;
        var notResponse = false;

        var device = DeviceProvider.Device;
        // Boot firmware is treated like a missing device: nothing is read, and null is assigned
        // below.
        if (device == null || device.FirmwareVersion.IsBoot())
        {
            Logger?.Error("Sensor info updating failed");
            notResponse = true;
        }
        else
        {
            try
            {
                result = await device.ReadFoundSensors();
            }
            catch (Exception ex)
            {
                if (ex is NoResponseException || ex is TimeoutException || ex is CommandTimeoutInternetResponseException)
                    notResponse = true;

                Logger?.Error(ex, "Sensor info updating failed");
            }
        }

        // This is assigned on every update, failures included, so a failed read empties
        // DetectedDevices instead of keeping the last list.
        FoundSensors = result;
    }
}
