/*
 * A dialog that holds a UserInputContainerControl and exposes the embedded control's value through
 * Value. The constructors wire the container's buttons as the form's accept and cancel buttons. On
 * Load the container's client limits become window limits.
 */
using DevExpress.XtraEditors;
using System;
using System.Diagnostics.Contracts;
using System.Windows.Forms;

namespace USPConf.Controls.UserInput
{
  /// <summary>
  /// ' ok/cancel' form.
  /// </summary>
  partial class UserInputForm : XtraForm, IValueHolder
  {
    private readonly ValueControlBase _userInputControl;

    public UserInputForm()
    {
      _userInputControl = new NullValueControl();

      this.InitializeComponent();

      // set container buttons as [AcceptButton]/[CancelButton]
      {
        base.AcceptButton = this.userInputContainerControl.OkButton;
        base.CancelButton = this.userInputContainerControl.CancelButton;
      }
    }

    public UserInputForm(string caption, ValueControlBase userInputControl)
    {
      if (caption == null)
      {
        throw new ArgumentNullException(nameof(caption));
      }

      if (userInputControl == null)
      {
        throw new ArgumentNullException(nameof(userInputControl));
      }

      _userInputControl = userInputControl;

      this.InitializeComponent();

      this.Text = caption;

      // embed user input control to container and set it as [AcceptButton]/[CancelButton]
      {
        // This must happen before the container's Load event runs, which is when the container
        // reads the control.
        this.userInputContainerControl.SetUserInputControl(_userInputControl);
        base.AcceptButton = this.userInputContainerControl.OkButton;
        base.CancelButton = this.userInputContainerControl.CancelButton;
      }
    }

    public object Value => _userInputControl.Value;

    private void UserInputForm_Load(object sender, EventArgs e)
    {
      var clientMaxSize = this.userInputContainerControl.MaxSize;

      var maxSize = this.SizeFromClientSize(clientMaxSize);

      // A client size of 0 in a dimension means no limit. For example, the container's (0,
      // minHeight) gives width int.MaxValue and a fixed height.
      if (clientMaxSize.Width == 0)
      {
        maxSize.Width = int.MaxValue;
      }

      if (clientMaxSize.Height == 0)
      {
        maxSize.Height = int.MaxValue;
      }

      this.MinimumSize = this.SizeFromClientSize(this.userInputContainerControl.MinSize);
      this.MaximumSize = maxSize;
    }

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
  }
}
