/*
 * Shows and edits the settings of a tilt sensor: a layout holds an editor control on top and a row
 * with write and read buttons below it. Assigning Device clears the editor, disables writing and
 * starts a read. Reading and writing each take the device from the holder at call time, run under
 * a wait cursor and an overlay, and report progress or failure through status messages and the
 * logger. Results reach the editor only through WriteParams, the one place in this class that
 * turns writing on, so the write button is enabled only after settings have been shown. A write
 * validates the editor first, sends its values, then reads the settings back.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using Devices;
using Devices.Tkam;
using NLog;
using USPConf.Properties;

namespace USPConf.Controls.Tkam.Configuration
{
    /// <summary>
    /// Configuration tab for a tilt sensor: hosts TkamConfigControl (connection, outputs, readings and
    /// zero angle) with buttons that read and write the settings.
    /// </summary>
    internal class TkamConfigPanel : ControlBase
    {
        private readonly ILogger logger = AppServices.CreateLogger(ResourceKeys.TkamConfigKey);
        private readonly FirmwareVersion firmwareVersion;
        /// <summary>
        /// Null until Device is assigned; read and write then report the sensor as unavailable
        /// instead of failing.
        /// </summary>
        private DeviceHolder<ITkamDevice> deviceHolder;

        private IContainer components = null;
        private NoCustomizationLayoutControl layoutControl;
        private LayoutControlGroup Root;
        private TkamConfigControl tkamConfigControl;
        private SimpleButton button_ReadSettings;
        private SimpleButton button_WriteSettings;
        private LayoutControlItem layoutControlItem_Config;
        private LayoutControlItem layoutControlItem_ReadSettings;
        private LayoutControlItem layoutControlItem_WriteSettings;
        private EmptySpaceItem emptySpaceItem_NearButtons;

        /// <summary>
        /// The firmware is fixed for the panel's lifetime; it is written to the log with each read
        /// and write.
        /// </summary>
        public TkamConfigPanel(FirmwareVersion firmwareVersion)
        {
            this.firmwareVersion = firmwareVersion ?? throw new ArgumentNullException(nameof(firmwareVersion));

            InitializeComponent();
            // The editor exists only after InitializeComponent, so this call must come after it.
            tkamConfigControl.SetTkamDeviceType();
            // Editing stays off until the settings have been read.
            ControlsEnabled = false;
        }

        /// <summary>
        /// The form is cleared before the new device reaches the editors, and the read is not
        /// awaited: it reports through the status messages.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DeviceHolder<ITkamDevice> Device
        {
            get => deviceHolder;
            set
            {
                deviceHolder = value;
                // The logger is bound to the new holder before the read starts, so the read's log
                // entries go through the new holder.
                logger.SetDeviceWrapper(deviceHolder);
                tkamConfigControl.Reset();
                ControlsEnabled = false;
                tkamConfigControl.Device = deviceHolder;
                // Assigning null still runs this read, which then only publishes the
                // sensor-unavailable error and leaves writing off.
                _ = ReadSettingsAsync();
            }
        }

        /// <summary>
        /// The read button stays enabled, so reading is possible while editing is off.
        /// </summary>
        public bool ControlsEnabled
        {
            get => button_WriteSettings.Enabled;
            set => button_WriteSettings.Enabled = value;
        }

        public override Size MinSize => layoutControl.Root.MinSize;

        /// <summary>
        /// Only the width limit comes from the layout; the height is passed as 0.
        /// </summary>
        public override Size MaxSize => new Size(layoutControl.Root.MaxSize.Width, 0);

        public override void OnParentVisibleChanged(bool visible)
        {
            // The live readings inside the editor poll only while the tab is shown.
            tkamConfigControl.OnParentVisibleChanged(visible);
            base.OnParentVisibleChanged(visible);
        }

        /// <summary>
        /// Once loaded, the host is asked to re-measure, so it picks up MinSize and MaxSize from
        /// the built layout.
        /// </summary>
        private void TkamConfigPanel_Load(object sender, EventArgs e) => OnXtraSizeChanged();

        /// <summary>
        /// Device errors are caught inside ReadSettingsAsync, so this async void handler does not
        /// let them escape.
        /// </summary>
        private async void button_ReadSettings_ClickAsync(object sender, EventArgs e) => await ReadSettingsAsync();

        private async void button_WriteSettings_ClickAsync(object sender, EventArgs e)
        {
            // Invalid input never reaches the device.
            if (!tkamConfigControl.ValidateChildren())
            {
                PublishInfo(ControlMode.Error, Resources.StatusMessageIncorrectSensorSettings, null);
                return;
            }

            await WriteSettingsAsync();
        }

        private async Task ReadSettingsAsync()
        {
            // The device is fetched on every call rather than kept, so a holder that has lost its
            // device is caught here.
            ITkamDevice device = deviceHolder?.Device;
            if (device == null)
            {
                PublishInfo(ControlMode.Error, Resources.StatusMessageSensorUnavailable, null);
                return;
            }

            await ControlDialogs.RunWithWaitCursorAsync(this, async () =>
            {
                PublishText(Resources.StatusMessageConfigReading);
                ReadableTkamParams prms;
                try
                {
                    logger.Info("Settings reading started, firmware {0}", firmwareVersion);
                    // The overlay is removed when the block ends, whether the load succeeds or
                    // throws.
                    using (ControlDialogs.ShowOverlay(this))
                    {
                        prms = await LoadParamsAsync(device);
                    }
                    logger.Info("Settings reading completed");
                }
                catch (Exception ex)
                {
                    logger.Error(ex, "Settings reading failed");
                    PublishError(ControlMode.Error, Resources.StatusMessageConfigReadingError, ex);
                    // On failure the form and the write button keep their previous state.
                    return;
                }

                // The panel may have been closed while the read ran.
                if (IsDisposing())
                    return;

                WriteParams(prms);
                PublishText(Resources.StatusMessageConfigReadSuccessfully);
            });
        }

        /// <summary>
        /// After a write the settings are read back, so the form shows what the sensor took.
        /// </summary>
        private async Task WriteSettingsAsync()
        {
            ITkamDevice device = deviceHolder?.Device;
            if (device == null)
            {
                PublishInfo(ControlMode.Error, Resources.StatusMessageSensorUnavailable, null);
                return;
            }

            var prms = new WritableTkamParams();
            // The values are copied from the editor before any await, so edits made while the
            // write runs do not change what is sent.
            tkamConfigControl.ReadParams(ref prms);

            await ControlDialogs.RunWithWaitCursorAsync(this, async () =>
            {
                PublishText(Resources.StatusMessageConfigWriting);
                ReadableTkamParams result;
                try
                {
                    logger.Info("Settings writing started, firmware {0}", firmwareVersion);
                    using (ControlDialogs.ShowOverlay(this))
                    {
                        // If the write throws, the read-back below is skipped and the writing
                        // error is published instead.
                        await device.SetParamsAsync(prms);
                        result = await LoadParamsAsync(device);
                    }
                    logger.Info("Settings writing completed");
                }
                catch (Exception ex)
                {
                    logger.Error(ex, "Settings writing failed");
                    PublishError(ControlMode.Error, Resources.StatusMessageConfigWritingError, ex);
                    return;
                }

                if (IsDisposing())
                    return;

                WriteParams(result);
                PublishText(Resources.StatusMessageConfigWrittenSuccessfully);
            });
        }

        /// <summary>
        /// Без кодов параметров датчик отдаёт все настройки: адрес, связь и выходы.
        /// </summary>
        private static Task<ReadableTkamParams> LoadParamsAsync(ITkamDevice device)
        {
            return device.GetParamsAsync();
        }

        /// <summary>
        /// A null result clears the form instead of leaving old values; editing is enabled only
        /// after real settings are shown.
        /// </summary>
        private void WriteParams(ReadableTkamParams prms)
        {
            if (prms == null)
            {
                tkamConfigControl.Reset();
                ControlsEnabled = false;
                return;
            }

            tkamConfigControl.WriteParams(prms);
            ControlsEnabled = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Editor item at the top is 688 by 598; the 26-pixel row below has a 392-pixel empty space
        /// that pushes the write button (149) and the read button (147) to the right edge: 392 +
        /// 149 + 147 = 688.
        /// </summary>
        private void InitializeComponent()
        {
            layoutControl = new NoCustomizationLayoutControl();
            tkamConfigControl = new TkamConfigControl();
            button_ReadSettings = new SimpleButton();
            button_WriteSettings = new SimpleButton();
            Root = new LayoutControlGroup();
            layoutControlItem_Config = new LayoutControlItem();
            layoutControlItem_ReadSettings = new LayoutControlItem();
            layoutControlItem_WriteSettings = new LayoutControlItem();
            emptySpaceItem_NearButtons = new EmptySpaceItem();
            ((ISupportInitialize)layoutControl).BeginInit();
            layoutControl.SuspendLayout();
            ((ISupportInitialize)Root).BeginInit();
            ((ISupportInitialize)layoutControlItem_Config).BeginInit();
            ((ISupportInitialize)layoutControlItem_ReadSettings).BeginInit();
            ((ISupportInitialize)layoutControlItem_WriteSettings).BeginInit();
            ((ISupportInitialize)emptySpaceItem_NearButtons).BeginInit();
            SuspendLayout();
            // 
            // layoutControl
            // 
            layoutControl.Controls.Add(tkamConfigControl);
            layoutControl.Controls.Add(button_WriteSettings);
            layoutControl.Controls.Add(button_ReadSettings);
            layoutControl.Dock = DockStyle.Fill;
            layoutControl.AutoScroll = true;
            layoutControl.Location = new Point(0, 0);
            layoutControl.Name = "layoutControl";
            layoutControl.OptionsView.UseDefaultDragAndDropRendering = false;
            layoutControl.Root = Root;
            layoutControl.Size = new Size(688, 624);
            layoutControl.TabIndex = 0;
            // 
            // tkamConfigControl
            // 
            tkamConfigControl.AutoValidate = AutoValidate.EnableAllowFocusChange;
            tkamConfigControl.Name = "tkamConfigControl";
            // 
            // button_WriteSettings
            // 
            button_WriteSettings.AutoWidthInLayoutControl = true;
            button_WriteSettings.Name = "button_WriteSettings";
            button_WriteSettings.StyleController = layoutControl;
            button_WriteSettings.Text = "Записать настройки";
            button_WriteSettings.Click += button_WriteSettings_ClickAsync;
            // 
            // button_ReadSettings
            // 
            button_ReadSettings.AutoWidthInLayoutControl = true;
            button_ReadSettings.Name = "button_ReadSettings";
            button_ReadSettings.StyleController = layoutControl;
            button_ReadSettings.Text = "Прочитать настройки";
            button_ReadSettings.Click += button_ReadSettings_ClickAsync;
            // 
            // Root
            // 
            Root.EnableIndentsWithoutBorders = DefaultBoolean.True;
            Root.GroupBordersVisible = false;
            Root.Items.AddRange(new BaseLayoutItem[]
            {
                layoutControlItem_Config,
                emptySpaceItem_NearButtons,
                layoutControlItem_WriteSettings,
                layoutControlItem_ReadSettings
            });
            Root.Name = "Root";
            Root.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            Root.Size = new Size(688, 624);
            Root.TextVisible = false;
            // 
            // layoutControlItem_Config
            // 
            layoutControlItem_Config.Control = tkamConfigControl;
            layoutControlItem_Config.Location = new Point(0, 0);
            layoutControlItem_Config.Name = "layoutControlItem_Config";
            layoutControlItem_Config.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 4);
            layoutControlItem_Config.Size = new Size(688, 598);
            layoutControlItem_Config.TextSize = new Size(0, 0);
            layoutControlItem_Config.TextVisible = false;
            layoutControlItem_Config.TrimClientAreaToControl = false;
            // 
            // emptySpaceItem_NearButtons
            // 
            emptySpaceItem_NearButtons.AllowHotTrack = false;
            emptySpaceItem_NearButtons.Location = new Point(0, 598);
            emptySpaceItem_NearButtons.MinSize = new Size(1, 1);
            emptySpaceItem_NearButtons.Name = "emptySpaceItem_NearButtons";
            emptySpaceItem_NearButtons.Size = new Size(392, 26);
            emptySpaceItem_NearButtons.SizeConstraintsType = SizeConstraintsType.Custom;
            emptySpaceItem_NearButtons.TextSize = new Size(0, 0);
            // 
            // layoutControlItem_WriteSettings
            // 
            layoutControlItem_WriteSettings.Control = button_WriteSettings;
            layoutControlItem_WriteSettings.Location = new Point(392, 598);
            layoutControlItem_WriteSettings.Name = "layoutControlItem_WriteSettings";
            layoutControlItem_WriteSettings.Size = new Size(149, 26);
            layoutControlItem_WriteSettings.TextSize = new Size(0, 0);
            layoutControlItem_WriteSettings.TextVisible = false;
            layoutControlItem_WriteSettings.TrimClientAreaToControl = false;
            // 
            // layoutControlItem_ReadSettings
            // 
            layoutControlItem_ReadSettings.Control = button_ReadSettings;
            layoutControlItem_ReadSettings.Location = new Point(541, 598);
            layoutControlItem_ReadSettings.Name = "layoutControlItem_ReadSettings";
            layoutControlItem_ReadSettings.Padding = new DevExpress.XtraLayout.Utils.Padding(6, 2, 2, 2);
            layoutControlItem_ReadSettings.Size = new Size(147, 26);
            layoutControlItem_ReadSettings.TextSize = new Size(0, 0);
            layoutControlItem_ReadSettings.TextVisible = false;
            layoutControlItem_ReadSettings.TrimClientAreaToControl = false;
            // 
            // TkamConfigPanel
            // 
            AutoScaleMode = AutoScaleMode.Inherit;
            Controls.Add(layoutControl);
            Name = "TkamConfigPanel";
            Size = new Size(688, 624);
            Load += TkamConfigPanel_Load;
            ((ISupportInitialize)layoutControl).EndInit();
            layoutControl.ResumeLayout(false);
            ((ISupportInitialize)Root).EndInit();
            ((ISupportInitialize)layoutControlItem_Config).EndInit();
            ((ISupportInitialize)layoutControlItem_ReadSettings).EndInit();
            ((ISupportInitialize)layoutControlItem_WriteSettings).EndInit();
            ((ISupportInitialize)emptySpaceItem_NearButtons).EndInit();
            ResumeLayout(false);
        }
    }
}
