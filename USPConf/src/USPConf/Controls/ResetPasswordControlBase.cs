/*
 * Reads a reset hash from the sensor and shows it as hexadecimal, then parses the user's
 * hexadecimal reset code and sends it to the sensor. Each click takes the device from
 * ResettableDevice and reports "sensor unavailable" when there is none. Otherwise the sensor call
 * runs under a wait cursor and an overlay, and start, completion and failure are logged through
 * the injected logger. A successful reset first removes the device's saved password, then clears
 * the code box and raises PasswordChanged. Controls are touched after an await only while the page
 * is not being disposed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using Devices;
using Devices.Tkls.Internal;
using NLog;
using USPConf.Properties;

namespace USPConf.Controls
{
    /// <summary>
    /// Password reset page: the sensor gives out a hash code, the user gets a reset code for it and
    /// enters it; the sensor resets its password when it accepts the code and rejects a wrong one.
    /// </summary>
    internal abstract class ResetPasswordControlBase : ControlBase
    {
        /// <summary>
        /// Логгер страницы; наследники привязывают к нему текущий датчик.
        /// </summary>
        protected readonly ILogger XtraUserControlBinding;

        private IContainer components = null;
        private NoCustomizationLayoutControl layoutControl;
        private LayoutControlGroup Root;
        private LabelControl label_Info;
        private TextEdit textEdit_Hash;
        private SimpleButton button_GetHash;
        private TextEdit textEdit_Code;
        private SimpleButton button_Reset;
        private LayoutControlItem layoutControlItem_Info;
        private LayoutControlItem layoutControlItem_Hash;
        private LayoutControlItem layoutControlItem_GetHash;
        private LayoutControlItem layoutControlItem_Code;
        private LayoutControlItem layoutControlItem_Reset;
        private EmptySpaceItem emptySpaceItem_Bottom;

        /// <summary>
        /// Raised after the sensor accepted the reset code.
        /// </summary>
        public event EventHandler PasswordChanged;

        /// <summary>
        /// A null logger throws ArgumentNullException before any child control is created.
        /// </summary>
        protected ResetPasswordControlBase(ILogger logger)
        {
            XtraUserControlBinding = logger ?? throw new ArgumentNullException(nameof(logger));
            InitializeComponent();
        }

        /// <summary>
        /// Null when no sensor is attached or it cannot reset its password.
        /// </summary>
        protected abstract IResettablePasswordDevice ResettableDevice { get; }

        public override Size MinSize => layoutControl.Root.MinSize;

        /// <summary>
        /// Height equals the minimum height, so the reported height range is a single value.
        /// </summary>
        public override Size MaxSize => new Size(0, MinSize.Height);

        /// <summary>
        /// Reports the size limits once the page is loaded.
        /// </summary>
        private void ResetPasswordControlBase_Load(object sender, EventArgs e)
        {
            OnXtraSizeChanged();
        }

        /// <summary>
        /// Failures of the sensor call are caught and reported inside GetHashAsync, not here.
        /// </summary>
        private async void button_GetHash_ClickAsync(object sender, EventArgs e)
        {
            await GetHashAsync();
        }

        private async void button_Reset_ClickAsync(object sender, EventArgs e)
        {
            await ResetPasswordAsync();
        }

        private async Task GetHashAsync()
        {
            // The device is read once into a local, so the null check and the later call use the
            // same instance even if the property changes during the await.
            IResettablePasswordDevice device = ResettableDevice;
            if (device == null)
            {
                PublishInfo(ControlMode.Error, Resources.StatusMessageSensorUnavailable, null);
                return;
            }

            await ControlDialogs.RunWithWaitCursorAsync(this, async () =>
            {
                PublishText(Resources.StatusMessageHashGetting);
                byte[] hash;
                try
                {
                    XtraUserControlBinding.Info("Reset hash reading started");
                    // The overlay covers only the sensor call and is removed even when the call
                    // throws.
                    using (ControlDialogs.ShowOverlay(this))
                    {
                        hash = await device.GetHashToResetPasswordAsync();
                    }
                    XtraUserControlBinding.Info("Reset hash reading completed");
                }
                catch (Exception ex)
                {
                    XtraUserControlBinding.Error(ex, "Reset hash reading failed");
                    // On failure the hash box keeps whatever it showed before.
                    PublishError(ControlMode.Error, Resources.StatusMessageHashGettingError, ex);
                    return;
                }

                // The page may have been closed while the sensor answered; its controls are then
                // left alone.
                if (IsDisposing())
                    return;

                // For example, bytes 0x1A and 0x02 are shown as "1A 02".
                textEdit_Hash.Text = ToHex(hash);
                PublishText(Resources.StatusMessageHashGotSuccessfully);
            });
        }

        /// <summary>
        /// The code is entered as hexadecimal bytes; spaces, dashes and colons between them are
        /// allowed. Malformed input is refused before the sensor is asked.
        /// </summary>
        private async Task ResetPasswordAsync()
        {
            IResettablePasswordDevice device = ResettableDevice;
            if (device == null)
            {
                PublishInfo(ControlMode.Error, Resources.StatusMessageSensorUnavailable, null);
                return;
            }

            // Parsing happens before the sensor is asked, so a malformed code costs no device
            // call.
            byte[] code = ParseHex(textEdit_Code.Text);
            if (code == null)
            {
                PublishInfo(ControlMode.Error, Resources.StatusMessageResetPasswordFormatError, "Код сброса вводится шестнадцатеричными байтами, например 1A 2B 3C.");
                return;
            }

            await ControlDialogs.RunWithWaitCursorAsync(this, async () =>
            {
                PublishText(Resources.StatusMessageResettingPassword);
                InternalResult result;
                try
                {
                    XtraUserControlBinding.Info("Password resetting started");
                    using (ControlDialogs.ShowOverlay(this))
                    {
                        result = await device.ResetPasswordAsync(code);
                    }
                }
                catch (Exception ex)
                {
                    XtraUserControlBinding.Error(ex, "Password resetting failed");
                    PublishError(ControlMode.Error, Resources.StatusMessageResetPasswordError, ex);
                    return;
                }

                // Both Successfully and Complete count as acceptance. IncorrectPassword gets its
                // own detail text, and any other result shows only the generic error.
                if (result != InternalResult.Successfully && result != InternalResult.Complete)
                {
                    XtraUserControlBinding.Warn("Password resetting failed: " + result);
                    string detail = result == InternalResult.IncorrectPassword ? "Датчик не принял код сброса: код неверен." : null;
                    PublishInfo(ControlMode.Error, Resources.StatusMessageResetPasswordError, detail);
                    return;
                }

                XtraUserControlBinding.Info("Password resetting completed");
                // The stored password no longer opens the sensor.
                if (device is IDevice storedDevice)
                    AppServices.PasswordStore.RemoveSavedDevicePassword(storedDevice);

                // The saved password is removed before this check, so closing the page mid-reset
                // still drops it.
                if (IsDisposing())
                    return;

                textEdit_Code.Text = string.Empty;
                PublishText(Resources.StatusMessageResetPasswordSuccessfully);
                // Raised only after the sensor accepted the code and the page is still alive.
                PasswordChanged?.Invoke(this, EventArgs.Empty);
            });
        }

        /// <summary>
        /// A null hash becomes an empty string instead of throwing.
        /// </summary>
        private static string ToHex(byte[] bytes)
        {
            if (bytes == null)
                return string.Empty;

            return string.Join(" ", bytes.Select(b => b.ToString("X2")));
        }

        /// <summary>
        /// Returns null for empty input, a non-hex character or an odd number of digits.
        /// </summary>
        private static byte[] ParseHex(string text)
        {
            // Only spaces, dashes and colons are removed, so "1A-2b:3C" becomes "1A2b3C" and
            // yields 0x1A, 0x2B, 0x3C. "1A 2" leaves three digits and returns null. A tab or any
            // other separator fails the hex check.
            string digits = new string((text ?? string.Empty).Where(c => c != ' ' && c != '-' && c != ':').ToArray());
            if (digits.Length == 0 || digits.Length % 2 != 0 || !digits.All(Uri.IsHexDigit))
                return null;

            // The checks above ensure every two-character chunk is valid hex, so Convert.ToByte
            // cannot fail here.
            var bytes = new byte[digits.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
                bytes[i] = Convert.ToByte(digits.Substring(i * 2, 2), 16);

            return bytes;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the rows from top to bottom: the wrapped info text, the hash box beside its
        /// button, the code box beside its button, and an empty item that takes the remaining
        /// height.
        /// </summary>
        private void InitializeComponent()
        {
            layoutControl = new NoCustomizationLayoutControl();
            label_Info = new LabelControl();
            textEdit_Hash = new TextEdit();
            button_GetHash = new SimpleButton();
            textEdit_Code = new TextEdit();
            button_Reset = new SimpleButton();
            Root = new LayoutControlGroup();
            layoutControlItem_Info = new LayoutControlItem();
            layoutControlItem_Hash = new LayoutControlItem();
            layoutControlItem_GetHash = new LayoutControlItem();
            layoutControlItem_Code = new LayoutControlItem();
            layoutControlItem_Reset = new LayoutControlItem();
            emptySpaceItem_Bottom = new EmptySpaceItem();
            ((ISupportInitialize)layoutControl).BeginInit();
            layoutControl.SuspendLayout();
            ((ISupportInitialize)Root).BeginInit();
            ((ISupportInitialize)layoutControlItem_Info).BeginInit();
            ((ISupportInitialize)layoutControlItem_Hash).BeginInit();
            ((ISupportInitialize)layoutControlItem_GetHash).BeginInit();
            ((ISupportInitialize)layoutControlItem_Code).BeginInit();
            ((ISupportInitialize)layoutControlItem_Reset).BeginInit();
            ((ISupportInitialize)emptySpaceItem_Bottom).BeginInit();
            SuspendLayout();
            // 
            // layoutControl
            // 
            layoutControl.Controls.Add(label_Info);
            layoutControl.Controls.Add(textEdit_Hash);
            layoutControl.Controls.Add(button_GetHash);
            layoutControl.Controls.Add(textEdit_Code);
            layoutControl.Controls.Add(button_Reset);
            layoutControl.Dock = DockStyle.Fill;
            layoutControl.Location = new Point(0, 0);
            layoutControl.Name = "layoutControl";
            layoutControl.OptionsView.UseDefaultDragAndDropRendering = false;
            layoutControl.Root = Root;
            layoutControl.Size = new Size(600, 200);
            layoutControl.TabIndex = 0;
            // 
            // label_Info
            // 
            label_Info.Appearance.Options.UseTextOptions = true;
            label_Info.Appearance.TextOptions.WordWrap = WordWrap.Wrap;
            label_Info.AutoSizeMode = LabelAutoSizeMode.Vertical;
            label_Info.Name = "label_Info";
            label_Info.StyleController = layoutControl;
            label_Info.Text = "Получите хэш-код датчика и передайте его производителю. Введите полученный код сброса и нажмите «Сбросить пароль».";
            // 
            // textEdit_Hash
            // 
            textEdit_Hash.Name = "textEdit_Hash";
            textEdit_Hash.StyleController = layoutControl;
            textEdit_Hash.TabIndex = 1;
            // 
            // button_GetHash
            // 
            button_GetHash.AutoWidthInLayoutControl = true;
            button_GetHash.Name = "button_GetHash";
            button_GetHash.StyleController = layoutControl;
            button_GetHash.TabIndex = 2;
            button_GetHash.Text = "Получить хэш-код";
            button_GetHash.Click += button_GetHash_ClickAsync;
            // 
            // textEdit_Code
            // 
            textEdit_Code.Name = "textEdit_Code";
            textEdit_Code.StyleController = layoutControl;
            textEdit_Code.TabIndex = 3;
            // 
            // button_Reset
            // 
            button_Reset.AutoWidthInLayoutControl = true;
            button_Reset.Name = "button_Reset";
            button_Reset.StyleController = layoutControl;
            button_Reset.TabIndex = 4;
            button_Reset.Text = "Сбросить пароль";
            button_Reset.Click += button_Reset_ClickAsync;
            // 
            // Root
            // 
            Root.EnableIndentsWithoutBorders = DefaultBoolean.True;
            Root.GroupBordersVisible = false;
            Root.Items.AddRange(new BaseLayoutItem[]
            {
                layoutControlItem_Info,
                layoutControlItem_Hash,
                layoutControlItem_GetHash,
                layoutControlItem_Code,
                layoutControlItem_Reset,
                emptySpaceItem_Bottom
            });
            Root.Name = "Root";
            Root.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            Root.Size = new Size(600, 200);
            Root.TextVisible = false;
            // 
            // layoutControlItem_Info
            // 
            layoutControlItem_Info.Control = label_Info;
            layoutControlItem_Info.Location = new Point(0, 0);
            layoutControlItem_Info.Name = "layoutControlItem_Info";
            layoutControlItem_Info.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 10);
            layoutControlItem_Info.Size = new Size(600, 44);
            layoutControlItem_Info.TextSize = new Size(0, 0);
            layoutControlItem_Info.TextVisible = false;
            // 
            // layoutControlItem_Hash
            // 
            layoutControlItem_Hash.Control = textEdit_Hash;
            layoutControlItem_Hash.Location = new Point(0, 44);
            layoutControlItem_Hash.Name = "layoutControlItem_Hash";
            layoutControlItem_Hash.Size = new Size(450, 28);
            layoutControlItem_Hash.Text = "Хэш-код датчика";
            // 
            // layoutControlItem_GetHash
            // 
            layoutControlItem_GetHash.Control = button_GetHash;
            layoutControlItem_GetHash.Location = new Point(450, 44);
            layoutControlItem_GetHash.Name = "layoutControlItem_GetHash";
            layoutControlItem_GetHash.Size = new Size(150, 28);
            layoutControlItem_GetHash.TextSize = new Size(0, 0);
            layoutControlItem_GetHash.TextVisible = false;
            // 
            // layoutControlItem_Code
            // 
            layoutControlItem_Code.Control = textEdit_Code;
            layoutControlItem_Code.Location = new Point(0, 72);
            layoutControlItem_Code.Name = "layoutControlItem_Code";
            layoutControlItem_Code.Size = new Size(450, 28);
            layoutControlItem_Code.Text = Resources.TklsResetPasswordNewValue;
            // 
            // layoutControlItem_Reset
            // 
            layoutControlItem_Reset.Control = button_Reset;
            layoutControlItem_Reset.Location = new Point(450, 72);
            layoutControlItem_Reset.Name = "layoutControlItem_Reset";
            layoutControlItem_Reset.Size = new Size(150, 28);
            layoutControlItem_Reset.TextSize = new Size(0, 0);
            layoutControlItem_Reset.TextVisible = false;
            // 
            // emptySpaceItem_Bottom
            // 
            emptySpaceItem_Bottom.AllowHotTrack = false;
            emptySpaceItem_Bottom.Location = new Point(0, 100);
            emptySpaceItem_Bottom.MinSize = new Size(1, 1);
            emptySpaceItem_Bottom.Name = "emptySpaceItem_Bottom";
            emptySpaceItem_Bottom.Size = new Size(600, 100);
            emptySpaceItem_Bottom.SizeConstraintsType = SizeConstraintsType.Custom;
            emptySpaceItem_Bottom.TextSize = new Size(0, 0);
            // 
            // ResetPasswordControlBase
            // 
            AutoScaleMode = AutoScaleMode.Inherit;
            Controls.Add(layoutControl);
            Name = "ResetPasswordControlBase";
            Size = new Size(600, 200);
            Load += ResetPasswordControlBase_Load;
            ((ISupportInitialize)layoutControl).EndInit();
            layoutControl.ResumeLayout(false);
            ((ISupportInitialize)Root).EndInit();
            ((ISupportInitialize)layoutControlItem_Info).EndInit();
            ((ISupportInitialize)layoutControlItem_Hash).EndInit();
            ((ISupportInitialize)layoutControlItem_GetHash).EndInit();
            ((ISupportInitialize)layoutControlItem_Code).EndInit();
            ((ISupportInitialize)layoutControlItem_Reset).EndInit();
            ((ISupportInitialize)emptySpaceItem_Bottom).EndInit();
            ResumeLayout(false);
        }
    }
}
