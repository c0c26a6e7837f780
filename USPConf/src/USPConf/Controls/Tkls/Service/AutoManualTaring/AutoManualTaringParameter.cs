namespace USPConf.Controls.Tkls.Service.AutoManualTaring
{
    /// <summary>
    /// The reading taring is based on: ADC counts, or frequency or voltage, or the liquid level the
    /// sensor computes.
    /// </summary>
    internal enum AutoManualTaringParameter
    {
        Adc,
        FrequencyVoltage,
        LiquidLevel
    }
}
