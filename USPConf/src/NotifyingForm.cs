using System;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;

class NotifyingForm : XtraForm, IPayloadReceiver
{
    #region IPayloadReceiver

    /// <summary>
    /// Nothing is shown when the kind is None or the detail is null; a null message throws.
    /// </summary>
    public virtual void Receive(MessageRequest message)
    {
        if (message == null) throw new ArgumentNullException(nameof(message));

        if (message.Kind == ControlMode.None || message.Detail == null) return;

        FlyoutMessageBox.Show(this, message.Detail, message.Text,
            MessageBoxButtons.OK, GetMessageBoxIcon(message.Kind),
            MessageBoxDefaultButton.Button1);
    }

    static MessageBoxIcon GetMessageBoxIcon(ControlMode imageType)
    {
        switch (imageType)
        {
            case ControlMode.None:
                return MessageBoxIcon.None;
            case ControlMode.Warning:
                return MessageBoxIcon.Warning;
            case ControlMode.MessageBox:
                return MessageBoxIcon.Information;
            // Every error kind shows the error icon.
            default:
                return MessageBoxIcon.Error;
        }
    }

    #endregion
}
