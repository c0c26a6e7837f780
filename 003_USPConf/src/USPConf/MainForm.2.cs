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
                barStaticItem_Message.ImageOptions.SvgImage = GetImage(message.ImageType);
                if (message.ImageType == ControlMode.Failure)
                    System.Media.SystemSounds.Exclamation.Play();
            }
            finally
            {
                barStaticItem_Message.EndUpdate();
            }

            base.Receive(message);
        }

        /// <summary>
        /// Only None and Failure have icons; any other mode throws, so a new ControlMode needs a
        /// case here.
        /// </summary>
        private SvgImage GetImage(ControlMode imageType)
        {
            switch (imageType)
            {
                case ControlMode.None:
                    return null;
                case ControlMode.Failure:
                    return Properties.Resources.ImageWarning;
                default:
                    throw new ArgumentOutOfRangeException(nameof(imageType), imageType, null);
            }
        }
    }
}
