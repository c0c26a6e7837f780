// Stands in for the server client: the device manager of a signed-in account.
using System.Collections.Generic;
using System.Linq;

namespace ServerProtocol.Universal
{
    /// <summary>
    /// Devices of one signed-in account on the server: the serial numbers it relays to (online),
    /// and its deferred commands (offline).
    /// </summary>
    public class ServerDeviceManager
    {
        private readonly HashSet<int> _allowedSerialNumbers;

        /// <summary>Serial numbers of the account's devices.</summary>
        public IReadOnlyList<int> SerialNumbers { get; }

        /// <param name="allowedSerialNumbers">The devices whose billing state is Allow: only they are relayed to and take commands.</param>
        internal ServerDeviceManager(IReadOnlyList<int> serialNumbers, IEnumerable<int> allowedSerialNumbers)
        {
            SerialNumbers = serialNumbers;
            _allowedSerialNumbers = new HashSet<int>(allowedSerialNumbers);
        }

        /// <summary>
        /// Queues the commands for the device; the answer carries the new query id.
        /// </summary>
        public DeviceCommandResponse SendCommand(DeviceCommandRequest request)
        {
            var access = CheckAccess(request.SerialNumber);
            if (access != DeviceAccessResult.Success)
            {
                return new DeviceCommandResponse(access, -1, null);
            }

            var queryId = LocalServer.AddQuery(request.SerialNumber, request.Commands);
            return new DeviceCommandResponse(
                DeviceAccessResult.Success,
                queryId,
                request.Commands.Select(c => new CommandResult(c)).ToArray());
        }

        /// <summary>
        /// The status of each requested query of the device, in request order.
        /// </summary>
        public DeviceCommandStatusResponse CheckCommandStatus(DeviceCommandStatusRequest request)
        {
            var access = CheckAccess(request.SerialNumber);
            if (access != DeviceAccessResult.Success)
            {
                return new DeviceCommandStatusResponse(access, null);
            }

            return new DeviceCommandStatusResponse(
                DeviceAccessResult.Success,
                request.QueryIds.Select(id => LocalServer.GetQueryStatus(request.SerialNumber, id)).ToArray());
        }

        /// <summary>
        /// Deletes a query of the device, whatever its status.
        /// </summary>
        public DeviceAccessResponse RemoveCommand(int serialNumber, int queryId)
        {
            var access = CheckAccess(serialNumber);
            if (access == DeviceAccessResult.Success)
            {
                LocalServer.RemoveQuery(serialNumber, queryId);
            }

            return new DeviceAccessResponse(access);
        }

        /// <summary>Whether the server relays to the device: it is the account's and its billing allows it.</summary>
        public bool IsAllowed(int serialNumber)
        {
            return CheckAccess(serialNumber) == DeviceAccessResult.Success;
        }

        private DeviceAccessResult CheckAccess(int serialNumber)
        {
            if (SerialNumbers == null || !SerialNumbers.Contains(serialNumber))
            {
                return DeviceAccessResult.DeviceNotFound;
            }

            return _allowedSerialNumbers.Contains(serialNumber)
                ? DeviceAccessResult.Success
                : DeviceAccessResult.AccessDenied;
        }
    }
}
