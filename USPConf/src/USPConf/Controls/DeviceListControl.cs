/*
 * Shows devices as templated list rows and reports selection, double-click activation, Enter
 * presses and Clear clicks through its events. Each row is customized as it is drawn: the serial
 * number is zero-padded, rows of disconnected or non-combined devices take their disabled
 * appearance, and the connection-type icons are merged into one bitmap that is cached by device
 * state and selection. Icon palettes are rebuilt whenever the look-and-feel style changes, and
 * that also empties the cache. A one-second timer repaints the list on the UI thread. A selection
 * change is accepted only if a read lock on the shared lock can be taken at once; otherwise the
 * previous selection is restored.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Media;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Svg;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.TableLayout;
using Devices;
using USPConf.CombinedDevices;
using USPConf.Properties;
using Keyboard = System.Windows.Input.Keyboard;
using Key = System.Windows.Input.Key;
using MouseEventArgs = System.Windows.Forms.MouseEventArgs;

namespace USPConf.Controls;

[ToolboxItem(true)]
partial class DeviceListControl : XtraUserControl {
    public event EventHandler SelectionChanged;
    public event EventHandler ClearRequested;
    public event EventHandler ItemActivated;
    /// <summary>
    /// Raised when Enter is pressed in the list; it carries no device, so handlers read
    /// SelectedDevice or SelectedDevices.
    /// </summary>
    public event EventHandler ConnectionChanged;
    
    /// <summary>
    /// Fires on a thread-pool thread every 1000 ms, first after 1000 ms, so its callback has to
    /// marshal to the UI thread.
    /// </summary>
    private readonly System.Threading.Timer updateTimer;

    [DefaultValue(System.Windows.Forms.SelectionMode.One)]
    public System.Windows.Forms.SelectionMode ListSelectionMode {
        get => listBoxControl_Devices.SelectionMode;
        set => listBoxControl_Devices.SelectionMode = value;
    }

    /// <summary>
    /// The last selection accepted under the lock, used to restore the list when a change is
    /// refused.
    /// </summary>
    private IDevice? selectedDevice;

    /// <summary>
    /// All three stay null until SetupColors runs, and it runs only from the StyleChanged handler.
    /// </summary>
    private SvgPalette? normalDevicePalette;
    private SvgPalette? disabledDevicePalette;
    private SvgPalette? selectedDevicePalette;

    [Browsable(false)]
    [DefaultValue(null)]
    public object BoundDataSource {
        get => listBoxControl_Devices.DataSource;
        set => listBoxControl_Devices.DataSource = value;
    }

    [Browsable(false)]
    [DefaultValue(null)]
    public IDevice? SelectedDevice {
        get => listBoxControl_Devices.SelectedItem as IDevice;
    }

    [Browsable(false)]
    [DefaultValue(null)]
    public IEnumerable<IDevice> SelectedDevices {
        get => listBoxControl_Devices.SelectedItems.OfType<IDevice>();
    }

    /// <summary>
    /// Replaced by SetDataService; until then it is a private lock that only this control takes.
    /// </summary>
    private AsyncReaderWriterLock selectionLock = new();

    /// <summary>
    /// Bitmaps owned by this control; the value is null for keys whose device has no interface flag
    /// set or no device at all.
    /// </summary>
    private readonly Dictionary<string, Bitmap?> imageCache = new();

    public DeviceListControl() {
        InitializeComponent();
        LookAndFeel.StyleChanged += LookAndFeelStyleChanged;

        imageCollection_Interface.Add("usb", Resources.ImageConnectionTypeUsb);
        // The rs485 key is registered with the USB image, so both interfaces draw the same icon.
        imageCollection_Interface.Add("rs485", Resources.ImageConnectionTypeUsb);
        imageCollection_Interface.Add("bluetooth", Resources.ImageConnectionTypeBluetooth);
        imageCollection_Interface.Add("nfc", Resources.ImageConnectionTypeNfc);
        imageCollection_Interface.Add("internet", Resources.ImageConnectionTypeInternet);
        // Started before a window handle may exist; the callback tolerates that through its
        // IsDisposed check and the caught InvalidOperationException.
        updateTimer = new System.Threading.Timer(OnUpdateTimerCallback, null, 1000, 1000);
    }

    public void SetDataService(AsyncReaderWriterLock dataService) {
        selectionLock = dataService ?? new();
    }

    private void OnUpdateTimerCallback(object? state) {
        if (IsDisposed) return;
        // Re-enters itself on the UI thread; an Invoke that fails because the handle is gone or
        // not yet created is ignored.
        if (InvokeRequired) {
            try {
                Invoke(new Action<object?>(OnUpdateTimerCallback), state);
            }
            catch (InvalidOperationException) {
            }
            return;
        }
        listBoxControl_Devices.Refresh();
    }

    private void LookAndFeelStyleChanged(object? sender, EventArgs e) {
        SetupColors();
    }

    private void SetupColors() {
        normalDevicePalette = SvgPaletteHelper.GetSvgPalette(LookAndFeel, ObjectState.Normal);
        disabledDevicePalette = SvgPaletteHelper.GetSvgPalette(LookAndFeel, ObjectState.Disabled);
        // The selected palette starts from the normal one and then has its "black" entry set to
        // the skin's SelectedTextColor.
        selectedDevicePalette = normalDevicePalette?.Clone();
        // Done before the early returns, because every cached bitmap was drawn with the old
        // palettes.
        ClearImageCache();

        if (selectedDevicePalette is null) return;
        var paletteColor = selectedDevicePalette.Colors.FirstOrDefault(static v => v.Name.Equals("black", StringComparison.OrdinalIgnoreCase));
        if (paletteColor is null) return;
        var skin = CommonSkins.GetSkin(LookAndFeel);
        var element = skin[CommonSkins.SkinTextControl];
        if (element is null) return;
        var selectedTextColor = element.Properties.GetColor("SelectedTextColor");
        paletteColor.Value = selectedTextColor;
    }

    private void ClearImageCache() {
        foreach (var cached in imageCache.Values) {
            cached?.Dispose();
        }
        imageCache.Clear();
    }
    
    private void CustomizeItem_CustomItemTemplate(object? sender, CustomItemTemplateEventArgs e) {
    }

    private void CustomTemplate_CustomizeItem(object? sender, CustomizeTemplatedItemEventArgs e) {
        var device = e.DataItem as ICombinedDevice;
        if (device is not null) {
            var serialElement = e.TemplatedItem.Elements["SerialNumber"];
            // D8 zero-pads to eight digits, e.g. 1234 becomes "00001234".
            serialElement.Text = device.SerialNumber.ToString("D8");
        }

        // A null or non-combined item counts as disconnected; each element's Normal appearance is
        // overwritten with the Disabled one set up in the templates.
        if (device?.IsConnected != true) {
            foreach (TemplatedItemElement item in e.TemplatedItem.Elements) {
                item.Appearance.Assign(item.Appearance.Disabled);
            }
        }

        var element = e.TemplatedItem.Elements["ConnectionType"];

        // Icons are looked up on every customize pass, so the selected row gets the palette whose
        // text colour matches the selection.
        var isSelected = (e.Index == listBoxControl_Devices.SelectedIndex);
        // A connected, unselected USB-only device gives "True|False|True|False|False|False|False";
        // a null device maps to the empty key and so to a null image.
        var key = device is null
            ? string.Empty
            : $"{device.IsConnected}|{isSelected}|{device.IsUsb}|{device.IsRs485}|{device.IsBluetooth}|{device.IsNfc}|{device.IsInternet}";
        // On a hit, rows in the same state share one bitmap instance.
        if (!imageCache.TryGetValue(key, out var image)) {
            image = GetImages(device, isSelected);
            imageCache[key] = image;
        }
        element.ImageOptions.Image = image;
    }

    private Bitmap? GetImages(ICombinedDevice? device, bool isSelected) {
        return CombineImages(GetImagesArray(device, isSelected).ToArray());
    }

    /// <summary>
    /// Lazy sequence in the order usb, rs485, bluetooth, nfc, internet; disconnection outranks
    /// selection when the palette is chosen.
    /// </summary>
    private IEnumerable<Image> GetImagesArray(ICombinedDevice? device, bool isSelected) {
        if (device is null) yield break;
        
        SvgPalette? palette;
        if (!device.IsConnected) {
            palette = disabledDevicePalette;
        }
        else if (isSelected) {
            palette = selectedDevicePalette;
        }
        else {
            palette = normalDevicePalette;
        }

        if (device.IsUsb) {
            yield return imageCollection_Interface.GetImage("usb", palette);
        }

        if (device.IsRs485) {
            yield return imageCollection_Interface.GetImage("rs485", palette);
        }

        if (device.IsBluetooth) {
            yield return imageCollection_Interface.GetImage("bluetooth", palette);
        }

        if (device.IsNfc) {
            yield return imageCollection_Interface.GetImage("nfc", palette);
        }

        if (device.IsInternet) {
            yield return imageCollection_Interface.GetImage("internet", palette);
        }
    }

    private Bitmap? CombineImages(params Image[] images) {
        if (!images.Any()) return null;

        // Images sit 1 px apart and are drawn right to left, so the first one lands rightmost.
        // With three 20 px images, width is 62 and they are drawn at x = 42, 21 and 0. The height
        // comes from the first image.
        var width = images.Sum(static image => image.Width) + (images.Length - 1);
        var bitmap = new Bitmap(width, images.First().Height);
        using (var graphics = Graphics.FromImage(bitmap)) {
            var x = bitmap.Width;
            foreach (var image in images) {
                x -= image.Width;
                graphics.DrawImage(image, x, 0);
                x--;
            }
        }
        return bitmap;
    }

    private async void listBoxControl_Devices_SelectedIndexChanged(object? sender, EventArgs e) {
        var idx = listBoxControl_Devices.SelectedItem as IDevice;

        if (selectedDevice != idx) {
            // Zero timeout: if the lock is not free right now, the change is refused instead of
            // waiting.
            if (await selectionLock.TryEnterReadLockAsync(0)) {
                selectedDevice = idx;
                // Handlers run synchronously while the read lock is still held.
                OnSelectionChanged();
                await selectionLock.ExitReadLockAsync();
            }
            else {
                // Setting SelectedIndex fires this handler again, but the item then equals
                // selectedDevice, so it does nothing. Without an IBindingList source the list
                // keeps the new row while selectedDevice keeps the old one.
                if (BoundDataSource is IBindingList list) {
                    var i = list.IndexOf(selectedDevice);
                    listBoxControl_Devices.SelectedIndex = i;
                    SystemSounds.Exclamation.Play();
                }
            }
        }
    }

    protected virtual void OnSelectionChanged() {
        SelectionChanged?.Invoke(this, EventArgs.Empty);
    }

    private void listBoxControl_Devices_DoubleClick(object? sender, EventArgs e) {
        // Activation applies only in MultiExtended mode and only when neither Ctrl key is down, so
        // a Ctrl+double-click stays a plain selection gesture.
        if (ListSelectionMode != System.Windows.Forms.SelectionMode.MultiExtended) return;
        var isControl = Keyboard.IsKeyDown(Key.LeftCtrl);
        if (isControl) return;
        isControl = Keyboard.IsKeyDown(Key.RightCtrl);
        if (isControl) return;

        var eventArgs = e as MouseEventArgs;
        if (eventArgs is null) return;
        var idx = listBoxControl_Devices.IndexFromPoint(eventArgs.Location);
        if (idx < 0) return;
        // Collapses the selection to the clicked row, which goes through the lock check in
        // SelectedIndexChanged before ItemActivated is raised.
        listBoxControl_Devices.UnSelectAll();
        listBoxControl_Devices.SetSelected(idx, true);
        
        OnItemActivated();
    }

    protected virtual void OnItemActivated() {
        ItemActivated?.Invoke(this, EventArgs.Empty);
    }

    private void listBoxControl_Devices_KeyDown(object? sender, System.Windows.Forms.KeyEventArgs e) {
        // Enter opens the selected device in a separate window.
        if (e.KeyCode == System.Windows.Forms.Keys.Enter) {
            OnConnectionChanged();
        }
    }

    protected virtual void OnConnectionChanged() {
        ConnectionChanged?.Invoke(this, EventArgs.Empty);
    }

    protected void OnClearClicked(object? sender, EventArgs e) {
        ClearRequested?.Invoke(this, EventArgs.Empty);
    }

    protected override void Dispose(bool disposing) {
        // Disposed whether or not disposing is true; a callback already running still sees
        // IsDisposed.
        updateTimer.Dispose();
        if (disposing && (components != null)) {
            components.Dispose();
        }
        if (disposing) {
            // Cached bitmaps are disposed only on the managed path.
            ClearImageCache();
        }
        base.Dispose(disposing);
    }
}
