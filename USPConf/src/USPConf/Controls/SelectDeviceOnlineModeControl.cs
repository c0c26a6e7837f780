/*
 * Lets the user pick devices for an online-mode device request through a flyout popup over the
 * device list. OnDeviceRequest fills the popup with connector devices not already in the request,
 * shows it, and then awaits a one-slot semaphore that the popup's Hidden handler releases. The OK
 * button, activating a list item, and the Return key each set a non-null Tag before hiding, which
 * marks the choice as confirmed. Escape or an outer click hides the popup with Tag still null, so
 * the request's PendingDevices is left as it was. The key filter is registered application-wide in
 * the constructor and removed again in Dispose.
 */
using DevExpress.Utils;
using DevExpress.Utils.VisualEffects;
using DevExpress.Utils.Win;
using DevExpress.XtraEditors;
using Devices.Tkls;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using USPConf.CombinedDevices;
using USPConf.Properties;
using System.ComponentModel;

namespace USPConf.Controls
{
    internal class SelectDeviceOnlineModeControl: OnlineModeControl
    {
        /// <summary>
        /// Count of one: a device request holds it while the popup is open, and the Hidden handler
        /// releases it to end the wait.
        /// </summary>
        private readonly SemaphoreSlim _waitSempaphore = new SemaphoreSlim(1);
        /// <summary>
        /// Stays registered for the control's whole lifetime, but its handler acts only while the
        /// popup is open.
        /// </summary>
        private readonly KeyMessageFilter _messageFilter = new KeyMessageFilter();

        public SelectDeviceOnlineModeControl() : base() {
            InitializeComponent();
            // Filters for the whole application thread, so Escape and Return reach the popup
            // whatever control has focus.
            Application.AddMessageFilter(_messageFilter);
            _messageFilter.KeyPressed += _messageFilter_KeyPressed;
        }

        void _messageFilter_KeyPressed(object sender, KeyMessageEventArgs e) {
            if (!flyoutPanel_Devices.IsPopupOpen) {
                return;
            }
            // Escape leaves Tag null, which OnDeviceRequest treats as a cancel.
            if (e.Key == Keys.Escape) {
                e.Handled = true;
                flyoutPanel_Devices.HidePopup();
            } else if (e.Key == Keys.Return) {
                e.Handled = true;
                // A non-null Tag marks the popup as confirmed; only then does the selection become
                // pending.
                flyoutPanel_Devices.Tag = new object();
                flyoutPanel_Devices.HidePopup();
            }
        }

        void SelectDeviceOnlineModeControl_Load(object sender, EventArgs e) {
            // Taken so that the Release from this hide, through the Hidden handler, leaves the
            // count at one.
            _waitSempaphore.Wait();
            flyoutPanel_Devices.ShowPopup();
            flyoutPanel_Devices.HidePopup();
        }

        protected override async Task OnDeviceRequest(object sender, DeviceListEventArgs<ITklsDevice> e) {
            // A request that arrives while the popup is open is ignored, not queued.
            if (!await _waitSempaphore.WaitAsync(0)) {
                return;
            }
            try {
                // Offers only connector devices whose Name is not already in the request; a null
                // list offers them all.
                var objects = deviceConnector.SynchronizedCombinedDevices.OfType<CombinedTklsDevice>().Where(a => e.Devices == null || e.Devices.All(b => b.Name != a.Name)).ToList();
                if (objects.Any()) {
                    deviceListControl_OnSelectDevice.BoundDataSource = objects;
                } else {
                    // This return still runs the finally block, so the slot is given back.
                    this.Receive(new MessageRequest(ControlMode.Warning, Resources.StatusMessageNoAvailableDevicesError, null));
                    return;
                }
                // Cleared before showing, so a Tag left from an earlier confirmation cannot make
                // this request count as confirmed.
                flyoutPanel_Devices.Tag = null;
                // Sets the size once before showing; Devices_Resize takes over for any later size
                // changes.
                flyoutPanel_Devices.Size = flyoutPanel_Devices.OwnerControl.Size;
                flyoutPanel_Devices.ShowPopup();
                // The guide highlights the device list while the popup is open; the Hiding handler
                // turns it off on every hide.
                adornerUIManager_ShowGuides.ShowGuides = DefaultBoolean.True;
                // Waits until the Hidden handler releases; the finally then returns the slot, so
                // the count ends at one.
                await _waitSempaphore.WaitAsync();
                // After Escape or an outer click, Tag is still null, so PendingDevices keeps
                // whatever value it had.
                if (flyoutPanel_Devices.Tag != null) {
                    // The list uses MultiExtended selection, so this can hold several devices.
                    e.PendingDevices = deviceListControl_OnSelectDevice.SelectedDevices.OfType<ITklsDevice>().ToList();
                }
            }
            finally {
                // Cleared on every exit, including cancel and the no-devices case.
                this.deviceListControl_OnSelectDevice.BoundDataSource = null;
                _waitSempaphore.Release();
            }
        }

        /// <summary>
        /// Keeps the popup the same size as its owner list.
        /// </summary>
        void Devices_Resize(object sender, EventArgs e) {
            flyoutPanel_Devices.Size = deviceList.Size;
        }

        void button_OnSelectDevice_Ok_Click(object sender, EventArgs e) {
            // Follows the same confirmation path as the Return key and item activation.
            flyoutPanel_Devices.Tag = new object();
            flyoutPanel_Devices.HidePopup();
        }

