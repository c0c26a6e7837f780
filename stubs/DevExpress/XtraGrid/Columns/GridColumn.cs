// Stands in for the DevExpress WinForms suite: grid columns (XtraGrid.Columns).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Svg;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid.Columns
{
    /// <summary>
    /// One column of a grid view: shows the FieldName property of each row, or the value the view's
    /// CustomUnboundColumnData handler gives when the column is unbound.
    /// </summary>
    public class GridColumn : Component
    {
        private string caption = string.Empty;
        private string fieldName = string.Empty;
        private int width = 75;
        private int minWidth = 20;
        private int maxWidth;
        private bool visible = true;
        private int visibleIndex = -1;
        private RepositoryItem columnEdit;
        private UnboundColumnType unboundType;

        public GridColumn()
        {
            AppearanceCell = new AppearanceObjectEx();
            AppearanceHeader = new AppearanceObjectEx();
            OptionsColumn = new OptionsColumn();
            OptionsFilter = new OptionsColumnFilter();
            ImageOptions = new GridColumnImageOptions();
        }

        public BaseView View { get; internal set; }

        public string Name { get; set; }

        public object Tag { get; set; }

        public AppearanceObjectEx AppearanceCell { get; }

        public AppearanceObjectEx AppearanceHeader { get; }

        public OptionsColumn OptionsColumn { get; }

        public OptionsColumnFilter OptionsFilter { get; }

        public GridColumnImageOptions ImageOptions { get; }

        public ShowButtonModeEnum ShowButtonMode { get; set; }

        public string Caption
        {
            get { return caption; }
            set
            {
                if (caption == (value ?? string.Empty))
                    return;
                caption = value ?? string.Empty;
                OnChanged();
            }
        }

        public string FieldName
        {
            get { return fieldName; }
            set
            {
                if (fieldName == (value ?? string.Empty))
                    return;
                fieldName = value ?? string.Empty;
                OnChanged();
            }
        }

        public RepositoryItem ColumnEdit
        {
            get { return columnEdit; }
            set
            {
                if (columnEdit == value)
                    return;
                columnEdit = value;
                OnChanged();
            }
        }

        /// <summary>
        /// Set when the code declares the column unbound; its values then come from CustomUnboundColumnData.
        /// </summary>
        public UnboundColumnType UnboundType
        {
            get { return unboundType; }
            set
            {
                unboundType = value;
                IsUnboundSet = true;
                OnChanged();
            }
        }

        public Type UnboundDataType { get; set; }

        internal bool IsUnboundSet { get; private set; }

        public int Width
        {
            get { return width; }
            set
            {
                width = Math.Max(value, minWidth);
                if (maxWidth > 0)
                    width = Math.Min(width, maxWidth);
                OnChanged();
            }
        }

        public int MinWidth
        {
            get { return minWidth; }
            set
            {
                minWidth = Math.Max(value, 2);
                if (width < minWidth)
                    width = minWidth;
                OnChanged();
            }
        }

        public int MaxWidth
        {
            get { return maxWidth; }
            set
            {
                maxWidth = value;
                if (maxWidth > 0 && width > maxWidth)
                    width = maxWidth;
                OnChanged();
            }
        }

        public bool Visible
        {
            get { return visible; }
            set
            {
                if (visible == value)
                    return;
                visible = value;
                OnChanged();
            }
        }

        /// <summary>
        /// Position among the visible columns; a negative index hides the column.
        /// </summary>
        public int VisibleIndex
        {
            get { return visible ? visibleIndex : -1; }
            set
            {
                // Setting VisibleIndex here only stores the number and sets Visible from its sign,
                // so two columns can hold the same index; DevExpress moves the column to that
                // position among the visible columns and renumbers the others.
                visibleIndex = value;
                visible = value >= 0;
                OnChanged();
            }
        }

        internal int SortIndex => visibleIndex;

        public int GetBestWidth()
        {
            var font = AppearanceHeader.Font ?? SystemFonts.DefaultFont;
            var size = System.Windows.Forms.TextRenderer.MeasureText(GetTextCaption(), font);
            int width = size.Width + 16;
            // The cells' texts count too.
            if (View is Views.Grid.GridView view)
            {
                for (int row = 0; row < view.RowCount; row++)
                {
                    string text = view.GetDisplayText(this, row, view.GetRowCellValue(row, this));
                    width = Math.Max(width, System.Windows.Forms.TextRenderer.MeasureText(text ?? string.Empty, SystemFonts.DefaultFont).Width + 8);
                }
            }
            return Math.Max(minWidth, width);
        }

        public virtual string GetTextCaption()
        {
            return string.IsNullOrEmpty(caption) ? fieldName : caption;
        }

        /// <summary>
        /// Called on every change of the column; the view updates its table column.
        /// </summary>
        protected virtual void OnChanged()
        {
            (View as GridView)?.OnColumnChanged(this);
        }

        internal void RaiseChanged()
        {
            OnChanged();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                (View as GridView)?.Columns.Remove(this);
            base.Dispose(disposing);
        }
    }

    public class GridColumnSortInfo
    {
        public GridColumnSortInfo(GridColumn column, ColumnSortOrder sortOrder)
        {
            Column = column;
            SortOrder = sortOrder;
        }

        public GridColumn Column { get; }

        public ColumnSortOrder SortOrder { get; }
    }

    public class GridColumnImageOptions
    {
        public StringAlignment Alignment { get; set; }

        public SvgImage SvgImage { get; set; }

        public Size SvgImageSize { get; set; }

        public Image Image { get; set; }
    }

    public class OptionsColumn
    {
        public bool AllowEdit { get; set; } = true;

        public bool AllowFocus { get; set; } = true;

        public DefaultBoolean AllowGroup { get; set; } = DefaultBoolean.Default;

        public bool AllowMove { get; set; } = true;

        public bool AllowShowHide { get; set; } = true;

        public bool AllowSize { get; set; } = true;

        public DefaultBoolean AllowSort { get; set; } = DefaultBoolean.Default;

        public bool FixedWidth { get; set; }

        public bool ReadOnly { get; set; }

        public bool ShowCaption { get; set; } = true;
    }

    public class OptionsColumnFilter
    {
        public bool AllowAutoFilter { get; set; } = true;

        public bool AllowFilter { get; set; } = true;
    }

    /// <summary>
    /// Text measuring of column appearances, in the appearance's font.
    /// </summary>
    public static class AppearanceTextSizeExtensions
    {
        /// <summary>
        /// The cache argument is ignored here and the text is measured with TextRenderer in the
        /// appearance's font; DevExpress's CalcTextSizeInt measures through the given
        /// GraphicsCache.
        /// </summary>
        public static Size CalcTextSizeInt(this AppearanceObject appearance, GraphicsCache cache, string text, int width)
        {
            var font = appearance.Font ?? SystemFonts.DefaultFont;
            var flags = System.Windows.Forms.TextFormatFlags.NoPadding;
            if (appearance.TextOptions.WordWrap == WordWrap.Wrap)
                flags |= System.Windows.Forms.TextFormatFlags.WordBreak;
            return System.Windows.Forms.TextRenderer.MeasureText(text ?? string.Empty, font, new Size(width, int.MaxValue), flags);
        }
    }

    /// <summary>
    /// The columns of a view, in the order they were added.
    /// </summary>
    public class GridColumnCollection : IEnumerable<GridColumn>
    {
        private readonly List<GridColumn> columns = new List<GridColumn>();
        private readonly GridView view;

        internal GridColumnCollection(GridView view)
        {
            this.view = view;
        }

        public int Count => columns.Count;

        public GridColumn this[int index] => columns[index];

        public GridColumn this[string fieldName] => columns.Find(c => c.FieldName == fieldName);

        public void Add(GridColumn column)
        {
            if (column == null || columns.Contains(column))
                return;
            columns.Add(column);
            column.View = view;
            view.OnColumnsChanged();
            column.RaiseChanged();
        }

        public void AddRange(GridColumn[] range)
        {
            foreach (var column in range)
            {
                if (column == null || columns.Contains(column))
                    continue;
                columns.Add(column);
                column.View = view;
            }
            view.OnColumnsChanged();
        }

        public void Remove(GridColumn column)
        {
            if (!columns.Remove(column))
                return;
            column.View = null;
            view.OnColumnsChanged();
        }

        public bool Contains(GridColumn column) => columns.Contains(column);

        public int IndexOf(GridColumn column) => columns.IndexOf(column);

        public IEnumerator<GridColumn> GetEnumerator() => columns.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => columns.GetEnumerator();
    }
}
