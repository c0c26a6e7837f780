// Stands in for the DevExpress WinForms suite: a list box that draws its items with templates.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors.TableLayout;

namespace DevExpress.XtraEditors
{
    public class CustomItemTemplateEventArgs : EventArgs
    {
        public CustomItemTemplateEventArgs(int index, object item, ItemTemplateBase template)
        {
            Index = index;
            Item = item;
            Template = template;
        }

        public int Index { get; }

        public object Item { get; }

        public ItemTemplateBase Template { get; set; }
    }

    public delegate void CustomItemTemplateEventHandler(object sender, CustomItemTemplateEventArgs e);

    public class CustomizeTemplatedItemEventArgs : EventArgs
    {
        public CustomizeTemplatedItemEventArgs(int index, object dataItem, TemplatedItem templatedItem)
        {
            Index = index;
            DataItem = dataItem;
            TemplatedItem = templatedItem;
        }

        public int Index { get; }

        public object DataItem { get; }

        public TemplatedItem TemplatedItem { get; }
    }

    public delegate void CustomizeTemplatedItemEventHandler(object sender, CustomizeTemplatedItemEventArgs e);

    public class ItemTemplateCollection : TemplateCollection<ItemTemplateBase>
    {
    }

    public class ScaleHelper
    {
        public SizeF? MultiplyScaleFactor { get; internal set; }
    }

    /// <summary>
    /// A WinForms list box. With templates, each item is drawn as the first template's table:
    /// each element shows its field of the item (FieldName) or its text and image, after
    /// CustomItemTemplate and CustomizeItem have had their say.
    /// </summary>
    public class ListBoxControl : ListBox, ISupportInitialize, ISupportLookAndFeel
    {
        public ListBoxControl()
        {
            LookAndFeel = new UserLookAndFeel(this);
            Templates = new ItemTemplateCollection();
            ScaleHelper = new ScaleHelper();
            DrawMode = DrawMode.OwnerDrawFixed;
            IntegralHeight = false;
        }

        public event CustomItemTemplateEventHandler CustomItemTemplate;

        public event CustomizeTemplatedItemEventHandler CustomizeItem;

        public UserLookAndFeel LookAndFeel { get; }

        public ItemTemplateCollection Templates { get; }

        public ScaleHelper ScaleHelper { get; }

        public bool ShowFocusRect { get; set; } = true;

        public bool HotTrackItems { get; set; }

