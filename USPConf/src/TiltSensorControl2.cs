/*
 * Draws a round tilt indicator: a rotatable decorated sphere outline, a set of concentric target
 * circles with a crosshair, and a highlighted dot placed by the inherited tilt angles. The Paint
 * handler computes one centred square of odd side from the client area and passes it to every
 * drawing helper, so all shapes scale with the control. The sphere decorations are drawn under a
 * temporary rotation that is restored afterwards; the target circles and dot are drawn unrotated.
 * Each public property setter stores its value and calls Invalidate so the next paint reflects it.
 */
using DevExpress.Utils.Design;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Svg;
using DevExpress.XtraPrinting.Native;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using USPConf.Controls.Sensors;
using TiltSensorAxis = USPConf.Controls.Sensors.TiltSensorControl.TiltSensorAxis;

[global::System.ComponentModel.ToolboxItem(true)]
partial class TiltSensorControl2 : TiltSensorControl3, ITiltCalibration
{
    /// <summary>
    /// Ratios below are fractions of the sphere diameter; verticalTiltMarker (0.66) is the outer
    /// target circle's diameter and the reference for most other radii.
    /// </summary>
    private const float crosscornerSidesRatio = .75f;
    private const float circleRatio = .05f;
    private const float diagonalRectangeSidesRatio = .17f;
    private const float smallTiltMarker = .17f;
    /// <summary>
    /// Degrees of each large five-fold arc; half of it (84.6) is the offset used to centre the arc
    /// on its spoke.
    /// </summary>
    private const float sweepAngle = 169.2f;
    private const int maskAlpha = 70;
    private const float verticalTiltMarker = .66f;
    private const float yawVerticalShift = .07f;
    /// <summary>
    /// Bounds enforced by the Exaggeration setter.
    /// </summary>
    private const double minSphereExaggeration = .01;
    private const double maxSphereExaggeration = 50;

    private int targetCircleCount = 4;
    private float sphereExaggeration = 1f;
    private double rotationAngle;
    private TiltSensorAxis primaryAxis = TiltSensorAxis.Roll;
    private TiltSensorAxis secondaryAxis = TiltSensorAxis.Pitch;

    /// <summary>
    /// 40 by 40 pixels multiplied by the shared scale factor.
    /// </summary>
    protected override Size DefaultMinimumSize => new Size((int)(40f * SensorControlBase.ScaleFactor), (int)(40f * SensorControlBase.ScaleFactor));

    [global::System.ComponentModel.DefaultValue(1f)]
    public float Exaggeration
    {
        get => sphereExaggeration;
        set
        {
            // Accepted range is 0.01 to 50 inclusive; anything outside throws and leaves the old
            // value and display unchanged.
            if (value < minSphereExaggeration)
                throw new ArgumentOutOfRangeException(nameof(Exaggeration), string.Format("Value must be between {0} and {1}", minSphereExaggeration, maxSphereExaggeration));

            if (value > maxSphereExaggeration)
                throw new ArgumentOutOfRangeException(nameof(Exaggeration), string.Format("Value must be between {0} and {1}", minSphereExaggeration, maxSphereExaggeration));

            sphereExaggeration = value;
            Invalidate();
        }
    }

    /// <summary>Specifies how many concentric target circles are drawn, ranging from 1 to 100.</summary>
    [global::System.ComponentModel.DefaultValue(4)]
    public int TargetCircleCount
    {
        get => targetCircleCount;
        set
        {
            // Values outside 1 to 100 throw before the field changes.
            if (value < 1)
                throw new ArgumentOutOfRangeException(nameof(TargetCircleCount));

            if (value > 100)
                throw new ArgumentOutOfRangeException(nameof(TargetCircleCount));

            targetCircleCount = value;
            Invalidate();
        }
    }

    /// <summary>
    /// Degrees, handed to the rotation matrix about the sphere centre; it turns only the sphere
    /// decorations, not the target circles or the dot.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(0)]
    public double RotationAngle
    {
        get => rotationAngle;
        set
        {
            rotationAngle = value;
            Invalidate();
        }
    }

