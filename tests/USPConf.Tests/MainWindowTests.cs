/*
 * Drives the main form through reflection on the UI thread. Each test builds a MainForm, or one
 * that has run its Load handler, calls its private handlers by name, and reads the results from
 * private fields and from settings reloaded from the data folder. The constructor puts the shared
 * settings back to known values. Dispose clears the update feed variable and deletes the per-test
 * folder. Message boxes are answered by DialogAnswerer, which scans the open forms on a timer and
 * records their texts. One test instead runs the program as a separate mono process and checks the
 * files it leaves behind.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;
using Devices.Tkar;
using USPConf;
using USPConf.Controls;
using USPConf.Properties;
using Xunit;

/// <summary>
/// The main window: the updater's hooks in Program.Main, the update check, the
/// connection mode, the TKAM address scope, skins and size, the folders, help, and the status
/// bar the controls report to.
/// </summary>
[Collection("MainWindow")]
public class MainWindowTests : IDisposable
{
    /// <summary>
    /// Scratch folder for this instance. xUnit creates a new class instance for each test, so every
    /// test gets its own feed, log and password folders here.
    /// </summary>
    private readonly string _temp = Path.Combine(Path.GetTempPath(), "uspconf-mainwindow-" + Guid.NewGuid().ToString("N"));

    public MainWindowTests()
    {
        Directory.CreateDirectory(_temp);
        // AppServices.ProgramSettings outlives each test, so every test starts from the same
        // values: programmer connection, default TKAM address scope, the dark skin and an empty
        // window size.
        var settings = AppServices.ProgramSettings;
        settings.ConfigType = ConfigType.Programmator;
        settings.AllTkamAddresses = false;
        settings.SkinName = "TK Dark";
        settings.MainFormSize = Size.Empty;
    }

    public void Dispose()
    {
        // Cleared so that the feed folder set by UseFeed, which is deleted next, is not picked up
        // by later tests.
        Environment.SetEnvironmentVariable("USPCONF_UPDATE_FEED", null);
        // An IOException while deleting, for example from a file still held open, is ignored so
        // cleanup does not fail the test.
        try
        {
            Directory.Delete(_temp, true);
        }
        catch (IOException)
        {
        }
    }

    [Fact]
    public void UpdatedArgumentRecreatesIconAndShortcutsAndEnds()
    {
        // The hook is expected to end its process, so it runs as a child mono process on a copy of
        // the build output rather than inside the test host.
        var appDirectory = Path.Combine(_temp, "app");
        Directory.CreateDirectory(appDirectory);
        foreach (var file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory))
            File.Copy(file, Path.Combine(appDirectory, Path.GetFileName(file)));

        // 1.1.0 is the version passed with the hook argument. The child gets its own settings
        // folder under _temp, and MONO_IOMAP=all makes mono tolerate case and backslash
        // differences in paths.
        var start = new ProcessStartInfo("mono", "USPConf.exe --squirrel-updated 1.1.0")
        {
            WorkingDirectory = appDirectory,
            UseShellExecute = false,
            RedirectStandardError = true
        };
        start.EnvironmentVariables["XDG_CONFIG_HOME"] = Path.Combine(_temp, "cfg");
        start.EnvironmentVariables["MONO_IOMAP"] = "all";
        using (var process = Process.Start(start))
        {
            // Standard error is read asynchronously before waiting. If the child filled the pipe
            // while nobody read it, the child would block and WaitForExit would time out.
            var errors = process.StandardError.ReadToEndAsync();
            // Allows up to 120 s for the hook. On a timeout the process is killed so it does not
            // outlive the test, and then the assertion fails.
            var ended = process.WaitForExit(120000);
            if (!ended)
                process.Kill();
            Assert.True(ended, "the updated hook did not end within 120 s");
            Assert.True(errors.Wait(30000), "the updated hook's error output did not end");
            // A nonzero exit code fails the test with the child's error output as the message.
            Assert.True(process.ExitCode == 0, errors.Result);
        }

        // The icon and the three shortcuts are expected in the parent of the app folder, that is
        // _temp. Each shortcut must target the copied USPConf.exe and refer to the icon.
        Assert.True(File.Exists(Path.Combine(_temp, "AppLogo.ico")));
        foreach (var location in new[] { "StartMenu", "Desktop", "AppRoot" })
        {
            var shortcut = File.ReadAllText(Path.Combine(_temp, "Shortcuts", location, "USPConf.lnk"));
            Assert.Contains("Target=" + Path.Combine(appDirectory, "USPConf.exe"), shortcut);
            Assert.Contains("AppLogo.ico", shortcut);
        }
    }

    [Fact]
    public void NewerReleaseIsConfirmedDownloadedWithProgressAndRestartOffered()
    {
        Ui.Run(() =>
        {
            // Two release entries go into the feed, one of them 99.1.0. The first message box,
            // about 99.1.0, is answered Yes; the second, the restart offer, is answered No.
            UseFeed("SHA1 USPConf-1.0.0-full.nupkg 100", "SHA1 USPConf-99.1.0-full.nupkg 200");
            using (var form = new MainForm())
            {
                var progress = Field<BarEditItem>(form, "barEditItem_UpdatingProgress");
                var progressSeen = false;
                // The probe runs on every timer tick during the update. It latches true once the
                // progress item is visible with a value above zero, and |= keeps it true after the
                // item is hidden again.
                using (var answerer = new DialogAnswerer(() => progressSeen |= progress.Visibility == BarItemVisibility.Always && Convert.ToInt32(progress.EditValue) > 0,
                           DialogResult.Yes, DialogResult.No))
                {
                    // RunUpdateProcessAsync is private, so it is invoked by reflection, and the
                    // Task it returns is waited on.
                    Ui.Wait((Task)Call(form, "RunUpdateProcessAsync", true), "the update to end", 90);

                    Assert.Equal(2, answerer.Texts.Count);
                    Assert.Contains("99.1.0", answerer.Texts[0]);
                    Assert.Contains("99.1.0", answerer.Texts[1]);
                    // The restart text must have had its placeholder replaced by the version.
                    Assert.DoesNotContain("{0}", answerer.Texts[1]);
                }

                Assert.True(progressSeen);
                // When the update ends, the progress item is hidden again and the status bar shows
                // the success message.
                Assert.Equal(BarItemVisibility.Never, progress.Visibility);
                Assert.Equal(Resources.StatusMessageUpdateSystemUpdatedSuccessfully, StatusText(form));
            }
        });
    }

    [Fact]
    public void NoNewerReleaseIsReportedWhenCheckedFromTheMenu()
    {
        Ui.Run(() =>
        {
            // A feed with only 1.0.0 offers nothing newer. A single OK-answered box must report
            // that, and the same text must appear in the status bar.
            UseFeed("1.0.0");
            using (var form = new MainForm())
            using (var answerer = new DialogAnswerer(null, DialogResult.OK))
            {
                Ui.Wait((Task)Call(form, "RunUpdateProcessAsync", true), "the update check to end", 90);

                Assert.Equal(new[] { Resources.UpdateSystemNoUpdates }, answerer.Texts);
                Assert.Equal(Resources.UpdateSystemNoUpdates, StatusText(form));
            }
        });
    }

    [Fact]
    public void ConnectionTypeIsSavedAndSwapsTheModeControl()
    {
        Ui.Run(() =>
        {
            using (var form = LoadedForm())
            {
                // Each connection handler is called directly with a null sender and null
                // arguments. The air-online mode sets both ServerConnectionMode and AutoDetect on
                // the online control.
                Call(form, "BarCheckItem_ConnTypeServerOnlineAir_OnItemClick", null, null);
                var online = Field<SelectDeviceOnlineModeControl>(form, "_selectDeviceOnlineModeControl");
                Assert.True(online.ServerConnectionMode);
                Assert.True(online.AutoDetect);

                Call(form, "BarCheckItem_ConnTypeServerOnline_OnItemClick", null, null);
                // Switching between the two server-online modes reuses the same control instance
                // and only turns AutoDetect off.
                Assert.Same(online, Field<SelectDeviceOnlineModeControl>(form, "_selectDeviceOnlineModeControl"));
                Assert.True(online.ServerConnectionMode);
                Assert.False(online.AutoDetect);
                // SavedSettings rereads the stored settings, so this checks that the choice was
                // written out, not just held in memory.
                Assert.Equal(ConfigType.OnlineServer, SavedSettings().ConfigType);

                Call(form, "BarCheckItem_ConnTypeServerOffline_OnItemClick", null, null);
                // In offline mode the online control is dropped and replaced by the offline one,
                // and no layout item may still point at a disposed control.
                Assert.Null(Field<SelectDeviceOnlineModeControl>(form, "_selectDeviceOnlineModeControl"));
                Assert.NotNull(Field<OfflineModeControl>(form, "_connectionSettingOfflineModeControl"));
                Assert.DoesNotContain(Field<LayoutControl>(form, "layoutControl").Items.OfType<LayoutControlItem>(), i => i.Control != null && i.Control.IsDisposed);
                Assert.Equal(ConfigType.OfflineServer, SavedSettings().ConfigType);

                Call(form, "BarCheckItem_ConnTypeProgrammator_OnItemClick", null, null);
                Assert.Null(Field<OfflineModeControl>(form, "_connectionSettingOfflineModeControl"));
                // Back in programmer mode the offline control is gone and an online control is
                // present, with server mode off.
                Assert.False(Field<SelectDeviceOnlineModeControl>(form, "_selectDeviceOnlineModeControl").ServerConnectionMode);
            }
        });
    }

    [Fact]
    public void TkamAddressScopeIsSavedAndReachesTheSerialSearch()
    {
        Ui.Run(() =>
        {
            using (var form = LoadedForm())
            {
                var online = Field<SelectDeviceOnlineModeControl>(form, "_selectDeviceOnlineModeControl");
                var serial = Field<SerialPortSettingsControl>(online, "serialPortSettingsControl");

                // One handler serves both menu items and takes the clicked item from
                // ItemClickEventArgs. Choosing all addresses saves AllTkamAddresses and turns on
                // the serial control's EnableDiagnostics; the default item turns both off.
                Call(form, "BarCheckItem_TkamAddresses_OnItemClick", null, new ItemClickEventArgs(Field<BarCheckItem>(form, "barCheckItem_AllTkamAddresses"), null));
                Assert.True(SavedSettings().AllTkamAddresses);
                Assert.True(serial.EnableDiagnostics);

                Call(form, "BarCheckItem_TkamAddresses_OnItemClick", null, new ItemClickEventArgs(Field<BarCheckItem>(form, "barCheckItem_DefaultTkamAddresses"), null));
                Assert.False(SavedSettings().AllTkamAddresses);
                Assert.False(serial.EnableDiagnostics);
            }
        });
    }

    [Fact]
    public void SkinChoiceAndWindowSizeAreAppliedSavedAndRestored()
    {
        Ui.Run(() =>
        {
            using (var form = LoadedForm())
            {
                // The theme captions are sorted before comparing, so menu order does not matter.
                // The language menu's first entry must be the native name of the ru-RU culture.
                var skins = Field<BarSubItem>(form, "barSubItem_Themes").ItemLinks.Cast<BarItemLink>().Select(l => l.Item).ToList();
                Assert.Equal(new[] { "TK Dark", "TK Light" }, skins.Select(i => i.Caption).OrderBy(c => c));
                Assert.Equal(CultureInfo.GetCultureInfo("ru-RU").NativeName, Field<BarSubItem>(form, "barSubItem_Lang").ItemLinks.Cast<BarItemLink>().First().Item.Caption);

                var light = (BarButtonItem)skins.Single(i => i.Caption == "TK Light");
                // Clicking the light skin must apply it to the form, save it, and leave its menu
                // item pressed (Down).
                Call(form, "SkinItem_OnItemClick", null, new ItemClickEventArgs(light, null));
                Assert.Equal("TK Light", form.LookAndFeel.ActiveLookAndFeel.SkinName);
                Assert.Equal("TK Light", SavedSettings().SkinName);
                Assert.True(light.Down);

                // A drag is simulated by setting the size and then calling the resize begin and
                // end handlers in that order.
                form.Size = new Size(900, 700);
                Call(form, "FormResizeBegin", null, EventArgs.Empty);
                Call(form, "FormResizeEnd", null, EventArgs.Empty);
                Assert.Equal(new Size(900, 700), SavedSettings().MainFormSize);
            }

            // A second form, after its Load handler has run, must come up at the saved 900×700.
            using (var form = LoadedForm())
            {
                Assert.Equal(new Size(900, 700), form.Size);
            }
        });
    }

    [Fact]
    public void EmptyLogFolderFallsBackToTheDataFolder()
    {
        Ui.Run(() =>
        {
            using (var form = new MainForm())
            {
                // ChangingEventArgs takes the old value and then the new one. A non-empty path is
                // saved as pathLog.
                Call(form, "EditLog_EditValueChanging", null, new ChangingEventArgs("old", Path.Combine(_temp, "logs")));
                Assert.Equal(Path.Combine(_temp, "logs"), SavedSettings().pathLog);

                // An empty path makes the setting fall back to Logs under the data directory. This
                // is checked on the live settings, not on the reloaded ones.
                Call(form, "EditLog_EditValueChanging", null, new ChangingEventArgs("old", ""));
                Assert.Equal(Path.Combine(AppServices.DataDirectory, "Logs"), AppServices.ProgramSettings.pathLog);
            }
        });
    }

    [Fact]
    public void PasswordStoreKeepsPasswordsInThePasswordFolder()
    {
        Ui.Run(() =>
        {
            var pathPassword = AppServices.ProgramSettings.pathPassword;
            // The password folder is pointed into _temp and restored in finally, because
            // ProgramSettings is shared with later tests.
            AppServices.ProgramSettings.pathPassword = Path.Combine(_temp, "passwords");
            // The wire TKAR manager must yield exactly one receiver; otherwise Single fails the
            // test.
            var receiver = new WireTkarDeviceManager(AppServices.CreateLogger("Test")).GetDevices((IProgress<int>)null).Single();
            try
            {
                // Removing any saved password first means GetPassword returns "testtest" before
                // anything is saved.
                AppServices.PasswordStore.RemoveSavedDevicePassword(receiver);
                Assert.Equal("testtest", AppServices.PasswordStore.GetPassword(receiver));
                AppServices.PasswordStore.SavePassword(receiver, "tkar1234");

                // The password is stored as file text at <password
                // folder>/<serial>/<serial>pass.txt, with 13000001 as the serial here.
                Assert.Equal("tkar1234", File.ReadAllText(Path.Combine(_temp, "passwords", "13000001", "13000001pass.txt")));
                Assert.Equal("tkar1234", AppServices.PasswordStore.GetPassword(receiver));
            }
            finally
            {
                AppServices.PasswordStore.RemoveSavedDevicePassword(receiver);
                AppServices.ProgramSettings.pathPassword = pathPassword;
            }
        });
    }

    [Fact]
    public void MissingHelpFileIsReportedInTheStatusBar()
    {
        Ui.Run(() =>
        {
            using (var form = new MainForm())
            using (var answerer = new DialogAnswerer(null))
            {
                // The answerer has no answers but records every box it sees, so an empty Texts
                // list shows that the missing help file was reported only in the status bar.
                Call(form, "HelpMenuItemClick", null, null);
                // WaitFor keeps the loop running until the status text matches, since the report
                // can arrive after the handler returns.
                Ui.WaitFor(() => StatusText(form) == Resources.StatusMessageHelpFileNotFound, "the missing help file in the status bar");

                Assert.Empty(answerer.Texts);
            }
        });
    }

    [Fact]
    public void ControlMessagesReachTheStatusBarAndDetailsAMessageBox()
    {
        Ui.Run(() =>
        {
            using (var form = LoadedForm())
            using (var answerer = new DialogAnswerer(null, DialogResult.OK))
            {
                var online = Field<SelectDeviceOnlineModeControl>(form, "_selectDeviceOnlineModeControl");
                // The control is told its parent is visible before it publishes anything.
                online.OnParentVisibleChanged(true);

                // Plain text goes straight to the status bar.
                online.PublishText("Список датчиков обновляется");
                Assert.Equal("Список датчиков обновляется", StatusText(form));

                // An error with detail puts its title in the status bar and its detail in one
                // OK-answered message box, which appears after a delay, hence the wait.
                online.PublishInfo(ControlMode.Error, "Ошибка связи", "Порт занят");
                Ui.WaitFor(() => answerer.Texts.Count > 0, "the detail in a message box");
                Assert.Equal("Ошибка связи", StatusText(form));
                Assert.Equal(new[] { "Порт занят" }, answerer.Texts);
            }
        });
    }

    /// <summary>
    /// Writes one RELEASES line per argument into a feed folder under _temp and points
    /// USPCONF_UPDATE_FEED at that folder.
    /// </summary>
    private void UseFeed(params string[] releases)
    {
        var feed = Path.Combine(_temp, "feed");
        Directory.CreateDirectory(feed);
        File.WriteAllLines(Path.Combine(feed, "RELEASES"), releases);
        Environment.SetEnvironmentVariable("USPCONF_UPDATE_FEED", feed);
    }

    private static MainForm LoadedForm()
    {
        // Program.Main registers the skin assembly before any form is created.
        DevExpress.Skins.SkinManager.Default.RegisterAssembly(typeof(DevExpress.UserSkins.CymeVel).Assembly);
        var form = new MainForm();
        // The Load handler is called directly because the form is never shown. Tests that need the
        // menus, the restored size or the mode controls use this helper instead of a bare
        // MainForm.
        Call(form, "MainForm_Load", null, EventArgs.Empty);
        return form;
    }

    private static IProgramSettings SavedSettings()
    {
        // Builds a fresh wrapper over a new provider on the data directory, so assertions see what
        // was stored rather than the AppServices copy.
        return new ProgramSettingsWrapper(new ProgramSettingsProvider(AppServices.DataDirectory));
    }

    private static string StatusText(MainForm form)
    {
        return Field<BarStaticItem>(form, "barStaticItem_Message").Caption;
    }

    private static T Field<T>(object target, string name)
    {
        // Walks up through the base types, because GetField does not return private fields
        // declared on a base class. If no type has the field, it throws MissingFieldException
        // naming the type and the field.
        for (var type = target.GetType(); type != null; type = type.BaseType)
        {
            var field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            if (field != null)
                return (T)field.GetValue(target);
        }

        throw new MissingFieldException(target.GetType().Name, name);
    }

    private static object Call(object target, string name, params object[] arguments)
    {
        // Looks the method up on the runtime type only. An exception thrown by the handler arrives
        // wrapped in TargetInvocationException.
        var method = target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
        return method.Invoke(target, arguments);
    }

    /// <summary>
    /// Answers the message boxes the program shows, in order, and keeps their texts; a probe runs
    /// on every tick of the message loop.
    /// </summary>
    private sealed class DialogAnswerer : IDisposable
    {
        /// <summary>
        /// A WinForms timer ticks on the UI thread's message loop, so it also fires every 50 ms
        /// while a modal box runs its own loop.
        /// </summary>
        private readonly System.Windows.Forms.Timer _timer = new System.Windows.Forms.Timer { Interval = 50 };
        private readonly Queue<DialogResult> _answers;
        /// <summary>
        /// Remembers forms already answered, so a box still visible on the next tick is neither
        /// recorded nor answered twice.
        /// </summary>
        private readonly HashSet<Form> _answered = new HashSet<Form>();

        public DialogAnswerer(Action probe, params DialogResult[] answers)
        {
            _answers = new Queue<DialogResult>(answers);
            _timer.Tick += (sender, e) =>
            {
                probe?.Invoke();
                foreach (var form in Application.OpenForms.Cast<Form>().ToList())
                {
                    // A message box is recognised by its private msgbox_text field. Forms without
                    // that field, hidden forms and forms already answered are skipped.
                    var text = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(form) as string;
                    if (text == null || !form.Visible || !_answered.Add(form))
                        continue;

                    Texts.Add(text);
                    // Answers are used in the order given. Once the queue is empty, every further
                    // box gets Cancel, and setting DialogResult closes the modal box.
                    form.DialogResult = _answers.Count > 0 ? _answers.Dequeue() : DialogResult.Cancel;
                }
            };
            _timer.Start();
        }

        public List<string> Texts { get; } = new List<string>();

        public void Dispose()
        {
            // Stops the ticks, so any box shown after this point is not answered.
            _timer.Dispose();
        }
    }
}
