// Stands in for the DevExpress WinForms suite: repository items (the settings of an editor).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>
    /// The settings and events of an editor. Each editor owns one (its <c>Properties</c>); a
    /// grid or bar item keeps one and creates editors from it with <see cref="CreateEditor"/>,
    /// which share it. The editor raises the item's events along with its own, with itself as
    /// the sender, and re-reads the settings whenever <see cref="Changed"/> is raised.
    /// </summary>
    public class RepositoryItem : Component, ISupportInitialize
    {
        private int initCount;

        public RepositoryItem()
        {
            Appearance = new AppearanceObject();
            AppearanceDisabled = new AppearanceObject();
            AppearanceFocused = new AppearanceObject();
            AppearanceReadOnly = new AppearanceObject();
            DisplayFormat = new FormatInfo();
            EditFormat = new FormatInfo();
            Appearance.Changed += (s, e) => OnPropertiesChanged();
        }

        /// <summary>Raised when a setting changes, so the editors using the item update.</summary>
        public event EventHandler PropertiesChanged;

        public event EventHandler EditValueChanged;

        public event ChangingEventHandler EditValueChanging;

        public event CustomDisplayTextEventHandler CustomDisplayText;

        public event ConvertEditValueEventHandler ParseEditValue;

        public event ConvertEditValueEventHandler FormatEditValue;

        public event EventHandler Click;

        public event EventHandler Enter;

        public event EventHandler Leave;

        public event KeyEventHandler KeyDown;

        public string Name { get; set; }

        public virtual string EditorTypeName => "BaseEdit";

        /// <summary>The editor that owns the item (null for an item kept by a grid or bar).</summary>
        public BaseEdit OwnerEdit { get; internal set; }

        public AppearanceObject Appearance { get; }

        public AppearanceObject AppearanceDisabled { get; }

        public AppearanceObject AppearanceFocused { get; }

        public AppearanceObject AppearanceReadOnly { get; }

        public FormatInfo DisplayFormat { get; }

        public FormatInfo EditFormat { get; }

        public bool AllowFocused { get; set; } = true;

        public BorderStyles BorderStyle { get; set; }

        public object Tag { get; set; }

        private bool readOnly;

        public bool ReadOnly
        {
            get => readOnly;
            set { readOnly = value; OnPropertiesChanged(); }
        }

        private EditValueChangedFiringMode editValueChangedFiringMode;

        public EditValueChangedFiringMode EditValueChangedFiringMode
        {
            get => editValueChangedFiringMode;
            set { editValueChangedFiringMode = value; }
        }

        /// <summary>Creates an editor of this item's kind that uses this item as its settings.</summary>
        public BaseEdit CreateEditor()
        {
            BaseEdit editor = CreateEditorCore();
            editor.AttachProperties(this);
            return editor;
        }

        protected virtual BaseEdit CreateEditorCore()
        {
            return new TextEdit();
        }

        /// <summary>The text shown for a value: the display format applied, then CustomDisplayText.</summary>
        public virtual string GetDisplayText(object editValue)
        {
            return RaiseCustomDisplayText(OwnerEdit, editValue, FormatValue(editValue));
        }

        public string GetDisplayText(FormatInfo format, object editValue)
        {
            return RaiseCustomDisplayText(OwnerEdit, editValue, format.GetDisplayText(editValue));
        }

        protected virtual string FormatValue(object editValue)
        {
            if (editValue == null || editValue is DBNull)
            {
                return string.Empty;
            }
            return DisplayFormat.GetDisplayText(editValue);
        }

        /// <summary>
        /// Only some settings are copied here: the name, the main appearance, ReadOnly, the firing
        /// mode and the type and string of both formats. DevExpress's Assign also copies the item's
        /// other settings, such as AppearanceDisabled, AppearanceFocused, AppearanceReadOnly,
        /// BorderStyle and AllowFocused; in this stub those keep the values they already had.
        /// </summary>
        public virtual void Assign(RepositoryItem item)
        {
            Name = item.Name;
            Appearance.Assign(item.Appearance);
            readOnly = item.readOnly;
            editValueChangedFiringMode = item.editValueChangedFiringMode;
            DisplayFormat.FormatType = item.DisplayFormat.FormatType;
            DisplayFormat.FormatString = item.DisplayFormat.FormatString;
            EditFormat.FormatType = item.EditFormat.FormatType;
            EditFormat.FormatString = item.EditFormat.FormatString;
            OnPropertiesChanged();
        }

        public void BeginInit()
        {
            initCount++;
        }

        public void EndInit()
        {
            if (initCount > 0)
            {
                initCount--;
            }
            OnPropertiesChanged();
        }

        public void BeginUpdate()
        {
            BeginInit();
        }

        public void EndUpdate()
        {
            EndInit();
        }

        protected internal void OnPropertiesChanged()
        {
            if (initCount == 0)
            {
                PropertiesChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        protected internal void RaiseEditValueChanged(object sender, EventArgs e)
        {
            EditValueChanged?.Invoke(sender, e);
        }

        protected internal void RaiseEditValueChanging(object sender, ChangingEventArgs e)
        {
            EditValueChanging?.Invoke(sender, e);
        }

        protected internal string RaiseCustomDisplayText(object sender, object value, string displayText)
        {
            if (CustomDisplayText == null)
            {
                return displayText;
            }
            CustomDisplayTextEventArgs e = new CustomDisplayTextEventArgs(value, displayText);
            CustomDisplayText(sender ?? this, e);
            return e.DisplayText;
        }

        /// <summary>Raises ParseEditValue; returns the converted value, or the value itself when no handler converted it.</summary>
        protected internal object RaiseParseEditValue(object sender, object value)
        {
            if (ParseEditValue == null)
            {
                return value;
            }
            ConvertEditValueEventArgs e = new ConvertEditValueEventArgs(value);
            ParseEditValue(sender ?? this, e);
            // The handler's value is kept whatever the handler did, because no Handled flag is
            // read; RaiseFormatEditValue below works the same way. In DevExpress, a ParseEditValue
            // or FormatEditValue handler's value is used only when the handler sets Handled to
            // true, and otherwise the editor converts the value itself.
            return e.Value;
        }

        protected internal object RaiseFormatEditValue(object sender, object value)
        {
            if (FormatEditValue == null)
            {
                return value;
            }
            ConvertEditValueEventArgs e = new ConvertEditValueEventArgs(value);
            FormatEditValue(sender ?? this, e);
            return e.Value;
        }

        protected internal void RaiseClick(object sender, EventArgs e)
        {
            Click?.Invoke(sender, e);
        }

        protected internal void RaiseEnter(object sender, EventArgs e)
        {
            Enter?.Invoke(sender, e);
        }

        protected internal void RaiseLeave(object sender, EventArgs e)
        {
            Leave?.Invoke(sender, e);
        }

        protected internal void RaiseKeyDown(object sender, KeyEventArgs e)
        {
            KeyDown?.Invoke(sender, e);
        }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        private int maxLength;
        private char passwordChar;
        private bool useSystemPasswordChar;
        private string nullValuePrompt;
        private string nullText = string.Empty;

        public RepositoryItemTextEdit()
        {
            Mask = new MaskProperties();
            MaskSettings = new MaskSettings(Mask);
            Mask.Changed += (s, e) => OnPropertiesChanged();
        }

        public override string EditorTypeName => "TextEdit";

        public MaskProperties Mask { get; }

        public MaskSettings MaskSettings { get; }

        public DefaultBoolean AllowNullInput { get; set; }

        public HorzAlignment HAlignment { get; set; }

        public int MaxLength
        {
            get => maxLength;
            set { maxLength = value; OnPropertiesChanged(); }
        }

        public char PasswordChar
        {
            get => passwordChar;
            set { passwordChar = value; OnPropertiesChanged(); }
        }

        public bool UseSystemPasswordChar
        {
            get => useSystemPasswordChar;
            set { useSystemPasswordChar = value; OnPropertiesChanged(); }
        }

        public string NullValuePrompt
        {
            get => nullValuePrompt;
            set { nullValuePrompt = value; OnPropertiesChanged(); }
        }

        public string NullText
        {
            get => nullText;
            set { nullText = value ?? string.Empty; OnPropertiesChanged(); }
        }

        /// <summary>For a numeric mask used as display format the value is shown in the mask's format.</summary>
        public bool UseMaskAsDisplayFormat
        {
            get => Mask.UseMaskAsDisplayFormat;
            set => Mask.UseMaskAsDisplayFormat = value;
        }

        public bool BeepOnError
        {
            get => Mask.BeepOnError;
            set => Mask.BeepOnError = value;
        }

        public string EditMask
        {
            get => Mask.EditMask;
            set => Mask.EditMask = value;
        }

        protected override BaseEdit CreateEditorCore()
        {
            return new TextEdit();
        }

        protected override string FormatValue(object editValue)
        {
            if (editValue == null || editValue is DBNull)
            {
                return nullText;
            }
            if (Mask.UseMaskAsDisplayFormat)
            {
                string masked = Mask.FormatNumber(editValue);
                if (masked != null)
                {
                    return masked;
                }
            }
            return base.FormatValue(editValue);
        }

        /// <summary>The text of the value while it is being edited.</summary>
        public virtual string GetEditText(object editValue)
        {
            if (editValue == null || editValue is DBNull)
            {
                return string.Empty;
            }
            string masked = Mask.FormatNumber(editValue);
            if (masked != null)
            {
                return masked;
            }
            return EditFormat.GetDisplayText(editValue);
        }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            if (item is RepositoryItemTextEdit source)
            {
                Mask.Assign(source.Mask);
                maxLength = source.maxLength;
                passwordChar = source.passwordChar;
                useSystemPasswordChar = source.useSystemPasswordChar;
                nullValuePrompt = source.nullValuePrompt;
                nullText = source.nullText;
                AllowNullInput = source.AllowNullInput;
            }
        }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        private TextEditStyles textEditStyle;

        public RepositoryItemButtonEdit()
        {
            Buttons = new EditorButtonCollection();
            Buttons.CollectionChanged += (s, e) => OnPropertiesChanged();
            Buttons.Add(new EditorButton(DefaultButtonKind) { IsAutoCreated = true });
        }

        public event ButtonPressedEventHandler ButtonClick;

        public event ButtonPressedEventHandler ButtonPressed;

        public override string EditorTypeName => "ButtonEdit";

        public EditorButtonCollection Buttons { get; }

        public TextEditStyles TextEditStyle
        {
            get => textEditStyle;
            set { textEditStyle = value; OnPropertiesChanged(); }
        }

        protected virtual ButtonPredefines DefaultButtonKind => ButtonPredefines.Ellipsis;

        protected override BaseEdit CreateEditorCore()
        {
            return new ButtonEdit();
        }

        protected internal void RaiseButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            ButtonPressed?.Invoke(sender, e);
        }

        protected internal void RaiseButtonClick(object sender, ButtonPressedEventArgs e)
        {
            ButtonClick?.Invoke(sender, e);
        }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            if (item is RepositoryItemButtonEdit source)
            {
                textEditStyle = source.textEditStyle;
                Buttons.Assign(source.Buttons);
            }
        }
    }

    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        private decimal minValue;
        private decimal maxValue;
        private decimal increment = 1m;
        private bool isFloatValue = true;

        public RepositoryItemSpinEdit()
        {
        }

        public override string EditorTypeName => "SpinEdit";

        protected override ButtonPredefines DefaultButtonKind => ButtonPredefines.Combo;

        public decimal MinValue
        {
            get => minValue;
            set { minValue = value; OnPropertiesChanged(); }
        }

        public decimal MaxValue
        {
            get => maxValue;
            set { maxValue = value; OnPropertiesChanged(); }
        }

        public decimal Increment
        {
            get => increment;
            set { increment = value; OnPropertiesChanged(); }
        }

        public bool IsFloatValue
        {
            get => isFloatValue;
            set { isFloatValue = value; OnPropertiesChanged(); }
        }

        public bool AllowMouseWheel { get; set; } = true;

        /// <summary>Whether a range is set (both limits zero means none).</summary>
        public bool HasRange => minValue != 0m || maxValue != 0m;

        /// <summary>The value kept within the range and made whole when float values are off.</summary>
        public decimal CheckValue(decimal value)
        {
            if (!isFloatValue)
            {
                value = Math.Round(value, 0, MidpointRounding.AwayFromZero);
            }
            if (HasRange && minValue <= maxValue)
            {
                if (value < minValue)
                {
                    value = minValue;
                }
                else if (value > maxValue)
                {
                    value = maxValue;
                }
            }
            return value;
        }

        protected override BaseEdit CreateEditorCore()
        {
            return new SpinEdit();
        }

        protected override string FormatValue(object editValue)
        {
            if (editValue == null || editValue is DBNull)
            {
                return NullText;
            }
            string masked = Mask.UseMaskAsDisplayFormat || DisplayFormat.FormatType == FormatType.None ? Mask.FormatNumber(editValue) : null;
            if (masked != null)
            {
                return masked;
            }
            return DisplayFormat.GetDisplayText(editValue);
        }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            if (item is RepositoryItemSpinEdit source)
            {
                minValue = source.minValue;
                maxValue = source.maxValue;
                increment = source.increment;
                isFloatValue = source.isFloatValue;
            }
        }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        private string caption = string.Empty;

        public override string EditorTypeName => "CheckEdit";

        public string Caption
        {
            get => caption;
            set { caption = value ?? string.Empty; OnPropertiesChanged(); }
        }

        public object ValueChecked { get; set; } = true;

        public object ValueUnchecked { get; set; } = false;

        protected override BaseEdit CreateEditorCore()
        {
            return new CheckEdit();
        }

        protected override string FormatValue(object editValue)
        {
            return Equals(editValue, ValueChecked) ? "✓" : string.Empty;
        }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            if (item is RepositoryItemCheckEdit source)
            {
                caption = source.caption;
                ValueChecked = source.ValueChecked;
                ValueUnchecked = source.ValueUnchecked;
            }
        }
    }

    /// <summary>Common settings of editors with a drop-down.</summary>
    public class RepositoryItemPopupBase : RepositoryItemButtonEdit
    {
        private int dropDownRows = 7;

        public event CancelEventHandler QueryPopUp;

        public event EventHandler BeforePopup;

        public event EventHandler Popup;

        public event EventHandler Closed;

        public override string EditorTypeName => "PopupBaseEdit";

        protected override ButtonPredefines DefaultButtonKind => ButtonPredefines.Combo;

        public int DropDownRows
        {
            get => dropDownRows;
            set { dropDownRows = value; OnPropertiesChanged(); }
        }

        public Size PopupFormMinSize { get; set; }

        public bool ShowDropDown { get; set; } = true;

        public bool AllowMouseWheel { get; set; } = true;

        protected internal bool RaiseQueryPopUp(object sender)
        {
            CancelEventArgs e = new CancelEventArgs();
            QueryPopUp?.Invoke(sender, e);
            if (e.Cancel)
            {
                return false;
            }
            BeforePopup?.Invoke(sender, EventArgs.Empty);
            // In this stub, Popup is raised straight after BeforePopup and no window opens. In
            // DevExpress, Popup comes only after the popup window has actually been shown.
            Popup?.Invoke(sender, EventArgs.Empty);
            return true;
        }

        protected internal void RaiseClosed(object sender)
        {
            Closed?.Invoke(sender, EventArgs.Empty);
        }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            if (item is RepositoryItemPopupBase source)
            {
                dropDownRows = source.dropDownRows;
            }
        }
    }

    public enum PopupWidthMode
    {
        Default,
        ContentWidth,
        UseEditorWidth
    }

    /// <summary>
    /// A lookup: the list is <see cref="DataSource"/>; each row shows its
    /// <see cref="DisplayMember"/> and stands for its <see cref="ValueMember"/> (the edit value).
    /// </summary>
    public class RepositoryItemLookUpEdit : RepositoryItemPopupBase
    {
        private object dataSource;
        private string displayMember = string.Empty;
        private string valueMember = string.Empty;

        public RepositoryItemLookUpEdit()
        {
            Columns = new LookUpColumnInfoCollection();
        }

        public override string EditorTypeName => "LookUpEdit";

        public object DataSource
        {
            get => dataSource;
            set { dataSource = value; OnPropertiesChanged(); }
        }

        public string DisplayMember
        {
            get => displayMember;
            set { displayMember = value ?? string.Empty; OnPropertiesChanged(); }
        }

        public string ValueMember
        {
            get => valueMember;
            set { valueMember = value ?? string.Empty; OnPropertiesChanged(); }
        }

        public LookUpColumnInfoCollection Columns { get; }

        public bool ShowHeader { get; set; } = true;

        public bool ShowFooter { get; set; } = true;

        public PopupWidthMode PopupWidthMode { get; set; }

        /// <summary>The rows of the data source.</summary>
        public IList<object> GetRows()
        {
            List<object> rows = new List<object>();
            if (dataSource is IListSource listSource)
            {
                foreach (object row in listSource.GetList())
                {
                    rows.Add(row);
                }
            }
            else if (dataSource is IEnumerable enumerable && !(dataSource is string))
            {
                foreach (object row in enumerable)
                {
                    rows.Add(row);
                }
            }
            return rows;
        }

        public object GetRowValue(object row)
        {
            return GetMember(row, valueMember);
        }

        public string GetRowDisplayText(object row)
        {
            object value = GetMember(row, displayMember);
            return value?.ToString() ?? string.Empty;
        }

        /// <summary>The row whose value member equals the value, or null.</summary>
        public object GetRowByKeyValue(object value)
        {
            foreach (object row in GetRows())
            {
                if (ValuesEqual(GetRowValue(row), value))
                {
                    return row;
                }
            }
            return null;
        }

        public int GetIndexByKeyValue(object value)
        {
            IList<object> rows = GetRows();
            for (int i = 0; i < rows.Count; i++)
            {
                if (ValuesEqual(GetRowValue(rows[i]), value))
                {
                    return i;
                }
            }
            return -1;
        }

        protected override BaseEdit CreateEditorCore()
        {
            return new LookUpEdit();
        }

        protected override string FormatValue(object editValue)
        {
            object row = GetRowByKeyValue(editValue);
            if (row == null)
            {
                return editValue == null ? NullText : string.Empty;
            }
            return GetRowDisplayText(row);
        }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            if (item is RepositoryItemLookUpEdit source)
            {
                dataSource = source.dataSource;
                displayMember = source.displayMember;
                valueMember = source.valueMember;
            }
        }

        internal static bool ValuesEqual(object a, object b)
        {
            if (Equals(a, b))
            {
                return true;
            }
            if (a == null || b == null)
            {
                return false;
            }
            if (a is Enum || b is Enum)
            {
                try
                {
                    return Convert.ToInt64(a) == Convert.ToInt64(b);
                }
                catch (Exception)
                {
                    return false;
                }
            }
            if (a is IConvertible && b is IConvertible && !(a is string) && !(b is string))
            {
                try
                {
                    return Convert.ToDecimal(a) == Convert.ToDecimal(b);
                }
                catch (Exception)
                {
                    return false;
                }
            }
            return false;
        }

        private static object GetMember(object row, string member)
        {
            if (row == null || string.IsNullOrEmpty(member))
            {
                return row;
            }
            if (row is System.Data.DataRowView view)
            {
                return view.Row.Table.Columns.Contains(member) ? view[member] : null;
            }
            PropertyInfo property = row.GetType().GetProperty(member, BindingFlags.Public | BindingFlags.Instance);
            if (property != null)
            {
                return property.GetValue(row);
            }
            FieldInfo field = row.GetType().GetField(member, BindingFlags.Public | BindingFlags.Instance);
            return field?.GetValue(row);
        }
    }

    public class RepositoryItemComboBox : RepositoryItemPopupBase
    {
        public RepositoryItemComboBox()
        {
            Items = new ComboBoxItemCollection();
            Items.CollectionChanged += (s, e) => OnPropertiesChanged();
        }

        public event CustomItemDisplayTextEventHandler CustomItemDisplayText;

        public override string EditorTypeName => "ComboBoxEdit";

        public ComboBoxItemCollection Items { get; }

        public bool AutoComplete { get; set; } = true;

        public string GetItemDisplayText(int index, object item)
        {
            string text = item?.ToString() ?? string.Empty;
            if (CustomItemDisplayText == null)
            {
                return text;
            }
            CustomItemDisplayTextEventArgs e = new CustomItemDisplayTextEventArgs(index, item, text);
            CustomItemDisplayText(OwnerEdit ?? (object)this, e);
            return e.DisplayText;
        }

        protected override BaseEdit CreateEditorCore()
        {
            return new ComboBoxEdit();
        }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            if (item is RepositoryItemComboBox source)
            {
                Items.Clear();
                foreach (object value in source.Items)
                {
                    Items.Add(value);
                }
            }
        }
    }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
        public override string EditorTypeName => "MemoEdit";

        public ScrollBars ScrollBars { get; set; } = ScrollBars.Vertical;

        public bool WordWrap { get; set; } = true;

        protected override BaseEdit CreateEditorCore()
        {
            return new MemoEdit();
        }
    }

    public class RepositoryItemTimeSpanEdit : RepositoryItemButtonEdit
    {
        private TimeSpan minValue = TimeSpan.Zero;
        private TimeSpan maxValue = TimeSpan.Zero;

        public override string EditorTypeName => "TimeSpanEdit";

        protected override ButtonPredefines DefaultButtonKind => ButtonPredefines.Combo;

        public TimeSpan MinValue
        {
            get => minValue;
            set { minValue = value; OnPropertiesChanged(); }
        }

        public TimeSpan MaxValue
        {
            get => maxValue;
            set { maxValue = value; OnPropertiesChanged(); }
        }

        public TimeSpan CheckValue(TimeSpan value)
        {
            if (minValue != TimeSpan.Zero || maxValue != TimeSpan.Zero)
            {
                if (value < minValue)
                {
                    value = minValue;
                }
                else if (maxValue > minValue && value > maxValue)
                {
                    value = maxValue;
                }
            }
            return value;
        }

        protected override BaseEdit CreateEditorCore()
        {
            return new TimeSpanEdit();
        }

        protected override string FormatValue(object editValue)
        {
            if (editValue is TimeSpan span)
            {
                return span.ToString(span.Days > 0 ? @"d\.hh\:mm\:ss" : @"hh\:mm\:ss");
            }
            return base.FormatValue(editValue);
        }
    }

    public class RepositoryItemTrackBar : RepositoryItem
    {
        private int minimum;
        private int maximum = 10;
        private int tickFrequency = 1;
        private Orientation orientation = Orientation.Horizontal;
        private TickStyle tickStyle = TickStyle.BottomRight;

        public RepositoryItemTrackBar()
        {
            LabelAppearance = new AppearanceObject();
        }

        public override string EditorTypeName => "TrackBarControl";

        public int Minimum
        {
            get => minimum;
            set { minimum = value; OnPropertiesChanged(); }
        }

        public int Maximum
        {
            get => maximum;
            set { maximum = value; OnPropertiesChanged(); }
        }

        public int TickFrequency
        {
            get => tickFrequency;
            set { tickFrequency = value; OnPropertiesChanged(); }
        }

        public Orientation Orientation
        {
            get => orientation;
            set { orientation = value; OnPropertiesChanged(); }
        }

        public TickStyle TickStyle
        {
            get => tickStyle;
            set { tickStyle = value; OnPropertiesChanged(); }
        }

        public int SmallChange { get; set; } = 1;

        public int LargeChange { get; set; } = 5;

        public bool AutoSize { get; set; } = true;

        public AppearanceObject LabelAppearance { get; }

        protected override BaseEdit CreateEditorCore()
        {
            return new TrackBarControl();
        }
    }

    public class RepositoryItemBaseProgressBar : RepositoryItem
    {
        private bool showTitle;

        public bool ShowTitle
        {
            get => showTitle;
            set { showTitle = value; OnPropertiesChanged(); }
        }

        public ProgressViewStyle ProgressViewStyle { get; set; }

        public bool FlowAnimationEnabled { get; set; }
    }

    public class RepositoryItemProgressBar : RepositoryItemBaseProgressBar
    {
        private int minimum;
        private int maximum = 100;

        public override string EditorTypeName => "ProgressBarControl";

        public int Minimum
        {
            get => minimum;
            set { minimum = value; OnPropertiesChanged(); }
        }

        public int Maximum
        {
            get => maximum;
            set { maximum = value; OnPropertiesChanged(); }
        }

        public int Step { get; set; } = 10;

        protected override BaseEdit CreateEditorCore()
        {
            return new ProgressBarControl();
        }

        protected override string FormatValue(object editValue)
        {
            return editValue == null ? string.Empty : editValue + "%";
        }
    }

    public class RepositoryItemMarqueeProgressBar : RepositoryItemBaseProgressBar
    {
        private bool stopped;

        public override string EditorTypeName => "MarqueeProgressBarControl";

        public int MarqueeAnimationSpeed { get; set; } = 100;

        public bool Stopped
        {
            get => stopped;
            set { stopped = value; OnPropertiesChanged(); }
        }

        protected override BaseEdit CreateEditorCore()
        {
            return new MarqueeProgressBarControl();
        }
    }

    public class RepositoryItemPictureEdit : RepositoryItem
    {
        public override string EditorTypeName => "PictureEdit";

        public PictureSizeMode SizeMode { get; set; }

        protected override BaseEdit CreateEditorCore()
        {
            return new PictureEdit();
        }

        protected override string FormatValue(object editValue)
        {
            return string.Empty;
        }
    }

    public enum PictureSizeMode
    {
        Clip,
        Stretch,
        Zoom,
        Squeeze,
        StretchHorizontal,
        StretchVertical
    }
}
