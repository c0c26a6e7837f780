// Stands in for the DevExpress WinForms suite: input masks and the text box editors type into.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType
    {
        None,
        DateTime,
        DateTimeAdvancingCaret,
        Numeric,
        RegEx,
        Regular,
        Simple,
        Custom,
        TimeSpan,
        DateOnly,
        TimeOnly
    }

    /// <summary>
    /// The mask of an editor: which text is accepted (a regular expression for RegEx and
    /// Regular masks) and, for numeric masks, the format the value is shown in.
    /// </summary>
    public class MaskProperties
    {
        public event EventHandler Changed;

        private MaskType maskType;
        private string editMask = string.Empty;

        public MaskType MaskType
        {
            get => maskType;
            set { maskType = value; Changed?.Invoke(this, EventArgs.Empty); }
        }

        public string EditMask
        {
            get => editMask;
            set { editMask = value ?? string.Empty; Changed?.Invoke(this, EventArgs.Empty); }
        }

        public bool UseMaskAsDisplayFormat { get; set; }

        public bool BeepOnError { get; set; }

        public char PlaceHolder { get; set; } = '_';

        public bool AutoComplete { get; set; }

        public CultureInfo Culture { get; set; } = CultureInfo.CurrentCulture;

        public bool IsRegularExpression => (maskType == MaskType.RegEx || maskType == MaskType.Regular) && editMask.Length > 0;

        public bool IsNumeric => maskType == MaskType.Numeric && editMask.Length > 0;

        /// <summary>
        /// Whether the whole text matches the mask (always, for masks that are not expressions). An
        /// empty text matches too: the suite ignores a blank mask by default (IgnoreMaskBlank).
        /// </summary>
        public bool IsMatch(string text)
        {
            if (!IsRegularExpression || string.IsNullOrEmpty(text))
            {
                return true;
            }
            try
            {
                return Regex.IsMatch(text ?? string.Empty, "^(?:" + editMask + ")$", RegexOptions.CultureInvariant | RegexOptions.IgnoreCase);
            }
            catch (ArgumentException)
            {
                return true;
            }
        }

        /// <summary>The number formatted by a numeric mask, or null when there is none.</summary>
        public string FormatNumber(object value)
        {
            if (!IsNumeric || !(value is IFormattable formattable))
            {
                return null;
            }
            try
            {
                // A standard format followed by units ("f1 л") formats the number and keeps the units.
                Match standard = Regex.Match(editMask, @"^([A-Za-z]\d*)(\s.*)$");
                if (standard.Success)
                {
                    return formattable.ToString(standard.Groups[1].Value, Culture) + standard.Groups[2].Value;
                }
                return formattable.ToString(editMask, Culture);
            }
            catch (FormatException)
            {
                return null;
            }
        }

        public void Assign(MaskProperties source)
        {
            maskType = source.maskType;
            editMask = source.editMask;
            UseMaskAsDisplayFormat = source.UseMaskAsDisplayFormat;
            BeepOnError = source.BeepOnError;
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>The newer form of mask settings: named values, which update the mask properties.</summary>
    public class MaskSettings
    {
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();
        private readonly MaskProperties mask;

        public MaskSettings(MaskProperties mask)
        {
            this.mask = mask;
        }

        public Type MaskManagerType { get; private set; }

        public object this[string name] => values.TryGetValue(name, out object value) ? value : null;

        public void Set(string name, string value)
        {
            values[name] = value;
            if (name == "mask")
            {
                mask.EditMask = value;
                if (mask.MaskType == MaskType.None)
                {
                    mask.MaskType = MaskType.Numeric;
                }
            }
        }

        public void Set(string name, Type value)
        {
            values[name] = value;
            if (name == "MaskManagerType")
            {
                MaskManagerType = value;
                if (value == typeof(Data.Mask.RegExpMaskManager))
                {
                    mask.MaskType = MaskType.RegEx;
                }
                else if (value == typeof(Data.Mask.RegularMaskManager))
                {
                    mask.MaskType = MaskType.Regular;
                }
                else if (value == typeof(Data.Mask.NumericMaskManager))
                {
                    mask.MaskType = MaskType.Numeric;
                }
            }
        }

        public void Set(string name, bool value)
        {
            values[name] = value;
        }

        public void Set(string name, char value)
        {
            values[name] = value;
            if (name == "placeholder")
            {
                mask.PlaceHolder = value;
            }
        }
    }

    /// <summary>The text box inside a text editor.</summary>
    public class MaskBox : TextBox
    {
        private int updating;

        /// <summary>True while the editor itself writes the text (not the user).</summary>
        public bool IsUpdatingText => updating > 0;

        /// <summary>Sets the text without it counting as the user's input.</summary>
        public string EditText
        {
            get => Text;
            set
            {
                updating++;
                try
                {
                    Text = value ?? string.Empty;
                }
                finally
                {
                    updating--;
                }
            }
        }

        public MaskProperties Mask { get; internal set; }
    }

    public class TextBoxMaskBox : MaskBox
    {
        public TextBoxMaskBox()
        {
            BorderStyle = BorderStyle.None;
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            Invalidate();
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            Invalidate();
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            // The editor's NullValuePrompt is shown in grey over an empty box without focus.
            const int WM_PAINT = 0x000F;
            if (m.Msg == WM_PAINT && TextLength == 0 && !Focused && Parent is TextEdit edit && !string.IsNullOrEmpty(edit.Properties.NullValuePrompt))
            {
                using (Graphics graphics = CreateGraphics())
                {
                    TextRenderer.DrawText(graphics, edit.Properties.NullValuePrompt, Font, ClientRectangle, SystemColors.GrayText, TextFormatFlags.Left | TextFormatFlags.NoPadding | TextFormatFlags.EndEllipsis);
                }
            }
        }
    }
}
