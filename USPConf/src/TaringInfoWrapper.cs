/*
 * Wraps an ITklsTaringSensor and re-exposes its readings under other property names. It does this
 * both publicly and through explicit ITklsTaringSensor and IPasswordProtectedTkls members that
 * route back to the same source values. It adds one local setting, TaringParameter, which selects
 * the reading that Level returns. The source's Changed event is forwarded as this object's Changed
 * event, with the wrapper as sender.
 */
using System;
using Devices.Tkls;
using USPConf.Controls.Tkls.Service.AutoManualTaring;
using USPConf.Sensors;

internal class TaringInfoWrapper : ITklsTaringSensor, IPasswordProtectedTkls, IChangable
{
	private readonly ITklsTaringSensor source;
	/// <summary>
	/// This is not read from the source; until it is set, it holds the enum's default value.
	/// </summary>
	private AutoManualTaringParameter taringParameter;

	public event EventHandler Changed;

	public TklsParamCode[] ParamCodes2 => source.ParamCodes;

	public string Password => source.Password;

	public string Identifier => source.DeviceName;

	public int RawData => source.RawData;

	public ushort Threshold => source.LevelValue;

	public ushort Offset => source.FrequencyValue;

	public decimal Ratio => source.Voltage;

	public bool IsActive => source.IsStable;

	public StabilityFilter Unit => source.Filter;

	public bool IsLocked2
	{
		get
		{
			return source.Enabled;
		}
		// Writes are ignored; the enabled (polling) state always comes from the source.
		set
		{
		}
	}

	public AutoManualTaringParameter TaringParameter
	{
		get
		{
			return taringParameter;
		}
		set
		{
			taringParameter = value;
		}
	}

	public bool IsEnabled => source.IsAnalog;

	/// <summary>
	/// Chooses the level for taring: LiquidLevel reads the level, FrequencyVoltage the frequency, and
	/// any other parameter reads RawData.
	/// </summary>
	public int Level
	{
		get
		{
			if (TaringParameter == AutoManualTaringParameter.LiquidLevel)
			{
				return Threshold;
			}
			// Example: with FrequencyVoltage, Level returns source.FrequencyValue widened from
			// ushort to int.
			if (TaringParameter == AutoManualTaringParameter.FrequencyVoltage)
			{
				return Offset;
			}
			return RawData;
		}
	}

	TklsParamCode[] IPasswordProtectedTkls.ParamCodes => ParamCodes2;

	/// <summary>
	/// The setter goes to IsLocked2, whose setter discards the value, so writes through this
	/// interface have no effect.
	/// </summary>
	bool IPasswordProtectedTkls.Enabled
	{
		get
		{
			return IsLocked2;
		}
		set
		{
			IsLocked2 = value;
		}
	}

	/// <summary>
	/// Each explicit member maps back through a public alias: DeviceName to Identifier to
	/// source.DeviceName.
	/// </summary>
	string ITklsTaringSensor.DeviceName => Identifier;

	ushort ITklsTaringSensor.LevelValue => Threshold;

	ushort ITklsTaringSensor.FrequencyValue => Offset;

	decimal ITklsTaringSensor.Voltage => Ratio;

	bool ITklsTaringSensor.IsStable => IsActive;

	bool ITklsTaringSensor.IsAnalog => IsEnabled;

	StabilityFilter ITklsTaringSensor.Filter => Unit;

	public TaringInfoWrapper(ITklsTaringSensor updatableTaringInfo)
	{
		// Checked before subscribing, because the subscription below would otherwise throw
		// NullReferenceException.
		if (updatableTaringInfo == null)
		{
			throw new ArgumentNullException("updatableTaringInfo");
		}
		source = updatableTaringInfo;
		source.Changed += new EventHandler(OnSourceChanged);
	}

	private void OnSourceChanged(object sender, EventArgs e)
	{
		OnChanged();
	}

	protected virtual void OnChanged()
	{
		Changed?.Invoke(this, EventArgs.Empty);
	}
}
