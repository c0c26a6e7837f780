using System.Threading.Tasks;

namespace USBDevices
{
    /// <summary>
    /// A transport that sends a text command to a device and returns its text reply.
    /// </summary>
    public interface IDeviceTransport
    {
        Task<string> SimpleCommandAsync(string command);
    }
}