    /// <summary>
    /// Supplies the dot's horizontal tilt through GetTilt.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(TiltSensorAxis.Roll)]
    public TiltSensorAxis PrimaryAxis2
    {
        get => primaryAxis;
        set
        {
            primaryAxis = value;
            Invalidate();
        }
    }

    /// <summary>
    /// Supplies the dot's vertical tilt through GetTilt.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(TiltSensorAxis.Pitch)]
    public TiltSensorAxis SecondaryAxis2
    {
        get => secondaryAxis;
        set
        {
            secondaryAxis = value;
            Invalidate();
        }
    }

    public TiltSensorControl2()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Double buffering is switched on at load so repaints do not flicker.
    /// </summary>
    private void TiltSensorControl_Load(object sender, EventArgs e) => DoubleBuffered = true;

    private void TiltSensorControl_Paint(object sender, PaintEventArgs e)
    {
        // The palette resolves the same logical colours differently for the enabled and disabled
        // looks.
        var state = Enabled ? ObjectState.Normal : ObjectState.Disabled;
        var palette = SvgPaletteHelper.GetSvgPalette(LookAndFeel, state);
        RectangleF sphereBounds;
        Color color;
        Graphics g;
        Pen pen;

        sphereBounds = GetSphereBounds(ClientRectangle);
        color = palette.GetColor(SensorControlBase.DefaultForeColor);
        // Pen width follows the scale factor so outlines stay proportional on scaled displays.
        pen = new Pen(color, SensorControlBase.ScaleFactor);
        g = e.Graphics;
        g.SmoothingMode = SmoothingMode.AntiAlias;

        // Order matters: later shapes paint over earlier ones, so the dot ends on top.
        DrawSphere(g, sphereBounds, pen);
        DrawTargetCircles(g, sphereBounds, pen);

        // A disabled control shows no position dot.
        if (Enabled)
            DrawYawMask(g, sphereBounds, palette);
    }

    private RectangleF GetSphereBounds(Rectangle a)
    {
        // Side is the shorter client dimension minus one, forced odd; for the default 173 by 201
        // size: 172 is even, so 171.
        var min = Math.Min(a.Width, a.Height) - 1;

        if ((min & 1) == 0)
            min--;

        var size = new SizeF(min, min);
        // Centres the square in the client rectangle; the leftover along the longer side is split
        // evenly.
        var b = RectHelper.AlignRectangleF(new RectangleF(PointF.Empty, size), a, ContentAlignment.MiddleCenter);

        return b;
    }

    private void DrawSphere(Graphics a, RectangleF b, Pen c)
    {
        var center = RectHelper.CenterOf(b);
        // Five spokes at 72 degrees each, shared by every decoration helper.
        var step = 2 * Math.PI / 5;
        // Saved so the rotation does not leak into the unrotated target circles and dot drawn
        // later.
        var transform = a.Transform;
        var rotation = GetRotationMatrix(RotationAngle, center);

        a.Transform = rotation;
        DrawYawCircles(a, b, c, step, center);
        DrawBigYawCircles(a, b, c, step, center);
        DrawCrossCorners(a, b, c, step);
        DrawEastYawCircles(a, b, c, step, center);
        DrawWestYawCircles(a, b, c, step, center);
        DrawX(a, b, c, center);
        a.DrawEllipse(c, b);
        a.Transform = transform;
    }

    /// <summary>
    /// Five small circles, each 5% of the diameter, one on each spoke.
    /// </summary>
    private static void DrawYawCircles(Graphics a, RectangleF b, Pen c, double d, PointF e)
    {
        RectangleF rect = new RectangleF(0, 0, b.Width * circleRatio, b.Height * circleRatio);
        // Midway between the sphere edge and the outer target circle; for a 171 diameter: (85.5 +
        // 56.43) / 2 = 70.965.
        var radius = (b.Width / 2 + (b.Width * verticalTiltMarker) / 2) / 2;
        // First spoke is 36 degrees past straight up, i.e. -54 degrees; the rest follow at 18, 90,
        // 162 and 234, with y growing downward.
        var angle = d / 2 - Math.PI / 2;
        int i;

        for (i = 0; i < 5; i++)
        {
            var x = e.X + Math.Cos(angle) * radius;
            var y = e.Y + Math.Sin(angle) * radius;

            rect.X = (float)(x - rect.Width / 2);
            rect.Y = (float)(y - rect.Height / 2);
            a.DrawEllipse(c, rect);

            angle += d;
        }
    }

