namespace USBDevices
{
    public delegate void ReviceTransportError(string message);

    /// <summary>
    /// One USB device of the programmer family: open, write, read and close by its handle.
    /// </summary>
    public interface IUSBDevice
    {
        event ReviceTransportError OnUSBError;
        event ReviceTransportError OnUSBTrace;

        uint VID { get; }
        uint PID { get; }
        bool isOpen { get; }

        bool Open(string data = null);
        bool Close(string data = null);
        int Write(byte[] buffer, string data = null);
        byte[] Read(int readLength, string data = null);
    }
}
