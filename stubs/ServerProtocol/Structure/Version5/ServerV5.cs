// Stands in for the server client: a server that speaks protocol version 5.
namespace ServerProtocol.Structure.Version5
{
    public class ServerV5
    {
        public IServerAddress Address { get; set; }
    }
}
