/*
 * Adapts an IUSBDevice to IDeviceTransport by forwarding each call to the wrapped device. Handler
 * registration subscribes directly to the device's events. SimpleCommand and SimpleCommandAsync
 * each run one open, write, read and close cycle, using ASCII text.
 */
using System;
using System.Text;
using System.Threading.Tasks;

namespace USBDevices
{
    public class UsbTransport : IDeviceTransport
    {
        private readonly IUSBDevice _usbDevice;

        public UsbTransport(IUSBDevice usbDevice)
        {
            _usbDevice = usbDevice;
        }

        public bool IsOpened => _usbDevice.isOpen;

        public void RegisterErrorHandler(ReviceTransportError handler)
        {
            _usbDevice.OnUSBError += handler;
        }

        public void RegisterTraceHandler(ReviceTransportError handler)
        {
            _usbDevice.OnUSBTrace += handler;
        }

        /// <summary>
        /// The silent flag is accepted but not passed on, so the device's Read runs the same way in
        /// both cases.
        /// </summary>
        public byte[] Read(int bytes, bool silent = false)
        {
            return _usbDevice.Read(bytes);
        }

        public bool Open()
        {
            // The string is passed as Open's data argument; USBDeviceAG ignores it and always
            // opens by PID and serial.
            return _usbDevice.Open("OpenBySerialNumber");
        }

        public int Write(byte[] buff)
        {
            return _usbDevice.Write(buff);
        }
        public void Close()
        {
            _usbDevice.Close();
        }

        public string SimpleCommand(string command)
        {
            // Opens only when needed, then checks again so that a failed Open returns an empty
            // string without writing.
            if (!IsOpened) Open();
            if(!IsOpened) return "";
            Write(Encoding.ASCII.GetBytes(command));
            // The write result is not checked; the response is read regardless.
            byte[] resp = Read(8192);
            // The device is closed after every command, even if it was already open on entry.
            Close();
            if(resp != null) return Encoding.ASCII.GetString(resp, 0, resp.Length);
            return "";
        }

        public async Task<string> SimpleCommandAsync(string command)
        {
            if (!IsOpened) Open();
            if (!IsOpened) return "";
            Write(Encoding.ASCII.GetBytes(command));
            // Only the read runs on a thread-pool task; the write has already run synchronously on
            // the caller.
            var resp = await Task<byte[]>.Factory.StartNew(()=> Read(8192));
            Close();
            return resp == null ? "" :  Encoding.ASCII.GetString(resp, 0, resp.Length);
        }
    }
}
