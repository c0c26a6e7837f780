// Stands in for the server client: a server address typed as host (optionally with scheme and port) plus a default port.
using System;

namespace ServerProtocol.Structure
{
    /// <summary>
    /// A network address of a server. The typed text may carry a scheme ("http://"), a port
    /// ("host:2231") and a path; the host and the port are taken from it, the port given here is
    /// used when the text has none.
    /// </summary>
    public class NetServerAddress : IServerAddress
    {
        public string Host { get; }

        public int Port { get; }

        public NetServerAddress(string address, int port)
        {
            var text = (address ?? string.Empty).Trim();

            var schemeEnd = text.IndexOf("://", StringComparison.Ordinal);
            if (schemeEnd >= 0)
            {
                text = text.Substring(schemeEnd + 3);
            }

            var pathStart = text.IndexOf('/');
            if (pathStart >= 0)
            {
                text = text.Substring(0, pathStart);
            }

            var portStart = text.LastIndexOf(':');
            if (portStart >= 0 && int.TryParse(text.Substring(portStart + 1), out var typedPort))
            {
                port = typedPort;
                text = text.Substring(0, portStart);
            }

            Host = text;
            Port = port;
        }

        public override string ToString()
        {
            return Host + ":" + Port;
        }
    }
}
