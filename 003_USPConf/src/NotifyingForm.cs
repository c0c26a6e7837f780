using System;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;

class NotifyingForm : XtraForm, IPayloadReceiver
{
    #region IPayloadReceiver

    /// <summary>
    /// Nothing is shown when the type is None or the content is null; a null message throws.
    /// </summary>
    public virtual void Receive(MessageRequest message)
    {
        if (message == null) throw new ArgumentNullException(nameof(message));

        if (message.MessageType == ControlMode.None || message.Content == null) return;

        FlyoutMessageBox.Show(this, message.Content, message.Text,
            MessageBoxButtons.OK, GetMessageBoxIcon(message.MessageType),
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
            // Only None and Warning are mapped; any other type throws.
            default:
                throw new ArgumentOutOfRangeException(nameof(imageType), imageType, null);
        }
    }

    #endregion
}
