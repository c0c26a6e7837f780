/*
 * Holds tilt readings (angle, roll, pitch) plus an availability flag that starts as true, and
 * raises Changed through OnChanged.
 */
using System;
using USPConf.Sensors;

internal class TiltSensor : IAngleTiltSensor, ITiltSensor, IChangable
{
	public bool Available { get; set; } = true;

	public decimal Angle
	{
		get;
		set;
	}

	public int Roll
	{
		get;
		set;
	}

	public int Pitch
	{
		get;
		set;
	}

	public event EventHandler Changed;

	protected virtual void OnChanged()
	{
		this.Changed?.Invoke(this, EventArgs.Empty);
	}
}
