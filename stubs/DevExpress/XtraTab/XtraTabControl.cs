// Stands in for the DevExpress WinForms suite: tab control and tab pages (a WinForms TabControl).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;

namespace DevExpress.XtraTab
{
    public enum TabHeaderLocation
    {
        Top,
        Bottom,
        Left,
        Right
    }

    public enum TabOrientation
    {
        Default,
        Horizontal,
        Vertical
    }

    public interface IXtraTab
    {
        Control OwnerControl { get; }

        int PageCount { get; }
    }

    public class TabPageChangedEventArgs : EventArgs
    {
        public TabPageChangedEventArgs(XtraTabPage prevPage, XtraTabPage page)
        {
            PrevPage = prevPage;
            Page = page;
        }

        public XtraTabPage PrevPage { get; }

        public XtraTabPage Page { get; }
    }

    public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);

    public class TabPageEventArgs : EventArgs
    {
        public TabPageEventArgs(XtraTabPage page)
        {
            Page = page;
        }

        public XtraTabPage Page { get; }
    }

    public delegate void TabPageEventHandler(object sender, TabPageEventArgs e);

    /// <summary>A page of an XtraTabControl.</summary>
    public class XtraTabPage : TabPage
    {
        public XtraTabPage()
        {
            UseVisualStyleBackColor = true;
            Appearance = new AppearanceObject();
            ImageOptions = new ImageOptions();
        }

        public XtraTabControl TabControl => Parent as XtraTabControl;

        public AppearanceObject Appearance { get; }

        public ImageOptions ImageOptions { get; }
    }

    /// <summary>The pages of an XtraTabControl.</summary>
    public class XtraTabPageCollection : IEnumerable<XtraTabPage>
    {
        private readonly XtraTabControl owner;

        internal XtraTabPageCollection(XtraTabControl owner)
        {
            this.owner = owner;
        }

        public int Count => owner.BaseTabPages.Count;

        public XtraTabPage this[int index] => (XtraTabPage)owner.BaseTabPages[index];

        public int IndexOf(XtraTabPage page)
        {
            return owner.BaseTabPages.IndexOf(page);
        }

        public bool Contains(XtraTabPage page)
        {
            return owner.BaseTabPages.Contains(page);
        }

        public void Add(XtraTabPage page)
        {
            owner.BaseTabPages.Add(page);
        }

        public XtraTabPage Add(string text)
        {
            XtraTabPage page = new XtraTabPage { Text = text };
            Add(page);
            return page;
        }

        public void AddRange(XtraTabPage[] pages)
        {
            foreach (XtraTabPage page in pages)
            {
                Add(page);
            }
        }

        public void Insert(int index, XtraTabPage page)
        {
            owner.BaseTabPages.Insert(index, page);
        }

        public void Remove(XtraTabPage page)
        {
            owner.BaseTabPages.Remove(page);
        }

        public void RemoveAt(int index)
        {
            owner.BaseTabPages.RemoveAt(index);
        }

        public void Clear()
        {
            Clear(false);
        }

        /// <summary>Removes every page (disposing them when asked).</summary>
        public void Clear(bool disposePages)
        {
            List<XtraTabPage> pages = this.ToList();
            owner.BaseTabPages.Clear();
            if (disposePages)
            {
                foreach (XtraTabPage page in pages)
                {
                    page.Dispose();
                }
            }
        }

        public IEnumerator<XtraTabPage> GetEnumerator()
        {
            return owner.BaseTabPages.Cast<XtraTabPage>().ToList().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>A WinForms tab control with XtraTabPage pages, header placement and page events.</summary>
    public class XtraTabControl : TabControl, ISupportInitialize, ISupportLookAndFeel, IXtraTab
    {
        private XtraTabPage previousPage;
        private TabHeaderLocation headerLocation = TabHeaderLocation.Top;
        private int updateCount;

        public XtraTabControl()
        {
            // Unlike DevExpress, which paints headers and pages from its look and feel and the
            // page appearance, this stub only holds both objects, and the WinForms TabControl
            // draws everything.
            LookAndFeel = new UserLookAndFeel(this);
            TabPages = new XtraTabPageCollection(this);
            AppearancePage = new AppearanceObject();
        }

        public new event TabPageChangedEventHandler SelectedPageChanged;

        public event TabPageEventHandler PageRemoved;

        public UserLookAndFeel LookAndFeel { get; }

        public new XtraTabPageCollection TabPages { get; }

        internal TabPageCollection BaseTabPages => base.TabPages;

        public AppearanceObject AppearancePage { get; }

        /// <summary>
        /// This stub only stores the value and never applies it, unlike DevExpress, where Vertical
        /// turns the header text on its side.
        /// </summary>
        public TabOrientation HeaderOrientation { get; set; }

        public virtual TabHeaderLocation HeaderLocation
        {
            get => headerLocation;
            set
            {
                headerLocation = value;
                switch (value)
                {
                    case TabHeaderLocation.Bottom:
                        Alignment = TabAlignment.Bottom;
                        break;
                    case TabHeaderLocation.Left:
                        Alignment = TabAlignment.Left;
                        break;
                    case TabHeaderLocation.Right:
                        Alignment = TabAlignment.Right;
                        break;
                    default:
                        Alignment = TabAlignment.Top;
                        break;
                }
            }
        }

        /// <summary>Null while Mono's selected index still points past a page just removed, before it moves the index.</summary>
        public XtraTabPage SelectedTabPage
        {
            get => SelectedIndex < TabCount ? SelectedTab as XtraTabPage : null;
            set => SelectedTab = value;
        }

        public int SelectedTabPageIndex
        {
            get => SelectedIndex;
            set => SelectedIndex = value;
        }

        Control IXtraTab.OwnerControl => this;

        int IXtraTab.PageCount => TabPages.Count;

        public void BeginUpdate()
        {
            updateCount++;
            SuspendLayout();
        }

        public void EndUpdate()
        {
            if (updateCount > 0)
            {
                updateCount--;
            }
            ResumeLayout(true);
            if (updateCount == 0 && SelectedIndex < 0 && TabCount > 0)
            {
                SelectedIndex = 0;
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>The size of the control whose page client area has the given size.</summary>
        public Size CalcSizeByPageClient(Size clientSize)
        {
            // This is an estimate from WinForms sizes, not from DevExpress's own header and border
            // metrics. The frame is the gap between the control and its display rectangle. When
            // there is no gap, it falls back to 8 pixels across and the header height plus 8 down:
            // a 200 by 100 client with an ItemSize height of 18 gives 208 by 126.
            Rectangle display = DisplayRectangle;
            int extraWidth = Math.Max(0, Width - display.Width);
            int extraHeight = Math.Max(0, Height - display.Height);
            if (extraWidth == 0 && extraHeight == 0)
            {
                extraWidth = 8;
                extraHeight = ItemSize.Height + 8;
            }
            return new Size(clientSize.Width + extraWidth, clientSize.Height + extraHeight);
        }

        protected virtual void OnTabPageAdded(XtraTabPage page)
        {
        }

        protected virtual void OnTabPageRemoved(XtraTabPage page)
        {
            PageRemoved?.Invoke(this, new TabPageEventArgs(page));
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control is XtraTabPage page)
            {
                OnTabPageAdded(page);
                if (TabCount == 1)
                {
                    OnSelectedIndexChanged(EventArgs.Empty);
                }
            }
        }

        protected override void OnControlRemoved(ControlEventArgs e)
        {
            base.OnControlRemoved(e);
            if (e.Control is XtraTabPage page)
            {
                OnTabPageRemoved(page);
            }
        }

        /// <summary>No page is shown while the control is being updated, so a removed page's neighbour isn't created on the way out.</summary>
        protected override void OnSelecting(TabControlCancelEventArgs e)
        {
            e.Cancel = updateCount > 0;
            base.OnSelecting(e);
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            XtraTabPage page = SelectedTabPage;
            if (page == previousPage)
            {
                return;
            }
            XtraTabPage previous = previousPage;
            previousPage = page;
            SelectedPageChanged?.Invoke(this, new TabPageChangedEventArgs(previous, page));
        }
    }
}