    /// <summary>
    /// Arcs on the same five spokes and radius as the small circles, each 17% of the diameter and
    /// centred on its spoke direction.
    /// </summary>
    private void DrawBigYawCircles(Graphics a, RectangleF b, Pen c, double d, PointF e)
    {
        RectangleF rect = new RectangleF(0, 0, b.Width * smallTiltMarker, b.Height * smallTiltMarker);
        var radius = (b.Width / 2 + (b.Width * verticalTiltMarker) / 2) / 2;
        var angle = d / 2 - Math.PI / 2;
        float startAngle;
        float sweep;
        int i;

        for (i = 0; i < 5; i++)
        {
            var x = e.X + Math.Cos(angle) * radius;
            var y = e.Y + Math.Sin(angle) * radius;

            rect.X = (float)(x - rect.Width / 2);
            rect.Y = (float)(y - rect.Height / 2);
            var deg = angle * 180 / Math.PI;

            startAngle = (float)(deg - sweepAngle / 2);
            sweep = sweepAngle;

            // The first spoke keeps only the clockwise half of its arc and the last keeps only the
            // half ending at its spoke, leaving the gap at the top open.
            if (i == 0)
            {
                startAngle += sweepAngle / 2;
                sweep /= 2;
            }
            else if (i == 4)
                sweep /= 2f;

            a.DrawArc(c, rect, startAngle, sweep);

            angle += d;
        }
    }

    /// <summary>
    /// Four 32-degree arcs on a circle 75% of the sphere diameter.
    /// </summary>
    private void DrawCrossCorners(Graphics a, RectangleF b, Pen c, double d)
    {
        RectangleF rect = new RectangleF(0, 0, b.Width * crosscornerSidesRatio, b.Height * crosscornerSidesRatio);
        double step;
        double startAngle;
        int i;

        rect = RectHelper.AlignRectangleF(rect, b, ContentAlignment.MiddleCenter);
        step = d * 180 / Math.PI;
        // With 72-degree steps: 36 + 20 - 90 = -34, so arcs start at -34, 38, 110 and 182; no arc
        // is drawn in the fifth slot at 254.
        startAngle = step / 2 + 20 - 90;

        for (i = 0; i < 4; i++)
        {
            a.DrawArc(c, rect, (float)startAngle, 32f);
            startAngle += step;
        }
    }

    /// <summary>
    /// Arcs sitting 4.5% of the diameter further out than the big yaw arcs, with the spokes turned
    /// one way by a fixed angle.
    /// </summary>
    private void DrawEastYawCircles(Graphics a, RectangleF b, Pen c, double d, PointF f)
    {
        RectangleF smallRect = new RectangleF(0, 0, b.Width * smallTiltMarker, b.Height * smallTiltMarker);
        var radius = (b.Width / 2 + b.Width * verticalTiltMarker / 2) / 2 + b.Width * 0.045;
        var angle = d / 2 + 0.3752457891787808 - Math.PI / 2;
        float startAngle;
        double sweep;
        int i;

        for (i = 0; i < 5; i++)
        {
            // Only the first four spokes get an arc; the loop still advances the angle on the
            // fifth pass.
            if (i < 4)
            {
                var x = f.X + Math.Cos(angle) * radius;
                var y = f.Y + Math.Sin(angle) * radius;

                smallRect.X = (float)(x - smallRect.Width / 2);
                smallRect.Y = (float)(y - smallRect.Height / 2);
                var deg = angle * 180 / Math.PI;

                startAngle = (float)(deg + 184);
                sweep = 61;
                a.DrawArc(c, smallRect, startAngle, (float)sweep);
            }

            angle += d;
        }
    }

