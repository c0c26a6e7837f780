/*
 * Edits the connection settings of one device and the list of sensors bound to it, shown in a
 * layout with a banded grid. WriteParams fills the editors and rows from a ModbusConfig, and
 * ReadParams copies them back, keeping only rows that are Assigned and fully configured. Assigning
 * Device creates a TkarSensorDiscovery whose Changed event is moved onto the UI thread. The
 * handler then refreshes the set of seen serials and appends an unassigned row for each new one.
 * Grid handlers pick each row's editors and draw cell errors from GetDxError, and ValidateChildren
 * adds an address-uniqueness check over the whole list. While the new-item row is being edited,
 * the binding list holds back structural notifications, and the hidden-editor handler releases
 * them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Windows.Forms;
using Devices;
using Devices.Tkar;
using DevExpress.Data.Mask;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Svg;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraLayout;
using USPConf.Helpers;
using USPConf.Properties;

namespace USPConf.Controls.Tkar;

/// <summary>
/// Settings panel for one selected device. It edits the password, connection speed and line format,
/// and keeps a grid of sensor rows. Rows come from loaded parameters or from discovery. Only rows
/// marked Assigned are validated and saved.
/// </summary>
internal class TkarConfigControl : ControlBase, ITkarDeviceHolder, ITkarParamsHandler,
                                   IParentDependentVisibilityControl
{
    /// <summary>
    /// Built once from GenerateSettingsPasswordChars: 62 characters, indexed by
    /// GenerateSettingsPassword with a modulo of their count.
    /// </summary>
    private static readonly char[] _settingsPasswordChars = GenerateSettingsPasswordChars();

    /// <summary>
    /// GenerateSettingsPassword runs its per-character draw loop this many times.
    /// </summary>
    private const int _settingsPasswordLength = 8;

    /// <summary>
    /// Holder of the device being edited, set only through Device. It stays null until a holder is
    /// assigned.
    /// </summary>
    private DeviceHolder<ITkarDevice>? _dependent;

    /// <summary>
    /// Discovery bound to the current holder. It is replaced, not reused, when a new holder is
    /// assigned, its Enabled follows the parent's visibility, and Dispose releases it.
    /// </summary>
    private TkarSensorDiscovery? _dependentDeviceInfos;

    /// <summary>
    /// Random source for the password generator, which reads one byte per draw.
    /// </summary>
    private readonly RandomNumberGenerator _random = RandomNumberGenerator.Create();

    /// <summary>
    /// Serials that discovery currently reports. The set is emptied and refilled on every discovery
    /// change, and the visibility column reads it per row.
    /// </summary>
    private readonly HashSet<int> _unassignedSerialNumbers = new();

    /// <summary>
    /// Backing list of UsedAddresses. Null is read as an empty list. GetDxError checks each row's
    /// serial number against it.
    /// </summary>
    private IList<int>? _unavailableSerialNumbers;

    /// <summary>
    /// Data source of the grid. It holds both discovered, unassigned rows and assigned rows, and
    /// the list order is the grid order.
    /// </summary>
    private readonly DeviceBindingList _assignedDeviceInfos = new();

    /// <summary>
    /// The new-item row captured while notifications are paused. GridView_OnHiddenEditor focuses it
    /// and then clears it.
    /// </summary>
    private NullableAssignedDeviceInfo? _rowToFocus;

    /// <summary>
    /// Container for components that need disposing. Dispose releases it only on the disposing
    /// path.
    /// </summary>
    private IContainer? components;
    protected NoCustomizationLayoutControl layoutControl;
    protected LayoutControlGroup rootGroup;
    protected LookUpEdit connectionSpeedLookup;
    protected ButtonEdit passwordEdit;
    protected LayoutControlItem passwordItem;
    protected LayoutControlItem connectionSpeedItem;
    protected LookUpEdit modbusFormatLookup;
    protected LayoutControlItem modbusFormatItem;
    protected LayoutControlGroup baseSettingsGroup;
    private LayoutControlGroup devicesGroup;
    /// <summary>
    /// Shows the password error. ValidateChildren clears it before each run.
    /// </summary>
    protected DXErrorProvider errorProvider;
    private GridControl gridControl;
    private LayoutControlItem sensorsItem;
    /// <summary>
    /// Serial editor, limited to 1–99999999 with an eight-digit mask.
    /// </summary>
    private RepositoryItemSpinEdit repositoryItemSpinEdit_SerialNumber;
    /// <summary>
    /// Address editor for single-address rows, limited to 1–254.
    /// </summary>
    private RepositoryItemSpinEdit repositoryItemSpinEdit_Address;
    /// <summary>
    /// Address editor for two-address rows, limited to 1–253, so that the second address stays at
    /// or below 254.
    /// </summary>
    private RepositoryItemSpinEdit repositoryItemSpinEdit_MultiAddress;
    private EmptySpaceItem nearSettingsSpace;
    private RepositoryItemTextEdit repositoryItemTextEdit_Pin;
    /// <summary>
    /// Remove-button editor. A button tagged "remove" deletes the focused row.
    /// </summary>
    private RepositoryItemButtonEdit repositoryItemButtonEdit_Remove;
    private RepositoryItemCheckEdit repositoryItemCheckEdit_Assigned;
    private RepositoryItemLookUpEdit repositoryItemLookUpEdit_AddressesCount;
    private BandedGridView gridView;
    /// <summary>
    /// Unbound string column. CustomUnboundColumnData fills its value, and the custom draw handler
    /// paints an icon in its place.
    /// </summary>
    private BandedGridColumn gridColumn_Visibility;
    private BandedGridColumn gridColumn_Type;
    private BandedGridColumn gridColumn_SerialNumber;
    private BandedGridColumn gridColumn_Address;
    private BandedGridColumn gridColumn_AddressesCount;
    private BandedGridColumn gridColumn_Pin;
    private BandedGridColumn gridColumn_Assigned;
    private BandedGridColumn gridColumn_Remove;
    private GridBand gridBand_Visibility;
    private GridBand gridBand_SerialNumber;
    private GridBand gridBand_Type;
    private GridBand gridBand_Assigned;
    private GridBand gridBand_AddressSettings;
    private GridBand gridBand_AddressesCount;
    private GridBand gridBand_Address;
    private GridBand gridBand_Pin;
    private GridBand gridBand_Remove;

    /// <inheritdoc />
    public override Size MinSize
    {
        get => layoutControl.Root.MinSize;
    }

    /// <inheritdoc />
    public override Size MaxSize
    {
        get => new(layoutControl.Root.MaxSize.Width, 0);
    }

    /// <summary>
    /// Целевое на редактирование устройство.
    /// </summary>
    [DefaultValue(null)]
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public DeviceHolder<ITkarDevice>? Device
    {
        get
        {
            return _dependent;
        }
        // Assigning the same holder does nothing. A new holder replaces the previous discovery,
        // first unsubscribing and disposing it. A null holder keeps the old discovery running and
        // only refreshes the formats.
        set
        {
            if (ReferenceEquals(_dependent, value)) { return; }
            _dependent = value;

            if (_dependent != null)
            {
                if (_dependentDeviceInfos != null)
                {
                    _dependentDeviceInfos.Changed -= ScanningDevices_OnAvailableSerialNumbersChanged;
                    _dependentDeviceInfos.Dispose();
                }

                // Changed is subscribed before Enabled is set, so a change raised as soon as
                // scanning starts still reaches the handler.
                _dependentDeviceInfos = new TkarSensorDiscovery(AppServices.CreateLogger(ResourceKeys.RcwlConfigKey), _dependent);
                _dependentDeviceInfos.Changed += ScanningDevices_OnAvailableSerialNumbersChanged;
                _dependentDeviceInfos.Enabled = true;
            }

            // Runs for null holders too. A null holder or device gives a null firmware version,
            // which offers address counts 1 and 2.
            UpdateGridFormats(_dependent?.Device?.FirmwareVersion);
        }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public IList<int> UsedAddresses
    {
        // An empty array stands in for null, so Contains in GetDxError needs no null check.
        get => _unavailableSerialNumbers ?? Array.Empty<int>();
        set
        {
            _unavailableSerialNumbers = value;
            // Refreshing the view redraws the cells, so the Type warnings follow the new list.
            gridView.RefreshData();
        }
    }

    /// <summary>
    /// Конструктор.
    /// </summary>
    public TkarConfigControl()
    {
        // Must come first: the editors and grid used below are created here.
        InitializeComponent();

        SettingsFormHelper.HideRepositorySpinButton(repositoryItemSpinEdit_Address);
        SettingsFormHelper.HideRepositorySpinButton(repositoryItemSpinEdit_MultiAddress);
        SettingsFormHelper.HideRepositorySpinButton(repositoryItemSpinEdit_SerialNumber);

        // ContentChanged is what pauses structural notifications during new-row editing.
        // HiddenEditor, subscribed next, resumes them.
        _assignedDeviceInfos.ContentChanged += AssignedDevices_OnContentChanged;
        gridControl.DataSource = _assignedDeviceInfos;
        gridView.HiddenEditor += GridView_OnHiddenEditor;

        // Both the control's style and its LookAndFeel style trigger a refresh of the error icons
        // after a skin change.
        StyleChanged += LookAndFeel_OnStyleChanged;
        LookAndFeel.StyleChanged += LookAndFeel_OnStyleChanged;

        SettingsFormHelper.LoadLookUp(connectionSpeedLookup);

        // Gives the two-address editor its "n (n+1)" display text.
        repositoryItemSpinEdit_MultiAddress.CustomDisplayText += RepositoryItemSpinEdit_MultiAddress_OnCustomDisplayText;
    }

    /// <summary>
    /// While an editor is open on the new-item row, structural notifications are paused and the row
    /// is remembered. Without this the grid would move focus off the row the user is typing into.
    /// GridView_OnHiddenEditor undoes both.
    /// </summary>
    private void AssignedDevices_OnContentChanged(object? sender, EventArgs e)
    {
        if (gridView.FocusedRowHandle != GridControl.NewItemRowHandle) { return; }
        if (gridView.IsEditorFocused == false) { return; }
        // GetRow returns null while the new-item row has no object yet, so nothing is paused
        // before a row exists.
        if (GetRow(GridControl.NewItemRowHandle) == null) { return; }
        _assignedDeviceInfos.RaiseEvents = false;
        _rowToFocus = GetRow(GridControl.NewItemRowHandle);
    }

    /// <summary>
    /// Runs on Load, when the grid can create a graphics cache for measuring. Calling
    /// UpdateGridFormats here fills the lookups even if Device was never assigned.
    /// </summary>
    private void Load_OnRequired(object? sender, EventArgs e)
    {
        UpdateGridFormats(_dependent?.Device?.FirmwareVersion);
        OnXtraSizeChanged();
        SettingsFormHelper.ConfigureLookUpProperties(repositoryItemLookUpEdit_AddressesCount);
        FixupGridColumnsWidth();
    }

    /// <summary>
    /// Column captions are copied from the band captions so that header widths can be measured.
    /// Each minimum fits a sample value plus 30 px. The current total width is then shared out in
    /// proportion to these minimums. For example, with a total of 600, total minimums of 300 and a
    /// minimum of 60, the column gets 120.
    /// </summary>
    private void FixupGridColumnsWidth()
    {
        // The graphics cache is disposed when the method returns.
        using var cache = gridControl.CreateGraphicsCache();
        gridColumn_SerialNumber.Caption = gridBand_SerialNumber.Caption;
        gridColumn_Type.Caption = gridBand_Type.Caption;
        gridColumn_Assigned.Caption = gridBand_Assigned.Caption;
        gridColumn_AddressesCount.Caption = gridBand_AddressesCount.Caption;
        gridColumn_Address.Caption = gridBand_Address.Caption;
        gridColumn_Pin.Caption = gridBand_Pin.Caption;
        // Each sample is a widest expected cell text: a type name, a nine-digit serial, an address
        // with its pair, a three-digit count, four PIN characters and one checkbox character.
        CalcWidth(gridColumn_Type, cache, "TK-Маркер-BT", 30);
        CalcWidth(gridColumn_SerialNumber, cache, 999999999.ToString(), 30);
        CalcWidth(gridColumn_Address, cache, "255 (255)", 30);
        CalcWidth(gridColumn_AddressesCount, cache, byte.MaxValue.ToString(), 30);
        CalcWidth(gridColumn_Pin, cache, "0000", 30);
        CalcWidth(gridColumn_Assigned, cache, "0", 30);
        // The visibility column keeps a fixed 30 px and is left out of both sums below.
        gridColumn_Visibility.MinWidth = gridColumn_Visibility.Width = 30;

        // Both sums run over every column except the visibility column, so the remove column's
        // widths are counted too.
        var totalMinWidth = gridView.Columns.Cast<GridColumn>()
                                    .Where(column => column != gridColumn_Visibility)
                                    .Sum(column => column.MinWidth);
        // Current widths, read before any column is rescaled.
        var totalWidth = gridView.Columns.Cast<GridColumn>()
                                 .Where(column => column != gridColumn_Visibility)
                                 .Sum(column => column.Width);

        gridColumn_SerialNumber.Width = ScaleWidth(gridColumn_SerialNumber);
        gridColumn_Type.Width = ScaleWidth(gridColumn_Type);
        gridColumn_Assigned.Width = ScaleWidth(gridColumn_Assigned);
        gridColumn_AddressesCount.Width = ScaleWidth(gridColumn_AddressesCount);
        gridColumn_Address.Width = ScaleWidth(gridColumn_Address);
        gridColumn_Pin.Width = ScaleWidth(gridColumn_Pin);

        int ScaleWidth(GridColumn column)
        {
            // The double result is truncated to int, so the scaled widths may total a few pixels
            // less than totalWidth.
            return (int)(totalWidth * ((double)column.MinWidth / totalMinWidth));
        }
    }

    /// <summary>
    /// The width is set to 1000 for a moment so the measurement is not limited by the current
    /// column width. It is restored afterwards. The result is the larger of the value width and the
    /// header width.
    /// </summary>
    private static void CalcWidth(GridColumn col, GraphicsCache cache, string value, int addWidth = 0)
    {
        var width = col.Width;
        col.Width = 1000;
        var valueSize = col.AppearanceCell.CalcTextSizeInt(cache, value, 1000);
        // Four pixels of padding on top of the text. Every caller adds 30 more through addWidth.
        var minWidth = valueSize.Width + 4;
        minWidth += addWidth;
        var headerWidth = CalcHeaderWidth(col, cache);
        col.MinWidth = Math.Max(minWidth, headerWidth);
        col.Width = width;
    }

    /// <summary>
    /// For wrapped headers only the widest word must fit, plus 8 px. Prepend(0) gives 0 for a
    /// caption with no words.
    /// </summary>
    private static int CalcHeaderWidth(GridColumn column, GraphicsCache cache)
    {
        // Only the column's own header wrap option is checked. The Address column sets Wrap
        // explicitly.
        if (column.AppearanceHeader.TextOptions.WordWrap == WordWrap.Wrap)
        {
            return column.Caption.Split(' ')
                         .Where(word => word.Length != 0)
                         .Select(word => column.AppearanceHeader.CalcTextSizeInt(cache, word, column.Width).Width + 8)
                         .Prepend(0)
                         .Max();
        }

        // Unwrapped headers must fit the whole caption on one line, plus 8 px.
        var size = column.AppearanceHeader.CalcTextSizeInt(cache, column.Caption, column.Width);
        return size.Width + 8;
    }

    private void LookAndFeel_OnStyleChanged(object? sender, EventArgs e)
    {
        // Error icons are re-rendered so they match the new skin.
        errorProvider.RefreshControls();
    }

    private void UpdateGridFormats(FirmwareVersion? formatVersion)
    {
        // The four format pairs are built into a list before binding.
        var extra = GetExtraRepositoryItems().ToList();
        SettingsFormHelper.LoadLookUp(connectionSpeedLookup);
        SettingsFormHelper.BindLookUpData(modbusFormatLookup, extra);
        // The address count choices depend on the firmware, so they are rebuilt whenever the
        // device changes.
        repositoryItemLookUpEdit_AddressesCount.DataSource = GetAddressesCountVariants(formatVersion);
        OnXtraSizeChanged();
    }

    private IEnumerable<object> GetExtraRepositoryItems()
    {
        // The first part is the display text and the second the stored value. ReadParams casts the
        // lookup's EditValue back to TkarModbusFormat.
        yield return new DisplayValuePair<string, TkarModbusFormat>("8N1", TkarModbusFormat.N8N1);

        yield return new DisplayValuePair<string, TkarModbusFormat>("8N2", TkarModbusFormat.N8N2);

        yield return new DisplayValuePair<string, TkarModbusFormat>("8O1", TkarModbusFormat.N8O1);

        yield return new DisplayValuePair<string, TkarModbusFormat>("8E1", TkarModbusFormat.N8E1);
    }

    /// <summary>
    /// Devices with firmware older than the multi-address version may use only 1 address. With an
    /// unknown version, choices 1 and 2 are offered.
    /// </summary>
    private static IEnumerable<object> GetAddressesCountVariants(FirmwareVersion? firmwareVersion)
    {
        var variants = 2;
        // For example, a known version below MultiAddressVersion gives Range(1, 1) = {1}. A newer
        // or unknown version gives {1, 2}.
        if (firmwareVersion != null && firmwareVersion.Version < TkarDevice.MultiAddressVersion) { variants = 1; }

        // Each choice stores the count as its value and shows the same number as text.
        return Enumerable.Range(1, variants)
                         .Select(index => new ValueDisplayPair<int, string>(index, index.ToString()));
    }

    /// <summary>
    /// The as-cast yields null for the new-item row and for handles that have no row object.
    /// </summary>
    private NullableAssignedDeviceInfo? GetRow(int handle) =>
        gridView.GetRow(handle) as NullableAssignedDeviceInfo;

    /// <summary>
    /// Address, count and PIN cells of unassigned rows get no editor. The address editor depends on
    /// the count: the multi-address spin stops at 253 so that Address + 1 stays at or below 254.
    /// </summary>
    private void DevicesGridView_OnCustomRowCellEdit(object sender,
                                                     CustomRowCellEditEventArgs e)
    {
        var column = e.Column;
        if (column != gridColumn_Address
            && column != gridColumn_AddressesCount
            && column != gridColumn_Pin) { return; }

        // The column's own editor is cleared, so these three columns get their editor only from
        // e.RepositoryItem, chosen below.
        column.ColumnEdit = null;

        var row = GetRow(e.RowHandle);
        // A missing row, such as the new-item row, counts as unassigned.
        var rowAssigned = row?.Assigned ?? false;
        if (rowAssigned == false)
        {
            e.RepositoryItem = null;
            return;
        }

        if (column == gridColumn_Address)
        {
            // Count 1 selects the 1–254 editor. Any other count selects the 1–253 editor, whose
            // display text also shows the second address.
            e.RepositoryItem =
                row!.AddressesCount == 1
                    ? repositoryItemSpinEdit_Address
                    : repositoryItemSpinEdit_MultiAddress;
        }

        if (column == gridColumn_AddressesCount) { e.RepositoryItem = repositoryItemLookUpEdit_AddressesCount; }

        if (column == gridColumn_Pin) { e.RepositoryItem = repositoryItemTextEdit_Pin; }
    }

    private void DevicesGridView_OnShowingEditor(object sender, CancelEventArgs e)
    {
        // A second guard next to CustomRowCellEdit: editing address, count or PIN is cancelled on
        // unassigned rows, and other columns are not affected.
        var focusedRow = GetRow(gridView.FocusedRowHandle);
        var rowAssigned = focusedRow?.Assigned ?? false;
        var focusedColumn = gridView.FocusedColumn;
        if (focusedColumn == gridColumn_Address ||
            focusedColumn == gridColumn_AddressesCount ||
            focusedColumn == gridColumn_Pin
           ) { e.Cancel = rowAssigned == false; }
    }

    private void DeviceGridView_OnCustomUnboundColumnData(object sender,
                                                          CustomColumnDataEventArgs e)
    {
        // Only the visibility column is unbound, so other columns are ignored.
        if (e.Column != gridColumn_Visibility) { return; }

        // A text value is stored even though the draw handler paints an icon, so the cell still
        // has a value the grid can read.
        if (e.IsGetData && e.Row is NullableAssignedDeviceInfo row)
        {
            // -1 stands for a missing serial and is never in the discovered set.
            e.Value = _unassignedSerialNumbers.Contains(row.SerialNumber ?? -1)
                          ? Resources.TkarSettingsDeviceIsVisible
                          : Resources.TkarSettingsDeviceIsNotVisible;
        }
    }

    private void DevicesGridView_OnCustomColumnDisplayText(object sender,
                                                           CustomColumnDisplayTextEventArgs e)
    {
        // Unassigned rows show blank address, count and PIN cells, matching the editors withheld
        // for them.
        var row = GetRow(e.ListSourceRowIndex);
        var rowAssigned = row?.Assigned ?? false;
        var column = e.Column;
        if (rowAssigned == false)
        {
            if (column == gridColumn_Address
                || column == gridColumn_AddressesCount
                || column == gridColumn_Pin
               ) { e.DisplayText = null; }
        }
    }

    private void DevicesGridView_OnCustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
    {
        var fieldName = e.Column.FieldName;
        // The field name is checked first because GetDxError throws on a null name.
        if (fieldName != null)
        {
            if (!(e.Cell is GridCellInfo cellInfo)) { return; }

            // Each drawn cell re-runs the validation rules, so the error icons follow the data
            // without stored error state.
            var dxError = GetDxError(e.RowHandle, fieldName);
            if (dxError is not null)
            {
                cellInfo.ViewInfo.ShowErrorIcon = true;
                cellInfo.ViewInfo.ErrorIcon = DXErrorProvider.GetErrorIconInternal(dxError.ErrorType);
                cellInfo.ViewInfo.ErrorIconText = dxError.ErrorText;
            }
            else
            {
                cellInfo.ViewInfo.ShowErrorIcon = false;
                cellInfo.ViewInfo.ErrorIconText = null;
            }

            // The background is filled for every cell with a field name, whether or not it shows
            // an error.
            cellInfo.ViewInfo.FillBackground = true;
        }

        if (e.Column == gridColumn_Visibility)
        {
            DevicesGridView_OnCustomDrawGridColumn_Visibility(sender, e);
        }
    }

    /// <summary>
    /// The new-item row shows "*". Other rows show a connected icon when discovery currently sees
    /// their serial, chosen to suit light or dark skins, and a disconnected icon otherwise.
    /// </summary>
    private void DevicesGridView_OnCustomDrawGridColumn_Visibility(object? sender,
                                                                   RowCellCustomDrawEventArgs e)
    {
        var row = GetRow(e.RowHandle);
        if (row == null)
        {
            // The new-item row has no row object, so it shows a centred "*" in place of an icon.
            e.Cache.DrawString("*", e.Appearance.Font, e.Appearance.GetForeBrush(e.Cache), e.Bounds,
                               new StringFormat
                               {
                                   Alignment = StringAlignment.Center,
                               });
        }
        else
        {
            var isAvailable = _unassignedSerialNumbers.Contains(row.SerialNumber ?? -1);
            SvgImage visibleImage;

            if (isAvailable)
            {
                var currentSkin = LookAndFeel.ActiveSkinName;
                // A skin whose name contains "light", in any case, gets the blue connected icon,
                // and other skins get the black one.
                var isLight = currentSkin.IndexOf("light", StringComparison.InvariantCultureIgnoreCase) >= 0;
                visibleImage = isLight ? Resources.ImageBluetoothConnectedBlue : Resources.ImageBluetoothConnectedBlack;
            }
            else
            {
                visibleImage = Resources.ImageBluetoothDisconnected;
            }

            // A seen serial is drawn with the normal palette and an unseen one with the disabled
            // palette.
            var svgPalette = SvgPaletteHelper.GetElementSvgPalette(LookAndFeel,
                isAvailable ? ObjectState.Normal : ObjectState.Disabled, (ImageOptions?)null);
            // The icon is 16×16, centred in the cell.
            var bounds = RectangleHelper.GetCenterBounds(e.Bounds, new Size(16, 16));
            e.Cache.DrawSvgImage(visibleImage, bounds, svgPalette);
        }

        // Marking the event handled stops the grid from drawing the unbound text over the icon.
        e.Handled = true;
    }

    private void DevicesGridView_OnCustomDrawRowIndicator(object sender,
                                                          RowIndicatorCustomDrawEventArgs e)
    {
        SettingsFormHelper.DrawRowIndicator(sender, e);
    }

    private void DevicesGridView_OnShownEditor(object? sender, EventArgs e)
    {
        var focusedColumn = gridView.FocusedColumn;
        // When the opened cell already has an error, the editor is given it at once. Without an
        // error nothing is set here, and the value-changed handler clears the error later.
        var dxError = GetDxError(gridView.FocusedRowHandle, focusedColumn.FieldName);
        if (dxError is not null)
        {
            gridView.SetColumnError(focusedColumn, dxError.ErrorText, dxError.ErrorType);
        }
    }

    /// <summary>
    /// Shows both occupied addresses, for example 10 as "10 (11)".
    /// </summary>
    private void RepositoryItemSpinEdit_MultiAddress_OnCustomDisplayText(object? sender,
                                                                         CustomDisplayTextEventArgs e)
    {
        var address = (byte)e.Value;
        // address + 1 is computed as int, so the second number cannot wrap past 255.
        e.DisplayText = $"{address} ({address + 1})";
    }

    /// <summary>
    /// Shared by the address, count, serial and PIN editors. After a count change the address cell
    /// is refreshed, because the count setter may have re-clamped the address.
    /// </summary>
    private void RepositoryItemSpinEdit_Address_OnEditValueChanged(object? sender, EventArgs e)
    {
        // The shared helper receives the editor that raised the change and handles its text
        // selection.
        SettingsFormHelper.HandleTextEditSelection(sender);

        var focusedColumn = gridView.FocusedColumn;
        if (focusedColumn == gridColumn_AddressesCount)
        {
            gridView.RefreshRowCell(gridView.FocusedRowHandle, gridColumn_Address);
        }

        // The error is recomputed after every value change. The default branch clears it when the
        // cell becomes valid.
        var dxError = GetDxError(gridView.FocusedRowHandle, focusedColumn.FieldName);

        switch (dxError)
        {
            case not null:
                gridView.SetColumnError(focusedColumn, dxError.ErrorText, dxError.ErrorType);
                break;
            default:
                gridView.SetColumnError(focusedColumn, null);
                break;
        }
    }

    /// <summary>
    /// Commits the checkbox at once and reopens the editor, so the assigned state applies without
    /// leaving the cell.
    /// </summary>
    private void RepositoryItemCheckEdit_Assigned_OnEditValueChanged(object? sender, EventArgs e)
    {
        // PostEditor writes the checkbox into Assigned. Turning it on fills a default address and
        // count, and ShowEditor reopens the cell with that state applied.
        gridView.PostEditor();
        gridView.ShowEditor();
    }

    private void RepositoryItemButtonEdit_Remove_OnButtonClick(object? sender,
                                                               ButtonPressedEventArgs e)
    {
        var tag = e.Button.Tag as string;
        // The tag is compared without regard to case. Any other button, or one with no tag, does
        // nothing.
        if (tag != null && tag.Equals("remove", StringComparison.InvariantCultureIgnoreCase))
        {
            // With notifications paused, this ItemDeleted is held back until the editor closes.
            gridView.DeleteRow(gridView.FocusedRowHandle);
        }
    }

    /// <summary>
    /// Returns the cell error for a data row, or null for non-data rows such as the new-item row.
    /// Missing address, serial or PIN and address overlaps are critical. An unsupported device and
    /// a repeated serial number are only warnings.
    /// </summary>
    private ErrorInfo? GetDxError(int rowHandle, string propertyName)
    {
        if (propertyName == null)
        {
            throw new ArgumentNullException(nameof(propertyName));
        }

        // The new-item row and any other non-data handle have no entry in the list, so they carry
        // no error.
        if (gridView.IsDataRow(rowHandle) == false) { return null; }

        // The view handle is turned into a list index before _assignedDeviceInfos is indexed.
        var dataSourceRowIndex = gridView.GetDataSourceRowIndex(rowHandle);
        var currentRow = _assignedDeviceInfos[dataSourceRowIndex];

        if (propertyName.Equals("Type"))
        {
            var serialNumber = currentRow.SerialNumber;
            // The rule is whether the row's serial number appears in UsedAddresses. A row with no
            // serial gets no Type warning.
            if (serialNumber.HasValue && UsedAddresses.Contains(serialNumber.Value))
            {
                return new ErrorInfo(Resources.TkarConfigUnsupportedDevice, ErrorType.Warning);
            }
        }

        if (propertyName.Equals("Address"))
        {
            if (currentRow.Assigned && currentRow.Address == null)
            {
                return new ErrorInfo(Resources.TkarConfigAddressRequired, ErrorType.Critical);
            }

            // Every other row is tested, but ConflictsWith returns false for unassigned ones, so
            // only assigned rows can collide.
            if (currentRow.Assigned && _assignedDeviceInfos.Where(IsNotCurrentRow).Any(IsIntersect))
            {
                return new ErrorInfo(Resources.TkarConfigSameAddressAlreadyExists, ErrorType.Critical);
            }
        }

        if (propertyName.Equals("SerialNumber"))
        {
            if (currentRow.Assigned && currentRow.SerialNumber == null)
            {
                return new ErrorInfo(Resources.TkarConfigSerialNumberRequired, ErrorType.Critical);
            }

            // The count includes the current row itself, so more than 1 means another assigned row
            // has the same serial.
            if (currentRow.Assigned && _assignedDeviceInfos.Count(IsTypeEquals) > 1)
            {
                return new ErrorInfo(Resources.TkarConfigSameSnAlreadyExists, ErrorType.Warning);
            }
        }

        // A null PIN also fails, because null?.Length is null, which is not equal to 4. "ab1"
        // fails with length 3.
        if (propertyName.Equals("PinCode") && currentRow.Assigned && currentRow.PinCode?.Length != 4)
        {
            return new ErrorInfo(Resources.TkarConfigPinIsTooShort, ErrorType.Critical);
        }

        return null;

        /*Локальные функции*/
        bool IsNotCurrentRow(NullableAssignedDeviceInfo assignedDeviceInfo)
        {
            // Rows are compared by reference, so two rows with equal values are still different
            // rows.
            return assignedDeviceInfo != currentRow;
        }

        bool IsIntersect(NullableAssignedDeviceInfo assignedDeviceInfo)
        {
            return currentRow.ConflictsWith(assignedDeviceInfo);
        }

        bool IsTypeEquals(NullableAssignedDeviceInfo assignedDeviceInfo)
        {
            // Two null serials would match, but a current row with a null serial has already
            // returned the required error above.
            return assignedDeviceInfo.Assigned && assignedDeviceInfo.SerialNumber == currentRow.SerialNumber;
        }
    }

    /// <inheritdoc />
    public virtual void ReadParams(ref ModbusConfig settingsPackage)
    {
        // The lookups' EditValue values are unboxed to int and TkarModbusFormat, so each lookup
        // must hold a value of that type.
        settingsPackage.Password = passwordEdit.Text;
        settingsPackage.Slot = (int)connectionSpeedLookup.EditValue;
        settingsPackage.ModbusFormat = (TkarModbusFormat)modbusFormatLookup.EditValue;
        // A new list replaces whatever the package held before.
        settingsPackage.AssignedDevices = new List<AssignedDeviceInfo>();
        foreach (var assignedDeviceInfo in _assignedDeviceInfos)
        {
            // Assigned rows that are incomplete are left out of the result without any message.
            // ValidateChildren is where they fail.
            if (assignedDeviceInfo.Assigned && assignedDeviceInfo.IsFullyConfigured())
            {
                // The null-forgiving operator holds here because ToAssignedInfo returns null only
                // for rows that fail IsFullyConfigured.
                settingsPackage.AssignedDevices.Add(assignedDeviceInfo.ToAssignedInfo()!);
            }
        }
    }

    /// <inheritdoc />
    public virtual void WriteParams(ModbusConfig settingsPackage)
    {
        // Reset clears UsedAddresses and the rows before the new values are applied.
        Reset();
        passwordEdit.Text = settingsPackage.Password;
        connectionSpeedLookup.EditValue = settingsPackage.Slot;
        modbusFormatLookup.EditValue = settingsPackage.ModbusFormat;

        _assignedDeviceInfos.Clear();
        foreach (var assignedDeviceInfo in settingsPackage.AssignedDevices)
        {
            // The constructor sets address, then count, then serial and PIN. The initializer then
            // sets Assigned, which fills in only an address or count that is still missing.
            _assignedDeviceInfos.Add(new NullableAssignedDeviceInfo(assignedDeviceInfo)
                                     {
                                         Assigned = true,
                                     });
        }

        // Runs the discovery handler directly, so discovered serials that are not among the loaded
        // rows are added as unassigned rows and the icons are redrawn.
        ScanningDevices_OnAvailableSerialNumbersChanged_UI();
    }

    /// <inheritdoc />
    public virtual void Reset()
    {
        /*Сброс*/
        UsedAddresses = null!;
        passwordEdit.Text = null;
        // Index 0 selects the first entry of each lookup.
        connectionSpeedLookup.ItemIndex = 0;
        modbusFormatLookup.ItemIndex = 0;
        _assignedDeviceInfos.Clear();
    }

    /// <summary>
    /// Discovery can raise Changed from another thread. The grid is only updated on the UI thread.
    /// </summary>
    private void ScanningDevices_OnAvailableSerialNumbersChanged(object? sender, EventArgs args)
    {
        if (InvokeRequired)
        {
            // Invoke blocks the discovery thread until the UI update has finished.
            Invoke(new Action(ScanningDevices_OnAvailableSerialNumbersChanged_UI));
            return;
        }

        ScanningDevices_OnAvailableSerialNumbersChanged_UI();
    }

    /// <summary>
    /// Rebuilds the set of discovered serials and repaints the visibility column. It then adds an
    /// unassigned row for each discovered serial that is not already in the list. Rows are never
    /// removed here.
    /// </summary>
    private void ScanningDevices_OnAvailableSerialNumbersChanged_UI()
    {
        // Without a discovery, the set becomes empty and no rows are added.
        var unassignedSerialNumbers = _dependentDeviceInfos?.FoundSensors ?? Array.Empty<int>();
        _unassignedSerialNumbers.Clear();

        foreach (var unassignedSerialNumber in unassignedSerialNumbers)
        {
            _unassignedSerialNumbers.Add(unassignedSerialNumber);
        }

        // Only rows that are not hidden are repainted, and only in the visibility column.
        for (var rowHandle = 0; rowHandle < gridView.RowCount; rowHandle++)
        {
            if (gridView.IsRowVisible(rowHandle) == RowVisibleState.Hidden) { continue; }
            gridView.InvalidateRowCell(rowHandle, gridColumn_Visibility);
        }

        // The filter runs lazily for each serial, after the previous additions, so a serial listed
        // twice adds one row. Rows that already have the serial, assigned or not, are skipped.
        foreach (var newSerialNumber in unassignedSerialNumbers
                                       .Where(unassignedSerialNumber => _assignedDeviceInfos
                                                                       .All(assignedDeviceInfo =>
                                                                                assignedDeviceInfo.SerialNumber !=
                                                                                unassignedSerialNumber))
                )
        {
            // New rows start unassigned. Setting SerialNumber also resolves Type.
            _assignedDeviceInfos.Add(new NullableAssignedDeviceInfo
                                     {
                                         SerialNumber = newSerialNumber,
                                     });
        }
    }

    private void ButtonEdit_SettingsPassword_OnButtonClick(object? sender, ButtonPressedEventArgs e)
    {
        var tag = e.Button.Tag as string;
        // Buttons without a string tag are ignored.
        if (tag == null) { return; }

        if (tag.Equals("GeneratePassword", StringComparison.InvariantCultureIgnoreCase))
        {
            passwordEdit.Text = GenerateSettingsPassword();
        }
    }

    private void ButtonEdit_SettingsPassword_OnEditValueChanged(object? sender, EventArgs e)
    {
        // Each password change revalidates the whole control, the grid's address check included.
        ValidateChildren();
    }

    /// <summary>
    /// Builds an 8-character password from 62 letters and digits. Random bytes at or above 248 (256
    /// - 256 % 62) are drawn again, so each character is equally likely. Without this, values 0–7
    /// would be favoured.
    /// </summary>
    private string GenerateSettingsPassword()
    {
        var result = new char[_settingsPasswordLength];
        var buffer = new byte[1];
        var limit = 256 - 256 % _settingsPasswordChars.Length;

        for (var i = 0; i < result.Length; i++)
        {
            int value;
            do
            {
                // One byte per draw. A byte at or above the limit is thrown away and drawn again.
                _random.GetBytes(buffer);
                value = buffer[0];
            } while (value >= limit);

            // For example, byte 70 gives 70 % 62 = 8, the digit '8'. Byte 100 gives 38, which is
            // 'C'.
            result[i] = _settingsPasswordChars[value % _settingsPasswordChars.Length];
        }

        return new string(result);
    }

    /// <summary>
    /// Digits, then upper case, then lower case: 10 + 26 + 26 = 62 characters.
    /// </summary>
    private static char[] GenerateSettingsPasswordChars()
    {
        // Sized for exactly 62 characters, the count that the password's modulo and limit are
        // based on.
        var result = new char[10 + 26 + 26];
        var index = 0;

        // Indexes 0–9 hold '0'–'9', 10–35 hold 'A'–'Z' and 36–61 hold 'a'–'z'.
        for (var i = 0; i < 10; i++) { result[index++] = (char)('0' + i); }

        for (var i = 0; i < 26; i++) { result[index++] = (char)('A' + i); }

        for (var i = 0; i < 26; i++) { result[index++] = (char)('a' + i); }

        return result;
    }

    /// <inheritdoc />
    public override bool ValidateChildren()
    {
        // Old errors are cleared first, and the password check sets its error again when it still
        // fails.
        errorProvider.ClearErrors();
        var namedAssignedDevices =
            _assignedDeviceInfos.Where(assignedDeviceInfo => assignedDeviceInfo.Assigned).ToArray();

        // An incomplete assigned row returns false before child validation, so the password check
        // does not run in that case.
        var result = namedAssignedDevices.All(namedAssignedDevice => namedAssignedDevice.IsFullyConfigured());
        if (result == false) { return false; }

        // After the check above, every address and count here has a value.
        var countAllAddresses = namedAssignedDevices.Sum(assignedDeviceInfo => assignedDeviceInfo.AddressesCount!.Value);
        // Each row is expanded into the addresses it occupies. For example, rows at 10 with count
        // 2 and at 11 with count 1 give 3 in total but only 2 distinct addresses, so the check
        // fails.
        var countUniqueAddresses = namedAssignedDevices.SelectMany(assignedDeviceInfo
                                                                       => Enumerable.Range(
                                                                           assignedDeviceInfo.Address!.Value,
                                                                           assignedDeviceInfo.AddressesCount!
                                                                                             .Value)
                                                                  )
                                                       .Distinct().Count();
        var unique = countUniqueAddresses == countAllAddresses;
        // The non-short-circuit & makes sure child validation always runs and shows its errors,
        // even when the address check has already failed.
        return base.ValidateChildren(ValidationConstraints.Enabled) & unique;
    }

    /// <summary>
    /// Rejects the default password, cancels validation and marks the field critical.
    /// </summary>
    private void ButtonEdit_SettingsPassword_OnValidating(object sender, CancelEventArgs e)
    {
        // The password is compared with a fixed default string, exactly and with case.
        if (passwordEdit.Text.Equals("testtest"))
        {
            errorProvider.SetError(passwordEdit, Resources.TklsSettingsDefaultPasswordError, ErrorType.Critical);
            // Cancelling keeps validation failed, and with AutoValidate set to
            // EnableAllowFocusChange the user can still move focus.
            e.Cancel = true;
        }
    }

    /// <inheritdoc />
    public override void OnParentVisibleChanged(bool isParentVisible)
    {
        base.OnParentVisibleChanged(isParentVisible);

        if (_dependentDeviceInfos is not null)
        {
            // Scanning runs only while the parent is visible, and it resumes when the parent is
            // shown again.
            _dependentDeviceInfos.Enabled = isParentVisible;
        }
    }

    /// <inheritdoc />
    protected override void Dispose(bool disposing)
    {
        // components is released only on the disposing path, and the discovery is released on both
        // paths.
        if (disposing) { components?.Dispose(); }

        _dependentDeviceInfos?.Dispose();
        base.Dispose(disposing);
    }

    /// <summary>
    /// Runs only after AssignedDevices_OnContentChanged has paused notifications. It focuses the
    /// remembered row, turns notifications back on and refreshes so the paused additions appear.
    /// </summary>
    private void GridView_OnHiddenEditor(object? sender, EventArgs e)
    {
        // When notifications were never paused, an ordinary editor close does nothing.
        if (_assignedDeviceInfos.RaiseEvents) { return; }

        if (_rowToFocus != null)
        {
            // IndexOf is -1 when the remembered row has been removed in the meantime. Focus is
            // then left where it is.
            var index = _assignedDeviceInfos.IndexOf(_rowToFocus);
            if (index >= 0)
            {
                // Focus is first moved to row 0 so that the next assignment is always a real
                // change, even if the handle already matches.
                gridView.FocusedRowHandle = 0;
                gridView.FocusedRowHandle = gridView.GetRowHandle(index);
            }

            _rowToFocus = null;
        }

        _assignedDeviceInfos.RaiseEvents = true;
        gridView.RefreshData();
    }

    /// <summary>
    /// Builds the layout groups, grid bands, columns and repository editors, takes captions and
    /// button settings from resources, and wires the event handlers, the Load handler included.
    /// </summary>
    private void InitializeComponent()
    {
        components = new Container();
        var resources = new ComponentResourceManager(typeof(TkarConfigControl));
        var editorButtonImageOptions1 = new EditorButtonImageOptions();
        var serializableAppearanceObject1 = new SerializableAppearanceObject();
        var serializableAppearanceObject2 = new SerializableAppearanceObject();
        var serializableAppearanceObject3 = new SerializableAppearanceObject();
        var serializableAppearanceObject4 = new SerializableAppearanceObject();
        var editorButtonImageOptions2 = new EditorButtonImageOptions();
        var serializableAppearanceObject5 = new SerializableAppearanceObject();
        var serializableAppearanceObject6 = new SerializableAppearanceObject();
        var serializableAppearanceObject7 = new SerializableAppearanceObject();
        var serializableAppearanceObject8 = new SerializableAppearanceObject();
        layoutControl = new NoCustomizationLayoutControl();
        gridControl = new GridControl();
        gridView = new BandedGridView();
        gridBand_Visibility = new GridBand();
        gridColumn_Visibility = new BandedGridColumn();
        gridBand_Type = new GridBand();
        gridColumn_Type = new BandedGridColumn();
        gridBand_SerialNumber = new GridBand();
        gridColumn_SerialNumber = new BandedGridColumn();
        repositoryItemSpinEdit_SerialNumber = new RepositoryItemSpinEdit();
        gridBand_Assigned = new GridBand();
        gridColumn_Assigned = new BandedGridColumn();
        repositoryItemCheckEdit_Assigned = new RepositoryItemCheckEdit();
        gridBand_AddressSettings = new GridBand();
        gridBand_AddressesCount = new GridBand();
        gridColumn_AddressesCount = new BandedGridColumn();
        repositoryItemLookUpEdit_AddressesCount = new RepositoryItemLookUpEdit();
        gridBand_Address = new GridBand();
        gridColumn_Address = new BandedGridColumn();
        repositoryItemSpinEdit_Address = new RepositoryItemSpinEdit();
        gridBand_Pin = new GridBand();
        gridColumn_Pin = new BandedGridColumn();
        repositoryItemTextEdit_Pin = new RepositoryItemTextEdit();
        gridBand_Remove = new GridBand();
        gridColumn_Remove = new BandedGridColumn();
        repositoryItemButtonEdit_Remove = new RepositoryItemButtonEdit();
        repositoryItemSpinEdit_MultiAddress = new RepositoryItemSpinEdit();
        connectionSpeedLookup = new LookUpEdit();
        passwordEdit = new ButtonEdit();
        modbusFormatLookup = new LookUpEdit();
        rootGroup = new LayoutControlGroup();
        baseSettingsGroup = new LayoutControlGroup();
        connectionSpeedItem = new LayoutControlItem();
        passwordItem = new LayoutControlItem();
        modbusFormatItem = new LayoutControlItem();
        devicesGroup = new LayoutControlGroup();
        sensorsItem = new LayoutControlItem();
        nearSettingsSpace = new EmptySpaceItem();
        errorProvider = new DXErrorProvider(components);
        ((ISupportInitialize)layoutControl).BeginInit();
        layoutControl.SuspendLayout();
        ((ISupportInitialize)gridControl).BeginInit();
        ((ISupportInitialize)gridView).BeginInit();
        ((ISupportInitialize)repositoryItemSpinEdit_SerialNumber).BeginInit();
        ((ISupportInitialize)repositoryItemCheckEdit_Assigned).BeginInit();
        ((ISupportInitialize)repositoryItemLookUpEdit_AddressesCount).BeginInit();
        ((ISupportInitialize)repositoryItemSpinEdit_Address).BeginInit();
        ((ISupportInitialize)repositoryItemTextEdit_Pin).BeginInit();
        ((ISupportInitialize)repositoryItemButtonEdit_Remove).BeginInit();
        ((ISupportInitialize)repositoryItemSpinEdit_MultiAddress).BeginInit();
        ((ISupportInitialize)connectionSpeedLookup.Properties).BeginInit();
        ((ISupportInitialize)passwordEdit.Properties).BeginInit();
        ((ISupportInitialize)modbusFormatLookup.Properties).BeginInit();
        ((ISupportInitialize)rootGroup).BeginInit();
        ((ISupportInitialize)baseSettingsGroup).BeginInit();
        ((ISupportInitialize)connectionSpeedItem).BeginInit();
        ((ISupportInitialize)passwordItem).BeginInit();
        ((ISupportInitialize)modbusFormatItem).BeginInit();
        ((ISupportInitialize)devicesGroup).BeginInit();
        ((ISupportInitialize)sensorsItem).BeginInit();
        ((ISupportInitialize)nearSettingsSpace).BeginInit();
        ((ISupportInitialize)errorProvider).BeginInit();
        SuspendLayout();
        //
        // layoutControl
        //
        layoutControl.Controls.Add(gridControl);
        layoutControl.Controls.Add(connectionSpeedLookup);
        layoutControl.Controls.Add(passwordEdit);
        layoutControl.Controls.Add(modbusFormatLookup);
        resources.ApplyResources(layoutControl, "layoutControl");
        layoutControl.Name = "layoutControl";
        layoutControl.OptionsView.UseDefaultDragAndDropRendering = false;
        layoutControl.Root = rootGroup;
        //
        // gridControl
        //
        resources.ApplyResources(gridControl, "gridControl_Devices");
        gridControl.MainView = gridView;
        gridControl.Name = "gridControl_Devices";
        gridControl.RepositoryItems.AddRange(new RepositoryItem[]
        {
            repositoryItemSpinEdit_SerialNumber,
            repositoryItemSpinEdit_Address,
            repositoryItemSpinEdit_MultiAddress,
            repositoryItemTextEdit_Pin,
            repositoryItemButtonEdit_Remove,
            repositoryItemCheckEdit_Assigned,
            repositoryItemLookUpEdit_AddressesCount,
        });
        gridControl.ViewCollection.AddRange(new BaseView[] { gridView });
        //
        // gridView
        //
        gridView.Appearance.HeaderPanel.Options.UseTextOptions = true;
        gridView.Appearance.HeaderPanel.TextOptions.WordWrap = WordWrap.Wrap;
        gridView.Bands.AddRange(new GridBand[]
        {
            gridBand_Visibility,
            gridBand_Type,
            gridBand_SerialNumber,
            gridBand_Assigned,
            gridBand_AddressSettings,
            gridBand_Pin,
            gridBand_Remove,
        });
        gridView.Columns.AddRange(new BandedGridColumn[]
        {
            gridColumn_Visibility,
            gridColumn_Type,
            gridColumn_SerialNumber,
            gridColumn_Address,
            gridColumn_AddressesCount,
            gridColumn_Pin,
            gridColumn_Assigned,
            gridColumn_Remove,
        });
        gridView.FocusRectStyle = DrawFocusRectStyle.None;
        gridView.GridControl = gridControl;
        gridView.Name = "gridView_Devices";
        gridView.OptionsCustomization.AllowColumnMoving = false;
        gridView.OptionsCustomization.AllowColumnResizing = false;
        gridView.OptionsCustomization.AllowFilter = false;
        gridView.OptionsCustomization.AllowGroup = false;
        gridView.OptionsCustomization.AllowMergedGrouping = DefaultBoolean.False;
        gridView.OptionsCustomization.AllowQuickHideColumns = false;
        gridView.OptionsFilter.AllowFilterEditor = false;
        gridView.OptionsFind.AllowFindPanel = false;
        gridView.OptionsMenu.EnableColumnMenu = false;
        gridView.OptionsMenu.EnableFooterMenu = false;
        gridView.OptionsPrint.AllowMultilineHeaders = true;
        gridView.OptionsView.AllowHtmlDrawHeaders = true;
        gridView.OptionsView.ColumnHeaderAutoHeight = DefaultBoolean.True;
        gridView.OptionsView.NewItemRowPosition = NewItemRowPosition.Bottom;
        gridView.OptionsView.ShowButtonMode = ShowButtonModeEnum.ShowAlways;
        gridView.OptionsView.ShowColumnHeaders = false;
        gridView.OptionsView.ShowGroupPanel = false;
        gridView.OptionsView.ShowIndicator = false;
        gridView.CustomDrawRowIndicator += DevicesGridView_OnCustomDrawRowIndicator;
        gridView.CustomDrawCell += DevicesGridView_OnCustomDrawCell;
        gridView.CustomRowCellEdit += DevicesGridView_OnCustomRowCellEdit;
        gridView.ShowingEditor += DevicesGridView_OnShowingEditor;
        gridView.ShownEditor += DevicesGridView_OnShownEditor;
        gridView.CustomUnboundColumnData += DeviceGridView_OnCustomUnboundColumnData;
        gridView.CustomColumnDisplayText += DevicesGridView_OnCustomColumnDisplayText;
        //
        // gridBand_Visibility
        //
        gridBand_Visibility.AppearanceHeader.Options.UseTextOptions = true;
        gridBand_Visibility.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
        resources.ApplyResources(gridBand_Visibility, "gridBand_Visibility");
        gridBand_Visibility.Columns.Add(gridColumn_Visibility);
        gridBand_Visibility.OptionsBand.AllowMove = false;
        gridBand_Visibility.OptionsBand.AllowSize = false;
        gridBand_Visibility.OptionsBand.FixedWidth = true;
        gridBand_Visibility.OptionsBand.ShowCaption = false;
        gridBand_Visibility.VisibleIndex = 0;
        //
        // gridColumn_Visibility
        //
        gridColumn_Visibility.AppearanceHeader.Options.UseTextOptions = true;
        gridColumn_Visibility.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
        gridColumn_Visibility.FieldName = "Visible_lijvhosdciusyd";
        gridColumn_Visibility.MinWidth = 30;
        gridColumn_Visibility.Name = "gridColumn_Visibility";
        gridColumn_Visibility.OptionsColumn.AllowEdit = false;
        gridColumn_Visibility.OptionsColumn.AllowFocus = false;
        gridColumn_Visibility.OptionsColumn.AllowMove = false;
        gridColumn_Visibility.OptionsColumn.AllowShowHide = false;
        gridColumn_Visibility.OptionsColumn.AllowSize = false;
        gridColumn_Visibility.OptionsColumn.FixedWidth = true;
        gridColumn_Visibility.OptionsFilter.AllowAutoFilter = false;
        gridColumn_Visibility.OptionsFilter.AllowFilter = false;
        gridColumn_Visibility.UnboundDataType = typeof(string);
        resources.ApplyResources(gridColumn_Visibility, "gridColumn_Visibility");
        //
        // gridBand_Type
        //
        gridBand_Type.AppearanceHeader.Options.UseTextOptions = true;
        gridBand_Type.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
        resources.ApplyResources(gridBand_Type, "gridBand_Type");
        gridBand_Type.Columns.Add(gridColumn_Type);
        gridBand_Type.OptionsBand.AllowMove = false;
        gridBand_Type.VisibleIndex = 1;
        //
        // gridColumn_Type
        //
        gridColumn_Type.AppearanceHeader.Options.UseTextOptions = true;
        gridColumn_Type.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
        gridColumn_Type.FieldName = "Type";
        gridColumn_Type.Name = "gridColumn_Type";
        gridColumn_Type.OptionsColumn.AllowEdit = false;
        gridColumn_Type.OptionsColumn.AllowFocus = false;
        gridColumn_Type.OptionsColumn.AllowGroup = DefaultBoolean.False;
        gridColumn_Type.OptionsColumn.AllowMove = false;
        gridColumn_Type.OptionsColumn.AllowShowHide = false;
        gridColumn_Type.OptionsColumn.AllowSort = DefaultBoolean.False;
        gridColumn_Type.OptionsColumn.ReadOnly = true;
        gridColumn_Type.OptionsFilter.AllowAutoFilter = false;
        gridColumn_Type.OptionsFilter.AllowFilter = false;
        resources.ApplyResources(gridColumn_Type, "gridColumn_Type");
        //
        // gridBand_SerialNumber
        //
        gridBand_SerialNumber.AppearanceHeader.Options.UseTextOptions = true;
        gridBand_SerialNumber.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
        resources.ApplyResources(gridBand_SerialNumber, "gridBand_SerialNumber");
        gridBand_SerialNumber.Columns.Add(gridColumn_SerialNumber);
        gridBand_SerialNumber.OptionsBand.AllowMove = false;
        gridBand_SerialNumber.VisibleIndex = 2;
        //
        // gridColumn_SerialNumber
        //
        gridColumn_SerialNumber.AppearanceHeader.Options.UseTextOptions = true;
        gridColumn_SerialNumber.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
        gridColumn_SerialNumber.ColumnEdit = repositoryItemSpinEdit_SerialNumber;
        gridColumn_SerialNumber.FieldName = "SerialNumber";
        gridColumn_SerialNumber.Name = "gridColumn_SerialNumber";
        gridColumn_SerialNumber.OptionsColumn.AllowGroup = DefaultBoolean.False;
        gridColumn_SerialNumber.OptionsColumn.AllowMove = false;
        gridColumn_SerialNumber.OptionsColumn.AllowShowHide = false;
        gridColumn_SerialNumber.OptionsColumn.AllowSort = DefaultBoolean.False;
        gridColumn_SerialNumber.OptionsFilter.AllowAutoFilter = false;
        gridColumn_SerialNumber.OptionsFilter.AllowFilter = false;
        resources.ApplyResources(gridColumn_SerialNumber, "gridColumn_SerialNumber");
        //
        // repositoryItemSpinEdit_SerialNumber
        //
        resources.ApplyResources(repositoryItemSpinEdit_SerialNumber, "repositoryItemSpinEdit_SerialNumber");
        repositoryItemSpinEdit_SerialNumber.Buttons.AddRange(new EditorButton[]
        {
            new EditorButton((ButtonPredefines)resources.GetObject("repositoryItemSpinEdit_SerialNumber.Buttons")),
        });
        repositoryItemSpinEdit_SerialNumber.IsFloatValue = false;
        repositoryItemSpinEdit_SerialNumber.MaskSettings.Set("mask", "D8");
        repositoryItemSpinEdit_SerialNumber.MaxValue = new decimal(new int[] { 99999999, 0, 0, 0 });
        repositoryItemSpinEdit_SerialNumber.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
        repositoryItemSpinEdit_SerialNumber.Name = "repositoryItemSpinEdit_SerialNumber";
        repositoryItemSpinEdit_SerialNumber.EditValueChanged += RepositoryItemSpinEdit_Address_OnEditValueChanged;
        //
        // gridBand_Assigned
        //
        gridBand_Assigned.AppearanceHeader.Options.UseTextOptions = true;
        gridBand_Assigned.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
        resources.ApplyResources(gridBand_Assigned, "gridBand_Assigned");
        gridBand_Assigned.Columns.Add(gridColumn_Assigned);
        gridBand_Assigned.OptionsBand.AllowMove = false;
        gridBand_Assigned.VisibleIndex = 3;
        //
        // gridColumn_Assigned
        //
        gridColumn_Assigned.AppearanceHeader.Options.UseTextOptions = true;
        gridColumn_Assigned.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
        gridColumn_Assigned.ColumnEdit = repositoryItemCheckEdit_Assigned;
        gridColumn_Assigned.FieldName = "Assigned";
        gridColumn_Assigned.Name = "gridColumn_Assigned";
        gridColumn_Assigned.OptionsColumn.AllowGroup = DefaultBoolean.False;
        gridColumn_Assigned.OptionsColumn.AllowMove = false;
        gridColumn_Assigned.OptionsColumn.AllowShowHide = false;
        gridColumn_Assigned.OptionsColumn.AllowSort = DefaultBoolean.False;
        gridColumn_Assigned.OptionsFilter.AllowAutoFilter = false;
        gridColumn_Assigned.OptionsFilter.AllowFilter = false;
        resources.ApplyResources(gridColumn_Assigned, "gridColumn_Assigned");
        //
        // repositoryItemCheckEdit_Assigned
        //
        resources.ApplyResources(repositoryItemCheckEdit_Assigned, "repositoryItemCheckEdit_Assigned");
        repositoryItemCheckEdit_Assigned.Name = "repositoryItemCheckEdit_Assigned";
        repositoryItemCheckEdit_Assigned.EditValueChanged += RepositoryItemCheckEdit_Assigned_OnEditValueChanged;
        //
        // gridBand_AddressSettings
        //
        gridBand_AddressSettings.AppearanceHeader.Options.UseTextOptions = true;
        gridBand_AddressSettings.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
        resources.ApplyResources(gridBand_AddressSettings, "gridBand_AddressSettings");
        gridBand_AddressSettings.Children.AddRange(new GridBand[] { gridBand_AddressesCount, gridBand_Address });
        gridBand_AddressSettings.OptionsBand.AllowMove = false;
        gridBand_AddressSettings.VisibleIndex = 4;
        //
        // gridBand_AddressesCount
        //
        gridBand_AddressesCount.AppearanceHeader.Options.UseTextOptions = true;
        gridBand_AddressesCount.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
        resources.ApplyResources(gridBand_AddressesCount, "gridBand_AddressesCount");
        gridBand_AddressesCount.Columns.Add(gridColumn_AddressesCount);
        gridBand_AddressesCount.OptionsBand.AllowMove = false;
        gridBand_AddressesCount.VisibleIndex = 0;
        //
        // gridColumn_AddressesCount
        //
        gridColumn_AddressesCount.AppearanceHeader.Options.UseTextOptions = true;
        gridColumn_AddressesCount.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
        gridColumn_AddressesCount.ColumnEdit = repositoryItemLookUpEdit_AddressesCount;
        gridColumn_AddressesCount.FieldName = "AddressesCount";
        gridColumn_AddressesCount.Name = "gridColumn_AddressesCount";
        gridColumn_AddressesCount.OptionsColumn.AllowGroup = DefaultBoolean.False;
        gridColumn_AddressesCount.OptionsColumn.AllowMove = false;
        gridColumn_AddressesCount.OptionsColumn.AllowShowHide = false;
        gridColumn_AddressesCount.OptionsColumn.AllowSort = DefaultBoolean.False;
        gridColumn_AddressesCount.OptionsFilter.AllowAutoFilter = false;
        gridColumn_AddressesCount.OptionsFilter.AllowFilter = false;
        resources.ApplyResources(gridColumn_AddressesCount, "gridColumn_AddressesCount");
        //
        // repositoryItemLookUpEdit_AddressesCount
        //
        resources.ApplyResources(repositoryItemLookUpEdit_AddressesCount, "repositoryItemLookUpEdit_AddressesCount");
        repositoryItemLookUpEdit_AddressesCount.Buttons.AddRange(new EditorButton[]
        {
            new EditorButton((ButtonPredefines)resources.GetObject("repositoryItemLookUpEdit_AddressesCount.Buttons")),
        });
        repositoryItemLookUpEdit_AddressesCount.Name = "repositoryItemLookUpEdit_AddressesCount";
        repositoryItemLookUpEdit_AddressesCount.EditValueChanged += RepositoryItemSpinEdit_Address_OnEditValueChanged;
        //
        // gridBand_Address
        //
        gridBand_Address.AppearanceHeader.Options.UseTextOptions = true;
        gridBand_Address.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
        resources.ApplyResources(gridBand_Address, "gridBand_Address");
        gridBand_Address.Columns.Add(gridColumn_Address);
        gridBand_Address.OptionsBand.AllowMove = false;
        gridBand_Address.VisibleIndex = 1;
        //
        // gridColumn_Address
        //
        gridColumn_Address.AppearanceHeader.Options.UseTextOptions = true;
        gridColumn_Address.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
        gridColumn_Address.AppearanceHeader.TextOptions.WordWrap = WordWrap.Wrap;
        gridColumn_Address.ColumnEdit = repositoryItemSpinEdit_Address;
        gridColumn_Address.FieldName = "Address";
        gridColumn_Address.Name = "gridColumn_Address";
        gridColumn_Address.OptionsColumn.AllowGroup = DefaultBoolean.False;
        gridColumn_Address.OptionsColumn.AllowMove = false;
        gridColumn_Address.OptionsColumn.AllowShowHide = false;
        gridColumn_Address.OptionsColumn.AllowSort = DefaultBoolean.False;
        gridColumn_Address.OptionsFilter.AllowAutoFilter = false;
        gridColumn_Address.OptionsFilter.AllowFilter = false;
        resources.ApplyResources(gridColumn_Address, "gridColumn_Address");
        //
        // repositoryItemSpinEdit_Address
        //
        resources.ApplyResources(repositoryItemSpinEdit_Address, "repositoryItemSpinEdit_Address");
        repositoryItemSpinEdit_Address.Buttons.AddRange(new EditorButton[]
        {
            new EditorButton((ButtonPredefines)resources.GetObject("repositoryItemSpinEdit_Address.Buttons")),
        });
        repositoryItemSpinEdit_Address.IsFloatValue = false;
        repositoryItemSpinEdit_Address.MaskSettings.Set("mask", "N00");
        repositoryItemSpinEdit_Address.MaxValue = new decimal(new int[] { 254, 0, 0, 0 });
        repositoryItemSpinEdit_Address.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
        repositoryItemSpinEdit_Address.Name = "repositoryItemSpinEdit_Address";
        repositoryItemSpinEdit_Address.ButtonClick += RepositoryItemButtonEdit_Remove_OnButtonClick;
        repositoryItemSpinEdit_Address.EditValueChanged += RepositoryItemSpinEdit_Address_OnEditValueChanged;
        //
        // gridBand_Pin
        //
        gridBand_Pin.AppearanceHeader.Options.UseTextOptions = true;
        gridBand_Pin.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
        resources.ApplyResources(gridBand_Pin, "gridBand_Pin");
        gridBand_Pin.Columns.Add(gridColumn_Pin);
        gridBand_Pin.OptionsBand.AllowMove = false;
        gridBand_Pin.VisibleIndex = 5;
        //
        // gridColumn_Pin
        //
        gridColumn_Pin.AppearanceCell.Options.UseTextOptions = true;
        gridColumn_Pin.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
        gridColumn_Pin.AppearanceHeader.Options.UseTextOptions = true;
        gridColumn_Pin.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
        gridColumn_Pin.ColumnEdit = repositoryItemTextEdit_Pin;
        gridColumn_Pin.FieldName = "PinCode";
        gridColumn_Pin.Name = "gridColumn_Pin";
        gridColumn_Pin.OptionsColumn.AllowGroup = DefaultBoolean.False;
        gridColumn_Pin.OptionsColumn.AllowMove = false;
        gridColumn_Pin.OptionsColumn.AllowShowHide = false;
        gridColumn_Pin.OptionsColumn.AllowSort = DefaultBoolean.False;
        gridColumn_Pin.OptionsFilter.AllowAutoFilter = false;
        gridColumn_Pin.OptionsFilter.AllowFilter = false;
        resources.ApplyResources(gridColumn_Pin, "gridColumn_Pin");
        //
        // repositoryItemTextEdit_Pin
        //
        resources.ApplyResources(repositoryItemTextEdit_Pin, "repositoryItemTextEdit_Pin");
        repositoryItemTextEdit_Pin.EditValueChangedFiringMode = EditValueChangedFiringMode.Buffered;
        repositoryItemTextEdit_Pin.MaskSettings.Set("MaskManagerType", typeof(RegularMaskManager));
        repositoryItemTextEdit_Pin.MaskSettings.Set("mask", "[0-9a-zA-Z]{0,4}");
        repositoryItemTextEdit_Pin.MaskSettings.Set("placeholder", '_');
        repositoryItemTextEdit_Pin.MaskSettings.Set("saveLiterals", false);
        repositoryItemTextEdit_Pin.Name = "repositoryItemTextEdit_Pin";
        repositoryItemTextEdit_Pin.EditValueChanged += RepositoryItemSpinEdit_Address_OnEditValueChanged;
        //
        // gridBand_Remove
        //
        gridBand_Remove.AppearanceHeader.Options.UseTextOptions = true;
        gridBand_Remove.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
        gridBand_Remove.Columns.Add(gridColumn_Remove);
        resources.ApplyResources(gridBand_Remove, "gridBand_Remove");
        gridBand_Remove.VisibleIndex = -1;
        //
        // gridColumn_Remove
        //
        gridColumn_Remove.ColumnEdit = repositoryItemButtonEdit_Remove;
        gridColumn_Remove.Name = "gridColumn_Remove";
        gridColumn_Remove.OptionsColumn.FixedWidth = true;
        resources.ApplyResources(gridColumn_Remove, "gridColumn_Remove");
        //
        // repositoryItemButtonEdit_Remove
        //
        resources.ApplyResources(repositoryItemButtonEdit_Remove, "repositoryItemButtonEdit_Remove");
        repositoryItemButtonEdit_Remove.Buttons.AddRange(new EditorButton[]
        {
            new EditorButton((ButtonPredefines)resources.GetObject("repositoryItemButtonEdit_Remove.Buttons"),
                             resources.GetString("repositoryItemButtonEdit_Remove.Buttons1"),
                             (int)resources.GetObject("repositoryItemButtonEdit_Remove.Buttons2"),
                             (bool)resources.GetObject("repositoryItemButtonEdit_Remove.Buttons3"),
                             (bool)resources.GetObject("repositoryItemButtonEdit_Remove.Buttons4"),
                             (bool)resources.GetObject("repositoryItemButtonEdit_Remove.Buttons5"),
                             editorButtonImageOptions1,
                             new KeyShortcut(Keys.None),
                             serializableAppearanceObject1,
                             serializableAppearanceObject2,
                             serializableAppearanceObject3,
                             serializableAppearanceObject4,
                             resources.GetString("repositoryItemButtonEdit_Remove.Buttons6"),
                             resources.GetString("repositoryItemButtonEdit_Remove.Buttons7"),
                             (SuperToolTip)resources.GetObject("repositoryItemButtonEdit_Remove.Buttons8"),
                             (ToolTipAnchor)resources.GetObject("repositoryItemButtonEdit_Remove.Buttons9")),
        });
        repositoryItemButtonEdit_Remove.Name = "repositoryItemButtonEdit_Remove";
        repositoryItemButtonEdit_Remove.TextEditStyle = TextEditStyles.DisableTextEditor;
        //
        // repositoryItemSpinEdit_MultiAddress
        //
        resources.ApplyResources(repositoryItemSpinEdit_MultiAddress, "repositoryItemSpinEdit_MultiAddress");
        repositoryItemSpinEdit_MultiAddress.Buttons.AddRange(new EditorButton[]
        {
            new EditorButton((ButtonPredefines)resources.GetObject("repositoryItemSpinEdit_MultiAddress.Buttons")),
        });
        repositoryItemSpinEdit_MultiAddress.IsFloatValue = false;
        repositoryItemSpinEdit_MultiAddress.MaskSettings.Set("mask", "N00");
        repositoryItemSpinEdit_MultiAddress.MaxValue = new decimal(new int[] { 253, 0, 0, 0 });
        repositoryItemSpinEdit_MultiAddress.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
        repositoryItemSpinEdit_MultiAddress.Name = "repositoryItemSpinEdit_MultiAddress";
        repositoryItemSpinEdit_MultiAddress.EditValueChanged += RepositoryItemSpinEdit_Address_OnEditValueChanged;
        //
        // connectionSpeedLookup
        //
        resources.ApplyResources(connectionSpeedLookup, "lookUpEdit_ConnectionSpeed");
        connectionSpeedLookup.Name = "lookUpEdit_ConnectionSpeed";
        connectionSpeedLookup.Properties.Appearance.Options.UseTextOptions = true;
        connectionSpeedLookup.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
        connectionSpeedLookup.Properties.Buttons.AddRange(new EditorButton[]
        {
            new EditorButton((ButtonPredefines)resources.GetObject("lookUpEdit_ConnectionSpeed.Properties.Buttons")),
        });
        connectionSpeedLookup.StyleController = layoutControl;
        //
        // passwordEdit
        //
        resources.ApplyResources(passwordEdit, "buttonEdit_SettingsPassword");
        passwordEdit.Name = "buttonEdit_SettingsPassword";
        passwordEdit.Properties.Appearance.Options.UseTextOptions = true;
        passwordEdit.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
        editorButtonImageOptions2.SvgImage = Resources.ImageRefresh;
        editorButtonImageOptions2.SvgImageSize = new Size(16, 16);
        passwordEdit.Properties.Buttons.AddRange(new EditorButton[]
        {
            new EditorButton((ButtonPredefines)resources.GetObject("buttonEdit_SettingsPassword.Properties.Buttons"),
                             resources.GetString("buttonEdit_SettingsPassword.Properties.Buttons1"),
                             (int)resources.GetObject("buttonEdit_SettingsPassword.Properties.Buttons2"),
                             (bool)resources.GetObject("buttonEdit_SettingsPassword.Properties.Buttons3"),
                             (bool)resources.GetObject("buttonEdit_SettingsPassword.Properties.Buttons4"),
                             (bool)resources.GetObject("buttonEdit_SettingsPassword.Properties.Buttons5"),
                             editorButtonImageOptions2,
                             new KeyShortcut(Keys.None),
                             serializableAppearanceObject5,
                             serializableAppearanceObject6,
                             serializableAppearanceObject7,
                             serializableAppearanceObject8,
                             resources.GetString("buttonEdit_SettingsPassword.Properties.Buttons6"),
                             resources.GetString("buttonEdit_SettingsPassword.Properties.Buttons7"),
                             (SuperToolTip)resources.GetObject("buttonEdit_SettingsPassword.Properties.Buttons8"),
                             (ToolTipAnchor)resources.GetObject("buttonEdit_SettingsPassword.Properties.Buttons9")),
        });
        passwordEdit.Properties.Mask.EditMask = resources.GetString("buttonEdit_SettingsPassword.Properties.Mask.EditMask");
        passwordEdit.Properties.Mask.MaskType = (MaskType)resources.GetObject("buttonEdit_SettingsPassword.Properties.Mask.MaskType");
        passwordEdit.StyleController = layoutControl;
        passwordEdit.ButtonClick += ButtonEdit_SettingsPassword_OnButtonClick;
        passwordEdit.EditValueChanged += ButtonEdit_SettingsPassword_OnEditValueChanged;
        passwordEdit.Validating += ButtonEdit_SettingsPassword_OnValidating;
        //
        // modbusFormatLookup
        //
        resources.ApplyResources(modbusFormatLookup, "lookUpEdit_ModbusFormat");
        modbusFormatLookup.Name = "lookUpEdit_ModbusFormat";
        modbusFormatLookup.Properties.Appearance.Options.UseTextOptions = true;
        modbusFormatLookup.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
        modbusFormatLookup.Properties.Buttons.AddRange(new EditorButton[]
        {
            new EditorButton((ButtonPredefines)resources.GetObject("lookUpEdit_ModbusFormat.Properties.Buttons")),
        });
        modbusFormatLookup.StyleController = layoutControl;
        //
        // rootGroup
        //
        rootGroup.EnableIndentsWithoutBorders = DefaultBoolean.True;
        rootGroup.GroupBordersVisible = false;
        rootGroup.Items.AddRange(new BaseLayoutItem[] { baseSettingsGroup, devicesGroup, nearSettingsSpace });
        rootGroup.Name = "Root";
        rootGroup.OptionsItemText.TextToControlDistance = 15;
        rootGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
        rootGroup.Size = new Size(722, 486);
        rootGroup.TextVisible = false;
        //
        // baseSettingsGroup
        //
        baseSettingsGroup.EnableIndentsWithoutBorders = DefaultBoolean.True;
        baseSettingsGroup.GroupBordersVisible = false;
        baseSettingsGroup.Items.AddRange(new BaseLayoutItem[] { connectionSpeedItem, passwordItem, modbusFormatItem });
        baseSettingsGroup.Location = new Point(0, 0);
        baseSettingsGroup.Name = "layoutControlGroup_BaseSettings";
        baseSettingsGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(6, 6, 0, 0);
        baseSettingsGroup.Size = new Size(376, 82);
        baseSettingsGroup.TextVisible = false;
        //
        // connectionSpeedItem
        //
        connectionSpeedItem.Control = connectionSpeedLookup;
        connectionSpeedItem.Location = new Point(0, 26);
        connectionSpeedItem.Name = "layoutControlItem_ConnectionSpeed";
        connectionSpeedItem.Size = new Size(360, 26);
        resources.ApplyResources(connectionSpeedItem, "layoutControlItem_ConnectionSpeed");
        connectionSpeedItem.TextSize = new Size(137, 16);
        //
        // passwordItem
        //
        passwordItem.Control = passwordEdit;
        passwordItem.Location = new Point(0, 0);
        passwordItem.Name = "layoutControlItem_SettingsPassword";
        passwordItem.Size = new Size(360, 26);
        resources.ApplyResources(passwordItem, "layoutControlItem_SettingsPassword");
        passwordItem.TextSize = new Size(137, 16);
        //
        // modbusFormatItem
        //
        modbusFormatItem.Control = modbusFormatLookup;
        resources.ApplyResources(modbusFormatItem, "layoutControlItem_ModbusFormat");
        modbusFormatItem.Location = new Point(0, 52);
        modbusFormatItem.Name = "layoutControlItem_ModbusFormat";
        modbusFormatItem.Size = new Size(360, 26);
        modbusFormatItem.TextSize = new Size(137, 16);
        //
        // devicesGroup
        //
        devicesGroup.Items.AddRange(new BaseLayoutItem[] { sensorsItem });
        devicesGroup.Location = new Point(0, 82);
        devicesGroup.Name = "layoutControlGroup_Devices";
        devicesGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(6, 6, 6, 6);
        devicesGroup.Size = new Size(722, 404);
        resources.ApplyResources(devicesGroup, "layoutControlGroup_Devices");
        //
        // sensorsItem
        //
        sensorsItem.Control = gridControl;
        sensorsItem.Location = new Point(0, 0);
        sensorsItem.MinSize = new Size(200, 150);
        sensorsItem.Name = "layoutControlItem_Sensors";
        sensorsItem.Size = new Size(704, 367);
        sensorsItem.SizeConstraintsType = SizeConstraintsType.Custom;
        sensorsItem.TextSize = new Size(0, 0);
        sensorsItem.TextVisible = false;
        //
        // nearSettingsSpace
        //
        nearSettingsSpace.AllowHotTrack = false;
        nearSettingsSpace.Location = new Point(376, 0);
        nearSettingsSpace.Name = "emptySpaceItem_NearSettings";
        nearSettingsSpace.Size = new Size(346, 82);
        nearSettingsSpace.TextSize = new Size(0, 0);
        //
        // errorProvider
        //
        errorProvider.ContainerControl = this;
        //
        // TkarConfigControl
        //
        AutoScaleMode = AutoScaleMode.Inherit;
        AutoValidate = AutoValidate.EnableAllowFocusChange;
        Controls.Add(layoutControl);
        Name = "TkarConfigControl";
        resources.ApplyResources(this, "$this");
        Load += Load_OnRequired;
        ((ISupportInitialize)layoutControl).EndInit();
        layoutControl.ResumeLayout(false);
        ((ISupportInitialize)gridControl).EndInit();
        ((ISupportInitialize)gridView).EndInit();
        ((ISupportInitialize)repositoryItemSpinEdit_SerialNumber).EndInit();
        ((ISupportInitialize)repositoryItemCheckEdit_Assigned).EndInit();
        ((ISupportInitialize)repositoryItemLookUpEdit_AddressesCount).EndInit();
        ((ISupportInitialize)repositoryItemSpinEdit_Address).EndInit();
        ((ISupportInitialize)repositoryItemTextEdit_Pin).EndInit();
        ((ISupportInitialize)repositoryItemButtonEdit_Remove).EndInit();
        ((ISupportInitialize)repositoryItemSpinEdit_MultiAddress).EndInit();
        ((ISupportInitialize)connectionSpeedLookup.Properties).EndInit();
        ((ISupportInitialize)passwordEdit.Properties).EndInit();
        ((ISupportInitialize)modbusFormatLookup.Properties).EndInit();
        ((ISupportInitialize)rootGroup).EndInit();
        ((ISupportInitialize)baseSettingsGroup).EndInit();
        ((ISupportInitialize)connectionSpeedItem).EndInit();
        ((ISupportInitialize)passwordItem).EndInit();
        ((ISupportInitialize)modbusFormatItem).EndInit();
        ((ISupportInitialize)devicesGroup).EndInit();
        ((ISupportInitialize)sensorsItem).EndInit();
        ((ISupportInitialize)nearSettingsSpace).EndInit();
        ((ISupportInitialize)errorProvider).EndInit();
        ResumeLayout(false);
    }

    /// <summary>
    /// Row model of the grid. Its nullable fields hold partly entered rows, and its setters raise
    /// PropertyChanged only on a real change, which the binding list passes on as item changes.
    /// </summary>
    [Serializable]
    private class NullableAssignedDeviceInfo : INotifyPropertyChanged
    {
        /// <summary>
        /// One resolver shared by all rows. UpdateType asks it for the model name of a serial.
        /// </summary>
        private static DeviceResolverBase? _deviceTypeResolver = new DeviceTypeResolver(null);
        private string? _type;
        private byte? _address;
        private int? _addressesCount;
        private int? _serialNumber;
        private string? _pinCode;
        private bool _assigned;

        public string? Type
        {
            get => _type;
            set
            {
                if (value == _type) { return; }
                _type = value;
                OnPropertyChanged(nameof(Type));
            }
        }

        /// <summary>
        /// Clamps the start address so the whole range fits below 255. With AddressesCount 2, 254
        /// becomes 253 (253 and 254). With 1, the maximum is 254. While AddressesCount is null the
        /// upper check compares with null and is skipped.
        /// </summary>
        public byte? Address
        {
            get => _address;
            set
            {
                if (value.HasValue)
                {
                    // Since the value is a byte, only 0 is below 1, and it becomes 1.
                    if (value < 1) { value = 1; }
                    // For example, 255 with count 1 becomes 254.
                    if (value > 255 - AddressesCount) { value = (byte)(255 - AddressesCount!.Value); }
                }

                // A value that only matches after clamping raises no notification.
                if (value == _address) { return; }
                _address = value;
                OnPropertyChanged(nameof(Address));
            }
        }

        public int? AddressesCount
        {
            get => _addressesCount;
            set
            {
                if (value == _addressesCount) { return; }
                _addressesCount = value;
                OnPropertyChanged(nameof(AddressesCount));
                // Re-runs the Address clamp against the new count. For example, raising the count
                // from 1 to 2 moves 254 down to 253.
                Address = Address;
            }
        }

        public int? SerialNumber
        {
            get => _serialNumber;
            set
            {
                if (value == _serialNumber) { return; }
                _serialNumber = value;
                OnPropertyChanged(nameof(SerialNumber));
                // Type is refreshed after SerialNumber, so its notification follows the serial's.
                UpdateType();
            }
        }

        public string? PinCode
        {
            get => _pinCode;
            set
            {
                if (value == _pinCode) { return; }
                _pinCode = value;
                OnPropertyChanged(nameof(PinCode));
            }
        }

        public bool Assigned
        {
            get => _assigned;
            set
            {
                if (value == _assigned) { return; }
                _assigned = value;
                OnPropertyChanged(nameof(Assigned));
                // Clearing Assigned keeps the address, count and PIN, so they return if the row is
                // checked again.
                if (_assigned == false) { return; }

                // A newly assigned row gets address 1 and count 1, so the address editor and the
                // range checks always have values.
                if (Address.HasValue == false) { Address = 1; }
                if (AddressesCount.HasValue == false) { AddressesCount = 1; }
            }
        }

        public event PropertyChangedEventHandler? PropertyChanged;

        public NullableAssignedDeviceInfo()
        {
        }

        /// <summary>
        /// Address is set before AddressesCount. The count setter then re-clamps the stored address
        /// against the loaded count.
        /// </summary>
        public NullableAssignedDeviceInfo(AssignedDeviceInfo assignedDeviceInfo)
        {
            // AddressesCount is still null at this point, so only the lower clamp applies until
            // the next line sets the count.
            Address = assignedDeviceInfo.Address;
            AddressesCount = assignedDeviceInfo.AddressesCount;
            // Setting the serial also resolves Type through UpdateType.
            SerialNumber = assignedDeviceInfo.SerialNumber;
            PinCode = assignedDeviceInfo.PinCode;
        }

        /// <summary>
        /// True only when serial, address and count are set and the PIN has exactly 4 characters.
        /// Rows that fail this are left out by ReadParams and block ValidateChildren.
        /// </summary>
        public bool IsFullyConfigured()
        {
            if (SerialNumber.HasValue == false) { return false; }
            if (Address.HasValue == false) { return false; }
            if (AddressesCount.HasValue == false) { return false; }

            var pinCode = PinCode;
            if (pinCode == null) { return false; }
            return pinCode.Length == 4;
        }

        /// <summary>
        /// Two assigned rows conflict when their address ranges share a cell. Each range covers
        /// Address and, when the count is above 1, also Address + 1. For example, a row at 10 with
        /// count 2 occupies 10 and 11, so a row at 11 conflicts. Unassigned rows never conflict.
        /// </summary>
        public bool ConflictsWith(NullableAssignedDeviceInfo assignedDeviceInfo)
        {
            if (Assigned == false || assignedDeviceInfo.Assigned == false) { return false; }

            // The comparison is lifted, so two null addresses count as equal.
            if (Address == assignedDeviceInfo.Address) { return true; }

            // A null count compares as false, so only a count above 1 claims Address + 1.
            if (AddressesCount > 1 && Address + 1 == assignedDeviceInfo.Address) { return true; }

            if (assignedDeviceInfo.AddressesCount > 1)
            {
                // The mirror case: the other row's second address lands on this row's address.
                return Address == assignedDeviceInfo.Address + 1;
            }

            return false;
        }

        /// <summary>
        /// Returns null unless the row is fully configured. Callers filter with IsFullyConfigured
        /// first.
        /// </summary>
        public AssignedDeviceInfo? ToAssignedInfo()
        {
            if (IsFullyConfigured() == false) { return null; }

            var address = Address;
            // PinCode is passed on as it is, already known to have exactly four characters.
            return new AssignedDeviceInfo(address!.Value, AddressesCount!.Value, SerialNumber!.Value,
                                          PinCode);
        }

        /// <summary>
        /// Type is derived from the serial number. A serial the resolver does not recognise shows
        /// the unknown-type text, and a cleared serial clears Type.
        /// </summary>
        private void UpdateType()
        {
            if (SerialNumber.HasValue == false)
            {
                Type = null;
                return;
            }

            // An unknown type text replaces both a missing resolver and a null answer from it.
            Type = _deviceTypeResolver?.GetDeviceModel(SerialNumber.Value) ?? Resources.TkarUnknownDeviceType;
        }

        protected virtual void OnPropertyChanged([CallerMemberName] string? propertyName = null)
        {
            // Raised for each changed property, and the binding list turns it into an ItemChanged
            // entry.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    /// <summary>
    /// Binding list that can hold back ItemAdded, ItemDeleted and ItemMoved notifications while
    /// RaiseEvents is false. ItemChanged and Reset still go through, so cell values keep
    /// refreshing.
    /// </summary>
    private class DeviceBindingList : BindingList<NullableAssignedDeviceInfo>
    {
        /// <summary>
        /// Raised for each list change, before the change is passed on or held back.
        /// </summary>
        public event EventHandler? ContentChanged;

        public bool RaiseEvents
        {
            get => _raiseEvents;
            set => _raiseEvents = value;
        }

        /// <summary>
        /// Starts true, so notifications pass until AssignedDevices_OnContentChanged pauses them.
        /// </summary>
        private bool _raiseEvents = true;

        protected virtual void OnContentChanged()
        {
            ContentChanged?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnListChanged(ListChangedEventArgs args)
        {
            // ContentChanged fires for every change, even a suppressed one. This lets the control
            // notice a new-row commit before the grid repositions.
            OnContentChanged();
            // Non-structural changes pass even while paused, so edited cells keep updating.
            if (_raiseEvents || IsStructuralChange(args.ListChangedType) == false)
            {
                base.OnListChanged(args);
            }
        }

        private static bool IsStructuralChange(ListChangedType listChangedType)
        {
            // Only additions, deletions and moves are held back, and a Reset from Clear is not.
            return listChangedType == ListChangedType.ItemAdded
                   || listChangedType == ListChangedType.ItemDeleted
                   || listChangedType == ListChangedType.ItemMoved;
        }
    }
}
