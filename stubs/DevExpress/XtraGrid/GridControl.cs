// Stands in for the DevExpress WinForms suite: the data grid control (XtraGrid), built on a DataGridView.
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid
{
    /// <summary>
    /// Hosts one DataGridView that shows the rows of its DataSource through its MainView.
    /// </summary>
    public class GridControl : UserControl, ISupportInitialize
    {
        public const int InvalidRowHandle = int.MinValue;
        public const int NewItemRowHandle = int.MinValue + 1;

        private BaseView mainView;
        private object dataSource;

        public GridControl()
        {
            Grid = new GridDataGridView();
            Grid.Dock = DockStyle.Fill;
            Controls.Add(Grid);
            EmbeddedNavigator = new ControlNavigator();
            RepositoryItems = new GridRepositoryItemCollection();
            ViewCollection = new ViewRepositoryCollection();
            LookAndFeel = new UserLookAndFeel(this);
        }

        internal DataGridView Grid { get; }

        public ControlNavigator EmbeddedNavigator { get; }

        public GridRepositoryItemCollection RepositoryItems { get; }

        public ViewRepositoryCollection ViewCollection { get; }

        public UserLookAndFeel LookAndFeel { get; }

        public BaseView MainView
        {
            get { return mainView; }
            set
            {
                if (mainView == value)
                    return;
                mainView?.Detach();
                mainView = value;
                if (value == null)
                    return;
                if (value.GridControl != this)
                    value.GridControl = this;
                else
                    value.Attach();
            }
        }

        /// <summary>
        /// FocusedView always gives MainView in this stub, while DevExpress gives whichever view
        /// has focus, which can be a detail view.
        /// </summary>
        public BaseView FocusedView => mainView;

        public object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                mainView?.SetDataSource(value);
            }
        }

        public GraphicsCache CreateGraphicsCache()
        {
            return new GraphicsCache(Grid.CreateGraphics());
        }

        /// <summary>
        /// BeginInit does nothing in this stub, and only EndInit attaches the main view;
        /// DevExpress's GridControl uses BeginInit to hold back initializing and updating its views
        /// until EndInit.
        /// </summary>
        public void BeginInit()
        {
        }

        public void EndInit()
        {
            mainView?.Attach();
        }

        internal void RaiseKeyDown(KeyEventArgs e)
        {
            OnKeyDown(e);
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            // Controls the program puts into the grid (e.g. over a column header) stay above the table.
            if (e.Control != Grid)
                e.Control.BringToFront();
        }
    }

    /// <summary>
    /// The DataGridView inside GridControl; double buffered so owner-drawn cells do not flicker.
    /// </summary>
    internal class GridDataGridView : DataGridView
    {
        public GridDataGridView()
        {
            DoubleBuffered = true;
            VirtualMode = true;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            AllowUserToResizeRows = false;
            AutoGenerateColumns = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            EditMode = DataGridViewEditMode.EditOnKeystrokeOrF2;
            RowHeadersWidth = 24;
            BackgroundColor = SystemColors.Window;
            ShowCellErrors = true;
            ShowCellToolTips = true;
        }

        protected override void OnSizeChanged(System.EventArgs e)
        {
            base.OnSizeChanged(e);
            FillColumns();
        }

        /// <summary>
        /// Mono scrolls the columns a whole column at a time over a scroll bar whose range is in
        /// pixels and can end before the last column shows; the range is made to reach every column.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int width = 0;
            foreach (DataGridViewColumn column in Columns)
            {
                if (column.Visible)
                {
                    width += column.Width;
                }
            }
            HorizontalScrollBar.Maximum = width + HorizontalScrollBar.LargeChange - 1;
        }

        /// <summary>
        /// The columns share the grid's width in the ratio of their designed widths (ColumnAutoWidth);
        /// fixed-width columns keep theirs.
        /// </summary>
        internal void FillColumns()
        {
            List<DataGridViewColumn> columns = new List<DataGridViewColumn>();
            int available = ClientSize.Width - (RowHeadersVisible ? RowHeadersWidth : 0) - 2;
            foreach (DataGridViewColumn column in Columns)
            {
                if (!column.Visible)
                {
                    continue;
                }
                if (column.Tag is Columns.GridColumn gridColumn && !gridColumn.OptionsColumn.FixedWidth)
                {
                    columns.Add(column);
                }
                else
                {
                    available -= column.Width;
                }
            }
            if (VerticalScrollBar.Visible)
            {
                available -= VerticalScrollBar.Width;
            }
            float total = 0;
            columns.ForEach(c => total += c.FillWeight);
            if (available <= 0 || total <= 0)
            {
                return;
            }
            foreach (DataGridViewColumn column in columns)
            {
                column.Width = System.Math.Max(column.MinimumWidth, (int)(available * column.FillWeight / total));
            }
        }
    }

    public class ControlNavigator : Control
    {
        public ControlNavigator()
        {
            Appearance = new AppearanceObject();
            Visible = false;
        }

        public AppearanceObject Appearance { get; }
    }

    public class GridRepositoryItemCollection : IEnumerable<RepositoryItem>
    {
        private readonly List<RepositoryItem> items = new List<RepositoryItem>();

        public int Count => items.Count;

        public RepositoryItem this[int index] => items[index];

        public void Add(RepositoryItem item)
        {
            items.Add(item);
        }

        public void AddRange(RepositoryItem[] range)
        {
            items.AddRange(range);
        }

        public IEnumerator<RepositoryItem> GetEnumerator() => items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => items.GetEnumerator();
    }

    public class ViewRepositoryCollection : IEnumerable<BaseView>
    {
        private readonly List<BaseView> views = new List<BaseView>();

        public int Count => views.Count;

        public BaseView this[int index] => views[index];

        public void Add(BaseView view)
        {
            views.Add(view);
        }

        public void AddRange(BaseView[] range)
        {
            views.AddRange(range);
        }

        public IEnumerator<BaseView> GetEnumerator() => views.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => views.GetEnumerator();
    }
}
