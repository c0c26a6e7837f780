/*
 * Times synchronous or awaited work with a Stopwatch and returns the elapsed span.
 */
using System;
using System.Diagnostics;
using System.Threading.Tasks;

internal static class TimingHelper
{
    public static TimeSpan Measure(Action action)
    {
        Stopwatch stopwatch = new Stopwatch();
        stopwatch.Start();
        // If the action throws, the exception propagates and no time is returned.
        action();
        stopwatch.Stop();
        return stopwatch.Elapsed;
    }

    // Асинхронная версия метода для работы с await
    public static async Task<TimeSpan> MeasureAsync(Func<Task> action)
    {
        Stopwatch stopwatch = new Stopwatch();
        stopwatch.Start();
        // The measured span lasts until the returned task completes, so it includes time spent
        // waiting, not only running.
        await action();
        stopwatch.Stop();
        return stopwatch.Elapsed;
    }

    public static void MeasureNamed(string msg, Action action)
    {
        // Timing is done by Measure; the span stays local and nothing is returned.
        TimeSpan ts = Measure(action);
    }

    // Метод возвращает задачу (Task), которую можно ожидать с помощью await
    public static async Task MeasureNamedAsync(string msg, Func<Task> action)
    {
        TimeSpan ts = await MeasureAsync(action);
    }
}
