/*
 * Shows a liquid-level reading either as a tank or as a slim indicator. Both child controls fill
 * the same area, and only one is visible, chosen by Mode. Fill, colour and liquid-visibility
 * settings are written to both children and read back from the tank. Clicks on either child are
 * re-raised as this control's own Click.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;


namespace USPConf.Controls.Sensors.LiquidSensorControl
{
	[ToolboxItem(true)]
	internal class CombinedLiquidSensorControl : LiquidSensorControlBase
	{
		private MeasurementUnits snsViewStyle;

		private IContainer components = null;
		private TankLiquidSensorControl tankLiquidSensorControl;
		private SlimLiquidSensorControl slimLiquidSensorControl;


		/// <summary>
		/// The minimum is 40 by 40 scaled by the last recorded factor, so at a factor of 1.5 it is
		/// 60 by 60.
		/// </summary>
		protected override Size DefaultMinimumSize
			=> new Size((int)(ScaleFactor * 40f),
						(int)(ScaleFactor * 40f));

		public override double FillPercent
		{
			// Only the tank is read, because both setters keep the two children equal.
			get => tankLiquidSensorControl.FillPercent;
			set { tankLiquidSensorControl.FillPercent = value; slimLiquidSensorControl.FillPercent = value; }
		}

		public override bool UseFixedColor
		{
			get => tankLiquidSensorControl.UseFixedColor;
			set { tankLiquidSensorControl.UseFixedColor = value; slimLiquidSensorControl.UseFixedColor = value; }
		}

		public override bool ShowLiquid
		{
			get => tankLiquidSensorControl.ShowLiquid;
			set { tankLiquidSensorControl.ShowLiquid = value; slimLiquidSensorControl.ShowLiquid = value; }
		}

		/// <summary>
		/// Вид контрола: при значении по умолчанию отображается бак, иначе — узкий индикатор
		/// </summary>
		public MeasurementUnits Mode
		{
			get => this.snsViewStyle;
			set
			{
				this.snsViewStyle = value;
				// The default enum value selects the tank, and any other value selects the slim
				// indicator.
				if (value == default(MeasurementUnits))
				{
					this.tankLiquidSensorControl.Visible = true;
					this.slimLiquidSensorControl.Visible = false;
				}
				else
				{
					this.tankLiquidSensorControl.Visible = false;
					this.slimLiquidSensorControl.Visible = true;
				}
			}
		}

		public CombinedLiquidSensorControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Until Mode is assigned, both children stay visible after InitializeComponent, so Load
		/// reapplies the stored value to hide one.
		/// </summary>
		private void SensorControl_Load(object sender, System.EventArgs e)
			=> Mode = Mode;

		/// <summary>
		/// KOCTЫЛЬ: подача сигнала о клике в родительский компонент
		/// </summary>
		private void exSensor_Click(object sender, System.EventArgs e)
			=> OnClick(e);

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
			this.tankLiquidSensorControl = new TankLiquidSensorControl();
			this.slimLiquidSensorControl = new SlimLiquidSensorControl();
			this.SuspendLayout();
			// 
			// tankLiquidSensorControl
			// 
			this.tankLiquidSensorControl.Dock = DockStyle.Fill;
			this.tankLiquidSensorControl.FillPercent = 0D;
			this.tankLiquidSensorControl.Location = new Point(0, 0);
			this.tankLiquidSensorControl.Name = "tankLiquidSensorControl";
			this.tankLiquidSensorControl.Size = new Size(94, 127);
			this.tankLiquidSensorControl.TabIndex = 0;
			this.tankLiquidSensorControl.Click += new System.EventHandler(this.exSensor_Click);
			// 
			// slimLiquidSensorControl
			// 
			this.slimLiquidSensorControl.Dock = DockStyle.Fill;
			this.slimLiquidSensorControl.FillPercent = 0D;
			this.slimLiquidSensorControl.Location = new Point(0, 0);
			this.slimLiquidSensorControl.Name = "slimLiquidSensorControl";
			this.slimLiquidSensorControl.Size = new Size(94, 127);
			this.slimLiquidSensorControl.TabIndex = 1;
			this.slimLiquidSensorControl.Click += new System.EventHandler(this.exSensor_Click);
			// 
			// CombinedLiquidSensorControl
			// 
			this.Controls.Add(this.slimLiquidSensorControl);
			this.Controls.Add(this.tankLiquidSensorControl);
			this.DoubleBuffered = true;
			this.Name = "CombinedLiquidSensorControl";
			this.Size = new Size(94, 127);
			this.Load += new System.EventHandler(this.SensorControl_Load);
			this.ResumeLayout(false);
		}
	}
}
