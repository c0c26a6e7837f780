/*
 * Hosts a configuration editor with Read and Write buttons, and moves a ModbusConfig between that
 * editor and the device in _deviceSource. Assigning Device clears the editor and starts a read.
 * The read fetches the address, the RS485 settings and the assigned sensors, checks the stored
 * password, and shows the result. A write validates the editor and collects its values. It then
 * authenticates with a stored or prompted password, sends the RS485 settings and assigned devices,
 * may change the password, and stores the password that worked.
 */
#nullable enable
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using Devices.Tkar;
using USPConf.Properties;
using ILogger = NLog.ILogger;

namespace USPConf.Controls.Tkar
{
	/// <summary>
	/// Панель вкладки TKAR: в ней размещён элемент управления <see cref="TkarConfigControl" />, а также
	/// кнопки чтения и записи его конфигурации.
	/// </summary>
	internal class TkarConfigPanel : ControlBase, ITkarDeviceHolder, ITkarParamsHandler
	{
		/// <summary>
		/// Устанавливает управляемое устройство.
		/// После его установки конфигурация зачитывается при помощи метода <see cref="ReadSettingsAsync" />.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DeviceHolder<ITkarDevice>? Device
		{
			get => _deviceSource;
			// The order matters: the binding helper and the editor get the new holder, and the
			// editor is cleared before the read starts, so a failed read leaves no stale values
			// from the previous device. The read is not awaited, and a null holder or device ends
			// in a "sensor unavailable" message box.
			set
			{
				_deviceSource = value;
				BindingHelper.SetDeviceWrapper(_logger, _deviceSource);
				Reset();
				tkarConfigControl.Device = _deviceSource;
				_ = ReadSettingsAsync();
			}
		}

		/// <summary>
		/// The minimum size follows the layout root, while the maximum keeps the root's width and
		/// passes 0 as the height.
		/// </summary>
		public override System.Drawing.Size MinSize => layoutControl.Root.MinSize;

		public override System.Drawing.Size MaxSize => new System.Drawing.Size(layoutControl.Root.MaxSize.Width, 0);

		#region Private fields and properties

		private readonly ILogger _logger = AppServices.CreateLogger(ResourceKeys.RcwlConfigKey);

		private DeviceHolder<ITkarDevice>? _deviceSource;

		private IContainer? components = null;

		private NoCustomizationLayoutControl layoutControl = null!;

		private LayoutControlGroup Root = null!;

		private SimpleButton button_WriteSettings = null!;

		private SimpleButton button_ReadSettings = null!;

		private LayoutControlItem layoutControlItem_ReadSettings = null!;

		private LayoutControlItem layoutControlItem_WriteSettings = null!;

		private EmptySpaceItem emptySpaceItem_NearButtons = null!;

		private TkarConfigControl tkarConfigControl = null!;

		private LayoutControlItem layoutControlItem_Config = null!;

		#endregion

		#region Constructor

		public TkarConfigPanel() => InitializeComponent();

		#endregion

		/// <summary>
		/// Обновляет размер панели после её загрузки.
		/// </summary>
		/// <param name="sender">Объект, вызвавший событие</param>
		/// <param name="e">Аргументы события</param>
		private void ConfigPanel_Load(object sender, EventArgs e) => OnXtraSizeChanged();

		/// <summary>
		/// Зачитывает конфигурацию устройства.
		/// </summary>
		/// <param name="sender">Объект, вызвавший событие</param>
		/// <param name="e">Аргументы события</param>
		private async void ButtonRead_ClickAsync(object sender, EventArgs e) => await ReadSettingsAsync();

		/// <summary>
		/// Validation of the editor's child controls gates the write: on failure a message box is
		/// shown and nothing is sent to the device.
		/// </summary>
		private async void ButtonWrite_ClickAsync(object sender, EventArgs e)
		{
			bool isValid = tkarConfigControl.ValidateChildren();

			if (!isValid)
			{
				PublishInfo(ControlMode.MessageBox, Resources.StatusMessageIncorrectSensorSettings, null);
				return;
			}

			await WriteSettingsAsync();
		}

		/// <summary>
		/// Runs the same read that the Read button and the Device setter use.
		/// </summary>
		public async Task ReloadAsync() => await ReadSettingsAsync();

