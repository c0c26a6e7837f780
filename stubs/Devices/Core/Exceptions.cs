// Stands in for the sensor library's exceptions (namespace Devices.Exceptions).
using System;

namespace Devices.Exceptions
{
    /// <summary>Base of the library's device errors.</summary>
    public class TkSensorsException : Exception
    {
        public TkSensorsException()
        {
        }

        public TkSensorsException(string message) : base(message)
        {
        }
    }

    /// <summary>The device answered with something other than what was sent.</summary>
    public class CheckResponseException : TkSensorsException
    {
        public CheckResponseException() : base("Device response does not match the request")
        {
        }
    }

    /// <summary>The serial port could not be opened.</summary>
    public class CantOpenPortException : TkSensorsException
    {
        public CantOpenPortException(string port) : base("Can't open port " + port)
        {
        }
    }

    /// <summary>The device did not answer.</summary>
    public class NoResponseException : TkSensorsException
    {
        public NoResponseException(string message) : base(message)
        {
        }
    }

    /// <summary>The server relayed the command but the device did not answer in time.</summary>
    public class CommandTimeoutInternetResponseException : TkSensorsException
    {
        public CommandTimeoutInternetResponseException(string message) : base(message)
        {
        }
    }

    /// <summary>The device refused the firmware.</summary>
    public class UpdateFirmwareException : TkSensorsException
    {
        public UpdateFirmwareException(string message) : base(message)
        {
        }
    }

    /// <summary>The device refused the password.</summary>
    public class IncorrectPasswordException : TkSensorsException
    {
        public IncorrectPasswordException() : base("Incorrect password")
        {
        }
    }
}
