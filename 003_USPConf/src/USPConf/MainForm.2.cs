using System;
using DevExpress.Utils.Svg;

namespace USPConf
{
    // Класс собщений
    partial class MainForm
    {
        /// <summary>
        /// A null message throws. Failure messages show the warning icon and play the exclamation
        /// sound before base.Receive is called.
        /// </summary>
        public override void Receive(MessageRequest message)
        {
            if (message == null)
                throw new ArgumentNullException(nameof(message));

            try
            {
                barStaticItem_Message.BeginUpdate();

                barStaticItem_Message.Caption = message.Text;
                barStaticItem_Message.ImageOptions.SvgImage = GetImage(message.Kind);
                if (message.Kind == ControlMode.Failure)
                    System.Media.SystemSounds.Exclamation.Play();
            }
            finally
            {
                barStaticItem_Message.EndUpdate();
            }

            base.Receive(message);
        }

        /// <summary>
        /// None has no icon; every other kind shows the warning icon.
        /// </summary>
        private SvgImage GetImage(ControlMode imageType)
        {
            switch (imageType)
            {
                case ControlMode.None:
                    return null;
                default:
                    return Properties.Resources.ImageWarning;
            }
        }
    }
}
