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

        protected override void SetItemsCore(System.Collections.IList items)
        {
            // Mono's list box rebuilds its items on each change of the bound list and drops the
            // selection without raising SelectedIndexChanged; the suite's list box keeps the
            // selected items and raises it when one of them leaves the list.
            object[] selected = SelectedItems.Cast<object>().ToArray();
            base.SetItemsCore(items);
            bool left = false;
            foreach (object item in selected)
            {
                int index = items.IndexOf(item);
                if (index >= 0)
                {
                    SetSelected(index, true);
                }
                else
                {
                    left = true;
                }
            }
            if (left)
            {
                OnSelectedIndexChanged(EventArgs.Empty);
            }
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
            // Selected items are filled with the system highlight colors here and the
            // look-and-feel is not consulted, unlike DevExpress, which paints item states from the
            // current skin.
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
            int[] columns = Split(bounds.Width, template.Columns.Select(c => c.Length).ToArray());
            int[] rows = Split(bounds.Height, template.Rows.Select(r => r.Length).ToArray());
            Rectangle[] placed = new Rectangle[templated.Elements.Count];
            int[] placedRows = new int[templated.Elements.Count];
            for (int i = 0; i < templated.Elements.Count; i++)
            {
                TemplatedItemElement element = templated.Elements[i];
                int column = Math.Min(Math.Max(0, element.ColumnIndex), columns.Length - 1);
                int row = Math.Min(Math.Max(0, element.RowIndex), rows.Length - 1);
                placedRows[i] = row;
                TableSpan span = template.Spans.FirstOrDefault(s => s.ColumnIndex == column && s.RowIndex == row);
                int columnEnd = Math.Min(columns.Length, column + (span?.ColumnSpan ?? 1));
                int rowEnd = Math.Min(rows.Length, row + (span?.RowSpan ?? 1));
                Rectangle cell = new Rectangle(bounds.X + columns.Take(column).Sum(), bounds.Y + rows.Take(row).Sum(), columns.Skip(column).Take(columnEnd - column).Sum(), rows.Skip(row).Take(rowEnd - row).Sum());
                if (column < template.Columns.Count)
                {
                    cell = Rectangle.FromLTRB(cell.Left + template.Columns[column].PaddingLeft, cell.Top, cell.Right - template.Columns[columnEnd - 1].PaddingRight, cell.Bottom);
                }
                if (row < template.Rows.Count)
                {
                    cell = Rectangle.FromLTRB(cell.Left, cell.Top + template.Rows[row].PaddingTop, cell.Right, cell.Bottom - template.Rows[rowEnd - 1].PaddingBottom);
                }
                int anchor = element.AnchorElementIndex;
                if (anchor >= 0 && anchor < i && element.AnchorAlignment != Utils.AnchorAlignment.Default)
                {
                    // An anchored element stands beside its anchor element, in the room left in the anchor's cell.
                    Rectangle a = placed[anchor];
                    int indent = element.AnchorIndent;
                    placedRows[i] = row = placedRows[anchor];
                    switch (element.AnchorAlignment)
                    {
                        case Utils.AnchorAlignment.Right: cell = Rectangle.FromLTRB(a.Right + indent, a.Top, Math.Max(a.Right + indent, FreeRight(template, row, column, cell.Right, bounds.Right)), a.Bottom); break;
                        case Utils.AnchorAlignment.Left: cell = Rectangle.FromLTRB(cell.Left, a.Top, Math.Max(cell.Left, a.Left - indent), a.Bottom); break;
                        case Utils.AnchorAlignment.Top: cell = Rectangle.FromLTRB(a.Left, cell.Top, a.Right, Math.Max(cell.Top, a.Top - indent)); break;
                        default: cell = Rectangle.FromLTRB(a.Left, a.Bottom + indent, a.Right, Math.Max(a.Bottom + indent, cell.Bottom)); break;
                    }
                }
                cell.Offset(element.TextLocation);
                placed[i] = cell;
                if (!element.Visible)
                {
                    continue;
                }
                // The image is always drawn at the right edge of its cell, centred vertically and
                // shrunk to fit, whatever the element's image alignment settings are, unlike
                // DevExpress, which places it by those settings.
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
                    TextFormatFlags flags = ToFlags(element.TextAlignment) | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix;
                    TextRenderer.DrawText(graphics, element.Text, font, cell, color, flags);
                    // What is anchored to this element stands beside its text, not its whole cell.
                    Size text = TextRenderer.MeasureText(graphics, element.Text, font, cell.Size, flags);
                    int x = (flags & TextFormatFlags.Right) != 0 ? cell.Right - text.Width : (flags & TextFormatFlags.HorizontalCenter) != 0 ? cell.X + (cell.Width - text.Width) / 2 : cell.X;
                    placed[i] = new Rectangle(x, cell.Y, Math.Min(text.Width, cell.Width), cell.Height);
                }
            }
        }

        /// <summary>The right edge of the room in a row: the item's edge when no element stands in a later column of that row.</summary>
        private static int FreeRight(ItemTemplateBase template, int row, int column, int cellRight, int itemRight)
        {
            foreach (TemplatedItemElement element in template.Elements)
            {
                TableSpan span = template.Spans.FirstOrDefault(s => s.ColumnIndex == element.ColumnIndex && s.RowIndex == element.RowIndex);
                if (element.ColumnIndex > column && row >= element.RowIndex && row < element.RowIndex + (span?.RowSpan ?? 1))
                {
                    return cellRight;
                }
            }
            return itemRight - (template.Columns.Count > 0 ? template.Columns[template.Columns.Count - 1].PaddingRight : 0);
        }

        /// <summary>Pixel and Auto lengths keep their size; Star lengths share what is left.</summary>
        private static int[] Split(int total, TableDefinitionLength[] lengths)
        {
            if (lengths.Length == 0)
            {
                return new[] { total };
            }
            // Every length that is not Star, including an automatic one, takes its Value as a
            // fixed pixel size here, unlike DevExpress, which sizes an automatic row or column to
            // its content.
            int fixedSum = (int)lengths.Where(l => l.Type != TableDefinitionLengthType.Star).Sum(l => Math.Max(0d, l.Value));
            double stars = lengths.Where(l => l.Type == TableDefinitionLengthType.Star).Sum(l => Math.Max(0d, l.Value));
            int rest = Math.Max(0, total - fixedSum);
            return lengths.Select(l => l.Type != TableDefinitionLengthType.Star ? (int)Math.Max(0d, l.Value) : stars > 0d ? (int)(rest * Math.Max(0d, l.Value) / stars) : 0).ToArray();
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
            // Field values are read by reflection from a public property of the item or of one of
            // its interfaces, so a value exposed only through type descriptors, such as a
            // DataRowView column, gives empty text in this stub; DevExpress reads bound fields
            // through the data source's property descriptors.
            PropertyInfo property = item.GetType().GetProperty(fieldName, BindingFlags.Public | BindingFlags.Instance);
            if (property == null)
            {
                property = item.GetType().GetInterfaces().Select(i => i.GetProperty(fieldName)).FirstOrDefault(p => p != null);
            }
            return property?.GetValue(item)?.ToString() ?? string.Empty;
        }
    }
}
