/*
 * Manages a grid of deferred RS485 configuration commands for devices reached through a server
 * connection. Logging in through the auth panel supplies an IDataLoader. Assigning it builds a
 * command store for that host and user, loads the billing-allowed serial numbers into the serial
 * lookup, and replaces the grid rows with the server-side state of every stored command. New
 * commands arrive as "S485=" strings through AddCommand, and rows with a negative QueryId count as
 * unsent. Send-all submits those rows and records the returned query ids, which are then polled
 * every 10 seconds or on demand. Hex payloads are parsed into request objects so parameters and
 * replies can be handed out through the DisplayCommand and DisplayResponse events.
 */
using Devices.Tkls;
using Devices.Tkls.Internal;
using Devices.Tkls.Rs485;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Extensions;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout.Utils;
using NLog;
using ServerProtocol;
using ServerProtocol.Structure;
using ServerProtocol.Universal;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using USPConf.Controls.Panels;
using USPConf.Helpers;
using USPConf.Properties;
using ErrorEventArgs = USPConf.Controls.Panels.ErrorEventArgs;

namespace USPConf.Controls
{
    partial class DeferredConfigControl : ResisableXtraUserControl
    {
        /// <summary>
        /// Overlay shown while authentication runs; disposed when the auth panel reports an error
        /// or success.
        /// </summary>
        private ControlDialogs.OverlaySplash _loadingIndicatorService;
        private readonly NLog.ILogger _logger = AppServices.CreateLogger(ResourceKeys.TklsDeferredKey);
        /// <summary>
        /// Polling timer; its interval and Tick handler are set in the Load handler, and the
        /// DataLoader setter enables it only while a loader is assigned.
        /// </summary>
        private readonly System.Windows.Forms.Timer _refreshTimer = new System.Windows.Forms.Timer();
        /// <summary>
        /// Guards CheckCommandsState: Monitor.TryEnter makes a pass that finds the lock held by
        /// another thread return at once instead of waiting.
        /// </summary>
        private readonly object _refreshLock = new object();
        /// <summary>
        /// Serial numbers last offered in the serial-number lookup; empty until a data loader is
        /// assigned.
        /// </summary>
        private int[] _serialNumbers = { };
        private readonly RepositoryItem       _nullRepositoryItem     = new RepositoryItem { AllowFocused = false };
        /// <summary>
        /// Starts as a null-object store so code that reads it before any login needs no null
        /// check; replaced on every DataLoader change.
        /// </summary>
        private IDeviceCommandStorage _commandStorage = new NullDeviceCommandStorage();
        /// <summary>
        /// Grid data source, built with the SynchronizationContext that is current when the control
        /// is constructed.
        /// </summary>
        private readonly SynchronizedBindingList<CommandInfo> _commandsList = new SynchronizedBindingList<CommandInfo>(new BindingList<CommandInfo>(), SynchronizationContext.Current);

        /// <summary>
        /// Parses an outgoing command of the form "S485=length:responseLength:timeout:speed:hex"
        /// with a non-empty hex payload; only speed and data are read later. The match is not
        /// anchored, so the pattern may sit anywhere in the string.
        /// </summary>
        private readonly Regex _cmdParseRegex = new Regex(@"S485=(?<length>\d+):(?<responseLength>\d+):(?<timeout>\d+):(?<speed>\d+):(?<data>[0-9a-fA-F]+);?", RegexOptions.IgnoreCase);
        /// <summary>
        /// Parses a device reply, "S485=length:hex", where the hex payload may be empty.
        /// </summary>
        private readonly Regex _replyParseRegex = new Regex(@"S485=(?<length>\d+):(?<data>[0-9a-fA-F]*);?", RegexOptions.IgnoreCase);

        /// <summary>
        /// Turns decoded reply bytes into a TaringStatus for the Response column.
        /// </summary>
        private readonly TklsParamsValidator _tklsParamsValidator = new TklsParamsValidator();

