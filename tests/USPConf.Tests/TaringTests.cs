/*
 * Exercises the taring views against the sensors found on the COM1 line, each test running inside
 * OnUiThread's host window. Show keeps one view in the window at a time and records it for
 * disposal. Taring clears and records the saved-state key of the sensor it opens. At the end,
 * OnUiThread disposes every recorded view and clears every recorded key, so saved taring state
 * does not carry over between tests. Dialogs are answered by the timer that Answer starts, and
 * status messages collect in the host's Texts list, which several tests wait on.
 */
using System;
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
            // Clearing the pair's state first means that the state offered at the end can only
            // come from this test's own save; recording the key lets cleanup clear it again.
            AppServices.TaringStates.Save(names, null);
            host.StateKeys.Add(names);

            var paged = Taring(host, first);
            // The flyout of the device list hands the chosen sensors back, as SelectDeviceOnlineModeControl does.
            Func<object, DeviceListEventArgs<ITklsDevice>, Task> chooseSecond = (sender, e) =>
            {
                e.PendingDevices = new List<ITklsDevice> { second };
                return Task.CompletedTask;
            };
            // Pressing Add device raises DevicesChanged; the handler fills PendingDevices with the
            // second sensor, and the grid gains a column named after it.
            paged.DevicesChanged += chooseSecond;
            var main = Field<MainCombinedAutoManualTaringControl>(paged, "_mainControl");
            Field<SimpleButton>(main, "button_AddDevice").PerformClick();
            var grid = Field<DevExpress.XtraGrid.Views.Grid.GridView>(main, "gridView_TaringTable");
            Ui.WaitFor(() => grid.Columns.Any(column => column.FieldName == second.Name), "a column of the second sensor");

            var add = Field<SimpleButton>(main, "button_AddRow");
            // Rows are added only after each sensor has reported a positive level, so both sensors
            // have readings when the rows are taken.
            Ui.WaitFor(() => SensorsRead(main), "a reading from each sensor");
            add.PerformClick();
            add.PerformClick();

            var rows = Items(main);
            // The two clicks give volumes 0 and 10: the first row starts at zero and the second is
            // 10 higher.
            Assert.Equal(new[] { 0m, 10m }, rows.Select(row => row.Volume));
            Assert.All(rows, row => Assert.True(row.AdcFreq[first.Name] > 0 && row.AdcFreq[second.Name] > 0));

            // Generating individual tables adds one tab per sensor, titled with its name, in the
            // order the sensors were added.
            Field<BarButtonItem>(main, "barButtonItem_GenerateIndividualTables").PerformClick();
            var tabs = Field<XtraTabControl>(main, "xtraTabControl_IndividualTaringTables").TabPages;
            Assert.Equal(names, tabs.Select(page => page.Text));

            // Hiding the tab saves the state; a new view of the same sensors offers it back.
            paged.OnParentVisibleChanged(false);
            // Taring clears only the single-sensor key, so the state saved under the pair
            // survives. Adding the second sensor again makes the view match that pair, and the Yes
            // answer accepts the offered state.
            var restored = Taring(host, first);
            var restoredMain = Field<MainCombinedAutoManualTaringControl>(restored, "_mainControl");
            restored.DevicesChanged += chooseSecond;
            using (Answer(DialogResult.Yes))
            {
                Field<SimpleButton>(restoredMain, "button_AddDevice").PerformClick();
                Ui.WaitFor(() => Items(restoredMain).Count == 2, "the restored rows");
            }
            // The second sensor's readings in the restored rows match those of the saved rows
            // exactly.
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
            // With a stability time of 3 and the auto step on, the view adds a row by itself; the
            // first automatic row has volume 0.
            Field<SpinEdit>(main, "spinEdit_StabilityTime").Value = 3;
            Field<LookUpEdit>(main, "lookUpEdit_AutoStep").EditValue = true;

            Ui.WaitFor(() => Items(main).Count > 0, "a row added by the auto step");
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
            // One row makes the table non-empty before the direction is changed.
            Field<SimpleButton>(main, "button_AddRow").PerformClick();

            // The OK answer closes any window the attempt opens; the direction stays Fill and the
            // single row is kept.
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
            // With the saved password removed, the write must succeed with the program's default
            // password, which is this sensor's password.
            AppServices.PasswordStore.RemoveSavedDevicePassword(device);
            var paged = Taring(host, device);
            var main = Field<MainCombinedAutoManualTaringControl>(paged, "_mainControl");
            var values = new List<TaringValue> { new TaringValue(0m, 500), new TaringValue(40m, 1800), new TaringValue(80m, 3300) };
            paged.SetTaringValues(values);

            Field<BarButtonItem>(main, "barButtonItem_SaveToDevice").PerformClick();
            Ui.WaitFor(() => host.Texts.Contains(USPConf.Properties.Resources.StatusMessageTaringTableSavedSuccessfully), "the table written to the sensor");
            // The sensor's own table, read back directly, must hold the same ADC values in the
            // same order.
            Assert.Equal(values.Select(v => v.Adc), Table(device).Select(v => v.Adc));

            // Emptying the view's rows before loading means that the three rows that reappear came
            // from the sensor, each with its ADC value under the sensor's name.
            Items(main).Clear();
            Field<BarButtonItem>(main, "barButtonItem_LoadFromDevice").PerformClick();
            Ui.WaitFor(() => Items(main).Count == 3, "the table read from the sensor");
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
            // A new folder name under the temp path gives the password lookup a folder with no
            // password files; the setting is put back after the wait.
            AppServices.ProgramSettings.pathPassword = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            AppServices.PasswordStore.RemoveSavedDevicePassword(device);
            // The ADC values before the attempt are kept to show that the refused write changed
            // nothing.
            var before = Table(device).Select(v => v.Adc).ToList();
            var paged = Taring(host, device);
            var main = Field<MainCombinedAutoManualTaringControl>(paged, "_mainControl");
            paged.SetTaringValues(new List<TaringValue> { new TaringValue(0m, 777), new TaringValue(10m, 999) });

            // The stored default password is refused; the user then cancels the password prompt.
            using (Answer(DialogResult.Cancel))
            {
                Field<BarButtonItem>(main, "barButtonItem_SaveToDevice").PerformClick();
                Ui.WaitFor(() => host.Texts.Contains(USPConf.Properties.Resources.StatusMessageOperationCancelled), "the cancelled password prompt");
            }

            AppServices.ProgramSettings.pathPassword = pathPassword;
            // Besides the cancellation the wait ended on, the incorrect-password message must have
            // been published, and the sensor's table must equal the one read before.
            Assert.Contains(USPConf.Properties.Resources.StatusMessageIncorrectPasswordError, host.Texts);
            Assert.Equal(before, Table(device).Select(v => v.Adc));
        });
    }

    /// <summary>
    /// Each format is recognized by a fragment of the saved file: PK, which starts every ZIP
    /// archive, for Excel; the separator for CSV; and volume 25 written as 25.0 for JSON.
    /// </summary>
    [Theory]
    [InlineData(TaringTableFormat.Excel, "PK")]
    [InlineData(TaringTableFormat.Csv, ";")]
    [InlineData(TaringTableFormat.Json, "\"Volume\": 25.0")]
    public void TaringTableIsSavedInTheRememberedFormatAndFolder(TaringTableFormat format, string content)
    {
        OnUiThread(host =>
        {
            var device = Sensor(Sensor1);
            // A new folder for each case lets the wait count files, so exactly one file means the
            // save went there.
            string folder = Path.Combine(Path.GetTempPath(), "j11-taring-" + format + "-" + Guid.NewGuid().ToString("N"));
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
                Ui.WaitFor(() => Directory.GetFiles(folder).Length == 1, "the saved file");
            }

            string file = Directory.GetFiles(folder).Single();
            Assert.Contains(content, File.ReadAllText(file));
            // Only JSON is read back, through the program's serializer, to check that the ADC
            // values land under the sensor's name.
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
            // The settings file is named after the sensor and deleted first, so its existence
            // after Start shows that the run wrote it.
            string settingsFile = Path.Combine(AppServices.DataDirectory, "AutotaringSettings", device.Name + ".json");
            File.Delete(settingsFile);

            var control = Show(host, new AutotaringControl { Device = new DeviceContext(new SensorProvider(device)) });
            // Two points over a total volume of 20 give the volumes 10 and 20 asserted below.
            Field<BoundedSpinEdit>(control, "pointsCountEditor").Value = 2;
            Field<BoundedSpinEdit>(control, "totalVolumeEditor").Value = 20;
            Field<BoundedSpinEdit>(control, "stabilizationTimeEditor").Value = 0;
            // The control's bound list of points, which the waits below read as it fills.
            var values = Field<BindingList<AutoTaringValue>>(control, "taringValues");
            var addButton = Field<SimpleButton>(control, "addButton");
            // The tab shows the sensor's autotaring state once its tracker has polled it.
            Ui.WaitFor(() => Field<AutotaringTracker>(control, "session").Status != null, "the autotaring state of the sensor");

            Field<SimpleButton>(control, "startButton").PerformClick();
            // State reads the sensor's autotaring status directly, not from the tab.
            Ui.WaitFor(() => State(device) == AutotaringState.Running, "running");
            Assert.True(File.Exists(settingsFile));
            Ui.WaitFor(() => values.Count == 1, "first point");

            // «Продолжить» is pressed once the tab shows the pause, as the user sees it.
            addButton.PerformClick();
            // The first click pauses the run, and the button's text turning to Continue shows it.
            // The second click resumes the run until both points are in and the sensor reports
            // Completed.
            Ui.WaitFor(() => addButton.Text == USPConf.Properties.Resources.Continue, "the tab showing the pause");
            addButton.PerformClick();
            Ui.WaitFor(() => values.Count == 2 && State(device) == AutotaringState.Completed, "the run completed");
            Assert.Equal(new[] { 10m, 20m }, values.Select(v => v.Volume));

            // "To manual taring" hands the points to the Taring tab, as OnlineModeControl joins them.
            var taring = Taring(host, device);
            // The export raises TaringChanged, and the async handler awaits the points and loads
            // them into the taring view. Taring's Show takes the autotaring control out of the
            // window, but the control stays alive and is disposed at cleanup.
            control.TaringChanged += async (sender, e) => taring.SetTaringValues(await control.GetTaringValuesAsync());
            Field<BarButtonItem>(control, "exportMenuItem").PerformClick();
            var main = Field<MainCombinedAutoManualTaringControl>(taring, "_mainControl");
            Ui.WaitFor(() => Items(main).Count == 2, "moved to taring");

            // After this menu item, the sensor's table holds two entries with the same ADC values
            // as the collected points.
            Field<BarButtonItem>(control, "clearMenuItem").PerformClick();
            Ui.WaitFor(() => Table(device).Count == 2, "written to the sensor");
            Assert.Equal(values.Select(v => v.Adc), Table(device).Select(v => v.Adc));

            // After a completed run, «Старт» starts a new run, which collects its own table.
            Field<BoundedSpinEdit>(control, "pointsCountEditor").Value = 10;
            Field<BoundedSpinEdit>(control, "totalVolumeEditor").Value = 200;
            Field<SimpleButton>(control, "startButton").PerformClick();
            Ui.WaitFor(() => values.Count >= 2 && values[0].Volume == 20m, "the new run's points");
            // Refresh is pressed during the run, and the sensor is then expected to report
            // Stopped.
            Field<SimpleButton>(control, "refreshButton").PerformClick();
            Ui.WaitFor(() => State(device) == AutotaringState.Stopped, "stopped");
            Assert.Equal(new[] { 20m, 40m }, values.Take(2).Select(v => v.Volume));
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

            // With no points collected, the write is refused with the empty-table message and the
            // sensor's table keeps its size.
            Field<BarButtonItem>(control, "clearMenuItem").PerformClick();

            Ui.WaitFor(() => host.Texts.Contains(USPConf.Properties.Resources.StatusMessageTaringTableEmpty), "the empty table message");
            Assert.Equal(before, Table(device).Count);
        });
    }

    #region Helpers

    /// <summary>A host window that collects the status messages its controls publish.</summary>
    private class HostForm : Form, IPayloadReceiver
    {
        /// <summary>
        /// Every status text published to the window, in arrival order.
        /// </summary>
        public readonly List<string> Texts = new List<string>();

        /// <summary>
        /// Every view that Show placed, including ones a later Show took out of the window; cleanup
        /// disposes them all.
        /// </summary>
        public readonly List<Control> Shown = new List<Control>();

        /// <summary>The sensor lists whose taring state the test's views save.</summary>
        public readonly List<List<string>> StateKeys = new List<List<string>>();

        /// <summary>
        /// Called for each status message the hosted controls publish; tests see the results of
        /// their actions here.
        /// </summary>
        public void Receive(MessageRequest request)
        {
            Texts.Add(request.Text);
        }
    }

    /// <summary>
    /// Hands DeviceContext the single device it was built with.
    /// </summary>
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
        // The channel opens COM1 at 19200 baud with 8 data bits, no parity and one stop bit; each
        // call builds its own channel, so each call returns a new device object.
        var channel = new AdvWireChannel(new PortProvider(), new PortSemaphoreProvider(), "COM1", 19200, 8, Parity.None, StopBits.One);
        // The manager lists the sensors on the line, and Single picks the one with the serial,
        // throwing if there is none or more than one.
        return new WireTklsDeviceManager(LogManager.GetLogger("test"), channel).GetDevices(null).OfType<ITklsDevice>().Single(d => d.SerialNumber == serial);
    }

    private static AutotaringState State(ITklsDevice device)
    {
        // Reads only the autotaring status parameter, with a null password, off the UI thread as
        // Table does.
        return Ui.Off(() => device.GetParamsAsync(null, new[] { TklsParamCode.AutotaringStatus })).AutotaringStatus.State;
    }

    /// <summary>The sensor's own taring table, read off the UI thread.</summary>
    private static IList<TaringValue> Table(ITklsDevice device)
    {
        return Ui.Off(() => device.GetTaringTable());
    }

    private static T Show<T>(HostForm host, T control) where T : ControlBase
    {
        // Clearing first leaves one view in the window; earlier views stay in Shown so that
        // cleanup can dispose them.
        host.Controls.Clear();
        host.Shown.Add(control);
        control.Dock = DockStyle.Fill;
        host.Controls.Add(control);
        // The control is told that its parent is visible, and DoEvents lets the resulting messages
        // run before the test goes on.
        control.OnParentVisibleChanged(true);
        Application.DoEvents();
        return control;
    }

    /// <summary>The Taring tab of one sensor, with no state saved from an earlier run.</summary>
    private static PagedCombinedAutoManualTaringControl Taring(HostForm host, ITklsDevice device)
    {
        // The key is the single sensor's name; saving null clears it, and recording it lets
        // cleanup clear it again.
        var names = new List<string> { device.Name };
        AppServices.TaringStates.Save(names, null);
        host.StateKeys.Add(names);
        return Show(host, new PagedCombinedAutoManualTaringControl(device));
    }

    private static BindingList<TaringItem> Items(CombinedAutoManualTaringControl control)
    {
        // The rows are read from the TaringItems field, which Field finds on whichever type in the
        // chain declares it.
        return Field<BindingList<TaringItem>>(control, "TaringItems");
    }

    /// <summary>
    /// Runs the test in a host window on the UI thread; the views are disposed and the taring
    /// states they saved are removed, so the next test is offered none.
    /// </summary>
    private static void OnUiThread(Action<HostForm> action)
    {
        Ui.Run(() =>
        {
            using (var host = new HostForm { Width = 1000, Height = 700 })
            {
                try
                {
                    host.Show();
                    action(host);
                }
                finally
                {
                    // Views are disposed before the keys are cleared, so any state a view saves
                    // while closing is removed too.
                    foreach (var shown in host.Shown)
                        shown.Dispose();
                    foreach (var names in host.StateKeys)
                        AppServices.TaringStates.Save(names, null);
                }
            }
        });
    }

    /// <summary>Each sensor of the view has given a reading.</summary>
    private static bool SensorsRead(CombinedAutoManualTaringControl control)
    {
        // Each entry's TaringInfo is read by reflection. A view with no entries counts as read,
        // because All is true on an empty sequence.
        return Field<System.Collections.IDictionary>(control, "EntriesByName").Values.Cast<object>()
            .All(entry => ((ITklsTaringSensor)entry.GetType().GetProperty("TaringInfo").GetValue(entry)).Level > 0);
    }

    /// <summary>Answers every modal window the program opens meanwhile, as a user would.</summary>
    private static IDisposable Answer(DialogResult result)
    {
        // A Windows Forms timer ticks on the UI thread, also while a modal window runs its own
        // message loop, so it can answer the window that is blocking the test.
        var timer = new System.Windows.Forms.Timer { Interval = 200 };
        var answered = new HashSet<Form>();
        timer.Tick += (sender, e) =>
        {
            // The first visible modal window not yet answered is taken, one window per tick.
            var dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(form => form.Modal && form.Visible && !answered.Contains(form));
            if (dialog == null)
                return;
            // Each window is answered once, after the tick, so a box the answer opens gets a later tick.
            answered.Add(dialog);
            dialog.BeginInvoke((Action)(() =>
            {
                // For OK, a window with an accept button is answered by clicking that button, so
                // the window runs its own accept step; otherwise the result is set directly, which
                // closes a modal window.
                if (result == DialogResult.OK && dialog.AcceptButton != null)
                    dialog.AcceptButton.PerformClick();
                else
                    dialog.DialogResult = result;
            }));
        };
        timer.Start();
        // The timer itself is the returned handle, and disposing it at the end of the using block
        // stops the answers.
        return timer;
    }

    private static T Field<T>(object owner, string name)
    {
        for (var type = owner.GetType(); type != null; type = type.BaseType)
        {
            // Public fields match as well as non-public ones, and the type chain is walked so that
            // private fields of base classes are found.
            var field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            if (field != null)
                return (T)field.GetValue(owner);
        }
        // Reached only when no type in the chain declares the field.
        throw new MissingFieldException(name);
    }

    #endregion
}
