/*
 * A user control that reads a firmware file, checks its header, shows its version and build date,
 * and sends it to a device supplied by a derived class. Loading runs from the Load event, the
 * Browse button and the Update click, all through StartFirmwareLoad into SetFirmware. SetFirmware
 * fills m_firmwareData and m_firmwareSignature and enables Update, and LoadDeviceInfoAsync later
 * reads both fields. An update runs only while the shared UpdateLock is held. Progress reports
 * switch between a marquee bar and a position bar, and Cancel signals the token of the run in
 * progress.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Devices;
using Devices.Exceptions;
using Devices.Tkls;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using NLog;
using USPConf.Properties;
using ButtonPressedEventArgs = DevExpress.XtraEditors.Controls.ButtonPressedEventArgs;
using Padding = DevExpress.XtraLayout.Utils.Padding;

namespace USPConf.Controls
{
	/// <summary>
	/// Derived classes must override GetUpdatableDevice, because the cache-key lookup and the
	/// update both call it.
	/// </summary>
	internal class UpdateFirmwareControlBase : ControlBase
	{
		protected readonly ILogger Logger;
		/// <summary>
		/// Supplied by the caller rather than created here; the Update click waits up to one second
		/// for it.
		/// </summary>
		protected readonly AsyncReaderWriterLock UpdateLock;

		/// <summary>
		/// Payload bytes sent to the device; written only by SetFirmware after every header check
		/// passes.
		/// </summary>
		private byte[] m_firmwareData;
		/// <summary>
		/// Version-text bytes copied from the file header, sent with the payload as the signature.
		/// </summary>
		private byte[] m_firmwareSignature;
		/// <summary>
		/// Non-null only while an update is running, so Cancel has no effect outside a run.
		/// </summary>
		private CancellationTokenSource m_cancellationTokenSource;

		private IContainer components;
		private NoCustomizationLayoutControl layoutControl;
		private LayoutControlGroup Root;
		private ButtonEdit buttonEdit_FileName;
		private LayoutControlItem layoutControlItem_FileName;
		private LabelControl labelControl_FwInfoDate;
		private LabelControl labelControl_FwInfoVersion;
		private LayoutControlItem layoutControlItem_FwInfoVersion;
		private LayoutControlItem layoutControlItem_FwInfoDate;
		private LayoutControlGroup layoutControlGroup_FwInfo;
		private ProgressBarControl progressBarControl_Update;
		private SimpleButton simpleButton_Update;
		private LayoutControlItem layoutControlItem_Update;
		private LayoutControlItem layoutControlItem_Progress2;
		private MarqueeProgressBarControl marqueeProgressBarControl_Update;
		private LayoutControlItem layoutControlItem_Progress1;
		private EmptySpaceItem emptySpaceItem_Bottom;
		private SimpleButton simpleButton_Cancel;
		private LayoutControlItem layoutControlItem_Cancel;

		public override Size MinSize => layoutControl.Root.MinSize;

		/// <summary>
		/// Width 0 leaves the width free; the height is held at the layout's minimum.
		/// </summary>
		public override Size MaxSize => new Size(0, MinSize.Height);

		/// <summary>
		/// Protected, so only derived screens construct it; both arguments are required.
		/// </summary>
		protected UpdateFirmwareControlBase(ILogger logger, AsyncReaderWriterLock updateLock)
		{
			if (logger == null)
				throw new ArgumentNullException(nameof(logger));
			if (updateLock == null)
				throw new ArgumentNullException(nameof(updateLock));

			Logger = logger;
			UpdateLock = updateLock;

			InitializeComponent();
		}

		/// <summary>
		/// Clears the display before LoadCachedFirmware so the labels read unavailable unless the
		/// remembered file loads.
		/// </summary>
		private void UpdateFirmwareControlBase_Load(object sender, EventArgs e)
		{
			ClearFwInfo();
			OnXtraSizeChanged();
			LoadCachedFirmware();
		}

		private void LoadCachedFirmware()
		{
			string fwPrefix = GetFirmwareCacheTag();
			// Needs both a device prefix and a stored path for that prefix; otherwise nothing is
			// loaded.
			if (fwPrefix != null && AppServices.FileDialogSettings.GetFirmwarePath(fwPrefix) is string path)
			{
				StartFirmwareLoad(path);
			}
		}

		private void buttonEdit_FileName_ButtonClick(object sender, ButtonPressedEventArgs e)
		{
			ClearProgress();

			// Each editor button must carry a Tag; ToString on a null Tag throws.
			string tag = e.Button.Tag.ToString();
			if (tag.Equals("browse", StringComparison.InvariantCultureIgnoreCase))
			{
				var ofd = new OpenFileDialog
					{
						Filter = Resources.UpdateFirmwareFileFormatEraw,
						FilterIndex = 1,
						InitialDirectory = AppServices.FileDialogSettings.FirmwareDirectory
					};
				if (ofd.ShowDialog() == DialogResult.OK)
				{
					AppServices.FileDialogSettings.FirmwareDirectory = Path.GetDirectoryName(ofd.FileName);
					string fwPrefix = GetFirmwareCacheTag();
					if (fwPrefix != null)
					{
						// Stored per prefix so LoadCachedFirmware picks this file up on the next
						// Load or Update click.
						AppServices.FileDialogSettings.SetFirmwarePath(fwPrefix, ofd.FileName);
					}
					GetClearButton().Visible = true;
					StartFirmwareLoad(ofd.FileName);
				}
			}

			// Clear only empties the display; the remembered path stays, so the file is loaded
			// again on the next Load.
			if (tag.Equals("clear", StringComparison.InvariantCultureIgnoreCase))
			{
				ClearFwInfo();
			}
		}

		private void StartFirmwareLoad(string firmwarePath)
		{
			// If the file is gone but firmware is already held, the current display is left
			// unchanged.
			if (File.Exists(firmwarePath))
			{
				ClearFwInfo();
				this.buttonEdit_FileName.Text = firmwarePath;
				try
				{
					byte[] firmwareData = File.ReadAllBytes(firmwarePath);
					SetFirmware(firmwareData);
				}
				catch (Exception exc)
				{
					Logger.Error(exc, "Firmware is invalid: {0}", firmwarePath);
					// Keeps the failed file name on screen and, through ClearFwInfo, shows the
					// Clear button.
					ClearFwInfo(true);
					PublishInfo(ControlMode.Error, Resources.StatusMessageInvalidFwFile, Resources.StatusMessageInvalidFwFileDescription);
				}
			}
			else if (m_firmwareData == null || m_firmwareData.Length == 0)
			{
				ClearFwInfo();
			}
		}

		private void SetFirmware(byte[] firmware)
		{
			// ClearFwInfo has already run in StartFirmwareLoad, so an early return leaves Update
			// disabled and both labels showing the unavailable text.
			if (firmware.Length <= 8)
				return;

			// Header layout: bytes 0-3 hold the total file size, 4-5 the stored checksum, 6-7 the
			// length of the version text that starts at byte 8. Files of 8 bytes or less are
			// ignored without an error.
			uint firmwareSize = BitConverter.ToUInt32(firmware, 0);

			ushort crc = BitConverter.ToUInt16(firmware, 4);

			const int crcOffset = 4;

			// The checksum is computed over the whole file with its own two bytes zeroed, so they
			// must be cleared before the CRC check below. This changes the caller's array.
			firmware[crcOffset] = 0;
			firmware[crcOffset + 1] = 0;

			ushort prefixSize = BitConverter.ToUInt16(firmware, 6);
			// A prefixSize that runs past the array end makes GetString throw, which is reported
			// as an invalid file.
			string version = Encoding.ASCII.GetString(firmware, 8, prefixSize);
			FirmwareVersion fwVersion = FirmwareVersion.Parse(version);

			const int headerSizeOffset = 8;
			// Running offset past the header: with prefixSize 10, i is 18; a 20-byte date block
			// then moves it to 18 + 2 + 20 = 40, where the payload starts.
			int i = headerSizeOffset + prefixSize;
			string dateString = "";

			// The top bit of the size word flags an extra block: a 16-bit length, then that many
			// ASCII bytes of build date. For example 0x80001234 means a date block is present and
			// the file is 0x1234 bytes long.
			if ((firmwareSize & 0x80000000u) != 0)
			{
				firmwareSize &= 0x7FFFFFFFu;

				ushort headerSize = BitConverter.ToUInt16(firmware, i);
				dateString = Encoding.ASCII.GetString(firmware, i + 2, headerSize);

				i += 2 + headerSize;
			}

			// The stored size must match the file exactly once the flag bit is removed; any
			// mismatch or CRC failure throws, and StartFirmwareLoad turns that into the
			// invalid-file message.
			if (firmwareSize != firmware.Length)
			{
				throw new Exception("Incorrect firmware size");
			}

			// At this point firmwareSize equals firmware.Length, so the check covers the whole
			// array.
			ushort crcClc = Crc.Crc.CrcFw(firmware, 0, (int)firmwareSize);
			if (crcClc != crc)
			{
				throw new Exception("Invalid CRC");
			}

			// The payload is everything after the version and the optional date block. The array
			// is sized to exactly firmwareSize - i bytes.
			m_firmwareData = new byte[firmwareSize - i];
			// The signature buffer is fixed at 16 bytes. A version text longer than that makes
			// Array.Copy throw, which is reported as an invalid file.
			m_firmwareSignature = new byte[16];
			Array.Copy(firmware, 8, m_firmwareSignature, 0, prefixSize);
			Array.Copy(firmware, i, m_firmwareData, 0, (int)firmwareSize - i);

			// When the date text does not parse, it is shown exactly as stored.
			labelControl_FwInfoDate.Text = DateTime.TryParse(dateString, out DateTime tm) ? string.Format("{0:D} {0:T}", tm) : dateString;
			// When fwVersion is null, the raw version text is shown instead.
			labelControl_FwInfoVersion.Text = fwVersion?.ToString() ?? version;

			// Reached only after the size and CRC checks and both copies succeed, so an enabled
			// Update means both fields hold this file.
			simpleButton_Update.Enabled = true;
		}

		private void ClearFwInfo(bool keepFileName = false)
		{
			if (!keepFileName)
			{
				this.buttonEdit_FileName.Text = string.Empty;
			}
			this.labelControl_FwInfoDate.Text = Resources.UpdateFirmwareControlBaseUnavailableInfo;
			this.labelControl_FwInfoVersion.Text = Resources.UpdateFirmwareControlBaseUnavailableInfo;
			// The Clear button stays visible only when a failed file's name is kept on screen.
			GetClearButton().Visible = keepFileName && !string.IsNullOrEmpty(this.buttonEdit_FileName.Text);
			ClearProgress();
			simpleButton_Update.Enabled = false;
		}

		private void ClearProgress()
		{
			this.layoutControlItem_Progress1.Visibility = LayoutVisibility.Never;
			this.layoutControlItem_Progress2.Visibility = LayoutVisibility.Never;
		}

		private EditorButton GetClearButton()
		{
			// First throws when no button is tagged clear.
			return this.buttonEdit_FileName.Properties.Buttons.First(x => x.Tag.ToString().Equals("clear", StringComparison.InvariantCultureIgnoreCase));
		}

		private async void simpleButton_Update_Click(object sender, EventArgs e)
		{
			// Waits at most one second for the shared update lock. If it cannot be taken, the
			// click is dropped without any message.
			if (!await UpdateLock.TryEnterUpdateLockAsync(1000))
			{
				return;
			}

			// Reloads the remembered file before writing, so the data sent is the file as it is on
			// disk now.
			LoadCachedFirmware();
			try
			{
				// LoadCachedFirmware may have changed the display, so the state is checked again;
				// returning here still releases the lock in finally.
				if (!simpleButton_Update.Enabled || !File.Exists(buttonEdit_FileName.Text))
				{
					return;
				}
				// Performs the actual write; derived screens may override it to add steps.
				await LoadDeviceInfoAsync();
			}
			finally
			{
				// The lock is released even when the update throws, so later clicks are not
				// blocked.
				await UpdateLock.ExitUpdateLockAsync();
			}
		}

		protected virtual async Task LoadDeviceInfoAsync()
		{
			IUpdatableFwDevice device = GetUpdatableDevice();
			if (device == null)
			{
				PublishInfo(ControlMode.Error, Resources.StatusMessageSensorUnavailable, null);
				return;
			}
			
			// Update is swapped for Cancel for the length of the run; finally swaps them back.
			layoutControlItem_Update.Visibility = LayoutVisibility.Never;
			this.layoutControlItem_Cancel.Visibility = LayoutVisibility.Always;

			// Created on the UI thread, so Progress raises ProgressChanged through that thread's
			// synchronization context and the handler can touch controls.
			var progress = new Progress<FwUpdatingProgress>();
			progress.ProgressChanged += Progress_ProgressChanged;

			// A new source for each run, used by the Cancel button.
			m_cancellationTokenSource = new CancellationTokenSource();

			try
			{
				PublishText(Resources.StatusMessageFirmwareUpdating);

				Logger.Info("Firmware updating started");
				await device.UpdateFirmwareAsync(Logger, m_firmwareSignature, m_firmwareData, m_cancellationTokenSource.Token, progress);
				Logger.Info("Firmware updating completed");
				PublishText(Resources.StatusMessageFirmwareUpdatedSuccessfully);
			}
			catch (OperationCanceledException)
			{
				PublishText(Resources.StatusMessageOperationCancelled);
			}
			catch (UpdateFirmwareException exc)
			{
				Logger.Error(exc, "Firmware updating failed");
				PublishInfo(ControlMode.Error, Resources.StatusMessageFirmwareUpdatingError, null);
			}
			catch (TkSensorsException exc)
			{
				Logger.Error(exc, "Firmware updating failed");
				PublishInfo(ControlMode.Error, Resources.StatusMessageFirmwareUpdatingError, ControlDialogs.GetExceptionText(exc));
			}
			catch (Exception exc)
			{
				Logger.Error(exc, "Firmware updating failed");
				PublishInfo(ControlMode.Error, Resources.StatusMessageFirmwareUpdatingError, string.Format(Resources.StatusMessageUnknownError, exc.Message));
			}
			finally
			{
				// Whatever the outcome, stop reacting to late progress reports so the bars
				// hidden below are not shown again.
				progress.ProgressChanged -= Progress_ProgressChanged;

				// Cleared so a Cancel click after the update has finished does nothing.
				this.m_cancellationTokenSource.Dispose();
				this.m_cancellationTokenSource = null;

				ClearProgress();
				this.layoutControlItem_Update.Visibility = LayoutVisibility.Always;
				this.layoutControlItem_Cancel.Visibility = LayoutVisibility.Never;
			}
		}

		/// <summary>
		/// Derived screens must override this; the base throws NotSupportedException.
		/// </summary>
		protected virtual IUpdatableFwDevice GetUpdatableDevice() => throw new NotSupportedException();

		/// <summary>
		/// Calls GetUpdatableDevice, so the base implementation throws here too.
		/// </summary>
		private string GetFirmwareCacheTag()
		{
			// Files are remembered per firmware prefix of the connected device. With no device
			// there is no key, so nothing is loaded or saved.
			if (!(GetUpdatableDevice() is IDevice device))
			{
				return null;
			}
			// The device firmware prefix keys the remembered file path in the settings.
			return device.FirmwareVersion.Prefix;
		}

		private void Progress_ProgressChanged(object sender, FwUpdatingProgress e)
		{
			int newMaximum = e.Maximum;
			// A maximum of zero or less means the total is unknown, so the marquee bar is shown in
			// place of the position bar.
			if (newMaximum > 0)
			{
				this.layoutControlItem_Progress1.Visibility = LayoutVisibility.Never;
				this.layoutControlItem_Progress2.Visibility = LayoutVisibility.Always;
				// Maximum is set before Position so the position is checked against the new range.
				this.progressBarControl_Update.Properties.Maximum = e.Maximum;
				this.progressBarControl_Update.Position = e.Value;
			}
			else
			{
				this.layoutControlItem_Progress1.Visibility = LayoutVisibility.Always;

				this.layoutControlItem_Progress2.Visibility = LayoutVisibility.Never;
			}
		}

		/// <summary>
		/// Only signals the token; the controls are reset in LoadDeviceInfoAsync's finally block
		/// once the device call returns.
		/// </summary>
		private void simpleButton_Cancel_Click(object sender, EventArgs e) => m_cancellationTokenSource?.Cancel();

		/// <summary>
		/// Disposes the components container; the layout controls are children of this control.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the layout and hooks the Load, ButtonClick, Update and Cancel handlers; the
		/// Cancel item starts hidden and the file box is read-only, so its text is set only by
		/// code.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(UpdateFirmwareControlBase));
			EditorButtonImageOptions editorButtonImageOptions1 = new EditorButtonImageOptions();
			SerializableAppearanceObject serializableAppearanceObject1 = new SerializableAppearanceObject();
			SerializableAppearanceObject serializableAppearanceObject2 = new SerializableAppearanceObject();
			SerializableAppearanceObject serializableAppearanceObject3 = new SerializableAppearanceObject();
			SerializableAppearanceObject serializableAppearanceObject4 = new SerializableAppearanceObject();
			EditorButtonImageOptions editorButtonImageOptions2 = new EditorButtonImageOptions();
			SerializableAppearanceObject serializableAppearanceObject5 = new SerializableAppearanceObject();
			SerializableAppearanceObject serializableAppearanceObject6 = new SerializableAppearanceObject();
			SerializableAppearanceObject serializableAppearanceObject7 = new SerializableAppearanceObject();
			SerializableAppearanceObject serializableAppearanceObject8 = new SerializableAppearanceObject();
			this.layoutControl = new NoCustomizationLayoutControl();
			this.simpleButton_Cancel = new SimpleButton();
			this.marqueeProgressBarControl_Update = new MarqueeProgressBarControl();
			this.progressBarControl_Update = new ProgressBarControl();
			this.simpleButton_Update = new SimpleButton();
			this.labelControl_FwInfoDate = new LabelControl();
			this.labelControl_FwInfoVersion = new LabelControl();
			this.buttonEdit_FileName = new ButtonEdit();
			this.Root = new LayoutControlGroup();
			this.layoutControlItem_FileName = new LayoutControlItem();
			this.emptySpaceItem_Bottom = new EmptySpaceItem();
			this.layoutControlItem_Update = new LayoutControlItem();
			this.layoutControlItem_Progress1 = new LayoutControlItem();
			this.layoutControlGroup_FwInfo = new LayoutControlGroup();
			this.layoutControlItem_FwInfoDate = new LayoutControlItem();
			this.layoutControlItem_FwInfoVersion = new LayoutControlItem();
			this.layoutControlItem_Cancel = new LayoutControlItem();
			this.layoutControlItem_Progress2 = new LayoutControlItem();
			((ISupportInitialize)(this.layoutControl)).BeginInit();
			this.layoutControl.SuspendLayout();
			((ISupportInitialize)(this.marqueeProgressBarControl_Update.Properties)).BeginInit();
			((ISupportInitialize)(this.progressBarControl_Update.Properties)).BeginInit();
			((ISupportInitialize)(this.buttonEdit_FileName.Properties)).BeginInit();
			((ISupportInitialize)(this.Root)).BeginInit();
			((ISupportInitialize)(this.layoutControlItem_FileName)).BeginInit();
			((ISupportInitialize)(this.emptySpaceItem_Bottom)).BeginInit();
			((ISupportInitialize)(this.layoutControlItem_Update)).BeginInit();
			((ISupportInitialize)(this.layoutControlItem_Progress1)).BeginInit();
			((ISupportInitialize)(this.layoutControlGroup_FwInfo)).BeginInit();
			((ISupportInitialize)(this.layoutControlItem_FwInfoDate)).BeginInit();
			((ISupportInitialize)(this.layoutControlItem_FwInfoVersion)).BeginInit();
			((ISupportInitialize)(this.layoutControlItem_Cancel)).BeginInit();
			((ISupportInitialize)(this.layoutControlItem_Progress2)).BeginInit();
			this.SuspendLayout();
			// 
			// layoutControl
			// 
			this.layoutControl.Controls.Add(this.simpleButton_Cancel);
			this.layoutControl.Controls.Add(this.marqueeProgressBarControl_Update);
			this.layoutControl.Controls.Add(this.progressBarControl_Update);
			this.layoutControl.Controls.Add(this.simpleButton_Update);
			this.layoutControl.Controls.Add(this.labelControl_FwInfoDate);
			this.layoutControl.Controls.Add(this.labelControl_FwInfoVersion);
			this.layoutControl.Controls.Add(this.buttonEdit_FileName);
			resources.ApplyResources(this.layoutControl, "layoutControl");
			this.layoutControl.Name = "layoutControl";
			this.layoutControl.Root = this.Root;
			// 
			// simpleButton_Cancel
			// 
			this.simpleButton_Cancel.AutoWidthInLayoutControl = true;
			resources.ApplyResources(this.simpleButton_Cancel, "button_Cancel");
			this.simpleButton_Cancel.Name = "button_Cancel";
			this.simpleButton_Cancel.StyleController = this.layoutControl;
			this.simpleButton_Cancel.Click += new EventHandler(this.simpleButton_Cancel_Click);
			// 
			// marqueeProgressBarControl_Update
			// 
			resources.ApplyResources(this.marqueeProgressBarControl_Update, "marqueeProgressBarControl_Update");
			this.marqueeProgressBarControl_Update.Name = "marqueeProgressBarControl_Update";
			this.marqueeProgressBarControl_Update.StyleController = this.layoutControl;
			// 
			// progressBarControl_Update
			// 
			resources.ApplyResources(this.progressBarControl_Update, "progressBarControl_Update");
			this.progressBarControl_Update.Name = "progressBarControl_Update";
			this.progressBarControl_Update.Properties.FlowAnimationEnabled = true;
			this.progressBarControl_Update.Properties.ProgressViewStyle = ProgressViewStyle.Broken;
			this.progressBarControl_Update.Properties.ShowTitle = true;
			this.progressBarControl_Update.StyleController = this.layoutControl;
			// 
			// simpleButton_Update
			// 
			this.simpleButton_Update.AutoWidthInLayoutControl = true;
			resources.ApplyResources(this.simpleButton_Update, "button_Update");
			this.simpleButton_Update.Name = "button_Update";
			this.simpleButton_Update.StyleController = this.layoutControl;
			this.simpleButton_Update.Click += new EventHandler(this.simpleButton_Update_Click);
			// 
			// labelControl_FwInfoDate
			// 
			resources.ApplyResources(this.labelControl_FwInfoDate, "labelControl_FwInfoDate");
			this.labelControl_FwInfoDate.Name = "labelControl_FwInfoDate";
			this.labelControl_FwInfoDate.StyleController = this.layoutControl;
			// 
			// labelControl_FwInfoVersion
			// 
			resources.ApplyResources(this.labelControl_FwInfoVersion, "labelControl_FwInfoVersion");
			this.labelControl_FwInfoVersion.Name = "labelControl_FwInfoVersion";
			this.labelControl_FwInfoVersion.StyleController = this.layoutControl;
			// 
			// buttonEdit_FileName
			// 
			resources.ApplyResources(this.buttonEdit_FileName, "buttonEdit_FileName");
			this.buttonEdit_FileName.Name = "buttonEdit_FileName";
			this.buttonEdit_FileName.Properties.Buttons.AddRange(new EditorButton[] {
				new EditorButton(((ButtonPredefines)(resources.GetObject("buttonEdit_FileName.Properties.Buttons"))), resources.GetString("buttonEdit_FileName.Properties.Buttons1"), ((int)(resources.GetObject("buttonEdit_FileName.Properties.Buttons2"))), ((bool)(resources.GetObject("buttonEdit_FileName.Properties.Buttons3"))), ((bool)(resources.GetObject("buttonEdit_FileName.Properties.Buttons4"))), ((bool)(resources.GetObject("buttonEdit_FileName.Properties.Buttons5"))), editorButtonImageOptions1, new KeyShortcut(Keys.None), serializableAppearanceObject1, serializableAppearanceObject2, serializableAppearanceObject3, serializableAppearanceObject4, resources.GetString("buttonEdit_FileName.Properties.Buttons6"), resources.GetString("buttonEdit_FileName.Properties.Buttons7"), ((SuperToolTip)(resources.GetObject("buttonEdit_FileName.Properties.Buttons8"))), ((ToolTipAnchor)(resources.GetObject("buttonEdit_FileName.Properties.Buttons9")))),
				new EditorButton(((ButtonPredefines)(resources.GetObject("buttonEdit_FileName.Properties.Buttons10"))), resources.GetString("buttonEdit_FileName.Properties.Buttons11"), ((int)(resources.GetObject("buttonEdit_FileName.Properties.Buttons12"))), ((bool)(resources.GetObject("buttonEdit_FileName.Properties.Buttons13"))), ((bool)(resources.GetObject("buttonEdit_FileName.Properties.Buttons14"))), ((bool)(resources.GetObject("buttonEdit_FileName.Properties.Buttons15"))), editorButtonImageOptions2, new KeyShortcut(Keys.None), serializableAppearanceObject5, serializableAppearanceObject6, serializableAppearanceObject7, serializableAppearanceObject8, resources.GetString("buttonEdit_FileName.Properties.Buttons16"), resources.GetString("buttonEdit_FileName.Properties.Buttons17"), ((SuperToolTip)(resources.GetObject("buttonEdit_FileName.Properties.Buttons18"))), ((ToolTipAnchor)(resources.GetObject("buttonEdit_FileName.Properties.Buttons19"))))});
			this.buttonEdit_FileName.Properties.ReadOnly = true;
			this.buttonEdit_FileName.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
			this.buttonEdit_FileName.Properties.ButtonClick += new ButtonPressedEventHandler(this.buttonEdit_FileName_ButtonClick);
			this.buttonEdit_FileName.StyleController = this.layoutControl;
			// 
			// Root
			// 
			this.Root.EnableIndentsWithoutBorders = DefaultBoolean.True;
			this.Root.GroupBordersVisible = false;
			this.Root.Items.AddRange(new BaseLayoutItem[] {
				this.layoutControlItem_FileName,
				this.emptySpaceItem_Bottom,
				this.layoutControlItem_Update,
				this.layoutControlItem_Progress1,
				this.layoutControlGroup_FwInfo,
				this.layoutControlItem_Cancel,
				this.layoutControlItem_Progress2});
			this.Root.Name = "Root";
			this.Root.Padding = new Padding(0, 0, 0, 0);
			this.Root.Size = new Size(575, 443);
			this.Root.TextVisible = false;
			// 
			// layoutControlItem_FileName
			// 
			this.layoutControlItem_FileName.Control = this.buttonEdit_FileName;
			this.layoutControlItem_FileName.Location = new Point(0, 0);
			this.layoutControlItem_FileName.Name = "layoutControlItem_FileName";
			this.layoutControlItem_FileName.Size = new Size(575, 26);
			resources.ApplyResources(this.layoutControlItem_FileName, "layoutControlItem_FileName");
			this.layoutControlItem_FileName.TextSize = new Size(98, 16);
			// 
			// emptySpaceItem_Bottom
			// 
			this.emptySpaceItem_Bottom.AllowHotTrack = false;
			this.emptySpaceItem_Bottom.Location = new Point(0, 137);
			this.emptySpaceItem_Bottom.MinSize = new Size(1, 1);
			this.emptySpaceItem_Bottom.Name = "emptySpaceItem_Bottom";
			this.emptySpaceItem_Bottom.Size = new Size(575, 306);
			this.emptySpaceItem_Bottom.SizeConstraintsType = SizeConstraintsType.Custom;
			this.emptySpaceItem_Bottom.TextSize = new Size(0, 0);
			// 
			// layoutControlItem_Update
			// 
			this.layoutControlItem_Update.Control = this.simpleButton_Update;
			resources.ApplyResources(this.layoutControlItem_Update, "layoutControlItem_Update");
			this.layoutControlItem_Update.Location = new Point(484, 111);
			this.layoutControlItem_Update.Name = "layoutControlItem_Update";
			this.layoutControlItem_Update.Padding = new Padding(5, 2, 2, 2);
			this.layoutControlItem_Update.Size = new Size(91, 26);
			this.layoutControlItem_Update.TextSize = new Size(0, 0);
			this.layoutControlItem_Update.TextVisible = false;
			// 
			// layoutControlItem_Progress1
			// 
			this.layoutControlItem_Progress1.Control = this.marqueeProgressBarControl_Update;
			resources.ApplyResources(this.layoutControlItem_Progress1, "layoutControlItem_Progress1");
			this.layoutControlItem_Progress1.Location = new Point(0, 111);
			this.layoutControlItem_Progress1.Name = "layoutControlItem_Progress1";
			this.layoutControlItem_Progress1.Padding = new Padding(3, 3, 3, 3);
			this.layoutControlItem_Progress1.Size = new Size(203, 26);
			this.layoutControlItem_Progress1.TextSize = new Size(0, 0);
			this.layoutControlItem_Progress1.TextVisible = false;
			this.layoutControlItem_Progress1.TrimClientAreaToControl = false;
			// 
			// layoutControlGroup_FwInfo
			// 
			this.layoutControlGroup_FwInfo.Items.AddRange(new BaseLayoutItem[] {
				this.layoutControlItem_FwInfoDate,
				this.layoutControlItem_FwInfoVersion});
			this.layoutControlGroup_FwInfo.Location = new Point(0, 26);
			this.layoutControlGroup_FwInfo.Name = "layoutControlGroup_FwInfo";
			this.layoutControlGroup_FwInfo.Padding = new Padding(6, 6, 6, 6);
			this.layoutControlGroup_FwInfo.Size = new Size(575, 85);
			this.layoutControlGroup_FwInfo.Spacing = new Padding(2, 2, 2, 6);
			resources.ApplyResources(this.layoutControlGroup_FwInfo, "layoutControlGroup_FwInfo");
			// 
			// layoutControlItem_FwInfoDate
			// 
			this.layoutControlItem_FwInfoDate.Control = this.labelControl_FwInfoDate;
			this.layoutControlItem_FwInfoDate.Location = new Point(0, 0);
			this.layoutControlItem_FwInfoDate.Name = "layoutControlItem_FwInfoDate";
			this.layoutControlItem_FwInfoDate.Padding = new Padding(3, 3, 3, 3);
			this.layoutControlItem_FwInfoDate.Size = new Size(557, 22);
			resources.ApplyResources(this.layoutControlItem_FwInfoDate, "layoutControlItem_FwInfoDate");
			this.layoutControlItem_FwInfoDate.TextSize = new Size(98, 16);
			// 
			// layoutControlItem_FwInfoVersion
			// 
			this.layoutControlItem_FwInfoVersion.Control = this.labelControl_FwInfoVersion;
			this.layoutControlItem_FwInfoVersion.Location = new Point(0, 22);
			this.layoutControlItem_FwInfoVersion.Name = "layoutControlItem_FwInfoVersion";
			this.layoutControlItem_FwInfoVersion.Padding = new Padding(3, 3, 3, 3);
			this.layoutControlItem_FwInfoVersion.Size = new Size(557, 22);
			resources.ApplyResources(this.layoutControlItem_FwInfoVersion, "layoutControlItem_FwInfoVersion");
			this.layoutControlItem_FwInfoVersion.TextSize = new Size(98, 16);
			// 
			// layoutControlItem_Cancel
			// 
			this.layoutControlItem_Cancel.Control = this.simpleButton_Cancel;
			resources.ApplyResources(this.layoutControlItem_Cancel, "layoutControlItem_Cancel");
			this.layoutControlItem_Cancel.Location = new Point(406, 111);
			this.layoutControlItem_Cancel.Name = "layoutControlItem_Cancel";
			this.layoutControlItem_Cancel.Padding = new Padding(5, 2, 2, 2);
			this.layoutControlItem_Cancel.Size = new Size(78, 26);
			this.layoutControlItem_Cancel.TextSize = new Size(0, 0);
			this.layoutControlItem_Cancel.TextVisible = false;
			this.layoutControlItem_Cancel.Visibility = LayoutVisibility.Never;
			// 
			// layoutControlItem_Progress2
			// 
			this.layoutControlItem_Progress2.Control = this.progressBarControl_Update;
			resources.ApplyResources(this.layoutControlItem_Progress2, "layoutControlItem_Progress2");
			this.layoutControlItem_Progress2.Location = new Point(203, 111);
			this.layoutControlItem_Progress2.Name = "layoutControlItem_Progress2";
			this.layoutControlItem_Progress2.Padding = new Padding(3, 3, 3, 3);
			this.layoutControlItem_Progress2.Size = new Size(203, 26);
			this.layoutControlItem_Progress2.TextSize = new Size(0, 0);
			this.layoutControlItem_Progress2.TextVisible = false;
			this.layoutControlItem_Progress2.TrimClientAreaToControl = false;
			// 
			// UpdateFirmwareControlBase
			// 
			this.AutoScaleMode = AutoScaleMode.Inherit;
			this.Controls.Add(this.layoutControl);
			this.Name = "UpdateFirmwareControlBase";
			resources.ApplyResources(this, "$this");
			this.Load += new EventHandler(this.UpdateFirmwareControlBase_Load);
			((ISupportInitialize)(this.layoutControl)).EndInit();
			this.layoutControl.ResumeLayout(false);
			((ISupportInitialize)(this.marqueeProgressBarControl_Update.Properties)).EndInit();
			((ISupportInitialize)(this.progressBarControl_Update.Properties)).EndInit();
			((ISupportInitialize)(this.buttonEdit_FileName.Properties)).EndInit();
			((ISupportInitialize)(this.Root)).EndInit();
			((ISupportInitialize)(this.layoutControlItem_FileName)).EndInit();
			((ISupportInitialize)(this.emptySpaceItem_Bottom)).EndInit();
			((ISupportInitialize)(this.layoutControlItem_Update)).EndInit();
			((ISupportInitialize)(this.layoutControlItem_Progress1)).EndInit();
			((ISupportInitialize)(this.layoutControlGroup_FwInfo)).EndInit();
			((ISupportInitialize)(this.layoutControlItem_FwInfoDate)).EndInit();
			((ISupportInitialize)(this.layoutControlItem_FwInfoVersion)).EndInit();
			((ISupportInitialize)(this.layoutControlItem_Cancel)).EndInit();
			((ISupportInitialize)(this.layoutControlItem_Progress2)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
