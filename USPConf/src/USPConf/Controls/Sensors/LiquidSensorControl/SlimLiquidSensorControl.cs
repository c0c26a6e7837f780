/*
 * Draws a slim thermometer-like gauge with GDI+ shapes: a rounded cap at the top, a tapering neck
 * below it with a small dot inside, a narrow tube, and a base bar at the bottom. All sizes come
 * from fixed default sizes multiplied by ScaleFactor; the tube's length is whatever height is left
 * in the control. Each Create method takes the client rectangle and centres its shape
 * horizontally, setting Y from the scaled heights of the parts above, so the shapes stack in a
 * column. DrawLiquidSensor draws the outlines, then the translucent liquid, then the tube outline
 * again on top.
 */
using DevExpress.Utils.Design;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Extensions;
using DevExpress.Utils.Svg;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace USPConf.Controls.Sensors.LiquidSensorControl
{
    [ToolboxItem(true)]
    class SlimLiquidSensorControl : LiquidSensorControlBase
    {
        /// <summary>
        /// Alpha out of 255 for the liquid colour, so the fill is slightly see-through.
        /// </summary>
        const int FillColorOpacity = 200;
        const int SliderRadius = 3;
        static readonly Size TopEllipseDefaultSize = new(29, 8);
        static readonly Size TopFigureDefaultSize = new(15, 10);
        static readonly Size BottomFigureDefaultSize = new(11, TopFigureDefaultSize.Height);
        static readonly Size SliderDefaultSize = new(3, 3);
        static readonly Size LineDefaultSize = new(11, 3);
        static readonly Size FillDefaultSize = new(7, 0);
        int sliderOffset = 0;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Lifts the tube bottom and the base bar by this many pixels; it is hidden from designer
        /// serialization.
        /// </summary>
        [DefaultValue(0)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        protected int BottomMargin { get => sliderOffset; set => sliderOffset = value; }

        protected override Size DefaultMinimumSize => new Size((int)(30 * ScaleFactor), (int)(40 * ScaleFactor));

        protected int ScaledLineWidth => (int)(SliderRadius * ScaleFactor);
        protected Size ScaledCapSize => TopEllipseDefaultSize.Scale(ScaleFactor);
        protected Size ScaledBulbSize => TopFigureDefaultSize.Scale(ScaleFactor);
        protected Size ScaledNeckSize => BottomFigureDefaultSize.Scale(ScaleFactor);
        protected Size ScaledInnerBulbSize => SliderDefaultSize.Scale(ScaleFactor);
        protected Size ScaledBaseBarSize => LineDefaultSize.Scale(ScaleFactor);
        protected Size ScaledFillTipSize => FillDefaultSize.Scale(ScaleFactor);

        readonly Color sliderColor = AccentColorTwo;
        readonly Color fillColorTransparency = HighlightColor;

        public SlimLiquidSensorControl()
        {
            InitializeComponent();
        }
        private void SlimLiquidSensorControl_Paint(object sender, PaintEventArgs e) => DrawLiquidSensor(e);
        protected virtual void DrawLiquidSensor(PaintEventArgs e)
        {
            Rectangle clientRectangle;
            Color color;
            Pen pen;
            Graphics graphics;
            Rectangle capRectangle;
            GraphicsPath path;

            // The palette depends on Enabled, so a disabled control gets the palette's disabled
            // colours.
            var palette = SvgPaletteHelper.GetSvgPalette(LookAndFeel, Enabled ? ObjectState.Normal : ObjectState.Disabled);

            clientRectangle = ClientRectangle;
            color = CalculateSliderColor(palette, DefaultForeColor);
            pen = new Pen(color, ScaleFactor);
            graphics = e.Graphics;
            graphics.SmoothingMode = SmoothingMode.AntiAlias;
            capRectangle = CreateTopFigureRectangle(clientRectangle);
            graphics.DrawPath(pen, CreateSliderPath(capRectangle));
            // A horizontal line one ScaledLineWidth below the cap's top edge, spanning the full
            // cap width.
            graphics.DrawLine(pen, capRectangle.Location.WithOffset(0, ScaledLineWidth), capRectangle.Location.WithOffset(capRectangle.Width, ScaledLineWidth));
            path = CreateBottomFigurePath(clientRectangle);
            graphics.DrawPath(pen, path);
            graphics.DrawEllipse(pen, CreateTopEllipseRectangle(clientRectangle));
            graphics.DrawRectangle(pen, CreateBottomRectangle(clientRectangle));
            // The liquid is painted before the tube outline so that the outline stays visible over
            // the fill.
            DrawLiquidFill(e, clientRectangle, palette);
            graphics.DrawRectangle(pen, CreateBottomEllipseRectangle(clientRectangle));
        }
        protected virtual void DrawLiquidFill(PaintEventArgs e, Rectangle clientRectangle, ISvgPaletteProvider palette)
        {
            Color colTxP = Color.FromArgb(FillColorOpacity, palette.GetColor(fillColorTransparency));
            SolidBrush brush = new SolidBrush(colTxP);
            Rectangle fillRectangle = CreateBottomEllipseRectangle(clientRectangle);
            // Only the tube height is taken from this rectangle, as the base for the fill share.
            Rectangle fillRectangle1 = new Rectangle(clientRectangle.X, clientRectangle.Y, clientRectangle.Width, fillRectangle.Height);

            // Example at ScaleFactor 1 and height 185: the tube starts at 8 + 10 = 18 and is 185 -
            // 18 - 3 - 1 = 163 tall. At 50 percent, 81.5 rounds to 82, and Y becomes 18 + 163 - 82
            // = 99, so the fill sits at the tube bottom.
            fillRectangle.Height = (int)Math.Round((fillRectangle1.Height * (FillPercent / 100d)), 0);
            fillRectangle.Y += fillRectangle1.Height - fillRectangle.Height;
            e.Graphics.FillRectangle(brush, fillRectangle);
        }
        GraphicsPath CreateSliderPath(Rectangle rectangle)
        {
            // Only the two top corners are rounded, using the scaled line width as the radius.
            return RoundedRectangle.Create(rectangle, ScaledLineWidth, RoundedRectangle.RectangleCorners.TopLeft | RoundedRectangle.RectangleCorners.TopRight);
        }
        Rectangle CreateTopFigureRectangle(Rectangle rectangle)
        {
            var result = rectangle.GetCenterRect(ScaledCapSize);
            // The cap is pinned to the top of the control whatever the control height is.
            result.Y = 0;
            return result;
        }
        GraphicsPath CreateBottomFigurePath(Rectangle rectangle)
        {
            var rectangleBottomEllipse = rectangle.GetCenterRect(ScaledBulbSize);
            var rectangleFill = rectangle.GetCenterRect(ScaledNeckSize);
            // Both the neck's top and bottom rectangles start just below the cap.
            rectangleBottomEllipse.Y = ScaledCapSize.Height;
            rectangleFill.Y = ScaledCapSize.Height;
            GraphicsPath result = new GraphicsPath();
            result.StartFigure();
            // Traces a trapezoid: top-left of the wider rectangle, down to bottom-left of the
            // narrower one, across, and up to top-right of the wider one. At scale 1 it narrows
            // from 15 to 11 pixels over a height of 10.
            result.AddLines(new Point[] { rectangleBottomEllipse.Location, rectangleFill.Location.WithOffset(0, rectangleFill.Height), rectangleFill.Location.WithOffset(rectangleFill.Width, rectangleFill.Height), rectangleBottomEllipse.Location.WithOffset(rectangleBottomEllipse.Width, 0) });
            result.CloseFigure();
            return result;
        }
        Rectangle CreateTopEllipseRectangle(Rectangle rectangle)
        {
            var result = rectangle.GetCenterRect(ScaledBulbSize);
            result.Y = ScaledCapSize.Height;
            // Centres the small dot inside the neck area, which starts under the cap.
            result = result.GetCenterRect(ScaledInnerBulbSize);
            return result;
        }
        Rectangle CreateBottomEllipseRectangle(Rectangle rectangle)
        {
            var result = rectangle.GetCenterRect(ScaledFillTipSize);
            // The tube starts below both the cap and the neck.
            result.Y = ScaledCapSize.Height + ScaledBulbSize.Height;
            // Leaves room for the base bar plus one pixel and BottomMargin, so the tube ends just
            // above the bar.
            result.Height = rectangle.Height - result.Y - ScaledBaseBarSize.Height - 1 - sliderOffset;
            return result;
        }
        Rectangle CreateBottomRectangle(Rectangle rectangle)
        {
            Rectangle result = rectangle.GetCenterRect(ScaledBaseBarSize);
            // Places the bar at the bottom of the control, raised by BottomMargin, with a pixel
            // kept clear so its outline is not clipped.
            result.Y = rectangle.Height - ScaledBaseBarSize.Height - 1 - sliderOffset;
            return result;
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
            this.Name = "SlimLiquidSensorControl";
            this.Paint += new PaintEventHandler(this.SlimLiquidSensorControl_Paint);
            this.ResumeLayout(false);
        }
    }
}
