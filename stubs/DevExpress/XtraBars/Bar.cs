// Stands in for the DevExpress WinForms suite: bars, their links and pop-up menus (XtraBars).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraBars
{
    internal interface ILinkOwner
    {
        void OnLinksChanged();
    }

    /// <summary>
    /// Something that holds item links: a bar or a pop-up menu. When its links change it rebuilds the
    /// strip items it has made.
    /// </summary>
    public abstract class LinkContainer : Component, ILinkOwner
    {
        protected LinkContainer()
        {
            ItemLinks = new BarItemLinkCollection(this);
            LinksPersistInfo = new LinksInfo(ItemLinks);
        }

        public BarItemLinkCollection ItemLinks { get; }

        public LinksInfo LinksPersistInfo { get; }

        public abstract void OnLinksChanged();
    }

    internal enum BarItemPlace
    {
        Menu,
        MainMenu,
        ToolBar,
        StatusBar
    }

    /// <summary>
    /// A main menu, tool bar or status bar: a MenuStrip, ToolStrip or StatusStrip of its item links.
    /// </summary>
    public class Bar : LinkContainer
    {
        private ToolStrip strip;
        private BarItemPlace place = BarItemPlace.ToolBar;
        private string text = string.Empty;

        public Bar()
        {
            OptionsBar = new BarOptions();
        }

        public Bar(BarManager manager, string name)
            : this()
        {
            BarName = name;
            manager?.Bars.Add(this);
        }

        public BarManager Manager { get; internal set; }

        public string BarName { get; set; }

        public string Text
        {
            get { return text; }
            set
            {
                text = value ?? string.Empty;
                if (strip != null)
                    strip.Text = text;
            }
        }

        public BarOptions OptionsBar { get; }

        /// <summary>
        /// Nothing in Bar reads DockStyle, CanDockStyle, DockCol, DockRow or FloatLocation, unlike
        /// DevExpress, where they decide where a bar docks or floats.
        /// </summary>
        public BarDockStyle DockStyle { get; set; } = BarDockStyle.Top;

        public BarCanDockStyle CanDockStyle { get; set; } = BarCanDockStyle.All;

        public int DockCol { get; set; }

        public int DockRow { get; set; }

        public Point FloatLocation { get; set; }

        public int BarItemVertIndent { get; set; }

        public bool Visible
        {
            // Before GetStrip has made the strip, the getter gives true and a value that is set is
            // dropped, whereas a DevExpress bar keeps its Visible setting.
            get { return strip == null || strip.Visible; }
            set
            {
                if (strip != null)
                    strip.Visible = value;
            }
        }

        public void AddItem(BarItem item)
        {
            ItemLinks.Add(item);
        }

        internal ToolStrip GetStrip(bool mainMenu, bool statusBar)
        {
            if (strip == null)
            {
                if (mainMenu)
                {
                    strip = new MenuStrip();
                    place = BarItemPlace.MainMenu;
                }
                else if (statusBar)
                {
                    strip = new StatusStrip { SizingGrip = false };
                    place = BarItemPlace.StatusBar;
                }
                else
                {
                    strip = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden };
                    place = BarItemPlace.ToolBar;
                }
                strip.Name = BarName;
                strip.Text = text;
                if (OptionsBar.MinHeight > 0)
                    strip.MinimumSize = new Size(0, OptionsBar.MinHeight);
                ItemLinks.Fill(strip.Items, place);
            }
            return strip;
        }

        public override void OnLinksChanged()
        {
            if (strip != null)
                ItemLinks.Fill(strip.Items, place);
        }
    }

    /// <summary>
    /// Bar reads only MinHeight from these, in GetStrip, whereas DevExpress uses the other options
    /// for the customization button, the drag border and whether a bar fills its row.
    /// </summary>
    public class BarOptions
    {
        public bool AllowQuickCustomization { get; set; } = true;

        public bool DisableClose { get; set; }

        public bool DisableCustomization { get; set; }

        public bool DrawDragBorder { get; set; } = true;

        public int MinHeight { get; set; }

        public bool UseWholeRow { get; set; }
    }

    /// <summary>
    /// A pop-up menu of item links, shown as a ContextMenuStrip.
    /// </summary>
    public class PopupMenu : LinkContainer, ISupportInitialize, IDXDropDownControl
    {
        private ContextMenuStrip menu;

        public PopupMenu()
        {
        }

        public PopupMenu(IContainer container)
            : this()
        {
            container?.Add(this);
        }

        public BarManager Manager { get; set; }

        public string Name { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        internal ContextMenuStrip Menu
        {
            get
            {
                if (menu == null)
                {
                    menu = new ContextMenuStrip();
                    ItemLinks.Fill(menu.Items, BarItemPlace.Menu);
                }
                return menu;
            }
        }

        public void ShowPopup(Point screenPoint)
        {
            Menu.Show(screenPoint);
        }

        public void ShowPopup(Control control, Point point)
        {
            Menu.Show(control, point);
        }

        /// <summary>
        /// Shown by a drop-down button at a screen point.
        /// </summary>
        void IDXDropDownControl.Show(Control owner, Point location)
        {
            Menu.Show(location);
        }

        public void HidePopup()
        {
            menu?.Close();
        }

        public override void OnLinksChanged()
        {
            if (menu != null)
                ItemLinks.Fill(menu.Items, BarItemPlace.Menu);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                menu?.Dispose();
            base.Dispose(disposing);
        }
    }

    public class BarItemLink
    {
        internal BarItemLink(BarItem item, bool beginGroup, int width)
        {
            Item = item;
            BeginGroup = beginGroup;
            Width = width;
        }

        public BarItem Item { get; }

        public bool BeginGroup { get; set; }

        public int Width { get; set; }

        public string Caption => Item.Caption;
    }

    public class BarItemLinkCollection : IEnumerable<BarItemLink>
    {
        private readonly List<BarItemLink> links = new List<BarItemLink>();
        private readonly ILinkOwner owner;

        internal BarItemLinkCollection(ILinkOwner owner)
        {
            this.owner = owner;
        }

        public int Count => links.Count;

        public BarItemLink this[int index] => links[index];

        public BarItemLink Add(BarItem item)
        {
            return Add(item, false);
        }

        public BarItemLink Add(BarItem item, bool beginGroup)
        {
            var link = new BarItemLink(item, beginGroup, 0);
            AddLinks(new[] { link });
            return link;
        }

        internal void AddLinks(IEnumerable<BarItemLink> range)
        {
            links.AddRange(range.Where(l => l.Item != null));
            owner.OnLinksChanged();
        }

        public void Clear()
        {
            links.Clear();
            owner.OnLinksChanged();
        }

        /// <summary>
        /// Makes the strip items of the links, with a separator before each link that begins a group.
        /// </summary>
        internal List<ToolStripItem> CreateToolStripItems(BarItemPlace place)
        {
            var result = new List<ToolStripItem>();
            foreach (var link in links)
            {
                if (link.BeginGroup && result.Count > 0)
                    result.Add(new ToolStripSeparator());
                var stripItem = link.Item.CreateToolStripItem(link, place);
                if (stripItem != null)
                    result.Add(stripItem);
            }
            return result;
        }

        /// <summary>
        /// Replaces the items of a strip collection, letting the bar items forget the old ones.
        /// </summary>
        internal void Fill(ToolStripItemCollection target, BarItemPlace place)
        {
            var old = target.Cast<ToolStripItem>().ToList();
            target.Clear();
            foreach (var stripItem in old)
                BarItem.Release(stripItem);
            target.AddRange(CreateToolStripItems(place).ToArray());
        }

        public IEnumerator<BarItemLink> GetEnumerator() => links.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => links.GetEnumerator();
    }

    public class LinksInfo
    {
        private readonly BarItemLinkCollection links;

        internal LinksInfo(BarItemLinkCollection links)
        {
            this.links = links;
        }

        public void Add(LinkPersistInfo info)
        {
            AddRange(new[] { info });
        }

        public void AddRange(LinkPersistInfo[] range)
        {
            // Only Item, BeginGroup and Width carry over into the link, so a link saved with
            // Visible false is still added and shown, unlike DevExpress, which hides it.
            links.AddLinks(range.Where(i => i != null).Select(i => new BarItemLink(i.Item, i.BeginGroup, i.Width)).ToList());
        }
    }

    /// <summary>
    /// One link of a bar or menu as the designer writes it.
    /// </summary>
    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item)
            : this(item, false)
        {
        }

        public LinkPersistInfo(BarItem item, bool beginGroup)
        {
            Item = item;
            BeginGroup = beginGroup;
            Visible = true;
        }

        public LinkPersistInfo(BarLinkUserDefines userDefine, BarItem item, string keyTip, bool beginGroup, bool visible, bool mostRecentlyUsed, int width)
        {
            UserDefine = userDefine;
            Item = item;
            KeyTip = keyTip;
            BeginGroup = beginGroup;
            Visible = visible;
            MostRecentlyUsed = mostRecentlyUsed;
            Width = (userDefine & BarLinkUserDefines.Width) != 0 ? width : 0;
        }

        public BarItem Item { get; }

        public bool BeginGroup { get; }

        public BarLinkUserDefines UserDefine { get; }

        public string KeyTip { get; }

        public bool Visible { get; }

        public bool MostRecentlyUsed { get; }

        public int Width { get; }
    }

    [Flags]
    public enum BarLinkUserDefines
    {
        None = 0,
        Caption = 1,
        Glyph = 2,
        PaintStyle = 4,
        Width = 8,
        KeyTip = 16
    }
}
