// Stands in for the DevExpress WinForms suite: item templates (a table of text and image elements) for list boxes.
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using DevExpress.Utils;

namespace DevExpress.XtraEditors.TableLayout
{
    public enum TableDefinitionLengthType
    {
        Pixel,
        Star,
        Auto
    }

    public class TableDefinitionLength
    {
        public TableDefinitionLengthType Type { get; set; } = TableDefinitionLengthType.Star;

        public double Value { get; set; } = 1d;
    }

    public class TableColumnDefinition
    {
        public TableDefinitionLength Length { get; } = new TableDefinitionLength();

        public int PaddingLeft { get; set; }

        public int PaddingRight { get; set; }
    }

    public class TableRowDefinition
    {
        public TableDefinitionLength Length { get; } = new TableDefinitionLength();

        public int PaddingTop { get; set; }

        public int PaddingBottom { get; set; }
    }

    public class TableSpan
    {
        public int RowIndex { get; set; }

        public int ColumnIndex { get; set; }

        public int RowSpan { get; set; } = 1;

        public int ColumnSpan { get; set; } = 1;
    }

    public class TileItemElementAppearances
    {
        public AppearanceObject Normal { get; } = new AppearanceObject();

        public AppearanceObject Selected { get; } = new AppearanceObject();

        public AppearanceObject Hovered { get; } = new AppearanceObject();

        public AppearanceObject Disabled { get; } = new AppearanceObject();

        /// <summary>Takes the given appearance as the normal one.</summary>
        public void Assign(AppearanceObject appearance)
        {
            Normal.Assign(appearance);
        }

        public void Assign(TileItemElementAppearances source)
        {
            Normal.Assign(source.Normal);
            Selected.Assign(source.Selected);
            Hovered.Assign(source.Hovered);
            Disabled.Assign(source.Disabled);
        }
    }

    public class TileItemElementImageOptions
    {
        public Image Image { get; set; }

        public Utils.Svg.SvgImage SvgImage { get; set; }

        public Size SvgImageSize { get; set; }

        public TileItemContentAlignment ImageAlignment { get; set; }

        public TileItemImageScaleMode ImageScaleMode { get; set; }
    }

    /// <summary>A text or image element of a template, in a cell of its table.</summary>
    public class TemplatedItemElement
    {
        public string Name { get; set; }

        public string FieldName { get; set; }

        public string Text { get; set; }

        public bool TextVisible { get; set; } = true;

        public Point TextLocation { get; set; }

        public TileItemContentAlignment TextAlignment { get; set; }

        public int RowIndex { get; set; }

        public int ColumnIndex { get; set; }

        public AnchorAlignment AnchorAlignment { get; set; }

        public int AnchorElementIndex { get; set; } = -1;

        public int AnchorIndent { get; set; }

        public bool Visible { get; set; } = true;

        public TileItemElementAppearances Appearance { get; } = new TileItemElementAppearances();

        public TileItemElementImageOptions ImageOptions { get; } = new TileItemElementImageOptions();

        public TemplatedItemElement Clone()
        {
            TemplatedItemElement clone = new TemplatedItemElement
            {
                Name = Name,
                FieldName = FieldName,
                Text = Text,
                TextVisible = TextVisible,
                TextLocation = TextLocation,
                TextAlignment = TextAlignment,
                RowIndex = RowIndex,
                ColumnIndex = ColumnIndex,
                AnchorAlignment = AnchorAlignment,
                AnchorElementIndex = AnchorElementIndex,
                AnchorIndent = AnchorIndent,
                Visible = Visible
            };
            clone.Appearance.Assign(Appearance);
            clone.ImageOptions.Image = ImageOptions.Image;
            clone.ImageOptions.SvgImage = ImageOptions.SvgImage;
            clone.ImageOptions.SvgImageSize = ImageOptions.SvgImageSize;
            clone.ImageOptions.ImageAlignment = ImageOptions.ImageAlignment;
            clone.ImageOptions.ImageScaleMode = ImageOptions.ImageScaleMode;
            return clone;
        }
    }

    public class TemplateCollection<T> : IEnumerable<T>
    {
        private readonly List<T> items = new List<T>();

        public int Count => items.Count;

        public T this[int index] => items[index];

        public void Add(T item)
        {
            items.Add(item);
        }

        public void Remove(T item)
        {
            items.Remove(item);
        }

        public void Clear()
        {
            items.Clear();
        }

        public IEnumerator<T> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class TableColumnDefinitionCollection : TemplateCollection<TableColumnDefinition>
    {
    }

    public class TableRowDefinitionCollection : TemplateCollection<TableRowDefinition>
    {
    }

    public class TableSpanCollection : TemplateCollection<TableSpan>
    {
    }

    public class TemplatedItemElementCollection : TemplateCollection<TemplatedItemElement>
    {
        /// <summary>The element with that name or field name, or null.</summary>
        public TemplatedItemElement this[string name] => this.FirstOrDefault(e => e.Name == name) ?? this.FirstOrDefault(e => e.FieldName == name);
    }

    /// <summary>A template: a table (rows and columns) of elements drawn for each list item.</summary>
    public class ItemTemplateBase
    {
        public string Name { get; set; }

        public TableColumnDefinitionCollection Columns { get; } = new TableColumnDefinitionCollection();

        public TableRowDefinitionCollection Rows { get; } = new TableRowDefinitionCollection();

        public TableSpanCollection Spans { get; } = new TableSpanCollection();

        public TemplatedItemElementCollection Elements { get; } = new TemplatedItemElementCollection();
    }

    /// <summary>The template as drawn for one item (its own copy of the elements).</summary>
    public class TemplatedItem
    {
        public TemplatedItem(ItemTemplateBase template)
        {
            Template = template;
            Elements = new TemplatedItemElementCollection();
            foreach (TemplatedItemElement element in template.Elements)
            {
                Elements.Add(element.Clone());
            }
        }

        public ItemTemplateBase Template { get; }

        public TemplatedItemElementCollection Elements { get; }
    }
}
