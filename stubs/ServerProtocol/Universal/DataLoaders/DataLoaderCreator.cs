// Stands in for the server client: makes the protocol version 5 connections of accounts to a server.
using System.Net;
using ServerProtocol.Structure;
using ServerProtocol.Structure.Version5;

namespace ServerProtocol.Universal.DataLoaders
{
    public class DataLoaderCreator : IDataLoaderCreator
    {
        private readonly AccessTokenRepository _accessTokenRepository;

        /// <param name="accessTokenRepository">Where the loaders keep the refresh tokens they get.</param>
        /// <param name="proxy">The web proxy to reach the server through; the in-process server needs none.</param>
        public DataLoaderCreator(AccessTokenRepository accessTokenRepository, IWebProxy proxy)
        {
            _accessTokenRepository = accessTokenRepository ?? new AccessTokenRepository();
        }

        public IDataLoader Create(ServerV5 server, IUserCredentials userCredentials, int timeout)
        {
            return new DataLoaderV5(server, userCredentials, timeout, _accessTokenRepository);
        }
    }
}
