// Stands in for the server client: builds the credentials an account signs in with.
using System;

namespace ServerProtocol.Structure
{
    public static class UserCredentialsCreator
    {
        /// <summary>
        /// With Windows authentication the user name is the current Windows user and no password
        /// is sent. <paramref name="savePassword"/> is kept for the caller's shape: the in-process
        /// server keeps nothing between sign-ins but the refresh token.
        /// </summary>
        public static IUserCredentials CreateUserCredentials(bool winAuth, string username, string password, bool savePassword)
        {
            if (winAuth)
            {
                return new UserCredentials(true, Environment.UserName, null);
            }

            return new UserCredentials(false, username, password);
        }

        private class UserCredentials : IUserCredentials
        {
            public bool WindowsAuthentication { get; }

            public string Username { get; }

            public string Password { get; }

            public UserCredentials(bool windowsAuthentication, string username, string password)
            {
                WindowsAuthentication = windowsAuthentication;
                Username = username;
                Password = password;
            }
        }
    }
}
