// Stands in for the server client: requests and answers of the deferred (offline) device commands.
using System;
using System.Collections.Generic;

namespace ServerProtocol.Universal
{
    /// <summary>
    /// Whether the server let the account reach the device at all.
    /// </summary>
    public enum DeviceAccessResult
    {
        Success,
        /// <summary>The device is not one of the account's devices.</summary>
        DeviceNotFound,
        /// <summary>The device's billing state is not Allow.</summary>
        AccessDenied
    }

    /// <summary>
    /// Whether the server knows a query id for the device.
    /// </summary>
    public enum CommandQueryResult
    {
        Success,
        NotFound
    }

    /// <summary>
    /// Where a deferred command is: queued (Waiting), being sent to the device (Processing),
    /// answered or given up (Completed). Exec is a command the device executed on its own.
    /// </summary>
    public enum DeviceCommandStatus
    {
        Exec,
        Waiting,
        Processing,
        Completed
    }

    /// <summary>
    /// None until the command is completed; then Success when the device answered (the reply
    /// holds the answer) and Error when it did not.
    /// </summary>
    public enum DeviceCommandResult
    {
        None,
        Success,
        Error
    }

    /// <summary>
    /// Commands to queue for one device in one query.
    /// </summary>
    public class DeviceCommandRequest
    {
        public int SerialNumber { get; }

        public string[] Commands { get; }

        public DeviceCommandRequest(int serialNumber, string[] commands)
        {
            SerialNumber = serialNumber;
            Commands = commands ?? new string[0];
        }
    }

    /// <summary>
    /// Query ids of one device to report the status of.
    /// </summary>
    public class DeviceCommandStatusRequest
    {
        public int SerialNumber { get; }

        public int[] QueryIds { get; }

        public DeviceCommandStatusRequest(int serialNumber, int[] queryIds)
        {
            SerialNumber = serialNumber;
            QueryIds = queryIds ?? new int[0];
        }
    }

    /// <summary>
    /// A command as the server accepted it.
    /// </summary>
    public class CommandResult
    {
        public string Command { get; }

        public CommandResult(string command)
        {
            Command = command;
        }
    }

    /// <summary>
    /// The answer to any device request: whether the device could be reached.
    /// </summary>
    public class DeviceAccessResponse
    {
        public DeviceAccessResult Result { get; }

        public DeviceAccessResponse(DeviceAccessResult result)
        {
            Result = result;
        }
    }

    /// <summary>
    /// The answer to SendCommand: the id of the new query and its accepted commands.
    /// </summary>
    public class DeviceCommandResponse : DeviceAccessResponse
    {
        public int QueryId { get; }

        public IReadOnlyList<CommandResult> CommandResults { get; }

        public DeviceCommandResponse(DeviceAccessResult result, int queryId, IReadOnlyList<CommandResult> commandResults)
            : base(result)
        {
            QueryId = queryId;
            CommandResults = commandResults ?? new CommandResult[0];
        }
    }

    /// <summary>
    /// The status of each command of a query.
    /// </summary>
    public class DeviceCommandStatusInfo
    {
        public string Command { get; }

        public DeviceCommandStatus Status { get; }

        public DeviceCommandResult Result { get; }

        /// <summary>"S485=length:hexdata" once the device answered, otherwise null.</summary>
        public string Reply { get; }

        public DateTime ReplyDateTime { get; }

        public DeviceCommandStatusInfo(string command, DeviceCommandStatus status, DeviceCommandResult result, string reply, DateTime replyDateTime)
        {
            Command = command;
            Status = status;
            Result = result;
            Reply = reply;
            ReplyDateTime = replyDateTime;
        }
    }

    /// <summary>
    /// The status of one query id: NotFound, or the status of each of its commands.
    /// </summary>
    public class DeviceCommandQueryStatus
    {
        public int Id { get; }

        public CommandQueryResult Result { get; }

        public DeviceCommandStatusInfo[] CommandStatuses { get; }

        public DeviceCommandQueryStatus(int id, CommandQueryResult result, DeviceCommandStatusInfo[] commandStatuses)
        {
            Id = id;
            Result = result;
            CommandStatuses = commandStatuses ?? new DeviceCommandStatusInfo[0];
        }
    }

    /// <summary>
    /// The answer to CheckCommandStatus: one entry a requested query id, in request order.
    /// </summary>
    public class DeviceCommandStatusResponse : DeviceAccessResponse
    {
        public DeviceCommandQueryStatus[] Queries { get; }

        public DeviceCommandStatusResponse(DeviceAccessResult result, DeviceCommandQueryStatus[] queries)
            : base(result)
        {
            Queries = queries ?? new DeviceCommandQueryStatus[0];
        }
    }
}
