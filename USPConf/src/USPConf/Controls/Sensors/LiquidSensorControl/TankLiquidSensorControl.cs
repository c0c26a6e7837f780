using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DevExpress.Skins;
using DevExpress.Utils.Design;
using DevExpress.Utils.Extensions;
using DevExpress.Utils.Svg;

namespace USPConf.Controls.Sensors.LiquidSensorControl
{
	/// <summary>
	/// Indicates the liquid level within the liquid sensor in tank form without any backlays, slimming, scales, etc.
	/// </summary>
	[System.ComponentModel.ToolboxItem(true)]
	internal class TankLiquidSensorControl : SlimLiquidSensorControl
	{
		/// <summary>
		/// This also sets the corner radius before scaling.
		/// </summary>
		const int contentIncrease = 7;
		const int liquidAlpha = 150;

		/// <summary>
		/// Default minimum size.
		/// </summary>
		protected override Size DefaultMinimumSize => new Size((int)(40 * ScaleFactor), (int)(40 * ScaleFactor));

		/// <summary>
		/// Corner radius of the sensor frame.
		/// </summary>
		protected static int CornerRadius => (int)(contentIncrease * ScaleFactor);
		private System.ComponentModel.IContainer components;

		/// <summary> 
		/// Освободить все используемые ресурсы.
		/// </summary>
		/// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);

		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// TankLiquidSensorControl
			// 
			this.Name = "TankLiquidSensorControl";
			this.ResumeLayout(false);

		}

		private readonly Color envelopeColor = SensorControlBase.HighlightColor;

		/// <summary>
		/// Initializes a new instance of the <see cref="TankLiquidSensorControl"/> class.
		/// </summary>
		public TankLiquidSensorControl()
		{
			InitializeComponent();
			// This sets the bottom margin to 3, overriding the base value for the tank form.
			BottomMargin = 3;
		}

		/// <summary>
		/// Draws the liquid sensor.
		/// </summary>
		/// <param name="e">A PaintEventArgs that contains the event data.</param>
		protected override void DrawLiquidSensor(PaintEventArgs e)
		{
			base.DrawLiquidSensor(e);
			ISvgPaletteProvider svgPalletProvider = SvgPaletteHelper.GetSvgPalette(LookAndFeel, Enabled ? DevExpress.Utils.Drawing.ObjectState.Normal : DevExpress.Utils.Drawing.ObjectState.Disabled);

			var bounds = ClientRectangle;

			var bckColor = svgPalletProvider.GetColor(SensorControlBase.DefaultForeColor);

			var borderPen = new Pen(bckColor, ScaleFactor);
			var g = e.Graphics;
			g.SmoothingMode = SmoothingMode.AntiAlias;

			// The liquid is drawn before the border so the outline stays on top of the translucent
			// fill.
			DrawLiquid(e, bounds, svgPalletProvider);

			GraphicsPath invalidated = GetContent(bounds);
			g.DrawPath(borderPen, invalidated);
		}

		private void DrawLiquid(PaintEventArgs e, Rectangle bounds, ISvgPaletteProvider svgPalletProvider)
		{
			// The alpha of 150 out of 255 keeps the fill semi-transparent, so whatever is behind
			// it still shows through.
			Color liquidColor = Color.FromArgb(liquidAlpha, svgPalletProvider.GetColor(envelopeColor));
			SolidBrush liquidBrush = new SolidBrush(liquidColor);
			var path = GetContent(bounds);
			RectangleF liquidRect = path.GetBounds();

			var oldLiquidCliperRectangle = liquidRect;
			// The fill takes the bottom FillPercent share of the path bounds, e.g. a height of 80
			// at 25 percent gives a band 20 high starting 60 below the top. Values outside 0 to
			// 100 are not clamped here.
			oldLiquidCliperRectangle.Height = (float)(liquidRect.Height * (FillPercent / 100d));
			oldLiquidCliperRectangle.Y += liquidRect.Height - oldLiquidCliperRectangle.Height;

			var backupRegion = e.Graphics.Clip;
			// Clipping to that band lets the whole rounded path be filled, so the liquid keeps the
			// rounded bottom corners instead of being drawn as a plain rectangle.
			e.Graphics.Clip = new Region(oldLiquidCliperRectangle);
			e.Graphics.FillPath(liquidBrush, path);
			// The previous clip is put back so the border drawn afterwards is not cut to the
			// liquid band.
			e.Graphics.Clip = backupRegion;
		}

		/// <summary>
		/// Draws the liquid fill; the tank form draws its fill while painting the sensor.
		/// </summary>
		/// <param name="e">A PaintEventArgs that contains the event data.</param>
		/// <param name="bounds"></param>
		/// <param name="svgPalletProvider"></param>
		protected override void DrawLiquidFill(PaintEventArgs e, Rectangle bounds, ISvgPaletteProvider svgPalletProvider)
		{
		}

		/// <summary>
		/// Gets the content path.
		/// </summary>
		/// <param name="rect">The rectangle used as the base for calculation of the content path.</param>
		/// <returns>The shape of the sensor.</returns>
		private GraphicsPath GetContent(Rectangle rect)
		{
			return RoundedRectangle.Create(GetRectWithHeightAjustedToIndent(rect), CornerRadius, RoundedRectangle.RectangleCorners.All);
		}

		private Rectangle GetRectWithHeightAjustedToIndent(Rectangle rect)
		{
			// The top is indented by the scaled cap height, and one pixel is taken off the right
			// and bottom so the pen stroke stays inside the client area.
			return rect.ApplyPadding(new Padding(0, ScaledCapSize.Height, 1, 1));
		}
	}
}
