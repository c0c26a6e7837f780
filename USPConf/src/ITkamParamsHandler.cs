/*
 * Reads, writes and resets Tkam parameters; reading fills a caller-supplied value by reference.
 */
using Devices.Tkam;

internal interface ITkamParamsHandler
{
    void ReadParams(ref WritableTkamParams parameters);

    void WriteParams(ReadableTkamParams parameters);

    void Reset();
}
