// Stands in for the DevExpress WinForms suite: appearance settings (colours, fonts, text options).
using System;
using System.Drawing;
using DevExpress.Utils.Drawing;

namespace DevExpress.Utils
{
    public enum DefaultBoolean
    {
        True,
        False,
        Default
    }

    [Flags]
    public enum HorzAlignment
    {
        Default = 0,
        Near = 1,
        Center = 2,
        Far = 4
    }

    public enum VertAlignment
    {
        Default,
        Top,
        Center,
        Bottom
    }

    public enum WordWrap
    {
        Default,
        Wrap,
        NoWrap
    }

    public enum Trimming
    {
        Default,
        None,
        Character,
        Word,
        EllipsisCharacter,
        EllipsisWord,
        EllipsisPath
    }

    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
        public bool UseBorderColor { get; set; }
        public bool UseFont { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseTextOptions { get; set; }
    }

    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
        public VertAlignment VAlignment { get; set; }
        public WordWrap WordWrap { get; set; }
        public Trimming Trimming { get; set; }

        public void Assign(TextOptions source)
        {
            HAlignment = source.HAlignment;
            VAlignment = source.VAlignment;
            WordWrap = source.WordWrap;
            Trimming = source.Trimming;
        }
    }

    /// <summary>
    /// Colours, font and text placement of a visual element. Controls read it to paint their
    /// text; every change raises <see cref="Changed"/>.
    /// </summary>
    public class AppearanceObject
    {
        public static Font DefaultFont => XtraEditors.WindowsFormsSettings.DefaultFont ?? SystemFonts.DefaultFont;

        private Color backColor = Color.Empty;
        private Color foreColor = Color.Empty;
        private Color borderColor = Color.Empty;
        private Font font;
        private int fontSizeDelta;
        private FontStyle fontStyleDelta;

        public AppearanceObject()
        {
            Options = new AppearanceOptions();
            TextOptions = new TextOptions();
        }

        public event EventHandler Changed;

        public AppearanceOptions Options { get; }

        public TextOptions TextOptions { get; }

        public Color BackColor
        {
            get => backColor;
            set { backColor = value; Options.UseBackColor = true; OnChanged(); }
        }

        public Color ForeColor
        {
            get => foreColor;
            set { foreColor = value; Options.UseForeColor = true; OnChanged(); }
        }

        public Color BorderColor
        {
            get => borderColor;
            set { borderColor = value; Options.UseBorderColor = true; OnChanged(); }
        }

        /// <summary>The font with <see cref="FontSizeDelta"/> and <see cref="FontStyleDelta"/> applied.</summary>
        public Font Font
        {
            get
            {
                Font baseFont = font ?? DefaultFont;
                if (fontSizeDelta == 0 && fontStyleDelta == FontStyle.Regular)
                {
                    return baseFont;
                }
                return new Font(baseFont.FontFamily, Math.Max(1f, baseFont.Size + fontSizeDelta), baseFont.Style | fontStyleDelta, baseFont.Unit);
            }
            set { font = value; Options.UseFont = true; OnChanged(); }
        }

        public int FontSizeDelta
        {
            get => fontSizeDelta;
            set { fontSizeDelta = value; OnChanged(); }
        }

        public FontStyle FontStyleDelta
        {
            get => fontStyleDelta;
            set { fontStyleDelta = value; OnChanged(); }
        }

        public Image Image { get; set; }

        public bool IsFontChanged => font != null || fontSizeDelta != 0 || fontStyleDelta != FontStyle.Regular;

        /// <summary>
        /// This stub ignores the cache and returns a new SolidBrush on each call, which the caller
        /// must dispose. DevExpress takes the brush from the GraphicsCache, which owns it.
        /// </summary>
        public Brush GetForeBrush(GraphicsCache cache)
        {
            return new SolidBrush(foreColor.IsEmpty ? SystemColors.ControlText : foreColor);
        }

        public void Assign(AppearanceObject source)
        {
            if (source == null)
            {
                return;
            }
            backColor = source.backColor;
            foreColor = source.foreColor;
            borderColor = source.borderColor;
            font = source.font;
            fontSizeDelta = source.fontSizeDelta;
            fontStyleDelta = source.fontStyleDelta;
            Options.UseBackColor = source.Options.UseBackColor;
            Options.UseForeColor = source.Options.UseForeColor;
            Options.UseBorderColor = source.Options.UseBorderColor;
            Options.UseFont = source.Options.UseFont;
            Options.UseTextOptions = source.Options.UseTextOptions;
            TextOptions.Assign(source.TextOptions);
            OnChanged();
        }

        public void Reset()
        {
            backColor = Color.Empty;
            foreColor = Color.Empty;
            borderColor = Color.Empty;
            font = null;
            fontSizeDelta = 0;
            fontStyleDelta = FontStyle.Regular;
            OnChanged();
        }

        protected void OnChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }

    public class SerializableAppearanceObject : AppearanceObject
    {
    }

    public class AppearanceObjectEx : AppearanceObject
    {
    }
}