    /// <summary>
    /// Mirror of the east arcs: spokes turned the opposite way, and the first spoke is skipped
    /// instead of the last.
    /// </summary>
    private void DrawWestYawCircles(Graphics a, RectangleF b, Pen c, double d, PointF f)
    {
        RectangleF smallRect = new RectangleF(0, 0, b.Width * smallTiltMarker, b.Height * smallTiltMarker);
        var radius = (b.Width / 2 + b.Width * verticalTiltMarker / 2) / 2 + b.Width * 0.045;
        var angle = d / 2 - 0.3752457891787808 - Math.PI / 2;
        float startAngle;
        double sweep;
        int i;

        for (i = 0; i < 5; i++)
        {
            if (i >= 1)
            {
                var x = f.X + Math.Cos(angle) * radius;
                var y = f.Y + Math.Sin(angle) * radius;

                smallRect.X = (float)(x - smallRect.Width / 2);
                smallRect.Y = (float)(y - smallRect.Height / 2);
                var deg = angle * 180 / Math.PI;

                startAngle = (float)(deg + 114);
                sweep = 61;
                a.DrawArc(c, smallRect, startAngle, (float)sweep);
            }

            angle += d;
        }
    }

    /// <summary>
    /// Two lines from points on the outer target circle straight up to the sphere outline above
    /// them.
    /// </summary>
    private void DrawX(Graphics a, RectangleF b, Pen c, PointF d)
    {
        float markerRadius = b.Width * verticalTiltMarker / 2;
        float sphereRadius = b.Width / 2;
        PointF right = new PointF((float)(Math.Cos(-1.2740903482342254) * markerRadius), (float)(Math.Sin(-1.2740903482342254) * markerRadius));
        PointF left = new PointF((float)(Math.Cos(-1.8675023053555677) * markerRadius), (float)(Math.Sin(-1.8675023053555677) * markerRadius));
        PointF rightEdge = new PointF(right.X, 0);
        PointF leftEdge = new PointF(left.X, 0);

        // Solves x² + y² = R² for the upper half, giving the point on the sphere directly above
        // each marker.
        rightEdge.Y = (float)(-Math.Sqrt(Math.Pow(sphereRadius, 2) - Math.Pow(rightEdge.X, 2)));
        leftEdge.Y = (float)(-Math.Sqrt(Math.Pow(sphereRadius, 2) - Math.Pow(leftEdge.X, 2)));

        // Points were built relative to the origin and are moved to the sphere centre only now.
        right.X += d.X;
        rightEdge.X += d.X;
        left.X += d.X;
        leftEdge.X += d.X;
        right.Y += d.Y;
        rightEdge.Y += d.Y;
        left.Y += d.Y;
        leftEdge.Y += d.Y;

        a.DrawLine(c, right, rightEdge);
        a.DrawLine(c, left, leftEdge);
    }

    /// <summary>
    /// Rings run outward to inward; ring diameters step down evenly from 0.66 of the sphere, e.g.
    /// 0.66, 0.495, 0.33, 0.165 for four rings.
    /// </summary>
    private void DrawTargetCircles(Graphics a, RectangleF b, Pen c)
    {
        float step = verticalTiltMarker / TargetCircleCount;
        float ratio = verticalTiltMarker;
        RectangleF rect;
        int i;

        for (i = 0; i < TargetCircleCount; i++)
        {
            var scaled = ratio;

            // Exaggeration factor E / (1 + (E - 1) * r / 0.66) keeps the outer ring fixed and
            // pushes inner rings out; with E = 2 the 0.33 ring grows to 0.44.
            scaled *= Exaggeration / (1f + (Exaggeration - 1f) * (ratio / verticalTiltMarker));
            var size = (int)Math.Round((double)(b.Width * scaled), 0);
            rect = RectHelper.AlignRectangleF(new RectangleF(0, 0, size, size), b, ContentAlignment.MiddleCenter);

            // Only the outer ring gets the translucent fill, which then covers the whole target
            // area.
            if (i == 0)
                a.FillEllipse(new SolidBrush(Color.FromArgb(maskAlpha, c.Color)), rect);

            a.DrawEllipse(c, rect);
            ratio -= step;
        }

        // Crosshair spans the outer target circle's diameter, unaffected by exaggeration.
        var crossSize = (int)Math.Round((double)(b.Width * verticalTiltMarker), 0);

        rect = RectHelper.AlignRectangleF(new RectangleF(0, 0, crossSize, crossSize), b, ContentAlignment.MiddleCenter);
        a.DrawLine(c, rect.X, rect.Y + rect.Height / 2, rect.X + rect.Width, rect.Y + rect.Height / 2);
        a.DrawLine(c, rect.X + rect.Width / 2, rect.Y, rect.X + rect.Width / 2, rect.Y + rect.Height);
    }

