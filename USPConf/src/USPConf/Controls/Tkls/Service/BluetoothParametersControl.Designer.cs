using System.Drawing;
using System.Windows.Forms;

namespace USPConf.Controls.Tkls.Service
{
    partial class BluetoothParametersControl
    {
        /// <summary> 
        /// Обязательная переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected DevExpress.XtraLayout.LayoutControlItem advertisementFormatItem;
        protected DevExpress.XtraLayout.LayoutControlItem bluetoothItem;
        protected DevExpress.XtraLayout.LayoutControlItem pinItem;
        protected DevExpress.XtraLayout.LayoutControlItem pinEnabledItem;
        protected DevExpress.XtraLayout.LayoutControlGroup securityGroup;
        protected NoCustomizationLayoutControl layoutControl;
        protected DevExpress.XtraEditors.LookUpEdit advertisementFormatLookUp;
        protected DevExpress.XtraEditors.LookUpEdit bluetoothLookUp;
        protected DevExpress.XtraEditors.LookUpEdit pinEnabledLookUp;
        protected DevExpress.XtraEditors.TextEdit pinTextEdit;

        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup_Root;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup_Settings;
        private DevExpress.Utils.ToolTipController toolTipController_Help;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider dxErrorProvider;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;

        /// <summary> 
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемые ресурсы должны быть удалены; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BluetoothParametersControl));
            this.layoutControl = new USPConf.Controls.NoCustomizationLayoutControl();
            this.advertisementFormatLookUp = new DevExpress.XtraEditors.LookUpEdit();
            this.pinEnabledLookUp = new DevExpress.XtraEditors.LookUpEdit();
            this.pinTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.bluetoothLookUp = new DevExpress.XtraEditors.LookUpEdit();
            this.layoutControlGroup_Root = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlGroup_Settings = new DevExpress.XtraLayout.LayoutControlGroup();
            this.securityGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.pinItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.pinEnabledItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.advertisementFormatItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.bluetoothItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.dxErrorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            this.toolTipController_Help = new DevExpress.Utils.ToolTipController(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.advertisementFormatLookUp.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pinEnabledLookUp.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pinTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bluetoothLookUp.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup_Root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup_Settings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.securityGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pinItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pinEnabledItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.advertisementFormatItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bluetoothItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl
            // 
            resources.ApplyResources(this.layoutControl, "layoutControl");
            this.layoutControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            this.layoutControl.Controls.Add(this.advertisementFormatLookUp);
            this.layoutControl.Controls.Add(this.pinEnabledLookUp);
            this.layoutControl.Controls.Add(this.pinTextEdit);
            this.layoutControl.Controls.Add(this.bluetoothLookUp);
            this.layoutControl.Name = "layoutControl";
            // 
            // 
            // 
            this.layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(418, 361, 1373, 667);
            this.layoutControl.Root = this.layoutControlGroup_Root;
            this.layoutControl.ToolTipController = this.toolTipController_Help;
            // 
            // advertisementFormatLookUp
            // 
            resources.ApplyResources(this.advertisementFormatLookUp, "lookUpEdit_AdvertisementFormat");
            this.advertisementFormatLookUp.Name = "lookUpEdit_AdvertisementFormat";
            this.advertisementFormatLookUp.Properties.Appearance.Options.UseTextOptions = true;
            this.advertisementFormatLookUp.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.advertisementFormatLookUp.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEdit_AdvertisementFormat.Properties.Buttons"))))})
;
            this.advertisementFormatLookUp.StyleController = this.layoutControl;
            // 
            // pinEnabledLookUp
            // 
            resources.ApplyResources(this.pinEnabledLookUp, "lookUpEdit_PinEnabled");
            this.pinEnabledLookUp.Name = "lookUpEdit_PinEnabled";
            this.pinEnabledLookUp.Properties.Appearance.Options.UseTextOptions = true;
            this.pinEnabledLookUp.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.pinEnabledLookUp.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEdit_PinEnabled.Properties.Buttons"))))})
;
            this.pinEnabledLookUp.StyleController = this.layoutControl;
            // 
            // pinTextEdit
            // 
            resources.ApplyResources(this.pinTextEdit, "textEdit_Pin");
            this.pinTextEdit.Name = "textEdit_Pin";
            this.pinTextEdit.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("textEdit_Pin.Properties.Mask.BeepOnError")));
            this.pinTextEdit.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("textEdit_Pin.Properties.Mask.UseMaskAsDisplayFormat")));
            this.pinTextEdit.Properties.MaskSettings.Set("mask", "(\\p{L}|\\d){4}");
            this.pinTextEdit.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.RegExpMaskManager));
            this.pinTextEdit.Properties.MaskSettings.Set("allowBlankInput", true);
            this.pinTextEdit.StyleController = this.layoutControl;
            // 
            // bluetoothLookUp
            // 
            resources.ApplyResources(this.bluetoothLookUp, "lookUpEdit_Bluetooth");
            this.bluetoothLookUp.Name = "lookUpEdit_Bluetooth";
            this.bluetoothLookUp.Properties.Appearance.Options.UseTextOptions = true;
            this.bluetoothLookUp.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.bluetoothLookUp.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEdit_Bluetooth.Properties.Buttons"))))})
