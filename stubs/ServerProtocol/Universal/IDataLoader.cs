// Stands in for the server client: the connection of one account to a server.
using System.Collections.Generic;

namespace ServerProtocol.Universal
{
    /// <summary>
    /// One account's connection to a server: signs in, lists the account's devices and hands out
    /// the device manager that relays to them.
    /// </summary>
    public interface IDataLoader
    {
        /// <summary>
        /// "host:port" of the server, a space, then the protocol version (e.g. "localhost:2231 V5").
        /// </summary>
        string Host { get; }

        string Username { get; }

        ServerErrorCode Authorization();

        /// <summary>
        /// The account's devices, one array a group; <paramref name="groupName"/> null lists every
        /// group.
        /// </summary>
        IEnumerable<ServerDeviceInfo[]> GetDevices(string groupName = null);

        ServerDeviceManager GetDeviceManager();
    }
}
