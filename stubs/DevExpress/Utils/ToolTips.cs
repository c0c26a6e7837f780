// Stands in for the DevExpress WinForms suite: tool tips, shortcuts and image options.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils.Svg;

namespace DevExpress.Utils
{
    public enum ToolTipAnchor
    {
        Default,
        BoundsCenter,
        Cursor,
        Object
    }

    public enum ToolTipIconType
    {
        None,
        Application,
        Asterisk,
        Error,
        Exclamation,
        Hand,
        Information,
        Question,
        Warning,
        WindLogo
    }

    public enum ToolTipType
    {
        Default,
        Standard,
        SuperTip,
        Flyout
    }

    /// <summary>A rich tool tip: a list of text lines.</summary>
    [Serializable]
    public class SuperToolTip
    {
        public SuperToolTip()
        {
            Items = new List<string>();
        }

        public List<string> Items { get; }

        public override string ToString()
        {
            return string.Join(Environment.NewLine, Items);
        }
    }

    /// <summary>Shows tool tips for the controls it is attached to, through a WinForms <see cref="ToolTip"/>.</summary>
    public class ToolTipController : Component
    {
        private readonly ToolTip toolTip = new ToolTip();

        public ToolTipController()
        {
        }

        public ToolTipController(IContainer container)
            : this()
        {
            container?.Add(this);
        }

        public int AutoPopDelay
        {
            get => toolTip.AutoPopDelay;
            set => toolTip.AutoPopDelay = value;
        }

        /// <summary>
        /// Stored only: every tip goes out as plain WinForms tool tip text, whereas DevExpress
        /// draws standard tips, super tips and flyouts by this type.
        /// </summary>
        public ToolTipType ToolTipType { get; set; }

        public void SetToolTip(Control control, string text)
        {
            toolTip.SetToolTip(control, text);
        }

        public string GetToolTip(Control control)
        {
            return toolTip.GetToolTip(control);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                toolTip.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    public class KeyShortcut
    {
        public static readonly KeyShortcut Empty = new KeyShortcut(Keys.None);

        public KeyShortcut(Keys key)
        {
            Key = key;
        }

        public Keys Key { get; }

        public bool IsExist => Key != Keys.None;

        public override string ToString()
        {
            // A combination prints as the Keys enum prints it, so Control|S gives "S, Control",
            // whereas DevExpress writes a shortcut in the form "Ctrl+S".
            return Key == Keys.None ? string.Empty : Key.ToString();
        }
    }

    /// <summary>Image of an element: a bitmap or an SVG image with the size it is drawn at.</summary>
    public class ImageOptions
    {
        public event EventHandler Changed;

        private Image image;
        private SvgImage svgImage;
        private Size svgImageSize;

        public Image Image
        {
            get => image;
            set { image = value; OnChanged(); }
        }

        public SvgImage SvgImage
        {
            get => svgImage;
            set { svgImage = value; OnChanged(); }
        }

        public Size SvgImageSize
        {
            get => svgImageSize;
            set { svgImageSize = value; OnChanged(); }
        }

        /// <summary>The image to draw: the bitmap, or the SVG image rendered at its size.</summary>
        public Image GetImage()
        {
            if (image != null)
            {
                return image;
            }
            if (svgImage != null)
            {
                Size size = svgImageSize.IsEmpty ? svgImage.Size : svgImageSize;
                return svgImage.Render(size, null);
            }
            return null;
        }

        public void Assign(ImageOptions source)
        {
            image = source.image;
            svgImage = source.svgImage;
            svgImageSize = source.svgImageSize;
            OnChanged();
        }

        protected void OnChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }

    public enum SvgImageColorizationMode
    {
        Default,
        None,
        CommonPalette,
        Full
    }

    public enum AnchorAlignment
    {
        Default,
        Left,
        Top,
        Right,
        Bottom
    }

    public enum FormatType
    {
        None,
        Numeric,
        DateTime,
        Custom
    }

    public enum Locations
    {
        Default,
        Top,
        Bottom,
        Left,
        Right
    }

    /// <summary>How a value is turned into display text.</summary>
    public class FormatInfo
    {
        public FormatType FormatType { get; set; }

        public string FormatString { get; set; } = string.Empty;

        public string GetDisplayText(object value)
        {
            if (value == null)
            {
                return string.Empty;
            }
            if (FormatType != FormatType.None && !string.IsNullOrEmpty(FormatString) && value is IFormattable formattable)
            {
                return formattable.ToString(FormatString, null);
            }
            return value.ToString();
        }
    }

    public static class RectangleHelper
    {
        public static Rectangle GetCenterBounds(Rectangle bounds, Size size)
        {
            return new Rectangle(bounds.X + (bounds.Width - size.Width) / 2, bounds.Y + (bounds.Height - size.Height) / 2, size.Width, size.Height);
        }
    }

    /// <summary>A set of named SVG images.</summary>
    public class SvgImageCollection : Component, ISupportInitialize
    {
        private readonly Dictionary<string, SvgImage> images = new Dictionary<string, SvgImage>();
        private readonly List<string> keys = new List<string>();

        public SvgImageCollection()
        {
        }

        public SvgImageCollection(IContainer container)
            : this()
        {
            container?.Add(this);
        }

        public Size ImageSize { get; set; } = new Size(16, 16);

        public int Count => keys.Count;

        public SvgImage this[string name] => images.TryGetValue(name, out SvgImage image) ? image : null;

        public SvgImage this[int index] => images[keys[index]];

        public void Add(string name, SvgImage image)
        {
            if (!images.ContainsKey(name))
            {
                keys.Add(name);
            }
            images[name] = image;
        }

        public Image GetImage(string name, SvgPalette palette)
        {
            SvgImage image = this[name];
            return image?.Render(ImageSize, palette);
        }

        public Image GetImage(int index, Design.ISvgPaletteProvider palette)
        {
            if (index < 0 || index >= keys.Count)
            {
                return null;
            }
            return this[index].Render(ImageSize, palette);
        }

        public Image GetImage(string name, Design.ISvgPaletteProvider palette)
        {
            SvgImage image = this[name];
            return image?.Render(ImageSize, palette);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
