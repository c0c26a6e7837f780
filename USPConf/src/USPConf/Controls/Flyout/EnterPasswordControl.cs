/*
 * Reports the password flyout's size limits from its layout root group, and calls
 * OnXtraSizeChanged when the control loads.
 */
using DevExpress.XtraEditors;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace USPConf.Controls.Flyout
{
    /// <summary>
    /// A resizable flyout control in which the user enters a password.
    /// </summary>
    public partial class EnterPasswordControl : USPConf.Controls.ResisableXtraUserControl
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public EnterPasswordControl()
        {
            InitializeComponent();
        }

        public override Size MinSize
        {
            get
            {
                return this.Root.MinSize;
            }
        }

        public override Size MaxSize
        {
            get
            {
                // Width may grow to the group's maximum, but height stays at the group's minimum,
                // so the control only stretches sideways.
                return new Size(this.Root.MaxSize.Width, this.Root.MinSize.Height);
            }
        }

        private void EnterPasswordControl_Load(object sender, EventArgs e)
        {
            this.OnXtraSizeChanged();
        }
    }
}
