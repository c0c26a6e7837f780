// Stands in for the DevExpress WinForms suite: check, lookup, combo box, track bar, progress bar and picture editors.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>A check box editor: the value is Properties.ValueChecked or ValueUnchecked; the caption is Properties.Caption.</summary>
    public class CheckEdit : BaseEdit
    {
        private readonly CheckBox checkBox = new CheckBox();
        private bool updating;

        public CheckEdit()
        {
            checkBox.Dock = DockStyle.Fill;
            checkBox.AutoEllipsis = true;
            checkBox.CheckedChanged += OnCheckBoxChanged;
            HostInnerControl(checkBox);
            base.EditValue = Properties.ValueUnchecked;
            UpdateDisplay();
        }

        public event EventHandler CheckedChanged;

        public new RepositoryItemCheckEdit Properties => (RepositoryItemCheckEdit)base.Properties;

        public bool AutoSizeInLayoutControl { get; set; }

        public bool Checked
        {
            get => Equals(EditValue, Properties.ValueChecked) || (EditValue is bool b && b);
            set => EditValue = value ? Properties.ValueChecked : Properties.ValueUnchecked;
        }

        public CheckState CheckState
        {
            get => checkBox.CheckState;
            // Setting Indeterminate is stored here as the unchecked value, and the getter only
            // reads the inner CheckBox. The DevExpress CheckEdit keeps a third, grayed state
            // (Properties.ValueGrayed) when Properties.AllowGrayed is set.
            set => Checked = value == CheckState.Checked;
        }

        public override string Text
        {
            get => Properties.Caption;
            set => Properties.Caption = value;
        }

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemCheckEdit();
        }

        public override Size CalcBestSize()
        {
            Size text = TextRenderer.MeasureText(Properties.Caption ?? string.Empty, Font);
            return new Size(text.Width + 24, Math.Max(19, text.Height + 4));
        }

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            CheckedChanged?.Invoke(this, EventArgs.Empty);
        }

        protected override void UpdateDisplay()
        {
            if (checkBox == null)
            {
                return;
            }
            updating = true;
            try
            {
                checkBox.Text = Properties.Caption;
                checkBox.Checked = Checked;
                checkBox.AutoCheck = !Properties.ReadOnly;
                checkBox.ForeColor = GetForeColor();
                checkBox.Font = GetFont();
            }
            finally
            {
                updating = false;
            }
            base.UpdateDisplay();
        }

        private void OnCheckBoxChanged(object sender, EventArgs e)
        {
            if (updating)
            {
                return;
            }
            SetEditValue(checkBox.Checked ? Properties.ValueChecked : Properties.ValueUnchecked, true);
        }
    }

    /// <summary>
    /// The base of editors with a drop-down list: it hosts a drop-down ComboBox whose items are
    /// the editor's rows; choosing an item sets the edit value.
    /// </summary>
    public class PopupBaseEdit : ButtonEdit
    {
        private readonly ComboBox comboBox = new ComboBox();
        private bool updating;

        public PopupBaseEdit()
        {
            comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox.FlatStyle = FlatStyle.Flat;
            comboBox.Dock = DockStyle.Fill;
            comboBox.DrawMode = DrawMode.Normal;
            comboBox.SelectionChangeCommitted += OnComboSelectionCommitted;
            comboBox.DropDown += OnComboDropDown;
            comboBox.DropDownClosed += (s, e) => Properties.RaiseClosed(this);
            comboBox.MouseWheel += OnComboMouseWheel;
            HostInnerControl(comboBox);
            comboBox.BringToFront();
            Padding = new Padding(1);
        }

        public event CancelEventHandler QueryPopUp;

        public new RepositoryItemPopupBase Properties => (RepositoryItemPopupBase)base.Properties;

        public bool IsPopupOpen => comboBox.DroppedDown;

        public override bool IsEditorActive => comboBox.Focused;

        protected ComboBox ComboBox => comboBox;

        protected override bool UsesMaskBox => false;

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemPopupBase();
        }

        public void ShowPopup()
        {
            comboBox.DroppedDown = true;
        }

        public override Size CalcBestSize()
        {
            int width = 0;
            foreach (object item in comboBox.Items)
            {
                width = Math.Max(width, TextRenderer.MeasureText(item?.ToString() ?? string.Empty, comboBox.Font).Width);
            }
            return new Size(width + SystemInformation.VerticalScrollBarWidth + 12, Math.Max(20, comboBox.PreferredHeight + 2));
        }

        /// <summary>The texts of the rows.</summary>
        protected virtual IList<string> GetItemTexts()
        {
            return new string[0];
        }

        /// <summary>The index of the row of the current value, or -1.</summary>
        protected virtual int GetValueIndex()
        {
            return -1;
        }

        /// <summary>The edit value for the row at an index.</summary>
        protected virtual object GetValueAt(int index)
        {
            return null;
        }

        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            RefillItems();
        }

        protected override Control CreateButtonControl(EditorButton button)
        {
            // The combo button is the ComboBox's own arrow.
            return button.Kind == ButtonPredefines.Combo || button.Kind == ButtonPredefines.DropDown ? null : base.CreateButtonControl(button);
        }

        /// <summary>Fills the ComboBox with the rows and selects the current value.</summary>
        protected void RefillItems()
        {
            if (comboBox == null || Properties == null)
            {
                return;
            }
            updating = true;
            try
            {
                IList<string> texts = GetItemTexts();
                bool same = texts.Count == comboBox.Items.Count && texts.Select((t, i) => t == (string)comboBox.Items[i]).All(x => x);
                if (!same)
                {
                    comboBox.BeginUpdate();
                    comboBox.Items.Clear();
                    foreach (string text in texts)
                    {
                        comboBox.Items.Add(text);
                    }
                    comboBox.EndUpdate();
                }
                comboBox.MaxDropDownItems = Math.Max(1, Properties.DropDownRows);
                comboBox.Enabled = Enabled && !Properties.ReadOnly;
                comboBox.Font = GetFont();
                SelectValueIndex();
            }
            finally
            {
                updating = false;
            }
        }

        protected override void UpdateDisplay()
        {
            if (comboBox != null && !updating)
            {
                updating = true;
                try
                {
                    SelectValueIndex();
                }
                finally
                {
                    updating = false;
                }
            }
            base.UpdateDisplay();
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            RefillItems();
        }

        private void SelectValueIndex()
        {
            int index = GetValueIndex();
            if (index >= comboBox.Items.Count)
            {
                index = -1;
            }
            if (comboBox.SelectedIndex != index)
            {
                comboBox.SelectedIndex = index;
            }
        }

        private void OnComboSelectionCommitted(object sender, EventArgs e)
        {
            if (updating)
            {
                return;
            }
            int index = comboBox.SelectedIndex;
            if (index < 0)
            {
                return;
            }
            if (!SetEditValue(GetValueAt(index), true))
            {
                UpdateDisplay();
            }
        }

        private void OnComboDropDown(object sender, EventArgs e)
        {
            CancelEventArgs args = new CancelEventArgs();
            QueryPopUp?.Invoke(this, args);
            if (args.Cancel || !Properties.RaiseQueryPopUp(this))
            {
                BeginInvoke(new Action(() => comboBox.DroppedDown = false));
            }
        }

        private void OnComboMouseWheel(object sender, MouseEventArgs e)
        {
            if (!Properties.AllowMouseWheel && e is HandledMouseEventArgs handled)
            {
                handled.Handled = true;
            }
        }
    }

    /// <summary>
    /// A lookup editor: the drop-down lists the rows of Properties.DataSource by their
    /// DisplayMember; the edit value is the ValueMember of the chosen row.
    /// </summary>
    public class LookUpEdit : PopupBaseEdit
    {
        public new RepositoryItemLookUpEdit Properties => (RepositoryItemLookUpEdit)base.Properties;

        /// <summary>The index of the row of the current value, or -1; setting it chooses that row.</summary>
        public int ItemIndex
        {
            get => Properties.GetIndexByKeyValue(EditValue);
            set
            {
                IList<object> rows = Properties.GetRows();
                EditValue = value >= 0 && value < rows.Count ? Properties.GetRowValue(rows[value]) : null;
            }
        }

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemLookUpEdit();
        }

        /// <summary>
        /// The drop-down in this stub lists one display text per row in a plain ComboBox. The
        /// DevExpress LookUpEdit shows its rows in a popup grid with the columns from
        /// Properties.Columns.
        /// </summary>
        protected override IList<string> GetItemTexts()
        {
            return Properties.GetRows().Select(r => Properties.GetRowDisplayText(r)).ToList();
        }

        protected override int GetValueIndex()
        {
            return Properties.GetIndexByKeyValue(EditValue);
        }

        protected override object GetValueAt(int index)
        {
            IList<object> rows = Properties.GetRows();
            return index >= 0 && index < rows.Count ? Properties.GetRowValue(rows[index]) : null;
        }

        protected override object ConvertEditValue(object value)
        {
            // A value given with another type (an enum for an int key…) is kept as the key of its row.
            if (value != null)
            {
                object row = Properties.GetRowByKeyValue(value);
                if (row != null)
                {
                    object key = Properties.GetRowValue(row);
                    if (key != null && key.GetType() != value.GetType() && !(value is Enum))
                    {
                        return key;
                    }
                }
            }
            return value;
        }
    }

    /// <summary>A combo box editor: the items are Properties.Items; the edit value is the chosen item.</summary>
    public class ComboBoxEdit : PopupBaseEdit
    {
        private bool typing;

        public ComboBoxEdit()
        {
            ComboBox.TextChanged += OnComboTextChanged;
            ApplyTextEditStyle();
        }

        public event EventHandler SelectedIndexChanged;

        public new RepositoryItemComboBox Properties => (RepositoryItemComboBox)base.Properties;

        public int SelectedIndex
        {
            get => Properties.Items.IndexOf(EditValue);
            set => EditValue = value >= 0 && value < Properties.Items.Count ? Properties.Items[value] : null;
        }

        public object SelectedItem
        {
            get => EditValue;
            set => EditValue = value;
        }

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemComboBox();
        }

        protected override IList<string> GetItemTexts()
        {
            return Properties.Items.Select((item, i) => Properties.GetItemDisplayText(i, item)).ToList();
        }

        protected override int GetValueIndex()
        {
            return Properties.Items.IndexOf(EditValue);
        }

        protected override object GetValueAt(int index)
        {
            return Properties.Items[index];
        }

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
        }

        public override string GetDisplayText(object value)
        {
            int index = Properties.Items.IndexOf(value);
            return index >= 0 ? Properties.GetItemDisplayText(index, value) : base.GetDisplayText(value);
        }

        protected override void OnPropertiesChanged()
        {
            ApplyTextEditStyle();
            base.OnPropertiesChanged();
        }

        /// <summary>A value that is no item is shown as typed text (TextEditStyle Standard).</summary>
        protected override void UpdateDisplay()
        {
            base.UpdateDisplay();
            if (ComboBox != null && !typing && ComboBox.DropDownStyle == ComboBoxStyle.DropDown && GetValueIndex() < 0)
            {
                typing = true;
                try
                {
                    ComboBox.Text = EditValue?.ToString() ?? string.Empty;
                }
                finally
                {
                    typing = false;
                }
            }
        }

        /// <summary>With TextEditStyle Standard the text can be typed as well as chosen.</summary>
        private void ApplyTextEditStyle()
        {
            ComboBoxStyle style = Properties.TextEditStyle == TextEditStyles.Standard ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
            if (ComboBox != null && ComboBox.DropDownStyle != style)
            {
                ComboBox.DropDownStyle = style;
            }
        }

        private void OnComboTextChanged(object sender, EventArgs e)
        {
            if (typing || ComboBox.DropDownStyle != ComboBoxStyle.DropDown || ComboBox.SelectedIndex >= 0)
            {
                return;
            }
            typing = true;
            try
            {
                SetEditValue(ComboBox.Text, true);
            }
            finally
            {
                typing = false;
            }
        }
    }

    /// <summary>A track bar editor: the value is an int within Properties.Minimum..Maximum.</summary>
    public class TrackBarControl : BaseEdit, ISupportInitialize
    {
        private readonly TrackBar trackBar = new TrackBar();
        private bool updating;

        public TrackBarControl()
        {
            trackBar.Dock = DockStyle.Fill;
            trackBar.ValueChanged += OnTrackBarValueChanged;
            HostInnerControl(trackBar);
            base.EditValue = 0;
            ApplyProperties();
        }

        public new RepositoryItemTrackBar Properties => (RepositoryItemTrackBar)base.Properties;

        public int Value
        {
            get => EditValue is int value ? value : 0;
            set => EditValue = value;
        }

        protected override Size DefaultEditorSize => new Size(100, 45);

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemTrackBar();
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            ApplyProperties();
        }

        protected override object ConvertEditValue(object value)
        {
            int number = value == null ? 0 : Convert.ToInt32(value);
            return Math.Max(Properties.Minimum, Math.Min(Properties.Maximum, number));
        }

        protected override void OnPropertiesChanged()
        {
            ApplyProperties();
            base.OnPropertiesChanged();
        }

        protected override void UpdateDisplay()
        {
            if (trackBar == null)
            {
                return;
            }
            updating = true;
            try
            {
                int value = Value;
                trackBar.Value = Math.Max(trackBar.Minimum, Math.Min(trackBar.Maximum, value));
            }
            finally
            {
                updating = false;
            }
            base.UpdateDisplay();
        }

        private void ApplyProperties()
        {
            if (trackBar == null || Properties == null)
            {
                return;
            }
            updating = true;
            try
            {
                trackBar.Minimum = Math.Min(Properties.Minimum, Properties.Maximum);
                trackBar.Maximum = Math.Max(Properties.Minimum, Properties.Maximum);
                trackBar.TickFrequency = Math.Max(1, Properties.TickFrequency);
                trackBar.Orientation = Properties.Orientation;
                trackBar.TickStyle = Properties.TickStyle;
                trackBar.SmallChange = Properties.SmallChange;
                trackBar.LargeChange = Properties.LargeChange;
                trackBar.Enabled = !Properties.ReadOnly;
            }
            finally
            {
                updating = false;
            }
            UpdateDisplay();
        }

        private void OnTrackBarValueChanged(object sender, EventArgs e)
        {
            if (!updating)
            {
                SetEditValue(trackBar.Value, true);
            }
        }
    }

    /// <summary>A progress bar: the value (Position) is an int within Properties.Minimum..Maximum.</summary>
    public class ProgressBarControl : BaseEdit
    {
        private readonly ProgressBar progressBar = new ProgressBar();

        public ProgressBarControl()
        {
            progressBar.Dock = DockStyle.Fill;
            HostInnerControl(progressBar);
            base.EditValue = 0;
        }

        public new RepositoryItemProgressBar Properties => (RepositoryItemProgressBar)base.Properties;

        public int Position
        {
            get => EditValue == null ? 0 : Convert.ToInt32(EditValue);
            set => EditValue = value;
        }

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemProgressBar();
        }

        public void Increment(int value)
        {
            Position += value;
        }

        protected override object ConvertEditValue(object value)
        {
            int number = value == null ? 0 : Convert.ToInt32(value);
            return Math.Max(Properties.Minimum, Math.Min(Properties.Maximum, number));
        }

        protected override void UpdateDisplay()
        {
            if (progressBar == null)
            {
                return;
            }
            progressBar.Minimum = Math.Min(Properties.Minimum, Properties.Maximum);
            progressBar.Maximum = Math.Max(Properties.Minimum, Properties.Maximum);
            progressBar.Value = Math.Max(progressBar.Minimum, Math.Min(progressBar.Maximum, Position));
            base.UpdateDisplay();
        }
    }

    /// <summary>A progress bar that shows activity without a position.</summary>
    public class MarqueeProgressBarControl : BaseEdit
    {
        private readonly ProgressBar progressBar = new ProgressBar();

        public MarqueeProgressBarControl()
        {
            progressBar.Dock = DockStyle.Fill;
            progressBar.Style = ProgressBarStyle.Marquee;
            HostInnerControl(progressBar);
        }

        public new RepositoryItemMarqueeProgressBar Properties => (RepositoryItemMarqueeProgressBar)base.Properties;

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemMarqueeProgressBar();
        }

        protected override void UpdateDisplay()
        {
            if (progressBar == null)
            {
                return;
            }
            progressBar.Style = Properties.Stopped ? ProgressBarStyle.Continuous : ProgressBarStyle.Marquee;
            progressBar.MarqueeAnimationSpeed = Properties.MarqueeAnimationSpeed;
            base.UpdateDisplay();
        }
    }

    /// <summary>A picture editor: the value is an Image, shown in a PictureBox.</summary>
    public class PictureEdit : BaseEdit
    {
        /// <summary>
        /// This stub shows the image only. The DevExpress PictureEdit also offers a built-in
        /// context menu to cut, copy, paste, delete, load and save the image.
        /// </summary>
        private readonly PictureBox pictureBox = new PictureBox();

        public PictureEdit()
        {
            pictureBox.Dock = DockStyle.Fill;
            pictureBox.SizeMode = PictureBoxSizeMode.Zoom;
            HostInnerControl(pictureBox);
        }

        public new RepositoryItemPictureEdit Properties => (RepositoryItemPictureEdit)base.Properties;

        public Image Image
        {
            get => EditValue as Image;
            set => EditValue = value;
        }

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemPictureEdit();
        }

        protected override void UpdateDisplay()
        {
            if (pictureBox == null)
            {
                return;
            }
            pictureBox.Image = EditValue as Image;
            // Only Clip and Stretch get their own look in this stub; every other mode is drawn as
            // Zoom. DevExpress draws Squeeze differently: an image that fits is shown at its full
            // size, and only a larger one is shrunk.
            pictureBox.SizeMode = Properties.SizeMode == PictureSizeMode.Clip ? PictureBoxSizeMode.Normal : Properties.SizeMode == PictureSizeMode.Stretch ? PictureBoxSizeMode.StretchImage : PictureBoxSizeMode.Zoom;
            base.UpdateDisplay();
        }
    }
}
