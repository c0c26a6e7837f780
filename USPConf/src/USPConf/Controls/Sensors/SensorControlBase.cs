/*
 * Base user control for the sensor visuals, providing a shared palette. It records the latest
 * scaling factor in a static property that every instance sees. It repaints the whole surface
 * whenever its size changes.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;


namespace USPConf.Controls.Sensors
{
	/// <summary>
	/// Базовый класс для визуальных компонентов
	/// </summary>
	[ToolboxItem(false)]
	internal class SensorControlBase : DevExpress.XtraEditors.XtraUserControl
	{
		// Цвета, задействованные в библиотеке

		public static readonly Color BlackColor = Color.Black;
		public static readonly Color WhiteColor = Color.White;
		/// <summary>
		/// Color.FromArgb(int) takes alpha from the top byte, which is zero for these literals, so
		/// the outer call forces it to 255 to make the colour opaque.
		/// </summary>
		public static readonly Color AccentColorOne = Color.FromArgb(255, Color.FromArgb(0xD04D2F));
		public static readonly Color AccentColorTwo = Color.FromArgb(255, Color.FromArgb(0x4DAE89));
		public static readonly Color AccentColorThree = Color.FromArgb(255, Color.FromArgb(0x377AB5));
		public static readonly Color HighlightColor = Color.FromArgb(255, Color.FromArgb(0xEEB764));
		/// <summary>
		/// The new modifier hides Control.DefaultForeColor for code inside this hierarchy.
		/// </summary>
		protected new static readonly Color DefaultForeColor = BlackColor;
		/// <summary>
		/// Коэффициент масштабирования, полученный при последнем масштабировании контрола
		/// </summary>
		protected static float ScaleFactor { get; private set; } = 1f;

		private IContainer components = null;

		public SensorControlBase()
		{
			InitializeComponent();
		}

		/// <summary>
		/// This handler is hooked to SizeChanged in InitializeComponent.
		/// </summary>
		void OnLayout(object sender, System.EventArgs e) => Invalidate(); // trigger OnPaint on size changes

		protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
		{
			// Only the horizontal factor is kept, and whichever control scaled most recently sets
			// it for all instances.
			ScaleFactor = factor.Width;
			base.ScaleControl(factor, specified);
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
			this.AutoScaleDimensions = new SizeF(96F, 96F);
			this.AutoScaleMode = AutoScaleMode.Dpi;
			this.Name = "SensorControlBase";
			this.SizeChanged += new System.EventHandler(this.OnLayout);
			this.ResumeLayout(false);
		}
	}
}
