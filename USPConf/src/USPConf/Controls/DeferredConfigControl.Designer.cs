namespace USPConf.Controls
{
    using Devices.Tkls;
    using Devices.Tkls.Rs485;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraLayout;
    using ServerProtocol.Universal;
    using System;
    using System.ComponentModel;

    using System.Windows.Forms;

    partial class DeferredConfigControl
    {
        private IContainer components;
        private GridControl gridControl;
        private GridView gridView;
        private GridColumn gridColumn_SerialNumber;
        private GridColumn gridColumn_Request;
        private GridColumn gridColumn_Response;
        private RepositoryItemLookUpEdit repositoryItemLookUpEdit_SerialNumber;
        private RepositoryItemButtonEdit repositoryItemButtonEdit_Command;
        private RepositoryItemButtonEdit repositoryItemButtonEdit_Response;
        private GridColumn gridColumn_Remove;
        private NoCustomizationLayoutControl layoutControl;
        private Panels.AuthControl authControl;
        private LayoutControlGroup layoutControlGroup_Root;
        private LayoutControlItem layoutControlItem_Auth;
        private LayoutControlItem layoutControlItem_Grid;
        private SimpleButton button_Refresh;
        private SimpleButton button_SendAll;
        private LayoutControlItem layoutControlItem_SendAll;
        private LayoutControlItem layoutControlItem_Refresh;
        private LayoutControlGroup layoutControlGroup1;
        private RepositoryItemButtonEdit repositoryItemButtonEdit_Remove;
        private GridColumn gridColumn_Status;
        private DevExpress.Utils.SvgImageCollection svgImageCollection1;
        private LayoutControlGroup layoutControlGroup_ServerConnection;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(DeferredConfigControl));
            var editorButtonImageOptions1 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            var serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            var serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            var serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            var serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
            var editorButtonImageOptions2 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            var serializableAppearanceObject5 = new DevExpress.Utils.SerializableAppearanceObject();
            var serializableAppearanceObject6 = new DevExpress.Utils.SerializableAppearanceObject();
            var serializableAppearanceObject7 = new DevExpress.Utils.SerializableAppearanceObject();
            var serializableAppearanceObject8 = new DevExpress.Utils.SerializableAppearanceObject();
            var editorButtonImageOptions3 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            var serializableAppearanceObject9 = new DevExpress.Utils.SerializableAppearanceObject();
            var serializableAppearanceObject10 = new DevExpress.Utils.SerializableAppearanceObject();
            var serializableAppearanceObject11 = new DevExpress.Utils.SerializableAppearanceObject();
            var serializableAppearanceObject12 = new DevExpress.Utils.SerializableAppearanceObject();
            this.gridControl = new DevExpress.XtraGrid.GridControl();
            this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn_Status = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn_SerialNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn_Request = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemButtonEdit_Command = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.gridColumn_Response = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn_Remove = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemButtonEdit_Remove = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.repositoryItemLookUpEdit_SerialNumber = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.repositoryItemButtonEdit_Response = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.layoutControl = new USPConf.Controls.NoCustomizationLayoutControl();
            this.button_Refresh = new DevExpress.XtraEditors.SimpleButton();
            this.button_SendAll = new DevExpress.XtraEditors.SimpleButton();
            this.authControl = new USPConf.Controls.Panels.AuthControl();
            this.layoutControlGroup_Root = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem_Grid = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem_SendAll = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem_Refresh = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup_ServerConnection = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem_Auth = new DevExpress.XtraLayout.LayoutControlItem();
            this.svgImageCollection1 = new DevExpress.Utils.SvgImageCollection(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit_Command)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit_Remove)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit_SerialNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit_Response)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup_Root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_Grid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_SendAll)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_Refresh)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup_ServerConnection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_Auth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.svgImageCollection1)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControl
            // 
            this.gridControl.EmbeddedNavigator.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("gridControl.EmbeddedNavigator.Margin")));
            resources.ApplyResources(this.gridControl, "gridControl");
            this.gridControl.MainView = this.gridView;
            this.gridControl.Name = "gridControl";
            this.gridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemLookUpEdit_SerialNumber,
            this.repositoryItemButtonEdit_Command,
            this.repositoryItemButtonEdit_Response,
            this.repositoryItemButtonEdit_Remove});
            this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView});
            // 
            // gridView
            // 
            this.gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn_Status,
            this.gridColumn_SerialNumber,
            this.gridColumn_Request,
            this.gridColumn_Response,
            this.gridColumn_Remove});
            this.gridView.DetailHeight = 431;
            this.gridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.gridView.GridControl = this.gridControl;
            this.gridView.Name = "gridView";
            this.gridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridView.OptionsBehavior.AllowFixedGroups = DevExpress.Utils.DefaultBoolean.False;
            this.gridView.OptionsCustomization.AllowColumnMoving = false;
            this.gridView.OptionsCustomization.AllowFilter = false;
            this.gridView.OptionsCustomization.AllowGroup = false;
            this.gridView.OptionsFind.AllowFindPanel = false;
            this.gridView.OptionsMenu.EnableColumnMenu = false;
            this.gridView.OptionsMenu.EnableFooterMenu = false;
            this.gridView.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridView.OptionsView.ShowGroupPanel = false;
            this.gridView.OptionsView.ShowIndicator = false;
            this.gridView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.GridView_CustomDrawCell);
            this.gridView.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.GridView_CustomRowCellEdit);
            this.gridView.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.GridView_ShowingEditor);
            this.gridView.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.GridView_CustomUnboundColumnData);
            this.gridView.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.GridView_CustomColumnDisplayText);
            // 
            // gridColumn_Status
            // 
            resources.ApplyResources(this.gridColumn_Status, "gridColumn_Status");
            this.gridColumn_Status.FieldName = "ExtStatus";
            this.gridColumn_Status.Name = "gridColumn_Status";
            this.gridColumn_Status.OptionsColumn.AllowEdit = false;
            this.gridColumn_Status.OptionsColumn.AllowMove = false;
            this.gridColumn_Status.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumn_Status.OptionsColumn.FixedWidth = true;
            // 
            // gridColumn_SerialNumber
            // 
            resources.ApplyResources(this.gridColumn_SerialNumber, "gridColumn_SerialNumber");
            this.gridColumn_SerialNumber.FieldName = "SerialNumber";
            this.gridColumn_SerialNumber.MaxWidth = 150;
            this.gridColumn_SerialNumber.MinWidth = 80;
            this.gridColumn_SerialNumber.Name = "gridColumn_SerialNumber";
            this.gridColumn_SerialNumber.OptionsColumn.AllowMove = false;
            this.gridColumn_SerialNumber.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumn_SerialNumber.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            // 
            // gridColumn_Request
            // 
            resources.ApplyResources(this.gridColumn_Request, "gridColumn_Request");
            this.gridColumn_Request.ColumnEdit = this.repositoryItemButtonEdit_Command;
            this.gridColumn_Request.MaxWidth = 80;
            this.gridColumn_Request.MinWidth = 80;
            this.gridColumn_Request.Name = "gridColumn_Request";
            this.gridColumn_Request.OptionsColumn.AllowMove = false;
            this.gridColumn_Request.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            // 
            // repositoryItemButtonEdit_Command
            // 
            resources.ApplyResources(this.repositoryItemButtonEdit_Command, "repositoryItemButtonEdit_Command");
            editorButtonImageOptions1.SvgImage = USPConf.Properties.Resources.ImageInternetConfigPreview;
            this.repositoryItemButtonEdit_Command.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemButtonEdit_Command.Buttons"))), resources.GetString("repositoryItemButtonEdit_Command.Buttons1"), ((int)(resources.GetObject("repositoryItemButtonEdit_Command.Buttons2"))), ((bool)(resources.GetObject("repositoryItemButtonEdit_Command.Buttons3"))), ((bool)(resources.GetObject("repositoryItemButtonEdit_Command.Buttons4"))), ((bool)(resources.GetObject("repositoryItemButtonEdit_Command.Buttons5"))), editorButtonImageOptions1, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, serializableAppearanceObject2, serializableAppearanceObject3, serializableAppearanceObject4, resources.GetString("repositoryItemButtonEdit_Command.Buttons6"), resources.GetObject("repositoryItemButtonEdit_Command.Buttons7"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("repositoryItemButtonEdit_Command.Buttons8"))), ((DevExpress.Utils.ToolTipAnchor)(resources.GetObject("repositoryItemButtonEdit_Command.Buttons9"))))});
            this.repositoryItemButtonEdit_Command.Name = "repositoryItemButtonEdit_Command";
            this.repositoryItemButtonEdit_Command.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.repositoryItemButtonEdit_Command.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.gridColumn_Request_ButtonClick);
            // 
            // gridColumn_Response
            // 
            resources.ApplyResources(this.gridColumn_Response, "gridColumn_Response");
            this.gridColumn_Response.FieldName = "gridColumn_Response";
            this.gridColumn_Response.MinWidth = 100;
            this.gridColumn_Response.Name = "gridColumn_Response";
            this.gridColumn_Response.OptionsColumn.AllowMove = false;
            this.gridColumn_Response.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumn_Response.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.gridColumn_Response.UnboundType = DevExpress.Data.UnboundColumnType.String;
            // 
            // gridColumn_Remove
            // 
            this.gridColumn_Remove.ColumnEdit = this.repositoryItemButtonEdit_Remove;
            this.gridColumn_Remove.MaxWidth = 30;
            this.gridColumn_Remove.MinWidth = 30;
            this.gridColumn_Remove.Name = "gridColumn_Remove";
            this.gridColumn_Remove.OptionsColumn.FixedWidth = true;
            resources.ApplyResources(this.gridColumn_Remove, "gridColumn_Remove");
            // 
            // repositoryItemButtonEdit_Remove
            // 
            resources.ApplyResources(this.repositoryItemButtonEdit_Remove, "repositoryItemButtonEdit_Remove");
            resources.ApplyResources(editorButtonImageOptions2, "editorButtonImageOptions2");
            editorButtonImageOptions2.SvgImageSize = new System.Drawing.Size(16, 16);
            this.repositoryItemButtonEdit_Remove.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemButtonEdit_Remove.Buttons"))), resources.GetString("repositoryItemButtonEdit_Remove.Buttons1"), ((int)(resources.GetObject("repositoryItemButtonEdit_Remove.Buttons2"))), ((bool)(resources.GetObject("repositoryItemButtonEdit_Remove.Buttons3"))), ((bool)(resources.GetObject("repositoryItemButtonEdit_Remove.Buttons4"))), ((bool)(resources.GetObject("repositoryItemButtonEdit_Remove.Buttons5"))), editorButtonImageOptions2, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject5, serializableAppearanceObject6, serializableAppearanceObject7, serializableAppearanceObject8, resources.GetString("repositoryItemButtonEdit_Remove.Buttons6"), resources.GetObject("repositoryItemButtonEdit_Remove.Buttons7"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("repositoryItemButtonEdit_Remove.Buttons8"))), ((DevExpress.Utils.ToolTipAnchor)(resources.GetObject("repositoryItemButtonEdit_Remove.Buttons9"))))});
            this.repositoryItemButtonEdit_Remove.Name = "repositoryItemButtonEdit_Remove";
            this.repositoryItemButtonEdit_Remove.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.repositoryItemButtonEdit_Remove.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.gridColumn_Remove_ButtonClick);
            // 
            // repositoryItemLookUpEdit_SerialNumber
            // 
            this.repositoryItemLookUpEdit_SerialNumber.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            resources.ApplyResources(this.repositoryItemLookUpEdit_SerialNumber, "repositoryItemLookUpEdit_SerialNumber");
            this.repositoryItemLookUpEdit_SerialNumber.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEdit_SerialNumber.Buttons"))))});
            this.repositoryItemLookUpEdit_SerialNumber.Name = "repositoryItemLookUpEdit_SerialNumber";
            // 
            // repositoryItemButtonEdit_Response
            // 
            resources.ApplyResources(this.repositoryItemButtonEdit_Response, "repositoryItemButtonEdit_Response");
            editorButtonImageOptions3.SvgImage = USPConf.Properties.Resources.ImageInternetConfigPreview;
            this.repositoryItemButtonEdit_Response.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemButtonEdit_Response.Buttons"))), resources.GetString("repositoryItemButtonEdit_Response.Buttons1"), ((int)(resources.GetObject("repositoryItemButtonEdit_Response.Buttons2"))), ((bool)(resources.GetObject("repositoryItemButtonEdit_Response.Buttons3"))), ((bool)(resources.GetObject("repositoryItemButtonEdit_Response.Buttons4"))), ((bool)(resources.GetObject("repositoryItemButtonEdit_Response.Buttons5"))), editorButtonImageOptions3, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject9, serializableAppearanceObject10, serializableAppearanceObject11, serializableAppearanceObject12, resources.GetString("repositoryItemButtonEdit_Response.Buttons6"), resources.GetObject("repositoryItemButtonEdit_Response.Buttons7"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("repositoryItemButtonEdit_Response.Buttons8"))), ((DevExpress.Utils.ToolTipAnchor)(resources.GetObject("repositoryItemButtonEdit_Response.Buttons9"))))});
            this.repositoryItemButtonEdit_Response.Name = "repositoryItemButtonEdit_Response";
            this.repositoryItemButtonEdit_Response.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.repositoryItemButtonEdit_Response.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.RepositoryItemButtonEdit_response_ButtonClick);
            // 
            // layoutControl
            // 
            this.layoutControl.Controls.Add(this.button_Refresh);
            this.layoutControl.Controls.Add(this.button_SendAll);
            this.layoutControl.Controls.Add(this.authControl);
            this.layoutControl.Controls.Add(this.gridControl);
            resources.ApplyResources(this.layoutControl, "layoutControl");
            this.layoutControl.Name = "layoutControl";
            this.layoutControl.Root = this.layoutControlGroup_Root;
            // 
            // button_Refresh
            // 
            resources.ApplyResources(this.button_Refresh, "button_Refresh");
            this.button_Refresh.Name = "button_Refresh";
            this.button_Refresh.StyleController = this.layoutControl;
            this.button_Refresh.Click += new System.EventHandler(this.CheckCommandsStatus_Click);
            // 
            // button_SendAll
            // 
            resources.ApplyResources(this.button_SendAll, "button_SendAll");
            this.button_SendAll.Name = "button_SendAll";
            this.button_SendAll.StyleController = this.layoutControl;
            this.button_SendAll.Click += new System.EventHandler(this.SendAll_Click);
            // 
            // authControl
            // 
            this.authControl.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            resources.ApplyResources(this.authControl, "authControl");
            this.authControl.Name = "authControl";
            this.authControl.Password = null;
            this.authControl.ServerAddress = null;
            this.authControl.Username = null;
            this.authControl.WinAuth = false;
            this.authControl.AuthenticationStarted += new System.EventHandler(this.AuthControl_AuthenticationStarted);
            this.authControl.Error += new System.EventHandler<USPConf.Controls.Panels.ErrorEventArgs>(this.AuthControl_Error);
            this.authControl.Authenticated += new System.EventHandler<USPConf.Controls.Panels.AuthenticatedEventArgs>(this.AuthControl_Authenticated);
            this.authControl.Disconnected += new System.EventHandler(this.AuthControl_Disconnected);
            // 
            // layoutControlGroup_Root
            // 
            this.layoutControlGroup_Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup_Root.GroupBordersVisible = false;
            this.layoutControlGroup_Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroup1,
            this.layoutControlGroup_ServerConnection});
            this.layoutControlGroup_Root.Name = "Root";
            this.layoutControlGroup_Root.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup_Root.Size = new System.Drawing.Size(875, 614);
            this.layoutControlGroup_Root.TextVisible = false;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem_Grid,
            this.layoutControlItem_SendAll,
            this.layoutControlItem_Refresh});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 169);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(875, 445);
            resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
            // 
            // layoutControlItem_Grid
            // 
            this.layoutControlItem_Grid.Control = this.gridControl;
            this.layoutControlItem_Grid.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem_Grid.Name = "layoutControlItem_Grid";
            this.layoutControlItem_Grid.Size = new System.Drawing.Size(875, 393);
            this.layoutControlItem_Grid.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem_Grid.TextVisible = false;
            // 
            // layoutControlItem_SendAll
            // 
            this.layoutControlItem_SendAll.Control = this.button_SendAll;
            this.layoutControlItem_SendAll.Location = new System.Drawing.Point(0, 393);
            this.layoutControlItem_SendAll.Name = "layoutControlItem_SendAll";
            this.layoutControlItem_SendAll.Size = new System.Drawing.Size(875, 26);
            this.layoutControlItem_SendAll.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem_SendAll.TextVisible = false;
            // 
            // layoutControlItem_Refresh
            // 
            this.layoutControlItem_Refresh.Control = this.button_Refresh;
            this.layoutControlItem_Refresh.Location = new System.Drawing.Point(0, 419);
            this.layoutControlItem_Refresh.Name = "layoutControlItem_Refresh";
            this.layoutControlItem_Refresh.Size = new System.Drawing.Size(875, 26);
            this.layoutControlItem_Refresh.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem_Refresh.TextVisible = false;
            // 
            // layoutControlGroup_ServerConnection
            // 
            this.layoutControlGroup_ServerConnection.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem_Auth});
            this.layoutControlGroup_ServerConnection.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup_ServerConnection.Name = "layoutControlGroup_ServerConnection";
            this.layoutControlGroup_ServerConnection.Padding = new DevExpress.XtraLayout.Utils.Padding(6, 6, 6, 6);
            this.layoutControlGroup_ServerConnection.Size = new System.Drawing.Size(875, 169);
            resources.ApplyResources(this.layoutControlGroup_ServerConnection, "layoutControlGroup_ServerConnection");
            // 
            // layoutControlItem_Auth
            // 
            this.layoutControlItem_Auth.Control = this.authControl;
            this.layoutControlItem_Auth.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem_Auth.Name = "layoutControlItem_Auth";
            this.layoutControlItem_Auth.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlItem_Auth.Size = new System.Drawing.Size(857, 132);
            this.layoutControlItem_Auth.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem_Auth.TextVisible = false;
            // 
            // DeferredConfigControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.CausesValidation = false;
            this.Controls.Add(this.layoutControl);
            this.Name = "DeferredConfigControl";
            this.Load += new System.EventHandler(this.DeferredConfigControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit_Command)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit_Remove)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit_SerialNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit_Response)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup_Root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_Grid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_SendAll)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_Refresh)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup_ServerConnection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_Auth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.svgImageCollection1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
