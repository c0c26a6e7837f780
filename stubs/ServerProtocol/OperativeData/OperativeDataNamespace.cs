// Stands in for the server client's operative data types: the program imports the namespace and uses none of its types.
namespace ServerProtocol.OperativeData
{
    /// <summary>
    /// Keeps the namespace in the assembly; no operative data type is used by the program.
    /// </summary>
    public static class OperativeDataNamespace
    {
    }
}
