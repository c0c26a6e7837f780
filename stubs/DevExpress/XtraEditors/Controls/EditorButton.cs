// Stands in for the DevExpress WinForms suite: editor buttons and editor event arguments.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using DevExpress.Utils;

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines
    {
        Glyph,
        Ellipsis,
        Combo,
        DropDown,
        OK,
        Close,
        Delete,
        Plus,
        Minus,
        Search,
        Clear,
        Undo,
        Redo,
        Left,
        Right,
        Up,
        Down,
        SpinUp,
        SpinDown,
        SpinLeft,
        SpinRight,
        Separator
    }

    public enum BorderStyles
    {
        Default,
        NoBorder,
        Simple,
        Flat,
        HotFlat,
        UltraFlat,
        Style3D,
        Office2003
    }

    public enum EditValueChangedFiringMode
    {
        Default,
        Buffered
    }

    public enum ProgressViewStyle
    {
        Solid,
        Broken
    }

    public enum TextEditStyles
    {
        Standard,
        DisableTextEditor,
        HideTextEditor
    }

    public class EditorButtonImageOptions : ImageOptions
    {
    }

    /// <summary>A button shown beside the text of a button editor.</summary>
    public class EditorButton
    {
        private bool visible = true;
        private bool enabled = true;

        public EditorButton()
            : this(ButtonPredefines.Ellipsis)
        {
        }

        public EditorButton(ButtonPredefines kind)
        {
            Kind = kind;
            Caption = string.Empty;
            ImageOptions = new EditorButtonImageOptions();
            Appearance = new SerializableAppearanceObject();
            Shortcut = KeyShortcut.Empty;
        }

        /// <summary>
        /// The appearanceHovered, appearancePressed and appearanceDisabled arguments are ignored in
        /// this stub, unlike DevExpress, which keeps each one as the button's appearance for that
        /// state.
        /// </summary>
        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft,
            EditorButtonImageOptions imageOptions, KeyShortcut shortcut, SerializableAppearanceObject appearance,
            SerializableAppearanceObject appearanceHovered, SerializableAppearanceObject appearancePressed,
            SerializableAppearanceObject appearanceDisabled, string toolTip, object tag, SuperToolTip superTip,
            ToolTipAnchor toolTipAnchor)
            : this(kind)
        {
            Caption = caption ?? string.Empty;
            Width = width;
            this.enabled = enabled;
            this.visible = visible;
            IsLeft = isLeft;
            ImageOptions = imageOptions ?? new EditorButtonImageOptions();
            Shortcut = shortcut ?? KeyShortcut.Empty;
            Appearance = appearance ?? new SerializableAppearanceObject();
            ToolTip = toolTip;
            Tag = tag;
            SuperTip = superTip;
            ToolTipAnchor = toolTipAnchor;
        }

        /// <summary>Raised when a property that changes how the button looks is set.</summary>
        public event EventHandler Changed;

        public ButtonPredefines Kind { get; set; }

        /// <summary>
        /// In this stub only Enabled and Visible raise Changed when set, and setting Caption, Kind,
        /// Width or IsLeft raises nothing; in DevExpress these changes are also reported, so the
        /// editor redraws the button.
        /// </summary>
        public string Caption { get; set; }

        public int Width { get; set; } = -1;

        public bool Enabled
        {
            get => enabled;
            set { enabled = value; Changed?.Invoke(this, EventArgs.Empty); }
        }

        public bool Visible
        {
            get => visible;
            set { visible = value; Changed?.Invoke(this, EventArgs.Empty); }
        }

        public bool IsLeft { get; set; }

        /// <summary>True for the button an editor creates by itself; designer buttons replace it.</summary>
        public bool IsAutoCreated { get; set; }

        public EditorButtonImageOptions ImageOptions { get; private set; }

        public KeyShortcut Shortcut { get; set; }

        public AppearanceObject Appearance { get; private set; }

        public string ToolTip { get; set; }

        public object Tag { get; set; }

        public SuperToolTip SuperTip { get; set; }

        public ToolTipAnchor ToolTipAnchor { get; set; }

        public EditorButtonCollection Collection { get; internal set; }

        /// <summary>The button's position in its collection.</summary>
        public int Index => Collection == null ? -1 : Collection.IndexOf(this);

        /// <summary>The text drawn on the button: its caption, or a sign standing for its kind.</summary>
        public string GetDisplayText()
        {
            if (!string.IsNullOrEmpty(Caption))
            {
                return Caption;
            }
            switch (Kind)
            {
                case ButtonPredefines.Ellipsis: return "…";
                case ButtonPredefines.Combo:
                case ButtonPredefines.DropDown:
                case ButtonPredefines.Down:
                case ButtonPredefines.SpinDown: return "▼";
                case ButtonPredefines.Up:
                case ButtonPredefines.SpinUp: return "▲";
                case ButtonPredefines.Left:
                case ButtonPredefines.SpinLeft: return "◄";
                case ButtonPredefines.Right:
                case ButtonPredefines.SpinRight: return "►";
                case ButtonPredefines.OK: return "✓";
                case ButtonPredefines.Close:
                case ButtonPredefines.Delete:
                case ButtonPredefines.Clear: return "✕";
                case ButtonPredefines.Plus: return "+";
                case ButtonPredefines.Minus: return "−";
                case ButtonPredefines.Search: return "🔍";
                case ButtonPredefines.Undo: return "↶";
                case ButtonPredefines.Redo: return "↷";
                default: return string.Empty;
            }
        }
    }

    public class EditorButtonCollection : IEnumerable<EditorButton>
    {
        private readonly List<EditorButton> buttons = new List<EditorButton>();

        public event CollectionChangeEventHandler CollectionChanged;

        public int Count => buttons.Count;

        public EditorButton this[int index] => buttons[index];

        public int IndexOf(EditorButton button)
        {
            return buttons.IndexOf(button);
        }

        public int Add(EditorButton button)
        {
            button.Collection = this;
            buttons.Add(button);
            OnChanged(CollectionChangeAction.Add, button);
            return buttons.Count - 1;
        }

        /// <summary>Adds the buttons; the buttons the editor created by itself are replaced.</summary>
        public void AddRange(EditorButton[] items)
        {
            buttons.RemoveAll(b => b.IsAutoCreated);
            foreach (EditorButton button in items)
            {
                button.Collection = this;
                buttons.Add(button);
            }
            OnChanged(CollectionChangeAction.Refresh, null);
        }

        public void Insert(int index, EditorButton button)
        {
            button.Collection = this;
            buttons.Insert(index, button);
            OnChanged(CollectionChangeAction.Add, button);
        }

        public void Remove(EditorButton button)
        {
            if (buttons.Remove(button))
            {
                button.Collection = null;
                OnChanged(CollectionChangeAction.Remove, button);
            }
        }

        public void RemoveAt(int index)
        {
            Remove(buttons[index]);
        }

        public void Clear()
        {
            foreach (EditorButton button in buttons)
            {
                button.Collection = null;
            }
            buttons.Clear();
            OnChanged(CollectionChangeAction.Refresh, null);
        }

        public void Assign(EditorButtonCollection source)
        {
            buttons.Clear();
            foreach (EditorButton button in source.buttons)
            {
                buttons.Add(button);
            }
            OnChanged(CollectionChangeAction.Refresh, null);
        }

        public IEnumerator<EditorButton> GetEnumerator()
        {
            return buttons.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        private void OnChanged(CollectionChangeAction action, EditorButton button)
        {
            CollectionChanged?.Invoke(this, new CollectionChangeEventArgs(action, button));
        }
    }

    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button)
        {
            Button = button;
        }

        public EditorButton Button { get; }
    }

    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    public class ChangingEventArgs : CancelEventArgs
    {
        public ChangingEventArgs(object oldValue, object newValue)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }

        public ChangingEventArgs(object oldValue, object newValue, bool cancel)
            : base(cancel)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }

        public object OldValue { get; }

        public object NewValue { get; set; }
    }

    public delegate void ChangingEventHandler(object sender, ChangingEventArgs e);

    public class CustomDisplayTextEventArgs : EventArgs
    {
        public CustomDisplayTextEventArgs(object value, string displayText)
        {
            Value = value;
            DisplayText = displayText;
        }

        public object Value { get; }

        public string DisplayText { get; set; }
    }

    public delegate void CustomDisplayTextEventHandler(object sender, CustomDisplayTextEventArgs e);

    public class CustomItemDisplayTextEventArgs : EventArgs
    {
        public CustomItemDisplayTextEventArgs(int index, object value, string displayText)
        {
            Index = index;
            Value = value;
            DisplayText = displayText;
        }

        public int Index { get; }

        public object Value { get; }

        public string DisplayText { get; set; }
    }

    public delegate void CustomItemDisplayTextEventHandler(object sender, CustomItemDisplayTextEventArgs e);

    public class ConvertEditValueEventArgs : EventArgs
    {
        public ConvertEditValueEventArgs(object value)
        {
            Value = value;
        }

        public object Value { get; set; }

        public bool Handled { get; set; }
    }

    public delegate void ConvertEditValueEventHandler(object sender, ConvertEditValueEventArgs e);

    /// <summary>A column of a lookup editor's drop-down list.</summary>
    public class LookUpColumnInfo
    {
        public LookUpColumnInfo()
        {
        }

        public LookUpColumnInfo(string fieldName)
        {
            FieldName = fieldName;
        }

        public LookUpColumnInfo(string fieldName, string caption)
        {
            FieldName = fieldName;
            Caption = caption;
        }

        public string FieldName { get; set; }

        public string Caption { get; set; }

        public HorzAlignment Alignment { get; set; }

        public int Width { get; set; }

        public bool Visible { get; set; } = true;
    }

    public class LookUpColumnInfoCollection : IEnumerable<LookUpColumnInfo>
    {
        private readonly List<LookUpColumnInfo> columns = new List<LookUpColumnInfo>();

        public int Count => columns.Count;

        public LookUpColumnInfo this[int index] => columns[index];

        public void Add(LookUpColumnInfo column)
        {
            columns.Add(column);
        }

        public void AddRange(LookUpColumnInfo[] items)
        {
            columns.AddRange(items);
        }

        public void Clear()
        {
            columns.Clear();
        }

        public IEnumerator<LookUpColumnInfo> GetEnumerator()
        {
            return columns.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>Items of a combo box editor.</summary>
    public class ComboBoxItemCollection : IEnumerable<object>
    {
        private readonly List<object> items = new List<object>();

        public event CollectionChangeEventHandler CollectionChanged;

        public int Count => items.Count;

        public object this[int index] => items[index];

        public int IndexOf(object item)
        {
            return items.IndexOf(item);
        }

        public bool Contains(object item)
        {
            return items.Contains(item);
        }

        public int Add(object item)
        {
            items.Add(item);
            OnChanged();
            return items.Count - 1;
        }

        public void AddRange(object[] values)
        {
            items.AddRange(values);
            OnChanged();
        }

        public void Insert(int index, object item)
        {
            items.Insert(index, item);
            OnChanged();
        }

        public void Remove(object item)
        {
            if (items.Remove(item))
            {
                OnChanged();
            }
        }

        public void RemoveAt(int index)
        {
            items.RemoveAt(index);
            OnChanged();
        }

        public void Clear()
        {
            items.Clear();
            OnChanged();
        }

        /// <summary>
        /// BeginUpdate and EndUpdate do nothing in this stub, so each Add, Insert, Remove or Clear
        /// still raises CollectionChanged at once; in DevExpress, changes made between BeginUpdate
        /// and EndUpdate are reported together when EndUpdate is called.
        /// </summary>
        public void BeginUpdate()
        {
        }

        public void EndUpdate()
        {
        }

        public IEnumerator<object> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        private void OnChanged()
        {
            CollectionChanged?.Invoke(this, new CollectionChangeEventArgs(CollectionChangeAction.Refresh, null));
        }
    }
}