;
            this.bluetoothLookUp.StyleController = this.layoutControl;
            // 
            // layoutControlGroup_Root
            // 
            this.layoutControlGroup_Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup_Root.GroupBordersVisible = false;
            this.layoutControlGroup_Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroup_Settings});
            this.layoutControlGroup_Root.Name = "Root";
            this.layoutControlGroup_Root.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup_Root.Size = new System.Drawing.Size(297, 159);
            this.layoutControlGroup_Root.TextVisible = false;
            // 
            // layoutControlGroup_Settings
            // 
            this.layoutControlGroup_Settings.GroupBordersVisible = false;
            this.layoutControlGroup_Settings.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.securityGroup,
            this.emptySpaceItem1});
            this.layoutControlGroup_Settings.Location = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.layoutControlGroup_Settings, "layoutControlGroup_Settings");
            this.layoutControlGroup_Settings.Name = "layoutControlGroup_Settings";
            this.layoutControlGroup_Settings.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup_Settings.Size = new System.Drawing.Size(297, 159);
            // 
            // securityGroup
            // 
            this.securityGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.pinItem,
            this.pinEnabledItem,
            this.advertisementFormatItem,
            this.bluetoothItem});
            this.securityGroup.Location = new System.Drawing.Point(0, 0);
            this.securityGroup.Name = "layoutControlGroup_Security";
            this.securityGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(6, 6, 6, 6);
            resources.ApplyResources(this.securityGroup, "layoutControlGroup_Security");
            this.securityGroup.Size = new System.Drawing.Size(297, 143);
            this.securityGroup.Spacing = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 4);
            // 
            // pinItem
            // 
            this.pinItem.Control = this.pinTextEdit;
            resources.ApplyResources(this.pinItem, "layoutControlItem_Pin");
            this.pinItem.Location = new System.Drawing.Point(0, 52);
            this.pinItem.Name = "layoutControlItem_Pin";
            this.pinItem.Size = new System.Drawing.Size(279, 26);
            this.pinItem.TextSize = new System.Drawing.Size(170, 16);
            // 
            // pinEnabledItem
            // 
            this.pinEnabledItem.Control = this.pinEnabledLookUp;
            resources.ApplyResources(this.pinEnabledItem, "layoutControlItem_PinEnabled");
            this.pinEnabledItem.Location = new System.Drawing.Point(0, 26);
            this.pinEnabledItem.Name = "layoutControlItem_PinEnabled";
            this.pinEnabledItem.Size = new System.Drawing.Size(279, 26);
            this.pinEnabledItem.TextSize = new System.Drawing.Size(170, 16);
            // 
            // advertisementFormatItem
            // 
            this.advertisementFormatItem.Control = this.advertisementFormatLookUp;
            this.advertisementFormatItem.ImageOptions.SvgImage = global::USPConf.Properties.Resources.About;
            this.advertisementFormatItem.ImageOptions.SvgImageSize = new System.Drawing.Size(13, 13);
            resources.ApplyResources(this.advertisementFormatItem, "layoutControlItem_AdvertisementFormat");
            this.advertisementFormatItem.Location = new System.Drawing.Point(0, 78);
            this.advertisementFormatItem.Name = "layoutControlItem_AdvertisementFormat";
            this.advertisementFormatItem.Size = new System.Drawing.Size(279, 26);
            this.advertisementFormatItem.TextSize = new System.Drawing.Size(170, 16);
            // 
            // bluetoothItem
            // 
            this.bluetoothItem.Control = this.bluetoothLookUp;
            resources.ApplyResources(this.bluetoothItem, "layoutControlItem_Bluetooth");
            this.bluetoothItem.Location = new System.Drawing.Point(0, 0);
            this.bluetoothItem.Name = "layoutControlItem_Bluetooth";
            this.bluetoothItem.Size = new System.Drawing.Size(279, 26);
            this.bluetoothItem.TextSize = new System.Drawing.Size(170, 16);
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 143);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(297, 16);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // dxErrorProvider
            // 
            this.dxErrorProvider.ContainerControl = this;
            // 
            // toolTipController_Help
            // 
            this.toolTipController_Help.AutoPopDelay = 500000;
            // 
            // BluetoothParametersControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.Controls.Add(this.layoutControl);
            resources.ApplyResources(this, "$this");
            this.Name = "BluetoothParametersControl";
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.advertisementFormatLookUp.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pinEnabledLookUp.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pinTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bluetoothLookUp.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup_Root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup_Settings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.securityGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pinItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pinEnabledItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.advertisementFormatItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bluetoothItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