        void deviceListControl_OnSelectDevice_OnSelectDevices(object sender, EventArgs e) {
            flyoutPanel_Devices.Tag = new object();
            flyoutPanel_Devices.HidePopup();
        }

        void flyoutPanel_Devices_Hidden(object sender, FlyoutPanelEventArgs e) {
            // Runs on every hide, whether confirmed or not, including the hide during Load. It is
            // the only thing that wakes the awaiting OnDeviceRequest.
            _waitSempaphore.Release();
        }
        void flyoutPanel_Devices_Hiding(object sender, FlyoutPanelEventArgs e) {
            adornerUIManager_ShowGuides.ShowGuides = DefaultBoolean.False;
        }

        protected override void Dispose(bool disposing) {
            if (disposing) {
                // The filter is held by the application thread, so it must be removed here or it
                // keeps this control reachable after disposal.
                Application.RemoveMessageFilter(_messageFilter);
                _messageFilter.KeyPressed -= _messageFilter_KeyPressed;
            }
            if (disposing && ((components != null))) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Also wires the Hiding, Hidden and Load handlers that the semaphore handshake depends on,
        /// and makes deviceList the popup's owner and the guide's target.
        /// </summary>
        private void InitializeComponent() {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectDeviceOnlineModeControl));
            flyoutPanel_Devices = new FlyoutPanel();
            deviceListControl_OnSelectDevice = new DeviceListControl();
            button_OnSelectDevice_Ok = new SimpleButton();
            adornerUIManager_ShowGuides = new AdornerUIManager(components);
            guide_ShowGuide = new Guide();
            ((System.ComponentModel.ISupportInitialize)(flyoutPanel_Devices)).BeginInit();
            flyoutPanel_Devices.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(adornerUIManager_ShowGuides)).BeginInit();
            SuspendLayout();
            // 
            // deviceList
            // 
            resources.ApplyResources(deviceList, "deviceListControl");
            deviceList.Resize += Devices_Resize;
            // 
            // deviceListControl_OnSelectDevice
            // 
            resources.ApplyResources(deviceListControl_OnSelectDevice, "deviceListControl_OnSelectDevice");
            deviceListControl_OnSelectDevice.Name = "deviceListControl_OnSelectDevice";
            deviceListControl_OnSelectDevice.ListSelectionMode = SelectionMode.MultiExtended;
            deviceListControl_OnSelectDevice.ItemActivated += deviceListControl_OnSelectDevice_OnSelectDevices;
            // 
            // button_OnSelectDevice_Ok
            // 
            resources.ApplyResources(button_OnSelectDevice_Ok, "button_OnSelectDevice_Ok");
            button_OnSelectDevice_Ok.Name = "button_OnSelectDevice_Ok";
            button_OnSelectDevice_Ok.Click += button_OnSelectDevice_Ok_Click;
            // 
            // flyoutPanel_Devices
            // 
            flyoutPanel_Devices.Controls.Add(deviceListControl_OnSelectDevice);
            flyoutPanel_Devices.Controls.Add(button_OnSelectDevice_Ok);
            resources.ApplyResources(flyoutPanel_Devices, "flyoutPanel_Devices");
            flyoutPanel_Devices.Name = "flyoutPanel_Devices";
            flyoutPanel_Devices.Options.AnimationType = PopupToolWindowAnimation.Slide;
            flyoutPanel_Devices.Options.CloseOnHidingOwner = false;
            flyoutPanel_Devices.Options.CloseOnOuterClick = true;
            flyoutPanel_Devices.OptionsButtonPanel.ButtonPanelContentAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            flyoutPanel_Devices.OptionsButtonPanel.ButtonPanelLocation = FlyoutPanelButtonPanelLocation.Bottom;
            flyoutPanel_Devices.OwnerControl = deviceList;
            flyoutPanel_Devices.Hiding += flyoutPanel_Devices_Hiding;
            flyoutPanel_Devices.Hidden += flyoutPanel_Devices_Hidden;
            // 
            // adornerUIManager_ShowGuides
            // 
            adornerUIManager_ShowGuides.Elements.Add(guide_ShowGuide);
            adornerUIManager_ShowGuides.GuideAppearances.Layer.BorderColor = System.Drawing.Color.Transparent;
            adornerUIManager_ShowGuides.GuideAppearances.Layer.Options.UseBorderColor = true;
            adornerUIManager_ShowGuides.GuideProperties.AllowFlyoutPanel = false;
            adornerUIManager_ShowGuides.Owner = this;
            // 
            // guide_ShowGuide
            // 
            guide_ShowGuide.TargetElement = deviceList;
            guide_ShowGuide.TargetElementRegion = TargetElementRegion.Control;
            // 
            // SelectDeviceOnlineModeControl
            // 
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            Controls.Add(flyoutPanel_Devices);
            Name = "SelectDeviceOnlineModeControl";
            resources.ApplyResources(this, "$this");
            Load += SelectDeviceOnlineModeControl_Load;
            Controls.SetChildIndex(flyoutPanel_Devices, 0);
            ((System.ComponentModel.ISupportInitialize)(flyoutPanel_Devices)).EndInit();
            flyoutPanel_Devices.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(adornerUIManager_ShowGuides)).EndInit();
            ResumeLayout(false);
        }

        #region Controls definition
        private IContainer components;
        private FlyoutPanel flyoutPanel_Devices;
        private DeviceListControl deviceListControl_OnSelectDevice;
        private SimpleButton button_OnSelectDevice_Ok;
        private Guide guide_ShowGuide;
        private AdornerUIManager adornerUIManager_ShowGuides;
        #endregion

    }
}
