// Stands in for the server client's configuration DTOs: the program imports the namespace and uses none of its types.
namespace ServerProtocol.ConfigurationDto
{
    /// <summary>
    /// Keeps the namespace in the assembly; no configuration DTO is used by the program.
    /// </summary>
    public static class ConfigurationDtoNamespace
    {
    }
}
