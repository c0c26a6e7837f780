using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

namespace USPConf.Controls.UserInput
{
  [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Suppress temporarily")]
  internal partial class UserInputContainerControl
  {
    #region ' Private fields '
    private System.ComponentModel.IContainer components = null;
    private NoCustomizationLayoutControl layoutControl;
    private LayoutControlGroup layoutControlGroup;
    private EmptySpaceItem emptySpaceItem_NearButtons;
    private SimpleButton button_Cancel;
    private SimpleButton button_Ok;
    private LayoutControlItem layoutControlItem_Ok;
    private LayoutControlItem layoutControlItem_Cancel;
    private EmptySpaceItem emptySpaceItem_AfterControl;
    private LayoutControlGroup layoutControlGroup_Inner;
    #endregion ' Private fields '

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
      var resources = new System.ComponentModel.ComponentResourceManager(typeof(UserInputContainerControl));
      this.layoutControl = new NoCustomizationLayoutControl();
      this.button_Cancel = new SimpleButton();
      this.button_Ok = new SimpleButton();
      this.layoutControlGroup = new LayoutControlGroup();
      this.emptySpaceItem_NearButtons = new EmptySpaceItem();
      this.layoutControlItem_Ok = new LayoutControlItem();
      this.layoutControlItem_Cancel = new LayoutControlItem();
      this.emptySpaceItem_AfterControl = new EmptySpaceItem();
      this.layoutControlGroup_Inner = new LayoutControlGroup();
      ((ISupportInitialize)this.layoutControl).BeginInit();
      this.layoutControl.SuspendLayout();
      ((ISupportInitialize)this.layoutControlGroup).BeginInit();
      ((ISupportInitialize)this.emptySpaceItem_NearButtons).BeginInit();
      ((ISupportInitialize)this.layoutControlItem_Ok).BeginInit();
      ((ISupportInitialize)this.layoutControlItem_Cancel).BeginInit();
      ((ISupportInitialize)this.emptySpaceItem_AfterControl).BeginInit();
      ((ISupportInitialize)this.layoutControlGroup_Inner).BeginInit();
      this.SuspendLayout();
      //
      // layoutControl
      //
      this.layoutControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
      this.layoutControl.Controls.Add(this.button_Cancel);
      this.layoutControl.Controls.Add(this.button_Ok);
      resources.ApplyResources(this.layoutControl, "layoutControl");
      this.layoutControl.Name = "layoutControl";
      this.layoutControl.Root = this.layoutControlGroup;
      //
      // button_Cancel
      //
      resources.ApplyResources(this.button_Cancel, "button_Cancel");
      this.button_Cancel.Name = "button_Cancel";
      this.button_Cancel.StyleController = this.layoutControl;
      //
      // button_Ok
      //
      this.button_Ok.DialogResult = System.Windows.Forms.DialogResult.OK;
      resources.ApplyResources(this.button_Ok, "button_Ok");
      this.button_Ok.Name = "button_Ok";
      this.button_Ok.StyleController = this.layoutControl;
      //
      // layoutControlGroup
      //
      this.layoutControlGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
      this.layoutControlGroup.GroupBordersVisible = false;
      this.layoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.emptySpaceItem_NearButtons,
            this.layoutControlItem_Ok,
            this.layoutControlItem_Cancel,
            this.emptySpaceItem_AfterControl,
            this.layoutControlGroup_Inner});
      this.layoutControlGroup.Name = "Root";
      this.layoutControlGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 5, 5);
      this.layoutControlGroup.Size = new System.Drawing.Size(553, 275);
      this.layoutControlGroup.TextVisible = false;
      //
      // emptySpaceItem_NearButtons
      //
      this.emptySpaceItem_NearButtons.AllowHotTrack = false;
      this.emptySpaceItem_NearButtons.Location = new System.Drawing.Point(0, 239);
      this.emptySpaceItem_NearButtons.MinSize = new System.Drawing.Size(1, 1);
      this.emptySpaceItem_NearButtons.Name = "emptySpaceItem_NearButtons";
      this.emptySpaceItem_NearButtons.Size = new System.Drawing.Size(420, 26);
      this.emptySpaceItem_NearButtons.SizeConstraintsType = SizeConstraintsType.Custom;
      this.emptySpaceItem_NearButtons.TextSize = new System.Drawing.Size(0, 0);
      //
      // layoutControlItem_Ok
      //
      this.layoutControlItem_Ok.Control = this.button_Ok;
      this.layoutControlItem_Ok.Location = new System.Drawing.Point(420, 239);
      this.layoutControlItem_Ok.Name = "layoutControlItem_Ok";
      this.layoutControlItem_Ok.Size = new System.Drawing.Size(48, 26);
      this.layoutControlItem_Ok.TextSize = new System.Drawing.Size(0, 0);
      this.layoutControlItem_Ok.TextVisible = false;
      //
      // layoutControlItem_Cancel
      //
      this.layoutControlItem_Cancel.Control = this.button_Cancel;
      this.layoutControlItem_Cancel.Location = new System.Drawing.Point(468, 239);
      this.layoutControlItem_Cancel.Name = "layoutControlItem_Cancel";
      this.layoutControlItem_Cancel.Size = new System.Drawing.Size(75, 26);
      this.layoutControlItem_Cancel.TextSize = new System.Drawing.Size(0, 0);
      this.layoutControlItem_Cancel.TextVisible = false;
      //
      // emptySpaceItem_AfterControl
      //
      this.emptySpaceItem_AfterControl.AllowHotTrack = false;
      resources.ApplyResources(this.emptySpaceItem_AfterControl, "emptySpaceItem_AfterControl");
      this.emptySpaceItem_AfterControl.Location = new System.Drawing.Point(0, 238);
      this.emptySpaceItem_AfterControl.MaxSize = new System.Drawing.Size(1, 1);
      this.emptySpaceItem_AfterControl.MinSize = new System.Drawing.Size(1, 1);
      this.emptySpaceItem_AfterControl.Name = "emptySpaceItem_AfterControl";
      this.emptySpaceItem_AfterControl.Size = new System.Drawing.Size(543, 1);
      this.emptySpaceItem_AfterControl.SizeConstraintsType = SizeConstraintsType.Custom;
      this.emptySpaceItem_AfterControl.TextSize = new System.Drawing.Size(0, 0);
      //
      // layoutControlGroup_Inner
      //
      resources.ApplyResources(this.layoutControlGroup_Inner, "layoutControlGroup_Inner");
      this.layoutControlGroup_Inner.GroupBordersVisible = false;
      this.layoutControlGroup_Inner.Location = new System.Drawing.Point(0, 0);
      this.layoutControlGroup_Inner.Name = "layoutControlGroup_Inner";
      this.layoutControlGroup_Inner.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
      this.layoutControlGroup_Inner.Size = new System.Drawing.Size(543, 238);
      //
      // UserInputContainerControl
      //
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
      this.Controls.Add(this.layoutControl);
      this.Name = "UserInputContainerControl";
      resources.ApplyResources(this, "$this");
      this.Load += this.UserInputContainerControl_Load;
      ((ISupportInitialize)this.layoutControl).EndInit();
      this.layoutControl.ResumeLayout(false);
      ((ISupportInitialize)this.layoutControlGroup).EndInit();
      ((ISupportInitialize)this.emptySpaceItem_NearButtons).EndInit();
      ((ISupportInitialize)this.layoutControlItem_Ok).EndInit();
      ((ISupportInitialize)this.layoutControlItem_Cancel).EndInit();
      ((ISupportInitialize)this.emptySpaceItem_AfterControl).EndInit();
      ((ISupportInitialize)this.layoutControlGroup_Inner).EndInit();
      this.ResumeLayout(false);
    }
    #endregion ' Private methods '
  }
}
