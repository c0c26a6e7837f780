// Stands in for the server client: makes the connection of an account to a server.
using ServerProtocol.Structure;
using ServerProtocol.Structure.Version5;

namespace ServerProtocol.Universal.DataLoaders
{
    public interface IDataLoaderCreator
    {
        /// <param name="timeout">Request timeout in milliseconds.</param>
        IDataLoader Create(ServerV5 server, IUserCredentials userCredentials, int timeout);
    }
}
