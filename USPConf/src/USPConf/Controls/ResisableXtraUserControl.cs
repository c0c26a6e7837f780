/*
 * Lets a DevExpress user control report minimum and maximum sizes to layout containers and run
 * delegates on its UI thread. Once the window handle exists, and again on every look-and-feel
 * style change, OnXtraSizeChanged copies MinSize and MaxSize into the fields behind
 * DefaultMinimumSize and DefaultMaximumSize, then raises Changed. Subclasses supply real limits by
 * overriding MinSize and MaxSize.
 */
using System;
using DevExpress.LookAndFeel;
using DevExpress.Utils.Controls;
using DevExpress.XtraEditors;
using System.Windows.Forms;

namespace USPConf.Controls
{
    public class ResisableXtraUserControl : XtraUserControl, IXtraResizableControl
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Copies of MinSize and MaxSize that back DefaultMinimumSize and DefaultMaximumSize; they
        /// stay Empty until the handle is created.
        /// </summary>
        private System.Drawing.Size minSize = System.Drawing.Size.Empty;
        private System.Drawing.Size maxSize = System.Drawing.Size.Empty;
        /// <summary>
        /// Never assigned beyond Empty, so the base MinSize and MaxSize report Empty unless
        /// overridden.
        /// </summary>
        private readonly System.Drawing.Size minimumSize = System.Drawing.Size.Empty;
        private readonly System.Drawing.Size maximumSize = System.Drawing.Size.Empty;

        public ResisableXtraUserControl()
        {
            InitializeComponent();
            HandleCreated += OnHandleCreated;
        }

        private void OnHandleCreated(object sender, EventArgs e)
        {
            OnXtraSizeChanged();
            LookAndFeel.StyleChanged += OnStyleChanged;
        }

        public virtual System.Drawing.Size MinSize => minimumSize;

        public virtual System.Drawing.Size MaxSize => maximumSize;

        protected override System.Drawing.Size DefaultMinimumSize => minSize;

        protected override System.Drawing.Size DefaultMaximumSize => maxSize;

        protected virtual void OnXtraSizeChanged()
        {
            // Before a handle exists nothing is copied; OnHandleCreated calls this again once it
            // does.
            if (!IsHandleCreated)
                return;
            minSize = MinSize;
            maxSize = MaxSize;
            // Reading the event into a local keeps the null check and the call on the same
            // delegate, even if a handler unsubscribes in between.
            var changed = Changed;
            if (changed == null)
                return;
            changed(this, EventArgs.Empty);
        }

        protected virtual void TryInvoke(Delegate method)
        {
            TryInvoke(this, method);
        }

        public static void TryInvoke(Control control, Delegate method)
        {
            // Invoke needs a window handle, so without one the delegate is silently not run.
            if (!control.IsHandleCreated)
                return;
            if (control.Disposing 
                || control.IsDisposed)
                return;
            try
            {
                // Invoke blocks until the delegate runs on the thread owning the handle; disposal
                // racing with this call is absorbed by the empty catch.
                control.Invoke(method);
            }
            catch (ObjectDisposedException)
            {
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                var container = components;
                container?.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        private void OnStyleChanged(object sender, EventArgs e)
        {
            OnXtraSizeChanged();
        }

        public event EventHandler Changed;
    }
}
