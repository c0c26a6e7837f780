using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;

namespace USPConf.Controls.UserInput
{
  [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Suppress temporarily")]
  internal partial class DevicePasswordControl
  {
    #region ' Private fields '
    private System.ComponentModel.IContainer components = null;
    private NoCustomizationLayoutControl layoutControl;
    private LayoutControlGroup layoutControlGroup;
    private TextEdit textEdit_Password;
    private LayoutControlItem layoutControlItem_Password;
    #endregion ' Private fields '

    #region ' Construction and destruction '
    public DevicePasswordControl()
    {
      this.InitializeComponent();
    }
    #endregion ' Construction and destruction '

    #region ' Public properties '
    public override System.Drawing.Size MinSize
    {
      get
      {
        Contract.Ensures(Contract.Result<System.Drawing.Size>().Width > 0);
        Contract.Ensures(Contract.Result<System.Drawing.Size>().Height > 0);

        return new System.Drawing.Size(200, this.layoutControl.Root.MinSize.Height);
      }
    }

    public override System.Drawing.Size MaxSize
    {
      get
      {
        Contract.Ensures(Contract.Result<System.Drawing.Size>() == this.layoutControl.Root.MaxSize);

        return this.layoutControl.Root.MaxSize;
      }
    }
    #endregion ' Public properties '

    #region ' Event handlers '
    private void DevicePasswordControl_Load(object sender, System.EventArgs e)
    {
      this.OnXtraSizeChanged();
    }
    #endregion ' Event handlers '

    #region ' Protected methods '
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        this.components?.Dispose();
      }
      base.Dispose(disposing);
    }
    #endregion ' Protected methods '

    #region ' Private methods '
    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "'InitializeComponent' method is allowed to be complex.")]
    private void InitializeComponent()
    {
      var resources = new System.ComponentModel.ComponentResourceManager(typeof(DevicePasswordControl));
      this.layoutControl = new NoCustomizationLayoutControl();
      this.textEdit_Password = new TextEdit();
      this.layoutControlGroup = new LayoutControlGroup();
      this.layoutControlItem_Password = new LayoutControlItem();
      ((ISupportInitialize)this.layoutControl).BeginInit();
      this.layoutControl.SuspendLayout();
      ((ISupportInitialize)this.textEdit_Password.Properties).BeginInit();
      ((ISupportInitialize)this.layoutControlGroup).BeginInit();
      ((ISupportInitialize)this.layoutControlItem_Password).BeginInit();
      this.SuspendLayout();
      //
      // layoutControl
      //
      this.layoutControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
      this.layoutControl.Controls.Add(this.textEdit_Password);
      resources.ApplyResources(this.layoutControl, "layoutControl");
      this.layoutControl.Name = "layoutControl";
      this.layoutControl.Root = this.layoutControlGroup;
      //
      // textEdit_Password
      //
      resources.ApplyResources(this.textEdit_Password, "textEdit_Password");
      this.textEdit_Password.Name = "textEdit_Password";
      this.textEdit_Password.Properties.Appearance.Options.UseTextOptions = true;
      this.textEdit_Password.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.textEdit_Password.Properties.Mask.EditMask = resources.GetString("textEdit_Password.Properties.Mask.EditMask");
      this.textEdit_Password.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)resources.GetObject("textEdit_Password.Properties.Mask.MaskType"));
      this.textEdit_Password.StyleController = this.layoutControl;
      //
      // layoutControlGroup
      //
      this.layoutControlGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
      this.layoutControlGroup.GroupBordersVisible = false;
      this.layoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem_Password});
      this.layoutControlGroup.Name = "Root";
      this.layoutControlGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
      this.layoutControlGroup.Size = new System.Drawing.Size(312, 172);
      this.layoutControlGroup.TextVisible = false;
      //
      // layoutControlItem_Password
      //
      this.layoutControlItem_Password.Control = this.textEdit_Password;
      this.layoutControlItem_Password.Location = new System.Drawing.Point(0, 0);
      this.layoutControlItem_Password.Name = "layoutControlItem_Password";
      resources.ApplyResources(this.layoutControlItem_Password, "layoutControlItem_Password");
      this.layoutControlItem_Password.Size = new System.Drawing.Size(312, 172);
      this.layoutControlItem_Password.TextSize = new System.Drawing.Size(103, 16);
      //
      // DevicePasswordControl
      //
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
      this.Controls.Add(this.layoutControl);
      this.Name = "DevicePasswordControl";
      resources.ApplyResources(this, "$this");
      this.Load += this.DevicePasswordControl_Load;
      ((ISupportInitialize)this.layoutControl).EndInit();
      this.layoutControl.ResumeLayout(false);
      ((ISupportInitialize)this.textEdit_Password.Properties).EndInit();
      ((ISupportInitialize)this.layoutControlGroup).EndInit();
      ((ISupportInitialize)this.layoutControlItem_Password).EndInit();
      this.ResumeLayout(false);
    }
    #endregion ' Private methods '
  }
}
