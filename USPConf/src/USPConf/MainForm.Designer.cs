using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraLayout;
using USPConf.Controls;
using USPConf.Properties;

namespace USPConf
{
    partial class MainForm
    {
        #region Form UI

        private System.ComponentModel.IContainer components = null;

        private BarManager barManager;
        private Bar bar_Bottom;
        private BarStaticItem barStaticItem_Message;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;

        private BarEditItem barEditItem_SearchProgress;
        private RepositoryItemProgressBar repositoryItemProgressBar_Search;

        #region MainMenu
        private Bar bar_MainMenu;
        private BarSubItem barSubItem_ConnectionType;
        private BarSubItem barSubItem_Settings;
        private BarCheckItem barCheckItem_ConnTypeProgrammator;
        private BarCheckItem barCheckItem_ConnTypeServerOnline;
        private BarCheckItem barCheckItem_ConnTypeServerOffline;
        private BarSubItem barSubItem_Themes;
        private BarSubItem barSubItem_Help;
        #endregion

        private NoCustomizationLayoutControl layoutControl;
        private LayoutControlGroup layoutControlGroupRoot;
        private BarButtonItem barButtonItem_CheckUpdates;
        private BarButtonItem barButtonItem_Help;
        private BarSubItem barSubItem_TkamAddresses;
        private BarCheckItem barCheckItem_DefaultTkamAddresses;
        private BarCheckItem barCheckItem_AllTkamAddresses;
        private BarEditItem barEditItem_UpdatingProgress;
        private RepositoryItemProgressBar repositoryItemProgressBar_Updating;
        private BarButtonItem barButtonItem_OpenLogs;
        private BarSubItem barSubItemPaths;
        private BarEditItem barEditPassword;
        private RepositoryItemButtonEdit riePasswordEdit;
        private BarEditItem barEditLog;
        private RepositoryItemButtonEdit rieLogEdit;
        private RepositoryItemButtonEdit rieProfileEdit;
        private BarEditItem barEditProfile;
        private BarSubItem barSubItem_Lang;
        private RepositoryItemTextEdit repositoryItemTextEdit1;
        private BarCheckItem barCheckItem_ConnTypeServerOnlineAir;

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
	        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            barManager = new BarManager(components);
            bar_Bottom = new Bar();
            barStaticItem_Message = new BarStaticItem();
            barEditItem_SearchProgress = new BarEditItem();
            repositoryItemProgressBar_Search = new RepositoryItemProgressBar();
            barEditItem_UpdatingProgress = new BarEditItem();
            repositoryItemProgressBar_Updating = new RepositoryItemProgressBar();
            bar_MainMenu = new Bar();
            barSubItem_Settings = new BarSubItem();
            barSubItem_ConnectionType = new BarSubItem();
            barCheckItem_ConnTypeProgrammator = new BarCheckItem();
            barCheckItem_ConnTypeServerOnlineAir = new BarCheckItem();
            barCheckItem_ConnTypeServerOnline = new BarCheckItem();
            barCheckItem_ConnTypeServerOffline = new BarCheckItem();
            barSubItem_TkamAddresses = new BarSubItem();
            barCheckItem_DefaultTkamAddresses = new BarCheckItem();
            barCheckItem_AllTkamAddresses = new BarCheckItem();
            barSubItem_Themes = new BarSubItem();
            barSubItemPaths = new BarSubItem();
            barEditPassword = new BarEditItem();
            riePasswordEdit = new RepositoryItemButtonEdit();
            barEditLog = new BarEditItem();
            rieLogEdit = new RepositoryItemButtonEdit();
            barEditProfile = new BarEditItem();
            rieProfileEdit = new RepositoryItemButtonEdit();
            barSubItem_Lang = new BarSubItem();
            barSubItem_Help = new BarSubItem();
            barButtonItem_OpenLogs = new BarButtonItem();
            barButtonItem_CheckUpdates = new BarButtonItem();
            barButtonItem_Help = new BarButtonItem();
            barDockControlTop = new BarDockControl();
            barDockControlBottom = new BarDockControl();
            barDockControlLeft = new BarDockControl();
            barDockControlRight = new BarDockControl();
            repositoryItemTextEdit1 = new RepositoryItemTextEdit();
            layoutControl = new NoCustomizationLayoutControl();
            layoutControlGroupRoot = new LayoutControlGroup();
            barEditItem1 = new DevExpress.XtraBars.BarEditItem();
            ((System.ComponentModel.ISupportInitialize)barManager).BeginInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemProgressBar_Search).BeginInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemProgressBar_Updating).BeginInit();
            ((System.ComponentModel.ISupportInitialize)riePasswordEdit).BeginInit();
            ((System.ComponentModel.ISupportInitialize)rieLogEdit).BeginInit();
            ((System.ComponentModel.ISupportInitialize)rieProfileEdit).BeginInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemTextEdit1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroupRoot).BeginInit();
            SuspendLayout();
            // 
            // barDockControlTop
            // 
            barDockControlTop.CausesValidation = false;
            resources.ApplyResources(barDockControlTop, "barDockControlTop");
            barDockControlTop.Manager = barManager;
            // 
            // barDockControlBottom
            // 
            barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(barDockControlBottom, "barDockControlBottom");
            barDockControlBottom.Manager = barManager;
            // 
            // barDockControlLeft
            // 
            barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(barDockControlLeft, "barDockControlLeft");
            barDockControlLeft.Manager = barManager;
            // 
            // barDockControlRight
            // 
            barDockControlRight.CausesValidation = false;
            resources.ApplyResources(barDockControlRight, "barDockControlRight");
            barDockControlRight.Manager = barManager;
            // 
            // barManager
            // 
            barManager.AllowMoveBarOnToolbar = false;
            barManager.Bars.AddRange(new Bar[] { bar_Bottom, bar_MainMenu });
            barManager.DockControls.Add(barDockControlTop);
            barManager.DockControls.Add(barDockControlBottom);
            barManager.DockControls.Add(barDockControlLeft);
            barManager.DockControls.Add(barDockControlRight);
            barManager.Form = this;
            barManager.Items.AddRange(new BarItem[] { barStaticItem_Message, barEditItem_SearchProgress, barSubItem_ConnectionType, barSubItem_Help, barSubItem_Lang, barSubItem_Settings, barCheckItem_ConnTypeProgrammator, barCheckItem_ConnTypeServerOnline, barCheckItem_ConnTypeServerOffline, barSubItem_Themes, barButtonItem_CheckUpdates, barButtonItem_Help, barSubItem_TkamAddresses, barCheckItem_DefaultTkamAddresses, barCheckItem_AllTkamAddresses, barEditItem_UpdatingProgress, barButtonItem_OpenLogs, barSubItemPaths, barEditPassword, barEditLog, barEditProfile, barCheckItem_ConnTypeServerOnlineAir });
            barManager.MainMenu = bar_MainMenu;
            barManager.MaxItemId = 32;
            barManager.RepositoryItems.AddRange(new RepositoryItem[] { repositoryItemProgressBar_Search, repositoryItemProgressBar_Updating, riePasswordEdit, rieLogEdit, rieProfileEdit, repositoryItemTextEdit1 });
            barManager.StatusBar = bar_Bottom;
            // 
            // bar_Bottom
            // 
            bar_Bottom.BarItemVertIndent = 0;
            bar_Bottom.BarName = "Status bar";
            bar_Bottom.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            bar_Bottom.DockCol = 0;
            bar_Bottom.DockRow = 0;
            bar_Bottom.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            bar_Bottom.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(barStaticItem_Message), new DevExpress.XtraBars.LinkPersistInfo(barEditItem_SearchProgress), new DevExpress.XtraBars.LinkPersistInfo(barEditItem_UpdatingProgress) });
            bar_Bottom.OptionsBar.AllowQuickCustomization = false;
            bar_Bottom.OptionsBar.DrawDragBorder = false;
            bar_Bottom.OptionsBar.MinHeight = 24;
            bar_Bottom.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(bar_Bottom, "bar_Bottom");
            // 
            // barStaticItem_Message
            // 
            barStaticItem_Message.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            barStaticItem_Message.Border = DevExpress.XtraEditors.Controls.BorderStyles.Default;
            barStaticItem_Message.Id = 0;
            barStaticItem_Message.ImageOptions.SvgImageSize = new Size(16, 16);
            barStaticItem_Message.Name = "barStaticItem_Message";
            // 
            // barEditItem_SearchProgress
            // 
            barEditItem_SearchProgress.Alignment = BarItemLinkAlignment.Right;
            resources.ApplyResources(barEditItem_SearchProgress, "barEditItem_SearchProgress");
            barEditItem_SearchProgress.Edit = repositoryItemProgressBar_Search;
            barEditItem_SearchProgress.Id = 4;
            barEditItem_SearchProgress.Name = "barEditItem_SearchProgress";
            barEditItem_SearchProgress.PaintStyle = BarItemPaintStyle.Caption;
            barEditItem_SearchProgress.Visibility = BarItemVisibility.Never;
            // 
            // repositoryItemProgressBar_Search
            // 
            repositoryItemProgressBar_Search.Name = "repositoryItemProgressBar_Search";
            repositoryItemProgressBar_Search.ProgressViewStyle = DevExpress.XtraEditors.Controls.ProgressViewStyle.Broken;
            repositoryItemProgressBar_Search.ShowTitle = true;
            // 
            // barEditItem_UpdatingProgress
            // 
            barEditItem_UpdatingProgress.Alignment = BarItemLinkAlignment.Right;
            resources.ApplyResources(barEditItem_UpdatingProgress, "barEditItem_UpdatingProgress");
            barEditItem_UpdatingProgress.Edit = repositoryItemProgressBar_Updating;
            barEditItem_UpdatingProgress.Id = 24;
            barEditItem_UpdatingProgress.Name = "barEditItem_UpdatingProgress";
            barEditItem_UpdatingProgress.PaintStyle = BarItemPaintStyle.Caption;
            barEditItem_UpdatingProgress.Visibility = BarItemVisibility.Never;
            // 
            // repositoryItemProgressBar_Updating
            // 
            repositoryItemProgressBar_Updating.Name = "repositoryItemProgressBar_Updating";
            repositoryItemProgressBar_Updating.ProgressViewStyle = DevExpress.XtraEditors.Controls.ProgressViewStyle.Broken;
            repositoryItemProgressBar_Updating.ShowTitle = true;
            // 
            // bar_MainMenu
            // 
            bar_MainMenu.BarName = "Main menu";
            bar_MainMenu.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Top;
            bar_MainMenu.DockCol = 0;
            bar_MainMenu.DockRow = 0;
            bar_MainMenu.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            bar_MainMenu.FloatLocation = new Point(631, 171);
            bar_MainMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(barSubItem_Settings), new DevExpress.XtraBars.LinkPersistInfo(barSubItem_Lang), new DevExpress.XtraBars.LinkPersistInfo(barSubItem_Help) });
            bar_MainMenu.OptionsBar.AllowQuickCustomization = false;
            bar_MainMenu.OptionsBar.DisableClose = true;
            bar_MainMenu.OptionsBar.DisableCustomization = true;
            bar_MainMenu.OptionsBar.DrawDragBorder = false;
            bar_MainMenu.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(bar_MainMenu, "bar_MainMenu");
            // 
            // barSubItem_Settings
            // 
            barSubItem_Settings.Id = 12;
            barSubItem_Settings.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(barSubItem_ConnectionType), new DevExpress.XtraBars.LinkPersistInfo(barSubItem_TkamAddresses), new DevExpress.XtraBars.LinkPersistInfo(barSubItem_Themes), new DevExpress.XtraBars.LinkPersistInfo(barSubItemPaths) });
            barSubItem_Settings.Name = "barSubItem_Settings";
            resources.ApplyResources(barSubItem_Settings, "barSubItem_Settings");
            // 
            // barSubItem_ConnectionType
            // 
            barSubItem_ConnectionType.Id = 9;
            barSubItem_ConnectionType.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(barCheckItem_ConnTypeProgrammator), new DevExpress.XtraBars.LinkPersistInfo(barCheckItem_ConnTypeServerOnlineAir), new DevExpress.XtraBars.LinkPersistInfo(barCheckItem_ConnTypeServerOnline), new DevExpress.XtraBars.LinkPersistInfo(barCheckItem_ConnTypeServerOffline) });
            barSubItem_ConnectionType.Name = "barSubItem_ConnectionType";
            resources.ApplyResources(barSubItem_ConnectionType, "barSubItem_ConnectionType");
            // 
            // barCheckItem_ConnTypeProgrammator
            // 
            barCheckItem_ConnTypeProgrammator.Id = 13;
            barCheckItem_ConnTypeProgrammator.Name = "barCheckItem_ConnTypeProgrammator";
            resources.ApplyResources(barCheckItem_ConnTypeProgrammator, "barCheckItem_ConnTypeProgrammator");
            barCheckItem_ConnTypeProgrammator.ItemClick += BarCheckItem_ConnTypeProgrammator_OnItemClick;
            // 
            // barCheckItem_ConnTypeServerOnlineAir
            // 
            resources.ApplyResources(barCheckItem_ConnTypeServerOnlineAir, "barCheckItem_ConnTypeServerOnlineAir");
            barCheckItem_ConnTypeServerOnlineAir.Id = 31;
            barCheckItem_ConnTypeServerOnlineAir.Name = "barCheckItem_ConnTypeServerOnlineAir";
            barCheckItem_ConnTypeServerOnlineAir.ItemClick += BarCheckItem_ConnTypeServerOnlineAir_OnItemClick;
            // 
            // barCheckItem_ConnTypeServerOnline
            // 
            barCheckItem_ConnTypeServerOnline.Id = 14;
            barCheckItem_ConnTypeServerOnline.Name = "barCheckItem_ConnTypeServerOnline";
            resources.ApplyResources(barCheckItem_ConnTypeServerOnline, "barCheckItem_ConnTypeServerOnline");
            barCheckItem_ConnTypeServerOnline.ItemClick += BarCheckItem_ConnTypeServerOnline_OnItemClick;
            // 
            // barCheckItem_ConnTypeServerOffline
            // 
            barCheckItem_ConnTypeServerOffline.Id = 15;
            barCheckItem_ConnTypeServerOffline.Name = "barCheckItem_ConnTypeServerOffline";
            resources.ApplyResources(barCheckItem_ConnTypeServerOffline, "barCheckItem_ConnTypeServerOffline");
            barCheckItem_ConnTypeServerOffline.ItemClick += BarCheckItem_ConnTypeServerOffline_OnItemClick;
            // 
            // barSubItem_TkamAddresses
            // 
            barSubItem_TkamAddresses.Id = 19;
            barSubItem_TkamAddresses.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(barCheckItem_DefaultTkamAddresses), new DevExpress.XtraBars.LinkPersistInfo(barCheckItem_AllTkamAddresses) });
            barSubItem_TkamAddresses.Name = "barSubItem_TkamAddresses";
            resources.ApplyResources(barSubItem_TkamAddresses, "barSubItem_TkamAddresses");
            // 
            // barCheckItem_DefaultTkamAddresses
            // 
            barCheckItem_DefaultTkamAddresses.Id = 20;
            barCheckItem_DefaultTkamAddresses.Name = "barCheckItem_DefaultTkamAddresses";
            resources.ApplyResources(barCheckItem_DefaultTkamAddresses, "barCheckItem_DefaultTkamAddresses");
            barCheckItem_DefaultTkamAddresses.ItemClick += BarCheckItem_TkamAddresses_OnItemClick;
            // 
            // barCheckItem_AllTkamAddresses
            // 
            barCheckItem_AllTkamAddresses.Id = 21;
            barCheckItem_AllTkamAddresses.Name = "barCheckItem_AllTkamAddresses";
            resources.ApplyResources(barCheckItem_AllTkamAddresses, "barCheckItem_AllTkamAddresses");
            barCheckItem_AllTkamAddresses.ItemClick += BarCheckItem_TkamAddresses_OnItemClick;
            // 
            // barSubItem_Themes
            // 
            barSubItem_Themes.Id = 16;
            barSubItem_Themes.Name = "barSubItem_Themes";
            resources.ApplyResources(barSubItem_Themes, "barSubItem_Themes");
            // 
            // barSubItemPaths
            // 
            barSubItemPaths.Id = 27;
            barSubItemPaths.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.Width, barEditPassword, "", false, true, true, 374), new DevExpress.XtraBars.LinkPersistInfo(barEditLog), new DevExpress.XtraBars.LinkPersistInfo(barEditProfile) });
            barSubItemPaths.Name = "barSubItemPaths";
            resources.ApplyResources(barSubItemPaths, "barSubItemPaths");
            // 
            // barEditPassword
            // 
            barEditPassword.Edit = riePasswordEdit;
            barEditPassword.Id = 28;
            barEditPassword.Name = "barEditPassword";
            resources.ApplyResources(barEditPassword, "barEditPassword");
            barEditPassword.EditValueChanged += EditPassword_EditValueChanged;
            // 
            // riePasswordEdit
            // 
            resources.ApplyResources(riePasswordEdit, "riePasswordEdit");
            riePasswordEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(), new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("riePasswordEdit.Buttons")) });
            riePasswordEdit.Name = "riePasswordEdit";
            // 
            // barEditLog
            // 
            barEditLog.CaptionToEditorIndent = 0;
            barEditLog.Edit = rieLogEdit;
            barEditLog.Id = 29;
            barEditLog.Name = "barEditLog";
            resources.ApplyResources(barEditLog, "barEditLog");
            // 
            // rieLogEdit
            // 
            resources.ApplyResources(rieLogEdit, "rieLogEdit");
            rieLogEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(), new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("rieLogEdit.Buttons")) });
            rieLogEdit.Name = "rieLogEdit";
            // 
            // barEditProfile
            // 
            barEditProfile.Edit = rieProfileEdit;
            barEditProfile.Id = 30;
            barEditProfile.Name = "barEditProfile";
            resources.ApplyResources(barEditProfile, "barEditProfile");
            // 
            // rieProfileEdit
            // 
            resources.ApplyResources(rieProfileEdit, "rieProfileEdit");
            rieProfileEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(), new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("rieProfileEdit.Buttons")) });
            rieProfileEdit.Name = "rieProfileEdit";
            rieProfileEdit.ButtonClick += EditProfile_ButtonClick;
            rieProfileEdit.EditValueChanging += EditProfilePath_OnEditValueChanging;
            // 
            // barSubItem_Lang
            // 
            barSubItem_Lang.Id = 11;
            barSubItem_Lang.Name = "barSubItem_Lang";
            resources.ApplyResources(barSubItem_Lang, "barSubItem_Lang");
            // 
            // barSubItem_Help
            // 
            barSubItem_Help.Id = 10;
            barSubItem_Help.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(barButtonItem_OpenLogs), new DevExpress.XtraBars.LinkPersistInfo(barButtonItem_CheckUpdates), new DevExpress.XtraBars.LinkPersistInfo(barButtonItem_Help, true) });
            barSubItem_Help.Name = "barSubItem_Help";
            resources.ApplyResources(barSubItem_Help, "barSubItem_Help");
            // 
            // barButtonItem_OpenLogs
            // 
            resources.ApplyResources(barButtonItem_OpenLogs, "barButtonItem_OpenLogs");
            barButtonItem_OpenLogs.Id = 25;
            barButtonItem_OpenLogs.Name = "barButtonItem_OpenLogs";
            barButtonItem_OpenLogs.ItemClick += OpenLogsMenuItemClick;
            // 
            // barButtonItem_CheckUpdates
            // 
            barButtonItem_CheckUpdates.Id = 17;
            barButtonItem_CheckUpdates.Name = "barButtonItem_CheckUpdates";
            resources.ApplyResources(barButtonItem_CheckUpdates, "barButtonItem_CheckUpdates");
            barButtonItem_CheckUpdates.ItemClick += UpdateMenuItemClick;
            // 
            // barButtonItem_Help
            // 
            barButtonItem_Help.Id = 18;
            barButtonItem_Help.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("barButtonItem_Help.ImageOptions.SvgImage");
            barButtonItem_Help.ItemShortcut = new BarShortcut(Keys.F1);
            barButtonItem_Help.Name = "barButtonItem_Help";
            resources.ApplyResources(barButtonItem_Help, "barButtonItem_Help");
            barButtonItem_Help.ItemClick += HelpMenuItemClick;
            // 
            // repositoryItemTextEdit1
            // 
            resources.ApplyResources(repositoryItemTextEdit1, "repositoryItemTextEdit1");
            repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // layoutControl
            // 
            resources.ApplyResources(layoutControl, "layoutControl");
            layoutControl.Name = "layoutControl";
            layoutControl.Root = layoutControlGroupRoot;
            // 
            // layoutControlGroupRoot
            // 
            layoutControlGroupRoot.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            layoutControlGroupRoot.GroupBordersVisible = false;
            layoutControlGroupRoot.Name = "Root";
            layoutControlGroupRoot.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            layoutControlGroupRoot.Size = new Size(1008, 671);
            layoutControlGroupRoot.TextVisible = false;
            // 
            // barEditItem1
            // 
            resources.ApplyResources(barEditItem1, "barEditItem1");
            barEditItem1.CaptionToEditorIndent = 0;
            barEditItem1.Edit = rieLogEdit;
            barEditItem1.Id = 29;
            barEditItem1.Name = "barEditItem1";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Dpi;
            AutoValidate = AutoValidate.EnableAllowFocusChange;
            CausesValidation = false;
            Controls.Add(layoutControl);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            IconOptions.SvgImage = Resources.AppLogo;
            IconOptions.SvgImageColorizationMode = DevExpress.Utils.SvgImageColorizationMode.Full;
            MaximizeBox = false;
            Name = "MainForm";
            Shown += MainForm_Shown;
            Load += MainForm_Load;
            ResizeBegin += FormResizeBegin;
            ResizeEnd += FormResizeEnd;
            Resize += FormResize;
            ((System.ComponentModel.ISupportInitialize)barManager).EndInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemProgressBar_Search).EndInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemProgressBar_Updating).EndInit();
            ((System.ComponentModel.ISupportInitialize)riePasswordEdit).EndInit();
            ((System.ComponentModel.ISupportInitialize)rieLogEdit).EndInit();
            ((System.ComponentModel.ISupportInitialize)rieProfileEdit).EndInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemTextEdit1).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControl).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroupRoot).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private DevExpress.XtraBars.BarEditItem barEditItem1;
    }
}
