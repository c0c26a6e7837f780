using System.Windows.Forms;

namespace USPConf
{
    public class LiquidTestForm : DevExpress.XtraEditors.XtraForm
    {
        private System.ComponentModel.IContainer components = null;
        private LiquidSensorTestControl liquidSensorControlTest1;

        public LiquidTestForm()
        {
            InitializeComponent();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            liquidSensorControlTest1 = new LiquidSensorTestControl();
            base.SuspendLayout();
            liquidSensorControlTest1.Dock = System.Windows.Forms.DockStyle.Fill;
            liquidSensorControlTest1.Location = new System.Drawing.Point(0, 0);
            liquidSensorControlTest1.Name = "liquidSensorControlTest1";
            liquidSensorControlTest1.Size = new System.Drawing.Size(437, 416);
            liquidSensorControlTest1.TabIndex = 0;
            base.AutoScaleDimensions = new System.Drawing.SizeF(7f, 16f);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(437, 416);
            base.Controls.Add(liquidSensorControlTest1);
            base.Name = "LiquidTestForm";
            this.Text = "LiquidTestForm";
            base.ResumeLayout(false);
        }
    }
}
