/*
 * Paints a liquid level from two images: an optional background stretched over the whole control,
 * then the lower FillPercent share of the liquid image over it. LiquidPadding is given in pixels
 * of the liquid image, so OnPaint scales it to control pixels before cropping both the screen
 * target and the image source. Each rectangle keeps its bottom edge and shrinks its height to the
 * fill share, so the liquid always rises from the bottom.
 */
using DevExpress.Utils.Extensions;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace USPConf.Controls.Sensors.LiquidSensorControl
{
    [ToolboxItem(true)]
    class ImageLiquidSensorControl : LiquidSensorControlBase
    {
        Image background;
        Image fill;
        private System.ComponentModel.IContainer components = null;

        public Image BackgroundImage { get => background; set => background = value; }
        public Image LiquidImage { get => fill; set => fill = value; }

        /// <summary>
        /// Measured in pixels of LiquidImage, not the control; OnPaint converts it with
        /// ScalePadding for the screen side.
        /// </summary>
        public Padding LiquidPadding { get => padding; set => padding = value; }
        Padding padding = Padding.Empty;

        public ImageLiquidSensorControl()
        {
            InitializeComponent();
        }
        void OnPaint(object sender, PaintEventArgs e)
        {
            Padding scaledPadding;
            Rectangle clientRectangle;
            Rectangle bitmap;
            double horizontalDownScale;
            double verticalDownScale;
            int clientFilledHeight;
            int filledHeight;
            // The background is drawn first so the liquid image lands on top of it.
            if (background != null)
            {
                e.Graphics.DrawImage(background, ClientRectangle);
            }

            if (fill != null)
            {
                // Ratios of control size to image size, e.g. a 150x216 control with a 100x200
                // image gives 1.5 and 1.08.
                horizontalDownScale = (double)ClientRectangle.Width / (double)fill.Width;
                verticalDownScale = (double)ClientRectangle.Height / (double)fill.Height;
                scaledPadding = ScalePadding(padding, horizontalDownScale, verticalDownScale);
                clientRectangle = ClientRectangle.ApplyPadding(scaledPadding);
                bitmap = new Rectangle(0, 0, fill.Width, fill.Height).ApplyPadding(padding);
                // Both heights use the same percentage, so source and target crops stay
                // proportional. With 180 padded image pixels and FillPercent 25, filledHeight is
                // 45 and the source top moves down by 135.
                clientFilledHeight = (int)Math.Round(clientRectangle.Height * (FillPercent / 100d), 0);
                filledHeight = (int)Math.Round(bitmap.Height * (FillPercent / 100d), 0);
                // Moving Y down by the unfilled part before cutting Height keeps the bottom edge
                // fixed.
                clientRectangle.Y += clientRectangle.Height - clientFilledHeight;
                clientRectangle.Height = clientFilledHeight;
                bitmap.Y += bitmap.Height - filledHeight;
                bitmap.Height = filledHeight;
                e.Graphics.DrawImage(fill, clientRectangle, bitmap, GraphicsUnit.Pixel);
            }
        }
        /// <summary>
        /// Scales each side separately and rounds to the nearest pixel, e.g. a top of 10 at scale
        /// 1.08 becomes 11.
        /// </summary>
        Padding ScalePadding(Padding padding, double horizontalScale, double verticalScale)
        {
            return new Padding((int)Math.Round(padding.Left * horizontalScale, 0), (int)Math.Round(padding.Top * verticalScale, 0), (int)Math.Round(padding.Right * horizontalScale, 0), (int)Math.Round(padding.Bottom * verticalScale, 0));
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Name = "LiquidSensorControl";
            this.Size = new Size(150, 216);
            this.Paint += new PaintEventHandler(this.OnPaint);
            this.ResumeLayout(false);
        }
    }
}
