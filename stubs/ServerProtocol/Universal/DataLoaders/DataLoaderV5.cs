// Stands in for the server client: the protocol version 5 connection of one account to a server.
using System;
using System.Collections.Generic;
using System.Linq;
using ServerProtocol.Structure;
using ServerProtocol.Structure.Version5;

namespace ServerProtocol.Universal.DataLoaders
{
    /// <summary>
    /// Signs in with the credentials, or with <see cref="RefreshToken"/> when one is set; after a
    /// successful sign-in RefreshToken holds the token the server handed back, also kept in the
    /// access token repository.
    /// </summary>
    public class DataLoaderV5 : IDataLoader
    {
        public readonly AccessTokenRepository _accessTokenRepository;
        public readonly IUserCredentials _userCredentials;

        private readonly ServerV5 _server;
        private readonly int _timeout;
        private LocalServer.Account _account;
        private ServerDeviceManager _deviceManager;

        public string RefreshToken { get; set; }

        public string Host
        {
            get
            {
                var address = _server?.Address;
                return (address?.Host ?? string.Empty) + ":" + (address?.Port ?? 0) + " V5";
            }
        }

        public string Username => _account?.Username ?? _userCredentials?.Username;

        internal DataLoaderV5(ServerV5 server, IUserCredentials userCredentials, int timeout, AccessTokenRepository accessTokenRepository)
        {
            _server = server;
            _userCredentials = userCredentials;
            _timeout = timeout;
            _accessTokenRepository = accessTokenRepository;
        }

        /// <summary>
        /// Only a server on this machine answers; any other host is unreachable.
        /// </summary>
        public ServerErrorCode Authorization()
        {
            _account = null;
            _deviceManager = null;

            if (_server?.Address == null || !LocalServer.IsLocalHost(_server.Address.Host))
            {
                return ServerErrorCode.NoConnection;
            }

            // The server has no Windows accounts.
            LocalServer.Account account = null;
            if (!string.IsNullOrEmpty(RefreshToken))
            {
                account = LocalServer.SignInWithToken(_userCredentials?.Username, RefreshToken);
            }
            else if (_userCredentials != null && !_userCredentials.WindowsAuthentication)
            {
                account = LocalServer.SignIn(_userCredentials.Username, _userCredentials.Password);
            }

            if (account == null)
            {
                _accessTokenRepository?.RemoveRefreshToken(Host, _userCredentials?.Username);
                return ServerErrorCode.AuthenticationError;
            }

            var devices = account.Groups.SelectMany(g => g.Value).ToList();
            _deviceManager = new ServerDeviceManager(
                devices.Select(d => d.SerialNumber).Distinct().ToList(),
                devices.Where(d => d.BillingState == BillingState.Allow).Select(d => d.SerialNumber));
            _account = account;

            RefreshToken = LocalServer.IssueToken(account);
            _accessTokenRepository?.StoreRefreshToken(Host, _userCredentials.Username, RefreshToken);

            return ServerErrorCode.Success;
        }

        public IEnumerable<ServerDeviceInfo[]> GetDevices(string groupName = null)
        {
            var account = GetAccount();
            return account.Groups
                .Where(g => groupName == null || g.Key == groupName)
                .Select(g => g.Value.ToArray())
                .ToList();
        }

        public ServerDeviceManager GetDeviceManager()
        {
            GetAccount();
            return _deviceManager;
        }

        private LocalServer.Account GetAccount()
        {
            var account = _account;
            if (account == null)
            {
                throw new InvalidOperationException("Not signed in to the server " + Host);
            }

            return account;
        }
    }
}
