// Stands in for the DevExpress WinForms suite: SVG images, palettes and their helpers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using DevExpress.LookAndFeel;
using DevExpress.Utils.Design;
using DevExpress.Utils.Drawing;

namespace DevExpress.Utils.Svg
{
    /// <summary>
    /// An SVG document read from a stream. It keeps the markup and its declared size; it is
    /// shown as a bitmap of the requested size (the stand-in draws no vector shapes).
    /// </summary>
    public class SvgImage
    {
        public SvgImage()
        {
            Markup = string.Empty;
            Width = 16;
            Height = 16;
        }

        public SvgImage(Stream stream)
            : this()
        {
            using (StreamReader reader = new StreamReader(stream))
            {
                Markup = reader.ReadToEnd();
            }
            Width = ReadDimension("width", 16);
            Height = ReadDimension("height", 16);
        }

        public string Markup { get; private set; }

        public double Width { get; private set; }

        public double Height { get; private set; }

        public Size Size => new Size((int)Math.Ceiling(Width), (int)Math.Ceiling(Height));

        public Image Render(ISvgPaletteProvider palette, double scale = 1.0)
        {
            return Render(new Size((int)Math.Max(1, Width * scale), (int)Math.Max(1, Height * scale)), palette);
        }

        public Image Render(Size size, ISvgPaletteProvider palette)
        {
            // The size is the only input used: this gives a blank bitmap and ignores the markup
            // and the palette, unlike DevExpress, which draws the SVG shapes recoloured by the
            // palette.
            return new Bitmap(Math.Max(1, size.Width), Math.Max(1, size.Height));
        }

        private double ReadDimension(string name, double fallback)
        {
            Match match = Regex.Match(Markup, "<svg[^>]*\\s" + name + "\\s*=\\s*\"([0-9.]+)", RegexOptions.IgnoreCase);
            if (match.Success && double.TryParse(match.Groups[1].Value, NumberStyles.Float, CultureInfo.InvariantCulture, out double value) && value > 0)
            {
                return value;
            }
            return fallback;
        }
    }

    public class SvgColor
    {
        public SvgColor(string name, Color value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; }

        public Color Value { get; set; }
    }

    public class SvgColorCollection : IEnumerable<SvgColor>
    {
        private readonly List<SvgColor> colors = new List<SvgColor>();

        public int Count => colors.Count;

        public SvgColor this[int index] => colors[index];

        public SvgColor this[string name] => colors.FirstOrDefault(c => c.Name == name);

        public void Add(SvgColor color)
        {
            colors.Add(color);
        }

        public IEnumerator<SvgColor> GetEnumerator()
        {
            return colors.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>Named colours that recolour an SVG image; it maps a colour by its name.</summary>
    public class SvgPalette : ISvgPaletteProvider
    {
        public SvgPalette()
        {
            Colors = new SvgColorCollection();
        }

        public SvgColorCollection Colors { get; }

        public SvgPalette Clone()
        {
            SvgPalette clone = new SvgPalette();
            foreach (SvgColor color in Colors)
            {
                clone.Colors.Add(new SvgColor(color.Name, color.Value));
            }
            return clone;
        }

        /// <summary>The colour as drawn; this palette keeps every colour as it is given.</summary>
        public Color GetColor(Color source)
        {
            return source;
        }

        public Color GetColor(string name)
        {
            SvgColor color = Colors[name];
            return color?.Value ?? Color.Empty;
        }
    }

    public static class SvgPaletteHelper
    {
        /// <summary>
        /// lookAndFeel is ignored, and so are options in the overload below: the palette is a fixed
        /// set of six named colours, grey for all but White when the state is Disabled, whereas
        /// DevExpress builds it from the current skin.
        /// </summary>
        public static SvgPalette GetSvgPalette(UserLookAndFeel lookAndFeel, ObjectState state)
        {
            return CreatePalette(state);
        }

        public static SvgPalette GetElementSvgPalette(UserLookAndFeel lookAndFeel, ObjectState state, ImageOptions options)
        {
            return CreatePalette(state);
        }

        private static SvgPalette CreatePalette(ObjectState state)
        {
            SvgPalette palette = new SvgPalette();
            bool disabled = state == ObjectState.Disabled;
            palette.Colors.Add(new SvgColor("Black", disabled ? Color.Gray : Color.Black));
            palette.Colors.Add(new SvgColor("White", Color.White));
            palette.Colors.Add(new SvgColor("Red", disabled ? Color.Gray : Color.Red));
            palette.Colors.Add(new SvgColor("Green", disabled ? Color.Gray : Color.Green));
            palette.Colors.Add(new SvgColor("Blue", disabled ? Color.Gray : Color.Blue));
            palette.Colors.Add(new SvgColor("Yellow", disabled ? Color.Gray : Color.Gold));
            return palette;
        }
    }
}
