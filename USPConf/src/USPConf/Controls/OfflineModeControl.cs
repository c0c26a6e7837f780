/*
 * Offline configuration screen that places a deferred command list on the left and an internet
 * settings panel on the right, relaying events between them. When the list raises a command
 * display, that command's address, speed, password and parameters are loaded into the panel, and a
 * response display is applied to the panel the same way. When the panel's status changes it builds
 * a command group name, which is queued in the list unless it is null. Visibility is pushed to the
 * panel once on load and on every later parent visibility change.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using USPConf.Controls.Tkls.Configuration.Internet;

namespace USPConf.Controls {
    internal class OfflineModeControl : ControlBase {
        #region Поля

        private IContainer components;
        private DeferredConfigControl deferredConfigControl;
        private NoCustomizationLayoutControl layoutControl;
        private LayoutControlGroup Root;
        private LayoutControlItem layoutControlItem2;
        private InternetConfigPanel internetConfigPanel;
        private LayoutControlItem layoutControlItem1;

        #endregion // Поля

        #region Свойства

        /// <summary>
        /// Size limits come from the layout root, so they follow the limits of the two layout items
        /// it holds.
        /// </summary>
        public override Size MinSize => layoutControl.Root.MinSize;

        public override Size MaxSize => layoutControl.Root.MaxSize;

        #endregion // Свойства

        #region Конструктор

        public OfflineModeControl()
        {
            InitializeComponent();
        }

        #endregion // Конструктор

        #region Обработчики событий

        private void OfflineModeControl_Load(object sender, EventArgs e)
        {
            OnParentVisibleChanged(true);
        }

        private void DeferredConfigControl_DisplayCommand (object sender, DisplayCommandEventArgs e)
        {
            internetConfigPanel.LoadParams(e.Address, e.Speed, e.Password, e.TklsParams);
        }

        /// <summary>
        /// A null name means the panel has nothing to queue, so no command is added.
        /// </summary>
        private void InternetConfigPanel_StatusChanged (object sender, System.EventArgs e)
        {
            string groupName = internetConfigPanel.BuildCommand();
            if (groupName == null)
                return;

            deferredConfigControl.AddCommand(groupName);
        }

        private void DeferredConfigControl_DisplayResponse (object sender, DisplayResponseEventArgs e)
        {
            internetConfigPanel.ApplyResponse(e.Address, e.Speed, e.Password, e.ResponseData);
        }

        #endregion // Обработчики событий

        #region Переопределённые методы

        /// <summary>
        /// The panel is always told true, whatever userAction the caller passed.
        /// </summary>
        public override void OnParentVisibleChanged(bool userAction)
        {
            base.OnParentVisibleChanged(userAction);

            internetConfigPanel.OnParentVisibleChanged(true);
        }
        #endregion // Переопределённые методы

        #region Внутренние методы

        private void InitSkins()
        {
        }

        #endregion // Внутренние методы

        #region Designer

        protected override void Dispose(bool disposing)
        {
            InitSkins();

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            layoutControl = new NoCustomizationLayoutControl();
            internetConfigPanel = new USPConf.Controls.Tkls.Configuration.Internet.InternetConfigPanel();
            deferredConfigControl = new DeferredConfigControl();
            Root = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControlItem2 = new LayoutControlItem();
            layoutControlItem1 = new LayoutControlItem();
            ((ISupportInitialize)layoutControl).BeginInit();
            layoutControl.SuspendLayout();
            ((ISupportInitialize)Root).BeginInit();
            ((ISupportInitialize)layoutControlItem2).BeginInit();
            ((ISupportInitialize)layoutControlItem1).BeginInit();
            SuspendLayout();
            // 
            // layoutControl
            // 
            layoutControl.Controls.Add(internetConfigPanel);
            layoutControl.Controls.Add(deferredConfigControl);
            layoutControl.Dock = DockStyle.Fill;
            layoutControl.Location = new System.Drawing.Point(0, 0);
            layoutControl.Name = "layoutControl";
            layoutControl.Root = Root;
            layoutControl.Size = new System.Drawing.Size(1134, 631);
            layoutControl.TabIndex = 2;
            layoutControl.Text = "noCustomizationLayoutControl1";
            // 
            // internetConfigPanel
            // 
            internetConfigPanel.Address = 1;
            internetConfigPanel.AutoValidate = AutoValidate.EnableAllowFocusChange;
            internetConfigPanel.CausesValidation = false;
            internetConfigPanel.Location = new System.Drawing.Point(376, 2);
            internetConfigPanel.Margin = new Padding(3, 4, 3, 4);
            internetConfigPanel.Name = "internetConfigPanel";
            internetConfigPanel.Password = "";
            internetConfigPanel.Size = new System.Drawing.Size(756, 627);
            internetConfigPanel.TabIndex = 4;
            internetConfigPanel.Speed = 19200;
            internetConfigPanel.StatusChanged += InternetConfigPanel_StatusChanged;
            // 
            // deferredConfigControl
            // 
            deferredConfigControl.AutoValidate = AutoValidate.EnableAllowFocusChange;
            deferredConfigControl.CausesValidation = false;
            deferredConfigControl.DataLoader = null;
            deferredConfigControl.Location = new System.Drawing.Point(0, 2);
            deferredConfigControl.Margin = new Padding(3, 4, 3, 4);
            deferredConfigControl.Name = "deferredConfigControl";
            deferredConfigControl.Size = new System.Drawing.Size(372, 627);
            deferredConfigControl.TabIndex = 1;
            deferredConfigControl.DisplayCommand += DeferredConfigControl_DisplayCommand;
            deferredConfigControl.DisplayResponse += DeferredConfigControl_DisplayResponse;
            // 
            // Root
            // 
            Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            Root.GroupBordersVisible = false;
            Root.Items.AddRange(new BaseLayoutItem[] {
                layoutControlItem1,
                layoutControlItem2});
            Root.Name = "Root";
            Root.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            Root.Size = new System.Drawing.Size(1134, 631);
            Root.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            layoutControlItem2.Control = deferredConfigControl;
            layoutControlItem2.Location = new System.Drawing.Point(0, 0);
            layoutControlItem2.Name = "layoutControlItem2";
            layoutControlItem2.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 2, 2, 2);
            layoutControlItem2.Size = new System.Drawing.Size(374, 631);
            layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem2.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            layoutControlItem1.Control = internetConfigPanel;
            layoutControlItem1.Location = new System.Drawing.Point(374, 0);
            layoutControlItem1.Name = "layoutControlItem1";
            layoutControlItem1.Size = new System.Drawing.Size(760, 631);
            layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem1.TextVisible = false;
            // 
            // OfflineModeControl
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Inherit;
            AutoValidate = AutoValidate.EnableAllowFocusChange;
            CausesValidation = false;
            Controls.Add(layoutControl);
            Name = "OfflineModeControl";
            Size = new System.Drawing.Size(1134, 631);
            Load += OfflineModeControl_Load;
            ((ISupportInitialize)layoutControl).EndInit();
            layoutControl.ResumeLayout(false);
            ((ISupportInitialize)Root).EndInit();
            ((ISupportInitialize)layoutControlItem1).EndInit();
            ((ISupportInitialize)layoutControlItem2).EndInit();
            ResumeLayout(false);

        }
        #endregion // Designer
    }
}
