// Stands in for the server client: the address of a server.
namespace ServerProtocol.Structure
{
    /// <summary>
    /// Where a server is reached: host name or IP and port.
    /// </summary>
    public interface IServerAddress
    {
        string Host { get; }

        int Port { get; }
    }
}
