// Stands in for the server client: keeps the refresh tokens the server handed out in this run.
using System;
using System.Collections.Generic;
using ServerProtocol.Universal;

namespace ServerProtocol.Structure
{
    /// <summary>
    /// Refresh tokens by server host and user name. A data loader stores the token the server
    /// hands back on a successful sign-in; the token signs the same account in again later, also
    /// after a restart of the program.
    /// </summary>
    public class AccessTokenRepository
    {
        private readonly Dictionary<string, string> _refreshTokens = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// The refresh token handed to this user on the loader's server, or null when the loader
        /// has not signed this user in.
        /// </summary>
        public string GetRefreshToken(IUserCredentials userCredentials, IDataLoader dataLoader)
        {
            if (userCredentials == null || dataLoader == null)
            {
                return null;
            }

            lock (_refreshTokens)
            {
                return _refreshTokens.TryGetValue(GetKey(dataLoader.Host, userCredentials.Username), out var token) ? token : null;
            }
        }

        internal void StoreRefreshToken(string host, string username, string refreshToken)
        {
            lock (_refreshTokens)
            {
                _refreshTokens[GetKey(host, username)] = refreshToken;
            }
        }

        internal void RemoveRefreshToken(string host, string username)
        {
            lock (_refreshTokens)
            {
                _refreshTokens.Remove(GetKey(host, username));
            }
        }

        private static string GetKey(string host, string username)
        {
            return (host ?? string.Empty) + "|" + (username ?? string.Empty);
        }
    }
}
