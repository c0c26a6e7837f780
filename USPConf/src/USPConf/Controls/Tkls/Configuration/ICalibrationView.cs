namespace USPConf.Controls.Tkls.Configuration
{
	/// <summary>
	/// Marks a configuration view that holds the level calibration editor.
	/// </summary>
	public interface ICalibrationView
	{
	}
}
