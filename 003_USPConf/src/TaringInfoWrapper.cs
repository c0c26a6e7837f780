using System;
using Devices.Tkls;
using USPConf.Controls.Tkls.Service.AutoManualTaring;
using USPConf.Sensors;

internal class TaringInfoWrapper : ITklsTaringSensor, IPasswordProtectedTkls, IChangable
{
	private readonly ITklsTaringSensor source;
	private AutoManualTaringParameter taringParameter;

	public event EventHandler Changed;

	public TklsParamCode[] ParamCodes2 => source.ParamCodes;

	public string Password => source.Password;

	public string Identifier => source.SensorName;

	public int RawData => source.RawData;

	public ushort Threshold => source.MinValue;

	public ushort Offset => source.MaxValue;

	public decimal Ratio => source.Scale;

	public bool IsActive => source.IsCalibrated;

	public StabilityFilter Unit => source.TaringSession;

	public bool IsLocked2
	{
		get
		{
			return source.IsLocked;
		}
		// Writes are ignored; the lock state always comes from the source.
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

	public bool IsEnabled => source.IsTaringActive;

	/// <summary>
	/// Chooses the level for taring: Weight reads MinValue, FrequencyVoltage reads MaxValue, and
	/// any other parameter reads RawData.
	/// </summary>
	public int Level
	{
		get
		{
			// TaringParameter has no initial value set here, so until it is assigned this uses the
			// enum default.
			if (TaringParameter == AutoManualTaringParameter.Weight)
			{
				return Threshold;
			}
			if (TaringParameter == AutoManualTaringParameter.FrequencyVoltage)
			{
				return Offset;
			}
			return RawData;
		}
	}

	TklsParamCode[] IPasswordProtectedTkls.ParamCodes => ParamCodes2;

	bool IPasswordProtectedTkls.IsLocked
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

	string ITklsTaringSensor.SensorName => Identifier;

	ushort ITklsTaringSensor.MinValue => Threshold;

	ushort ITklsTaringSensor.MaxValue => Offset;

	decimal ITklsTaringSensor.Scale => Ratio;

	bool ITklsTaringSensor.IsCalibrated => IsActive;

	bool ITklsTaringSensor.IsTaringActive => IsEnabled;

	StabilityFilter ITklsTaringSensor.TaringSession => Unit;

	/// <summary>
	/// Throws on null; subscribes to the source's Changed and re-raises it as this wrapper's own
	/// event, with no unsubscribe.
	/// </summary>
	public TaringInfoWrapper(ITklsTaringSensor updatableTaringInfo)
	{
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
