partial class TiltSensorControl2
{
    private System.ComponentModel.IContainer components = null;

    #region Component Designer generated code

    protected override void Dispose(bool disposing)
    {
        if (disposing)
            if (components != null)
                components.Dispose();
        base.Dispose(disposing);
    }
    private void InitializeComponent()
    {
        this.SuspendLayout();
        // 
        // TiltSensorControl2
        // 
        this.Load += new System.EventHandler(this.TiltSensorControl_Load);
        this.Name = "TiltSensorControl";
        this.Size = new System.Drawing.Size(173, 201);
        this.Paint += new System.Windows.Forms.PaintEventHandler(this.TiltSensorControl_Paint);
        this.ResumeLayout(false);

    }

    #endregion
}
