/*
 * Login panel that collects a server address and either Windows or name-and-password credentials,
 * authenticates through an IDataLoader from the application's data loader creator, and keeps saved
 * servers with their refresh tokens in the program settings. The bindable properties are two-way
 * bound to the editors; each setter clears the credentials that depend on it and re-runs
 * validation, which decides whether Connect is enabled. Connect runs the authorization on a worker
 * task, so the helpers and event raisers it reaches marshal back to the UI thread with Invoke.
 * Choosing a saved server fills in the username and restores its refresh token, which lets empty
 * fields pass validation. Success raises Authenticated and swaps Connect for Disconnect; failure
 * raises Error.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using ServerProtocol;
using ServerProtocol.Structure.Version5;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using USPConf.Properties;
using ServerProtocol.Structure;
using ServerProtocol.Universal.DataLoaders;
using ServerProtocol.Universal;

namespace USPConf.Controls.Panels
{
    /// <summary>
    /// Класс, содержащий функционал, необходимый для проведения аутентификации на сервере
    /// </summary>
    /// <remarks>Позволяет запросить аутентификационные данные и выполнить проверку на сервере (к примеру, проверить правильность введенного пароля<br/>
    /// Для получения сведений об успешной аутентификации/ошибке необходимо ожидать события <see cref="Authenticated"/> и <see cref="Error"/> соответственно.</remarks>
    public class AuthControl : ResisableXtraUserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Taken from AppServices once in the constructor; connect uses it to build a new loader
        /// for every attempt.
        /// </summary>
        private readonly IDataLoaderCreator _dataLoaderCreator;
        private string _serverAddress;
        private bool _winAuth;
        private string _username;
        private string _password;
        /// <summary>
        /// Token that stands in for a typed password: set after a successful login or by picking a
        /// saved server. Any change of address or username clears it, and while it is non-empty the
        /// empty-field check in textEdit_Validating is skipped.
        /// </summary>
        private string _refreshToken;

        /// <summary>
        /// Saved server entries. The combo box items are added in the same order, so item index i
        /// must match Servers[i]; display text and removal both rely on this.
        /// </summary>
        private readonly List<Server> Servers;

        private System.ComponentModel.IContainer components = null;
        private NoCustomizationLayoutControl layoutControl;
        private LayoutControlGroup Root;
        private CheckEdit checkEdit_WinAuth;
        private TextEdit textEdit_Password;
        private TextEdit textEdit_Username;
        private LayoutControlItem layoutControlItem_ServerAddress;
        private LayoutControlItem layoutControlItem_Username;
        private LayoutControlItem layoutControlItem_Password;
        private LayoutControlItem layoutControlItem_WinAuth;
        private SimpleButton button_Disconnect;
        private SimpleButton button_Connect;
        private LayoutControlItem layoutControlItem_Connect;
        private LayoutControlItem layoutControlItem_Disconnect;
        private LayoutControlGroup layoutControlGroup_Settings;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider dxErrorProvider;
        /// <summary>
        /// Despite its name this is a combo box: its items are the saved server addresses and its
        /// edit value is bound to ServerAddress.
        /// </summary>
        private ComboBoxEdit textEdit_ServerAddress;

        /// <summary>
        /// Max height equals the layout's minimum height, so the panel cannot grow vertically.
        /// </summary>
        public override Size MinSize => layoutControl.Root.MinSize;
        public override Size MaxSize => new Size(0, MinSize.Height);

        #region DataBindable members

        /// <summary>
        /// Адрес сервера, к которому осуществляется подключение
        /// </summary>
        /// <remarks>Может указываться как IP, так и устанавливаемое доменное имя сервера</remarks>
        public string ServerAddress
        {
            get => _serverAddress;
            // A new address invalidates everything tied to the old one: the token, username and
            // password are all cleared before the change is announced and Connect is re-validated.
            set
            {
                if (_serverAddress == value)
                    return;

                _serverAddress = value;
                // Assigning Username = null below would clear the token too, but only when
                // Username actually changes, so it is cleared here directly.
                _refreshToken = null;
                Username = null;
                Password = null;
                OnPropertyChanged();
                RefreshConnectButton();
            }
        }

        /// <summary>
        /// Флаг, определяющий, выполнять ли аутентификацию с использованием данных пользователя учетной записи Windows
        /// </summary>
        /// <remarks>
        /// <para>true - выполняется аутентификация компьютера в домене</para>
        /// <para>false - выполняется аутентификация с использованием <see cref="Username"/> и <see cref="Password"/></para>
        /// </remarks>
        public bool WinAuth
        {
            get => _winAuth;
            set
            {
                if (_winAuth == value)
                    return;

                _winAuth = value;
                // Disabling these layout items disables their editors, which textEdit_Validating
                // then skips, so Windows mode can validate with both fields empty.
                layoutControlItem_Username.Enabled = !_winAuth;
                layoutControlItem_Password.Enabled = !_winAuth;
                if (_winAuth)
                {
                    Username = null;
                    Password = null;
                }

                OnPropertyChanged();
                RefreshConnectButton();
            }
        }

        /// <summary>
        /// Имя учетной записи, использующейся для подключения к серверу
        /// </summary>
        public string Username
        {
            get => _username;
            set
            {
                if (_username == value)
                    return;

                _username = value;
                // A different account cannot reuse the previous account's token or password.
                // Callers that need a token for the new user must assign it after this setter, as
                // _serverList_SelectedIndexChanged does.
                _refreshToken = null;
                Password = null;

                OnPropertyChanged();
                RefreshConnectButton();
            }
        }

        /// <summary>
        /// Пароль учетной записи, использующейся для подключения к серверу
        /// </summary>
        public string Password
        {
            get => _password;
            set
            {
                if (_password == value)
                    return;

                _password = value;
                OnPropertyChanged();
                RefreshConnectButton();
            }
        }

        #endregion

        #region Events
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Возникает в момент начала аутентификации на сервере
        /// </summary>
        public event EventHandler AuthenticationStarted;

        /// <summary>
        /// Возникает при возникновении ошибки при подключении до полной остановки процедуры аутентификации
        /// </summary>
        public event EventHandler<ErrorEventArgs> Error;

        /// <summary>
        /// Возникает в случае успешного подключения к серверу
        /// </summary>
        public event EventHandler<AuthenticatedEventArgs> Authenticated;

        /// <summary>
        /// Возникает когда кнопка Disconnect нажата.
        /// </summary>
        public event EventHandler Disconnected;
        #endregion

        /// <summary>
        /// Bindings use OnPropertyChanged update mode, so every keystroke reaches the property
        /// setters and re-evaluates the Connect button right away.
        /// </summary>
        public AuthControl()
        {
            _dataLoaderCreator = AppServices.DataLoaderCreator;

            InitializeComponent();

            textEdit_ServerAddress.Validating += textEdit_Validating;
            textEdit_ServerAddress.DataBindings.Add("EditValue", this, nameof(ServerAddress), false, DataSourceUpdateMode.OnPropertyChanged);
            // One Enter-key handler is shared by all three text editors, despite its name.
            textEdit_ServerAddress.KeyDown += TextEdit_Password_KeyDown;

            textEdit_Username.DataBindings.Add("EditValue", this, nameof(Username), false, DataSourceUpdateMode.OnPropertyChanged);
            textEdit_Username.KeyDown += TextEdit_Password_KeyDown;
            textEdit_Username.Validating += textEdit_Validating;

            textEdit_Password.Validating += textEdit_Validating;
            textEdit_Password.DataBindings.Add("EditValue", this, nameof(Password), false, DataSourceUpdateMode.OnPropertyChanged);
            textEdit_Password.KeyDown += TextEdit_Password_KeyDown;

            StyleChanged += ResisableXtraUserControl_StyleChanged;
            LookAndFeel.StyleChanged += ResisableXtraUserControl_StyleChanged;

            checkEdit_WinAuth.DataBindings.Add("Checked", this, nameof(WinAuth), false, DataSourceUpdateMode.OnPropertyChanged);

            // Items are filled from this list only in the Load handler, once the control's handle
            // exists.
            Servers = AppServices.ProgramSettings.Servers;
        }

        private void AuthForm_Load(object sender, EventArgs e)
        {
            RefreshConnectButton();
            Servers.ForEach(a => textEdit_ServerAddress.Properties.Items.Add(a.addrServer));
        }

        private void ResisableXtraUserControl_StyleChanged(object sender, EventArgs e)
        {
            dxErrorProvider.RefreshControls();
        }

        /// <summary>
        /// Blocks an empty value in an enabled editor unless a refresh token is present. Cancelling
        /// marks the editor with a critical error; because AutoValidate is EnableAllowFocusChange,
        /// focus can still leave the editor.
        /// </summary>
        private void textEdit_Validating(object sender, CancelEventArgs e)
        {
            if (!(sender is BaseEdit controlEdit)) return;

            if (!controlEdit.Enabled)
                return;

            var value = controlEdit.EditValue as string;
            if (!string.IsNullOrEmpty(value))
                return;

            if (!string.IsNullOrEmpty(_refreshToken))
                return;

            dxErrorProvider.SetError(controlEdit, Resources.AuthControlCantBeEmpty, ErrorType.Critical);
            e.Cancel = true;
        }

        private void TextEdit_Password_KeyDown(object sender, KeyEventArgs e)
        {
            var keyCode = e.KeyCode;

            if (keyCode == Keys.Enter)
            {
                e.Handled = true;
                // Suppressing the key press stops the Enter character from also reaching the
                // editor.
                e.SuppressKeyPress = true;

                if (!button_Connect.Enabled)
                    return;

                Button_Connect_Click(null, new EventArgs());
            }
        }

        private void RefreshConnectButton()
        {
            button_Connect.Enabled = CheckValid();
        }

        /// <summary>
        /// Errors are cleared first so that only editors failing this pass stay marked.
        /// ValidateChildren raises Validating on each child editor and returns false if any handler
        /// cancels.
        /// </summary>
        protected virtual bool CheckValid()
        {
            dxErrorProvider.ClearErrors();

            return ValidateChildren();
        }

        private void Button_Connect_Click(object sender, EventArgs e)
        {
            connect();
        }

        /// <summary>
        /// Listeners hear Disconnected before the layout flips back to show Connect and re-enable
        /// the settings.
        /// </summary>
        private void DisconnectButton_Click(object sender, EventArgs e)
        {
            OnDisconnected();
            SetControlsEnabled(true);
        }

        /// <summary>
        /// Метод, осуществляющий собственно подключение
        /// </summary>
        private async void connect()
        {
            OnAuthenticationStarted();
            try
            {
                // Turns a null password into an empty string before the credentials are built.
                Password = string.IsNullOrEmpty(Password) ? "" : Password;

                var serverAddress = GetServerAddress();
                var userCredentials = GetUserCredentials();

                var server = new ServerV5() { Address = serverAddress };
                IDataLoader dataLoader = _dataLoaderCreator.Create(server, userCredentials, 30000);

                await System.Threading.Tasks.Task.Factory.StartNew(() =>
                {
                    sendAuth(dataLoader);
                });

                if (dataLoader is DataLoaderV5 dataLoaderV5)
                    if (dataLoaderV5._accessTokenRepository is AccessTokenRepository obtainAccessToken)
                    {
                        // The token is requested with the loader's own credentials and stored both
                        // on the loader and in _refreshToken, so the saved entry matches the
                        // current session.
                        dataLoaderV5.RefreshToken = obtainAccessToken.GetRefreshToken(dataLoaderV5._userCredentials, dataLoader);

                        _refreshToken = dataLoaderV5.RefreshToken;

                        if (!string.IsNullOrEmpty(_refreshToken))
                        {
                            // Entries are keyed on the pair of address and username, so the same
                            // server can be saved once per account.
                            int index = AppServices.ProgramSettings.Servers.FindIndex(_ => _.addrServer == _serverAddress && _.username == _username);
                            // A replaced entry keeps its combo item's address instance, since selection
                            // compares addresses by reference.
                            var serv = new Server(index >= 0 ? Servers[index].addrServer : _serverAddress, "2231", _username, _refreshToken);
                            if (index >= 0)
                            {
                                Servers[index] = serv;
                            }
                            else
                            {
                                Servers.Add(serv);
                                textEdit_ServerAddress.Properties.Items.Add(_serverAddress);
                            }
                            // Assigned back even when the list was changed in place, so the
                            // settings object receives the updated list through its setter.
                            AppServices.ProgramSettings.Servers = Servers;
                        }
                    }
            }
            catch (Exception ex)
            {
                OnError(ex.Message);
                // On failure the saved entry for this address and user is removed from the list
                // and from the combo items at the same index, which relies on the two staying in
                // the same order.
                int index = AppServices.ProgramSettings.Servers.FindIndex(_ => _.addrServer == _serverAddress && _.username == _username);
                if (index >= 0)
                {
                    Servers.RemoveAt(index);
                    textEdit_ServerAddress.Properties.Items.RemoveAt(index);
                    AppServices.ProgramSettings.Servers = Servers;
                }
                _refreshToken = null;
            }
        }

        private ServerProtocol.Structure.IServerAddress GetServerAddress()
        {
            return new NetServerAddress(ServerAddress, 2231);
        }

        private ServerProtocol.Structure.IUserCredentials GetUserCredentials()
        {
            return UserCredentialsCreator.CreateUserCredentials(WinAuth, Username, Password, false);
        }

        /// <summary>
        /// Disables the whole layout, including the settings, Connect and Disconnect, while an
        /// authorization is running; it may be called from the worker task, so it re-enters itself
        /// on the UI thread.
        /// </summary>
        private void setServerEnabled(bool enabled)
        {
            if (InvokeRequired)
            {
                Invoke(new Action(() => setServerEnabled(enabled)));
                return;
            }

            layoutControl.Enabled = enabled;
        }

        /// <summary>
        /// Запрашивает загрузчик данных на аутентификацию на сервере.
        /// </summary>
        /// <param name="loader">Загрузчик данных, подключенный к серверу</param>
        private void sendAuth(IDataLoader loader)
        {
            try
            {
                setServerEnabled(false);

                // A stored token is passed on so the loader can authorize without the password;
                // with no token the loader keeps the credentials it was created with.
                if (loader is DataLoaderV5 dataLoaderV5 && !string.IsNullOrEmpty(_refreshToken))
                    dataLoaderV5.RefreshToken = _refreshToken;

                ServerErrorCode errorCode;
                try
                {
                    errorCode = loader.Authorization();
                }
                catch (System.Net.WebException)
                {
                    OnError("Время сессии истекло, пожалуйста выполните повторную аунтефикацию");
                    return;
                }
                catch (Exception ex)
                {
                    OnError(ex.Message);
                    return;
                }

                if (errorCode == ServerErrorCode.Success)
                {
                    // Called before OnAuthenticated, so the panel already shows Disconnect when
                    // listeners react to the loader.
                    SetControlsEnabled(false);
                    OnAuthenticated(loader);
                    return;
                }

                // Error codes without a localized text fall back to the enum name.
                var message = errorCode.ToString();
                if (errorCode == ServerErrorCode.AuthenticationError)
                    message = Resources.AuthControlAuthError;
                if (errorCode == ServerErrorCode.NoConnection)
                    message = Resources.AuthControlNoConnection;

                OnError(message);
            }
            catch (Exception ex)
            {
                OnError(ex.Message);
            }
            finally
            {
                setServerEnabled(true);
            }
        }

        /// <summary>
        /// True shows Connect, hides Disconnect and unlocks the settings; false does the reverse.
        /// BeginUpdate and EndUpdate apply the three changes as one relayout.
        /// </summary>
        private void SetControlsEnabled(bool enabled)
        {
            if (InvokeRequired)
            {
                Invoke(new Action(() => SetControlsEnabled(enabled)));
                return;
            }

            try
            {
                layoutControl.BeginUpdate();
                layoutControlItem_Connect.Visibility = enabled ? LayoutVisibility.Always : LayoutVisibility.Never;
                layoutControlItem_Disconnect.Visibility = !enabled ? LayoutVisibility.Always : LayoutVisibility.Never;
                layoutControlGroup_Settings.Enabled = enabled;
            }
            finally
            {
                layoutControl.EndUpdate();
            }
        }

        /// <summary>
        /// Вызывает событие <see cref="PropertyChanged"/>
        /// </summary>
        /// <param name="propertyName">Имя свойства, изменившего своё значение</param>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Вызывает событие <see cref="AuthenticationStarted"/>
        /// </summary>
        protected virtual void OnAuthenticationStarted()
        {
            if (InvokeRequired)
            {
                Invoke(new Action(OnAuthenticationStarted));
                return;
            }

            AuthenticationStarted?.Invoke(this, EventArgs.Empty);
        }

        protected virtual void OnError(string message)
        {
            if (InvokeRequired)
            {
                Invoke(new Action(() => OnError(message)));
                return;
            }

            Error?.Invoke(this, new ErrorEventArgs(message));
        }

        protected virtual void OnAuthenticated(IDataLoader dataLoader)
        {
            if (InvokeRequired)
            {
                Invoke(new Action(() => OnAuthenticated(dataLoader)));
                return;
            }

            // The password is cleared even if a handler throws, so it does not stay in the editor
            // after a login. Setting it to null from here also re-runs Connect validation.
            try
            {
                Authenticated?.Invoke(this, new AuthenticatedEventArgs(dataLoader));
            }
            finally
            {
                Password = null;
            }
        }

        protected virtual void OnDisconnected()
        {
            Disconnected?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Selecting a saved entry restores its session. The address goes straight into the field,
        /// since the ServerAddress setter would wipe credentials. Username is set next, and its
        /// setter clears the token and password, so the token and the masked placeholder must be
        /// assigned after it. Example: picking an entry for user "admin" sets Username, the token
        /// is cleared and then restored, and Password shows the mask, so validation passes and
        /// Connect gets focus.
        /// </summary>
        private void _serverList_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                var serverCombo = sender as ComboBoxEdit;
                // The cast makes this a reference comparison: only the exact string instance
                // stored in an entry, as placed in the combo items, matches, not typed text that
                // merely reads the same.
                Server Value = Servers.Find(x => (serverCombo.EditValue == (object)x.addrServer));
                if (Value == null)
                    return;

                _serverAddress = Value.addrServer;
                Username = Value.username;
                _refreshToken = Value.refreshToken;
                Password = "********";
                textEdit_Username.Refresh();
                textEdit_Password.Refresh();
                button_Connect.Focus();
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Shows each item as address:username, looking up the entry by item index; a lookup
        /// failure leaves the plain address.
        /// </summary>
        private void _serverList_CustomItemDisplayText(object sender, CustomItemDisplayTextEventArgs e)
        {
            try
            {
                e.DisplayText = e.DisplayText + ":" + Servers[e.Index].username;
            }
            catch
            {

            }
        }
        /// <summary>
        /// Opening the list clears the address, and through the setter the username, password and
        /// token, so the next pick starts from an empty state.
        /// </summary>
        private void _serverList_QueryPopUp(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ServerAddress = "";
        }

        /// <summary>
        /// The designer container holds the error provider, so it is disposed here together with
        /// the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: the settings group stacks address, username, password and the WinAuth
        /// check, with Connect and Disconnect below it, where Disconnect starts hidden. It also
        /// wires the button, combo and Load handlers and ties the error provider to this control.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AuthControl));
            this.layoutControl = new NoCustomizationLayoutControl();
            this.button_Disconnect = new SimpleButton();
            this.button_Connect = new SimpleButton();
            this.checkEdit_WinAuth = new CheckEdit();
            this.textEdit_Password = new TextEdit();
            this.textEdit_Username = new TextEdit();
            this.textEdit_ServerAddress = new ComboBoxEdit();
            this.Root = new LayoutControlGroup();
            this.layoutControlItem_Disconnect = new LayoutControlItem();
            this.layoutControlGroup_Settings = new LayoutControlGroup();
            this.layoutControlItem_WinAuth = new LayoutControlItem();
            this.layoutControlItem_Password = new LayoutControlItem();
            this.layoutControlItem_ServerAddress = new LayoutControlItem();
            this.layoutControlItem_Username = new LayoutControlItem();
            this.layoutControlItem_Connect = new LayoutControlItem();
            this.dxErrorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            ((ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            ((ISupportInitialize)(this.checkEdit_WinAuth.Properties)).BeginInit();
            ((ISupportInitialize)(this.textEdit_Password.Properties)).BeginInit();
            ((ISupportInitialize)(this.textEdit_Username.Properties)).BeginInit();
            ((ISupportInitialize)(this.textEdit_ServerAddress.Properties)).BeginInit();
            ((ISupportInitialize)(this.Root)).BeginInit();
            ((ISupportInitialize)(this.layoutControlItem_Disconnect)).BeginInit();
            ((ISupportInitialize)(this.layoutControlGroup_Settings)).BeginInit();
            ((ISupportInitialize)(this.layoutControlItem_WinAuth)).BeginInit();
            ((ISupportInitialize)(this.layoutControlItem_Password)).BeginInit();
            ((ISupportInitialize)(this.layoutControlItem_ServerAddress)).BeginInit();
            ((ISupportInitialize)(this.layoutControlItem_Username)).BeginInit();
            ((ISupportInitialize)(this.layoutControlItem_Connect)).BeginInit();
            ((ISupportInitialize)(this.dxErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl
            // 
            this.layoutControl.Controls.Add(this.button_Disconnect);
            this.layoutControl.Controls.Add(this.button_Connect);
            this.layoutControl.Controls.Add(this.checkEdit_WinAuth);
            this.layoutControl.Controls.Add(this.textEdit_Password);
            this.layoutControl.Controls.Add(this.textEdit_Username);
            this.layoutControl.Controls.Add(this.textEdit_ServerAddress);
            resources.ApplyResources(this.layoutControl, "layoutControl");
            this.layoutControl.Name = "layoutControl";
            this.layoutControl.Root = this.Root;
            // 
            // button_Disconnect
            // 
            resources.ApplyResources(this.button_Disconnect, "button_Disconnect");
            this.button_Disconnect.Name = "button_Disconnect";
            this.button_Disconnect.StyleController = this.layoutControl;
            this.button_Disconnect.Click += new System.EventHandler(this.DisconnectButton_Click);
            // 
            // button_Connect
            // 
            resources.ApplyResources(this.button_Connect, "button_Connect");
            this.button_Connect.Name = "button_Connect";
            this.button_Connect.StyleController = this.layoutControl;
            this.button_Connect.Click += new System.EventHandler(this.Button_Connect_Click);
            // 
            // checkEdit_WinAuth
            // 
            resources.ApplyResources(this.checkEdit_WinAuth, "checkEdit_WinAuth");
            this.checkEdit_WinAuth.Name = "checkEdit_WinAuth";
            this.checkEdit_WinAuth.Properties.Caption = resources.GetString("checkEdit_WinAuth.Properties.Caption");
            this.checkEdit_WinAuth.StyleController = this.layoutControl;
            // 
            // textEdit_Password
            // 
            resources.ApplyResources(this.textEdit_Password, "textEdit_Password");
            this.textEdit_Password.Name = "textEdit_Password";
            this.textEdit_Password.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.textEdit_Password.Properties.NullValuePrompt = resources.GetString("textEdit_Password.Properties.NullValuePrompt");
            this.textEdit_Password.Properties.PasswordChar = '*';
            this.textEdit_Password.Properties.UseSystemPasswordChar = true;
            this.textEdit_Password.StyleController = this.layoutControl;
            // 
            // textEdit_Username
            // 
            resources.ApplyResources(this.textEdit_Username, "textEdit_Username");
            this.textEdit_Username.Name = "textEdit_Username";
            this.textEdit_Username.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.textEdit_Username.Properties.NullValuePrompt = resources.GetString("textEdit_Username.Properties.NullValuePrompt");
            this.textEdit_Username.StyleController = this.layoutControl;
            // 
            // textEdit_ServerAddress
            // 
            resources.ApplyResources(this.textEdit_ServerAddress, "textEdit_ServerAddress");
            this.textEdit_ServerAddress.Name = "textEdit_ServerAddress";
            this.textEdit_ServerAddress.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.textEdit_ServerAddress.Properties.AutoComplete = false;
            this.textEdit_ServerAddress.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(((ButtonPredefines)(resources.GetObject("textEdit_ServerAddress.Properties.Buttons"))))});
            this.textEdit_ServerAddress.Properties.NullValuePrompt = resources.GetString("textEdit_ServerAddress.Properties.NullValuePrompt");
            this.textEdit_ServerAddress.Properties.CustomItemDisplayText += new CustomItemDisplayTextEventHandler(this._serverList_CustomItemDisplayText);
            this.textEdit_ServerAddress.StyleController = this.layoutControl;
            this.textEdit_ServerAddress.SelectedIndexChanged += new System.EventHandler(this._serverList_SelectedIndexChanged);
            this.textEdit_ServerAddress.QueryPopUp += new System.ComponentModel.CancelEventHandler(this._serverList_QueryPopUp);
            // 
            // Root
            // 
            this.Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.Root.GroupBordersVisible = false;
            this.Root.Items.AddRange(new BaseLayoutItem[] {
            this.layoutControlItem_Disconnect,
            this.layoutControlGroup_Settings,
            this.layoutControlItem_Connect});
            this.Root.Name = "Root";
            this.Root.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.Root.Size = new System.Drawing.Size(267, 169);
            this.Root.TextVisible = false;
            // 
            // layoutControlItem_Disconnect
            // 
            this.layoutControlItem_Disconnect.Control = this.button_Disconnect;
            resources.ApplyResources(this.layoutControlItem_Disconnect, "layoutControlItem_Disconnect");
            this.layoutControlItem_Disconnect.Location = new System.Drawing.Point(0, 102);
            this.layoutControlItem_Disconnect.Name = "layoutControlItem_Disconnect";
            this.layoutControlItem_Disconnect.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 6, 2);
            this.layoutControlItem_Disconnect.Size = new System.Drawing.Size(132, 67);
            this.layoutControlItem_Disconnect.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem_Disconnect.TextVisible = false;
            this.layoutControlItem_Disconnect.Visibility = LayoutVisibility.Never;
            // 
            // layoutControlGroup_Settings
            // 
            this.layoutControlGroup_Settings.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            this.layoutControlGroup_Settings.GroupBordersVisible = false;
            this.layoutControlGroup_Settings.Items.AddRange(new BaseLayoutItem[] {
            this.layoutControlItem_WinAuth,
            this.layoutControlItem_Password,
            this.layoutControlItem_ServerAddress,
            this.layoutControlItem_Username});
            this.layoutControlGroup_Settings.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup_Settings.Name = "layoutControlGroup_Settings";
            this.layoutControlGroup_Settings.Size = new System.Drawing.Size(267, 102);
            this.layoutControlGroup_Settings.Tag = "";
            resources.ApplyResources(this.layoutControlGroup_Settings, "layoutControlGroup_Settings");
            // 
            // layoutControlItem_WinAuth
            // 
            this.layoutControlItem_WinAuth.Control = this.checkEdit_WinAuth;
            this.layoutControlItem_WinAuth.Location = new System.Drawing.Point(0, 78);
            this.layoutControlItem_WinAuth.Name = "layoutControlItem_WinAuth";
            this.layoutControlItem_WinAuth.Size = new System.Drawing.Size(267, 24);
            resources.ApplyResources(this.layoutControlItem_WinAuth, "layoutControlItem_WinAuth");
            this.layoutControlItem_WinAuth.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem_WinAuth.TextVisible = false;
            // 
            // layoutControlItem_Password
            // 
            this.layoutControlItem_Password.Control = this.textEdit_Password;
            this.layoutControlItem_Password.Location = new System.Drawing.Point(0, 52);
            this.layoutControlItem_Password.Name = "layoutControlItem_Password";
            this.layoutControlItem_Password.Size = new System.Drawing.Size(267, 26);
            resources.ApplyResources(this.layoutControlItem_Password, "layoutControlItem_Password");
            this.layoutControlItem_Password.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem_Password.TextVisible = false;
            // 
            // layoutControlItem_ServerAddress
            // 
            this.layoutControlItem_ServerAddress.Control = this.textEdit_ServerAddress;
            this.layoutControlItem_ServerAddress.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem_ServerAddress.Name = "layoutControlItem_ServerAddress";
            this.layoutControlItem_ServerAddress.Size = new System.Drawing.Size(267, 26);
            this.layoutControlItem_ServerAddress.TextAlignMode = TextAlignModeItem.AutoSize;
            this.layoutControlItem_ServerAddress.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem_ServerAddress.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem_ServerAddress.TextToControlDistance = 0;
            this.layoutControlItem_ServerAddress.TextVisible = false;
            // 
            // layoutControlItem_Username
            // 
            this.layoutControlItem_Username.Control = this.textEdit_Username;
            this.layoutControlItem_Username.Location = new System.Drawing.Point(0, 26);
            this.layoutControlItem_Username.Name = "layoutControlItem_Username";
            this.layoutControlItem_Username.Size = new System.Drawing.Size(267, 26);
            resources.ApplyResources(this.layoutControlItem_Username, "layoutControlItem_Username");
            this.layoutControlItem_Username.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem_Username.TextVisible = false;
            // 
            // layoutControlItem_Connect
            // 
            this.layoutControlItem_Connect.Control = this.button_Connect;
            resources.ApplyResources(this.layoutControlItem_Connect, "layoutControlItem_Connect");
            this.layoutControlItem_Connect.Location = new System.Drawing.Point(132, 102);
            this.layoutControlItem_Connect.Name = "layoutControlItem_Connect";
            this.layoutControlItem_Connect.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 6, 2);
            this.layoutControlItem_Connect.Size = new System.Drawing.Size(135, 67);
            this.layoutControlItem_Connect.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem_Connect.TextVisible = false;
            // 
            // dxErrorProvider
            // 
            this.dxErrorProvider.ContainerControl = this;
            // 
            // AuthControl
            // 
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.Controls.Add(this.layoutControl);
            resources.ApplyResources(this, "$this");
            this.Name = "AuthControl";
            this.Load += new System.EventHandler(this.AuthForm_Load);
            ((ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((ISupportInitialize)(this.checkEdit_WinAuth.Properties)).EndInit();
            ((ISupportInitialize)(this.textEdit_Password.Properties)).EndInit();
            ((ISupportInitialize)(this.textEdit_Username.Properties)).EndInit();
            ((ISupportInitialize)(this.textEdit_ServerAddress.Properties)).EndInit();
            ((ISupportInitialize)(this.Root)).EndInit();
            ((ISupportInitialize)(this.layoutControlItem_Disconnect)).EndInit();
            ((ISupportInitialize)(this.layoutControlGroup_Settings)).EndInit();
            ((ISupportInitialize)(this.layoutControlItem_WinAuth)).EndInit();
            ((ISupportInitialize)(this.layoutControlItem_Password)).EndInit();
            ((ISupportInitialize)(this.layoutControlItem_ServerAddress)).EndInit();
            ((ISupportInitialize)(this.layoutControlItem_Username)).EndInit();
            ((ISupportInitialize)(this.layoutControlItem_Connect)).EndInit();
            ((ISupportInitialize)(this.dxErrorProvider)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
