// Stands in for WPF's System.Windows.Media.RotateTransform (PresentationCore): a rotation about a centre as an affine matrix.
namespace System.Windows.Media
{
    public class RotateTransform
    {
        /// <summary>Angle in degrees, clockwise on a screen (y down).</summary>
        public double Angle { get; }

        public double CenterX { get; }

        public double CenterY { get; }

        public RotateTransform(double angle)
        {
            Angle = angle;
        }

        public RotateTransform(double angle, double centerX, double centerY)
        {
            Angle = angle;
            CenterX = centerX;
            CenterY = centerY;
        }

        /// <summary>
        /// The rotation by Angle about (CenterX, CenterY): a point p maps to p·M + offset.
        /// </summary>
        public Matrix Value
        {
            get
            {
                var radians = Angle * Math.PI / 180.0;
                var cos = Math.Cos(radians);
                var sin = Math.Sin(radians);
                return new Matrix(
                    cos, sin,
                    -sin, cos,
                    CenterX * (1 - cos) + CenterY * sin,
                    CenterY * (1 - cos) - CenterX * sin);
            }
        }
    }
}
