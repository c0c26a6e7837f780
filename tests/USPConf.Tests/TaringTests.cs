using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using Devices;
using Devices.Rs485;
using Devices.Tkls;
using Devices.Tkls.Internal;
using Devices.Tkls.Rs485;
using NLog;
using USPConf;
using USPConf.Controls.Tkls.Service;
using USPConf.Controls.Tkls.Service.AutoManualTaring;
using Xunit;

/// <summary>
/// Taring jobs (manual and auto-manual taring, table to and from the sensor and files, autotaring)
/// run through the program's taring controls against the simulated RS-485 sensors.
/// </summary>
public class TaringTests
{
    private const int Sensor1 = 10012345; // password "testtest", the program's default
    private const int Sensor2 = 10012346; // password "pass1234"

    [Fact]
    public void TaringRowsComeFromEachSensorAndTheStateIsOfferedBack()
    {
        OnUiThread(host =>
        {
            var first = Sensor(Sensor1);
            var second = Sensor(Sensor2);
            var names = new List<string> { first.Name, second.Name };
            AppServices.TaringStates.Save(names, null);

            var paged = Taring(host, first);
            // The flyout of the device list hands the chosen sensors back, as SelectDeviceOnlineModeControl does.
            Func<object, DeviceListEventArgs<ITklsDevice>, Task> chooseSecond = (sender, e) =>
            {
                e.PendingDevices = new List<ITklsDevice> { second };
                return Task.CompletedTask;
            };
            paged.DevicesChanged += chooseSecond;
            var main = Field<MainCombinedAutoManualTaringControl>(paged, "_mainControl");
            Field<SimpleButton>(main, "button_AddDevice").PerformClick();
            var grid = Field<DevExpress.XtraGrid.Views.Grid.GridView>(main, "gridView_TaringTable");
            Assert.True(PumpUntil(() => grid.Columns.Any(column => column.FieldName == second.Name)));

            var add = Field<SimpleButton>(main, "button_AddRow");
            PumpUntil(() => false, 1500);
            add.PerformClick();
            add.PerformClick();

            var rows = Items(main);
            Assert.Equal(new[] { 0m, 10m }, rows.Select(row => row.Volume));
            Assert.All(rows, row => Assert.True(row.AdcFreq[first.Name] > 0 && row.AdcFreq[second.Name] > 0));

            Field<BarButtonItem>(main, "barButtonItem_GenerateIndividualTables").PerformClick();
            var tabs = Field<XtraTabControl>(main, "xtraTabControl_IndividualTaringTables").TabPages;
            Assert.Equal(names, tabs.Select(page => page.Text));

            // Hiding the tab saves the state; a new view of the same sensors offers it back.
            paged.OnParentVisibleChanged(false);
            var restored = Taring(host, first);
            var restoredMain = Field<MainCombinedAutoManualTaringControl>(restored, "_mainControl");
            restored.DevicesChanged += chooseSecond;
            using (Answer(DialogResult.Yes))
            {
                Field<SimpleButton>(restoredMain, "button_AddDevice").PerformClick();
                Assert.True(PumpUntil(() => Items(restoredMain).Count == 2));
            }
            Assert.Equal(rows.Select(row => row.AdcFreq[second.Name]), Items(restoredMain).Select(row => row.AdcFreq[second.Name]));
        });
    }

    [Fact]
    public void AutoStepAddsARowOnceTheReadingIsStable()
    {
        OnUiThread(host =>
        {
            var paged = Taring(host, Sensor(Sensor1));
            var main = Field<MainCombinedAutoManualTaringControl>(paged, "_mainControl");
            Field<SpinEdit>(main, "spinEdit_StabilityTime").Value = 3;
            Field<LookUpEdit>(main, "lookUpEdit_AutoStep").EditValue = true;

            Assert.True(PumpUntil(() => Items(main).Count > 0, 20000));
            Assert.Equal(0m, Items(main)[0].Volume);
        });
    }

    [Fact]
    public void DirectionCannotChangeWhileTheTableHasRows()
    {
        OnUiThread(host =>
        {
            var paged = Taring(host, Sensor(Sensor1));
            var main = Field<MainCombinedAutoManualTaringControl>(paged, "_mainControl");
            Field<SimpleButton>(main, "button_AddRow").PerformClick();

            using (Answer(DialogResult.OK))
                main.TaringDirection = AutoManualTaringDirection.Drain;

            Assert.Equal(AutoManualTaringDirection.Fill, main.TaringDirection);
            Assert.Single(Items(main));
        });
    }

