namespace USPConf.Controls.Tkls.Service
{
    internal partial class InclinometerCalibrationControl
    {
        protected override void Dispose(bool disposing)
        {
            // Only components is disposed here; the TklsMultiSensor made in the Device setter is
            // not disposed by this method.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
