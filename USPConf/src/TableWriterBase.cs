/// <summary>
/// Marks a writer of an autotaring table to a file.
/// </summary>
internal interface TableWriterBase
{
}
