/*
 * Holds the small helper objects behind the autotaring screen's commands: each runner keeps the
 * owning control and a device and asks the owner to switch that device's autotaring state, while a
 * closure applies one state to the layout items and buttons. The start path saves the current
 * settings under the device name and sends the built parameters. Only when sending succeeds does
 * it toggle the run state and refresh the view. Another helper writes a list of taring values to
 * the device using that device's stored password, and a mapping turns autotaring readings into
 * taring values.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using DevExpress.XtraLayout.Utils;
using Devices.Tkls;
using Devices.Tkls.Internal;
using USPConf.Properties;
using USPConf.Serialization;

namespace USPConf.Controls.Tkls.Service;

internal partial class AutotaringControl
{
	/// <summary>
	/// Handles the tracker's Changed event; the refresh itself runs on the UI thread.
	/// </summary>
	private void OnDeviceChangedAsync(object sender, EventArgs e)
	{
		RaiseChanged();
	}

	[Serializable]
	private sealed class TaringValueMapping
	{
		/// <summary>
		/// One shared instance; the mapping holds no state, so every caller can reuse it.
		/// </summary>
		public static readonly TaringValueMapping Instance = new TaringValueMapping();

		internal TaringValue ConvertValue(AutoTaringValue value)
		{
			// Copies only the volume and ADC reading into a new taring value.
			return new TaringValue(value.Volume, value.Adc);
		}
	}

	private sealed class AutotaringRunner
	{
		public AutotaringControl Owner;

		public ITklsDevice Device;

		internal async Task RunAsync()
		{
			AutotaringSettings settings = Owner.CaptureSettings();
			// Settings are saved under the device name before anything is sent, so they are kept
			// even if sending the parameters fails.
			AppServices.AutotaringSettings.Save(Device.Name, settings);
			AutotaringParameters autotaringParameters = Owner.BuildParameters();
			if (!await Owner.SendParametersAsync(Device, new TklsParams
			{
				AutotaringParameters = autotaringParameters
			}, Resources.StatusMessageAutoTaringStarting, Resources.StatusMessageAutoTaringSetAutotaringParamsError, string.Empty))
			{
				// A failed send leaves the session state unchanged and skips the refresh.
				return;
			}
			AutotaringTracker tracker = Owner.session;
			// A session that is not running is started; a running session is paused.
			if (tracker.Status.State != AutotaringState.Running)
			{
				await Owner.SetAutotaringStateAsync(Device, AutotaringState.Running);
			}
			else
			{
				await Owner.SetAutotaringStateAsync(Device, AutotaringState.Paused);
			}
			// The refresh starts only after the state request has been awaited.
			await Owner.RefreshAsync();
		}
	}

	private sealed class OffStateRunner
	{
		public AutotaringControl Owner;

		public ITklsDevice Device;

		internal async Task SetOffStateAsync()
		{
			// While paused the button reads "Continue" and resumes the run.
			await Owner.SetAutotaringStateAsync(Device, Owner.session?.Status?.State == AutotaringState.Paused ? AutotaringState.Running : AutotaringState.Paused);
		}
	}

	private sealed class OnStateRunner
	{
		public AutotaringControl Owner;

		public ITklsDevice Device;

		internal async Task SetOnStateAsync()
		{
			// Always requests Stopped, whether the run is currently running or paused.
			await Owner.SetAutotaringStateAsync(Device, AutotaringState.Stopped);
		}
	}

	private sealed class StateUpdateClosure
	{
		public AutotaringControl Owner;

		public AutotaringState State;

		internal void ApplyState()
		{
			UpdateView();
		}

		internal void UpdateView()
		{
			// Any state other than these four leaves the layout items and buttons as they were.
			switch (State)
			{
			case AutotaringState.Running:
				Owner.gridItem.Visibility = LayoutVisibilityConvertor.FromBoolean(false);
				Owner.stabilizationItem.Visibility = LayoutVisibilityConvertor.FromBoolean(true);
				Owner.resultItem.Visibility = LayoutVisibilityConvertor.FromBoolean(true);
				Owner.addButton.Text = Resources.Pause;
				Owner.addButton.ImageOptions.SvgImage = Resources.ImageTaringPause;
				break;
			// The add button's text and image are not touched here, so they keep whatever the
			// previous state set.
			case AutotaringState.Stopped:
			case AutotaringState.Completed:
				Owner.gridItem.Visibility = LayoutVisibilityConvertor.FromBoolean(true);
				Owner.stabilizationItem.Visibility = LayoutVisibilityConvertor.FromBoolean(false);
				Owner.resultItem.Visibility = LayoutVisibilityConvertor.FromBoolean(false);
				Owner.startButton.ImageOptions.SvgImage = Resources.ImageTaringStart;
				break;
			// All three layout items stay visible together, and the start button switches to the
			// refresh image.
			case AutotaringState.Paused:
				Owner.gridItem.Visibility = LayoutVisibilityConvertor.FromBoolean(true);
				Owner.stabilizationItem.Visibility = LayoutVisibilityConvertor.FromBoolean(true);
				Owner.resultItem.Visibility = LayoutVisibilityConvertor.FromBoolean(true);
				Owner.startButton.ImageOptions.SvgImage = Resources.ImageRefresh;
				Owner.addButton.Text = Resources.Continue;
				Owner.addButton.ImageOptions.SvgImage = Resources.ImageTaringStart;
				break;
			}
		}
	}

	private sealed class ValueRefreshContext
	{
		public ITklsDevice Device;

		public AutotaringControl Owner;

		public List<TaringValue> Values;

		internal async Task SaveValuesAsync()
		{
			// The password is looked up for this device and passed along with the caption resource
			// for the taring-table password request.
			string password = AppServices.PasswordStore.GetPassword(Device);
			await DeviceWriteExtensions.WriteTaringTableAsync(Owner, Owner.logger, Device, Values, password, Resources.TklsRequestPasswordCaptionWriteTaringTable);
		}
	}
}