    [Fact]
    public void TaringTableIsWrittenToTheSensorAndReadBack()
    {
        OnUiThread(host =>
        {
            var device = Sensor(Sensor1);
            AppServices.PasswordStore.RemoveSavedDevicePassword(device);
            var paged = Taring(host, device);
            var main = Field<MainCombinedAutoManualTaringControl>(paged, "_mainControl");
            var values = new List<TaringValue> { new TaringValue(0m, 500), new TaringValue(40m, 1800), new TaringValue(80m, 3300) };
            paged.SetTaringValues(values);

            Field<BarButtonItem>(main, "barButtonItem_SaveToDevice").PerformClick();
            Assert.True(PumpUntil(() => host.Texts.Contains(USPConf.Properties.Resources.StatusMessageTaringTableSavedSuccessfully)));
            Assert.Equal(values.Select(v => v.Adc), Table(device).Select(v => v.Adc));

            Items(main).Clear();
            Field<BarButtonItem>(main, "barButtonItem_LoadFromDevice").PerformClick();
            Assert.True(PumpUntil(() => Items(main).Count == 3));
            Assert.Equal(values.Select(v => v.Volume), Items(main).Select(row => row.Volume));
            Assert.Equal(values.Select(v => v.Adc), Items(main).Select(row => row.AdcFreq[device.Name]));
        });
    }

    [Fact]
    public void TaringTableWithAWrongPasswordIsRefused()
    {
        OnUiThread(host =>
        {
            var device = Sensor(Sensor2);
            // No password is kept for the sensor, in the store or in the password folder.
            var pathPassword = AppServices.ProgramSettings.pathPassword;
            AppServices.ProgramSettings.pathPassword = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            AppServices.PasswordStore.RemoveSavedDevicePassword(device);
            var before = Table(device).Select(v => v.Adc).ToList();
            var paged = Taring(host, device);
            var main = Field<MainCombinedAutoManualTaringControl>(paged, "_mainControl");
            paged.SetTaringValues(new List<TaringValue> { new TaringValue(0m, 777), new TaringValue(10m, 999) });

            // The stored default password is refused; the user then cancels the password prompt.
            using (Answer(DialogResult.Cancel))
            {
                Field<BarButtonItem>(main, "barButtonItem_SaveToDevice").PerformClick();
                Assert.True(PumpUntil(() => host.Texts.Contains(USPConf.Properties.Resources.StatusMessageOperationCancelled)));
            }

            AppServices.ProgramSettings.pathPassword = pathPassword;
            Assert.Contains(USPConf.Properties.Resources.StatusMessageIncorrectPasswordError, host.Texts);
            Assert.Equal(before, Table(device).Select(v => v.Adc));
        });
    }

    [Theory]
    [InlineData(TaringTableFormat.Excel, "PK")]
    [InlineData(TaringTableFormat.Tsv, "\t")]
    [InlineData(TaringTableFormat.Csv, ";")]
    [InlineData(TaringTableFormat.Json, "\"Volume\": 25.0")]
    public void TaringTableIsSavedInTheRememberedFormatAndFolder(TaringTableFormat format, string content)
    {
        OnUiThread(host =>
        {
            var device = Sensor(Sensor1);
            string folder = Path.Combine(Path.GetTempPath(), "j11-taring-" + format);
            if (Directory.Exists(folder))
                Directory.Delete(folder, true);
            Directory.CreateDirectory(folder);
            AppServices.FileDialogSettings.TaringTableDirectory = folder;
            AppServices.FileDialogSettings.TaringTableFormat = format;

            var paged = Taring(host, device);
            var main = Field<MainCombinedAutoManualTaringControl>(paged, "_mainControl");
            paged.SetTaringValues(new List<TaringValue> { new TaringValue(0m, 600), new TaringValue(25m, 1500) });

            // The dialog opens in the remembered folder with the remembered format; the user accepts it.
            using (Answer(DialogResult.OK))
            {
                Field<BarButtonItem>(main, "barButtonItem_SaveToFile").PerformClick();
                Assert.True(PumpUntil(() => Directory.GetFiles(folder).Length == 1));
            }

            string file = Directory.GetFiles(folder).Single();
            Assert.Contains(content, File.ReadAllText(file));
            if (format != TaringTableFormat.Json)
                return;

            Assert.Equal(new[] { 600, 1500 }, new JsonTaringSerializer().ReadFromFile(file).Select(row => row.AdcFreq[device.Name]));
        });
    }

