/*
 * Provides one shared object holding fixed auto/manual taring values: no auto step, zero step size
 * and threshold, a stability period of 60, the Fill direction and the Adc parameter. Callers reach
 * it through Instance, which creates it on first access and returns that same object afterwards.
 */
using System;
using System.ComponentModel;

namespace USPConf.Controls.Tkls.Service.AutoManualTaring
{
	internal class AutoManualTaringSettings : IAutoManualTaringEvents, IAutoManualTaringSettingsBase
	{
		/// <summary>
		/// Stays null until Instance is first read; every later read returns this stored object.
		/// </summary>
		private static IAutoManualTaringEvents _instanse;
        public event EventHandler<CancelEventArgs> TaringDirectionChanging;
        public event EventHandler<CancelEventArgs> TaringParameterChanging;
        public event EventHandler StabilityPeriodChanged;
        public event EventHandler ThresholdChanged;
        public event EventHandler TaringDirectionChanged;
        public event EventHandler TaringParameterChanged;

		public static IAutoManualTaringEvents Instance
		{
			get
			{
				if (_instanse == null) _instanse = new AutoManualTaringSettings();
				return _instanse;
			}
		}

		/// <summary>
		/// Protected, so outside code gets the object only through Instance, though subclasses can
		/// still construct their own.
		/// </summary>
		protected AutoManualTaringSettings()
		{
		}

		public bool AutoStep
		{
			get { return false; }
		}

		public decimal StepSize
		{
			get { return 0; }
		}

		public int StabilityPeriod
		{
			get { return 60; }
		}
		public int Threshold
		{
			get { return 0; }
		}
		public AutoManualTaringDirection TaringDirection
		{
			get { return AutoManualTaringDirection.Fill; }
		}
		public AutoManualTaringParameter TaringParameter
		{
			get { return AutoManualTaringParameter.Adc; }
		}
	}
}