		/// <summary>
		/// The device is resolved at call time, and if the holder or its device is null the user is
		/// told and nothing is written.
		/// </summary>
		private async Task WriteSettingsAsync()
		{
			ITkarDevice? device = _deviceSource?.Device;

			if (device is null)
			{
				PublishInfo(ControlMode.MessageBox, Resources.StatusMessageSensorUnavailable, null);
				return;
			}

			await ControlDialogs.RunWithWaitCursorAsync(this, async () => await WriteDeviceSettingsAsync(device));
		}

		/// <summary>
		/// Collects the editor values and hands them, with the stored password, to
		/// SendSettingsAsync, which may prompt the user. A null result means cancellation or
		/// failure that has already been reported, so the editor is left as it is.
		/// </summary>
		private async Task WriteDeviceSettingsAsync(ITkarDevice device)
		{
			PublishText(Resources.StatusMessageConfigWriting);
			ModbusConfig settings = GetParams();
			string? password = AppServices.PasswordStore.GetPassword(device);

			DeviceAuthResult? authResult = await SendSettingsAsync(device, settings, password,
				Resources.TklsRequestPasswordCaptionWriteSettings);

			if (authResult is null)
			{
				return;
			}

			// The editor is refilled with the password that is valid now, whether that is the new
			// one or the one used to log in.
			settings.Password = authResult.Password;
			tkarConfigControl.WriteParams(settings);

			bool IsSerialUnused(int serialNumber)
			{
				return authResult.AssignedDevices.All(d => d.SerialNumber != serialNumber);
			}

			// Collects the serials sent to the device that are absent from the list it returned.
			// For example, sending 101 and 102 and getting back only 101 gives [102], which goes
			// to the editor and triggers the warning.
			int[] unsupportedDevices = settings.AssignedDevices.Select(d => d.SerialNumber)
				.Where(IsSerialUnused).ToArray();

			tkarConfigControl.UsedAddresses = unsupportedDevices;

			if (unsupportedDevices.Any())
			{
				PublishInfo(ControlMode.MessageBox, "Некоторые назначенные устройства не поддерживаются",
					"Настройки записаны успешно, но одно или несколько назначенных устройств не поддерживаются, и были пропущены.");
			}
		}

		/// <summary>
		/// Reads under a wait cursor; an exception is logged and shown, and the editor is left
		/// untouched.
		/// </summary>
		private async Task ReadSettingsAsync()
		{
			ITkarDevice? device = _deviceSource?.Device;

			if (device is null)
			{
				PublishInfo(ControlMode.MessageBox, Resources.StatusMessageSensorUnavailable, null);
				return;
			}

			await ControlDialogs.RunWithWaitCursorAsync(this, async () =>
			{
				ModbusConfig? readResult = null;
				PublishText(Resources.StatusMessageConfigReading);
				try
				{
					_logger.Info("Settings reading started");
					// The overlay is disposed as soon as the device calls finish, before the
					// result is applied.
					using (ControlDialogs.ShowOverlay(this))
					{
						readResult = await ReadDeviceSettingsAsync(device);
						_logger.Info("Settings reading completed");
					}
				}
				catch (Exception ex)
				{
					_logger.Error(ex, "Settings reading failed");
					PublishError(ControlMode.MessageBox, Resources.StatusMessageConfigReadingError, ex);
					return;
				}

				// The panel may be disposed while the device calls are awaited, and in that case
				// the editor is not touched.
				if (IsDisposing())
				{
					return;
				}

				PublishText(Resources.StatusMessageConfigReadSuccessfully);
				WriteParams(readResult);
			});
		}

		#region Reading and writing

