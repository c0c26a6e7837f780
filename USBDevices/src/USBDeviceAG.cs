/*
 * Wraps a device reached through USBAGAPI behind IUSBDevice. EnumDevices builds one unopened
 * instance per listed device, filling only VID, PID and serial. Open turns PID and serial into a
 * handle, and isOpen, Write, Read and Close all depend on that handle. Results and failures go out
 * through the OnUSBTrace and OnUSBError events and return values, not exceptions. Write calls
 * Purge before each send.
 */
using LowLevelAPI;
using System;
using System.Collections.Generic;
using System.Linq;

namespace USBDevices
{
    public class USBDeviceAG : IUSBDevice
    {
        private const int TK_PURGE_RX = 1;
        private const int TK_PURGE_TX = 2;

        public event ReviceTransportError OnUSBError;
        public event ReviceTransportError OnUSBTrace;

        public uint VID { get; private set; }
        public uint PID { get; private set; }
        public string serial { get; private set; }
        public IntPtr Handle { get; private set; } = IntPtr.Zero;
        public DeviceKind deviceKind { get; } = DeviceKind.DK_AG;

        /// <summary>
        /// A handle counts as open only when it is nonzero and positive as a 32-bit value, which is
        /// the same test Open uses to decide failure.
        /// </summary>
        public bool isOpen
        {
            get
            {
                if (Handle != IntPtr.Zero)
                    return Handle.ToInt32() > 0;
                else
                    return false;
            }
        }

        /// <summary>
        /// Instances created here carry identity only; Handle stays zero until Open is called.
        /// </summary>
        public static List<IUSBDevice> EnumDevices() =>
            USBAGAPI.GetListDevices()
            .Select(p => new USBDeviceAG() { serial = p.Serial, PID = p.PID, VID = p.VID })
            .ToList<IUSBDevice>();

        public bool Open(string data = null)
        {
            // PID is cast to ushort, so only its low 16 bits reach OpenDevice, e.g. 0x10002
            // becomes 2.
            Handle = USBAGAPI.OpenDevice((ushort)PID, serial);
            OnUSBTrace?.Invoke($"Open device {serial} return handle {Handle}");
            // A failed handle is still stored in Handle, but isOpen reports false for it.
            if (Handle == IntPtr.Zero || Handle.ToInt32() < 0)
            {
                OnUSBError?.Invoke($"Can't open device [{PID}] {serial}");
                return false;
            }
            return true;
        }

        public bool Close(string data = null)
        {
            // Closing an unopened device reports an error and returns false without calling
            // CloseDevice.
            if (!isOpen)
            {
                OnUSBError?.Invoke($"Can't close device with null handle");
                return false;
            }
            USBAGAPI.CloseDevice(Handle);
            // Resetting the handle makes isOpen false, so a second Close fails early.
            Handle = IntPtr.Zero;
            return true;
        }

        /// <summary>
        /// Returns -1 when not open and 0 for a null or empty buffer without touching the device;
        /// otherwise returns the count from USBAGAPI.Write, and a count of zero or less also raises
        /// OnUSBError.
        /// </summary>
        public int Write(byte[] buffer, string data = null)
        {
            if (!isOpen) return -1;
            if (buffer == null || buffer.Length == 0)
                return 0;

            Purge();
            int dwWritten = USBAGAPI.Write(Handle, buffer);
            OnUSBTrace?.Invoke($"Handle {Handle}, Write: {buffer.Length} bytes, written: {dwWritten} bytes");
            if (dwWritten <= 0)
            {
                OnUSBError?.Invoke($"Can't write to device handle {Handle} {buffer.Length} bytes ({dwWritten} returned)");
                return dwWritten;
            }
            return dwWritten;
        }

        public byte[] Read(int readLength, string data = null)
        {
            if (!isOpen)
                return Array.Empty<byte>();
            // Any negative length becomes a default request of 4096 bytes; zero is passed through
            // unchanged.
            if (readLength < 0)
                readLength = 4096;
            byte[] buffer = USBAGAPI.Read(Handle, readLength);
            OnUSBTrace?.Invoke($"Handle {Handle}, Read: {readLength} bytes, returned {buffer.Length} bytes");
            // The error event fires only when a handler is attached; an empty result is returned
            // either way.
            if (buffer.Length == 0 && OnUSBError != null)
            {
                OnUSBError($"Can't read from device {readLength} bytes ({buffer.Length} returned)");
                return Array.Empty<byte>();
            }
            return buffer;
        }

        public void Purge()
        {
            if (!isOpen) return;
        }
    }
}