        private ServerProtocol.Universal.IDataLoader _dataLoader;
        /// <summary>
        /// Setting a different loader, or null, rebuilds the command store, the device list and the
        /// grid rows; assigning the same instance does nothing.
        /// </summary>
        public IDataLoader DataLoader
        {
            get => _dataLoader;
            set
            {
                if (_dataLoader == value) { return; }

                _dataLoader = value;

                // Host is expected to contain a space, and the store key uses the text before the
                // first one, so "abc def" gives "abc"; without a space IndexOf returns -1 and
                // Substring throws.
                _commandStorage = _dataLoader != null
                    ? (IDeviceCommandStorage)AppServices.CreateCommandStorage(_dataLoader.Host.Substring(0, _dataLoader.Host.IndexOf(' ')), _dataLoader.Username)
                    : new NullDeviceCommandStorage();

                // These run after _dataLoader and the store are replaced because both read them.
                // With a null loader they produce an empty lookup and an empty grid, which also
                // drops unsent rows.
                RefreshDeviceList();
                CheckCommandStatuses();

                // The grid and its buttons stay visible but are usable, and polled, only while
                // connected.
                layoutControlGroup1.Visibility = LayoutVisibility.Always;
                layoutControlGroup1.Enabled = _dataLoader != null;
                _refreshTimer.Enabled = _dataLoader != null;
            }
        }

        public event EventHandler<DisplayCommandEventArgs> DisplayCommand;

        public event EventHandler<DisplayResponseEventArgs> DisplayResponse;

        /// <summary>
        /// Size limits come from the root layout group, so the host resizes this control only
        /// within what the layout allows.
        /// </summary>
        public override Size MinSize => layoutControlGroup_Root.MinSize;
        public override Size MaxSize => layoutControlGroup_Root.MaxSize;

        public DeferredConfigControl()
        {
            InitializeComponent();
            SettingsFormHelper.ConfigureLookUpProperties(repositoryItemLookUpEdit_SerialNumber);

            svgImageCollection1.Add("notSent",    Resources.ImageCommandStatusNotSent);
            svgImageCollection1.Add("waiting",    Resources.ImageCommandStatusWaiting);
            svgImageCollection1.Add("processing", Resources.ImageCommandStatusProcessing);
            svgImageCollection1.Add("complete",   Resources.ImageCommandStatusComplete);

            gridControl.DataSource = _commandsList;
        }

        /// <summary>
        /// Wires Tick and sets a 10 000 ms (10 s) interval; the timer stays off until a data loader
        /// enables it.
        /// </summary>
        private void DeferredConfigControl_Load(object sender, EventArgs e)
        {
            _refreshTimer.Tick += RefreshTimer_Tick;
            _refreshTimer.Interval = 10000;
            _refreshTimer.Enabled = false;
        }

        private void RefreshTimer_Tick(object sender, EventArgs e)
        {
            CheckCommandsState();
        }

        /// <summary>
        /// Rebinds the lookup with one ValueDisplayPair per serial, its display text formatted by
        /// ValueFormatDeviceSerialNumber.
        /// </summary>
        private void RefreshDeviceList()
        {
            _serialNumbers = GetAvailableDevices();
            _logger.Info("Available devices count: " + _serialNumbers.Length);
            var devices = _serialNumbers.Select(t => new ValueDisplayPair<int, string>(t, string.Format(Resources.ValueFormatDeviceSerialNumber, t)));
            repositoryItemLookUpEdit_SerialNumber.DataSource = devices;
        }

        /// <summary>
        /// Flattens the loader's device groups and keeps the serial numbers of devices whose
        /// BillingState is Allow. A missing loader or any exception yields an empty array, so
        /// callers never get null.
        /// </summary>
        private int[] GetAvailableDevices()
        {
            var dataLoader = DataLoader;
            if (dataLoader == null)
            {
                _logger.Warn($"Getting available devices failed: {dataLoader} is null");
                return new int[] {};
            }

            try
            {
                return dataLoader
                    .GetDevices()
                    .SelectMany(d => d)
                    .Where(d => d.BillingState == BillingState.Allow)
                    .Select(d => d.SerialNumber)
                   .ToArray();
            }
            catch (Exception exception)
            {
                _logger.Error(exception, "Getting available devices failed");
                return new int[]{};
            }
            
        }

        /// <summary>
        /// The overlay covers the control from the start of authentication until Error or
        /// Authenticated disposes it.
        /// </summary>
        private void AuthControl_AuthenticationStarted(object sender, EventArgs e)
        {
            _loadingIndicatorService = ControlDialogs.ShowOverlay(this);
        }

