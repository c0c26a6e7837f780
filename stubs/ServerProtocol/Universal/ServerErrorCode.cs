// Stands in for the server client: the outcome of a sign-in.
namespace ServerProtocol.Universal
{
    public enum ServerErrorCode
    {
        Success,
        /// <summary>The server did not answer.</summary>
        NoConnection,
        /// <summary>Unknown account, wrong password or a refresh token that is no longer valid.</summary>
        AuthenticationError
    }
}
