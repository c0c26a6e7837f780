/*
 * Shows an embedded input control above a row of OK and Cancel buttons. The input control comes
 * from the constructor or from SetUserInputControl, and either must run before the Load event. On
 * Load it is wrapped in a layout item, put into the inner group, and a size change is raised.
 * MinSize follows the layout root, and MaxSize pins the height to that minimum.
 */
using DevExpress.XtraLayout;
using System;
using System.Diagnostics.Contracts;
using System.Windows.Forms;

namespace USPConf.Controls.UserInput
{
  /// <summary>
  /// Container control: embedded to 'ok/cancel' form and contains user input control the '_userInputControl'.
  /// </summary>
  partial class UserInputContainerControl : ResisableXtraUserControl
  {
    private ValueControlBase _userInputControl;

    public override System.Drawing.Size MinSize
    {
      get
      {
        return this.layoutControl.Root.MinSize;
      }
    }

    public override System.Drawing.Size MaxSize
    {
      get
      {
        // A width of 0 is read by UserInputForm as no width limit, so a hosting form can only
        // widen while its height stays at the minimum.
        return new System.Drawing.Size(0, this.MinSize.Height);
      }
    }

    public IButtonControl OkButton => this.button_Ok;
    public IButtonControl CancelButton => this.button_Cancel;

    #region ' Construction and destruction '
    public UserInputContainerControl()
    {
      this.InitializeComponent();
    }

    public UserInputContainerControl(ValueControlBase userInputControl)
    {
      if (userInputControl == null)
      {
        throw new System.ArgumentNullException(nameof(userInputControl));
      }

      _userInputControl = userInputControl;

      this.InitializeComponent();
    }
    #endregion ' Construction and destruction '

    public void SetUserInputControl(ValueControlBase userInputControl)
    {
      if (userInputControl == null)
      {
        throw new System.ArgumentNullException(nameof(userInputControl));
      }

      _userInputControl = userInputControl;
    }

    private void UserInputContainerControl_Load(object sender, System.EventArgs e)
    {
      // Lets the designer draw the control with no input control supplied.
      if (this.DesignMode)
      {
        _userInputControl = _userInputControl ?? new NullValueControl();
      }

      // Outside design mode a missing control fails here, because nothing else will supply one
      // after Load.
      _userInputControl = _userInputControl ?? throw new System.ArgumentNullException(nameof(_userInputControl), "Use method 'Set' after ctor, before 'Load' event");

      LayoutControlItem item = new LayoutControlItem()
      {
        Control = (Control)_userInputControl,
        TextVisible = false
      };

      this.layoutControl.Controls.Add((Control)_userInputControl);

      this.layoutControlGroup_Inner.Add(item);

      // Raised last, after the item is in the group, so the root sizes it reports include the
      // embedded control.
      this.OnXtraSizeChanged();
    }
  }
}
