using DevExpress.XtraLayout;
using System.Diagnostics.Contracts;

namespace USPConf.Controls.UserInput
{
  /// <summary>
  /// Control to input device password.
  /// </summary>
  partial class DevicePasswordControl : NullValueControl
  {
    public override object Value
    {
      get
      {
        // A cast rather than ToString, so an empty editor gives null, not an empty string.
        return (string)this.textEdit_Password.EditValue;
      }
    }
  }
}
