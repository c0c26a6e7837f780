// Stands in for the DevExpress WinForms suite: layout paddings, visibility and insertion kinds.
namespace DevExpress.XtraLayout.Utils
{
    public enum LayoutVisibility
    {
        Always,
        Never,
        OnlyInCustomization,
        OnlyInRuntime
    }

    public enum InsertType
    {
        Left,
        Right,
        Top,
        Bottom
    }

    public enum MoveType
    {
        Inside,
        Outside
    }

    public static class LayoutVisibilityConvertor
    {
        public static LayoutVisibility FromBoolean(bool visible)
        {
            return visible ? LayoutVisibility.Always : LayoutVisibility.Never;
        }

        public static bool ToBoolean(LayoutVisibility visibility)
        {
            return visibility == LayoutVisibility.Always || visibility == LayoutVisibility.OnlyInRuntime;
        }
    }

    /// <summary>Space around a layout item's content (a class: its sides can be changed in place).</summary>
    public class Padding
    {
        public Padding()
        {
        }

        public Padding(int all)
            : this(all, all, all, all)
        {
        }

        public Padding(int left, int right, int top, int bottom)
        {
            Left = left;
            Right = right;
            Top = top;
            Bottom = bottom;
        }

        public static Padding Empty => new Padding(0, 0, 0, 0);

        public int Left { get; set; }

        public int Right { get; set; }

        public int Top { get; set; }

        public int Bottom { get; set; }

        public int All
        {
            get => Left == Right && Left == Top && Left == Bottom ? Left : -1;
            set
            {
                Left = value;
                Right = value;
                Top = value;
                Bottom = value;
            }
        }

        public int Width => Left + Right;

        public int Height => Top + Bottom;

        public static implicit operator Padding(System.Windows.Forms.Padding padding)
        {
            return new Padding(padding.Left, padding.Right, padding.Top, padding.Bottom);
        }

        public static implicit operator System.Windows.Forms.Padding(Padding padding)
        {
            // Null can reach this conversion only because this stub makes Padding a class, unlike
            // DevExpress, whose Padding is a struct; a null Padding becomes an empty WinForms
            // padding here.
            return padding == null ? System.Windows.Forms.Padding.Empty : new System.Windows.Forms.Padding(padding.Left, padding.Top, padding.Right, padding.Bottom);
        }

        public override bool Equals(object obj)
        {
            return obj is Padding other && other.Left == Left && other.Right == Right && other.Top == Top && other.Bottom == Bottom;
        }

        public override int GetHashCode()
        {
            return Left ^ (Right << 8) ^ (Top << 16) ^ (Bottom << 24);
        }
    }
}
