/*
 * A DevExpress WinForms panel that reads configuration parameters from a TKLS device into a nested
 * ComplexConfigControl and writes edited values back. Assigning Device resets and disables the
 * editor, passes the holder to the nested control, and starts a read. A successful read enables
 * editing. Which parameter codes are requested depends on the device firmware prefix and version
 * and on the peripherals given to the constructor. A write validates the editor, builds a
 * TklsParams from it, sends it, loads the returned parameters back into the editor, and then
 * refreshes a report.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using Devices;
using Devices.Tkls;
using NLog;
using USPConf.Controls.Tkls.Configuration;
using USPConf.Properties;

namespace USPConf.Controls.Tkls.ConfigurationTab
{
    internal class TklsConfigPanel : ControlBase, ITklsDeviceHolder, ITklsParamsHandler
    {
        #region Fields

        private DeviceHolder<ITklsDevice> deviceHolder;
        private readonly FirmwareVersion firmwareVersion;
        private readonly PeripheralsInfo peripheralsInfo;

        /// <summary>
        /// Requested first, and in full, for every device whose firmware prefix is not "LSWL" (13
        /// codes).
        /// </summary>
        private readonly TklsParamCode[] generalParamsCodes = new[]
        {
            TklsParamCode.SerialNumber, TklsParamCode.DeviceName, TklsParamCode.Language,
            TklsParamCode.ReportProgram, TklsParamCode.DisplayBackLightTimeInSec, TklsParamCode.TpuProgrammingTimeout,
            TklsParamCode.VCOLogging, TklsParamCode.DeviceMode, TklsParamCode.VCOCorrections,
            TklsParamCode.VCOReportCode, TklsParamCode.ResetTime,
            TklsParamCode.DurationSimulatingFlareActivation, TklsParamCode.DurationSimulatingFlareDeactivation
        };

        /// <summary>
        /// Requested only when the peripherals are not analog, in place of analogParamsCodes.
        /// </summary>
        private readonly TklsParamCode[] digitalParamsCodes = new[]
        {
            // Дискретные входы
            TklsParamCode.DigitalLogic, TklsParamCode.DigitalDelay, TklsParamCode.DigitalLogging
        };

        /// <summary>
        /// Requested only when peripheralsInfo.Bluetooth is set.
        /// </summary>
        private readonly TklsParamCode[] wirelessParamsCodes = new[]
        {
            TklsParamCode.BtPin, TklsParamCode.BtMacAddress, TklsParamCode.BtName
        };

        private readonly TklsParamCode[] analogParamsCodes = new[]
        {
            TklsParamCode.RecuperatorFeature, TklsParamCode.RecuperatorMethod
        };

        /// <summary>
        /// Requested only when peripheralsInfo.CAN is set.
        /// </summary>
        private readonly TklsParamCode[] canParamsCodes = new[]
        {
            TklsParamCode.SpeedModule1, TklsParamCode.SpeedModule2, TklsParamCode.SpeedModule3, TklsParamCode.SpeedModule4
        };

        /// <summary>
        /// The only list read for "LSWL" firmware; the general and peripheral lists are ignored in
        /// that case.
        /// </summary>
        private readonly TklsParamCode[] lswlParamsCodes = new[]
        {
            TklsParamCode.SerialNumber, TklsParamCode.DeviceName,
            TklsParamCode.DisplayBackLightTimeInSec, TklsParamCode.TpuProgrammingTimeout,
            TklsParamCode.VCOReportCode, TklsParamCode.ResetTime,
            TklsParamCode.BtMacAddress, TklsParamCode.BtName,
            TklsParamCode.VCOLogging, TklsParamCode.TypeOfDataExchangeAndTransmission
        };

        private readonly NLog.ILogger logger = AppServices.CreateLogger(ResourceKeys.TklsConfigKey);

        private IContainer components = null;
        private NoCustomizationLayoutControl layoutControl;
        private LayoutControlGroup Root;
        private SimpleButton button_WriteSettings;
        private SimpleButton button_ReadSettings;
        private LayoutControlItem layoutControlItem_ReadSettings;
        private LayoutControlItem layoutControlItem_WriteSettings;
        private EmptySpaceItem emptySpaceItem_NearButtons;
        private ComplexConfigControl complexConfigControl;
        private LayoutControlItem layoutControlItem_Config;

        #endregion

        #region c-tor

        /// <summary>
        /// Peripherals are applied to the editor before any device is known. Controls start
        /// disabled and stay that way until a read succeeds.
        /// </summary>
        public TklsConfigPanel(PeripheralsInfo peripheralsInfo, FirmwareVersion firmwareVersion)
        {
            if (peripheralsInfo == null)
                throw new ArgumentNullException(nameof(peripheralsInfo));

            if (firmwareVersion == null)
                throw new ArgumentNullException(nameof(firmwareVersion));

            this.InitializeComponent();
            this.firmwareVersion = firmwareVersion;
            this.peripheralsInfo = peripheralsInfo;
            this.complexConfigControl.ApplyPeripherals(this.peripheralsInfo, firmwareVersion);
            this.ControlsEnabled = false;
        }

        #endregion

        #region Properties

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DeviceHolder<ITklsDevice> Device
        {
            get
            {
                return this.deviceHolder;
            }

            set
            {
                // The order matters here: the editor is cleared and disabled before the new device
                // is bound, so values from a previous device never stay editable. The read is not
                // awaited, so the setter returns before it finishes. A null value makes the read
                // report the sensor as unavailable.
                this.deviceHolder = value;
                BindingHelper.SetDeviceWrapper(this.logger, this.deviceHolder);
                this.Reset();
                this.ControlsEnabled = false;
                this.complexConfigControl.Device = this.deviceHolder;
                this.ReadSettingsAsync();
            }
        }

        /// <summary>
        /// Only the editor and the Write button are toggled, so Read stays usable for retrying
        /// after a failed read. The getter reflects only the editor's state.
        /// </summary>
        public bool ControlsEnabled
        {
            get
            {
                return this.complexConfigControl.Enabled;
            }

            set
            {
                this.complexConfigControl.Enabled = value;
                this.button_WriteSettings.Enabled = value;
            }
        }

        #endregion

        #region Event handlers

        private void TklsConfigPanel_Load(object sender, EventArgs e)
        {
            OnXtraSizeChanged();
        }

        private async void button_ReadSettings_ClickAsync(object sender, EventArgs e)
        {
            await this.ReadSettingsAsync();
        }

        /// <summary>
        /// Nothing is sent unless every child control validates; otherwise only an error status is
        /// published.
        /// </summary>
        private async void button_WriteSettings_ClickAsync(object sender, EventArgs e)
        {
            var valid = this.complexConfigControl.ValidateChildren();
            if (valid)
                await this.WriteSettingsAsync();
            else
                this.PublishInfo(ControlMode.Error, Resources.StatusMessageIncorrectSensorSettings, null);
        }

        #endregion

        #region Overrides

        public override Size MinSize
        {
            get { return this.layoutControl.Root.MinSize; }
        }

        public override Size MaxSize
        {
            get { return new Size(this.layoutControl.Root.MaxSize.Width, 0); }
        }

        /// <summary>
        /// Forwards the visibility change to the nested control so that it can pass it on to its
        /// children.
        /// </summary>
        public override void OnParentVisibleChanged(bool visible)
        {
            base.OnParentVisibleChanged(visible);

            // Перемещаем обработку события в элемент управления, чтобы передать всем дочерним.
            this.complexConfigControl.OnParentVisibleChanged(visible);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
                this.components.Dispose();

            base.Dispose(disposing);
        }

        #endregion Overrides

        #region Methods

        /// <summary>
        /// Public entry point that lets callers outside the panel trigger the same read as the Read
        /// button.
        /// </summary>
        public async Task ReloadSettingsAsync()
        {
            await this.ReadSettingsAsync();
        }

        /// <summary>
        /// With no device, only an error status is published and no wait cursor or overlay is
        /// shown. A failed read leaves the editor's values and enabled state as they were.
        /// </summary>
        private async Task ReadSettingsAsync()
        {
            ITklsDevice device = this.deviceHolder?.Device;
            if (device == null)
            {
                this.PublishInfo(ControlMode.Error, Resources.StatusMessageSensorUnavailable, null);
                return;
            }

            await ControlDialogs.RunWithWaitCursorAsync(this, async () =>
            {
                this.PublishText(Resources.StatusMessageConfigReading);
                // The stored password is taken for the device once, before the overlay is
                // shown, and passed to the read.
                string paramsName = AppServices.PasswordStore.GetPassword(device);
                TklsParams prms;
                try
                {
                    this.logger.Info("Settings reading started");
                    // The overlay is disposed when the using block exits, including when
                    // GetParamsAsync throws.
                    using (ControlDialogs.ShowOverlay(this))
                    {
                        // ToList runs the lazy iterator once, reading the current device's
                        // firmware at that moment.
                        var paramsCodes = this.GetParamCodesToRead().ToList();
                        prms = await device.GetParamsAsync(paramsName, paramsCodes);
                        // Editing is enabled only after the device has answered.
                        this.ControlsEnabled = true;
                        this.logger.Info("Settings reading completed");
                    }
                }
                catch (Exception ex)
                {
                    this.logger.Error(ex, "Settings reading failed");
                    this.PublishError(ControlMode.Error, Resources.StatusMessageConfigReadingError, ex);
                    return;
                }

                // The panel may have been closed during the await, so the editor is not touched
                // afterwards.
                if (this.IsDisposing())
                    return;

                this.PublishText(Resources.StatusMessageConfigReadSuccessfully);
                // A null or empty result clears the editor instead of applying values.
                this.WriteParams(prms);
            });
        }

        /// <summary>
        /// Запись параметров в прибор.
        /// </summary>
        private async Task WriteSettingsAsync()
        {
            ITklsDevice device = this.deviceHolder?.Device;
            if (device == null)
            {
                this.PublishInfo(ControlMode.Error, Resources.StatusMessageSensorUnavailable, null);
                return;
            }

            await ControlDialogs.RunWithWaitCursorAsync(this, async () => await this.ApplyDeviceAsync(device));
        }

        /// <summary>
        /// Parameters are gathered from the editor and bound to the device before writing. The
        /// report refresh runs after the write call returns, whether or not it produced a result.
        /// Any exception from building or refreshing the report becomes a SaveFileStatusError
        /// status and is not rethrown.
        /// </summary>
        private async Task ApplyDeviceAsync(ITklsDevice device)
        {
            TklsParams parameters = this.GetTklsParams();
            parameters.SetDevice(device);
            string paramsName = AppServices.PasswordStore.GetPassword(device);
            await this.WriteAndLoadParamsAsync(device, parameters, paramsName);

            try
            {
                var reportFactory = new ReportFactory(device, parameters, this.logger);
                IRefreshable refreshable = reportFactory.GetRefreshable();
                refreshable.Refresh();
            }
            catch (Exception)
            {
                this.PublishInfo(ControlMode.Error, Resources.SaveFileStatusError, null);
            }
        }

        private async Task WriteAndLoadParamsAsync(ITklsDevice device, TklsParams parameters, string paramsName)
        {
            TklsParams result = await DeviceWriteExtensions.WriteParamsAsync(this, this.logger, device, parameters, paramsName,
                Resources.TklsRequestPasswordCaptionWriteSettings);
            // A null result leaves the editor unchanged. A returned result is stamped with the
            // panel's firmware version before being shown, just as GetTklsParams does for outgoing
            // parameters.
            if (result != null)
            {
                result.SetFirmwareVersion(this.firmwareVersion);
                this.WriteParams(result);
            }
        }

        private TklsParams GetTklsParams()
        {
            // The firmware version is set before the editor fills the object, so the editor's
            // LoadParameters receives an already versioned instance.
            var parameters = new TklsParams();
            parameters.SetFirmwareVersion(this.firmwareVersion);
            this.ReadParams(ref parameters);
            return parameters;
        }

        /// <summary>
        /// Получение списка параметров в зависимости от версии прошивки и наличия Bluetooth и аналоговых входов.
        /// </summary>
        private IEnumerable<TklsParamCode> GetParamCodesToRead()
        {
            // If the device or its holder is null, this comparison is false and the general path
            // is taken. For example, LSWL firmware 1.31 yields 9 codes, because VCOLogging is
            // skipped, while 1.32 yields all 10.
            if (this.deviceHolder?.Device?.FirmwareVersion.Prefix == "LSWL")
            {
                foreach (var code in this.lswlParamsCodes)
                {
                    if (code == TklsParamCode.VCOLogging && this.deviceHolder?.Device?.FirmwareVersion.Version < new Version(1, 32))
                        continue;

                    yield return code;
                }

                yield break;
            }

            // The non-LSWL count is 13, plus 3 with Bluetooth, plus 2 if analog or 3 if digital,
            // plus 4 with CAN. For example, Bluetooth, digital and no CAN gives 13+3+3 = 19.
            foreach (var code in this.generalParamsCodes)
                yield return code;

            if (this.peripheralsInfo.Bluetooth)
            {
                foreach (var code in wirelessParamsCodes)
                    yield return code;
            }

            // Analog and digital codes are mutually exclusive; exactly one of the two lists is
            // always appended.
            if (this.peripheralsInfo.IsAnalog)
            {
                foreach (var code in analogParamsCodes)
                    yield return code;
            }
            else
            {
                foreach (var code in digitalParamsCodes)
                    yield return code;
            }

            if (this.peripheralsInfo.CAN)
            {
                foreach (var code in canParamsCodes)
                    yield return code;
            }
        }

        public void Reset()
        {
            this.complexConfigControl.ResetSettings();
        }

        /// <summary>
        /// Copies the editor's current field values into p. Passing p by ref lets the editor fill
        /// the object that the caller prepared.
        /// </summary>
        public void ReadParams(ref TklsParams p)
        {
            this.complexConfigControl.LoadParameters(ref p);
        }

        /// <summary>
        /// Null and IsEmpty parameters are treated the same way: the editor is reset rather than
        /// partially filled.
        /// </summary>
        public void WriteParams(TklsParams p)
        {
            if (p != null && !p.IsEmpty)
                this.complexConfigControl.ApplyParameters(p);
            else
                this.complexConfigControl.ResetSettings();
        }

        /// <summary>
        /// Builds the layout: the editor fills the top 552 px of a 688x624 root. Below it, a
        /// spacer, then Write, then Read sit in one row, and both buttons' Click handlers are
        /// attached here. Every BeginInit and SuspendLayout call is paired with an EndInit and
        /// ResumeLayout at the end.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(TklsConfigPanel));
            this.layoutControl = new NoCustomizationLayoutControl();
            this.complexConfigControl = new ComplexConfigControl();
            this.button_WriteSettings = new SimpleButton();
            this.button_ReadSettings = new SimpleButton();
            this.Root = new LayoutControlGroup();
            this.layoutControlItem_ReadSettings = new LayoutControlItem();
            this.layoutControlItem_WriteSettings = new LayoutControlItem();
            this.emptySpaceItem_NearButtons = new EmptySpaceItem();
            this.layoutControlItem_Config = new LayoutControlItem();
            ((ISupportInitialize)this.layoutControl).BeginInit();
            this.layoutControl.SuspendLayout();
            ((ISupportInitialize)this.Root).BeginInit();
            ((ISupportInitialize)this.layoutControlItem_ReadSettings).BeginInit();
            ((ISupportInitialize)this.layoutControlItem_WriteSettings).BeginInit();
            ((ISupportInitialize)this.emptySpaceItem_NearButtons).BeginInit();
            ((ISupportInitialize)this.layoutControlItem_Config).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl
            // 
            this.layoutControl.Controls.Add(this.complexConfigControl);
            this.layoutControl.Controls.Add(this.button_WriteSettings);
            this.layoutControl.Controls.Add(this.button_ReadSettings);
            resources.ApplyResources(this.layoutControl, "layoutControl");
            this.layoutControl.Name = "layoutControl";
            this.layoutControl.OptionsView.UseDefaultDragAndDropRendering = false;
            this.layoutControl.Root = this.Root;
            // 
            // complexConfigControl
            // 
            resources.ApplyResources(this.complexConfigControl, "complexConfigControl");
            this.complexConfigControl.Name = "complexConfigControl";
            // 
            // button_WriteSettings
            // 
            this.button_WriteSettings.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.button_WriteSettings, "button_WriteSettings");
            this.button_WriteSettings.Name = "button_WriteSettings";
            this.button_WriteSettings.StyleController = this.layoutControl;
            this.button_WriteSettings.Click += new EventHandler(this.button_WriteSettings_ClickAsync);
            // 
            // button_ReadSettings
            // 
            this.button_ReadSettings.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.button_ReadSettings, "button_ReadSettings");
            this.button_ReadSettings.Name = "button_ReadSettings";
            this.button_ReadSettings.StyleController = this.layoutControl;
            this.button_ReadSettings.Click += new EventHandler(this.button_ReadSettings_ClickAsync);
            // 
            // Root
            // 
            this.Root.EnableIndentsWithoutBorders = DefaultBoolean.True;
            this.Root.GroupBordersVisible = false;
            this.Root.Items.AddRange(new BaseLayoutItem[]
            {
                this.layoutControlItem_ReadSettings,
                this.layoutControlItem_WriteSettings,
                this.emptySpaceItem_NearButtons,
                this.layoutControlItem_Config
            });
            this.Root.Name = "Root";
            this.Root.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.Root.Size = new Size(688, 624);
            this.Root.TextVisible = false;
            // 
            // layoutControlItem_ReadSettings
            // 
            this.layoutControlItem_ReadSettings.Control = this.button_ReadSettings;
            resources.ApplyResources(this.layoutControlItem_ReadSettings, "layoutControlItem_ReadSettings");
            this.layoutControlItem_ReadSettings.Location = new Point(552, 552);
            this.layoutControlItem_ReadSettings.Name = "layoutControlItem_ReadSettings";
            this.layoutControlItem_ReadSettings.Padding = new DevExpress.XtraLayout.Utils.Padding(6, 2, 2, 2);
            this.layoutControlItem_ReadSettings.Size = new Size(136, 72);
            this.layoutControlItem_ReadSettings.TextSize = new Size(0, 0);
            this.layoutControlItem_ReadSettings.TextVisible = false;
            this.layoutControlItem_ReadSettings.TrimClientAreaToControl = false;
            // 
            // layoutControlItem_WriteSettings
            // 
            this.layoutControlItem_WriteSettings.Control = this.button_WriteSettings;
            resources.ApplyResources(this.layoutControlItem_WriteSettings, "layoutControlItem_WriteSettings");
            this.layoutControlItem_WriteSettings.Location = new Point(414, 552);
            this.layoutControlItem_WriteSettings.Name = "layoutControlItem_WriteSettings";
            this.layoutControlItem_WriteSettings.Size = new Size(138, 72);
            this.layoutControlItem_WriteSettings.TextSize = new Size(0, 0);
            this.layoutControlItem_WriteSettings.TextVisible = false;
            this.layoutControlItem_WriteSettings.TrimClientAreaToControl = false;
            // 
            // emptySpaceItem_NearButtons
            // 
            this.emptySpaceItem_NearButtons.AllowHotTrack = false;
            this.emptySpaceItem_NearButtons.Location = new Point(0, 552);
            this.emptySpaceItem_NearButtons.MinSize = new Size(1, 1);
            this.emptySpaceItem_NearButtons.Name = "emptySpaceItem_NearButtons";
            this.emptySpaceItem_NearButtons.Size = new Size(414, 72);
            this.emptySpaceItem_NearButtons.SizeConstraintsType = SizeConstraintsType.Custom;
            this.emptySpaceItem_NearButtons.TextSize = new Size(0, 0);
            // 
            // layoutControlItem_Config
            // 
            this.layoutControlItem_Config.Control = this.complexConfigControl;
            this.layoutControlItem_Config.Location = new Point(0, 0);
            this.layoutControlItem_Config.MaxSize = new Size(0, 552);
            this.layoutControlItem_Config.MinSize = new Size(610, 7);
            this.layoutControlItem_Config.Name = "layoutControlItem_Config";
            this.layoutControlItem_Config.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 6);
            this.layoutControlItem_Config.Size = new Size(688, 552);
            this.layoutControlItem_Config.SizeConstraintsType = SizeConstraintsType.Custom;
            this.layoutControlItem_Config.TextSize = new Size(0, 0);
            this.layoutControlItem_Config.TextVisible = false;
            this.layoutControlItem_Config.TrimClientAreaToControl = false;
            // 
            // TklsConfigPanel
            // 
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.Controls.Add(this.layoutControl);
            this.Name = "TklsConfigPanel";
            resources.ApplyResources(this, "$this");
            this.Load += new EventHandler(this.TklsConfigPanel_Load);
            ((ISupportInitialize)this.layoutControl).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((ISupportInitialize)this.Root).EndInit();
            ((ISupportInitialize)this.layoutControlItem_ReadSettings).EndInit();
            ((ISupportInitialize)this.layoutControlItem_WriteSettings).EndInit();
            ((ISupportInitialize)this.emptySpaceItem_NearButtons).EndInit();
            ((ISupportInitialize)this.layoutControlItem_Config).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

    }
}
