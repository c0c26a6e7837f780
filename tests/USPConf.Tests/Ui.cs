using System;
using System.Diagnostics;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

/// <summary>
/// The one UI thread of the test run. Mono's WinForms context posts every continuation to the
/// first thread that touched WinForms, so every test that creates a control runs its body on this
/// thread, which lives for the whole run and pumps its own messages between tests.
/// </summary>
internal static class Ui
{
    private static readonly SynchronizationContext Context;

    /// <summary>Set when the last test's body has ended on the UI thread.</summary>
    private static ManualResetEventSlim last;

    static Ui()
    {
        // The thread must not touch this class's fields while its static constructor waits.
        SynchronizationContext context = null;
        Exception failure = null;
        var ready = new ManualResetEventSlim();
        var thread = new Thread(() =>
        {
            try
            {
                context = new WindowsFormsSynchronizationContext();
                SynchronizationContext.SetSynchronizationContext(context);
            }
            catch (Exception ex)
            {
                failure = ex;
            }
            ready.Set();
            if (failure == null)
                Application.Run();
        }) { IsBackground = true, Name = "UI" };
        thread.SetApartmentState(ApartmentState.STA);
        thread.Start();
        if (!ready.Wait(TimeSpan.FromSeconds(60)))
            throw new TimeoutException("The UI thread did not start within 60 s.");
        if (failure != null)
            throw new InvalidOperationException("The UI thread could not start: " + failure, failure);
        Context = context;
    }

    /// <summary>
    /// Runs a test's body on the UI thread and fails when it does not end in time; a window the
    /// body left open fails the test too, after it is closed.
    /// </summary>
    public static void Run(Action body, int timeoutSeconds = 240)
    {
        Xunit.Assert.True(last == null || last.IsSet, "The UI thread is still held by a test that did not end in time.");
        ExceptionDispatchInfo error = null;
        var done = last = new ManualResetEventSlim();
        Context.Post(state =>
        {
            try
            {
                body();
            }
            catch (Exception ex)
            {
                error = ExceptionDispatchInfo.Capture(ex);
            }
            finally
            {
                var left = Application.OpenForms.Cast<Form>().ToList();
                foreach (var form in left)
                    form.Dispose();
                if (error == null && left.Count > 0)
                    error = ExceptionDispatchInfo.Capture(new InvalidOperationException("Windows left open: " + string.Join(", ", left.Select(form => form.GetType().Name + " \"" + form.Text + "\""))));
                done.Set();
            }
        }, null);

        if (!done.Wait(TimeSpan.FromSeconds(timeoutSeconds)))
            throw new TimeoutException("The test did not end on the UI thread within " + timeoutSeconds + " s.");
        error?.Throw();
    }

    /// <summary>Pumps the UI thread until the condition holds; fails the test when time runs out.</summary>
    public static void WaitFor(Func<bool> condition, string what, int timeoutSeconds = 30)
    {
        var watch = Stopwatch.StartNew();
        while (!condition())
        {
            Xunit.Assert.True(watch.Elapsed.TotalSeconds < timeoutSeconds, "Waited " + timeoutSeconds + " s for: " + what);
            Application.DoEvents();
            Thread.Sleep(10);
        }
    }

    /// <summary>Pumps the UI thread until the task ends, then gives its result or its exception.</summary>
    public static void Wait(Task task, string what, int timeoutSeconds = 30)
    {
        WaitFor(() => task.IsCompleted, what, timeoutSeconds);
        task.GetAwaiter().GetResult();
    }

    public static T Wait<T>(Task<T> task, string what, int timeoutSeconds = 30)
    {
        Wait((Task)task, what, timeoutSeconds);
        return task.Result;
    }

    /// <summary>Calls the sensor off the UI thread (its replies may wait for this thread) and pumps meanwhile.</summary>
    public static T Off<T>(Func<Task<T>> call) => Wait(Task.Run(call), "the sensor's reply");

    public static void Off(Func<Task> call) => Wait(Task.Run(call), "the sensor's reply");
}
