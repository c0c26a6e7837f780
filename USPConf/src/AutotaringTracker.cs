/*
 * Extends a level sensor with autotaring readings. The constructor adds four autotaring parameter
 * codes to the base list. Each ApplyValues call copies impulse count, status and pump performance
 * from the parameter set and derives flow rate and volume from the impulses-per-liter setting. A
 * null parameter set resets everything through ClearValues.
 */
using System.Linq;
using NLog;
using Devices.Tkls;

internal class AutotaringTracker : TklsLevelSensor
{
	private readonly TklsParamCode[] paramCodes;
	private int impulseCount;
	private AutotaringStatus status;
	private int pumpPerformance;
	private decimal flowRate;
	private decimal volume;

	public override TklsParamCode[] ParamCodes => paramCodes;

	public int ImpulseCount
	{
		get
		{
			return impulseCount;
		}
		private set
		{
			impulseCount = value;
		}
	}

	public AutotaringStatus Status
	{
		get
		{
			return status;
		}
		private set
		{
			status = value;
		}
	}

	public int PumpPerformance
	{
		get
		{
			return pumpPerformance;
		}
		private set
		{
			pumpPerformance = value;
		}
	}

	public decimal FlowRate
	{
		get
		{
			return flowRate;
		}
		private set
		{
			flowRate = value;
		}
	}

	public decimal Volume
	{
		get
		{
			return volume;
		}
		private set
		{
			volume = value;
		}
	}

	public AutotaringTracker(ILogger logger, DeviceContext context)
		: base(logger, context)
	{
		// Built once, so the ParamCodes override returns the base codes read at construction
		// followed by the four autotaring codes.
		paramCodes = base.ParamCodes.Concat<TklsParamCode>(new TklsParamCode[4]
		{
			TklsParamCode.AutotaringImpulses,
			TklsParamCode.AutotaringStatus,
			TklsParamCode.AutotaringParameters,
			TklsParamCode.AutotaringPumpPerformance
		}).ToArray();
	}

	protected override void ApplyValues(TklsParams parameters, TklsLlsValues values, bool flag)
	{
		if (parameters != null)
		{
			base.ApplyValues(parameters, values, flag);
			ImpulseCount = parameters.AutotaringImpulses;
			Status = parameters.AutotaringStatus;
			PumpPerformance = parameters.AutotaringPumpPerformance;
			// If AutotaringParameters is missing, the value is -1, which takes the else branch
			// below.
			decimal impulsesPerLiter = parameters.AutotaringParameters?.ImpulsesPerLiter ?? decimal.MinusOne;
			if (impulsesPerLiter > decimal.Zero)
			{
				// Example: PumpPerformance 20 and 10 impulses per liter give 20 / 10 * 60 = 120;
				// ImpulseCount 50 gives Volume 5.
				FlowRate = (decimal)PumpPerformance / impulsesPerLiter * 60m;
				Volume = (decimal)ImpulseCount / impulsesPerLiter;
			}
			else
			{
				// Volume is left untouched here, so it keeps its last computed value, or -1 after
				// a clear.
				FlowRate = decimal.Zero;
			}
		}
		else
		{
			ClearValues();
		}
	}

	protected override void ClearValues()
	{
		base.ClearValues();
		ImpulseCount = 0;
		Status = null;
		PumpPerformance = 0;
		// -1 keeps cleared values apart from the zero flow rate that ApplyValues sets when
		// impulses-per-liter is missing or not positive.
		FlowRate = decimal.MinusOne;
		Volume = decimal.MinusOne;
	}
}