    [Fact]
    public void AutotaringRunsOnTheSensorAndItsTableGoesToTaring()
    {
        OnUiThread(host =>
        {
            var device = Sensor(Sensor1);
            AppServices.PasswordStore.RemoveSavedDevicePassword(device);
            string settingsFile = Path.Combine(AppServices.DataDirectory, "AutotaringSettings", device.Name + ".json");
            File.Delete(settingsFile);

            var control = Show(host, new AutotaringControl { Device = new DeviceContext(new SensorProvider(device)) });
            Field<BoundedSpinEdit>(control, "pointsCountEditor").Value = 5;
            Field<BoundedSpinEdit>(control, "totalVolumeEditor").Value = 50;
            Field<BoundedSpinEdit>(control, "stabilizationTimeEditor").Value = 0;
            var values = Field<BindingList<AutoTaringValue>>(control, "taringValues");
            // The tab shows the sensor's autotaring state once its tracker has polled it.
            Assert.True(PumpUntil(() => Field<AutotaringTracker>(control, "session").Status != null));

            Field<SimpleButton>(control, "startButton").PerformClick();
            Assert.True(PumpUntil(() => State(device) == AutotaringState.Running), "running");
            Assert.True(File.Exists(settingsFile));
            Assert.True(PumpUntil(() => values.Count == 1, 8000), "first point");

            Field<SimpleButton>(control, "addButton").PerformClick();
            Assert.True(PumpUntil(() => State(device) == AutotaringState.Paused), "paused");
            Field<SimpleButton>(control, "addButton").PerformClick();
            Assert.True(PumpUntil(() => values.Count == 2, 8000), "second point");
            Field<SimpleButton>(control, "refreshButton").PerformClick();
            Assert.True(PumpUntil(() => State(device) == AutotaringState.Stopped), "stopped");
            Assert.Equal(new[] { 10m, 20m }, values.Select(v => v.Volume));

            // "To manual taring" hands the points to the Taring tab, as OnlineModeControl joins them.
            var taring = Taring(host, device);
            control.TaringChanged += async (sender, e) => taring.SetTaringValues(await control.GetTaringValuesAsync());
            Field<BarButtonItem>(control, "exportMenuItem").PerformClick();
            var main = Field<MainCombinedAutoManualTaringControl>(taring, "_mainControl");
            Assert.True(PumpUntil(() => Items(main).Count == 2), "moved to taring");

            Field<BarButtonItem>(control, "clearMenuItem").PerformClick();
            Assert.True(PumpUntil(() => Table(device).Count == 2), "written to the sensor");
            Assert.Equal(values.Select(v => v.Adc), Table(device).Select(v => v.Adc));
        });
    }

    [Fact]
    public void EmptyAutotaringTableIsNotWrittenToTheSensor()
    {
        OnUiThread(host =>
        {
            var device = Sensor(Sensor2);
            var before = Table(device).Count;
            var control = Show(host, new AutotaringControl { Device = new DeviceContext(new SensorProvider(device)) });

            Field<BarButtonItem>(control, "clearMenuItem").PerformClick();

            Assert.True(PumpUntil(() => host.Texts.Contains(USPConf.Properties.Resources.StatusMessageTaringTableEmpty)));
            Assert.Equal(before, Table(device).Count);
        });
    }

    #region Helpers

    /// <summary>A host window that collects the status messages its controls publish.</summary>
    private class HostForm : Form, IPayloadReceiver
    {
        public readonly List<string> Texts = new List<string>();

        public void Receive(MessageRequest request)
        {
            Texts.Add(request.Text);
        }
    }

    /// <summary>Runs the awaits of the UI thread when the test pumps it.</summary>
    private class PumpContext : SynchronizationContext
    {
        private readonly ConcurrentQueue<KeyValuePair<SendOrPostCallback, object>> queue = new ConcurrentQueue<KeyValuePair<SendOrPostCallback, object>>();
        private readonly Thread owner = Thread.CurrentThread;

        public override void Post(SendOrPostCallback d, object state)
        {
            queue.Enqueue(new KeyValuePair<SendOrPostCallback, object>(d, state));
        }

