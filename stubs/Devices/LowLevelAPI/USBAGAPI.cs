// Stand-in for the native API of the USB programmer (LowLevelAPI). The programmers are the
// "programmers" entries of sensors.json; each answers its version query with its firmware string.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Newtonsoft.Json.Linq;

namespace LowLevelAPI
{
    public enum DeviceKind
    {
        DK_AG
    }

    /// <summary>Identity of a programmer found on the USB bus.</summary>
    public class USBAGDeviceInfo
    {
        public uint VID;
        public uint PID;
        public string Serial;
        public string Firmware;
    }

    public static class USBAGAPI
    {
        private static readonly Dictionary<int, USBAGDeviceInfo> opened = new Dictionary<int, USBAGDeviceInfo>();
        private static readonly Dictionary<int, byte[]> replies = new Dictionary<int, byte[]>();
        private static int lastHandle;

        public static string SensorsFile
        {
            get
            {
                var path = Environment.GetEnvironmentVariable("USPCONF_SENSORS");
                return string.IsNullOrEmpty(path)
                    ? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sensors.json")
                    : path;
            }
        }

        public static IEnumerable<USBAGDeviceInfo> GetListDevices()
        {
            if (!File.Exists(SensorsFile))
                return Enumerable.Empty<USBAGDeviceInfo>();
            var programmers = JObject.Parse(File.ReadAllText(SensorsFile))["programmers"] as JArray;
            if (programmers == null)
                return Enumerable.Empty<USBAGDeviceInfo>();
            return programmers.Select(p => new USBAGDeviceInfo
            {
                VID = (uint)p["vid"],
                PID = (uint)p["pid"],
                Serial = (string)p["serial"],
                Firmware = (string)p["firmware"]
            }).ToList();
        }

        public static IntPtr OpenDevice(ushort pid, string serial)
        {
            var device = GetListDevices().FirstOrDefault(d => d.PID == pid && d.Serial == serial);
            if (device == null)
                return new IntPtr(-1);
            lock (opened)
            {
                var handle = ++lastHandle;
                opened[handle] = device;
                return new IntPtr(handle);
            }
        }

        public static void CloseDevice(IntPtr handle)
        {
            lock (opened)
            {
                opened.Remove(handle.ToInt32());
                replies.Remove(handle.ToInt32());
            }
        }

        public static int Write(IntPtr handle, byte[] buffer)
        {
            lock (opened)
            {
                if (!opened.TryGetValue(handle.ToInt32(), out var device))
                    return -1;
                var command = Encoding.ASCII.GetString(buffer);
                var reply = command == "FL_READ_VERSION$" ? device.Firmware : "ERROR";
                replies[handle.ToInt32()] = Encoding.ASCII.GetBytes(reply);
                return buffer.Length;
            }
        }

        public static byte[] Read(IntPtr handle, int length)
        {
            lock (opened)
            {
                if (!replies.TryGetValue(handle.ToInt32(), out var reply))
                    return Array.Empty<byte>();
                replies.Remove(handle.ToInt32());
                return reply.Length <= length ? reply : reply.Take(length).ToArray();
            }
        }
    }
}
