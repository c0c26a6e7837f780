// Stands in for the DevExpress WinForms suite: text, button, spin, memo and time span editors (a hosted TextBox).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// A text editor: a bordered control hosting a text box (<see cref="MaskBox"/>). What the
    /// user types becomes the edit value as soon as it satisfies the mask; when the editor is
    /// left, the text shows the value again in its display format.
    /// </summary>
    public class TextEdit : BaseEdit
    {
        private readonly TextBoxMaskBox maskBox = new TextBoxMaskBox();
        private bool typing;

        public TextEdit()
        {
            BackColor = SystemColors.Window;
            Padding = new Padding(3, 3, 2, 2);
            if (UsesMaskBox)
            {
                maskBox.Mask = Properties.Mask;
                maskBox.Dock = DockStyle.Fill;
                maskBox.TextChanged += OnMaskBoxTextChanged;
                maskBox.Enter += (s, e) => UpdateMaskBoxDisplayText();
                maskBox.Leave += (s, e) => OnMaskBoxLeave();
                maskBox.KeyDown += OnMaskBoxKeyDown;
                HostInnerControl(maskBox);
            }
            ApplyProperties();
        }

        public new RepositoryItemTextEdit Properties => (RepositoryItemTextEdit)base.Properties;

        public TextBoxMaskBox MaskBox => UsesMaskBox ? maskBox : null;

        public int SelectionStart
        {
            get => maskBox.SelectionStart;
            set => maskBox.SelectionStart = value;
        }

        public int SelectionLength
        {
            get => maskBox.SelectionLength;
            set => maskBox.SelectionLength = value;
        }

        public string SelectedText
        {
            get => maskBox.SelectedText;
            set => maskBox.SelectedText = value;
        }

        public override bool IsEditorActive => UsesMaskBox ? maskBox.Focused : base.IsEditorActive;

        protected virtual bool UsesMaskBox => true;

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemTextEdit();
        }

        public override void SelectAll()
        {
            maskBox.SelectAll();
        }

        public void Select(int start, int length)
        {
            maskBox.Select(start, length);
        }

        public override Size CalcBestSize()
        {
            Size size = base.CalcBestSize();
            return new Size(size.Width + Padding.Horizontal, size.Height);
        }

        /// <summary>The value the text box holds: its text.</summary>
        protected virtual object MaskBoxGetEditValue(EventArgs e)
        {
            return maskBox.Text;
        }

        /// <summary>Called when the user changes the text: the text becomes the edit value if the mask allows it.</summary>
        protected virtual void OnMaskBox_ValueChanging(object sender, ChangingEventArgs e)
        {
            if (e.Cancel || !Properties.Mask.IsMatch(maskBox.Text))
            {
                return;
            }
            object value = ParseEditText(MaskBoxGetEditValue(EventArgs.Empty));
            if (value == NoValue)
            {
                return;
            }
            typing = true;
            try
            {
                if (!SetEditValue(value, true))
                {
                    e.Cancel = true;
                }
            }
            finally
            {
                typing = false;
            }
            if (e.Cancel)
            {
                UpdateMaskBoxDisplayText();
            }
        }

        /// <summary>Marks text that does not (yet) stand for a value.</summary>
        protected static readonly object NoValue = new object();

        /// <summary>Turns the text box's value into the edit value, or <see cref="NoValue"/>.</summary>
        protected virtual object ParseEditText(object value)
        {
            if (value is string text && text.Length == 0 && Properties.AllowNullInput == Utils.DefaultBoolean.True)
            {
                return null;
            }
            return value;
        }

        /// <summary>Writes the value's text into the text box (not while the user is typing).</summary>
        protected virtual void UpdateMaskBoxDisplayText()
        {
            if (!UsesMaskBox || typing)
            {
                return;
            }
            string text = IsEditorActive ? GetEditText() : DisplayText;
            if (maskBox.Text != text)
            {
                maskBox.EditText = text;
            }
        }

        protected virtual string GetEditText()
        {
            return Properties.GetEditText(EditValue);
        }

        protected override void UpdateDisplay()
        {
            UpdateMaskBoxDisplayText();
            base.UpdateDisplay();
        }

        protected override void OnPropertiesChanged()
        {
            ApplyProperties();
            base.OnPropertiesChanged();
        }

        /// <summary>Applies the repository settings to the hosted text box.</summary>
        protected virtual void ApplyProperties()
        {
            if (!UsesMaskBox || Properties == null)
            {
                return;
            }
            maskBox.Mask = Properties.Mask;
            // Properties.MaxLength 0 caps the text at 32767 characters in this stub, the default
            // limit of a WinForms TextBox; in DevExpress a MaxLength of 0 sets no limit at all.
            maskBox.MaxLength = Properties.MaxLength > 0 ? Properties.MaxLength : 32767;
            maskBox.PasswordChar = Properties.PasswordChar;
            maskBox.UseSystemPasswordChar = Properties.UseSystemPasswordChar;
            maskBox.ReadOnly = Properties.ReadOnly || IsTextReadOnly;
            maskBox.Visible = IsTextVisible;
            maskBox.Font = GetFont();
            maskBox.ForeColor = GetForeColor();
            maskBox.TextAlign = ToTextAlign(Properties.Appearance.TextOptions.HAlignment);
        }

        protected virtual bool IsTextReadOnly => false;

        protected virtual bool IsTextVisible => true;

        protected override void OnEnabledChanged(EventArgs e)
        {
            ApplyProperties();
            base.OnEnabledChanged(e);
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            ApplyProperties();
        }

        /// <summary>The text box and buttons are docked within the padding, inside the border.</summary>
        public override Rectangle DisplayRectangle
        {
            get
            {
                Rectangle client = ClientRectangle;
                return new Rectangle(client.X + Padding.Left, client.Y + Padding.Top, Math.Max(0, client.Width - Padding.Horizontal), Math.Max(0, client.Height - Padding.Vertical));
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // The border is a one-pixel line in fixed system colours, highlighted while focus is
            // inside. DevExpress paints the border from the editor's skin or look-and-feel
            // settings instead.
            ControlPaint.DrawBorder(e.Graphics, ClientRectangle, ContainsFocus ? SystemColors.Highlight : SystemColors.ControlDark, ButtonBorderStyle.Solid);
        }

        private void OnMaskBoxTextChanged(object sender, EventArgs e)
        {
            if (maskBox.IsUpdatingText)
            {
                return;
            }
            OnMaskBox_ValueChanging(maskBox, new ChangingEventArgs(EditValue, maskBox.Text));
        }

        private void OnMaskBoxLeave()
        {
            typing = false;
            UpdateMaskBoxDisplayText();
            Invalidate();
        }

        private void OnMaskBoxKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                typing = false;
                UpdateMaskBoxDisplayText();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                typing = false;
                UpdateMaskBoxDisplayText();
            }
        }

        private static HorizontalAlignment ToTextAlign(Utils.HorzAlignment alignment)
        {
            if ((alignment & Utils.HorzAlignment.Center) != 0)
            {
                return HorizontalAlignment.Center;
            }
            if ((alignment & Utils.HorzAlignment.Far) != 0)
            {
                return HorizontalAlignment.Right;
            }
            return HorizontalAlignment.Left;
        }
    }

    /// <summary>
    /// A text editor with buttons (<c>Properties.Buttons</c>) beside the text. A click on a
    /// button raises ButtonPressed and ButtonClick.
    /// </summary>
    public class ButtonEdit : TextEdit
    {
        private readonly List<Control> buttonControls = new List<Control>();
        private string buttonsSignature;

        public ButtonEdit()
        {
            UpdateButtons();
        }

        public event ButtonPressedEventHandler ButtonClick;

        public event ButtonPressedEventHandler ButtonPressed;

        public new RepositoryItemButtonEdit Properties => (RepositoryItemButtonEdit)base.Properties;

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemButtonEdit();
        }

        protected override bool IsTextReadOnly => Properties.TextEditStyle != TextEditStyles.Standard;

        protected override bool IsTextVisible => Properties.TextEditStyle != TextEditStyles.HideTextEditor;

        /// <summary>Raises ButtonPressed then ButtonClick for a button, on the editor and on its repository item.</summary>
        public void PerformClick(EditorButton button)
        {
            if (!Enabled || button == null || !button.Enabled)
            {
                return;
            }
            ButtonPressedEventArgs e = new ButtonPressedEventArgs(button);
            // This stub raises both events back to back from the button control's Click.
            // DevExpress raises ButtonPressed when the button is pressed down and ButtonClick only
            // once the click completes, so a handler that relies on the gap between them sees no
            // difference here.
            OnButtonPressed(e);
            OnButtonClick(e);
        }

        protected virtual void OnButtonPressed(ButtonPressedEventArgs e)
        {
            ButtonPressed?.Invoke(this, e);
            Properties.RaiseButtonPressed(this, e);
        }

        protected virtual void OnButtonClick(ButtonPressedEventArgs e)
        {
            ButtonClick?.Invoke(this, e);
            Properties.RaiseButtonClick(this, e);
        }

        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            UpdateButtons();
        }

        public override Size CalcBestSize()
        {
            Size size = base.CalcBestSize();
            return new Size(size.Width + buttonControls.Where(c => c.Visible).Sum(c => c.Width), size.Height);
        }

        /// <summary>The control shown for a button, or null when the editor shows it another way.</summary>
        protected virtual Control CreateButtonControl(EditorButton button)
        {
            // Each editor button becomes a separate WinForms Button child, docked beside the text
            // box, in this stub. DevExpress has no child controls for its buttons and paints them
            // itself inside the editor.
            Button control = new Button();
            control.FlatStyle = FlatStyle.Flat;
            control.FlatAppearance.BorderSize = 0;
            control.TabStop = false;
            control.Text = button.GetDisplayText();
            control.Width = button.Width > 0 ? button.Width : Math.Max(18, TextRenderer.MeasureText(control.Text, Font).Width + 8);
            control.Enabled = button.Enabled;
            // Only a Glyph button shows its image; the other kinds show their sign.
            control.Image = button.Kind == ButtonPredefines.Glyph ? button.ImageOptions.GetImage() : null;
            if (control.Image != null)
            {
                control.Text = string.Empty;
                control.Width = Math.Max(control.Width, control.Image.Width + 6);
            }
            // Mono's button draws no text in a bar as low as an editor's, so the sign is drawn here.
            string sign = control.Text;
            control.Text = string.Empty;
            control.Paint += (s, e) => TextRenderer.DrawText(e.Graphics, sign, control.Font, control.ClientRectangle, control.Enabled ? control.ForeColor : SystemColors.GrayText, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPadding);
            if (!string.IsNullOrEmpty(button.ToolTip))
            {
                new ToolTip().SetToolTip(control, button.ToolTip);
            }
            control.Click += (s, e) => PerformClick(button);
            return control;
        }

        /// <summary>Shows one control per visible button, rebuilt when the buttons change.</summary>
        protected void UpdateButtons()
        {
            if (Properties == null)
            {
                return;
            }
            // The signature covers only each button's identity, Visible, Enabled and Kind. A
            // change to a button's caption, width, image or tooltip alone leaves its old control
            // in place in this stub, unlike DevExpress, which shows such changes on the button.
            string signature = string.Join("|", Properties.Buttons.Select(b => b.GetHashCode() + ":" + b.Visible + ":" + b.Enabled + ":" + b.Kind));
            if (signature == buttonsSignature)
            {
                return;
            }
            buttonsSignature = signature;
            foreach (Control control in buttonControls)
            {
                Controls.Remove(control);
                control.Dispose();
            }
            buttonControls.Clear();
            foreach (EditorButton button in Properties.Buttons)
            {
                button.Changed -= OnButtonChanged;
                button.Changed += OnButtonChanged;
                if (!button.Visible)
                {
                    continue;
                }
                Control control = CreateButtonControl(button);
                if (control == null)
                {
                    continue;
                }
                control.Dock = button.IsLeft ? DockStyle.Left : DockStyle.Right;
                buttonControls.Add(control);
                Controls.Add(control);
            }
        }

        private void OnButtonChanged(object sender, EventArgs e)
        {
            UpdateButtons();
        }
    }

    /// <summary>
    /// A numeric editor (like NumericUpDown): the value is a decimal kept within
    /// MinValue..MaxValue (when they are not both zero); the spin buttons, the arrow keys and the
    /// mouse wheel change it by Increment.
    /// </summary>
    public class SpinEdit : ButtonEdit
    {
        public SpinEdit()
        {
            base.EditValue = 0m;
            MouseWheel += (s, e) => OnSpinWheel(e.Delta);
            if (MaskBox != null)
            {
                MaskBox.MouseWheel += (s, e) => OnSpinWheel(e.Delta);
            }
        }

        public new RepositoryItemSpinEdit Properties => (RepositoryItemSpinEdit)base.Properties;

        public virtual decimal Value
        {
            get => ToDecimal(EditValue);
            set => EditValue = value;
        }

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemSpinEdit();
        }

        /// <summary>Changes the value by one increment up or down, as the user does.</summary>
        public void Spin(bool up)
        {
            decimal value = Properties.CheckValue(Value + (up ? Properties.Increment : -Properties.Increment));
            SetEditValue(value, true);
        }

        protected override object ConvertEditValue(object value)
        {
            if (value == null || value is DBNull)
            {
                return Properties.AllowNullInput == Utils.DefaultBoolean.True ? null : (object)0m;
            }
            return ToDecimal(value);
        }

        protected override object ParseEditText(object value)
        {
            if (value is string text)
            {
                if (TryParseNumber(text, out decimal number))
                {
                    return Properties.CheckValue(number);
                }
                return NoValue;
            }
            if (value is decimal || value is IConvertible)
            {
                try
                {
                    return Properties.CheckValue(Convert.ToDecimal(value, CultureInfo.CurrentCulture));
                }
                catch (Exception)
                {
                    return NoValue;
                }
            }
            return value;
        }

        protected override string GetEditText()
        {
            decimal value = Value;
            return Properties.IsFloatValue ? value.ToString(CultureInfo.CurrentCulture) : decimal.Truncate(value).ToString(CultureInfo.CurrentCulture);
        }

        protected override Control CreateButtonControl(EditorButton button)
        {
            if (button.Kind != ButtonPredefines.Combo && button.Kind != ButtonPredefines.SpinUp && button.Kind != ButtonPredefines.SpinDown)
            {
                return base.CreateButtonControl(button);
            }
            TableLayoutPanel panel = new TableLayoutPanel();
            panel.Width = 16;
            panel.ColumnCount = 1;
            panel.RowCount = 2;
            panel.Margin = Padding.Empty;
            panel.RowStyles.Add(new RowStyle(SizeType.Percent, 50f));
            panel.RowStyles.Add(new RowStyle(SizeType.Percent, 50f));
            panel.Controls.Add(CreateSpinButton("▲", true), 0, 0);
            panel.Controls.Add(CreateSpinButton("▼", false), 0, 1);
            return panel;
        }

        private Control CreateSpinButton(string text, bool up)
        {
            Button button = new Button();
            button.Text = text;
            button.Font = new Font(FontFamily.GenericSansSerif, 5f);
            button.FlatStyle = FlatStyle.Flat;
            button.FlatAppearance.BorderSize = 0;
            button.Dock = DockStyle.Fill;
            button.Margin = Padding.Empty;
            button.Padding = Padding.Empty;
            button.TabStop = false;
            // One click spins by exactly one Increment in this stub. DevExpress keeps spinning,
            // step after step, while a spin button is held down.
            button.Click += (s, e) =>
            {
                if (!Properties.ReadOnly)
                {
                    Spin(up);
                }
            };
            return button;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Handled || Properties.ReadOnly)
            {
                return;
            }
            if (e.KeyCode == Keys.Up)
            {
                Spin(true);
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Down)
            {
                Spin(false);
                e.Handled = true;
            }
        }

        private void OnSpinWheel(int delta)
        {
            if (Properties.AllowMouseWheel && ContainsFocus && !Properties.ReadOnly && delta != 0)
            {
                Spin(delta > 0);
            }
        }

        private bool TryParseNumber(string text, out decimal number)
        {
            // The mask may add a unit or group separators ("#,##0 Гц"); only the number is read.
            string digits = new string((text ?? string.Empty).Where(c => char.IsDigit(c) || c == '-' || c == '+' || c == '.' || c == ',').ToArray());
            NumberFormatInfo format = CultureInfo.CurrentCulture.NumberFormat;
            if (decimal.TryParse(digits, NumberStyles.Number, CultureInfo.CurrentCulture, out number))
            {
                return true;
            }
            if (decimal.TryParse(digits.Replace(',', '.'), NumberStyles.Number, CultureInfo.InvariantCulture, out number))
            {
                return true;
            }
            number = 0m;
            return false;
        }

        private static decimal ToDecimal(object value)
        {
            if (value == null || value is DBNull)
            {
                return 0m;
            }
            if (value is decimal number)
            {
                return number;
            }
            if (value is string text)
            {
                return decimal.TryParse(text, NumberStyles.Number, CultureInfo.CurrentCulture, out number) ? number : 0m;
            }
            try
            {
                return Convert.ToDecimal(value, CultureInfo.CurrentCulture);
            }
            catch (Exception)
            {
                return 0m;
            }
        }
    }

    /// <summary>A multi-line text editor.</summary>
    public class MemoEdit : TextEdit
    {
        public MemoEdit()
        {
            MaskBox.Multiline = true;
            MaskBox.AcceptsReturn = true;
            MaskBox.ScrollBars = ScrollBars.Vertical;
        }

        public new RepositoryItemMemoEdit Properties => (RepositoryItemMemoEdit)base.Properties;

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemMemoEdit();
        }

        protected override void ApplyProperties()
        {
            base.ApplyProperties();
            if (MaskBox != null && Properties != null)
            {
                MaskBox.ScrollBars = Properties.ScrollBars;
                MaskBox.WordWrap = Properties.WordWrap;
            }
        }
    }

    /// <summary>An editor of a time span typed as [d.]hh:mm:ss, kept within MinValue..MaxValue.</summary>
    public class TimeSpanEdit : ButtonEdit
    {
        public TimeSpanEdit()
        {
            base.EditValue = TimeSpan.Zero;
        }

        public new RepositoryItemTimeSpanEdit Properties => (RepositoryItemTimeSpanEdit)base.Properties;

        public TimeSpan TimeSpan
        {
            get => EditValue is TimeSpan span ? span : TimeSpan.Zero;
            set => EditValue = value;
        }

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemTimeSpanEdit();
        }

        protected override object ConvertEditValue(object value)
        {
            if (value is TimeSpan span)
            {
                return span;
            }
            if (value is string text && TimeSpan.TryParse(text, CultureInfo.InvariantCulture, out span))
            {
                return span;
            }
            return TimeSpan.Zero;
        }

        protected override object ParseEditText(object value)
        {
            if (value is string text && TimeSpan.TryParse(text, CultureInfo.InvariantCulture, out TimeSpan span))
            {
                return Properties.CheckValue(span);
            }
            return NoValue;
        }

        protected override string GetEditText()
        {
            return Properties.GetDisplayText(EditValue);
        }

        protected override Control CreateButtonControl(EditorButton button)
        {
            // The drop-down of the time span is not shown; the value is typed.
            return button.Kind == ButtonPredefines.Combo ? null : base.CreateButtonControl(button);
        }
    }
}