		/// <summary>
		/// Chooses which password to use and retries when it is rejected. With neither a supplied
		/// password nor tkarParams.Password, the user is prompted and the method calls itself with
		/// the answer; an empty or cancelled dialog returns null. Each UnauthorizedAccessException
		/// prompts again and recurses, so the loop ends only on success, on cancellation, or on
		/// another exception, which is reported and returns null.
		/// </summary>
		private async Task<DeviceAuthResult?> SendSettingsAsync(ITkarDevice device, ModbusConfig tkarParams,
			string? password, string messageKey)
		{
			if (device == null)
			{
				throw new ArgumentNullException(nameof(device));
			}

			if (tkarParams == null)
			{
				throw new ArgumentNullException(nameof(tkarParams));
			}

			if (password == null && tkarParams.Password == null)
			{
				password = ControlDialogs.ShowPasswordDialog(this, messageKey);

				if (string.IsNullOrEmpty(password))
				{
					PublishText(Resources.StatusMessageOperationCancelled);
					return null;
				}

				return await SendSettingsAsync(device, tkarParams, password, messageKey);
			}

			PublishText(Resources.StatusMessageConfigWriting);

			// A supplied password takes precedence over tkarParams.Password for logging in.
			if (password == null)
			{
				password = tkarParams.Password;
			}

			try
			{
				using (ControlDialogs.ShowOverlay(this))
				{
					_logger.Info("Settings writing started");
					DeviceAuthResult writeResult = await WriteSettingsToDeviceAsync(device, tkarParams, password);
					_logger.Info("Settings writing completed");

					// A new password from the editor is stored in preference to the login
					// password, since it is the one the device now expects.
					if (!string.IsNullOrEmpty(tkarParams.Password))
					{
						AppServices.PasswordStore.SavePassword(device, tkarParams.Password);
					}
					else if (!string.IsNullOrEmpty(password))
					{
						AppServices.PasswordStore.SavePassword(device, password);
					}

					PublishText(Resources.StatusMessageConfigWrittenSuccessfully);
					return writeResult;
				}
			}
			catch (UnauthorizedAccessException)
			{
				// This handler runs after the using block has closed the overlay, so the overlay
				// does not cover the password dialog.
				_logger.Warn("Settings writing failed (incorrect password)");
				PublishInfo(ControlMode.MessageBox, Resources.StatusMessageIncorrectPasswordError, null);
				password = ControlDialogs.ShowPasswordDialog(this, messageKey);

				if (string.IsNullOrEmpty(password))
				{
					PublishText(Resources.StatusMessageOperationCancelled);
					return null;
				}

				return await SendSettingsAsync(device, tkarParams, password, messageKey);
			}
			catch (Exception ex)
			{
				_logger.Error(ex, "Settings writing failed");
				PublishError(ControlMode.MessageBox, Resources.StatusMessageConfigWritingError, ex);
				return null;
			}
		}

		/// <summary>
		/// Authenticates first, then writes the RS485 settings and assigned devices under the
		/// current password. The password change comes last, so the earlier writes are still made
		/// under the old password. The result holds the password valid after the call and the
		/// device list as the device reported it.
		/// </summary>
		private static async Task<DeviceAuthResult> WriteSettingsToDeviceAsync(ITkarDevice device,
			ModbusConfig settings, string? password)
		{
			await device.EnterPassword(password);
			// Slot is sent as the RS485 speed.
			await device.Write(new Rs485Settings { Speed = settings.Slot, Format = settings.ModbusFormat });
			List<AssignedDeviceInfo> assignedDevices = await device.Write(settings.AssignedDevices);

			if (!string.IsNullOrEmpty(settings.Password))
			{
				await device.WritePassword(password, settings.Password);
				return new DeviceAuthResult(settings.Password, assignedDevices);
			}

			return new DeviceAuthResult(password, assignedDevices);
		}

		/// <summary>
		/// The address, RS485 settings and sensors are read before any password is entered. The
		/// stored password is then checked, and if the device rejects it the result's Password is
		/// null rather than the rejected value.
		/// </summary>
		private async Task<ModbusConfig> ReadDeviceSettingsAsync(ITkarDevice device)
		{
			byte address = await device.ReadAddress();
			Rs485Settings rs485Settings = await device.ReadRs485Settings();
			List<AssignedDeviceInfo> assignedDevices = await device.ReadSensors();
			string? password = AppServices.PasswordStore.GetPassword(device);

			try
			{
				await device.EnterPassword(password);
			}
			catch (UnauthorizedAccessException)
			{
				password = null;
			}

			return new ModbusConfig
			{
				Address = address,
				Slot = rs485Settings.Speed,
				ModbusFormat = rs485Settings.Format,
				AssignedDevices = assignedDevices,
				Password = password
			};
		}
		#endregion

