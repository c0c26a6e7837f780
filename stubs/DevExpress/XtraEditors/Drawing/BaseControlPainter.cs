// Stands in for the DevExpress WinForms suite: painters that draw a control.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils.Drawing;

namespace DevExpress.XtraEditors.Drawing
{
    /// <summary>What a painter draws on: the control, its graphics and its bounds.</summary>
    public class ControlGraphicsInfoArgs
    {
        public ControlGraphicsInfoArgs(Control control, Graphics graphics, Rectangle bounds)
        {
            Control = control;
            Graphics = graphics;
            Cache = new GraphicsCache(graphics);
            Bounds = bounds;
        }

        public Control Control { get; }

        public Graphics Graphics { get; }

        public GraphicsCache Cache { get; }

        public Rectangle Bounds { get; }
    }

    /// <summary>Draws a control; the control's own painter draws it the default way.</summary>
    public class BaseControlPainter
    {
        public virtual void Draw(ControlGraphicsInfoArgs info)
        {
            if (info.Control is IPaintableControl paintable)
            {
                paintable.PaintDefault(info);
            }
        }
    }

    /// <summary>A control whose default drawing a painter can call.</summary>
    public interface IPaintableControl
    {
        void PaintDefault(ControlGraphicsInfoArgs info);
    }
}
