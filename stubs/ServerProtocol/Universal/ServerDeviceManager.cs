// Stands in for the server client: the device manager of a signed-in account.
using System.Collections.Generic;

namespace ServerProtocol.Universal
{
    /// <summary>
    /// Devices of one signed-in account on the server: the serial numbers it relays to (online),
    /// and its deferred commands (offline).
    /// </summary>
    public class ServerDeviceManager
    {
        /// <summary>Serial numbers of the account's devices that the server relays to.</summary>
        public IReadOnlyList<int> SerialNumbers { get; }

        public ServerDeviceManager(IReadOnlyList<int> serialNumbers)
        {
            SerialNumbers = serialNumbers;
        }
    }
}
