/*
 * Tests the device panel and the TKLS and TKAR pages against the simulated sensors. A shown
 * OnlineModeControl lists the TKAR from its USB scan on load and searches COM1 when Update is
 * clicked; its list, tabs and pages are then checked as devices are selected, refreshed and
 * cleared. Other tests build a DeviceRegistry straight from the wire device managers and drive
 * TklsConfigPanel and the diagnostics control by reflection to read, write and check passwords.
 * The Wait and Pump helpers wrap Ui.Wait and Ui.WaitFor. The tests change shared settings such as
 * the saved port configuration and the profile folder.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraLayout;
using DevExpress.XtraTab;
using Devices;
using Devices.Rs485;
using Devices.Tkls;
using Devices.Tkls.Rs485;
using Devices.Tkar;
using USPConf.CombinedDevices;
using USPConf.Controls;
using USPConf.Controls.Tkls.ConfigurationTab;
using USPConf.Controls.Tkls.DiagnosticTab;
using USPConf.Controls.Tkls.Service;
using Xunit;

public class ProgrammatorTests
{
    /// <summary>
    /// Unlike the field helper in MainWindowTests, the lookups here check only the runtime type, so
    /// the named members must be declared on it.
    /// </summary>
    private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

    // On load the USB scan lists the TKAR; Update scans the COM port; Clear empties the list.
    [Fact]
    public void UpdateListsSensorsOfConnectionAndClearEmptiesIt()
    {
        Ui.Run(() =>
        {
            using (var form = new Form { Width = 1200, Height = 900 })
            {
                // -1 is saved as the port speed here, where the other tests use 19200.
                var control = ShowOnlineMode(form, -1);
                var list = Registry(control).SynchronizedCombinedDevices;
                Assert.Equal("TKAR-13000001", list.Single().Name);

                Field<Button>(control, "button_UpdateAvailableDevices").PerformClick();
                // Waits until there are five entries and every one reports IsConnected, so a list
                // of five with some entries not yet connected keeps the wait going.
                Pump(() => list.Count == 5 && list.All(d => d.IsConnected), "the serial search");

                // Names are sorted before comparing, so list order does not matter. The TKAR must
                // still be marked as USB, and four entries as RS-485.
                Assert.Equal(new[] { "TKAM-8080001", "TKAR-13000001", "TKLS-10012345", "TKLS-10012346", "TKLS-Air-12000001" }, list.Select(d => d.Name).OrderBy(n => n));
                Assert.True(list.Single(d => d.DeviceType == "TKAR").IsUsb);
                Assert.Equal(4, list.Count(d => d.IsRs485));

                // Clear sits inside the list control, hence the two field lookups. The list must
                // be empty right after the click, with no wait.
                Field<Button>(Field<DeviceListControl>(control, "deviceList"), "button_Clear").PerformClick();
                Assert.Empty(list);
            }
        });
    }

    // A search over the COM port (Any) leaves the USB devices listed and working.
    [Fact]
    public void SerialSearchKeepsUsbDevices()
    {
        Ui.Run(() =>
        {
            // The registry gets its own SynchronizationContext. The TKAR goes in as USB, serial
            // entries are prepared, and the COM1 scan is merged as Any.
            var registry = new DeviceRegistry(new SynchronizationContext());
            var tkar = new WireTkarDeviceManager(null).GetDevices(null).ToList();
            registry.UpdateDevices(tkar, DeviceConnectionType.Usb);
            registry.EnsureConnectionEntries(DeviceConnectionType.Serial);
            registry.UpdateDevices(FindOnWire(19200).ToList(), DeviceConnectionType.Any);
            registry.RefreshCombinedDevices();

            // Four entries in all, the USB TKAR among them, means the Any merge left it in place.
            Assert.Equal(4, registry.SynchronizedCombinedDevices.Count);
            // Task.Run yields the bool result of TryRefreshFirmwareVersion, which Ui.Wait returns,
            // so the USB device must still answer after the serial merge.
            Assert.True(Ui.Wait(Task.Run(() => registry.SynchronizedCombinedDevices.Single(d => d.IsUsb).TryRefreshFirmwareVersion()), "the firmware version"));
        });
    }

    // Selecting an entry builds its tabs by kind; Enter opens it in a separate window.
    [Theory]
    [InlineData("TKLS-10012345", "Диагностика,Конфигурация,Тарировка,Автотарирование,Журнал,Сервис")]
    [InlineData("TKAR-13000001", "Конфигурация,Сервис")]
    public void SelectingDeviceBuildsItsTabs(string name, string tabs)
    {
        Ui.Run(() =>
        {
            using (var form = new Form { Width = 1200, Height = 900 })
            {
                var control = ShowOnlineMode(form, 19200);
                var tabControl = OpenFromList(control, name);
                // Time of the search, used below to wait until the RS-485 entries have timed out.
                var searched = DateTime.Now;
                var list = Registry(control).SynchronizedCombinedDevices;
                var box = Field<ListBox>(Field<DeviceListControl>(control, "deviceList"), "listBoxControl_Devices");
                // The expected captions are compared as one comma-joined string, in tab order.
                Assert.Equal(tabs, string.Join(",", tabControl.TabPages.Cast<XtraTabPage>().Select(p => p.Text)));

                // ListBox.OnKeyDown is protected, so Enter is delivered by reflection. The
                // device's window, titled with its name, is then found among the open forms and
                // disposed.
                typeof(ListBox).GetMethod("OnKeyDown", Private).Invoke(box, new object[] { new KeyEventArgs(Keys.Enter) });
                Pump(() => Application.OpenForms.Cast<Form>().Any(f => f.Text == name), "the device's own window");
                Application.OpenForms.Cast<Form>().Single(f => f.Text == name).Dispose();

                // A refresh once the RS-485 entries have timed out lists them all again and keeps the
                // open device selected with its tabs; the list emptied after it drops the selection,
                // and the tabs close with it, also from a tab after the configuration, whose pages
                // were never shown.
                Pump(() => DateTime.Now > searched.AddSeconds(21), "the RS-485 entries to time out");
                Field<Button>(control, "button_UpdateAvailableDevices").PerformClick();
                // The Update button's layout item is enabled again when the refresh ends. An empty
                // BeginInvoke then completes only after the list changes queued before it on the
                // UI thread have run.
                Pump(() => Field<LayoutControlItem>(control, "layoutControlItem_UpdateAvailableDevices").Enabled, "the refresh");
                var posted = control.BeginInvoke(new Action(() => { }));
                Pump(() => posted.IsCompleted, "the list's changes");
                Assert.Equal(5, list.Count);
                // If nothing is selected, ?. gives null and the comparison fails.
                Assert.Equal(name, ((IDevice)box.SelectedItem)?.Name);
                Assert.Equal(tabs.Split(',').Length, tabControl.TabPages.Count);
                // Selects the last tab before clearing, so closing is also checked from a tab
                // after the configuration.
                tabControl.SelectedTabPageIndex = tabControl.TabPages.Count - 1;
                Field<Button>(Field<DeviceListControl>(control, "deviceList"), "button_Clear").PerformClick();
                Pump(() => tabControl.TabPages.Count == 0, "the tabs closed with the emptied list");
                // Clearing the list closes the tabs but not the window that hosts them.
                Assert.True(form.Visible, "the window stays open");
            }
        });
    }

    // A page shown when the list empties stops polling its sensor with its tab.
    [Theory]
    [InlineData("Автотарирование", null)]
    [InlineData("Сервис", "Калибровка инклинометра")]
    public void ShownPageStopsPollingWhenTheListEmpties(string tab, string serviceTab)
    {
        Ui.Run(() =>
        {
            using (var form = new Form { Width = 1200, Height = 900 })
            {
                var control = ShowOnlineMode(form, 19200);
                var tabControl = OpenFromList(control, "TKLS-10012345");
                // For the autotaring tab, the private session sensor of its control is watched.
                // For the service tab, the inner tab control is switched to the inclinometer page
                // and that control's tkls sensor is watched.
                var page = tabControl.TabPages.Cast<XtraTabPage>().Single(p => p.Text == tab);
                tabControl.SelectedTabPage = page;
                UpdatableSensor sensor;
                if (serviceTab == null)
                {
                    sensor = Field<UpdatableSensor>(TklsServiceTests.All(page).OfType<AutotaringControl>().Single(), "session");
                }
                else
                {
                    var service = TklsServiceTests.All(page).OfType<XtraTabControl>().Single();
                    service.SelectedTabPage = service.TabPages.Cast<XtraTabPage>().Single(p => p.Text == serviceTab);
                    sensor = Field<UpdatableSensor>(TklsServiceTests.All(page).OfType<InclinometerCalibrationControl>().Single(), "tkls");
                }
                // The sensor must start polling once its page is shown, and must stop once Clear
                // closes the tabs.
                Pump(() => sensor.Enabled, "the page polling its sensor");

                Field<Button>(Field<DeviceListControl>(control, "deviceList"), "button_Clear").PerformClick();
                Pump(() => tabControl.TabPages.Count == 0, "the tabs closed with the emptied list");
                Assert.False(sensor.Enabled, "the page's sensor still polls");
            }
        });
    }

    // The diagnostics tab polls the sensor and its values move with the simulated level.
    [Fact]
    public void DiagnosticsShowLiveValues()
    {
        Ui.Run(() =>
        {
            // Built without a panel: the registry comes straight from the wire scan, and the
            // diagnostics control gets a DeviceContext for TKLS-10012345.
            var registry = RegistryWithWireSensors();
            using (var form = new Form { Width = 1000, Height = 700 })
            {
                // Shown in a window, as on its tab, so the sensor's updates reach the labels on the UI thread.
                var diagnostic = new TklsDiagnostic1 { Device = new DeviceContext(new DeviceTabPageFactory(registry, "TKLS-10012345")), Dock = DockStyle.Fill };
                form.Controls.Add(diagnostic);
                form.Show();
                diagnostic.OnParentVisibleChanged(true);
                // The control's private sensor field is read by reflection to watch its values.
                var sensor = (TklsMultiSensor)typeof(TklsDiagnostic1).GetField("sensor", Private).GetValue(diagnostic);
                // Two waits, first for any positive level and then for a different one, show
                // repeated polls rather than a single read.
                Pump(() => sensor.Level > 0, "a level");
                var first = sensor.Level;
                Pump(() => sensor.Level != first, "the level to move");
                Assert.False(sensor.Disconnected);
            }
        });
    }

    // Read fills the editors, Write sends them, a fresh Read shows them, and the
    // profile report appears under <profile folder>/<serial>/.
    [Fact]
    public void WriteSendsEditorsAndSavesProfile()
    {
        Ui.Run(() =>
        {
            // Profiles go to a fresh folder, so the report under the serial's folder is the only
            // file there; Single fails if more than one was written.
            var profiles = Path.Combine(Path.GetTempPath(), "j10a-profiles-" + Guid.NewGuid().ToString("N"));
            AppServices.ProgramSettings.pathProfile = profiles;
            var registry = RegistryWithWireSensors();
            var device = (ITklsDevice)registry.SynchronizedCombinedDevices.Single(d => d.Name == "TKLS-10012346");
            // The saved password is what the read puts into the parameters.
            AppServices.PasswordStore.SavePassword(device, "pass1234");
            using var panel = new TklsConfigPanel(device.PeripheralsInfo, device.FirmwareVersion) { Device = new DeviceContext(new DeviceTabPageFactory(registry, device.Name)) };

            Wait(Call(panel, "ReadSettingsAsync"));
            var read = Call<TklsParams>(panel, "GetTklsParams");
            Assert.Equal("pass1234", read.Password);
            var interval = read.AverageInterval;
            // The interval is raised by 7 in the editors, for example 10 becomes 17. Clearing the
            // editors with an empty TklsParams before the second read makes the final value come
            // from the sensor, not from what was left in the editors.
            read.AverageInterval = (ushort)(interval + 7);
            panel.WriteParams(read);
            Wait(Call(panel, "WriteSettingsAsync"));
            panel.WriteParams(new TklsParams());
            Wait(Call(panel, "ReadSettingsAsync"));

            Assert.Equal(interval + 7, Call<TklsParams>(panel, "GetTklsParams").AverageInterval);
            var report = File.ReadAllText(Directory.GetFiles(Path.Combine(profiles, "10012346")).Single());
            Assert.Contains("Тип устройства:TKLS;", report);
            Assert.Contains("Интервал усреднения, с:" + (interval + 7), report);
            Assert.Contains("Формат Modbus:8N1;", report);
            // Report lines are label:value, and no line may start with ':', which would mean an
            // empty label.
            Assert.DoesNotContain(report.Split('\n'), line => line.StartsWith(":"));

            // Writes the original interval straight to the device, so the shared simulated sensor
            // is left as it was found.
            read.AverageInterval = interval;
            Wait(device.SetParamsAsync("pass1234", read));
        });
    }

    // A wrong password is refused: the sensor keeps its settings and the prompt that follows is
    // answered with Cancel.
    [Fact]
    public void WrongPasswordIsRefused()
    {
        Ui.Run(() =>
        {
            var registry = RegistryWithWireSensors();
            var device = (ITklsDevice)registry.SynchronizedCombinedDevices.Single(d => d.Name == "TKLS-10012346");
            // Reads the current interval with the right password before trying a write of interval
            // + 3 with a wrong one.
            var before = Wait(device.GetParamsAsync("pass1234", new[] { TklsParamCode.AVERAGE_INTERVAL }));
            using var panel = new TklsConfigPanel(device.PeripheralsInfo, device.FirmwareVersion);
            var changed = new TklsParams { AverageInterval = (ushort)(before.AverageInterval + 3) };
            using (var timer = new System.Windows.Forms.Timer { Interval = 200 })
            {
                // Every 200 ms the last modal form is closed, which dismisses the prompt that
                // follows the refusal.
                timer.Tick += (s, e) => Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal)?.Close();
                timer.Start();
                var result = Wait(panel.WriteParamsAsync(NLog.LogManager.CreateNullLogger(), device, changed, "wrongpwd", "Запись"));
                // A refused write returns null or an empty result.
                Assert.True(result == null || result.IsEmpty);
            }

            // Rereads with the right password; the interval must be unchanged.
            var after = Wait(device.GetParamsAsync("pass1234", new[] { TklsParamCode.AVERAGE_INTERVAL }));
            Assert.Equal(before.AverageInterval, after.AverageInterval);
        });
    }

    // A TKLS-Air gets its parameters repacked for the write; the password it accepted still
    // lands on the caller's parameters, which the profile report takes.
    [Fact]
    public void AirWriteKeepsTheAcceptedPassword()
    {
        Ui.Run(() =>
        {
            var device = (ITklsDevice)RegistryWithWireSensors().SynchronizedCombinedDevices.Single(d => d.Name == "TKLS-Air-12000001");
            using var panel = new TklsConfigPanel(device.PeripheralsInfo, device.FirmwareVersion);
            // Password starts empty. After a successful write, meaning a result that is not empty,
            // it must hold the password the device accepted.
            var written = new TklsParams { AverageInterval = 10, Password = "" };

            Assert.False(Wait(panel.WriteParamsAsync(NLog.LogManager.CreateNullLogger(), device, written, "airpass1", "Запись")).IsEmpty);
            Assert.Equal("airpass1", written.Password);
        });
    }

    private static System.Collections.Generic.IEnumerable<IDevice> FindOnWire(int speed)
    {
        // Searches COM1 at the given speed with 8 data bits, no parity and one stop bit, using the
        // wire channel and passing null for the logger and the progress.
        var channel = new AdvWireChannel(new PortProvider(), new PortSemaphoreProvider(), "COM1", speed, 8, Parity.None, StopBits.One);
        return new WireTklsDeviceManager(null, channel).GetDevices(null);
    }

    private static DeviceRegistry RegistryWithWireSensors()
    {
        // A registry filled from one 19200 scan merged as Any, for tests that need devices without
        // a panel.
        var registry = new DeviceRegistry(new SynchronizationContext());
        registry.UpdateDevices(FindOnWire(19200).ToList(), DeviceConnectionType.Any);
        return registry;
    }

    /// <summary>
    /// The panel keeps its registry in the private deviceConnector field.
    /// </summary>
    private static DeviceRegistry Registry(OnlineModeControl control) => Field<DeviceRegistry>(control, "deviceConnector");

    /// <summary>The program's device panel in a shown window at the given port speed, once its USB scan has listed the TKAR.</summary>
    private static OnlineModeControl ShowOnlineMode(Form form, int speed)
    {
        // The port setting is saved before the control is created and shown. The wait ends when
        // exactly one entry, the USB TKAR, is listed.
        AppServices.ConnectionSettings.SaveConfiguration(new SavableSerialPortConfiguration(null, speed, TklsModbusFormat.RTU8N1));
        var control = new OnlineModeControl { Dock = DockStyle.Fill };
        form.Controls.Add(control);
        form.Show();
        Pump(() => Registry(control).SynchronizedCombinedDevices.Count == 1, "the USB scan");
        return control;
    }

    /// <summary>Searches the COM port of a shown device panel and selects the named device in its list, once its tabs are built.</summary>
    private static XtraTabControl OpenFromList(OnlineModeControl control, string name)
    {
        var list = Registry(control).SynchronizedCombinedDevices;
        // Update starts the COM search. Setting SelectedIndex selects the entry the way a click
        // would, and the tabs are built later, hence the second wait.
        Field<Button>(control, "button_UpdateAvailableDevices").PerformClick();
        Pump(() => list.Count == 5, "the serial search");
        var box = Field<ListBox>(Field<DeviceListControl>(control, "deviceList"), "listBoxControl_Devices");
        box.SelectedIndex = list.IndexOf(list.Single(d => d.Name == name));
        var tabControl = Field<XtraTabControl>(control, "xtraTabControl");
        Pump(() => tabControl.TabPages.Count > 0, "the device's tabs");
        return tabControl;
    }

    /// <summary>
    /// Looks only at fields declared on the runtime type.
    /// </summary>
    private static T Field<T>(object owner, string name) => (T)owner.GetType().GetField(name, Private).GetValue(owner);

    /// <summary>
    /// Invokes a private parameterless method and casts its result to Task; the generic form below
    /// casts it to T.
    /// </summary>
    private static Task Call(object owner, string name) => (Task)owner.GetType().GetMethod(name, Private).Invoke(owner, null);

    private static T Call<T>(object owner, string name) => (T)owner.GetType().GetMethod(name, Private).Invoke(owner, null);

    /// <summary>
    /// Both Wait helpers pass Ui.Wait a label naming what is awaited.
    /// </summary>
    private static void Wait(Task task) => Ui.Wait(task, "the panel's reply");

    private static T Wait<T>(Task<T> task) => Ui.Wait(task, "the sensor's reply");

    /// <summary>
    /// Waits through Ui.WaitFor until done returns true, with a label naming what is awaited.
    /// </summary>
    private static void Pump(Func<bool> done, string what) => Ui.WaitFor(done, what);
}
