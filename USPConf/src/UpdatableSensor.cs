/*
 * Base for sensors polled on a one-shot timer. When the timer fires, UpdateAsync runs and Changed
 * is raised. The timer is restarted only while Enabled was last set true, so each poll finishes
 * before the next interval starts. Dispose sets a flag that the members check, then detaches the
 * timer.
 */
using System;
using System.Threading.Tasks;
using NLog;
using USPConf.Sensors;

internal abstract class UpdatableSensor : IChangable, IDisposable
{
	protected readonly ILogger Logger;
	private readonly ILogger log = AppServices.CreateLogger("UpdatableSensor");
	private System.Timers.Timer timer;
	private const int DefaultIntervalMs = 100;
	private bool keepRunning;
	private bool disposed;

	public event EventHandler Changed;

	public virtual bool Enabled
	{
		get
		{
			if (!disposed)
			{
				return timer.Enabled;
			}
			return false;
		}
		set
		{
			if (!disposed)
			{
				keepRunning = value;
				if (value)
				{
					timer.Start();
				}
				else
				{
					timer.Stop();
				}
			}
		}
	}

	public double Interval
	{
		get
		{
			if (!disposed)
			{
				return timer.Interval;
			}
			return 0.0;
		}
		set
		{
			if (!disposed)
			{
				timer.Interval = value;
			}
		}
	}

	protected UpdatableSensor(ILogger logger)
	{
		Logger = logger;
		timer = new System.Timers.Timer(DefaultIntervalMs);
		// No auto-reset, so handlers never overlap. Example: a 100 ms interval with a 300 ms
		// update starts polls about 400 ms apart.
		timer.AutoReset = false;
		timer.Enabled = false;
		timer.Elapsed += OnTimerElapsed;
	}

	private async void OnTimerElapsed(object sender, System.Timers.ElapsedEventArgs e)
	{
		if (!disposed)
		{
			await UpdateAsync();
			// Checked again because Dispose may have run while UpdateAsync was awaited.
			if (!disposed)
			{
				try
				{
					OnChanged();
				}
				catch (ObjectDisposedException ex)
				{
					log.Warn(ex, "OnChanged failed");
				}
				catch (NullReferenceException ex)
				{
					log.Warn(ex, "OnChanged failed");
				}
				// Uses keepRunning rather than timer.Enabled, because a non-resetting timer is
				// already stopped by the time it fires.
				if (keepRunning)
				{
					timer?.Start();
				}
			}
		}
	}

	protected virtual void OnChanged()
	{
		Changed?.Invoke(this, EventArgs.Empty);
	}

	public void Dispose()
	{
		disposed = true;
		System.Timers.Timer oldTimer = timer;
		// Cleared before stopping, so a handler still running sees null and the timer?.Start()
		// call skips the restart.
		timer = null;
		oldTimer.Elapsed -= OnTimerElapsed;
		oldTimer.Stop();
		oldTimer.Dispose();
	}

	protected abstract Task UpdateAsync();
}