        public override void Send(SendOrPostCallback d, object state)
        {
            if (Thread.CurrentThread == owner)
            {
                d(state);
                return;
            }
            using (var done = new ManualResetEventSlim())
            {
                Post(s => { d(s); done.Set(); }, state);
                done.Wait();
            }
        }

        public override SynchronizationContext CreateCopy()
        {
            return this;
        }

        public void Drain()
        {
            while (queue.TryDequeue(out var item))
                item.Key(item.Value);
        }
    }

    private class SensorProvider : DeviceProvider
    {
        private readonly IDevice device;

        public SensorProvider(IDevice device)
        {
            this.device = device;
        }

        public override IDevice Device => device;
    }

    private static ITklsDevice Sensor(int serial)
    {
        var channel = new AdvWireChannel(new PortProvider(), new PortSemaphoreProvider(), "COM1", 19200, 8, Parity.None, StopBits.One);
        return new WireTklsDeviceManager(LogManager.GetLogger("test"), channel).GetDevices(null).OfType<ITklsDevice>().Single(d => d.SerialNumber == serial);
    }

    private static AutotaringState State(ITklsDevice device)
    {
        return Task.Run(() => device.GetParamsAsync(null, new[] { TklsParamCode.AutotaringStatus })).Result.AutotaringStatus.State;
    }

    /// <summary>The sensor's own taring table, read off the UI thread.</summary>
    private static IList<TaringValue> Table(ITklsDevice device)
    {
        return Task.Run(() => device.GetTaringTable()).Result;
    }

    private static T Show<T>(HostForm host, T control) where T : ControlBase
    {
        host.Controls.Clear();
        control.Dock = DockStyle.Fill;
        host.Controls.Add(control);
        control.OnParentVisibleChanged(true);
        Application.DoEvents();
        return control;
    }

    /// <summary>The Taring tab of one sensor, with no state saved from an earlier run.</summary>
    private static PagedCombinedAutoManualTaringControl Taring(HostForm host, ITklsDevice device)
    {
        AppServices.TaringStates.Save(new List<string> { device.Name }, null);
        return Show(host, new PagedCombinedAutoManualTaringControl(device));
    }

    private static BindingList<TaringItem> Items(CombinedAutoManualTaringControl control)
    {
        return Field<BindingList<TaringItem>>(control, "TaringItems");
    }

    private static void OnUiThread(Action<HostForm> action)
    {
        Exception error = null;
        var thread = new Thread(() =>
        {
            // Mono's WinForms context marshals to the first UI thread of the process only, and each
            // new control installs it; this thread keeps its own context, run by PumpUntil.
            WindowsFormsSynchronizationContext.AutoInstall = false;
            SynchronizationContext.SetSynchronizationContext(new PumpContext());
            try
            {
                using (var host = new HostForm { Width = 1000, Height = 700 })
                {
                    host.Show();
                    action(host);
                }
            }
            catch (Exception ex)
            {
                error = ex;
            }
            finally
            {
                WindowsFormsSynchronizationContext.AutoInstall = true;
            }
        });
        thread.SetApartmentState(ApartmentState.STA);
        thread.Start();
        thread.Join();
        if (error != null)
            throw new Exception(error.Message, error);
    }

    private static bool PumpUntil(Func<bool> condition, int timeoutMs = 5000)
    {
        var watch = Stopwatch.StartNew();
        while (!condition())
        {
            if (watch.ElapsedMilliseconds > timeoutMs)
                return false;
            (SynchronizationContext.Current as PumpContext)?.Drain();
            Application.DoEvents();
            Thread.Sleep(20);
        }
        return true;
    }

    /// <summary>Answers every modal window the program opens meanwhile, as a user would.</summary>
    private static IDisposable Answer(DialogResult result)
    {
        var timer = new System.Windows.Forms.Timer { Interval = 200 };
        timer.Tick += (sender, e) =>
        {
            var dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(form => form.Modal);
            if (dialog == null)
                return;
            if (result == DialogResult.OK && dialog.AcceptButton != null)
                dialog.AcceptButton.PerformClick();
            else
                dialog.DialogResult = result;
        };
        timer.Start();
        return timer;
    }

    private static T Field<T>(object owner, string name)
    {
        for (var type = owner.GetType(); type != null; type = type.BaseType)
        {
            var field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            if (field != null)
                return (T)field.GetValue(owner);
        }
        throw new MissingFieldException(name);
    }

    #endregion
}
