/*
 * Holds the state shared by the liquid sensor controls: a fill level clamped to 0–100, a
 * fixed-colour switch and a ShowLiquid flag. Each of these setters invalidates, so the control
 * repaints, and so does a change of Enabled, which lets subclasses that pick palette colours by
 * enabled state show the new look at once. Subclasses get their outline colour from
 * CalculateSliderColor.
 */
using DevExpress.Utils.Design;
using System;
using System.ComponentModel;
using System.Drawing;

namespace USPConf.Controls.Sensors.LiquidSensorControl
{
    [ToolboxItem(false)]
    internal class LiquidSensorControlBase : SensorControlBase
    {
        private double percentFull;
        private bool showFullColor;
        bool animated = true;
        private System.ComponentModel.IContainer components = null;


        public virtual double FillPercent
        {
            get { return percentFull; }
            // Out-of-range values are clamped instead of rejected, so 150 is stored as 100 and -5
            // as 0.
            set
            {
                if (value < 0)
                    value = 0;
                if (value > 100)
                    value = 100;
                percentFull = value;
                this.Invalidate();
            }
        }

        public virtual bool UseFixedColor
        {
            get { return showFullColor; }
            set
            {
                showFullColor = value;
                this.Invalidate();
            }
        }

        public virtual bool ShowLiquid { get => animated; set { animated = value; this.Invalidate(); } }

        public LiquidSensorControlBase()
        {
            InitializeComponent();
            // Repainting on enable changes lets derived painters switch between normal and
            // disabled palettes.
            this.EnabledChanged += LiquidSensorControlBase_EnabledChanged;
        }
        void LiquidSensorControlBase_Load(object sender, System.EventArgs e)
        {
            // Double buffering is turned on at Load, reducing flicker when FillPercent changes
            // often.
            this.DoubleBuffered = true;
        }

        /// <summary>
        /// With UseFixedColor set, the requested colour is ignored and AccentColorOne is looked up
        /// in the palette instead.
        /// </summary>
        protected virtual Color CalculateSliderColor(ISvgPaletteProvider palette, Color color) => UseFixedColor ? palette.GetColor(AccentColorOne) : palette.GetColor(color);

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
            this.Name = "LiquidSensorControlBase";
            this.Size = new Size(134, 185);
            this.Load += new System.EventHandler(this.LiquidSensorControlBase_Load);
            this.ResumeLayout(false);
        }

        private void LiquidSensorControlBase_EnabledChanged(object? sender, System.EventArgs e)
        {
            this.Invalidate();
        }
    }
}
