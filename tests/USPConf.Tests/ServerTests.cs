/*
 * Drives the program's server sign-in, sensor-list and deferred-command controls on the UI thread,
 * reaching their private fields and event handlers through reflection. SignIn fills an AuthControl
 * and calls its connect handler directly. Tests that need a signed-in data loader without the
 * sign-in UI get one from SignedInLoader instead. The deferred-command tests start from
 * ClearStore, which removes the command file kept for SignedInLoader's host and port. Each of them
 * then either checks that the file is written again or reopens a control on the same loader,
 * showing that commands outlive the control that made them.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Devices;
using Devices.Tkls;
using Devices.Tkls.Internal;
using Devices.Tkls.Rs485;
using ServerProtocol.Structure;
using ServerProtocol.Structure.Version5;
using ServerProtocol.Universal;
using USPConf;
using USPConf.Controls;
using USPConf.Controls.Panels;
using USPConf.Controls.Tkls.Configuration.Internet;
using USPConf.Properties;
using Xunit;

/// <summary>
/// Sign in to the server stand-in (localhost, server.json), list and open its
/// sensors, and compose, send and track deferred commands.
/// </summary>
public class ServerTests
{
    [Fact]
    public void SignInListsServerSensorsAndOpensThemWiredOrByRadio()
    {
        Ui.Run(() =>
        {
            using (var form = new Form())
            {
                var session = new ServerConnectionSettingsControl();
                form.Controls.Add(session);
                form.Show();
                var auth = Field<AuthControl>(session, "authControl");

                SignIn(auth, "localhost", "demo", "demo123");

                // The wait covers two results of the sign-in: the control's data loader is set,
                // and the server is kept in the program settings with its user name and a
                // non-empty refresh token.
                Ui.WaitFor(() => session.DataLoader != null && AppServices.ProgramSettings.Servers.Any(s => s.addrServer == "localhost" && s.username == "demo" && !string.IsNullOrEmpty(s.refreshToken)),
                    "the signed-in server saved with its token");
                var serialNumbers = Field<LookUpEdit>(session, "lookUpEdit_DeviceSerialNumber");
                // Choosing a serial in the lookup opens the device: the session's device manager
                // then holds exactly one device, and its name and Internet connection type show it
                // came through the server.
                serialNumbers.EditValue = 10054321;
                var wired = ((IDeviceSession)session).DeviceManager.GetDevices(null).Single();
                Assert.Equal("TKLS-10054321", wired.Name);
                Assert.Equal(DeviceConnectionType.Internet, wired.ConnectionType);
                // A serial with no device behind it leaves the device manager empty instead of
                // keeping the previously opened device.
                serialNumbers.EditValue = 10054322;
                Assert.Empty(((IDeviceSession)session).DeviceManager.GetDevices(null));

                ((IDeviceSession)session).IsBusy = true;
                serialNumbers.EditValue = 12000002;
                Assert.Equal("TKLS-Air-12000002", ((IDeviceSession)session).DeviceManager.GetDevices(null).Single().Name);
            }
        });
    }

    /// <summary>
    /// A wrong password on the reachable host must give the authorization message, while an
    /// unreachable host gives the no-connection message; the assertion picks the expected text from
    /// the host.
    /// </summary>
    [Theory]
    [InlineData("localhost", "wrong")]
    [InlineData("server.example", "demo123")]
    public void SignInRefusedWithTheCodesMessage(string host, string password)
    {
        Ui.Run(() =>
        {
            using (var form = new Form())
            {
                var auth = new AuthControl();
                form.Controls.Add(auth);
                form.Show();
                string error = null;
                // The control reports failures through its Error event, and the wait below ends as
                // soon as a message has been stored.
                auth.Error += (s, e) => error = e.Message;

                SignIn(auth, host, "demo", password);

                Ui.WaitFor(() => error != null, "the sign-in error");
                Assert.Equal(host == "localhost" ? Resources.AuthControlAuthError : Resources.AuthControlNoConnection, error);
            }
        });
    }

    [Fact]
    public void EmptyPasswordFieldKeepsConnectDisabled()
    {
        Ui.Run(() =>
        {
            using (var form = new Form())
            {
                var auth = new AuthControl();
                form.Controls.Add(auth);
                form.Show();

                // No click is made: setting the properties alone leaves the connect button
                // disabled and puts the can't-be-empty error on the password box, which is read
                // through the control's error provider.
                auth.ServerAddress = "localhost";
                auth.Username = "demo";
                auth.Password = "";

                Assert.False(Field<SimpleButton>(auth, "button_Connect").Enabled);
                Assert.Equal(Resources.AuthControlCantBeEmpty, Field<DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider>(auth, "dxErrorProvider").GetError(Field<TextEdit>(auth, "textEdit_Password")));
            }
        });
    }

    [Fact]
    public void OfflineSignInListsBillableSerialsAndOpensTheHostsStore()
    {
        Ui.Run(() =>
        {
            // The store is deleted first, so File.Exists below can only pass if adding the command
            // wrote the file.
            var store = ClearStore();
            using var deferred = new DeferredConfigControl();
            deferred.DataLoader = SignedInLoader();

            // The lookup's data source holds value–display pairs; only the values are compared,
            // and Assert.Equal also checks their order.
            var serials = ((System.Collections.IEnumerable)Field<DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit>(deferred, "repositoryItemLookUpEdit_SerialNumber").DataSource)
                .Cast<ValueDisplayPair<int, string>>().Select(p => p.Value);
            // The serial that opened no device in the first test is not offered.
            Assert.Equal(new[] { 10054321, 12000002 }, serials);
            var storage = Field<IDeviceCommandStorage>(deferred, "_commandStorage");
            storage.AddCommand(10054321, 77);
            Assert.True(File.Exists(store));
        });
    }

    /// <summary>
    /// The sensor password loaded into the panel decides the server's reply: the first case expects
    /// the success text, the second expects the incorrect-password text, in both cases once the
    /// command has completed.
    /// </summary>
    [Theory]
    [InlineData("server12", "Ok")]
    [InlineData("wrongpwd", "IncorrectPassword")]
    public void DeferredCommandIsComposedSentTrackedKeptAndRemoved(string password, string reply)
    {
        Ui.Run(() =>
        {
            ClearStore();
            var loader = SignedInLoader();
            using var offline = new OfflineModeControl();
            var panel = Field<InternetConfigPanel>(offline, "internetConfigPanel");
            var deferred = Field<DeferredConfigControl>(offline, "deferredConfigControl");
            deferred.DataLoader = loader;

            panel.LoadParams(5, 19200, password, new TklsParams { AverageInterval = 7 });
            var bluetooth = Field<InternetBluetoothParametersControl>(Field<InternetComplexConfigControl>(panel, "internetComplexConfigControl"), "internetBluetoothParametersControl");
            Field<CheckEdit>(bluetooth, "useBluetoothPowerCheckEdit").Checked = true;
            Field<LookUpEdit>(bluetooth, "bluetoothLookUp").EditValue = true;
            // The panel's private make-command handler adds a row to the deferred list of the same
            // offline control; Single requires exactly one row.
            Call(panel, "simpleButton_MakeCommand_Click", null, EventArgs.Empty);
            var row = Field<SynchronizedBindingList<CommandInfo>>(deferred, "_commandsList").Single();
            // The request is unwrapped twice, from the universal request to the internal write
            // request, to reach the parameters that will be sent; a code counts only if it is
            // among the initialized ones.
            var sent = ((WriteConfigInternalRequest)((UniRequest)row.RequestInfo.Request).InternalRequest).Parameters;
            Assert.True(sent.GetInitializedParamCodes().Contains(TklsParamCode.BluetoothPower) && sent.BluetoothPower, "the ticked Bluetooth power is in the command");
            // The row is pointed at the wired sensor's serial before sending; SendAll must then
            // give it a non-negative QueryId.
            row.SerialNumber = 10054321;
            Call(deferred, "SendAll_Click", null, EventArgs.Empty);

            Assert.True(row.QueryId >= 0);
            // Each pass of the wait asks the server for the statuses again, under a longer limit
            // of 60, until the row's extended status is Completed.
            Ui.WaitFor(() =>
            {
                Call(deferred, "CheckCommandsStatus_Click", null, EventArgs.Empty);
                return row.ExtStatus == CommandInfo.ExtCommandStatus.Completed;
            }, "the command completed", 60);
            Assert.Equal(reply == "Ok" ? Resources.CommandResultOk : Resources.CommandResultIncorrectPassword, ResponseText(deferred, 0));

            // A second control on the same loader reads its commands from the store, so finding
            // the same QueryId shows that the sent command was kept.
            using var reopened = new DeferredConfigControl();
            reopened.DataLoader = loader;
            Assert.Equal(row.QueryId, Field<SynchronizedBindingList<CommandInfo>>(reopened, "_commandsList").Single().QueryId);
            // The remove handler works on the focused row, so row 0 is focused first; afterwards
            // both the list and the stored commands for the serial are empty.
            Field<GridView>(reopened, "gridView").FocusedRowHandle = 0;
            Call(reopened, "gridColumn_Remove_ButtonClick", null, null);
            Assert.Empty(Field<SynchronizedBindingList<CommandInfo>>(reopened, "_commandsList"));
            Assert.Empty(Field<IDeviceCommandStorage>(reopened, "_commandStorage").GetCommands(10054321));
        });
    }

    [Fact]
    public void EmptySensorPasswordMakesNoCommand()
    {
        Ui.Run(() =>
        {
            using var form = new Form();
            var offline = new OfflineModeControl { Dock = DockStyle.Fill };
            form.Controls.Add(offline);
            form.Show();
            var panel = Field<InternetConfigPanel>(offline, "internetConfigPanel");
            var deferred = Field<DeferredConfigControl>(offline, "deferredConfigControl");

            panel.LoadParams(5, 19200, "server12", new TklsParams { AverageInterval = 7 });
            // The password is deleted from the keyboard, as the editor's text box receives it.
            var password = Field<TextEdit>(panel, "textEdit_Password").MaskBox;
            // Each assignment drops the last character, so the loop stops once the text is empty.
            while (password.TextLength > 0)
                password.Text = password.Text.Substring(0, password.TextLength - 1);
            // With the password empty, neither the click nor a direct BuildCommand produces a
            // command, and the deferred list stays empty.
            Call(panel, "simpleButton_MakeCommand_Click", null, EventArgs.Empty);

            Assert.Null(panel.BuildCommand());
            Assert.Empty(Field<SynchronizedBindingList<CommandInfo>>(deferred, "_commandsList"));
        });
    }

    /// <summary>
    /// Sets the three fields through the control's properties and then calls the private connect
    /// handler directly, so the handler runs whether or not the button is enabled.
    /// </summary>
    private static void SignIn(AuthControl auth, string host, string username, string password)
    {
        auth.ServerAddress = host;
        auth.Username = username;
        auth.Password = password;
        Call(auth, "Button_Connect_Click", null, EventArgs.Empty);
    }

    private static IDataLoader SignedInLoader()
    {
        // The loader targets a version 5 server on port 2231 of the test host, the same host and
        // port that name the store file in ClearStore.
        var loader = AppServices.DataLoaderCreator.Create(new ServerV5 { Address = new NetServerAddress("localhost", 2231) },
            UserCredentialsCreator.CreateUserCredentials(false, "demo", "demo123", false), 30000);
        // Authorization is asserted here, so every caller starts from a signed-in session.
        Assert.Equal(ServerErrorCode.Success, loader.Authorization());
        return loader;
    }

    /// <summary>The command store of the stand-in server's host starts empty.</summary>
    private static string ClearStore()
    {
        // File.Delete does nothing when the file is absent, as long as its folder exists.
        var store = Path.Combine(AppServices.DataDirectory, "CommandsTkls", "localhost@2231.json");
        File.Delete(store);
        return store;
    }

    private static string ResponseText(DeferredConfigControl deferred, int rowHandle)
    {
        // Reads the Response column's value for the given row handle through the grid view and
        // casts it to string.
        return (string)Field<GridView>(deferred, "gridView").GetRowCellValue(rowHandle, Field<GridColumn>(deferred, "gridColumn_Response"));
    }

    private static T Field<T>(object owner, string name)
    {
        // Walks up the base types because GetField with NonPublic does not return private fields
        // declared on a base class; the first type that declares the name wins.
        for (var type = owner.GetType(); type != null; type = type.BaseType)
        {
            var field = type.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);
            if (field != null)
            {
                return (T)field.GetValue(owner);
            }
        }
        throw new MissingFieldException(owner.GetType().Name, name);
    }

    private static void Call(object owner, string name, params object[] args)
    {
        // Only the runtime type is searched, by name alone, so the method must be a non-public
        // instance method whose name is not overloaded; args go to Invoke unchanged.
        owner.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(owner, args);
    }
}