        private void AuthControl_Error(object sender, ErrorEventArgs e)
        {
            _loadingIndicatorService?.Dispose();
            MessageDialog.Show(this, e.Message, Resources.MainFormErrorCaption, MessageBoxIcon.Exclamation);
        }

        private void AuthControl_Authenticated(object sender, AuthenticatedEventArgs e)
        {
            _loadingIndicatorService?.Dispose();
            // Goes through the DataLoader setter, which reloads devices and commands.
            DataLoader = e.DataLoader;
        }

        /// <summary>
        /// Clearing the loader disables the grid group, stops polling and empties the rows.
        /// </summary>
        private void AuthControl_Disconnected(object sender, EventArgs e)
        {
            DataLoader = null;
        }

        protected virtual void OnDisplayCommand(DisplayCommandEventArgs e)
        {
            DisplayCommand?.Invoke(this, e);
        }


        protected virtual void OnDisplayResponse(DisplayResponseEventArgs e)
        {
            DisplayResponse?.Invoke(this, e);
        }

        /// <summary>
        /// Only rows with a negative QueryId are sent. One status pass runs right after, so new ids
        /// show their state without waiting for the timer.
        /// </summary>
        private void SendAll_Click(object sender, EventArgs e)
        {
            var filtered = _commandsList.Where(x => x.QueryId < 0)
                .ToArray();
            SendCommands(filtered);
            CheckCommandsState();
        }

        /// <summary>
        /// Manual refresh; the using block disposes the overlay even if the check throws.
        /// </summary>
        private void CheckCommandsStatus_Click(object sender, EventArgs e)
        {
            using (ControlDialogs.ShowOverlay(this))
            {
                CheckCommandsState();
            }
        }

        /// <summary>
        /// Draws the status icon centred in the cell: a 16-px image in a 40×20 cell lands at X+12,
        /// Y+2. The enum value is used directly as the image index, so the Add order in the
        /// constructor must follow the numeric order of ExtCommandStatus.
        /// </summary>
        private void GridView_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            if (e.Column != gridColumn_Status) return;

            var value = (CommandInfo.ExtCommandStatus)e.CellValue;
            var palette = DevExpress.Utils.Svg.SvgPaletteHelper.GetSvgPalette(LookAndFeel, ObjectState.Normal);
            var image = svgImageCollection1.GetImage((int)value, palette);
            e.Cache.DrawImageUnscaled(image, e.Bounds.X + (e.Bounds.Width - image.Width) / 2, e.Bounds.Y + (e.Bounds.Height - image.Height) / 2);
            e.Handled = true;
        }

        /// <summary>
        /// Chooses editors per row. The serial lookup applies only to unsent rows, and sent rows
        /// get null, which leaves the column's default. The response button appears only when the
        /// row has a reply; otherwise there is no editor.
        /// </summary>
        private void GridView_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            if (e.Column == gridColumn_SerialNumber)
            {
                var row = GetCommandInfo(e.RowHandle);
                if (row != null)
                {
                    if (row.QueryId < 0)
                    {
                        e.RepositoryItem = repositoryItemLookUpEdit_SerialNumber;
                    }
                    else
                    {
                        e.RepositoryItem = null;
                    }
                }
            }

