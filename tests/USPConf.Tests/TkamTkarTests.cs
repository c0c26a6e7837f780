/*
 * Drives the TKAM and TKAR panels end to end against the simulated sensors, with each test body
 * running on the shared UI thread through Ui.Run. A Host form shows one panel at a time, registers
 * the sensor that a search finds, and records every status message the panels send, so tests wait
 * on the last status text rather than on timing. Between UI steps, the tests call the sensor
 * directly through Run, off the UI thread, to check what was really written. Tests that change
 * passwords or sensor settings put them back at the end, because later tests read the same
 * sensors.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.BandedGrid;
using Devices;
using Devices.Rs485;
using Devices.Tkam;
using Devices.Tkar;
using NLog;
using USPConf.Controls.Tkam;
using USPConf.Controls.Tkam.Configuration;
using USPConf.Controls.Tkar;
using USPConf.Controls.UserInput;
using Xunit;

using Res = USPConf.Properties.Resources;

public class TkamTkarTests
{
    [Fact]
    public void TkamDiagnosticsShowTheLiveAnglesAndOutputs()
    {
        Ui.Run(() =>
        {
            using (var host = new Host())
            {
                // Showing the panel with a device is enough to start the live readout; nothing is
                // clicked.
                var control = host.Show(new TkamDiagnostic1 { Device = host.OpenTkam() });
                var roll = Find<LabelControl>(control, "labelControl_Roll");
                var angle = Find<LabelControl>(control, "labelControl_Angle");
                var vibration = Find<LabelControl>(control, "labelControl_Vibration");

                // The roll label first holds the empty value, so the wait passes only once a real
                // reading with its degree sign arrives.
                host.WaitFor(() => roll.Text.EndsWith("°") && roll.Text != Res.ValueEmpty);
                var first = angle.Text + vibration.Text;
                // A second, different pair of angle and vibration texts proves that the labels
                // keep updating, not just that one reading was shown.
                host.WaitFor(() => angle.Text + vibration.Text != first);
                Assert.Equal(Res.ValueOutputOff, Find<LabelControl>(control, "labelControl_Output1").Text);

                // Without a sensor the panel shows its empty values, not the last readings.
                control.Device = null;
                Assert.Equal(Res.ValueEmpty, vibration.Text);
            }
        });
    }

    [Theory]
    [InlineData(TkamOutputMode.OutOfRange, 20, 150)]
    public void TkamConfigurationIsWrittenReadBackAndZeroed(TkamOutputMode mode, int low, int high)
    {
        Ui.Run(() =>
        {
            using (var host = new Host())
            {
                var holder = host.OpenTkam();
                // The panel is built for the firmware version the sensor reports, so it matches
                // the device it reads.
                var panel = host.Show(new TkamConfigPanel(holder.Device.FirmwareVersion) { Device = holder });
                // The panel reads the configuration on its own once shown; changing editors before
                // this status could be overwritten by the read.
                host.WaitFor(() => host.LastText == Res.StatusMessageConfigReadSuccessfully);

                var output1 = Find<USPConf.Controls.Tkam.Configuration.OutputConfig.OutputConfig>(panel, "output1Config");
                Find<LookUpEdit>(output1, "lookUpEdit_Mode").EditValue = mode;
                Find<SpinEdit>(output1, "spinEdit_Min").Value = low;
                Find<SpinEdit>(output1, "spinEdit_Max").Value = high;
                Find<LookUpEdit>(panel, "lookUpEdit_Protocol").EditValue = TkamOutProtocol.Aghip;
                Find<SimpleButton>(panel, "button_WriteSettings").PerformClick();
                host.WaitFor(() => host.LastText == Res.StatusMessageConfigWrittenSuccessfully);

                // A fresh panel reads the configuration again from the sensor, so the asserts
                // below check what the sensor stored and not what the first panel still holds.
                var reread = host.Show(new TkamConfigPanel(holder.Device.FirmwareVersion) { Device = holder });
                host.WaitFor(() => host.LastText == Res.StatusMessageConfigReadSuccessfully);
                var output = Find<USPConf.Controls.Tkam.Configuration.OutputConfig.OutputConfig>(reread, "output1Config");
                Assert.Equal(mode, Find<LookUpEdit>(output, "lookUpEdit_Mode").EditValue);
                Assert.Equal(low, (int)Find<SpinEdit>(output, "spinEdit_Min").Value);
                Assert.Equal(high, (int)Find<SpinEdit>(output, "spinEdit_Max").Value);
                Assert.Equal(TkamOutProtocol.Aghip, Find<LookUpEdit>(reread, "lookUpEdit_Protocol").EditValue);

                Find<SimpleButton>(reread, "button_SetZeroAngle").PerformClick();
                // The zeroing is checked on the sensor itself, polled until both roll and pitch
                // are within one unit of zero.
                host.WaitFor(() =>
                {
                    var angles = Run(() => holder.Device.GetParamsAsync(TkamParamCode.Roll, TkamParamCode.Pitch)).Angles;
                    return Math.Abs(angles.Roll) <= 1 && Math.Abs(angles.Pitch) <= 1;
                });
            }
        });
    }

    [Fact]
    public void TkarReadShowsItsSettingsAndSensorsAndWritesAddedChangedAndRemovedOnes()
    {
        Ui.Run(() =>
        {
            using (var host = new Host())
            {
                var panel = host.ReadTkar(out var holder);
                var grid = Find<GridControl>(panel, "gridControl_Devices");
                var view = (BandedGridView)grid.MainView;

                Assert.Equal("tkar1234", Find<ButtonEdit>(panel, "buttonEdit_SettingsPassword").Text);
                Assert.Equal(19200, Find<LookUpEdit>(panel, "lookUpEdit_ConnectionSpeed").EditValue);
                Assert.Equal(TkarModbusFormat.N8N1, Find<LookUpEdit>(panel, "lookUpEdit_ModbusFormat").EditValue);
                // Row 0 is the sensor already assigned to the receiver; the asserts check its
                // type, serial number and assigned flag as read.
                Assert.Equal("TKLS-Air", view.GetRowCellValue(0, "Type"));
                Assert.Equal(12000001, view.GetRowCellValue(0, "SerialNumber"));
                Assert.Equal(true, view.GetRowCellValue(0, "Assigned"));

                // Add a sensor in the new row, move the assigned one, then write and read back.
                view.SetRowCellValue(GridControl.NewItemRowHandle, "SerialNumber", 12000777);
                // Setting a serial number in the new-item row commits it as the last row, so
                // RowCount - 1 addresses it.
                var added = view.RowCount - 1;
                // Only the serial number was entered, so this asserts that the panel fills in the
                // type itself.
                Assert.Equal("TKLS-Air", view.GetRowCellValue(added, "Type"));
                view.SetRowCellValue(added, "Assigned", true);
                view.SetRowCellValue(added, "AddressesCount", 1);
                view.SetRowCellValue(added, "Address", (byte)20);
                view.SetRowCellValue(added, "PinCode", "1234");
                view.SetRowCellValue(0, "Address", (byte)11);
                Find<LookUpEdit>(panel, "lookUpEdit_ModbusFormat").EditValue = TkarModbusFormat.N8E1;
                Find<SimpleButton>(panel, "button_WriteSettings").PerformClick();
                host.WaitFor(() => host.LastText == Res.StatusMessageConfigWrittenSuccessfully);

                var sensors = Run(() => holder.Device.ReadSensors());
                // Read straight from the sensor and ordered by serial: 12000001 was moved to 11
                // and the new 12000777 got 20, giving {11, 20}.
                Assert.Equal(new[] { 11, 20 }, sensors.OrderBy(s => s.SerialNumber).Select(s => (int)s.Address));
                Assert.Equal(TkarModbusFormat.N8E1, Run(() => holder.Device.ReadRs485Settings()).Format);

                // Remove the added one and put the rest back as it was.
                Find<SimpleButton>(panel, "button_ReadSettings").PerformClick();
                // Two rows again means the grid was reloaded from the sensor with the added sensor
                // in it, before a row is deleted.
                host.WaitFor(() => view.RowCount == 2 && host.LastText == Res.StatusMessageConfigReadSuccessfully);
                // The added sensor is found by its serial number, not by position, since the
                // reload need not keep the earlier row order.
                view.DeleteRow(Enumerable.Range(0, view.RowCount).Single(r => (int?)view.GetRowCellValue(r, "SerialNumber") == 12000777));
                view.SetRowCellValue(0, "Address", (byte)10);
                Find<LookUpEdit>(panel, "lookUpEdit_ModbusFormat").EditValue = TkarModbusFormat.N8N1;
                Find<SimpleButton>(panel, "button_WriteSettings").PerformClick();
                // Counting two write messages makes sure this is the second write's success, not
                // the first one still in the list.
                host.WaitFor(() => host.Messages.Count(m => m.Text == Res.StatusMessageConfigWrittenSuccessfully) == 2);
                // Single also proves that the deleted sensor is gone, and address 10 shows that
                // row 0 was put back.
                Assert.Equal((byte)10, Run(() => holder.Device.ReadSensors()).Single().Address);
            }
        });
    }

    [Fact]
    public void TkarDiscoveryListsTheSensorsItFindsAsUnassignedRows()
    {
        Ui.Run(() =>
        {
            using (var host = new Host())
            {
                var holder = host.OpenTkar();
                // The found sensors are read directly before the panel exists, so the wait below
                // has a fixed list to look for.
                var found = Run(() => holder.Device.ReadFoundSensors());
                var panel = host.Show(new TkarConfigPanel { Device = holder });
                var view = (BandedGridView)Find<GridControl>(panel, "gridControl_Devices").MainView;

                // Each found serial number must appear in some row; order is not checked.
                host.WaitFor(() => found.All(serial => Enumerable.Range(0, view.RowCount).Any(r => (int?)view.GetRowCellValue(r, "SerialNumber") == serial)));
                host.WaitFor(() => (string)view.GetRowCellValue(0, "Visible_lijvhosdciusyd") == Res.TkarSettingsDeviceIsVisible);
            }
        });
    }

    [Fact]
    public void TkarPasswordIsGeneratedAndChangedAndAWrongOneIsRefused()
    {
        Ui.Run(() =>
        {
            using (var host = new Host())
            {
                var panel = host.ReadTkar(out var holder);
                var password = Find<ButtonEdit>(panel, "buttonEdit_SettingsPassword");

                // The generate button is picked by its Tag, not its position among the edit's
                // buttons.
                password.PerformClick(password.Properties.Buttons.Cast<DevExpress.XtraEditors.Controls.EditorButton>().Single(b => (string)b.Tag == "GeneratePassword"));
                var generated = password.Text;
                Assert.Matches("^[0-9A-Za-z]{8}$", generated);
                Find<SimpleButton>(panel, "button_WriteSettings").PerformClick();
                host.WaitFor(() => host.LastText == Res.StatusMessageConfigWrittenSuccessfully);
                // Entering the new password directly throws unless the write really changed it.
                Run(() => holder.Device.EnterPassword(generated));

                // A stored password the receiver no longer takes: the code's message, then the prompt (left empty).
                AppServices.PasswordStore.SavePassword(holder.Device, "tkar1234");
                password.Text = "tkar1234";
                host.CloseDialogs();
                Find<SimpleButton>(panel, "button_WriteSettings").PerformClick();
                host.WaitFor(() => host.LastText == Res.StatusMessageOperationCancelled);
                Assert.Contains(host.Messages, m => m.Text == Res.StatusMessageIncorrectPasswordError);
                // The old password is refused by the sensor too, so the failed write changed
                // nothing.
                Assert.ThrowsAny<Exception>(() => Run(() => holder.Device.EnterPassword("tkar1234")));

                // Puts the original password back so later tests that read the TKAR with it still
                // work.
                Run(() => holder.Device.WritePassword(generated, "tkar1234"));
            }
        });
    }

    [Fact]
    public void TkarRowWithoutPinIsNotWritten()
    {
        Ui.Run(() =>
        {
            using (var host = new Host())
            {
                var panel = host.ReadTkar(out var holder);
                var view = (BandedGridView)Find<GridControl>(panel, "gridControl_Devices").MainView;

                // A two-character pin is refused before anything is sent.
                view.SetRowCellValue(0, "PinCode", "12");
                Find<SimpleButton>(panel, "button_WriteSettings").PerformClick();
                host.WaitFor(() => host.LastText == Res.StatusMessageIncorrectSensorSettings);
                // The sensor still has its earlier pin, so nothing from the refused row was
                // written.
                Assert.Equal("0000", Run(() => holder.Device.ReadSensors()).Single().PinCode);
            }
        });
    }

    [Theory]
    [InlineData("TKAM", "TKAM-2.20")]
    [InlineData("TKAR", "TKAR-2.05")]
    public void FirmwareIsCheckedAndTheSensorUpdated(string kind, string version)
    {
        Ui.Run(() =>
        {
            using (var host = new Host())
            {
                var path = Path.Combine(Path.GetTempPath(), "j12-" + kind + "-" + Guid.NewGuid().ToString("N") + ".eraw");
                // The firmware file is first written with its last payload byte flipped, so its
                // checksum no longer matches and the control must refuse it.
                var file = Eraw(version, "2024-05-01 10:00:00", 2500);
                file[file.Length - 1] ^= 0xFF;
                File.WriteAllBytes(path, file);
                // The update controls take the file from the firmware path stored for this kind of
                // sensor, so the path is set before a control is shown.
                AppServices.FileDialogSettings.SetFirmwarePath(kind, path);
                var tkam = kind == "TKAM" ? host.OpenTkam() : null;
                var tkar = kind == "TKAR" ? host.OpenTkar() : null;
                // Only one of tkam and tkar is set for a given kind; this reads the version from
                // whichever sensor is open.
                Func<FirmwareVersion> current = () => tkam != null ? tkam.Device.FirmwareVersion : tkar.Device.FirmwareVersion;
                Func<USPConf.Controls.UpdateFirmwareControlBase> open = () => tkam != null
                    ? (USPConf.Controls.UpdateFirmwareControlBase)host.Show(new TkamUpdateFirmwareControl(new AsyncReaderWriterLock()) { Device = tkam })
                    : host.Show(new TkarUpdateFirmwareControl(new AsyncReaderWriterLock()) { Device = tkar });

                // Opening the control loads the stored file at once; the bad checksum is reported
                // without any click.
                open();
                host.WaitFor(() => host.LastText == Res.StatusMessageInvalidFwFile);
                Assert.NotEqual(version, current().ToString());

                // Flipping the same byte again restores the original bytes, so the checksum
                // matches.
                file[file.Length - 1] ^= 0xFF;
                File.WriteAllBytes(path, file);
                var control = open();
                // The version label comes from the file's header, the same string the sensor
                // should report after the update.
                Assert.Equal(version, Find<LabelControl>(control, "labelControl_FwInfoVersion").Text);
                Find<SimpleButton>(control, "button_Update").PerformClick();
                host.WaitFor(() => host.LastText == Res.StatusMessageFirmwareUpdatedSuccessfully);
                Assert.Equal(version, current().ToString());
            }
        });
    }

    [Fact]
    public void TkarPasswordIsResetWithTheCodeOnly()
    {
        Ui.Run(() =>
        {
            using (var host = new Host())
            {
                var holder = host.OpenTkar();
                var control = host.Show(new TkarResetPasswordControl { Device = holder });
                var hash = Find<TextEdit>(control, "textEdit_Hash");
                var code = Find<TextEdit>(control, "textEdit_Code");

                // The hash is fetched from the sensor; the wait ends once the text box is filled.
                Find<SimpleButton>(control, "button_GetHash").PerformClick();
                host.WaitFor(() => hash.Text.Length > 0);
                code.Text = "00 11 22 33";
                Find<SimpleButton>(control, "button_Reset").PerformClick();
                host.WaitFor(() => host.LastText == Res.StatusMessageResetPasswordError);

                // The reset only succeeds when the code equals the hash text that the sensor gave.
                code.Text = hash.Text;
                Find<SimpleButton>(control, "button_Reset").PerformClick();
                host.WaitFor(() => host.LastText == Res.StatusMessageResetPasswordSuccessfully);
                // The reset leaves a known password; entering it proves the reset, and the next
                // line sets the original one again.
                Run(() => holder.Device.EnterPassword("testtest"));
                Run(() => holder.Device.WritePassword("testtest", "tkar1234"));
            }
        });
    }

    /// <summary>
    /// Builds a firmware image: a length field with its top bit set at offset 0, a checksum field
    /// at 4, then the version and the date, each after a 16-bit length, then the payload. For the
    /// TKAM case the length is 8 + 9 + 2 + 19 + 2500 = 2538 bytes, and the payload starts at 10 + 9
    /// + 19 = 38.
    /// </summary>
    private static byte[] Eraw(string version, string date, int payloadLength)
    {
        var versionBytes = Encoding.ASCII.GetBytes(version);
        var dateBytes = Encoding.ASCII.GetBytes(date);
        var file = new byte[8 + versionBytes.Length + 2 + dateBytes.Length + payloadLength];
        BitConverter.GetBytes((uint)file.Length | 0x80000000u).CopyTo(file, 0);
        BitConverter.GetBytes((ushort)versionBytes.Length).CopyTo(file, 6);
        versionBytes.CopyTo(file, 8);
        BitConverter.GetBytes((ushort)dateBytes.Length).CopyTo(file, 8 + versionBytes.Length);
        dateBytes.CopyTo(file, 10 + versionBytes.Length);
        // Payload bytes are i * 7 cut to a byte, e.g. i = 40 gives 280 - 256 = 24, so the payload
        // is not all zeros.
        for (var i = 10 + versionBytes.Length + dateBytes.Length; i < file.Length; i++)
            file[i] = (byte)(i * 7);
        // The checksum is taken over the whole file while its own field is still zero, then stored
        // at offset 4.
        BitConverter.GetBytes(Crc.Crc.CrcFw(file, 0, file.Length)).CopyTo(file, 4);
        return file;
    }

    /// <summary>Calls the sensor off the window's thread (its replies would wait for that thread).</summary>
    private static T Run<T>(Func<System.Threading.Tasks.Task<T>> call) => Ui.Off(call);

    /// <summary>
    /// Same as above for calls with no result; a call that fails throws here, on the test's thread.
    /// </summary>
    private static void Run(Func<System.Threading.Tasks.Task> call) => Ui.Off(call);

    /// <summary>
    /// Finds the first control of the type and name in a depth-first walk; First throws when none
    /// matches.
    /// </summary>
    private static T Find<T>(Control root, string name) where T : Control
    {
        return All(root).OfType<T>().First(c => c.Name == name);
    }

    /// <summary>
    /// Yields each control before its children, so nested panels are searched to any depth.
    /// </summary>
    private static IEnumerable<Control> All(Control root)
    {
        foreach (Control child in root.Controls)
        {
            yield return child;
            foreach (var nested in All(child))
                yield return nested;
        }
    }

    private sealed class Host : Form, IPayloadReceiver
    {
        /// <summary>
        /// Every status message the panels send, in the order received; tests wait on its last
        /// entry or count entries.
        /// </summary>
        public readonly List<MessageRequest> Messages = new List<MessageRequest>();
        private readonly DeviceRegistry registry;
        private readonly List<Control> shown = new List<Control>();

        public Host()
        {
            // Created inside Ui.Run, so the registry gets the UI thread's context.
            registry = new DeviceRegistry(SynchronizationContext.Current);
            Size = new System.Drawing.Size(1000, 800);
        }

        /// <summary>
        /// Null before any message arrives, so a wait for a given text simply keeps waiting.
        /// </summary>
        public string LastText => Messages.LastOrDefault()?.Text;

        public void Receive(MessageRequest request) => Messages.Add(request);

        /// <summary>The TKAM the serial search finds, in the holder the program gives its tabs.</summary>
        public TkamTabProvider OpenTkam()
        {
            // A serial channel on COM1 at 19200 baud, 8 data bits, no parity, one stop bit.
            var channel = new AdvWireChannel(new PortProvider(), new PortSemaphoreProvider(), "COM1", 19200, 8, Parity.None, StopBits.One);
            var devices = new WireTkamDeviceManager(LogManager.CreateNullLogger(), channel, false).GetDevices(null).ToList();
            registry.UpdateDevices(devices, DeviceConnectionType.Rs485);
            // Single throws unless the search found exactly one TKAM.
            return new TkamTabProvider(new DeviceTabPageFactory(registry, devices.Single().Name));
        }

        /// <summary>The TKAR the USB scan finds.</summary>
        public TkarTabProvider OpenTkar()
        {
            // Keeps only the TKAR devices from the scan; Single below requires exactly one.
            var devices = new WireTkarDeviceManager(LogManager.CreateNullLogger()).GetDevices(null).OfType<ITkarDevice>().Cast<IDevice>().ToList();
            registry.UpdateDevices(devices, DeviceConnectionType.Usb);
            return new TkarTabProvider(new DeviceTabPageFactory(registry, devices.Single().Name));
        }

        public T Show<T>(T control) where T : ControlBase
        {
            // The previous panel is only removed here; shown keeps it so Dispose can release it
            // later.
            Controls.Clear();
            shown.Add(control);
            control.Dock = DockStyle.Fill;
            Controls.Add(control);
            // Tells the control that it became visible; the tests rely on this to start the
            // panel's read or readout.
            control.OnParentVisibleChanged(true);
            Show();
            // Pumps pending messages once so the panel's layout and first events run before the
            // test continues.
            Application.DoEvents();
            return control;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                shown.ForEach(control => control.Dispose());
            base.Dispose(disposing);
        }

        /// <summary>The TKAR's configuration, read with its password stored.</summary>
        public TkarConfigPanel ReadTkar(out TkarTabProvider holder)
        {
            holder = OpenTkar();
            // The password is stored before the panel is shown, since showing it starts the read
            // the method waits for.
            AppServices.PasswordStore.SavePassword(holder.Device, "tkar1234");
            var panel = Show(new TkarConfigPanel { Device = holder });
            WaitFor(() => LastText == Res.StatusMessageConfigReadSuccessfully);
            return panel;
        }

        /// <summary>Answers the next password prompts by closing them empty.</summary>
        public void CloseDialogs()
        {
            // Every 50 ms on the UI thread, any open input form is cancelled; it keeps doing so
            // until the Host is disposed.
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                foreach (var form in Application.OpenForms.OfType<UserInputForm>().ToList())
                    form.DialogResult = DialogResult.Cancel;
            };
            timer.Start();
            // The timer is tied to the Host's life so it stops with the test.
            Disposed += (sender, e) => timer.Dispose();
        }

        public void WaitFor(Func<bool> condition)
        {
            try
            {
                Ui.WaitFor(condition, "the condition");
            }
            catch (Xunit.Sdk.TrueException ex)
            {
                // Replaces the failed assert with a timeout that lists all status texts and
                // details, showing which step the panel reached.
                throw new TimeoutException(ex.Message + "; status messages: " + string.Join(" | ", Messages.Select(m => m.Text + " " + m.Detail)));
            }
        }
    }
}
