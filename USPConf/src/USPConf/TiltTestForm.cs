/*
 * Shows a tilt sensor test control filling the form and, on load, opens a separate liquid test
 * form.
 */
using System;
using System.Windows.Forms;

namespace USPConf
{
    public class TiltTestForm : DevExpress.XtraEditors.XtraForm
    {
        private System.ComponentModel.IContainer components = null;

        private TiltSensorTestControl tiltSensorControlTest1;

        public TiltTestForm()
        {
            InitializeComponent();
        }

        void TiltTestForm_Load(object sender, System.EventArgs e)
        {
            // Show(this) makes the new form owned by this one, so it stays above it and closes
            // with it.
            LiquidTestForm liquidTestForm = new LiquidTestForm();
            liquidTestForm.Show(this);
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
            this.tiltSensorControlTest1 = new TiltSensorTestControl();
            this.SuspendLayout();
            // 
            // tiltSensorControlTest1
            // 
            this.tiltSensorControlTest1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tiltSensorControlTest1.Location = new System.Drawing.Point(0, 0);
            this.tiltSensorControlTest1.Name = "tiltSensorControlTest1";
            this.tiltSensorControlTest1.Size = new System.Drawing.Size(784, 681);
            this.tiltSensorControlTest1.TabIndex = 0;
            // 
            // TiltTestForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(784, 681);
            this.Controls.Add(this.tiltSensorControlTest1);
            this.Name = "TiltTestForm";
            this.Text = "TiltTestForm";
            this.Load += new System.EventHandler(this.TiltTestForm_Load);
            this.ResumeLayout(false);
        }
    }
}
