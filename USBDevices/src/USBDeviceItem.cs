/*
 * Plain data holder for a device's IDs, serial, handle, parent device, tag and receive buffer
 * size.
 */
using System;

namespace USBDevices
{
    public class USBDeviceItem
    {
        public uint VID;
        public uint PID;
        public string Serial;
        public IntPtr Handle;
        public object Tag;
        public IUSBDevice Parent;
        public uint sizeRecvBuff;
    }
}
