namespace USPConf.Controls.Tkls.Service.AutoManualTaring
{
    /// <summary>
    /// The reading taring is based on: ADC counts, or frequency or voltage.
    /// </summary>
    internal enum AutoManualTaringParameter
    {
        Adc,
        FrequencyVoltage
    }
}