		/// <summary>
		/// Builds a fresh config and lets the editor fill it through the ref parameter.
		/// </summary>
		private ModbusConfig GetParams()
		{
			var tkarParams = new ModbusConfig();
			ReadParams(ref tkarParams);
			return tkarParams;
		}

		public void Reset()
		{
			tkarConfigControl.Reset();
		}

		public void ReadParams(ref ModbusConfig tkarParams)
		{
			tkarConfigControl.ReadParams(ref tkarParams);
		}

		/// <summary>
		/// A null config clears the editor instead of leaving the old values in place.
		/// </summary>
		public void WriteParams(ModbusConfig? tkarParams)
		{
			if (tkarParams != null)
			{
				tkarConfigControl.WriteParams(tkarParams);
				return;
			}

			tkarConfigControl.Reset();
		}

		public override void OnParentVisibleChanged(bool visible)
		{
			// The editor is notified before the base handling runs.
			tkarConfigControl.OnParentVisibleChanged(visible);
			base.OnParentVisibleChanged(visible);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Places the editor across the top at 688 by 598, with a 26-pixel button row below it at y
		/// 598. The row holds a 392-wide empty space, then Write at x 392 and Read at x 541, which
		/// keeps the buttons at the right. The button clicks and the Load handler are wired here.
		/// </summary>
		private void InitializeComponent()
		{
			var resources = new ComponentResourceManager(typeof(TkarConfigPanel));
			layoutControl = new NoCustomizationLayoutControl();
			tkarConfigControl = new TkarConfigControl();
			button_WriteSettings = new SimpleButton();
			button_ReadSettings = new SimpleButton();
			Root = new LayoutControlGroup();
			layoutControlItem_ReadSettings = new LayoutControlItem();
			layoutControlItem_WriteSettings = new LayoutControlItem();
			emptySpaceItem_NearButtons = new EmptySpaceItem();
			layoutControlItem_Config = new LayoutControlItem();
			((ISupportInitialize)layoutControl).BeginInit();
			layoutControl.SuspendLayout();
			((ISupportInitialize)Root).BeginInit();
			((ISupportInitialize)layoutControlItem_ReadSettings).BeginInit();
			((ISupportInitialize)layoutControlItem_WriteSettings).BeginInit();
			((ISupportInitialize)emptySpaceItem_NearButtons).BeginInit();
			((ISupportInitialize)layoutControlItem_Config).BeginInit();
			SuspendLayout();
			// 
			// layoutControl
			// 
			layoutControl.Controls.Add(tkarConfigControl);
			layoutControl.Controls.Add(button_WriteSettings);
			layoutControl.Controls.Add(button_ReadSettings);
			resources.ApplyResources(layoutControl, "layoutControl");
			layoutControl.Name = "layoutControl";
			layoutControl.OptionsView.UseDefaultDragAndDropRendering = false;
			layoutControl.Root = Root;
			// 
			// tkarConfigControl
			// 
			tkarConfigControl.AutoValidate = AutoValidate.EnableAllowFocusChange;
			resources.ApplyResources(tkarConfigControl, "tkarConfigControl");
			tkarConfigControl.Name = "tkarConfigControl";
			// 
			// button_WriteSettings
			// 
			button_WriteSettings.AutoWidthInLayoutControl = true;
			resources.ApplyResources(button_WriteSettings, "button_WriteSettings");
			button_WriteSettings.Name = "button_WriteSettings";
			button_WriteSettings.StyleController = layoutControl;
			button_WriteSettings.Click += ButtonWrite_ClickAsync;
			// 
			// button_ReadSettings
			// 
			button_ReadSettings.AutoWidthInLayoutControl = true;
			resources.ApplyResources(button_ReadSettings, "button_ReadSettings");
			button_ReadSettings.Name = "button_ReadSettings";
			button_ReadSettings.StyleController = layoutControl;
			button_ReadSettings.Click += ButtonRead_ClickAsync;
			// 
			// Root
			// 
			Root.EnableIndentsWithoutBorders = DefaultBoolean.True;
			Root.GroupBordersVisible = false;
			Root.Items.AddRange(new BaseLayoutItem[]
			{
				layoutControlItem_ReadSettings,
				layoutControlItem_WriteSettings,
				emptySpaceItem_NearButtons,
				layoutControlItem_Config
			});
			Root.Name = "Root";
			Root.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			Root.Size = new System.Drawing.Size(688, 624);
			Root.TextVisible = false;
			// 
			// layoutControlItem_ReadSettings
			// 
			layoutControlItem_ReadSettings.Control = button_ReadSettings;
			resources.ApplyResources(layoutControlItem_ReadSettings, "layoutControlItem_ReadSettings");
			layoutControlItem_ReadSettings.Location = new System.Drawing.Point(541, 598);
			layoutControlItem_ReadSettings.Name = "layoutControlItem_ReadSettings";
			layoutControlItem_ReadSettings.Padding = new DevExpress.XtraLayout.Utils.Padding(6, 2, 2, 2);
			layoutControlItem_ReadSettings.Size = new System.Drawing.Size(147, 26);
			layoutControlItem_ReadSettings.TextSize = new System.Drawing.Size(0, 0);
			layoutControlItem_ReadSettings.TextVisible = false;
			layoutControlItem_ReadSettings.TrimClientAreaToControl = false;
			// 
			// layoutControlItem_WriteSettings
			// 
			layoutControlItem_WriteSettings.Control = button_WriteSettings;
			resources.ApplyResources(layoutControlItem_WriteSettings, "layoutControlItem_WriteSettings");
			layoutControlItem_WriteSettings.Location = new System.Drawing.Point(392, 598);
			layoutControlItem_WriteSettings.Name = "layoutControlItem_WriteSettings";
			layoutControlItem_WriteSettings.Size = new System.Drawing.Size(149, 26);
			layoutControlItem_WriteSettings.TextSize = new System.Drawing.Size(0, 0);
			layoutControlItem_WriteSettings.TextVisible = false;
			layoutControlItem_WriteSettings.TrimClientAreaToControl = false;
			// 
			// emptySpaceItem_NearButtons
			// 
			emptySpaceItem_NearButtons.AllowHotTrack = false;
			emptySpaceItem_NearButtons.Location = new System.Drawing.Point(0, 598);
			emptySpaceItem_NearButtons.MinSize = new System.Drawing.Size(1, 1);
			emptySpaceItem_NearButtons.Name = "emptySpaceItem_NearButtons";
			emptySpaceItem_NearButtons.Size = new System.Drawing.Size(392, 26);
			emptySpaceItem_NearButtons.SizeConstraintsType = SizeConstraintsType.Custom;
			emptySpaceItem_NearButtons.TextSize = new System.Drawing.Size(0, 0);
			// 
			// layoutControlItem_Config
			// 
			layoutControlItem_Config.Control = tkarConfigControl;
			layoutControlItem_Config.Location = new System.Drawing.Point(0, 0);
			layoutControlItem_Config.Name = "layoutControlItem_Config";
			layoutControlItem_Config.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 4);
			layoutControlItem_Config.Size = new System.Drawing.Size(688, 598);
			layoutControlItem_Config.TextSize = new System.Drawing.Size(0, 0);
			layoutControlItem_Config.TextVisible = false;
			layoutControlItem_Config.TrimClientAreaToControl = false;
			// 
			// TkarConfigPanel
			// 
			AutoScaleMode = AutoScaleMode.Inherit;
			Controls.Add(layoutControl);
			Name = "TkarConfigPanel";
			resources.ApplyResources(this, "$this");
			Load += ConfigPanel_Load;
			((ISupportInitialize)layoutControl).EndInit();
			layoutControl.ResumeLayout(false);
			((ISupportInitialize)Root).EndInit();
			((ISupportInitialize)layoutControlItem_ReadSettings).EndInit();
			((ISupportInitialize)layoutControlItem_WriteSettings).EndInit();
			((ISupportInitialize)emptySpaceItem_NearButtons).EndInit();
			((ISupportInitialize)layoutControlItem_Config).EndInit();
			ResumeLayout(false);
		}

		/// <summary>
		/// Carries the outcome of a successful write: the password now valid on the device and the
		/// assigned devices it reported back.
		/// </summary>
		private class DeviceAuthResult
		{
			public DeviceAuthResult(string? password, List<AssignedDeviceInfo> assignedDevices)
			{
				Password = password;
				AssignedDevices = assignedDevices;
			}

			public string? Password { get; }

			public List<AssignedDeviceInfo> AssignedDevices { get; }
		}
	}
}
