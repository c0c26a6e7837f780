namespace USPConf.Controls.Tkls.Configuration.Internet
{
    internal partial class InternetConfigPanel
    {
        private System.ComponentModel.IContainer components;
        private NoCustomizationLayoutControl layoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup_Root;
        private DevExpress.XtraEditors.LookUpEdit lookUpEdit_Speed;
        private DevExpress.XtraEditors.SpinEdit spinEdit_Address;
        private DevExpress.XtraEditors.TextEdit textEdit_Password;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem_Password;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem_Address;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem_Speed;
        private InternetComplexConfigControl internetComplexConfigControl;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup_Params;
        private DevExpress.XtraEditors.SimpleButton button_Clear;
        private DevExpress.XtraEditors.SimpleButton button_MakeCommand;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem_MakeCommand;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem_Clear;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem_NearButtons;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider dxErrorProvider_Root;
        private DevExpress.XtraEditors.PanelControl panelControl_Parameters;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem_ParametersPanel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.layoutControl = new NoCustomizationLayoutControl();
            this.panelControl_Parameters = new DevExpress.XtraEditors.PanelControl();
            this.internetComplexConfigControl = new InternetComplexConfigControl();
            this.button_Clear = new DevExpress.XtraEditors.SimpleButton();
            this.button_MakeCommand = new DevExpress.XtraEditors.SimpleButton();
            this.lookUpEdit_Speed = new DevExpress.XtraEditors.LookUpEdit();
            this.spinEdit_Address = new DevExpress.XtraEditors.SpinEdit();
            this.textEdit_Password = new DevExpress.XtraEditors.TextEdit();
            this.layoutControlGroup_Root = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem_Password = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem_Address = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem_Speed = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup_Params = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem_ParametersPanel = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem_MakeCommand = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem_Clear = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem_NearButtons = new DevExpress.XtraLayout.EmptySpaceItem();
            this.dxErrorProvider_Root = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl_Parameters)).BeginInit();
            this.panelControl_Parameters.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit_Speed.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_Address.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_Password.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup_Root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_Password)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_Address)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_Speed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup_Params)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_ParametersPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_MakeCommand)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_Clear)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem_NearButtons)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider_Root)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl
            // 
            this.layoutControl.Controls.Add(this.panelControl_Parameters);
            this.layoutControl.Controls.Add(this.button_Clear);
            this.layoutControl.Controls.Add(this.button_MakeCommand);
            this.layoutControl.Controls.Add(this.lookUpEdit_Speed);
            this.layoutControl.Controls.Add(this.spinEdit_Address);
            this.layoutControl.Controls.Add(this.textEdit_Password);
            this.layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl.Location = new System.Drawing.Point(0, 0);
            this.layoutControl.Name = "layoutControl";
            this.layoutControl.Root = this.layoutControlGroup_Root;
            this.layoutControl.Size = new System.Drawing.Size(654, 689);
            this.layoutControl.TabIndex = 0;
            this.layoutControl.Text = "layoutControl1";
            // 
            // panelControl_Parameters
            // 
            this.panelControl_Parameters.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl_Parameters.Controls.Add(this.internetComplexConfigControl);
            this.panelControl_Parameters.Location = new System.Drawing.Point(5, 76);
            this.panelControl_Parameters.Margin = new System.Windows.Forms.Padding(0);
            this.panelControl_Parameters.Name = "panelControl_Parameters";
            this.panelControl_Parameters.Size = new System.Drawing.Size(644, 582);
            this.panelControl_Parameters.TabIndex = 10;
            // 
            // internetComplexConfigControl
            // 
            this.internetComplexConfigControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.internetComplexConfigControl.Location = new System.Drawing.Point(0, 0);
            this.internetComplexConfigControl.Margin = new System.Windows.Forms.Padding(0);
            this.internetComplexConfigControl.Name = "internetComplexConfigControl";
            this.internetComplexConfigControl.Size = new System.Drawing.Size(647, 582);
            this.internetComplexConfigControl.TabIndex = 7;
            // 
            // button_Clear
            // 
            this.button_Clear.AutoWidthInLayoutControl = true;
            this.button_Clear.Location = new System.Drawing.Point(570, 665);
            this.button_Clear.Name = "button_Clear";
            this.button_Clear.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.button_Clear.Size = new System.Drawing.Size(82, 22);
            this.button_Clear.StyleController = this.layoutControl;
            this.button_Clear.TabIndex = 9;
            this.button_Clear.Text = "Очистить";
            this.button_Clear.Click += new System.EventHandler(this.simpleButton_Clear_Click);
            // 
            // button_MakeCommand
            // 
            this.button_MakeCommand.AutoWidthInLayoutControl = true;
            this.button_MakeCommand.Location = new System.Drawing.Point(399, 665);
            this.button_MakeCommand.Name = "button_MakeCommand";
            this.button_MakeCommand.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.button_MakeCommand.Size = new System.Drawing.Size(167, 22);
            this.button_MakeCommand.StyleController = this.layoutControl;
            this.button_MakeCommand.TabIndex = 8;
            this.button_MakeCommand.Text = "Сформировать команду";
            this.button_MakeCommand.Click += new System.EventHandler(this.simpleButton_MakeCommand_Click);
            // 
            // lookUpEdit_Speed
            // 
            this.lookUpEdit_Speed.Location = new System.Drawing.Point(436, 28);
            this.lookUpEdit_Speed.Name = "lookUpEdit_Speed";
            this.lookUpEdit_Speed.Properties.Appearance.Options.UseTextOptions = true;
            this.lookUpEdit_Speed.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lookUpEdit_Speed.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpEdit_Speed.Size = new System.Drawing.Size(216, 22);
            this.lookUpEdit_Speed.StyleController = this.layoutControl;
            this.lookUpEdit_Speed.TabIndex = 6;
            // 
            // spinEdit_Address
            // 
            this.spinEdit_Address.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinEdit_Address.Location = new System.Drawing.Point(142, 28);
            this.spinEdit_Address.Name = "spinEdit_Address";
            this.spinEdit_Address.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinEdit_Address.Properties.IsFloatValue = false;
            this.spinEdit_Address.Properties.Mask.EditMask = "N00";
            this.spinEdit_Address.Properties.MaxValue = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.spinEdit_Address.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinEdit_Address.Size = new System.Drawing.Size(150, 22);
            this.spinEdit_Address.StyleController = this.layoutControl;
            this.spinEdit_Address.TabIndex = 5;
            // 
            // textEdit_Password
            // 
            this.textEdit_Password.Location = new System.Drawing.Point(142, 2);
            this.textEdit_Password.Name = "textEdit_Password";
            this.textEdit_Password.Properties.Mask.EditMask = ".{1,8}";
            this.textEdit_Password.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.textEdit_Password.Size = new System.Drawing.Size(510, 22);
            this.textEdit_Password.StyleController = this.layoutControl;
            this.textEdit_Password.TabIndex = 4;
            this.textEdit_Password.Validating += new System.ComponentModel.CancelEventHandler(this.control_Validating);
            // 
            // layoutControlGroup_Root
            // 
            this.layoutControlGroup_Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup_Root.GroupBordersVisible = false;
            this.layoutControlGroup_Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem_Password,
            this.layoutControlItem_Address,
            this.layoutControlItem_Speed,
            this.layoutControlGroup_Params,
            this.layoutControlItem_MakeCommand,
            this.layoutControlItem_Clear,
            this.emptySpaceItem_NearButtons});
            this.layoutControlGroup_Root.Name = "Root";
            this.layoutControlGroup_Root.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup_Root.Size = new System.Drawing.Size(654, 689);
            this.layoutControlGroup_Root.TextVisible = false;
            // 
            // layoutControlItem_Password
            // 
            this.layoutControlItem_Password.Control = this.textEdit_Password;
            this.layoutControlItem_Password.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem_Password.Name = "layoutControlItem_Password";
            this.layoutControlItem_Password.Size = new System.Drawing.Size(654, 26);
            this.layoutControlItem_Password.Text = "Пароль к датчику";
            this.layoutControlItem_Password.TextSize = new System.Drawing.Size(137, 16);
            // 
            // layoutControlItem_Address
            // 
            this.layoutControlItem_Address.Control = this.spinEdit_Address;
            this.layoutControlItem_Address.Location = new System.Drawing.Point(0, 26);
            this.layoutControlItem_Address.Name = "layoutControlItem_Address";
            this.layoutControlItem_Address.Size = new System.Drawing.Size(294, 26);
            this.layoutControlItem_Address.Text = "Адрес датчика";
            this.layoutControlItem_Address.TextSize = new System.Drawing.Size(137, 16);
            // 
            // layoutControlItem_Speed
            // 
            this.layoutControlItem_Speed.Control = this.lookUpEdit_Speed;
            this.layoutControlItem_Speed.Location = new System.Drawing.Point(294, 26);
            this.layoutControlItem_Speed.Name = "layoutControlItem_Speed";
            this.layoutControlItem_Speed.Size = new System.Drawing.Size(360, 26);
            this.layoutControlItem_Speed.Text = "Скорость подключения";
            this.layoutControlItem_Speed.TextSize = new System.Drawing.Size(137, 16);
            // 
            // layoutControlGroup_Params
            // 
            this.layoutControlGroup_Params.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem_ParametersPanel});
            this.layoutControlGroup_Params.Location = new System.Drawing.Point(0, 52);
            this.layoutControlGroup_Params.Name = "layoutControlGroup_Params";
            this.layoutControlGroup_Params.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup_Params.Size = new System.Drawing.Size(654, 611);
            this.layoutControlGroup_Params.Text = "Изменяемые параметры";
            // 
            // layoutControlItem_ParametersPanel
            // 
            this.layoutControlItem_ParametersPanel.Control = this.panelControl_Parameters;
            this.layoutControlItem_ParametersPanel.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem_ParametersPanel.MinSize = new System.Drawing.Size(5, 50);
            this.layoutControlItem_ParametersPanel.Name = "layoutControlItem_ParametersPanel";
            this.layoutControlItem_ParametersPanel.Size = new System.Drawing.Size(648, 586);
            this.layoutControlItem_ParametersPanel.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem_ParametersPanel.Text = " ";
            this.layoutControlItem_ParametersPanel.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem_ParametersPanel.TextVisible = false;
            // 
            // layoutControlItem_MakeCommand
            // 
            this.layoutControlItem_MakeCommand.Control = this.button_MakeCommand;
            this.layoutControlItem_MakeCommand.Location = new System.Drawing.Point(397, 663);
            this.layoutControlItem_MakeCommand.Name = "layoutControlItem_MakeCommand";
            this.layoutControlItem_MakeCommand.Size = new System.Drawing.Size(171, 26);
            this.layoutControlItem_MakeCommand.Text = " ";
            this.layoutControlItem_MakeCommand.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem_MakeCommand.TextVisible = false;
            // 
            // layoutControlItem_Clear
            // 
            this.layoutControlItem_Clear.Control = this.button_Clear;
            this.layoutControlItem_Clear.Location = new System.Drawing.Point(568, 663);
            this.layoutControlItem_Clear.Name = "layoutControlItem_Clear";
            this.layoutControlItem_Clear.Size = new System.Drawing.Size(86, 26);
            this.layoutControlItem_Clear.Text = " ";
            this.layoutControlItem_Clear.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem_Clear.TextVisible = false;
            // 
            // emptySpaceItem_NearButtons
            // 
            this.emptySpaceItem_NearButtons.AllowHotTrack = false;
            this.emptySpaceItem_NearButtons.Location = new System.Drawing.Point(0, 663);
            this.emptySpaceItem_NearButtons.MinSize = new System.Drawing.Size(1, 1);
            this.emptySpaceItem_NearButtons.Name = "emptySpaceItem_NearButtons";
            this.emptySpaceItem_NearButtons.Size = new System.Drawing.Size(397, 26);
            this.emptySpaceItem_NearButtons.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem_NearButtons.TextSize = new System.Drawing.Size(0, 0);
            // 
            // dxErrorProvider_Root
            // 
            this.dxErrorProvider_Root.ContainerControl = this;
            // 
            // InternetConfigPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.CausesValidation = false;
            this.Controls.Add(this.layoutControl);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "InternetConfigPanel";
            this.Size = new System.Drawing.Size(654, 689);
            this.Load += new System.EventHandler(this.InternetConfigPanel_Load);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl_Parameters)).EndInit();
            this.panelControl_Parameters.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit_Speed.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_Address.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_Password.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup_Root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_Password)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_Address)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_Speed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup_Params)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_ParametersPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_MakeCommand)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_Clear)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem_NearButtons)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider_Root)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
