// Stands in for the DevExpress WinForms suite: the base of every editor (a value, its text and its events).
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// A WinForms control that edits one value, <see cref="EditValue"/>. Its settings are
    /// <see cref="Properties"/>, a repository item: the editor's own, or a grid's or bar's item
    /// shared through <see cref="RepositoryItem.CreateEditor"/>. A value the user enters first
    /// raises EditValueChanging (which may cancel it); every change of the value raises
    /// EditValueChanged. Both are raised on the editor and on its repository item.
    /// </summary>
    public class BaseEdit : Control, ISupportLookAndFeel
    {
        private RepositoryItem properties;
        private object editValue;
        private object oldEditValue;

        public BaseEdit()
        {
            LookAndFeel = new UserLookAndFeel(this);
            SetProperties(CreateRepositoryItem());
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.SupportsTransparentBackColor, true);
            Size = DefaultEditorSize;
            DataBindings.CollectionChanged += OnDataBindingsChanged;
        }

        public event EventHandler EditValueChanged;

        public event ChangingEventHandler EditValueChanging;

        public event CustomDisplayTextEventHandler CustomDisplayText;

        public RepositoryItem Properties => properties;

        public virtual string EditorTypeName => properties.EditorTypeName;

        public UserLookAndFeel LookAndFeel { get; }

        /// <summary>The layout control (or other style controller) that styles the editor.</summary>
        public object StyleController { get; set; }

        public object MenuManager { get; set; }

        public bool IsModified { get; set; }

        public virtual bool IsEditorActive => ContainsFocus;

        public string ErrorText { get; set; }

        public bool ReadOnly
        {
            get => properties.ReadOnly;
            set => properties.ReadOnly = value;
        }

        public virtual object EditValue
        {
            get => editValue;
            set => SetEditValue(value, false);
        }

        public override string Text
        {
            get => GetDisplayText(editValue);
            set => EditValue = value;
        }

        /// <summary>The text shown for the current value.</summary>
        public string DisplayText => GetDisplayText(editValue);

        protected virtual Size DefaultEditorSize => new Size(100, 20);

        protected override Size DefaultSize => new Size(100, 20);

        /// <summary>The size that fits the current text.</summary>
        public virtual Size CalcBestSize()
        {
            Size text = TextRenderer.MeasureText(DisplayText.Length == 0 ? "W" : DisplayText, Font);
            return new Size(text.Width + 12, Math.Max(20, text.Height + 6));
        }

        public void Reset()
        {
            EditValue = null;
        }

        public virtual void SelectAll()
        {
        }

        protected virtual RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItem();
        }

        /// <summary>Makes the editor use a shared repository item (from <see cref="RepositoryItem.CreateEditor"/>).</summary>
        internal void AttachProperties(RepositoryItem item)
        {
            SetProperties(item);
            OnPropertiesChanged();
        }

        private void SetProperties(RepositoryItem item)
        {
            if (properties != null)
            {
                properties.PropertiesChanged -= HandlePropertiesChanged;
                if (properties.OwnerEdit == this)
                {
                    properties.OwnerEdit = null;
                }
            }
            properties = item;
            if (item.OwnerEdit == null)
            {
                item.OwnerEdit = this;
            }
            properties.PropertiesChanged += HandlePropertiesChanged;
        }

        private void HandlePropertiesChanged(object sender, EventArgs e)
        {
            if (IsDisposed)
            {
                return;
            }
            OnPropertiesChanged();
        }

        /// <summary>Called when a setting of <see cref="Properties"/> changes: the editor shows it.</summary>
        protected virtual void OnPropertiesChanged()
        {
            UpdateDisplay();
        }

        /// <summary>Sets the value; a value from the user first raises EditValueChanging, which may cancel it.</summary>
        protected bool SetEditValue(object value, bool fromUser)
        {
            if (fromUser)
            {
                if (properties.ReadOnly)
                {
                    UpdateDisplay();
                    return false;
                }
                value = properties.RaiseParseEditValue(this, value);
                ChangingEventArgs e = new ChangingEventArgs(editValue, value);
                OnEditValueChanging(e);
                if (e.Cancel)
                {
                    UpdateDisplay();
                    return false;
                }
                value = e.NewValue;
            }
            value = ConvertEditValue(value);
            if (Equals(editValue, value))
            {
                if (!fromUser)
                {
                    UpdateDisplay();
                }
                return true;
            }
            oldEditValue = editValue;
            editValue = value;
            if (fromUser)
            {
                IsModified = true;
            }
            UpdateDisplay();
            OnEditValueChanged();
            return true;
        }

        /// <summary>Brings a value to the type the editor keeps (a decimal for a spin editor…).</summary>
        protected virtual object ConvertEditValue(object value)
        {
            return value;
        }

        protected virtual void OnEditValueChanging(ChangingEventArgs e)
        {
            EditValueChanging?.Invoke(this, e);
            if (!e.Cancel)
            {
                properties.RaiseEditValueChanging(this, e);
            }
        }

        protected virtual void OnEditValueChanged()
        {
            EditValueChanged?.Invoke(this, EventArgs.Empty);
            properties.RaiseEditValueChanged(this, EventArgs.Empty);
            OnTextChanged(EventArgs.Empty);
        }

        /// <summary>Shows the current value (and settings) in the editor's parts.</summary>
        protected virtual void UpdateDisplay()
        {
            Invalidate();
        }

        /// <summary>The display text of a value: the item's formatting, then CustomDisplayText.</summary>
        public virtual string GetDisplayText(object value)
        {
            string text = properties.GetDisplayText(value);
            if (CustomDisplayText != null)
            {
                CustomDisplayTextEventArgs e = new CustomDisplayTextEventArgs(value, text);
                CustomDisplayText(this, e);
                text = e.DisplayText;
            }
            return text ?? string.Empty;
        }

        /// <summary>
        /// A bound source that tells of its changes (INotifyPropertyChanged) is shown again when
        /// the bound property changes, as WinForms does on Windows (Mono's binding does not).
        /// </summary>
        private void OnDataBindingsChanged(object sender, CollectionChangeEventArgs e)
        {
            if (e.Action != CollectionChangeAction.Add || !(e.Element is Binding binding))
            {
                return;
            }
            if (!binding.FormattingEnabled)
            {
                // Without formatting WinForms hands a null back as null (a value type gets its
                // default), not DBNull.
                binding.DataSourceNullValue = null;
                binding.Parse += (s, args) =>
                {
                    if (args.Value == null && args.DesiredType != null && args.DesiredType.IsValueType && Nullable.GetUnderlyingType(args.DesiredType) == null)
                    {
                        args.Value = Activator.CreateInstance(args.DesiredType);
                    }
                };
            }
            if (binding.DataSourceUpdateMode == DataSourceUpdateMode.OnPropertyChanged && binding.PropertyName != nameof(EditValue) && GetType().GetEvent(binding.PropertyName + "Changed") == null)
            {
                // A property without its own change event (a spin editor's Value) is written back
                // when the edit value changes.
                EditValueChanged += (s, args) =>
                {
                    if (binding.Control == this)
                    {
                        binding.WriteValue();
                    }
                };
            }
            if (!(binding.DataSource is INotifyPropertyChanged source))
            {
                return;
            }
            source.PropertyChanged += (s, args) =>
            {
                if (IsDisposed || binding.Control != this || (!string.IsNullOrEmpty(args.PropertyName) && args.PropertyName != binding.BindingMemberInfo.BindingField))
                {
                    return;
                }
                Action show = () =>
                {
                    // Mono's binding turns a null into DBNull, so a null is shown as it is.
                    if (TypeDescriptor.GetProperties(source)[binding.BindingMemberInfo.BindingField]?.GetValue(source) == null)
                    {
                        TypeDescriptor.GetProperties(this)[binding.PropertyName]?.SetValue(this, null);
                        return;
                    }
                    binding.ReadValue();
                };
                if (InvokeRequired)
                {
                    BeginInvoke(show);
                    return;
                }
                show();
            };
        }

        /// <summary>Hosts a child control that fills the editor and passes its focus and keys on.</summary>
        protected void HostInnerControl(Control inner)
        {
            inner.GotFocus += (s, e) => OnGotFocus(e);
            inner.LostFocus += (s, e) => OnLostFocus(e);
            inner.Enter += (s, e) => properties.RaiseEnter(this, e);
            inner.Leave += (s, e) => properties.RaiseLeave(this, e);
            inner.KeyDown += (s, e) =>
            {
                OnKeyDown(e);
                if (!e.Handled)
                {
                    properties.RaiseKeyDown(this, e);
                }
            };
            inner.KeyUp += (s, e) => OnKeyUp(e);
            inner.KeyPress += (s, e) => OnKeyPress(e);
            inner.Click += (s, e) =>
            {
                OnClick(e);
                properties.RaiseClick(this, e);
            };
            inner.DoubleClick += (s, e) => OnDoubleClick(e);
            inner.MouseMove += (s, e) => OnMouseMove(e);
            Controls.Add(inner);
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            UpdateDisplay();
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            if (Controls.Count > 0 && !Controls[0].Focused && Controls[0].CanFocus)
            {
                Controls[0].Focus();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && properties != null)
            {
                properties.PropertiesChanged -= HandlePropertiesChanged;
            }
            base.Dispose(disposing);
        }

        /// <summary>The colour for text, from the appearance (disabled or normal).</summary>
        protected Color GetForeColor()
        {
            if (!Enabled)
            {
                return properties.AppearanceDisabled.Options.UseForeColor ? properties.AppearanceDisabled.ForeColor : SystemColors.GrayText;
            }
            return properties.Appearance.Options.UseForeColor ? properties.Appearance.ForeColor : SystemColors.WindowText;
        }

        protected Font GetFont()
        {
            return properties.Appearance.IsFontChanged ? properties.Appearance.Font : Font;
        }
    }
}