            if (e.Column == gridColumn_Response)
            {
                var commandInfo = GetCommandInfo(e.RowHandle);
                if (commandInfo != null)
                {
                    e.RepositoryItem = null;
                    if (!string.IsNullOrEmpty(commandInfo.Reply))
                    {
                        e.RepositoryItem = repositoryItemButtonEdit_Response;
                    }
                }
            }
        }

        /// <summary>
        /// Blocks editing when no CommandInfo row is focused and keeps the serial number of sent
        /// rows read-only.
        /// </summary>
        private void GridView_ShowingEditor(object sender, CancelEventArgs e)
        {
            var selectedRow = GetCommandInfo(gridView.FocusedRowHandle);
            if (selectedRow == null)
            {
                e.Cancel = true;
                return;
            }

            if (gridView.FocusedColumn == gridColumn_SerialNumber)
            {
                e.Cancel = selectedRow.QueryId >= 0;
            }
        }

        /// <summary>
        /// Replaces all rows with the server state of stored commands; rows added locally but not
        /// yet sent are lost.
        /// </summary>
        private void CheckCommandStatuses()
        {
            var queries = GetCommandStates();

            _commandsList.Clear();
            foreach (var command in queries)
            {
                _commandsList.Add(command);
            }
        }

        /// <summary>
        /// Sends each command as its own request holding one command string. A failed send leaves
        /// QueryId unchanged, so the row stays unsent and the next send-all tries again. A
        /// successful send writes the returned query id to the row and to the store.
        /// </summary>
        private void SendCommands(params CommandInfo[] commands)
        {
            var dataLoader = DataLoader;

            if (dataLoader == null)
            {
                _logger.Warn("Sending commands failed: _dataLoader is null");
                return; 
            }
            
            foreach (var commandInfo in commands)
            {
                var serialNumber = commandInfo.SerialNumber;

                var commandResponse = dataLoader.GetDeviceManager().SendCommand(
                    new DeviceCommandRequest(serialNumber, new[] { commandInfo.Command }));

                if (commandResponse.Result != DeviceAccessResult.Success)
                {
                    _logger.Warn($"Sending command for {serialNumber} failed: {commandResponse.Result}");
                    continue;
                }

                var replays = commandResponse.CommandResults.Select(GetRequestFromResult).ToList();

                commandInfo.QueryId = commandResponse.QueryId;
                _commandStorage.AddCommand(commandInfo.SerialNumber, commandInfo.QueryId);
            }
        }

        /// <summary>
        /// Asks the server once per stored serial for all of that device's stored query ids.
        /// Unknown queries, queries with more than one command and commands whose text fails to
        /// parse are skipped, so the result can hold fewer rows than there are stored ids.
        /// </summary>
        private List<CommandInfo> GetCommandStates()
        {
            var commands = new List<CommandInfo>();
            _logger.Info("Updating commands statuses started");
            var dataLoader = DataLoader;
            
            if (dataLoader == null)
            {
                _logger.Warn("Updating commands statuses failed: _dataLoader is null");
                return commands;
            }
            foreach (var serialNumber in _commandStorage.GetDevicesSerialNumbers())
            {
                var commandsIds = _commandStorage.GetCommands(serialNumber);
                if (!commandsIds.Any())
                {
                    continue;
                }

                var commandResponse = dataLoader.GetDeviceManager().CheckCommandStatus(new DeviceCommandStatusRequest(serialNumber, commandsIds.ToArray()));
                if (commandResponse.Result != DeviceAccessResult.Success)
                {
                    _logger.Warn($"Checking commands status for {serialNumber} failed: {commandResponse.Result}");
                    continue;
                }
                foreach (var query in commandResponse.Queries)
                {
                    if (query.Result == CommandQueryResult.NotFound)
                    {
                        _logger.Warn($"Query not found (s/n: {serialNumber}, queryId: {query.Id})");
                        continue;
                    }

                    if (query.CommandStatuses.Length > 1)
                    {
                        _logger.Warn("Query contains more than 1 command. Query skipped");
                        continue;
                    }

                    foreach (var statusInfo in query.CommandStatuses)
                    {
                        var command = CreateExtCommandInfo(statusInfo, serialNumber, query);
                        if (command == null)
                        {
                            continue;
                        }

                        commands.Add(command);
                    }
                }
            }
            _logger.Info("Updating commands statuses completed");
            return commands;
        }

        /// <summary>
        /// Rebuilds a row from the command text held on the server; returns null when the text does
        /// not parse as an S485 config write.
        /// </summary>
        private CommandInfo CreateExtCommandInfo(DeviceCommandStatusInfo status, int serialNumber, DeviceCommandQueryStatus query)
        {
            var commandStr = status.Command;
            var requestInfo = GetRequestFromCommand(commandStr);
            if (requestInfo == null)
            {
                return null;
            }

            return new CommandInfo(serialNumber, query.Id, status, requestInfo);
        }

        /// <summary>
        /// Fills the unbound Response column. It shows empty text when there is no reply or the
        /// reply does not parse; otherwise it shows the localized result of validating the reply
        /// bytes. A TaringStatus outside the three handled values throws.
        /// </summary>
        private void GridView_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            if (e.Column != gridColumn_Response) { return; }

            var row = e.Row as CommandInfo;

            string response = null;
            if (row != null)
            {
                response = row.Reply;
            }

            if (string.IsNullOrEmpty(response))
            {
                e.Value = string.Empty;
                return;
            }

            var data = GetBytesForCommand(row.Reply);
            if (data == null)
            {
                e.Value = string.Empty;
                return;
            }

            var state = _tklsParamsValidator.Validate(data);
            switch (state)
            {
                case TaringStatus.Ok:
                    response = Resources.CommandResultOk;
                    break;
                case TaringStatus.IncorrectPassword:
                    response = Resources.CommandResultIncorrectPassword;
                    break;
                case TaringStatus.Error:
                    response = Resources.CommandResultError;
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            e.Value = response;
        }

        /// <summary>
        /// Status text follows the same four states as the icons; an unmapped or non-enum value
        /// shows as empty text.
        /// </summary>
        private void GridView_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            if (e.Column == gridColumn_Status)
            {
                var text = string.Empty;
                if (e.Value is CommandInfo.ExtCommandStatus statusValue)
                {
                    switch (statusValue)
                    {
                        case CommandInfo.ExtCommandStatus.NotSent:
                            text = Resources.CommandStatusNotSent;
                            break;
                        case CommandInfo.ExtCommandStatus.Waiting:
                            text = Resources.CommandStatusWaiting;
                            break;
                        case CommandInfo.ExtCommandStatus.Processing:
                            text = Resources.CommandStatusProcessing;
                            break;
                        case CommandInfo.ExtCommandStatus.Completed:
                            text = Resources.CommandStatusCompleted;
                            break;
                    }
                }
                e.DisplayText = text;
            }

            // Sent rows show the raw serial number, and unsent rows keep the lookup's text. A list
            // index out of range clears the text.
            if (e.Column == gridColumn_SerialNumber)
            {
                var index = e.ListSourceRowIndex;
                var commandInfo = GetCommandStateFromList(index);
                
                if (commandInfo == null)
                {
                    e.DisplayText = null;
                    return;
                }

                if (commandInfo.QueryId >= 0)
                {
                    e.DisplayText = e.Value.ToString();
                }
            }
        }

        /// <summary>
        /// Unsent rows are only dropped locally. Sent rows are first removed on the server, and the
        /// store and list change only if that succeeds; on failure nothing happens.
        /// </summary>
        private void gridColumn_Remove_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            var commandInfo = GetCommandInfo(gridView.FocusedRowHandle);
            if (commandInfo == null) { return; }

            if (commandInfo.QueryId < 0)
            {
                _commandStorage.RemoveCommand(commandInfo.SerialNumber, commandInfo.QueryId);

                // GetDataSourceRowIndex maps the focused row handle to the row's position in
                // _commandsList.
                var localIndex = gridView.GetDataSourceRowIndex(gridView.FocusedRowHandle);
                _commandsList.RemoveAt(localIndex);
                return;
            }

            var dataLoader = DataLoader;
            if (dataLoader == null) { return; }

            var response = dataLoader.GetDeviceManager().RemoveCommand(commandInfo.SerialNumber, commandInfo.QueryId);

            if (response.Result != DeviceAccessResult.Success) { return; }

            _commandStorage.RemoveCommand(commandInfo.SerialNumber, commandInfo.QueryId);

            var index = gridView.GetDataSourceRowIndex(gridView.FocusedRowHandle);
            _commandsList.RemoveAt(index);
        }

        /// <summary>
        /// Raises DisplayCommand with the address, speed, password and parameters of the parsed
        /// request; rows without a WriteConfigInternalRequest do nothing.
        /// </summary>
        private void gridColumn_Request_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            var commandInfo = GetCommandInfo(gridView.FocusedRowHandle);

            var request = commandInfo?.RequestInfo.Request as UniRequest;
            var internalRequest = request?.InternalRequest as WriteConfigInternalRequest;

            if (internalRequest == null) { return; }

            OnDisplayCommand(new DisplayCommandEventArgs(request.ADDRESS, commandInfo.RequestInfo.Speed, internalRequest.Password, internalRequest.Parameters));
        }

        /// <summary>
        /// Returns null instead of throwing for a missing, unmatched or odd-length reply, so
        /// GetBytesFrom's exception is never reached from here. An empty data group gives an empty
        /// array.
        /// </summary>
        private byte[] GetBytesForCommand(string reply)
        {
            if (reply == null) return null;

            var match = _replyParseRegex.Match(reply);
            if (!match.Success) return null;

            var data = match.Groups["data"].Value;
            if (data.Length % 2 != 0) return null;
            return GetBytesFrom(data);
        }

        /// <summary>
        /// Two hex digits per byte, so "0A1F" gives {0x0A, 0x1F}; Convert.ToByte with base 16
        /// accepts either letter case.
        /// </summary>
        private byte[] GetBytesFrom(string value)
        {
            var len = value.Length;
            if ((len & 1) != 0)
                throw new ArgumentException("Hex length is odd");

            var result = new byte[value.Length / 2];
            foreach (var index in Enumerable.Range(0, value.Length / 2))
            {
                result[index] = Convert.ToByte(value.Substring(index * 2, 2), 16);
            }

            return result;
        }

        /// <summary>
        /// Public entry for new commands. Strings that fail to parse are logged and ignored, so
        /// every row added here has a RequestInfo.
        /// </summary>
        public void AddCommand(string command)
        {
            var info = GetRequestFromCommand(command);
            if (info == null)
            {
                _logger.Warn("Command has been skipped: CommandInfo is null");
                return;
            }

            _commandsList.Add(new CommandInfo(command, info));
        }

        /// <summary>
        /// Проверяет команды на предмет изменения их состояния.
        /// </summary>
        private void CheckCommandsState()
        {
            if (!Monitor.TryEnter(_refreshLock)) { return; }

            try
            {
                var dataLoader = DataLoader;

                if (dataLoader == null)
                {
                    _logger.Warn("Updating commands states failed: dataLoader is null");
                    return;
                }

                for (int i = 0; i < _commandsList.Count; i++)
                {
                    CommandInfo command = GetCommandStateFromList(i);
                    // Polls only sent rows that have a positive serial number and a status other
                    // than Exec; each row is checked in its own request.
                    if (command == null || command.SerialNumber <= 0 || command.Status == DeviceCommandStatus.Exec || command.QueryId <= -1)
                    {
                        continue;
                    }

                    var serialNumber = command.SerialNumber;
                    var response = dataLoader.GetDeviceManager().CheckCommandStatus(new DeviceCommandStatusRequest(serialNumber, new[] { command.QueryId }));

                    if (response.Result != DeviceAccessResult.Success)
                    {
                        _logger.Warn($"Checking commands status for {serialNumber} failed: {response.Result}");
                        continue;
                    }

                    // Only one query id was sent, so only the first returned query is read.
                    var query = response.Queries[0];
                    if (query.Result == CommandQueryResult.NotFound)
                    {
                        _logger.Warn($"Query not found (s/n: {serialNumber}, queryId: {query.Id})");
                        continue;
                    }

                    if (query.CommandStatuses.Length > 1)
                    {
                        _logger.Warn("Query contains more than 1 command. Query skipped");
                        continue;
                    }

                    command.UpdateFromStatus(query.CommandStatuses[0]);

                    // i is a list index; GetRowHandle converts it to the row handle that
                    // RefreshRow expects.
                    gridView.RefreshRow(gridView.GetRowHandle(i));
                }
            }
            finally
            {
                Monitor.Exit(_refreshLock);
            }
        }

        /// <summary>
        /// Only speed and payload are used. The payload must be even-length hex that GetRequestBase
        /// accepts; otherwise the error is logged and null is returned.
        /// </summary>
        private RequestInfo GetRequestFromCommand(string request)
        {
            var match = _cmdParseRegex.Match(request);

            if (!match.Success)
            {
                _logger.Error("Parse command failed. Command: " + request);
                return null;
            }

            var speed = int.Parse(match.Groups["speed"].Value);

            var hexData = match.Groups["data"].Value;

            if (hexData.Length % 2 != 0)
            {
                _logger.Error("Parse command failed: command data length is odd. Command: " + request);
                return null;
            }

            var dataBytes = GetBytesFrom(hexData);
            var requestBase = GetRequestBase(dataBytes);

            if (requestBase == null)
            {
                _logger.Error("Parse command failed: Request is null. Command: " + request);
                return null;
            }

            return new RequestInfo(speed, requestBase);
        }

        /// <summary>
        /// Passes the UTF-8 bytes of the text after the last '=' straight to GetRequestBase; Split
        /// always returns at least one element, so LastOrDefault is never null here.
        /// </summary>
        private RequestBase GetRequestFromResult(CommandResult result)
        {
            return GetRequestBase(Encoding.UTF8.GetBytes(result.Command.Split('=').LastOrDefault()));
        }

        /// <summary>
        /// Reads the header with BinaryReader: a marker byte that must be 49, the address, a
        /// function byte that must be 130, then a little-endian UInt16 length. The body is length −
        /// 6 bytes from offset 5, so a length of 30 reads 24 bytes; ReadBytes returns fewer if the
        /// data ends early.
        /// </summary>
        private RequestBase GetRequestBase(byte[] data)
        {
            using (var stream = new MemoryStream(data))
            using (var reader = new BinaryReader(stream))
            {
                const int minLength = 6;

                // Inputs shorter than six bytes are rejected before any read.
                if (data.Length < minLength) return null;

                var marker = reader.ReadByte();
                if (marker != 49) return null;

                var address = reader.ReadByte();
                var function = reader.ReadByte();
                var length = reader.ReadUInt16();

                if (function != 130) return null;

                var body = reader.ReadBytes(length - 6);
                var internalRequest = GetInternalRequest(body);

                if (internalRequest == null) return null;

                return new UniRequest(address) { InternalRequest = internalRequest };
            }
        }

        /// <summary>
        /// Skips a 4-byte field, requires a function byte of 244, then reads an 8-byte ASCII name.
        /// TklsParams receives the whole body plus the current stream offset, which is 13 after a
        /// full read.
        /// </summary>
        private InternalRequestBase GetInternalRequest(byte[] data)
        {
            using (var stream = new MemoryStream(data))
            using (var reader = new BinaryReader(stream))
            {
                reader.ReadUInt32();
                var function = reader.ReadByte();

                if (function != 244) return null;

                var sComm = reader.ReadBytes(8);
                // The name ends at the first zero byte; with no zero byte all 8 bytes are used.
                var count = sComm.IndexOf(b => b == 0);

                if (count < 0)
                {
                    count = 8;
                }

                var command = Encoding.ASCII.GetString(sComm, 0, count);
                var parameters = new TklsParams(data, (int)reader.BaseStream.Position);
                return new WriteConfigInternalRequest(command, parameters);
            }
        }

        /// <summary>
        /// Any handle that yields no CommandInfo row gives null, so callers need only a null check.
        /// </summary>
        private CommandInfo GetCommandInfo(int handle)
        {
            var row = gridView.GetRow(handle);
            var commandInfo = row as CommandInfo;
            return commandInfo;
        }

        /// <summary>
        /// Wired to ButtonPressed. It decodes the reply bytes and raises DisplayResponse with them
        /// and the request's address, speed and password; it returns quietly when the reply or
        /// request does not parse.
        /// </summary>
        private void RepositoryItemButtonEdit_response_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            var commandInfo = GetCommandInfo(gridView.FocusedRowHandle);
            if (commandInfo == null) { return; }
            var data = GetBytesForCommand(commandInfo.Reply);

            if (data == null) { return; }

            var request = commandInfo.RequestInfo.Request as UniRequest;
            var internalRequest = request?.InternalRequest as WriteConfigInternalRequest;

            if (internalRequest == null) { return; }
            
            OnDisplayResponse(new DisplayResponseEventArgs(request.ADDRESS, commandInfo.RequestInfo.Speed, internalRequest.Password, data));
        }

        /// <summary>
        /// Bounds-checked access by list index, used where the code holds a list index rather than
        /// a row handle.
        /// </summary>
        private CommandInfo GetCommandStateFromList(int index)
        {
            if (index < 0 || index >= _commandsList.Count) { return null; }

            return _commandsList[index] as CommandInfo;
        }
    }
}
