/*
 * Reads, writes and resets Tkls parameters; reading fills a caller-supplied value by reference.
 */
using Devices.Tkls;

internal interface ITklsParamsHandler
{
    void ReadParams(ref TklsParams parameters);

    void WriteParams(TklsParams parameters);

    void Reset();
}