        public void UnSelectAll()
        {
            ClearSelected();
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
        {
            ScaleHelper.MultiplyScaleFactor = factor;
            base.ScaleControl(factor, specified);
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            if (e.Index < 0 || e.Index >= Items.Count)
            {
                return;
            }
            bool selected = (e.State & DrawItemState.Selected) != 0;
            Color back = selected ? SystemColors.Highlight : BackColor;
            Color fore = selected ? SystemColors.HighlightText : ForeColor;
            using (SolidBrush brush = new SolidBrush(back))
            {
                e.Graphics.FillRectangle(brush, e.Bounds);
            }
            object item = Items[e.Index];
            ItemTemplateBase template = Templates.Count > 0 ? Templates[0] : null;
            if (CustomItemTemplate != null)
            {
                CustomItemTemplateEventArgs args = new CustomItemTemplateEventArgs(e.Index, item, template);
                CustomItemTemplate(this, args);
                template = args.Template;
            }
            if (template == null)
            {
                TextRenderer.DrawText(e.Graphics, GetItemText(item), Font, e.Bounds, fore, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
            }
            else
            {
                DrawTemplate(e.Graphics, e.Bounds, e.Index, item, template, fore, selected);
            }
            if (ShowFocusRect && (e.State & DrawItemState.Focus) != 0)
            {
                e.DrawFocusRectangle();
            }
        }

        private void DrawTemplate(Graphics graphics, Rectangle bounds, int index, object item, ItemTemplateBase template, Color fore, bool selected)
        {
            TemplatedItem templated = new TemplatedItem(template);
            foreach (TemplatedItemElement element in templated.Elements)
            {
                if (!string.IsNullOrEmpty(element.FieldName))
                {
                    element.Text = GetFieldText(item, element.FieldName);
                }
            }
            CustomizeItem?.Invoke(this, new CustomizeTemplatedItemEventArgs(index, item, templated));
            int[] columns = Split(bounds.Width, template.Columns.Select(c => c.Length.Value).ToArray());
            int[] rows = Split(bounds.Height, template.Rows.Select(r => r.Length.Value).ToArray());
            foreach (TemplatedItemElement element in templated.Elements)
            {
                if (!element.Visible)
                {
                    continue;
                }
                int column = Math.Min(Math.Max(0, element.ColumnIndex), columns.Length - 1);
                int row = Math.Min(Math.Max(0, element.RowIndex), rows.Length - 1);
                Rectangle cell = new Rectangle(bounds.X + columns.Take(column).Sum() + element.TextLocation.X, bounds.Y + rows.Take(row).Sum() + element.TextLocation.Y, columns[column], rows[row]);
                Image image = element.ImageOptions.Image;
                if (image != null)
                {
                    Size size = image.Size;
                    if (size.Width > cell.Width || size.Height > cell.Height)
                    {
                        float scale = Math.Min((float)cell.Width / size.Width, (float)cell.Height / size.Height);
                        size = new Size((int)(size.Width * scale), (int)(size.Height * scale));
                    }
                    graphics.DrawImage(image, new Rectangle(cell.Right - size.Width, cell.Y + (cell.Height - size.Height) / 2, size.Width, size.Height));
                }
                if (element.TextVisible && !string.IsNullOrEmpty(element.Text))
                {
                    Utils.AppearanceObject appearance = element.Appearance.Normal;
                    Color color = selected ? fore : appearance.Options.UseForeColor ? appearance.ForeColor : fore;
                    Font font = appearance.IsFontChanged ? appearance.Font : Font;
                    TextRenderer.DrawText(graphics, element.Text, font, cell, color, ToFlags(element.TextAlignment) | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
                }
            }
        }

        private static int[] Split(int total, double[] lengths)
        {
            if (lengths.Length == 0)
            {
                return new[] { total };
            }
            double sum = lengths.Sum(l => Math.Max(0d, l));
            if (sum <= 0d)
            {
                return lengths.Select(l => total / lengths.Length).ToArray();
            }
            return lengths.Select(l => (int)(total * Math.Max(0d, l) / sum)).ToArray();
        }

        private static TextFormatFlags ToFlags(TileItemContentAlignment alignment)
        {
            switch (alignment)
            {
                case TileItemContentAlignment.TopLeft: return TextFormatFlags.Top | TextFormatFlags.Left;
                case TileItemContentAlignment.TopCenter: return TextFormatFlags.Top | TextFormatFlags.HorizontalCenter;
                case TileItemContentAlignment.TopRight: return TextFormatFlags.Top | TextFormatFlags.Right;
                case TileItemContentAlignment.MiddleCenter: return TextFormatFlags.VerticalCenter | TextFormatFlags.HorizontalCenter;
                case TileItemContentAlignment.MiddleRight: return TextFormatFlags.VerticalCenter | TextFormatFlags.Right;
                case TileItemContentAlignment.BottomLeft: return TextFormatFlags.Bottom | TextFormatFlags.Left;
                case TileItemContentAlignment.BottomCenter: return TextFormatFlags.Bottom | TextFormatFlags.HorizontalCenter;
                case TileItemContentAlignment.BottomRight: return TextFormatFlags.Bottom | TextFormatFlags.Right;
                default: return TextFormatFlags.VerticalCenter | TextFormatFlags.Left;
            }
        }

        private static string GetFieldText(object item, string fieldName)
        {
            if (item == null)
            {
                return string.Empty;
            }
            PropertyInfo property = item.GetType().GetProperty(fieldName, BindingFlags.Public | BindingFlags.Instance);
            if (property == null)
            {
                property = item.GetType().GetInterfaces().Select(i => i.GetProperty(fieldName)).FirstOrDefault(p => p != null);
            }
            return property?.GetValue(item)?.ToString() ?? string.Empty;
        }
    }
}
