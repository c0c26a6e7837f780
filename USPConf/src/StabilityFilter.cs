/*
 * Tracks a stream of integer levels and reports them settled once enough consecutive readings stay
 * within Tolerance of the run's first reading and HoldTime has passed since it. SetSlot feeds
 * readings; a negative level clears the run, an out-of-tolerance level starts a new run from that
 * level. Settled state is recomputed only on in-tolerance readings or when MinSamples or HoldTime
 * change.
 */
using System;
using System.Diagnostics;

internal class StabilityFilter : IStatusReporter
{
    [DebuggerDisplay("{Timestamp}: {Value}")]
    private readonly struct TimedReading
    {
        public DateTime Timestamp { get; }

        public int Value { get; }

        /// <summary>
        /// A default struct has DateTime.MinValue, so this means no run has started.
        /// </summary>
        public bool IsEmpty => Timestamp == DateTime.MinValue;

        public TimedReading(int value)
        {
            this.Timestamp = DateTime.Now;
            this.Value = value;
        }
    }

    private bool isSettled;
    private TimedReading lastReading;
    private int readingCount;
    private int tolerance = 2;
    private int minSamples = 10;
    private TimeSpan holdTime = TimeSpan.FromSeconds(5);

    /// <summary>
    /// Данные достоверны.
    /// </summary>
    public bool IsSettled => isSettled;

    bool IStatusReporter.IsReady => IsSettled;

    /// <summary>
    /// Допустимое отклонение уровня между измерениями.
    /// </summary>
    public int Tolerance
    {
        get => tolerance;
        set
        {
            if (tolerance == value)
                return;

            tolerance = value;
            // A new tolerance invalidates the current run, so counting restarts.
            Reset();
        }
    }

    /// <summary>
    /// Минимальное количество последовательных измерений.
    /// </summary>
    public int MinSamples
    {
        get => minSamples;
        set
        {
            minSamples = value;
            UpdateState();
        }
    }

    /// <summary>
    /// Минимальное время, в течение которого уровень должен оставаться стабильным.
    /// </summary>
    public TimeSpan HoldTime
    {
        get => holdTime;
        set
        {
            holdTime = value;
            UpdateState();
        }
    }

    /// <summary>
    /// Текущий уровень.
    /// Если меньше нуля - уровень сбрасывается.
    /// </summary>
    public void SetSlot(int level)
    {
        if (level < 0)
        {
            Reset();
            return;
        }

        if (lastReading.IsEmpty)
        {
            lastReading = new TimedReading(level);
            readingCount = 1;
            return;
        }

        // Compared with the run's first reading, not the previous one: first 10, tolerance 2, then
        // 12 counts but 13 restarts.
        if (Math.Abs(lastReading.Value - level) <= Tolerance)
        {
            readingCount++;
            UpdateState();
        }
        else
        {
            Reset();
            // After Reset the reading is empty, so this call only seeds a run with count 1.
            SetSlot(level);
        }
    }

    private void UpdateState()
    {
        var elapsed = DateTime.Now - lastReading.Timestamp;

        // Both limits must hold: 10 readings within 3 seconds stay unsettled until 5 seconds pass.
        isSettled = elapsed >= HoldTime && readingCount >= MinSamples;
    }

    public void Reset()
    {
        lastReading = default;
        readingCount = 0;
        isSettled = false;
    }
}
