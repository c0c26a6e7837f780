/*
 * Main window that hosts the connection-settings control in a layout, with a menu for connection
 * type, address mode, skins, languages, paths, updates and help. Program settings are shared by
 * every handler. Path editors write straight into them, language choice restarts the application,
 * and window size is restored on load. Status messages reach the bottom bar through Receive. After
 * the form is shown, an update check runs silently and asks the user before installing anything. A
 * manual menu check reports each step in the status bar and in dialogs.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Media;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Skins;
using DevExpress.Skins.XtraForm;
using DevExpress.Utils.Svg;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraLayout;
using NLog;
using NuGet;
using Squirrel;
using Timer = System.Timers.Timer;
using USPConf.Controls;
using USPConf.Properties;
using ErrorEventArgs = System.IO.ErrorEventArgs;

namespace USPConf
{
	internal partial class MainForm : NotifyingForm
	{
		#region class - XtraFormPainter
		/// <summary>
		/// Form border painter that takes the caption icon from the owning form, and reports an
		/// empty size when that form has no icon.
		/// </summary>
		internal class XtraFormPainter : FormPainter
		{
			public XtraFormPainter(Control owner, ISkinProvider provider)
				: base(owner, provider)
			{
			}

			protected override Icon GetIcon()
			{
				return XtraFormOwner.Icon;
			}

			protected override Size GetIconSize()
			{
				if (XtraFormOwner.Icon != null)
					return XtraFormOwner.Icon.Size;

				return Size.Empty;
			}
		}
		#endregion

		internal const string UpdateUrl = @"https://updates.example/soft/USPConf";

		/// <summary>
		/// Stays null if construction in the constructor throws. Every update path checks for that
		/// first and stops.
		/// </summary>
		private readonly UpdateManager _updateManager;
		private readonly ILogger _logger;
		private readonly ILogger _loggerUpdater;
		private readonly IProgramSettings _programSettings;
		/// <summary>
		/// One-shot 500 ms timer (AutoReset is false) that Resize re-arms and FormResizeEnd
		/// disables.
		/// </summary>
		private readonly Timer _resizeTimer;

		/// <summary>
		/// Hosted control for the Programmator and both online-server modes. It is null while the
		/// offline mode is active or before the first load.
		/// </summary>
		private SelectDeviceOnlineModeControl _selectDeviceOnlineModeControl;
        private OfflineModeControl _connectionSettingOfflineModeControl;

        /// <summary>
        /// The applied connection type, as opposed to the requested one held in the program
        /// settings.
        /// </summary>
        private ConfigType _configType;
		private bool _allTkamAddresses;

		/// <summary>
		/// A single folder dialog shared by the log, profile and password path pickers, so each
		/// starts from the path passed in.
		/// </summary>
		private FolderBrowserDialog _dialogLog = new FolderBrowserDialog();
		private ConfigType ConfigType
		{
			get { return _configType; }
			set
			{
				_configType = value;
				UpdateControlConnectionSetting();
			}
		}

		#region .ctor

		/// <summary>
		/// InitializeComponent must run first because every line below uses designer-created
		/// editors and bar items.
		/// </summary>
		public MainForm()
		{
			InitializeComponent();

			_resizeTimer = new Timer(500) {Enabled = false};

            _programSettings = AppServices.ProgramSettings;
			_logger = AppServices.CreateLogger("Common");
			_loggerUpdater = AppServices.CreateLogger("Updating");

			LookAndFeel.StyleChanged += OnFormVisualStyleChanged;

			riePasswordEdit.EditValueChanging += EditPasswordPath_OnEditValueChanging;
			riePasswordEdit.ButtonClick += EditPassword_ButtonClick;

			rieLogEdit.EditValueChanging += EditLog_EditValueChanging;
			rieLogEdit.ButtonClick += EditLog_ButtonClick;

			_resizeTimer.Elapsed += ResizeTimer_Elapsed;
			// With AutoReset off, each arming produces at most one Elapsed callback.
			_resizeTimer.AutoReset = false;

			// Инициализируем менеджер обновлений
			try
			{
				_updateManager = new UpdateManager(UpdateUrl);
				_loggerUpdater.Info("Update system initialized: " + UpdateUrl);
			}
			catch (Exception exc)
			{
				_loggerUpdater.Error(exc, "Creating update managed failed. Update system disabled");
			}

			var version = Program.GetAppVersion();
			Text = $"{Resources.MainFormApplicationName} - v.{version.ToString(3)}";

			// The menu editors are filled from the saved paths. Later edits go back to the
			// settings through the EditValueChanging handlers.
			barEditProfile.EditValue = AppServices.ProgramSettings.pathProfile;
			barEditLog.EditValue = AppServices.ProgramSettings.pathLog;
			barEditPassword.EditValue = AppServices.ProgramSettings.pathPassword;
		}

		/// <summary>
		/// Typing in the log editor stores the new text, or null when the value is null.
		/// </summary>
		private void EditLog_EditValueChanging(object sender, ChangingEventArgs e)
		{
			AppServices.ProgramSettings.pathLog = e.NewValue?.ToString();
		}

		/// <summary>
		/// Button index 0 is the first editor button added in the designer and opens the folder
		/// dialog. Any other button clears the stored path to null. The notice shown afterwards
		/// says the program must be restarted before the new log folder is used.
		/// </summary>
		private void EditLog_ButtonClick(object sender, ButtonPressedEventArgs e)
		{
			switch (e.Button.Index)
			{
				case 0:
					AppServices.ProgramSettings.pathLog = SelectSomePath(AppServices.ProgramSettings.pathLog);
					break;
				default:
					AppServices.ProgramSettings.pathLog = null;
					break;
			}

			barEditLog.EditValue = AppServices.ProgramSettings.pathLog;
			XtraMessageBox.Show("Для применения обновлений папки логов необходима перезагрузка программы", "Внимание",
				MessageBoxButtons.OK);
		}

		/// <summary>
		/// Same two-button scheme as the log editor: index 0 browses and any other button clears.
		/// No restart notice is shown.
		/// </summary>
		private void EditProfile_ButtonClick(object sender, ButtonPressedEventArgs e)
		{
			switch (e.Button.Index)
			{
				case 0:
					AppServices.ProgramSettings.pathProfile = SelectSomePath(AppServices.ProgramSettings.pathProfile);
					break;
				default:
					AppServices.ProgramSettings.pathProfile = null;
					break;
			}

			barEditProfile.EditValue = AppServices.ProgramSettings.pathProfile;
		}

		private void EditProfilePath_OnEditValueChanging(object sender, ChangingEventArgs e)
		{
			AppServices.ProgramSettings.pathProfile = e.NewValue?.ToString();
		}

		private void EditPasswordPath_OnEditValueChanging(object sender, ChangingEventArgs e)
		{
			AppServices.ProgramSettings.pathPassword = e.NewValue?.ToString();
		}

		/// <summary>
		/// Same two-button scheme for the password path. Writing EditValue then raises
		/// EditPassword_EditValueChanged, which refreshes the hint.
		/// </summary>
		private void EditPassword_ButtonClick(object sender, ButtonPressedEventArgs e)
		{
			switch (e.Button.Index)
			{
				case 0:
					AppServices.ProgramSettings.pathPassword = SelectSomePath(AppServices.ProgramSettings.pathPassword);
					break;
				default:
					AppServices.ProgramSettings.pathPassword = null;
					break;
			}

			barEditPassword.EditValue = AppServices.ProgramSettings.pathPassword;
		}

		/// <summary>
		/// The hint shows the stored password path, so a long path that the editor cuts off can
		/// still be read.
		/// </summary>
		private void EditPassword_EditValueChanged(object sender, EventArgs e)
		{
			barEditPassword.Hint = AppServices.ProgramSettings.pathPassword;
		}

        /// <summary>
        /// If the dialog is cancelled, the starting directory is returned, so the caller keeps its
        /// current value.
        /// </summary>
        private string SelectSomePath(string initDirectory)
		{
			_dialogLog.SelectedPath = initDirectory;
			if (_dialogLog.ShowDialog() == DialogResult.OK)
				return _dialogLog.SelectedPath;
			return initDirectory;
		}

		#endregion

		protected override FormPainter CreateFormBorderPainter()
		{
			return new XtraFormPainter(this, LookAndFeel);
		}

		#region Управление окном

		/// <summary>
		/// On a small screen the minimum height is lowered to 560 and the form is shrunk to it. For
		/// example, a minimum of 800x700 becomes 800x560 and the form is sized 800x560. A saved
		/// size, if any, then overrides this.
		/// </summary>
		private void MainForm_Load(object sender, EventArgs e)
		{
			// Восстанавливаем ширину если необходимо
			if (ScreenHelper.IsSmallScreen() && MinimumSize != Size.Empty)
			{
				MinimumSize = new Size(MinimumSize.Width, 560);
				var width = MinimumSize.Width != 0 ? MinimumSize.Width : Size.Width;
				Size = new Size(width, MinimumSize.Height);
			}

			if (_programSettings.MainFormSize != Size.Empty)
				Size = _programSettings.MainFormSize;

			// The language and skin submenus are built before ReloadConfigType creates the
			// connection control for the stored type.
			UpdateLocalisation();
			UpdateSkins();
			ReloadConfigType();
		}

		private void OnFormVisualStyleChanged(object sender, EventArgs e)
		{
			UpdateValidationIcons();
		}

		private void UpdateValidationIcons()
		{
			var iconErr = DXErrorProvider.GetErrorIconInternal(ErrorType.Critical);
			var iconWar = DXErrorProvider.GetErrorIconInternal(ErrorType.Warning);
			var iconInf = DXErrorProvider.GetErrorIconInternal(ErrorType.Information);
			var iconDef = DXErrorProvider.GetErrorIconInternal(ErrorType.Default);
		}

        #region Управление скином

        /// <summary>
        /// Only non-embedded skins whose names start with "TK " (case-insensitive) are offered.
        /// Each becomes a check-style button whose Tag carries the skin name for
        /// SkinItem_OnItemClick.
        /// </summary>
        private void UpdateSkins()
		{
			var skinContainers = DevExpress.Skins.SkinManager.Default.Skins.OfType<SkinContainer>()
				.Where(x => !x.IsEmbedded)
				.Where(x => x.SkinName.StartsWith("TK ", StringComparison.InvariantCultureIgnoreCase))
				.ToArray();

			for (int i = 0; i < skinContainers.Length; i++)
			{
				var skinContainer = skinContainers[i];

				var barItem = new BarButtonItem(barManager, skinContainer.SkinName);
				barItem.ButtonStyle = BarButtonStyle.Check;
				barItem.Tag = skinContainer.SkinName;
				barItem.ItemClick += SkinItem_OnItemClick;

				barSubItem_Themes.AddItem(barItem);
			}

			UpdateSkinsChecks();
		}

		/// <summary>
		/// Links whose item is not a BarButtonItem are skipped. A button is shown pressed only when
		/// its Tag equals the active skin name.
		/// </summary>
		private void UpdateSkinsChecks()
		{
			var enabledSkinName = LookAndFeel.ActiveLookAndFeel.SkinName;
			foreach (BarItemLink barItemLink in barSubItem_Themes.ItemLinks)
			{
				if (!(barItemLink.Item is BarButtonItem barItem))
					continue;

				var skinName = barItemLink.Item.Tag as string;
				barItem.Down = enabledSkinName == skinName;
			}
		}

		#endregion

		#region Локализация интерфейса

		/// <summary>
		/// Names that are not valid cultures are logged and skipped. The current UI language is
		/// shown checked and disabled, and choosing any other saves it and restarts the application
		/// so it takes effect.
		/// </summary>
		private void UpdateLocalisation()
		{
			var languageList = GetLanguageList();
			foreach (var languageEnum in languageList)
			{
				CultureInfo culture;
				try
				{
					culture = CultureInfo.GetCultureInfo(languageEnum);
				}
				catch (CultureNotFoundException exc)
				{
					_logger.Error(exc.Message);
					continue;
				}

				var barCheckItem = new BarCheckItem(barManager,
					string.Equals(CultureInfo.CurrentUICulture.Name, languageEnum, StringComparison.InvariantCultureIgnoreCase));
				barCheckItem.Caption = culture.NativeName;

				if (barCheckItem.Checked)
					barCheckItem.Enabled = false;
				else
					barCheckItem.ItemClick += (x, y) =>
					{
						_programSettings.Language = languageEnum;
						Application.Restart();
					};

				barSubItem_Lang.AddItem(barCheckItem);
			}
		}

		/// <summary>
		/// ru-RU is always listed first. A subfolder of the executable's folder is added when its
		/// name is a valid culture and it contains a satellite assembly named after this assembly,
		/// for example "en-US\&lt;name&gt;.resources.dll".
		/// </summary>
		private IList<string> GetLanguageList()
		{
			var languages = new List<string>();

            languages.Add("ru-RU");

			var path = Path.GetDirectoryName(Application.ExecutablePath);
			_logger.Info("ExeDir = " + path);
            if (path == null)
                return languages;

			var assemblyName = GetType().Assembly.GetName().Name;

            foreach (var directory in Directory.EnumerateDirectories(path))
            {
                var candidateLanguage = Path.GetFileName(directory);
                if (!IsLanguageAvailable(candidateLanguage))
                    continue;

                var check = Path.Combine(directory, assemblyName + ".resources.dll");
                if (!File.Exists(check))
                    continue;

                languages.Add(candidateLanguage);
            }

			return languages;
		}

		/// <summary>
		/// CultureInfo.GetCultureInfo throws CultureNotFoundException for names it does not know,
		/// and that case maps to false.
		/// </summary>
		private static bool IsLanguageAvailable(string languageName)
		{
			try
			{
				var culture = CultureInfo.GetCultureInfo(languageName);
				return true;
			}
			catch (CultureNotFoundException)
			{
				return false;
			}
		}

		#endregion

		#endregion

		#region  Управление окном подключений

		/// <summary>
		/// The base handler runs first. Only a device-change message with the device-nodes-changed
		/// code triggers a new COM device search, and only while the online control exists.
		/// </summary>
		protected override void WndProc(ref Message m)
		{
			const int WM_DEVICECHANGE = 0x219;

			const int DBT_DEVNODES_CHANGED = 0x7;           // device added or removed

			base.WndProc(ref m);
			if (m.Msg != WM_DEVICECHANGE)
				return;

			switch (m.WParam.ToInt32())
			{
				case DBT_DEVNODES_CHANGED:
					_selectDeviceOnlineModeControl?.OnSearchCOMDevicesTask();
					break;
			}
		}

		/// <summary>
		/// Keeps the online control's AutoDetect equal to "type is OnlineServerAir". It assigns
		/// only when the value differs and does nothing when the control is absent.
		/// </summary>
		private void UpdateControlConnectionSetting()
		{
			if (_selectDeviceOnlineModeControl == null)
				return;

			var actualRadiochannel = ConfigType == ConfigType.OnlineServerAir;

			if (actualRadiochannel != _selectDeviceOnlineModeControl.AutoDetect)
				_selectDeviceOnlineModeControl.AutoDetect = actualRadiochannel;
		}

		/// <summary>
		/// Nulling the field after disposal makes ReloadConfigType build a fresh offline control
		/// next time.
		/// </summary>
		private void HideOfflineServerControl()
		{
			if (_connectionSettingOfflineModeControl != null)
			{
				// Убираем с формы подключения в режиме OfflineServer
				Controls.Remove(_connectionSettingOfflineModeControl);
				_connectionSettingOfflineModeControl.Dispose();
				_connectionSettingOfflineModeControl = null;
			}
		}

		/// <summary>
		/// The event is unsubscribed before disposal. The local copy makes the status bar refresh
		/// run only when a control was actually removed; because the field is already null then,
		/// that refresh hides the search progress.
		/// </summary>
		private void HideSelectDeviceOnlineModeControl()
		{
			var cur = _selectDeviceOnlineModeControl;
			if (_selectDeviceOnlineModeControl != null)
			{
				// Убираем с формы подключения в режиме OnlineServer
				_selectDeviceOnlineModeControl.ConfigurationChanged -= OnSelectDeviceOnlineModeControl_PropertyChanged;
				Controls.Remove(_selectDeviceOnlineModeControl);
				_selectDeviceOnlineModeControl.Dispose();
				_selectDeviceOnlineModeControl = null;
			}

			if (cur != null)
				UpdateVisibilityTkamConnectionError();
		}

		/// <summary>
		/// The control is wrapped in a layout item with no padding and no label, so it fills its
		/// cell in the root group.
		/// </summary>
		private void ShowControlConnectionSetting(Control control)
		{
			var layoutItem = new LayoutControlItem(layoutControl, control);
			layoutItem.Padding = DevExpress.XtraLayout.Utils.Padding.Empty;
			layoutItem.TextVisible = false;
			layoutControl.Items.AddRange(new BaseLayoutItem[] { layoutItem });
		}

		private void OnSelectDeviceOnlineModeControl_PropertyChanged(object sender, EventArgs e)
		{
			UpdateVisibilityTkamConnectionError();
		}


		/// <summary>
		/// A negative DeviceSearchMax hides the search bar. Otherwise the bar is shown with that
		/// maximum and the current value; for example, a maximum of 10 and a value of 3 draws 3 of
		/// 10.
		/// </summary>
		private void UpdateVisibilityTkamConnectionError()
		{
			var control = _selectDeviceOnlineModeControl;
			if (control != null && control.DeviceSearchMax >= 0)
			{
				barEditItem_SearchProgress.Visibility = BarItemVisibility.Always;
				repositoryItemProgressBar_Search.Maximum = control.DeviceSearchMax;
				barEditItem_SearchProgress.EditValue = control.DeviceSearchValue;
				return;
			}

			barEditItem_SearchProgress.Visibility = BarItemVisibility.Never;
		}

		private async void UpdateMenuItemClick(object sender, ItemClickEventArgs e)
		{
			await RunUpdateProcessAsync(true);
		}

		#region Получение и установка обновлений

		/// <summary>
		/// manualMode only decides whether status messages and dialogs appear, since the automatic
		/// check logs only. Once updates exist, the user is always asked. After a yes,
		/// RunUpdateOnlineAppAsync is called with true, so the install reports its steps in either
		/// case.
		/// </summary>
		private async Task RunUpdateProcessAsync(bool manualMode = false)
		{
			if (_updateManager == null)
			{
				_loggerUpdater.Warn("Update system unavailable");
                if (manualMode != false)
                    Receive(new MessageRequest(ControlMode.Failure, Resources.StatusMessageUpdateSystemUnavailable, null));
                return;
			}

			var currentVersion = _updateManager.CurrentlyInstalledVersion();
			if (currentVersion == null)
				_loggerUpdater.Warn("Currently installed version is null");

			_loggerUpdater.Info("Checking updates" + (manualMode ? " (manually)" : "") );

			// Если в ручном режиме, то шлём сообщение что пытаемся проверить обновления
			if (manualMode)
				Receive(new MessageRequest(Resources.StatusMessageUpdateSystemCheckingUpdates));

			UpdateInfo updateInfo;
			try
			{
				updateInfo = await _updateManager.CheckForUpdate();
			}
			catch (Exception e)
			{
				_loggerUpdater.Error(e, "Checking updates failed");

				// Если в ручном режиме, то шлём сообщение что не удалось проверить обновления
				if (manualMode != false)
				{
					Receive(new MessageRequest(ControlMode.Failure, Resources.StatusMessageUpdateSystemCheckingUpdatesError, null));

					MessageDialog.Show(this, string.Format(Resources.UpdateSystemCheckingUpdatesError, e.Message), Resources.UpdateSystemCaption,
						MessageBoxIcon.Error);
				}
				return;
			}

			// ReleasesToApply lists the pending releases, and the question below names the version
			// of the last one.
			var haveUpdates = updateInfo.ReleasesToApply.Any();
			if (haveUpdates != false)
			{
				_loggerUpdater.Info($"{updateInfo.ReleasesToApply.Count} update(s) available");
			}
			else
			{
				_loggerUpdater.Info("No updates available");

				if (manualMode != false)
				{
					Receive(new MessageRequest(Resources.UpdateSystemNoUpdates));

					MessageDialog.Show(this, Resources.UpdateSystemNoUpdates, Resources.UpdateSystemCaption,
						MessageBoxIcon.Information);
				}
				return;
			}

			// Запрашиваем подтверждение обновления
			var decision = FlyoutMessageBox.Show(this, string.Format(Resources.UpdateSystemNewVersionAvailable, updateInfo.ReleasesToApply.Last().Version),
				Resources.UpdateSystemCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);

			if (decision != DialogResult.Yes)
			{
				_loggerUpdater.Warn("Updating cancelled by user");
				Receive(new MessageRequest(Resources.StatusMessageUpdateSystemCancelled));
				return;
			}

			await RunUpdateOnlineAppAsync(true);
		}

		/// <summary>
		/// The progress bar is prepared and shown before downloading and hidden in the finally
		/// block even if UpdateApp throws. That exception then reaches the outer catch.
		/// </summary>
		private async Task RunUpdateOnlineAppAsync(bool manualMode)
		{
			if (_updateManager == null)
			{
				_loggerUpdater.Warn("Update system unavailable");
				if (manualMode != false)
					Receive(new MessageRequest(ControlMode.Failure, Resources.StatusMessageUpdateSystemUnavailable, null));
				return;
			}

			try
			{
				_loggerUpdater.Info("Updating app started");
				if (manualMode != false)
					Receive(new MessageRequest(Resources.StatusMessageUpdateSystemUpdating));

				ReleaseEntry newVersions;
				try
				{
					repositoryItemProgressBar_Updating.Maximum = 100;
					barEditItem_UpdatingProgress.EditValue = 0;
					barEditItem_UpdatingProgress.Visibility = BarItemVisibility.Always;

					newVersions = await _updateManager.UpdateApp(UpdateProgressChanged);
				}
				finally
				{
					barEditItem_UpdatingProgress.Visibility = BarItemVisibility.Never;
					barEditItem_UpdatingProgress.EditValue = 0;
				}


				_loggerUpdater.Info("App updated successfully");
				if (manualMode != false)
					Receive(new MessageRequest(Resources.StatusMessageUpdateSystemUpdatedSuccessfully));

				// The restart question defaults to No (Button2), and the new version stays
				// installed without a restart.
				var decision = FlyoutMessageBox.Show(this, string.Format(Resources.UpdateSystemUpdatedSuccessfullyRestartQuestion, newVersions?.Version, _updateManager.CurrentlyInstalledVersion()), Resources.UpdateSystemCaption,
					MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
				if (decision == DialogResult.Yes)
				{
					_loggerUpdater.Info("Restarting");
                    UpdateManager.RestartApp();
				}
			}
			catch (Exception exc)
			{
				_logger.Error(exc, "Updating app failed");

				if (manualMode != false)
				{
					Receive(new MessageRequest(ControlMode.Failure, Resources.StatusMessageUpdateSystemUpdatingError, null));

					MessageDialog.Show(this, string.Format(Resources.UpdateSystemUpdatingAppError, exc.Message), Resources.UpdateSystemCaption,
						MessageBoxIcon.Error);
				}
			}
		}

		/// <summary>
		/// The update progress callback may arrive off the UI thread, so it re-enters itself
		/// through Invoke before touching the bar.
		/// </summary>
		private void UpdateProgressChanged(int progress)
		{
			if (InvokeRequired)
			{
				Invoke(new Action<int>(UpdateProgressChanged), progress);
				return;
			}
			barEditItem_UpdatingProgress.EditValue = progress;
		}
		#endregion 

		private void HelpMenuItemClick(object sender, ItemClickEventArgs e)
		{
			// The relative path is resolved against the current working directory. A missing file
			// is logged and reported in the status bar, while a failed start is only logged.
			const string helpFilePath = "USPConf_Help.chm";
			if (File.Exists(helpFilePath))
			{
				try
				{
					Process.Start(helpFilePath);
				}
				catch (Exception exc)
				{
					_logger.Error(exc, "Help-file opening failed");
				}
			}
			else
			{
				_logger.Error(@"Help-file ""{0}"" not found", helpFilePath);

				Receive(new MessageRequest(ControlMode.Failure, Resources.StatusMessageHelpFileNotFound, null));
			}
		}

		/// <summary>
		/// The automatic check starts 7000 ms after the form is first shown and runs in silent
		/// mode.
		/// </summary>
		private async void MainForm_Shown(object sender, EventArgs e)
		{
			await Task.Delay(7000);
            await RunUpdateProcessAsync();
        }

		#endregion

		#region Cleanup
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}

			// The update manager is disposed whether or not disposing is true, and may be null if
			// it failed to initialise.
			_updateManager?.Dispose();

			base.Dispose(disposing);
		}
		#endregion

        /// <summary>
        /// Does nothing when no log folder is configured. Otherwise the folder path is passed
        /// straight to Process.Start.
        /// </summary>
        private void OpenLogsMenuItemClick(object sender, ItemClickEventArgs e)
        {
            if (string.IsNullOrEmpty(AppServices.ProgramSettings.pathLog))
                return;
            Process.Start(AppServices.ProgramSettings.pathLog);
        }

        // Класс собщений
        /// <summary>
        /// A null message throws. Failure messages show the warning icon and play the exclamation
        /// sound before base.Receive is called.
        /// </summary>
        public override void Receive(MessageRequest message)
        {
            if (message == null)
                throw new ArgumentNullException(nameof(message));

            try
            {
                // The caption and image change inside one BeginUpdate/EndUpdate pair, and
                // EndUpdate sits in finally so the item is never left locked.
                barStaticItem_Message.BeginUpdate();

                barStaticItem_Message.Caption = message.Text;
                barStaticItem_Message.ImageOptions.SvgImage = GetImage(message.Kind);
                if (message.Kind == ControlMode.Failure)
                    System.Media.SystemSounds.Exclamation.Play();
            }
            finally
            {
                barStaticItem_Message.EndUpdate();
            }

            base.Receive(message);
        }

        /// <summary>
        /// None has no icon; every other kind shows the warning icon.
        /// </summary>
        private SvgImage GetImage(ControlMode imageType)
        {
            switch (imageType)
            {
                case ControlMode.None:
                    return null;
                default:
                    return Properties.Resources.ImageWarning;
            }
        }
    }
}
