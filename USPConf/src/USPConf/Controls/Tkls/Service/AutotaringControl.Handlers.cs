/*
 * Button clicks start, pause, stop or download autotaring, and a change notification moves to the
 * UI thread and refreshes from the current tracking session. A refresh applies the session state,
 * updates the labels, then fetches only the table points beyond those already held and appends
 * them to taringValues under taringLock.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Devices.Tkls;
using Devices.Tkls.Internal;
using USPConf.Properties;

namespace USPConf.Controls.Tkls.Service
{
	internal partial class AutotaringControl : ControlBase, IParentDependentVisibilityControl
	{
		#region Methods

		private async Task ApplyOnStateAsync()
		{
			OnStateRunner runner = new OnStateRunner();
			runner.Owner = this;
			runner.Device = Device?.Device;
			// Without a device, an error status is published and nothing is sent.
			if (runner.Device == null)
			{
				PublishInfo(ControlMode.Error, Resources.StatusMessageSensorUnavailable, null);
				return;
			}

			logger.Info("Stop taring");
			await ControlDialogs.RunWithWaitCursorAsync(this, runner.SetOnStateAsync);
		}

		private async void RaiseChanged()
		{
			// A call from another thread is re-posted to the UI thread, and that re-entered call
			// does the work.
			if (InvokeRequired)
			{
				TryInvoke(new Action(RaiseChanged));
				return;
			}

			if (Disposing || IsDisposed)
				return;

			await RefreshAsync();
		}

		private async Task RefreshAsync()
		{
			// The session is read once, so the null check and the later reads see the same
			// tracker.
			AutotaringTracker currentSession = session;
			if (currentSession?.Status == null)
				return;

			new StateUpdateClosure { Owner = this, State = currentSession.Status.State }.ApplyState();
			UpdateLabels();

			// Example: with PointsPassed 5 and 3 values held, 2 points are requested starting at
			// index 3.
			if (currentSession.Status.PointsPassed <= taringValues.Count)
				return;

			await WaitForAutoTaringAsync(currentSession.Status.PointsPassed);
		}

		private async Task WaitForAutoTaringAsync(int targetCount)
		{
			ITklsDevice device = Device?.Device;
			if (device == null)
			{
				PublishInfo(ControlMode.Error, Resources.StatusMessageSensorUnavailable, null);
				return;
			}

			try
			{
				await taringLock.WaitAsync();

				//Кол-во точек для считывания
				int pointsNumber = targetCount - taringValues.Count;
				// The count is rechecked inside the lock because an overlapping refresh may
				// already have appended these points.
				if (pointsNumber <= 0)
				{
					return;
				}

				IList<AutoTaringValue> chartElements = await device.GetAutoTaringTable(taringValues.Count, pointsNumber);

				if (chartElements != null)
				{
					foreach (var chartElement in chartElements)
					{
						taringValues.Add(chartElement);
					}
				}
			}
			finally
			{
				taringLock.Release();
			}
		}

		#endregion

		#region Event handlers

		private async void btnApply_Click(object sender, EventArgs e)
		{
			await DownloadTaringValuesAsync();
		}

		private async void btnStop_Click(object sender, EventArgs e)
		{
			await ApplyOnStateAsync();
		}

		private async void btnStart_Click(object sender, EventArgs e)
		{
			await StartAutotaringAsync();
		}

		private async void btnReset_Click(object sender, EventArgs e)
		{
			await PauseAutotaringAsync();
		}

		#endregion
	}
}
