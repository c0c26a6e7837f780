// Stands in for the server client: the credentials an account signs in with.
namespace ServerProtocol.Structure
{
    /// <summary>
    /// User name and password of a server account, or Windows authentication.
    /// </summary>
    public interface IUserCredentials
    {
        bool WindowsAuthentication { get; }

        string Username { get; }

        string Password { get; }
    }
}
