// Stands in for the DevExpress WinForms suite: the banded grid view (XtraGrid.Views.BandedGrid): column headers grouped under band headers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid.Views.BandedGrid
{
    /// <summary>
    /// A grid view whose columns sit under bands. The table shows the columns band by band; the band
    /// headers are drawn over the header row, one line per band level, with the column captions in the
    /// last line when ShowColumnHeaders is on.
    /// </summary>
    public class BandedGridView : GridView
    {
        public BandedGridView()
        {
            Bands = new GridBandCollection(this, null);
        }

        public GridBandCollection Bands { get; }

        internal override List<GridColumn> GetShownColumns()
        {
            var result = new List<GridColumn>();
            foreach (var band in Bands.Visible())
                band.CollectColumns(result);
            return result.Where(c => c.Visible && Columns.Contains(c)).ToList();
        }

        internal void OnBandsChanged()
        {
            RebuildColumns();
        }

        private int BandLevels => Bands.Count == 0 ? 0 : Bands.Max(b => b.Depth);

        private int LineHeight
        {
            get
            {
                var table = Table;
                var font = table?.ColumnHeadersDefaultCellStyle.Font ?? table?.Font ?? Control.DefaultFont;
                var lines = Appearance.HeaderPanel.TextOptions.WordWrap == WordWrap.Wrap ? 2 : 1;
                return font.Height * lines + 8;
            }
        }

        internal override bool ShowHeaderPanel => OptionsView.ShowColumnHeaders || BandLevels > 0;

        internal override int GetHeaderHeight()
        {
            var lines = BandLevels + (OptionsView.ShowColumnHeaders ? 1 : 0);
            return Math.Max(ColumnPanelRowHeight, Math.Max(1, lines) * LineHeight);
        }

        internal override Rectangle GetColumnHeaderBounds(int columnIndex)
        {
            var bounds = base.GetColumnHeaderBounds(columnIndex);
            if (bounds.IsEmpty || !OptionsView.ShowColumnHeaders)
                return bounds;
            var top = BandLevels * LineHeight;
            return new Rectangle(bounds.X, bounds.Y + top, bounds.Width, Math.Max(1, bounds.Height - top));
        }

        internal override void PaintColumnHeader(DataGridViewCellPaintingEventArgs e, GridColumn column)
        {
            base.PaintColumnHeader(e, column);
            // The band headers are drawn afterwards over the upper lines; the column caption keeps the last line.
            e.Paint(e.ClipBounds, DataGridViewPaintParts.Background | DataGridViewPaintParts.Border);
            if (OptionsView.ShowColumnHeaders && column != null)
            {
                var top = BandLevels * LineHeight;
                var bounds = new Rectangle(e.CellBounds.X, e.CellBounds.Y + top, e.CellBounds.Width, e.CellBounds.Height - top);
                DrawHeaderText(e.Graphics, column.OptionsColumn.ShowCaption ? column.GetTextCaption() : string.Empty, bounds,
                    column.AppearanceHeader.TextOptions.HAlignment);
            }
            e.Handled = true;
        }

        internal override void PaintOver(Graphics graphics)
        {
            var table = Table;
            if (table == null || !table.ColumnHeadersVisible)
                return;
            var lineHeight = LineHeight;
            var levels = BandLevels;
            foreach (var band in Bands.Visible())
                PaintBand(graphics, band, 0, levels, lineHeight);
        }

        private Rectangle PaintBand(Graphics graphics, GridBand band, int level, int levels, int lineHeight)
        {
            var table = Table;
            var bounds = Rectangle.Empty;
            var children = band.Children.Visible().ToList();
            if (children.Count > 0)
            {
                foreach (var child in children)
                {
                    var childBounds = PaintBand(graphics, child, level + 1, levels, lineHeight);
                    bounds = bounds.IsEmpty ? childBounds : Rectangle.Union(bounds, childBounds);
                }
            }
            else
            {
                foreach (var column in band.Columns.Where(c => c.Visible))
                {
                    var index = ShownColumns.IndexOf(column);
                    if (index < 0)
                        continue;
                    var cell = table.GetCellDisplayRectangle(index, -1, false);
                    if (cell.IsEmpty)
                        continue;
                    bounds = bounds.IsEmpty ? cell : Rectangle.Union(bounds, cell);
                }
            }
            if (bounds.IsEmpty)
                return bounds;
            var height = children.Count > 0 ? lineHeight : (levels - level) * lineHeight;
            var rect = new Rectangle(bounds.X, level * lineHeight, bounds.Width, height);
            if (!band.OptionsBand.ShowCaption && children.Count == 0)
                rect.Height = levels * lineHeight - rect.Y;
            using (var back = new SolidBrush(table.ColumnHeadersDefaultCellStyle.BackColor))
                graphics.FillRectangle(back, rect);
            using (var pen = new Pen(table.GridColor))
                graphics.DrawRectangle(pen, rect.X, rect.Y, rect.Width - 1, rect.Height - 1);
            if (band.OptionsBand.ShowCaption)
                DrawHeaderText(graphics, band.Caption, rect, band.AppearanceHeader.TextOptions.HAlignment);
            return new Rectangle(bounds.X, rect.Y, bounds.Width, bounds.Height);
        }

        private void DrawHeaderText(Graphics graphics, string text, Rectangle bounds, HorzAlignment alignment)
        {
            var table = Table;
            var font = table.ColumnHeadersDefaultCellStyle.Font ?? table.Font;
            var flags = TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak | TextFormatFlags.EndEllipsis;
            if (alignment == HorzAlignment.Default)
                alignment = Appearance.HeaderPanel.TextOptions.HAlignment;
            if (alignment == HorzAlignment.Center)
                flags |= TextFormatFlags.HorizontalCenter;
            else if (alignment == HorzAlignment.Far)
                flags |= TextFormatFlags.Right;
            bounds.Inflate(-3, 0);
            TextRenderer.DrawText(graphics, text ?? string.Empty, font, bounds, table.ColumnHeadersDefaultCellStyle.ForeColor, flags);
        }
    }

    public class BandedGridColumn : GridColumn
    {
        public GridBand OwnerBand { get; internal set; }
    }

    /// <summary>
    /// A band: a header over its columns, or over its child bands.
    /// </summary>
    public class GridBand : Component
    {
        private string caption = string.Empty;
        private int visibleIndex;
        private bool visible = true;

        public GridBand()
        {
            AppearanceHeader = new AppearanceObjectEx();
            OptionsBand = new OptionsBand();
            Children = new GridBandCollection(null, this);
            Columns = new GridBandColumnCollection(this);
        }

        internal BandedGridView View { get; set; }

        internal GridBand ParentBand { get; set; }

        public string Name { get; set; }

        public object Tag { get; set; }

        /// <summary>
        /// Width is only stored in this stub and nothing reads it when columns are laid out; in
        /// DevExpress a band's width sets the total width of its columns.
        /// </summary>
        public int Width { get; set; }

        public AppearanceObjectEx AppearanceHeader { get; }

        public OptionsBand OptionsBand { get; }

        public GridBandCollection Children { get; }

        public GridBandColumnCollection Columns { get; }

        public string Caption
        {
            get { return caption; }
            set
            {
                caption = value ?? string.Empty;
                Changed();
            }
        }

        public bool Visible
        {
            get { return visible; }
            set
            {
                visible = value;
                Changed();
            }
        }

        /// <summary>
        /// Position among the sibling bands; a negative index hides the band.
        /// </summary>
        public int VisibleIndex
        {
            get { return visible ? visibleIndex : -1; }
            set
            {
                visibleIndex = value;
                visible = value >= 0;
                Changed();
            }
        }

        internal int Order => visibleIndex;

        internal int Depth => Children.Count == 0 ? 1 : 1 + Children.Max(c => c.Depth);

        internal BandedGridView RootView => View ?? ParentBand?.RootView;

        internal void Changed()
        {
            var view = RootView;
            if (view != null)
                view.OnBandsChanged();
            else
                View?.Table?.Invalidate();
        }

        internal void CollectColumns(List<GridColumn> result)
        {
            if (Children.Count > 0)
            {
                foreach (var child in Children.Visible())
                    child.CollectColumns(result);
                return;
            }
            result.AddRange(Columns);
        }
    }

    public class GridBandCollection : IEnumerable<GridBand>
    {
        private readonly List<GridBand> bands = new List<GridBand>();
        private readonly BandedGridView view;
        private readonly GridBand owner;

        internal GridBandCollection(BandedGridView view, GridBand owner)
        {
            this.view = view;
            this.owner = owner;
        }

        public int Count => bands.Count;

        public GridBand this[int index] => bands[index];

        public void Add(GridBand band)
        {
            AddRange(new[] { band });
        }

        public void AddRange(GridBand[] range)
        {
            foreach (var band in range)
            {
                if (band == null || bands.Contains(band))
                    continue;
                bands.Add(band);
                band.View = view;
                band.ParentBand = owner;
            }
            if (view != null)
                view.OnBandsChanged();
            else
                owner?.Changed();
        }

        internal IEnumerable<GridBand> Visible()
        {
            return bands.Select((b, i) => new { Band = b, Order = i })
                        .Where(x => x.Band.Visible)
                        .OrderBy(x => x.Band.Order)
                        .ThenBy(x => x.Order)
                        .Select(x => x.Band);
        }

        public IEnumerator<GridBand> GetEnumerator() => bands.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => bands.GetEnumerator();
    }

    public class GridBandColumnCollection : IEnumerable<BandedGridColumn>
    {
        private readonly List<BandedGridColumn> columns = new List<BandedGridColumn>();
        private readonly GridBand band;

        internal GridBandColumnCollection(GridBand band)
        {
            this.band = band;
        }

        public int Count => columns.Count;

        public BandedGridColumn this[int index] => columns[index];

        public void Add(BandedGridColumn column)
        {
            if (column == null || columns.Contains(column))
                return;
            column.OwnerBand?.Columns.columns.Remove(column);
            columns.Add(column);
            column.OwnerBand = band;
            band.Changed();
        }

        public IEnumerator<BandedGridColumn> GetEnumerator() => columns.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => columns.GetEnumerator();
    }

    public class OptionsBand
    {
        public bool AllowMove { get; set; } = true;

        public bool AllowSize { get; set; } = true;

        public bool FixedWidth { get; set; }

        public bool ShowCaption { get; set; } = true;
    }
}
