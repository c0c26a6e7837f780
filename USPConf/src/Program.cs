/*
 * Starts the application. It first lets Squirrel handle its install, update and uninstall events;
 * these create or remove shortcuts that use a logo icon written into the app root. It then
 * registers the skin assembly, loads the DevExpress settings, picks the font size and UI culture,
 * and runs MainForm. A failure while setting up updates is only logged, and startup continues.
 * Helper methods read a float or string value that follows a named command-line switch, and supply
 * SVG icons for error providers.
 */
using System;
using System.Globalization;
using System.IO;
using System.Net.Security;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Extensions;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using Squirrel;
using USPConf;
using USPConf.Properties;

static class Program
{
    /// <summary>
    /// Starts with a backslash, so appending it to mgr.RootAppDirectory gives a file path inside
    /// that directory; every shortcut below points at this file.
    /// </summary>
    const string LogoIcoName = @"\AppLogo.ico";


    [STAThread]
    static void Main(params string[] startupArguments)
    {
        var log = AppServices.CreateLogger("Common");

        #region Обновление программы
        // Any exception from creating the manager or from the event callbacks ends up in the catch
        // below, so a broken update setup does not stop the program from starting.
        try
        {
            var applicationExeName = Application.ProductName + ".exe";
            using (var mgr = new UpdateManager(@"https://updates.example/soft/USPConf"))
            {
                SquirrelAwareApp.HandleEvents(
                    // Установка приложения
                    onInitialInstall: version =>
                    {
                        EasyModeMixin.CreateShortcutForThisExe(mgr);
                        XtraMessageBox.Show("Приложение успешно установлено!" +
                                            Environment.NewLine +
                                            "После нажатия кнопки ОК приложение будет запущено.",
                            "USPConf v" + version.ToString(3),
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                        // FileMode.Create overwrites an old copy, and the icon is written before
                        // the shortcuts that reference it are created.
                        using (FileStream stream = new FileStream(mgr.RootAppDirectory + LogoIcoName, FileMode.Create))
                            Resources.AppLogoIco.Save(stream);
                        mgr.CreateShortcutsForExecutable(applicationExeName, ShortcutLocation.StartMenu, false,
                            null, mgr.RootAppDirectory + LogoIcoName);
                        mgr.CreateShortcutsForExecutable(applicationExeName, ShortcutLocation.Desktop, false,
                            null, mgr.RootAppDirectory + LogoIcoName);
                    },
                    // Обновление приложения
                    onAppUpdate: version =>
                    {
                        // Shortcuts in all three locations are removed first, so each location
                        // then gets newly created shortcuts pointing at the rewritten icon.
                        mgr.RemoveShortcutsForExecutable(applicationExeName, ShortcutLocation.StartMenu);
                        mgr.RemoveShortcutsForExecutable(applicationExeName, ShortcutLocation.Desktop);
                        mgr.RemoveShortcutsForExecutable(applicationExeName, ShortcutLocation.AppRoot);
                        using (FileStream stream = new FileStream(mgr.RootAppDirectory + LogoIcoName, FileMode.Create))
                            Resources.AppLogoIco.Save(stream);
                        mgr.CreateShortcutsForExecutable(applicationExeName, ShortcutLocation.AppRoot, false,
                            null, mgr.RootAppDirectory + LogoIcoName);
                        mgr.CreateShortcutsForExecutable(applicationExeName, ShortcutLocation.StartMenu, false,
                            null, mgr.RootAppDirectory + LogoIcoName);
                        mgr.CreateShortcutsForExecutable(applicationExeName, ShortcutLocation.Desktop, false,
                            null, mgr.RootAppDirectory + LogoIcoName);
                    },
                    // Удаление приложения
                    onAppUninstall: version =>
                    {
                        EasyModeMixin.RemoveShortcutForThisExe(mgr);
                        // Button2 ("No") is the default, so settings are kept unless the user
                        // explicitly chooses Yes.
                        var res = MessageBox.Show(
                            "Удалить все настройки приложения?" + Environment.NewLine +
                            "Нажмите \"Нет\", если хотите переустановить приложение.",
                            "Удаление " + mgr.ApplicationName,
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                            MessageBoxDefaultButton.Button2);
                        if (res == DialogResult.Yes) AppCleanup.DeleteAppData();
                        // Runs whether or not the settings were deleted.
                        AppCleanup.ScheduleSelfDelete(mgr.RootAppDirectory);
                    });
            }
        }
        catch (Exception e)
        {
            log.Error(e, "Creating update manager failed. Update system disabled");
        }
        #endregion

        // The skin assembly is registered before the settings load and before MainForm applies
        // ProgramSettings.SkinName, so that skin name can be resolved.
        var skinAssembly = typeof(DevExpress.UserSkins.CymeVel).Assembly;
        DevExpress.Skins.SkinManager.Default.RegisterAssembly(skinAssembly);
        DevExpress.XtraEditors.WindowsFormsSettings.LoadApplicationSettings();
        DevExpress.XtraEditors.WindowsFormsSettings.AllowSkinEditorAttach = DefaultBoolean.True;

        if (DisplayInfo.IsCompactFontRequired())
        {
            // Each font keeps its family; only the size changes, to 8.25 points.
            DevExpress.XtraEditors.WindowsFormsSettings.DefaultMenuFont = new System.Drawing.Font(DevExpress.XtraEditors.WindowsFormsSettings.DefaultMenuFont.FontFamily, 8.25F);
            DevExpress.XtraEditors.WindowsFormsSettings.DefaultFont = new System.Drawing.Font(DevExpress.XtraEditors.WindowsFormsSettings.DefaultFont.FontFamily, 8.25F);
        }
        System.Net.ServicePointManager.ServerCertificateValidationCallback += (sender, certificate, chain, sslPolicyErrors) => sslPolicyErrors == SslPolicyErrors.None;

        Application.EnableVisualStyles();
        Application.SetCompatibleTextRenderingDefault(false);
        DXErrorProvider.GetErrorIcon += Program_GetErrorIcon;

        string language = AppServices.ProgramSettings.Language;
        if (language == null)
        {
            log.Error("ProgramSettings.Language is null");
            // Falls back to Russian so a culture can still be applied.
            language = "ru-RU";
        }

        // An unknown culture name is only logged; CurrentUICulture then keeps its previous value.
        try
        {
            CultureInfo defaultCulture = CultureInfo.GetCultureInfo(language);
            CultureInfo.CurrentUICulture = defaultCulture;
        }
        catch (CultureNotFoundException e)
        {
            log.Error(e.Message);
        }

        // Built after the UI culture is set, so the resources it loads follow the chosen language.
        var programForm = new MainForm();
        programForm.LookAndFeel.ActiveLookAndFeel.SetSkinStyle(AppServices.ProgramSettings.SkinName);

        log.Info("Program has been started");
        // Blocks until the main form closes; the closing log line runs only after that.
        Application.Run(programForm);
        log.Info("Closing program");
    }

    // Значения передаются в параметрах, пример: -scale 1.5 -font 8.25
    static bool GetFloatArg(string[] args, out float faf)
    {
        const string floatDpiArg = "-scale";
        return GetFloatArg(args, floatDpiArg, out faf);
    }

    static bool GetFontArg(string[] args, out float faf)
    {
        const string floatFontSizeArg = "-font";
        return GetFloatArg(args, floatFontSizeArg, out faf);
    }

    /// <summary>
    /// Example: args {"-scale", "1,5"} gives the string "1,5", the comma becomes "." and the parse
    /// yields 1.5 and true. If the switch is missing or is the last element, the result is false
    /// with faf = 0, and a failed parse also returns false.
    /// </summary>
    static bool GetFloatArg(string[] args, string floatArgName, out float faf)
    {
        faf = 0;

        string str = GetStrArg(args, floatArgName);
        if (str == null)
            return false;

        str = str.Replace(',', '.');

        return float.TryParse(str, NumberStyles.Any,
            NumberFormatInfo.InvariantInfo, out faf);
    }

    /// <summary>
    /// The key matches case-insensitively. The value is the element right after the key, or null
    /// when args is null, the key is absent, or nothing follows it.
    /// </summary>
    static string GetStrArg(string[] a, string key)
    {
        if (a == null)
            return null;

        var index = a.IndexOf(s => s.Equals(key, StringComparison.InvariantCultureIgnoreCase));
        if (index < 0)
            return null;

        return (a.Length > (index + 1)) ? a[index + 1] : null;
    }

    /// <summary>
    /// Only Warning and Critical get project SVG icons; every other error type gets a null icon.
    /// </summary>
    static void Program_GetErrorIcon(GetErrorIconEventArgs e)
    {
        switch (e.ErrorType)
        {
            case ErrorType.Warning:
                e.ErrorSvgIcon = Resources.ImageErrorProviderWarning;
                break;
            case ErrorType.Critical:
                e.ErrorSvgIcon = Resources.ImageErrorProviderError;
                break;
            default:
                e.ErrorSvgIcon = null;
                break;
        }
    }

    /// <summary>
    /// Возвращает версию выпущенной сборки.
    /// </summary>
    /// <returns>Версия выпущенной сборки</returns>
    public static Version GetAppVersion()
    {
        // Reads the assembly version of the executing assembly, not a file or product version.
        return Assembly.GetExecutingAssembly().GetName().Version;
    }
}
