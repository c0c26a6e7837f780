/// <summary>
/// Lists the unit choices: metric, imperial, percent and Ap.
/// </summary>
internal enum MeasurementUnits
{
    Metric,
    Imperial,
    Percent,
    Ap
}
