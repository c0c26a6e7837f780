// Stands in for the DevExpress WinForms suite: the bar editor item (XtraBars) hosting the editor of its repository item.
using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    /// <summary>
    /// An editor on a bar or in a menu: a progress bar for a progress repository item, a text box
    /// for the others. EditValue is what the editor shows; typing into it changes EditValue.
    /// </summary>
    public class BarEditItem : BarItem
    {
        private object editValue;
        private RepositoryItem edit;
        private bool updating;

        public RepositoryItem Edit
        {
            get { return edit; }
            set
            {
                edit = value;
                UpdateStripItems();
            }
        }

        public object EditValue
        {
            get { return editValue; }
            set
            {
                if (Equals(editValue, value))
                    return;
                editValue = value;
                UpdateStripItems();
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public int EditWidth { get; set; }

        public int EditHeight { get; set; }

        public int CaptionToEditorIndent { get; set; }

        public event EventHandler EditValueChanged;

        internal override ToolStripItem CreateToolStripItem(BarItemLink link, BarItemPlace place)
        {
            ToolStripItem stripItem;
            if (edit is RepositoryItemProgressBar)
            {
                stripItem = new ToolStripProgressBar { Style = ProgressBarStyle.Continuous, Size = new Size(150, 16) };
            }
            else
            {
                var textBox = new ToolStripTextBox();
                textBox.Width = link?.Width > 0 ? link.Width : 200;
                textBox.TextChanged += (sender, e) =>
                {
                    if (updating)
                        return;
                    updating = true;
                    try
                    {
                        EditValue = textBox.Text;
                    }
                    finally
                    {
                        updating = false;
                    }
                };
                stripItem = textBox;
            }
            Register(stripItem, link);
            return stripItem;
        }

        internal override void UpdateStripItem(ToolStripItem stripItem)
        {
            var text = Caption;
            base.UpdateStripItem(stripItem);
            if (stripItem is ToolStripProgressBar progress)
            {
                progress.Minimum = 0;
                progress.Maximum = 100;
                int position;
                if (editValue != null && int.TryParse(Convert.ToString(editValue, CultureInfo.InvariantCulture), out position))
                    progress.Value = Math.Max(progress.Minimum, Math.Min(progress.Maximum, position));
                else
                    progress.Value = progress.Minimum;
                progress.ToolTipText = string.IsNullOrEmpty(Hint) ? text : Hint;
            }
            else if (stripItem is ToolStripTextBox textBox)
            {
                textBox.ToolTipText = string.IsNullOrEmpty(Hint) ? text : Hint;
                if (!updating)
                {
                    updating = true;
                    try
                    {
                        textBox.Text = Convert.ToString(editValue, CultureInfo.CurrentCulture) ?? string.Empty;
                    }
                    finally
                    {
                        updating = false;
                    }
                }
            }
        }
    }
}
