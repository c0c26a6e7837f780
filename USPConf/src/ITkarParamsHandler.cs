/// <summary>
/// Reads, writes and resets a Modbus configuration; reading fills a caller-supplied value by
/// reference.
/// </summary>
internal interface ITkarParamsHandler
{
    void ReadParams(ref ModbusConfig parameters);

    void WriteParams(ModbusConfig parameters);

    void Reset();
}
