// Stands in for the DevExpress WinForms suite: the painter of a form's border and caption.
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Skins.XtraForm
{
    /// <summary>Gives the icon shown in the caption of an XtraForm.</summary>
    public class FormPainter
    {
        public FormPainter(Control owner, ISkinProvider provider)
        {
            Owner = owner;
            Provider = provider;
        }

        public Control Owner { get; }

        public ISkinProvider Provider { get; }

        public XtraEditors.XtraForm XtraFormOwner => Owner as XtraEditors.XtraForm;

        /// <summary>The caption icon.</summary>
        public Icon CaptionIcon => GetIcon();

        protected virtual Icon GetIcon()
        {
            return (Owner as Form)?.Icon;
        }

        protected virtual Size GetIconSize()
        {
            return SystemInformation.SmallIconSize;
        }
    }
}
