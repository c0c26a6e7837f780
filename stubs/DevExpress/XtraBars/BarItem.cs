// Stands in for the DevExpress WinForms suite: bar items (XtraBars): buttons, check items, sub-menus, static texts and editors, shown as ToolStrip items.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Svg;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraBars
{
    /// <summary>
    /// A command of a bar manager. Every link of the item on a bar or in a menu is one ToolStrip item;
    /// changing the item (caption, enabled, visibility, check) updates all of them.
    /// </summary>
    public class BarItem : Component
    {
        private readonly List<ToolStripItem> stripItems = new List<ToolStripItem>();
        private string caption = string.Empty;
        private bool enabled = true;
        private BarItemVisibility visibility = BarItemVisibility.Always;
        private string hint;
        private BarItemLinkAlignment alignment;
        private BarShortcut itemShortcut;
        private int updateLevel;

        public BarItem()
        {
            ImageOptions = new BarItemImageOptions(this);
        }

        public BarManager Manager { get; set; }

        public string Name { get; set; }

        public int Id { get; set; }

        public object Tag { get; set; }

        public string Description { get; set; }

        public BarItemImageOptions ImageOptions { get; }

        public BarItemPaintStyle PaintStyle { get; set; }

        public BorderStyles Border { get; set; }

        /// <summary>
        /// Only stored in this stub. Strip items show Hint as their tool tip, while DevExpress
        /// shows this super tip on hover.
        /// </summary>
        public SuperToolTip SuperTip { get; set; }

        public event ItemClickEventHandler ItemClick;

        public string Caption
        {
            get { return caption; }
            set
            {
                caption = value ?? string.Empty;
                UpdateStripItems();
            }
        }

        public bool Enabled
        {
            get { return enabled; }
            set
            {
                enabled = value;
                UpdateStripItems();
            }
        }

        public BarItemVisibility Visibility
        {
            get { return visibility; }
            set
            {
                visibility = value;
                UpdateStripItems();
            }
        }

        public string Hint
        {
            get { return hint; }
            set
            {
                hint = value;
                UpdateStripItems();
            }
        }

        public BarItemLinkAlignment Alignment
        {
            get { return alignment; }
            set
            {
                alignment = value;
                UpdateStripItems();
            }
        }

        public BarShortcut ItemShortcut
        {
            get { return itemShortcut; }
            set
            {
                itemShortcut = value;
                UpdateStripItems();
            }
        }

        public void BeginUpdate()
        {
            updateLevel++;
        }

        public void EndUpdate()
        {
            if (updateLevel > 0)
                updateLevel--;
            UpdateStripItems();
        }

        public void PerformClick()
        {
            OnClick(null);
        }

        internal IEnumerable<ToolStripItem> StripItems => stripItems;

        internal void RefreshImage()
        {
            UpdateStripItems();
        }

        /// <summary>
        /// Makes the strip item of one link: a menu item in a menu, a button on a tool bar.
        /// </summary>
        internal virtual ToolStripItem CreateToolStripItem(BarItemLink link, BarItemPlace place)
        {
            ToolStripItem stripItem;
            if (place == BarItemPlace.Menu || place == BarItemPlace.MainMenu)
                stripItem = new ToolStripMenuItem();
            else
                stripItem = new ToolStripButton();
            stripItem.Click += (sender, e) => OnClick(link);
            Register(stripItem, link);
            return stripItem;
        }

        internal void Register(ToolStripItem stripItem, BarItemLink link)
        {
            stripItem.Tag = link;
            stripItems.Add(stripItem);
            UpdateStripItem(stripItem);
        }

        /// <summary>
        /// Lets the item forget a strip item that left its strip (and the items of its drop-down).
        /// </summary>
        internal static void Release(ToolStripItem stripItem)
        {
            if (stripItem is ToolStripDropDownItem dropDown)
            {
                foreach (var child in dropDown.DropDownItems.Cast<ToolStripItem>().ToList())
                    Release(child);
            }
            if (stripItem.Tag is BarItemLink link)
                link.Item.stripItems.Remove(stripItem);
        }

        protected void UpdateStripItems()
        {
            if (updateLevel > 0)
                return;
            foreach (var stripItem in stripItems.ToList())
                UpdateStripItem(stripItem);
        }

        internal virtual void UpdateStripItem(ToolStripItem stripItem)
        {
            if (!(stripItem is ToolStripControlHost))
                stripItem.Text = caption;
            stripItem.Name = Name;
            stripItem.Enabled = enabled;
            stripItem.Visible = visibility != BarItemVisibility.Never && visibility != BarItemVisibility.OnlyInCustomizing;
            stripItem.ToolTipText = hint;
            stripItem.Alignment = alignment == BarItemLinkAlignment.Right ? ToolStripItemAlignment.Right : ToolStripItemAlignment.Left;
            if (stripItem.Tag is BarItemLink link && link.Width > 0 && !(stripItem is ToolStripMenuItem))
                stripItem.Width = link.Width;
            stripItem.Image = ImageOptions.GetImage();
            if (stripItem is ToolStripMenuItem menuItem && itemShortcut != null)
                menuItem.ShortcutKeys = itemShortcut.Key;
        }

        internal virtual void OnClick(BarItemLink link)
        {
            var e = new ItemClickEventArgs(this, link);
            ItemClick?.Invoke(this, e);
            Manager?.RaiseItemClick(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (var stripItem in stripItems.ToList())
                {
                    stripItem.Owner?.Items.Remove(stripItem);
                    stripItem.Dispose();
                }
                stripItems.Clear();
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// A button; with ButtonStyle Check it stays pressed while Down is true.
    /// </summary>
    public class BarButtonItem : BarItem
    {
        private bool down;
        private BarButtonStyle buttonStyle;

        public BarButtonItem()
        {
        }

        public BarButtonItem(BarManager manager, string caption)
        {
            Caption = caption;
            manager?.Items.Add(this);
        }

        public BarButtonStyle ButtonStyle
        {
            get { return buttonStyle; }
            set
            {
                buttonStyle = value;
                UpdateStripItems();
            }
        }

        public bool Down
        {
            get { return down; }
            set
            {
                down = value;
                UpdateStripItems();
            }
        }

        /// <summary>
        /// In this stub AllowAllUp only stops a pressed Check button from being clicked up. There
        /// is no group index, so pressing one button never releases others as it does in
        /// DevExpress.
        /// </summary>
        public bool AllowAllUp { get; set; } = true;

        internal override void UpdateStripItem(ToolStripItem stripItem)
        {
            base.UpdateStripItem(stripItem);
            var isDown = (buttonStyle == BarButtonStyle.Check || buttonStyle == BarButtonStyle.CheckDropDown) && down;
            if (stripItem is ToolStripMenuItem menuItem)
                menuItem.Checked = isDown;
            else if (stripItem is ToolStripButton button)
                button.Checked = isDown;
        }

        internal override void OnClick(BarItemLink link)
        {
            if (buttonStyle == BarButtonStyle.Check && (AllowAllUp || !down))
                Down = !down;
            base.OnClick(link);
        }
    }

    /// <summary>
    /// A check item: a click toggles Checked.
    /// </summary>
    public class BarCheckItem : BarItem
    {
        private bool isChecked;

        public BarCheckItem()
        {
        }

        public BarCheckItem(BarManager manager, bool check)
        {
            isChecked = check;
            manager?.Items.Add(this);
        }

        public BarCheckItem(BarManager manager)
            : this(manager, false)
        {
        }

        public event ItemClickEventHandler CheckedChanged;

        public bool Checked
        {
            get { return isChecked; }
            set
            {
                if (isChecked == value)
                    return;
                isChecked = value;
                UpdateStripItems();
                CheckedChanged?.Invoke(this, new ItemClickEventArgs(this, null));
            }
        }

        internal override void UpdateStripItem(ToolStripItem stripItem)
        {
            base.UpdateStripItem(stripItem);
            if (stripItem is ToolStripMenuItem menuItem)
                menuItem.Checked = isChecked;
            else if (stripItem is ToolStripButton button)
                button.Checked = isChecked;
        }

        internal override void OnClick(BarItemLink link)
        {
            Checked = !isChecked;
            base.OnClick(link);
        }
    }

    /// <summary>
    /// A sub-menu of item links.
    /// </summary>
    public class BarSubItem : BarItem, ILinkOwner
    {
        public BarSubItem()
        {
            ItemLinks = new BarItemLinkCollection(this);
            LinksPersistInfo = new LinksInfo(ItemLinks);
        }

        public BarSubItem(BarManager manager, string caption)
            : this()
        {
            Caption = caption;
            manager?.Items.Add(this);
        }

        public BarItemLinkCollection ItemLinks { get; }

        public LinksInfo LinksPersistInfo { get; }

        public event EventHandler Popup;

        public BarItemLink AddItem(BarItem item)
        {
            return ItemLinks.Add(item);
        }

        internal override ToolStripItem CreateToolStripItem(BarItemLink link, BarItemPlace place)
        {
            ToolStripDropDownItem stripItem;
            if (place == BarItemPlace.Menu || place == BarItemPlace.MainMenu)
                stripItem = new ToolStripMenuItem();
            else
                stripItem = new ToolStripDropDownButton();
            stripItem.DropDownOpening += (sender, e) => Popup?.Invoke(this, EventArgs.Empty);
            ItemLinks.Fill(stripItem.DropDownItems, BarItemPlace.Menu);
            Register(stripItem, link);
            return stripItem;
        }

        void ILinkOwner.OnLinksChanged()
        {
            foreach (var stripItem in StripItems.OfType<ToolStripDropDownItem>().ToList())
                ItemLinks.Fill(stripItem.DropDownItems, BarItemPlace.Menu);
        }
    }

    /// <summary>
    /// A text (with an optional image); in a status bar it takes the free width.
    /// </summary>
    public class BarStaticItem : BarItem
    {
        /// <summary>
        /// Only stored in this stub: a status-bar label springs unless it is aligned right, whereas
        /// DevExpress sizes the item by AutoSize.
        /// </summary>
        public bool AutoSize { get; set; } = true;

        public StringAlignment TextAlignment { get; set; }

        internal override ToolStripItem CreateToolStripItem(BarItemLink link, BarItemPlace place)
        {
            ToolStripItem stripItem;
            if (place == BarItemPlace.StatusBar)
                stripItem = new ToolStripStatusLabel { Spring = Alignment != BarItemLinkAlignment.Right, TextAlign = ContentAlignment.MiddleLeft };
            else if (place == BarItemPlace.Menu || place == BarItemPlace.MainMenu)
                stripItem = new ToolStripMenuItem { Enabled = false };
            else
                stripItem = new ToolStripLabel();
            stripItem.ImageAlign = ContentAlignment.MiddleLeft;
            stripItem.Click += (sender, e) => OnClick(link);
            Register(stripItem, link);
            return stripItem;
        }

        internal override void UpdateStripItem(ToolStripItem stripItem)
        {
            base.UpdateStripItem(stripItem);
            stripItem.DisplayStyle = stripItem.Image != null && PaintStyle != BarItemPaintStyle.Caption
                ? ToolStripItemDisplayStyle.ImageAndText
                : ToolStripItemDisplayStyle.Text;
        }
    }

    public class BarItemImageOptions
    {
        private readonly BarItem owner;
        private SvgImage svgImage;
        private Image image;
        private Size svgImageSize;

        internal BarItemImageOptions(BarItem owner)
        {
            this.owner = owner;
        }

        public SvgImage SvgImage
        {
            get { return svgImage; }
            set
            {
                svgImage = value;
                Changed();
            }
        }

        public Size SvgImageSize
        {
            get { return svgImageSize; }
            set
            {
                svgImageSize = value;
                Changed();
            }
        }

        public Image Image
        {
            get { return image; }
            set
            {
                image = value;
                Changed();
            }
        }

        internal Image GetImage()
        {
            if (image != null)
                return image;
            if (svgImage == null)
                return null;
            var size = svgImageSize.IsEmpty ? new Size(16, 16) : svgImageSize;
            return svgImage.Render(size, null);
        }

        private void Changed()
        {
            owner.RefreshImage();
        }
    }

    public class BarShortcut
    {
        public BarShortcut(Keys key)
        {
            Key = key;
        }

        public Keys Key { get; }

        public bool IsExist => Key != Keys.None;
    }

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item, BarItemLink link)
        {
            Item = item;
            Link = link;
        }

        public BarItem Item { get; }

        public BarItemLink Link { get; }
    }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public enum BarButtonStyle
    {
        Default,
        Check,
        DropDown,
        CheckDropDown
    }

    public enum BarItemVisibility
    {
        Always,
        Never,
        OnlyInCustomizing,
        OnlyInRuntime
    }

    public enum BarItemLinkAlignment
    {
        Default,
        Left,
        Right
    }

    public enum BarItemPaintStyle
    {
        Standard,
        Caption,
        CaptionInMenu,
        CaptionGlyph
    }
}
