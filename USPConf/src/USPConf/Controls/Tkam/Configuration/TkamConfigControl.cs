/*
 * Combines a connection-settings panel, two output panels and a diagnostic panel into one TKAM
 * configuration control. Setting Device passes the holder to the diagnostic panel, then shares
 * that panel's Monitor sensor with both output panels and the error label. ReadParams, WriteParams
 * and Reset go to the connection panel and the two output panels in that order; visibility changes
 * also reach the diagnostic panel.
 */
using Devices;
using Devices.Tkam;
using ServerProtocol.ConfigurationDto;
using ServerProtocol.OperativeData;
using USPConf.Controls.Tkam.Configuration.OutputConfig;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using USPConf.Sensors;

namespace USPConf.Controls.Tkam.Configuration
{
	internal partial class TkamConfigControl : ResisableXtraUserControl, IParentDependentVisibilityControl, ITkamParamsHandler, IParentVisibilityHandler
	{
		private TkamDeviceType _lastTkamDeviceType;

		private DeviceHolder<ITkamDevice> _device;
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DeviceHolder<ITkamDevice> Device
		{
			get => _device;
			set
			{
				_device = value;
				tkamDiagnosticConfigControl.Device = _device;
				// Read only after the diagnostic panel's Device is set, so both outputs and the
				// label share the same sensor.
				TkamSensor sensor = tkamDiagnosticConfigControl.Monitor;
				output1Config.Context = sensor;
				output2Config.Context = sensor;
				labelControl_Error.Sensor = sensor;
			}
		}

		public TkamConfigControl()
		{
			InitializeComponent();
		}

		public void SetTkamDeviceType(TkamDeviceType tkamDeviceType = TkamDeviceType.Wit)
		{
			// Stored before the switch, so an unsupported type is still recorded before the
			// exception.
			_lastTkamDeviceType = tkamDeviceType;
			switch (tkamDeviceType)
			{
				case TkamDeviceType.Wit:
					output1Config.SignalKind = ValveState.Open;
					output2Config.SignalKind = ValveState.Closed;
					break;
				case TkamDeviceType.NotDefined:
					output1Config.SignalKind = ValveState.Closed;
					output2Config.SignalKind = ValveState.Closed;
					break;
				default:
					throw new NotSupportedException("Unsupported TKAM device type");
			}
		}


		/// <summary>
		/// The same ref value passes through all three panels, so each panel's changes reach the
		/// caller.
		/// </summary>
		public void ReadParams(ref WritableTkamParams tkamParams)
		{
			tkamConnectionSettings.ReadParams(ref tkamParams);
			output1Config.ReadParams(ref tkamParams);
			output2Config.ReadParams(ref tkamParams);
		}


		public void WriteParams(ReadableTkamParams tkamParams)
		{
			tkamConnectionSettings.WriteParams(tkamParams);
			output1Config.WriteParams(tkamParams);
			output2Config.WriteParams(tkamParams);
		}

		public void Reset()
		{
			tkamConnectionSettings.Reset();
			output1Config.Reset();
			output2Config.Reset();
		}


		/// <summary>
		/// Wired to both output panels' Changed events, so any output change is reported as a size
		/// change of this control.
		/// </summary>
		private void XtraUserControl_SizeChanged(object sender, EventArgs e)
		{
			OnXtraSizeChanged();
		}

		public void OnParentVisibleChanged(bool isCheckTabSelected)
		{
			tkamDiagnosticConfigControl.OnParentVisibleChanged(isCheckTabSelected);
			output1Config.OnParentVisibleChanged(isCheckTabSelected);
			output2Config.OnParentVisibleChanged(isCheckTabSelected);
		}
	}
}