    /// <summary>
    /// Draws the position dot, 7% of the sphere, moved from the centre by the two tilt angles.
    /// </summary>
    private void DrawYawMask(Graphics a, RectangleF b, ISvgPaletteProvider c)
    {
        RectangleF rect = new RectangleF(0, 0, b.Width * yawVerticalShift, b.Height * yawVerticalShift);
        double rotation;
        double distance;
        float x, y;
        float radius;

        rect = RectHelper.AlignRectangleF(rect, b, ContentAlignment.MiddleCenter);
        // Travel radius keeps the dot's edge inside the outer target circle at a full 90-degree
        // tilt.
        radius = (b.Width * verticalTiltMarker - rect.Width) / 2;
        x = GetTilt(PrimaryAxis2);
        y = GetTilt(SecondaryAxis2);
        // Screen direction of the tilt; primary 45 and secondary 0 give -π/2, which moves the dot
        // right, while secondary 45 moves it down.
        rotation = Math.Atan2(-x, y);
        distance = Math.Sqrt(y * y + x * x) / 90 * radius;
        // Divides by min(|1/cos|, |1/sin|); on an axis the factor is 1, on a 45/45 diagonal it is
        // √2, turning 0.707 of the radius into 0.5.
        distance /= Math.Min(Math.Abs(1 / Math.Cos(rotation)), Math.Abs(1 / Math.Sin(rotation)));
        // Same falloff as the target rings, so the dot stays aligned with them: with E = 3 a
        // distance of half the radius becomes 0.75 of it.
        distance *= Exaggeration / (1 + (Exaggeration - 1) * (distance / radius));
        rect.X -= (float)(Math.Sin(rotation) * distance);
        rect.Y += (float)(Math.Cos(rotation) * distance);
        a.DrawEllipse(new Pen(c.GetColor(SensorControlBase.WhiteColor), 2 * SensorControlBase.ScaleFactor), rect);
        a.FillEllipse(new SolidBrush(c.GetColor(SensorControlBase.HighlightColor)), rect);
    }

    /// <summary>
    /// Maps an axis choice to the inherited AngleX or AngleY, negated for the negative variants.
    /// </summary>
    private float GetTilt(TiltSensorAxis a)
    {
        float result;

        switch (a)
        {
            case TiltSensorAxis.Roll:
                result = AngleX;
                break;
            case TiltSensorAxis.NegativeRoll:
                result = -AngleX;
                break;
            case TiltSensorAxis.Pitch:
                result = AngleY;
                break;
            case TiltSensorAxis.NegativePitch:
                result = -AngleY;
                break;
            // Any other axis value contributes no tilt.
            default:
                result = 0;
                break;
        }

        return result;
    }

    /// <summary>
    /// Uses the WPF RotateTransform, in degrees about the given point, and copies its six affine
    /// elements into a GDI+ matrix.
    /// </summary>
    private static Matrix GetRotationMatrix(double a, PointF b)
    {
        var matrix = new System.Windows.Media.RotateTransform(a, b.X, b.Y).Value;
        Matrix result = new Matrix((float)matrix.M11, (float)matrix.M12, (float)matrix.M21, (float)matrix.M22, (float)matrix.OffsetX, (float)matrix.OffsetY);

        return result;
    }
}
