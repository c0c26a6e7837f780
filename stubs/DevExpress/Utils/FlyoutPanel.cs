// Stands in for the DevExpress WinForms suite: a panel that pops up over its owner control.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum FlyoutPanelButtonPanelLocation
    {
        Default,
        Top,
        Bottom
    }

    public enum PopupToolWindowAnimation
    {
        Fade,
        Slide
    }

    public class FlyoutPanelEventArgs : CancelEventArgs
    {
    }

    public delegate void FlyoutPanelEventHandler(object sender, FlyoutPanelEventArgs e);

    public class FlyoutPanelOptions
    {
        public PopupToolWindowAnimation AnimationType { get; set; }

        public bool CloseOnHidingOwner { get; set; } = true;

        public bool CloseOnOuterClick { get; set; }
    }

    public class FlyoutPanelButtonOptions
    {
        public ContentAlignment ButtonPanelContentAlignment { get; set; }

        public FlyoutPanelButtonPanelLocation ButtonPanelLocation { get; set; }
    }

    /// <summary>
    /// A panel shown over its owner control by ShowPopup (centred at its top) and hidden by
    /// HidePopup; Hiding may cancel hiding, Hidden follows it.
    /// </summary>
    public class FlyoutPanel : Panel, ISupportInitialize
    {
        public FlyoutPanel()
        {
            Options = new FlyoutPanelOptions();
            OptionsButtonPanel = new FlyoutPanelButtonOptions();
            BorderStyle = BorderStyle.FixedSingle;
            Visible = false;
        }

        public event FlyoutPanelEventHandler Hiding;

        public event FlyoutPanelEventHandler Hidden;

        public event EventHandler Shown;

        public FlyoutPanelOptions Options { get; }

        public FlyoutPanelButtonOptions OptionsButtonPanel { get; }

        public Control OwnerControl { get; set; }

        public bool IsPopupOpen { get; private set; }

        /// <summary>
        /// The stub shows the panel at once, always centred at the owner's top, and reads none of
        /// Options, unlike DevExpress, whose flyout animates by AnimationType and can close on a
        /// click outside it.
        /// </summary>
        public void ShowPopup()
        {
            Control owner = OwnerControl ?? Parent;
            if (owner == null)
            {
                return;
            }
            if (Parent != owner)
            {
                owner.Controls.Add(this);
            }
            Location = new Point(Math.Max(0, (owner.ClientSize.Width - Width) / 2), 0);
            Visible = true;
            BringToFront();
            IsPopupOpen = true;
            Shown?.Invoke(this, EventArgs.Empty);
        }

        public void HidePopup()
        {
            if (!IsPopupOpen)
            {
                return;
            }
            FlyoutPanelEventArgs e = new FlyoutPanelEventArgs();
            Hiding?.Invoke(this, e);
            if (e.Cancel)
            {
                return;
            }
            Visible = false;
            IsPopupOpen = false;
            Hidden?.Invoke(this, new FlyoutPanelEventArgs());
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
