// Stands in for the DevExpress WinForms suite: the bar editor item (XtraBars) hosting the editor of its repository item.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    /// <summary>
    /// An editor on a bar or in a menu: the editor its repository item makes (a progress bar, a button
    /// edit…), after the item's caption. EditValue is what the editor shows; a change made in the
    /// editor changes EditValue and raises EditValueChanged.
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

        public int EditHeight { get; set; }

        public int CaptionToEditorIndent { get; set; } = 4;

        public event EventHandler EditValueChanged;

        internal override ToolStripItem CreateToolStripItem(BarItemLink link, BarItemPlace place)
        {
            var panel = new BarEditPanel(this, link);
            var host = new ToolStripControlHost(panel) { AutoSize = false };
            panel.Host = host;
            Register(host, link);
            return host;
        }

        internal override void UpdateStripItem(ToolStripItem stripItem)
        {
            base.UpdateStripItem(stripItem);
            if (stripItem is ToolStripControlHost host && host.Control is BarEditPanel panel)
            {
                panel.UpdateFromItem();
                host.Size = panel.Size;
            }
        }

        internal void OnEditorValueChanged(object value)
        {
            if (updating)
                return;
            updating = true;
            try
            {
                EditValue = value;
            }
            finally
            {
                updating = false;
            }
        }

        internal bool Updating => updating;

        /// <summary>
        /// The caption label and the editor of one link; the editor is made again when the repository item changes.
        /// </summary>
        private class BarEditPanel : Panel
        {
            private readonly BarEditItem item;
            private readonly BarItemLink link;
            private readonly Label label;
            private BaseEdit editor;
            private RepositoryItem editorItem;

            public ToolStripControlHost Host { get; set; }

            public BarEditPanel(BarEditItem item, BarItemLink link)
            {
                this.item = item;
                this.link = link;
                label = new Label { AutoSize = true, TextAlign = ContentAlignment.MiddleLeft };
                Controls.Add(label);
                BackColor = Color.Transparent;
                UpdateFromItem();
            }

            public void UpdateFromItem()
            {
                if (editorItem != item.Edit || editor == null)
                    CreateEditor();
                label.Text = item.PaintStyle == BarItemPaintStyle.Caption && item.Edit is RepositoryItemProgressBar ? string.Empty : item.Caption;
                label.Visible = label.Text.Length > 0;
                if (!item.Updating && editor != null)
                {
                    try
                    {
                        editor.EditValue = item.EditValue;
                    }
                    catch (Exception)
                    {
                    }
                }
                LayoutEditor();
            }

            protected override void OnFontChanged(EventArgs e)
            {
                base.OnFontChanged(e);
                // The menu hands its own font over: the caption grows, the editor moves after it
                LayoutEditor();
                if (Host != null)
                    Host.Size = Size;
            }

            private void CreateEditor()
            {
                if (editor != null)
                {
                    editor.EditValueChanged -= Editor_EditValueChanged;
                    Controls.Remove(editor);
                    editor.Dispose();
                    editor = null;
                }
                editorItem = item.Edit;
                if (editorItem == null)
                    return;
                editor = editorItem.CreateEditor();
                editor.EditValueChanged += Editor_EditValueChanged;
                Controls.Add(editor);
            }

            private void Editor_EditValueChanged(object sender, EventArgs e)
            {
                item.OnEditorValueChanged(editor.EditValue);
            }

            private void LayoutEditor()
            {
                // label.Visible reads false until the menu shows; the caption's text tells whether it is shown
                var labelWidth = label.Text.Length > 0 ? label.PreferredWidth + item.CaptionToEditorIndent : 0;
                var editorWidth = link?.Width > 0 ? link.Width - labelWidth : item.Edit is RepositoryItemProgressBar ? 150 : 220;
                var height = Math.Max(Math.Max(20, Font.Height + 8), editor?.PreferredSize.Height ?? 20);
                if (item.EditHeight > 0)
                    height = item.EditHeight;
                label.SetBounds(0, 0, label.PreferredWidth, height);
                editor?.SetBounds(labelWidth, 0, Math.Max(20, editorWidth), height);
                Size = new Size(labelWidth + Math.Max(20, editorWidth), height);
            }
        }
    }
}
