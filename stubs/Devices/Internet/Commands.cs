// Stands in for the sensor library's deferred (server-queued) command layer: requests, their
// RS-485 frame and the "S485=" command text (Devices.Internet, Devices.Tkls.Internal, Devices.Tkls.Rs485).
using System;
using System.Linq;
using System.Text;
using Devices.Tkls.Internal;
using Devices.Tkls.Rs485;

namespace Devices.Tkls.Internal
{
    /// <summary>A command carried inside an RS-485 request.</summary>
    public abstract class InternalRequestBase
    {
        /// <summary>The command body: 4 reserved bytes, the function byte, then the command's data.</summary>
        public abstract byte[] ToArray();
    }

    /// <summary>
    /// Writes a parameter block under a password. Body: 4 reserved bytes, function 244, the
    /// password as 8 ASCII bytes padded with zeros, then the parameter block.
    /// </summary>
    public class WriteConfigInternalRequest : InternalRequestBase
    {
        public const byte Function = 244;
        public const int PasswordLength = 8;

        public string Password { get; }

        public TklsParams Parameters { get; }

        public WriteConfigInternalRequest(string password, TklsParams parameters)
        {
            Password = password ?? string.Empty;
            Parameters = parameters ?? throw new ArgumentNullException(nameof(parameters));
        }

        public override byte[] ToArray()
        {
            var password = new byte[PasswordLength];
            var text = Encoding.ASCII.GetBytes(Password);
            Array.Copy(text, password, Math.Min(text.Length, PasswordLength));
            return new byte[4].Concat(new[] { Function }).Concat(password).Concat(Parameters.ToArray()).ToArray();
        }
    }
}

namespace Devices.Tkls.Rs485
{
    /// <summary>A request to one RS-485 address.</summary>
    public abstract class RequestBase
    {
        public byte ADDRESS { get; }

        protected RequestBase(byte address)
        {
            ADDRESS = address;
        }

        public abstract byte[] ToArray();
    }

    /// <summary>
    /// The universal request frame: marker 49, address, function 130, the frame length (2 bytes,
    /// little-endian), the command body, and a checksum byte (sum of the preceding bytes).
    /// </summary>
    public class UniRequest : RequestBase
    {
        public const byte Marker = 49;
        public const byte Function = 130;

        public InternalRequestBase InternalRequest { get; set; }

        public UniRequest(byte address) : base(address)
        {
        }

        public override byte[] ToArray()
        {
            if (InternalRequest == null)
                throw new InvalidOperationException("No command in the request");
            var body = InternalRequest.ToArray();
            var length = body.Length + 6;
            var frame = new[] { Marker, ADDRESS, Function, (byte)(length & 0xFF), (byte)(length >> 8) }.Concat(body).ToList();
            frame.Add((byte)frame.Sum(b => b));
            return frame.ToArray();
        }
    }
}

namespace Devices.Internet
{
    /// <summary>
    /// Builds the deferred command text the server queues for a device:
    /// "S485=&lt;length&gt;:&lt;responseLength&gt;:&lt;timeout&gt;:&lt;speed&gt;:&lt;hex of the frame&gt;".
    /// </summary>
    public class CommandBuilder
    {
        private const int ResponseLength = 255;
        private readonly bool longTimeout;

        public CommandBuilder(bool longTimeout)
        {
            this.longTimeout = longTimeout;
        }

        public string GetCommand(int speed, UniRequest request)
        {
            if (request == null)
                throw new ArgumentNullException(nameof(request));
            var frame = request.ToArray();
            var timeout = longTimeout ? 10000 : 3000;
            var hex = string.Concat(frame.Select(b => b.ToString("X2")));
            return $"S485={frame.Length}:{ResponseLength}:{timeout}:{speed}:{hex}";
        }
    }
}
