using DevExpress.XtraEditors;
using System.Windows.Forms;

namespace USPConf.Controls.UserInput
{
  /// <summary>
  /// ' ok/cancel' form.
  /// </summary>
  internal partial class UserInputForm
  {
    #region ' Private fields '
    private System.ComponentModel.IContainer components = null;
    private UserInputContainerControl userInputContainerControl;
    #endregion ' Private fields '

    #region ' Private methods '
    private void InitializeComponent()
    {
      this.userInputContainerControl = new UserInputContainerControl();
      this.SuspendLayout();
      // 
      // userInputContainerControl
      // 
      this.userInputContainerControl.Dock = System.Windows.Forms.DockStyle.Fill;
      this.userInputContainerControl.Location = new System.Drawing.Point(0, 0);
      this.userInputContainerControl.Name = "userInputContainerControl";
      this.userInputContainerControl.Size = new System.Drawing.Size(292, 41);
      this.userInputContainerControl.TabIndex = 0;
      // 
      // UserInputForm
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
      this.ClientSize = new System.Drawing.Size(292, 167);
      this.Controls.Add(this.userInputContainerControl);
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.MinimumSize = new System.Drawing.Size(50, 50);
      this.Name = "UserInputForm";
      this.ShowIcon = false;
      this.StartPosition = FormStartPosition.CenterParent;
      this.Load += UserInputForm_Load;
      this.ResumeLayout(false);

    }

    #endregion
  }
}
