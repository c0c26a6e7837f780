// Stands in for the DevExpress WinForms suite: the error provider that marks editors with errors.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils.Svg;

namespace DevExpress.XtraEditors.DXErrorProvider
{
    public enum ErrorType
    {
        None,
        Default,
        Information,
        Warning,
        Critical,
        User1,
        User2,
        User3,
        User4,
        User5,
        User6,
        User7,
        User8,
        User9
    }

    public class ErrorInfo
    {
        public ErrorInfo()
            : this(string.Empty, ErrorType.None)
        {
        }

        public ErrorInfo(string errorText, ErrorType errorType)
        {
            ErrorText = errorText;
            ErrorType = errorType;
        }

        public string ErrorText { get; set; }

        public ErrorType ErrorType { get; set; }
    }

    public class GetErrorIconEventArgs : EventArgs
    {
        public GetErrorIconEventArgs(ErrorType errorType)
        {
            ErrorType = errorType;
        }

        public ErrorType ErrorType { get; }

        public Image ErrorIcon { get; set; }

        public SvgImage ErrorSvgIcon { get; set; }
    }

    public delegate void GetErrorIconEventHandler(GetErrorIconEventArgs e);

    /// <summary>
    /// A WinForms error provider that keeps an error text and type per control; the icon of a
    /// type can be supplied through the static <see cref="GetErrorIcon"/> event.
    /// </summary>
    public class DXErrorProvider : ErrorProvider
    {
        private readonly Dictionary<Control, ErrorInfo> errors = new Dictionary<Control, ErrorInfo>();

        public DXErrorProvider()
        {
            BlinkStyle = ErrorBlinkStyle.NeverBlink;
        }

        public DXErrorProvider(IContainer container)
            : this()
        {
            container?.Add(this);
        }

        public DXErrorProvider(ContainerControl containerControl)
            : this()
        {
            ContainerControl = containerControl;
        }

        public static event GetErrorIconEventHandler GetErrorIcon;

        /// <summary>The icon for an error type: the one GetErrorIcon supplies, or a system icon.</summary>
        public static Image GetErrorIconInternal(ErrorType errorType)
        {
            GetErrorIconEventArgs e = new GetErrorIconEventArgs(errorType);
            GetErrorIcon?.Invoke(e);
            if (e.ErrorIcon != null)
            {
                return e.ErrorIcon;
            }
            if (e.ErrorSvgIcon != null)
            {
                return e.ErrorSvgIcon.Render(new Size(16, 16), null);
            }
            switch (errorType)
            {
                case ErrorType.Critical:
                    return SystemIcons.Error.ToBitmap();
                case ErrorType.Warning:
                    return SystemIcons.Warning.ToBitmap();
                case ErrorType.Information:
                    return SystemIcons.Information.ToBitmap();
                case ErrorType.None:
                    return null;
                default:
                    return SystemIcons.Error.ToBitmap();
            }
        }

        public void SetError(Control control, string errorText, ErrorType errorType)
        {
            if (control == null)
            {
                return;
            }
            if (string.IsNullOrEmpty(errorText) || errorType == ErrorType.None)
            {
                errors.Remove(control);
                base.SetError(control, string.Empty);
            }
            else
            {
                errors[control] = new ErrorInfo(errorText, errorType);
                if (control is BaseEdit)
                {
                    // The icon sits inside the editor's right end, left of its buttons, not beside it.
                    int buttons = control.Controls.OfType<ComboBox>().Any() ? SystemInformation.VerticalScrollBarWidth : control.Controls.Cast<Control>().Where(c => c.Dock == DockStyle.Right).Sum(c => c.Width);
                    SetIconPadding(control, -(Icon.Width + 3 + buttons));
                }
                base.SetError(control, errorText);
                if (control is BaseEdit)
                {
                    // Below its siblings the editor leaves the icon on top of it.
                    control.SendToBack();
                }
            }
            if (control is BaseEdit edit)
            {
                edit.ErrorText = errorText;
            }
        }

        public new void SetError(Control control, string errorText)
        {
            SetError(control, errorText, ErrorType.Critical);
        }

        public void ClearErrors()
        {
            foreach (Control control in errors.Keys.ToList())
            {
                SetError(control, string.Empty, ErrorType.None);
            }
            Clear();
        }

        /// <summary>
        /// In this stub this only re-applies the error texts already stored per control; in
        /// DevExpress it re-reads the errors from the provider's bound data source, which this stub
        /// does not support.
        /// </summary>
        public void RefreshControls()
        {
            foreach (KeyValuePair<Control, ErrorInfo> pair in errors.ToList())
            {
                base.SetError(pair.Key, pair.Value.ErrorText);
            }
        }
    }
}
