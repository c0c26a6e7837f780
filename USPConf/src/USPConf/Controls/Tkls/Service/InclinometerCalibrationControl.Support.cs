namespace USPConf.Controls.Tkls.Service
{
    internal partial class InclinometerCalibrationControl
    {
        protected override void Dispose(bool disposing)
        {
            // The TklsMultiSensor made in the Device setter is disposed too, so a page removed
            // while shown stops polling its sensor.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            if (disposing)
            {
                this.tkls?.Dispose();
                this.tkls = null;
            }

            base.Dispose(disposing);
        }
    }
}
