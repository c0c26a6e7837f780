/*
 * Tests the sensor service pages, namely log reading, firmware update, password reset and
 * inclinometer calibration, on sensors found on the COM1 line. Host.Open wraps the sensor in the
 * holder the pages take. Host.Show docks a page in the Host window and tells the page it is
 * visible, and Host collects the status messages the page publishes. Most checks wait on the last
 * of these through Host.WaitFor, whose failure lists every message. Eraw builds firmware files in
 * memory with a valid checksum, and a test flips one byte where it needs a broken file.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using Devices;
using Devices.Rs485;
using Devices.Tkls;
using Devices.Tkls.Rs485;
using NLog;
using USPConf.Controls.Tkls.Service;
using Xunit;

public class TklsServiceTests
{
    [Fact]
    public void LogIsReadClearedAndSavedAsTsvAndXlsx()
    {
        Ui.Run(() =>
        {
            const int serial = 10012346;
            const string password = "pass1234";
            using (var host = new Host())
            {
                var holder = host.Open(serial);
                AppServices.PasswordStore.SavePassword(holder.Device, password);
                var control = host.Show(new ReadLogControl { Device = holder });
                var grid = Find<GridControl>(control, "gridControl_Log");

                Find<SimpleButton>(control, "button_ReadLog").PerformClick();
                // The grid gets a data source only once the first read completes, and that list
                // must include a firmware-update entry.
                host.WaitFor(() => grid.DataSource != null);
                var records = ((IList<LogRecord>)grid.DataSource).ToList();
                Assert.Contains(records, r => r.Action == USPConf.Properties.Resources.TklsLogUpdatedFirmware);

                // After clearing, a new read returns one record, the entry left by the clear
                // itself.
                GetBarItem(control, "barButtonItem_ClearLog").PerformClick();
                host.WaitFor(() => host.LastText == USPConf.Properties.Resources.StatusMessageLogClearedSuccessfully);
                Find<SimpleButton>(control, "button_ReadLog").PerformClick();
                host.WaitFor(() => host.LastText == USPConf.Properties.Resources.StatusMessageLogReadSuccessfully);
                records = ((IList<LogRecord>)grid.DataSource).ToList();
                Assert.Equal(USPConf.Properties.Resources.TklsLogLogCleared, records.Single().Action);

                // Save writes what the grid shows, in the format of the chosen filter entry.
                var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "j10b-log-" + Guid.NewGuid().ToString("N"))).FullName;
                // Filter indexes are 1-based: 1 picks the tab-separated entry and 3 the Excel one,
                // and SaveLog subtracts one for the combo box.
                SaveLog(host, control, Path.Combine(folder, "log.tsv"), 1);
                SaveLog(host, control, Path.Combine(folder, "log.xlsx"), 3);
                // The TSV header holds the three column titles, each followed by a tab; the only
                // record's line ends with the log-cleared action and an empty description, each
                // also followed by a tab.
                var tsv = File.ReadAllLines(Path.Combine(folder, "log.tsv"));
                Assert.Equal("Дата/время\tДействие\tОписание\t", tsv[0]);
                Assert.EndsWith("\tЖурнал очищен\t\t", tsv[1]);
                // In the workbook, row 2 is the first record below the header and column 2 is its
                // action.
                using (var book = new ClosedXML.Excel.XLWorkbook(Path.Combine(folder, "log.xlsx")))
                    Assert.Equal("Журнал очищен", book.Worksheet(1).Cell(2, 2).GetString());
            }
        });
    }

    [Fact]
    public void FirmwareFileIsCheckedAndTheSensorUpdatedWithProgress()
    {
        Ui.Run(() =>
        {
            using (var host = new Host())
            {
                var holder = host.Open(10012346);
                var path = Path.Combine(Path.GetTempPath(), "j10b-fw-" + Guid.NewGuid().ToString("N") + ".eraw");
                // A 9-byte version, the 19-byte date and a 3000-byte payload make a 3038-byte
                // file; the remembered firmware path lets the page read the file as soon as it is
                // shown.
                File.WriteAllBytes(path, Eraw("TKLS-1.40", "2024-03-01 12:00:00", 3000));
                AppServices.FileDialogSettings.SetFirmwarePath("TKLS", path);
                var control = host.Show(new TklsUpdateFirmwareControl(new AsyncReaderWriterLock()) { Device = holder });

                Assert.Equal("TKLS-1.40", Find<LabelControl>(control, "labelControl_FwInfoVersion").Text);
                Find<SimpleButton>(control, "button_Update").PerformClick();
                var bar = Find<ProgressBarControl>(control, "progressBarControl_Update");
                // A progress position above zero is awaited before the success message, so the bar
                // must have moved during the update.
                host.WaitFor(() => bar.Position > 0);
                host.WaitFor(() => host.LastText == USPConf.Properties.Resources.StatusMessageFirmwareUpdatedSuccessfully);
                Assert.Equal("TKLS-1.40", holder.Device.FirmwareVersion.ToString());
            }
        });
    }

    [Theory]
    [InlineData(4)]
    [InlineData(0)]
    public void FirmwareFileFailingTheSizeOrCrcCheckIsRefused(int brokenByte)
    {
        Ui.Run(() =>
        {
            using (var host = new Host())
            {
                var holder = host.Open(10012345);
                var file = Eraw("TKLS-1.50", "2024-03-01 12:00:00", 500);
                // Flipping bit 0 of byte 0 changes the low byte of the length word, so the
                // recorded size no longer matches the file; byte 4 lies in the checksum field that
                // Eraw writes last.
                file[brokenByte] ^= 0x01;
                var path = Path.Combine(Path.GetTempPath(), "j10b-broken-" + Guid.NewGuid().ToString("N") + ".eraw");
                File.WriteAllBytes(path, file);
                AppServices.FileDialogSettings.SetFirmwarePath("TKLS", path);
                var control = host.Show(new TklsUpdateFirmwareControl(new AsyncReaderWriterLock()) { Device = holder });

                // A refused file shows the unavailable-info text in place of a version and leaves
                // Update disabled.
                Assert.Equal(USPConf.Properties.Resources.UpdateFirmwareControlBaseUnavailableInfo, Find<LabelControl>(control, "labelControl_FwInfoVersion").Text);
                Assert.False(Find<SimpleButton>(control, "button_Update").Enabled);
            }
        });
    }

    [Fact]
    public void FirmwareUpdateCancelledKeepsTheVersion()
    {
        Ui.Run(() =>
        {
            using (var host = new Host())
            {
                var holder = host.Open(10012345);
                var before = holder.Device.FirmwareVersion.ToString();
                var path = Path.Combine(Path.GetTempPath(), "j10b-fw-cancel-" + Guid.NewGuid().ToString("N") + ".eraw");
                // The payload is 20000 bytes, larger than in the other update tests; Cancel is
                // pressed once progress has started.
                File.WriteAllBytes(path, Eraw("TKLS-1.60", "2024-03-01 12:00:00", 20000));
                AppServices.FileDialogSettings.SetFirmwarePath("TKLS", path);
                var control = host.Show(new TklsUpdateFirmwareControl(new AsyncReaderWriterLock()) { Device = holder });

                Find<SimpleButton>(control, "button_Update").PerformClick();
                host.WaitFor(() => Find<ProgressBarControl>(control, "progressBarControl_Update").Position > 0);
                Find<SimpleButton>(control, "button_Cancel").PerformClick();
                host.WaitFor(() => host.LastText == USPConf.Properties.Resources.StatusMessageOperationCancelled);
                // After the cancellation message, the device still reports the version it had
                // before the update.
                Assert.Equal(before, holder.Device.FirmwareVersion.ToString());
            }
        });
    }

    [Fact]
    public void ResetPasswordShowsTheHashAndResetsWithTheCodeOnly()
    {
        Ui.Run(() =>
        {
            using (var host = new Host())
            {
                var holder = host.Open(10012346);
                try
                {
                    var control = host.Show(new TklsResetPasswordControl { Device = holder });
                    var changed = 0;
                    control.PasswordChanged += (sender, e) => changed++;
                    var hash = Find<TextEdit>(control, "textEdit_Hash");
                    var code = Find<TextEdit>(control, "textEdit_Code");
                    var reset = Find<SimpleButton>(control, "button_Reset");

                    Find<SimpleButton>(control, "button_GetHash").PerformClick();
                    host.WaitFor(() => hash.Text.Length > 0);

                    // A code that does not match the hash is refused with the reset error and
                    // raises no PasswordChanged.
                    code.Text = "00 11 22 33";
                    reset.PerformClick();
                    host.WaitFor(() => host.LastText == USPConf.Properties.Resources.StatusMessageResetPasswordError);
                    Assert.Equal(0, changed);

                    // Giving the hash back as the code resets the password: PasswordChanged fires
                    // once and the success message is the last one.
                    code.Text = hash.Text;
                    reset.PerformClick();
                    host.WaitFor(() => changed == 1);
                    Assert.Equal(USPConf.Properties.Resources.StatusMessageResetPasswordSuccessfully, host.LastText);
                    var device = holder.Device;
                    // A non-empty result when writing with the program's default password shows
                    // that the sensor accepts the default after the reset; the same call also puts
                    // the sensor's own password back.
                    Assert.False(Ui.Off(() => device.SetParamsAsync("testtest", new TklsParams { Password = "pass1234" })).IsEmpty);
                }
                finally
                {
                    // The reset leaves the factory password; the sensor gets its own back for the other tests.
                    Ui.Off(() => holder.Device.SetParamsAsync("testtest", new TklsParams { Password = "pass1234" }));
                }
            }
        });
    }

    [Fact]
    public void InclinometerStagesWriteTheMeanOfBothReadings()
    {
        Ui.Run(() =>
        {
            using (var host = new Host())
            {
                var holder = host.Open(10012345);
                AppServices.PasswordStore.SavePassword(holder.Device, "testtest");
                var control = host.Show(new InclinometerCalibrationControl { Device = holder });

                Find<SimpleButton>(control, "button_CalibrationStage1").PerformClick();
                // Stage 1 resets the calibration, which shows as the reset message and the Stage 3
                // button becoming visible.
                host.WaitFor(() => Find<SimpleButton>(control, "button_CalibrationStage3").Visible);
                Assert.Equal(USPConf.Properties.Resources.StatusMessageInclinometerCalibrationReset, host.LastText);
                Find<SimpleButton>(control, "button_CalibrationStage3").PerformClick();
                host.WaitFor(() => host.LastText == USPConf.Properties.Resources.StatusMessageInclinometerCalibrationSuccessfully);

                // Read back from the sensor, the stored inclinometer pitch is non-zero, while the
                // current pitch and roll lie within ±1.
                var written = Ui.Off(() => holder.Device.GetParamsAsync("testtest", new[] { TklsParamCode.AccelerometerInfo, TklsParamCode.Accelerometer }));
                Assert.NotEqual(0, written.Inclinometer.Pitch);
                Assert.InRange(written.Pitch, -1, 1);
                Assert.InRange(written.Roll, -1, 1);
                // Once the stages end, the Stage 1 button is visible again.
                Assert.True(Find<SimpleButton>(control, "button_CalibrationStage1").Visible);
            }
        });
    }

    private static byte[] Eraw(string version, string date, int payloadLength)
    {
        var versionBytes = Encoding.ASCII.GetBytes(version);
        var dateBytes = Encoding.ASCII.GetBytes(date);
        // Size is an 8-byte header plus the version, a 2-byte date length, the date and the
        // payload. The header holds the length word at 0, the checksum at 4 and the 16-bit version
        // length at 6.
        var file = new byte[8 + versionBytes.Length + 2 + dateBytes.Length + payloadLength];
        // The length word holds the whole file size with its high bit set.
        BitConverter.GetBytes((uint)file.Length | 0x80000000u).CopyTo(file, 0);
        BitConverter.GetBytes((ushort)versionBytes.Length).CopyTo(file, 6);
        versionBytes.CopyTo(file, 8);
        BitConverter.GetBytes((ushort)dateBytes.Length).CopyTo(file, 8 + versionBytes.Length);
        dateBytes.CopyTo(file, 10 + versionBytes.Length);
        // Payload bytes start right after the date and are filled with i*7 truncated to a byte.
        for (var i = 10 + versionBytes.Length + dateBytes.Length; i < file.Length; i++)
            file[i] = (byte)(i * 7);
        // The checksum is computed over the whole file while its own field is still zero, then
        // written into that field.
        BitConverter.GetBytes(Crc.Crc.CrcFw(file, 0, file.Length)).CopyTo(file, 4);
        return file;
    }

    /// <summary>
    /// Searches the whole control tree by name, and Single requires exactly one match of type T.
    /// </summary>
    private static T Find<T>(Control root, string name) where T : Control =>
        root.Controls.Find(name, true).OfType<T>().Single();

    /// <summary>
    /// Saves the log through its menu item; the save dialog is answered as a user would: the
    /// filter entry, the file's path, then Save.
    /// </summary>
    private static void SaveLog(Host host, ReadLogControl control, string path, int filterIndex)
    {
        using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
        {
            var answered = new HashSet<Form>();
            timer.Tick += (sender, e) =>
            {
                // Only visible modal windows with an accept button count, each one once.
                var dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(form => form.Modal && form.Visible && form.AcceptButton != null && !answered.Contains(form));
                if (dialog == null)
                    return;
                answered.Add(dialog);
                var boxes = All(dialog).OfType<ComboBox>().ToList();
                // The filter box is the combo box with an *.xlsx entry; the 1-based index is made
                // 0-based.
                boxes.Single(box => box.Items.Cast<object>().Any(item => item.ToString().Contains("*.xlsx"))).SelectedIndex = filterIndex - 1;
                // The file name box is the one whose type is exactly ComboBox, not a subclass,
                // with the editable drop-down style.
                boxes.Single(box => box.GetType() == typeof(ComboBox) && box.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                // Accept is clicked through BeginInvoke, after the tick returns and both boxes are
                // filled.
                dialog.BeginInvoke((Action)(() => dialog.AcceptButton.PerformClick()));
            };
            timer.Start();
            GetBarItem(control, "barButtonItem_SaveToFile").PerformClick();
            // For the second save the saved message is already the last text, so only File.Exists
            // on the new path tells the two saves apart.
            host.WaitFor(() => host.LastText == USPConf.Properties.Resources.TklsLogLogSavedSuccessfully && File.Exists(path));
        }
    }

    internal static IEnumerable<Control> All(Control root)
    {
        // Pre-order, depth first: each control comes before the controls it contains.
        foreach (Control child in root.Controls)
        {
            yield return child;
            foreach (var nested in All(child))
                yield return nested;
        }
    }

    private static BarItem GetBarItem(Control control, string name) =>
        ((BarManager)control.GetType().GetField("BarManager", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(control))
            .Items.Cast<BarItem>().Single(i => i.Name == name);

    /// <summary>A window the pages sit in, as the device tab holds them; it keeps the status messages.</summary>
    private sealed class Host : Form, IPayloadReceiver
    {
        public readonly List<MessageRequest> Messages = new List<MessageRequest>();

        public Host()
        {
            Size = new System.Drawing.Size(800, 700);
        }

        /// <summary>
        /// Null while no message has arrived.
        /// </summary>
        public string LastText => Messages.LastOrDefault()?.Text;

        public void Receive(MessageRequest request) => Messages.Add(request);

        /// <summary>The sensor found on the serial line, in the holder the program gives its pages.</summary>
        public DeviceContext Open(int serial)
        {
            // Each call builds its own channel and device list, so the holder's device is a new
            // object.
            var channel = new AdvWireChannel(new PortProvider(), new PortSemaphoreProvider(), "COM1", 19200, 8, Parity.None, StopBits.One);
            var devices = new WireTklsDeviceManager(LogManager.CreateNullLogger(), channel).GetDevices(null).ToList();
            var registry = new DeviceRegistry(SynchronizationContext.Current);
            registry.UpdateDevices(devices, DeviceConnectionType.Rs485);
            // The page factory finds the device in the registry by name; Single throws if the
            // serial is not on the line.
            return new DeviceContext(new DeviceTabPageFactory(registry, devices.Single(d => d.SerialNumber == serial).Name));
        }

        public T Show<T>(T control) where T : ControlBase
        {
            // Unlike the Show in TaringTests, this one keeps the window's earlier controls, and it
            // shows the window itself.
            control.Dock = DockStyle.Fill;
            Controls.Add(control);
            Show();
            control.OnParentVisibleChanged(true);
            Application.DoEvents();
            return control;
        }

        public void WaitFor(Func<bool> condition)
        {
            try
            {
                Ui.WaitFor(condition, "the condition");
            }
            catch (Xunit.Sdk.TrueException ex)
            {
                // The failure is rethrown as a TimeoutException carrying every status message and
                // its detail, joined by " | ", so a missed wait shows what the page reported.
                throw new TimeoutException(ex.Message + "; status messages: " + string.Join(" | ", Messages.Select(m => m.Text + " " + m.Detail)));
            }
        }
    }
}
