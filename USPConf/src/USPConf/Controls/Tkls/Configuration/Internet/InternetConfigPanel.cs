/*
 * Collects a sensor password, address and speed, plus the parameter set held by the nested complex
 * config control, and turns them into a write-configuration command string, or fills the same
 * fields back in from a sensor response. The three properties are two-way bound to their editors
 * in the constructor, and PropertyChanged carries setter changes back to the controls. Load, the
 * Clear button and ApplyResponse all go through ResetClick to restore defaults. The Make Command
 * button only validates the nested control and raises StatusChanged; BuildCommand then does its
 * own empty-input checks and returns null when they fail.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DevExpress.XtraLayout;
using Devices.Internet;
using Devices.Tkls;
using Devices.Tkls.Internal;
using Devices.Tkls.Rs485;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraLayout.Utils;
using USPConf.Helpers;
using USPConf.Properties;
using Binding = System.Windows.Forms.Binding;

namespace USPConf.Controls.Tkls.Configuration.Internet
{
    /// <summary>
    /// Представляет панель конфигурации датчика
    /// </summary>
    internal partial class InternetConfigPanel : ControlBase, INotifyPropertyChanged
    {
        private string _password;
        private byte _address;
        private int _speed;

        /// <summary>
        /// Both size limits come from the layout root, so a host sizes the panel by the layout's
        /// own constraints.
        /// </summary>
        public override Size MinSize
        {
            get { return layoutControl.Root.MinSize; }
        }

        public override Size MaxSize
        {
            get { return layoutControl.Root.MaxSize; }
        }

        /// <summary>
        /// Пароль
        /// </summary>
        public string Password
        {
            get { return _password; }
            set
            {
                // Returning early on an unchanged value keeps the binding, which listens to
                // PropertyChanged, from re-raising the event for text it has just pushed.
                if (value == _password) return;
                _password = value;

                OnPropertyChanged();
                // Revalidating on every change makes the empty-password error icon appear or clear
                // while the user types.
                ValidateChildren();
            }
        }

        /// <summary>
        /// Адрес
        /// </summary>
        public byte Address
        {
            get { return _address; }
            set
            {
                // Unlike Password, this setter does not revalidate, because only the password
                // editor has a Validating handler.
                if (value == _address) return;
                _address = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Скорость
        /// </summary>
        public int Speed
        {
            get { return _speed; }
            set
            {
                if (value == _speed) return;
                _speed = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Возникает при изменении свойства
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Возникает при успешной проверке введённых параметров
        /// </summary>
        public event EventHandler StatusChanged;

        /// <summary>
        /// Shared by every BuildCommand call, where it combines the speed and the addressed request
        /// into the command string.
        /// </summary>
        private readonly CommandBuilder _commandBuilder = new CommandBuilder(false);

        private readonly TklsParamsValidator _paramsValidator = new TklsParamsValidator();

        public InternetConfigPanel()
        {
            InitializeComponent();

            // The error icons are redrawn when the skin changes, so they keep matching the current
            // look.
            LookAndFeel.StyleChanged += LookAndFeelOnStyleChanged;

            // OnPropertyChanged mode writes each edit to the property straight away rather than on
            // validation, and the property's own PropertyChanged event pushes code-side
            // assignments back into the editor.
            textEdit_Password.DataBindings.Add("Text", this, nameof(Password),
                false, DataSourceUpdateMode.OnPropertyChanged);
            spinEdit_Address.DataBindings.Add("Value", this, nameof(Address),
                false, DataSourceUpdateMode.OnPropertyChanged);
            lookUpEdit_Speed.DataBindings.Add("EditValue", this, nameof(Speed),
                false, DataSourceUpdateMode.OnPropertyChanged);

            SettingsFormHelper.HideSpinButton(spinEdit_Address);
            SettingsFormHelper.SetSpinToMaxValue(spinEdit_Address);
            SettingsFormHelper.LoadLookUp(lookUpEdit_Speed);
        }

        private void InternetConfigPanel_Load(object sender, EventArgs e)
        {
            // Starting from the reset state means the empty password is flagged as soon as the
            // panel is shown.
            ResetClick();
        }

        private void LookAndFeelOnStyleChanged(object sender, EventArgs e)
        {
            dxErrorProvider_Root.RefreshControls();
        }

        /// <summary>
        /// Возвращает команду записи конфигурации
        /// </summary>
        /// <returns></returns>
        public string BuildCommand()
        {
            var password = Password;
            var address = Address;
            var speed = Speed;

            // UpdateParams fills this freshly created object by ref from the nested control's
            // current editor values.
            var registarDto = new TklsParams();
            internetComplexConfigControl.UpdateParams(ref registarDto);

            // The password is checked before the parameters, so with both empty only the password
            // message is shown; callers must handle the null result.
            if (string.IsNullOrEmpty(password))
            {
                PublishInfo(ControlMode.Configuration, Resources.StatusMessageEmptySensorPasswordError, null);

                return null;
            }

            if (registarDto.IsEmpty)
            {
                PublishInfo(ControlMode.Configuration, Resources.StatusMessageEmptySensorSettingsError, null);

                return null;
            }

            var internalRequest = new WriteConfigInternalRequest(password, registarDto);

            var uniRequest = new UniRequest(address)
            {
                InternalRequest = internalRequest
            };

           var result = _commandBuilder.GetCommand(speed, uniRequest);

           return result;
        }

        /// <summary>
        /// Применяет параметры к имеющейся конфигурации
        /// </summary>
        /// <param name="address"></param>
        /// <param name="speed"></param>
        /// <param name="password"></param>
        /// <param name="tklsParams"></param>
        public void LoadParams(byte address, int speed, string password, TklsParams tklsParams)
        {
            // Only the parameter set is null-checked; the address, speed and password are assigned
            // as given, and the Password setter revalidates.
            if (tklsParams == null)
                throw new ArgumentNullException(nameof(tklsParams));

            
            Address = address;
            Speed = speed;
            Password = password;

            internetComplexConfigControl.LoadParams(tklsParams);
        }

        /// <summary>
        /// Применяет ответ датчика к имеющейся конфигурации
        /// </summary>
        /// <param name="address"></param>
        /// <param name="speed"></param>
        /// <param name="password"></param>
        /// <param name="responseData"></param>
        public void ApplyResponse(byte address, int speed, string password, byte[] responseData)
        {
            if (responseData == null)
                throw new ArgumentNullException(nameof(responseData));
            
            // Resetting first means that if parsing fails or returns empty parameters, the nested
            // control holds defaults rather than stale values from an earlier load.
            ResetClick();

            Address = address;
            Speed = speed;
            
            Password = password;

            TklsParams tklsParams;
            try
            {
                // Any parse exception is reported as a configuration-writing error, and the method
                // returns without loading parameters.
                tklsParams = _paramsValidator.ParseParams(responseData);
            }
            catch (Exception exception)
            {
                PublishError(ControlMode.Configuration, Resources.StatusMessageConfigWritingError, exception);
                return;
            }

            // An empty parsed parameter set is reported as a wrong-password condition, not as a
            // parse failure.
            if (tklsParams.IsEmpty)
            {
                PublishInfo(ControlMode.Configuration, Resources.MainFormErrorCaption, Resources.StatusMessageIncorrectPasswordError);
                return;
            }

            internetComplexConfigControl.LoadParams(tklsParams);
            PublishText(Resources.StatusMessageConfigWrittenSuccessfully);
        }

        private void simpleButton_MakeCommand_Click(object sender, EventArgs e)
        {
            // Only the nested parameter editors are validated here; the password is checked
            // separately in BuildCommand.
            var valid = internetComplexConfigControl.ValidateChildren();

            if (!valid)
            {
                PublishInfo(ControlMode.Configuration, Resources.StatusMessageIncorrectSensorSettings, null);
                return;
            }

            OnStatusChanged();
        }

        private void simpleButton_Clear_Click(object sender, EventArgs e)
        {
            ResetClick();
        }

        private void ResetClick()
        {
            // For example, after a reset the password is empty, the address is 1 and the speed is
            // 19200, and through the bindings the editors show these values.
            Password = string.Empty;

            Address = 1;
            Speed = 19200; 

            internetComplexConfigControl.ResetParams();
            
            // This runs after the defaults are set, so the now-empty password gets its error icon
            // at once.
            ValidateChildren();
        }

        public override bool ValidateChildren()
        {
            // Errors are cleared before the pass so that icons from an earlier pass don't linger;
            // the base call raises Validating only on enabled children.
            dxErrorProvider_Root.ClearErrors();

            var valid = base.ValidateChildren(ValidationConstraints.Enabled);

            return valid;
        }

        /// <summary>
        /// Валидация
        /// </summary>
        private void control_Validating(object sender, CancelEventArgs e)
        {
            var control = sender as BaseEdit;

            // A non-string EditValue yields null and is treated as empty.
            var text = control?.EditValue as string;

            if (control == null || control.Enabled == false)
                return;

            if (string.IsNullOrEmpty(text))
            {
                dxErrorProvider_Root.SetError(control, Resources.AuthControlCantBeEmpty, ErrorType.Critical);
                // Setting Cancel makes ValidateChildren return false; with AutoValidate set to
                // EnableAllowFocusChange, focus can still leave the editor.
                e.Cancel = true;
            }
        }

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // CallerMemberName supplies the setter's property name, which the bindings match
            // against the names given in the constructor.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        protected virtual void OnStatusChanged()
        {
            StatusChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
