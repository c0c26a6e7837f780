// Stands in for the DevExpress WinForms suite: layout items (a control with its caption, empty space, groups, tabs).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraLayout.Utils;
using Padding = DevExpress.XtraLayout.Utils.Padding;

namespace DevExpress.XtraLayout
{
    public enum SizeConstraintsType
    {
        Default,
        SupportHorzAlignment,
        Custom
    }

    public enum TextAlignModeItem
    {
        UseParentOptions,
        AutoSize,
        CustomSize
    }

    public enum TextAlignModeGroup
    {
        UseParentOptions,
        AlignLocal,
        AutoSize,
        CustomSize
    }

    public class BaseLayoutItemOptionsToolTip
    {
        public string ToolTip { get; set; }

        public string ToolTipTitle { get; set; }

        public ToolTipIconType ToolTipIconType { get; set; }
    }

    public class LayoutItemImageOptions : ImageOptions
    {
    }

    public class LayoutItemOptionsPrint
    {
        public AppearanceObject AppearanceItem { get; } = new AppearanceObject();

        public AppearanceObject AppearanceItemCaption { get; } = new AppearanceObject();
    }

    public class OptionsItemText
    {
        public TextAlignModeGroup TextAlignMode { get; set; }

        public int TextToControlDistance { get; set; } = 5;
    }

    /// <summary>
    /// A rectangle of a layout: its <see cref="Location"/> (within the content of its group) and
    /// <see cref="Size"/>, a caption (<see cref="Text"/>, shown when <see cref="TextVisible"/>)
    /// and a visibility. Changes make the owning layout control place its items again.
    /// </summary>
    public abstract class BaseLayoutItem : Component, ISupportInitialize
    {
        private Point location;
        private Size size;
        private string text = string.Empty;
        private bool textVisible = true;
        private LayoutVisibility visibility = LayoutVisibility.Always;
        private bool enabled = true;
        private Padding padding;
        private Padding spacing = Padding.Empty;
        private Size textSize;
        private Size minSize;
        private Size maxSize;
        private int updateCount;

        protected BaseLayoutItem()
        {
            padding = DefaultPadding;
            AppearanceItemCaption = new AppearanceObject();
            AppearanceItemCaption.Changed += (s, e) => OnItemChanged();
            OptionsToolTip = new BaseLayoutItemOptionsToolTip();
            ImageOptions = new LayoutItemImageOptions();
        }

        public event EventHandler Click;

        public event EventHandler DoubleClick;

        public string Name { get; set; }

        public object Tag { get; set; }

        public string CustomizationFormText { get; set; }

        public bool AllowHotTrack { get; set; }

        public bool StartNewLine { get; set; }

        public LayoutControlGroup Parent { get; internal set; }

        public LayoutControl Owner { get; internal set; }

        public bool IsDisposing { get; private set; }

        public AppearanceObject AppearanceItemCaption { get; }

        public BaseLayoutItemOptionsToolTip OptionsToolTip { get; }

        public LayoutItemImageOptions ImageOptions { get; }

        public SizeConstraintsType SizeConstraintsType { get; set; }

        public Locations TextLocation { get; set; }

        public TextAlignModeItem TextAlignMode { get; set; }

        public int TextToControlDistance { get; set; } = 5;

        /// <summary>Where the item was last placed, in layout control coordinates.</summary>
        public Rectangle Bounds { get; internal set; }

        public Point Location
        {
            get => location;
            set { location = value; OnItemChanged(); }
        }

        public Size Size
        {
            get => size;
            set { size = value; OnItemChanged(); }
        }

        public int Width
        {
            get => size.Width;
            set => Size = new Size(value, size.Height);
        }

        public int Height
        {
            get => size.Height;
            set => Size = new Size(size.Width, value);
        }

        public int X => location.X;

        public int Y => location.Y;

        public virtual string Text
        {
            get => text;
            set { text = value ?? string.Empty; OnItemChanged(); }
        }

        public bool TextVisible
        {
            get => textVisible;
            set { if (textVisible != value) { textVisible = value; OnItemChanged(); } }
        }

        public Size TextSize
        {
            get => textSize;
            set { if (textSize != value) { textSize = value; OnItemChanged(); } }
        }

        public LayoutVisibility Visibility
        {
            get => visibility;
            set { if (visibility != value) { visibility = value; OnItemChanged(); } }
        }

        public bool Enabled
        {
            get => enabled;
            set { if (enabled != value) { enabled = value; OnItemChanged(); } }
        }

        public Padding Padding
        {
            get => padding;
            set { padding = value ?? Padding.Empty; OnItemChanged(); }
        }

        public Padding Spacing
        {
            get => spacing;
            set { spacing = value ?? Padding.Empty; OnItemChanged(); }
        }

        public virtual Size MinSize
        {
            get => minSize.IsEmpty ? DefaultMinSize : minSize;
            set { minSize = value; OnItemChanged(); }
        }

        public virtual Size MaxSize
        {
            get => maxSize;
            set { maxSize = value; OnItemChanged(); }
        }

        public bool IsHidden => !LayoutVisibilityConvertor.ToBoolean(visibility);

        public bool IsUpdateLocked => updateCount > 0;

        protected virtual Padding DefaultPadding => new Padding(2, 2, 2, 2);

        protected virtual Size DefaultMinSize => new Size(10, 10);

        public virtual void BeginUpdate()
        {
            updateCount++;
        }

        public virtual void EndUpdate()
        {
            if (updateCount > 0)
            {
                updateCount--;
            }
            OnItemChanged();
        }

        /// <summary>Ends an update without placing the items again (used while they are being placed).</summary>
        internal void EndUpdateSilently()
        {
            if (updateCount > 0)
            {
                updateCount--;
            }
        }

        public void BeginInit()
        {
            BeginUpdate();
        }

        public void EndInit()
        {
            EndUpdate();
        }

        /// <summary>Places this item next to another one (or inside a group).</summary>
        public void Move(BaseLayoutItem target, InsertType insertType)
        {
            Move(target, insertType, MoveType.Outside);
        }

        public void Move(BaseLayoutItem target, InsertType insertType, MoveType moveType)
        {
            LayoutControlGroup group = moveType == MoveType.Inside && target is LayoutControlGroup targetGroup ? targetGroup : target.Parent;
            if (group == null)
            {
                return;
            }
            LayoutControl owner = Owner ?? group.Owner;
            owner?.BeginUpdate();
            try
            {
                Parent?.Items.Remove(this);
                Size itemSize = size;
                if (moveType == MoveType.Inside && target == group)
                {
                    Rectangle content = group.GetItemsBounds();
                    Rectangle anchor = content.IsEmpty ? new Rectangle(0, 0, Math.Max(10, group.Width), 0) : content;
                    PlaceBeside(group, new Rectangle(anchor.X, anchor.Y, anchor.Width, anchor.Height), insertType, null);
                }
                else
                {
                    PlaceBeside(group, new Rectangle(target.Location, target.Size), insertType, target);
                }
                group.Items.Add(this);
            }
            finally
            {
                owner?.EndUpdate();
            }
        }

        private void PlaceBeside(LayoutControlGroup group, Rectangle anchor, InsertType insertType, BaseLayoutItem target)
        {
            Size preferred = GetPreferredSize();
            switch (insertType)
            {
                case InsertType.Top:
                case InsertType.Bottom:
                {
                    int height = size.Height > 0 ? size.Height : preferred.Height;
                    int y = insertType == InsertType.Top ? anchor.Top : anchor.Bottom;
                    foreach (BaseLayoutItem item in group.Items)
                    {
                        if (item != this && item.location.Y >= y)
                        {
                            item.location = new Point(item.location.X, item.location.Y + height);
                        }
                    }
                    location = new Point(anchor.X, y);
                    size = new Size(Math.Max(anchor.Width, 10), height);
                    break;
                }
                default:
                {
                    int width = size.Width > 0 ? Math.Min(size.Width, Math.Max(10, anchor.Width - 10)) : Math.Min(preferred.Width, Math.Max(10, anchor.Width / 2));
                    if (this is LayoutControlItem controlItem && controlItem.Control is XtraEditors.CheckEdit check && check.AutoSizeInLayoutControl)
                    {
                        // A self-sizing check box takes only its own width beside the target.
                        width = Math.Min(check.CalcBestSize().Width + Padding.Width, Math.Max(10, anchor.Width / 2));
                    }
                    int height = Math.Max(anchor.Height, 10);
                    if (target != null)
                    {
                        if (insertType == InsertType.Left)
                        {
                            target.location = new Point(anchor.X + width, anchor.Y);
                            location = new Point(anchor.X, anchor.Y);
                        }
                        else
                        {
                            location = new Point(anchor.Right - width, anchor.Y);
                        }
                        target.size = new Size(Math.Max(10, anchor.Width - width), target.size.Height);
                    }
                    else
                    {
                        location = new Point(insertType == InsertType.Left ? anchor.X : anchor.Right - width, anchor.Y);
                    }
                    size = new Size(width, height);
                    break;
                }
            }
        }

        /// <summary>The size the item wants when it is given none.</summary>
        protected internal virtual Size GetPreferredSize()
        {
            return new Size(100, 26);
        }

        protected internal void OnItemChanged()
        {
            if (updateCount == 0)
            {
                Owner?.RequestArrange();
            }
        }

        protected internal virtual void RaiseClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
        }

        protected internal virtual void RaiseDoubleClick()
        {
            DoubleClick?.Invoke(this, EventArgs.Empty);
        }

        internal virtual void SetOwner(LayoutControl owner)
        {
            Owner = owner;
        }

        protected override void Dispose(bool disposing)
        {
            IsDisposing = true;
            base.Dispose(disposing);
        }
    }

    public class LayoutItem : BaseLayoutItem
    {
    }

    /// <summary>An item that shows a control, with its caption to the left (or above).</summary>
    public class LayoutControlItem : LayoutItem
    {
        private Control control;
        private bool contentVisible = true;
        private ContentAlignment? controlAlignment;

        public LayoutControlItem()
        {
        }

        /// <summary>Creates an item for a control in the root group of a layout control.</summary>
        public LayoutControlItem(LayoutControl layoutControl, Control control)
            : this()
        {
            Control = control;
            layoutControl.Root.AddItem(this);
        }

        public Control Control
        {
            get => control;
            set
            {
                if (control is DevExpress.Utils.Controls.IXtraResizableControl old)
                {
                    old.Changed -= OnControlSizeChanged;
                }
                control = value;
                if (control != null && Owner != null && control.Parent != Owner)
                {
                    Owner.Controls.Add(control);
                }
                // A control that reports new size limits is placed anew.
                if (control is DevExpress.Utils.Controls.IXtraResizableControl resizable)
                {
                    resizable.Changed += OnControlSizeChanged;
                }
                OnItemChanged();
            }
        }

        private void OnControlSizeChanged(object sender, EventArgs e)
        {
            Owner?.RequestArrange();
        }

        public bool ContentVisible
        {
            get => contentVisible;
            set { contentVisible = value; OnItemChanged(); }
        }

        public ContentAlignment ControlAlignment
        {
            get => controlAlignment ?? ContentAlignment.MiddleCenter;
            set { controlAlignment = value; OnItemChanged(); }
        }

        internal bool HasControlAlignment => controlAlignment.HasValue;

        public VertAlignment ContentVertAlignment { get; set; }

        public Size ControlMinSize { get; set; }

        public bool FillControlToClientArea { get; set; } = true;

        public bool TrimClientAreaToControl { get; set; } = true;

        public override Size MinSize
        {
            get
            {
                Size min = base.MinSize;
                if (control is DevExpress.Utils.Controls.IXtraResizableControl resizable && !resizable.MinSize.IsEmpty)
                {
                    int textWidth = TextVisible && Text.Length > 0 && TextLocation != Locations.Top ? TextSize.Width + TextToControlDistance : 0;
                    return new Size(Math.Max(min.Width, resizable.MinSize.Width + Padding.Width + textWidth), Math.Max(min.Height, resizable.MinSize.Height + Padding.Height));
                }
                if (control is ButtonBase button && button.Text.Length > 0)
                {
                    // A button keeps room for its caption.
                    Size caption = TextRenderer.MeasureText(button.Text, button.Font);
                    return new Size(Math.Max(min.Width, caption.Width + 16 + Padding.Width), Math.Max(min.Height, caption.Height + 8 + Padding.Height));
                }
                return min;
            }
            set => base.MinSize = value;
        }

        protected internal override Size GetPreferredSize()
        {
            if (control == null)
            {
                return base.GetPreferredSize();
            }
            int textWidth = TextVisible && Text.Length > 0 ? Math.Max(TextSize.Width, 60) + TextToControlDistance : 0;
            return new Size(control.Width + Padding.Width + textWidth, control.Height + Padding.Height);
        }

        internal override void SetOwner(LayoutControl owner)
        {
            base.SetOwner(owner);
            if (control != null && owner != null && control.Parent != owner)
            {
                owner.Controls.Add(control);
            }
        }

        /// <summary>Where the caption was drawn last.</summary>
        internal Rectangle TextBounds { get; set; }
    }

    /// <summary>Empty space in a layout.</summary>
    public class EmptySpaceItem : LayoutControlItem
    {
        public EmptySpaceItem()
        {
            TextVisible = false;
        }

        public EmptySpaceItem(LayoutControlGroup parent)
            : this()
        {
            parent.AddItem(this);
        }

        protected override Padding DefaultPadding => new Padding(0, 0, 0, 0);
    }

    /// <summary>A caption without a control.</summary>
    public class SimpleLabelItem : LayoutControlItem
    {
        public SimpleLabelItem()
        {
            OptionsPrint = new LayoutItemOptionsPrint();
        }

        public LayoutItemOptionsPrint OptionsPrint { get; }
    }

    /// <summary>A bar between items (shown as space; it is not dragged).</summary>
    public class SplitterItem : BaseLayoutItem
    {
        protected override Padding DefaultPadding => new Padding(0, 0, 0, 0);
    }

    /// <summary>Items of a group.</summary>
    public class LayoutGroupItemCollection : IEnumerable<BaseLayoutItem>
    {
        private readonly LayoutControlGroup group;
        private readonly List<BaseLayoutItem> items = new List<BaseLayoutItem>();

        internal LayoutGroupItemCollection(LayoutControlGroup group)
        {
            this.group = group;
        }

        public event CollectionChangeEventHandler Changed;

        public int Count => items.Count;

        public BaseLayoutItem this[int index] => items[index];

        public bool Contains(BaseLayoutItem item)
        {
            return items.Contains(item);
        }

        public int IndexOf(BaseLayoutItem item)
        {
            return items.IndexOf(item);
        }

        public void Add(BaseLayoutItem item)
        {
            if (item == null || items.Contains(item))
            {
                return;
            }
            item.Parent?.Items.Remove(item);
            items.Add(item);
            item.Parent = group;
            item.SetOwner(group.Owner);
            Changed?.Invoke(this, new CollectionChangeEventArgs(CollectionChangeAction.Add, item));
            group.OnItemChanged();
        }

        public void AddRange(BaseLayoutItem[] newItems)
        {
            foreach (BaseLayoutItem item in newItems)
            {
                Add(item);
            }
        }

        public void Remove(BaseLayoutItem item)
        {
            if (items.Remove(item))
            {
                item.Parent = null;
                Changed?.Invoke(this, new CollectionChangeEventArgs(CollectionChangeAction.Remove, item));
                group.OnItemChanged();
            }
        }

        public void Clear()
        {
            foreach (BaseLayoutItem item in items)
            {
                item.Parent = null;
            }
            items.Clear();
            Changed?.Invoke(this, new CollectionChangeEventArgs(CollectionChangeAction.Refresh, null));
            group.OnItemChanged();
        }

        public IEnumerator<BaseLayoutItem> GetEnumerator()
        {
            return items.ToList().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>A group of items, with a border and a caption when GroupBordersVisible.</summary>
    public class LayoutControlGroup : LayoutItem
    {
        private bool groupBordersVisible = true;

        public LayoutControlGroup()
        {
            Items = new LayoutGroupItemCollection(this);
            OptionsItemText = new OptionsItemText();
        }

        public LayoutGroupItemCollection Items { get; }

        public OptionsItemText OptionsItemText { get; }

        public DefaultBoolean EnableIndentsWithoutBorders { get; set; }

        public bool GroupBordersVisible
        {
            get => groupBordersVisible;
            set { groupBordersVisible = value; OnItemChanged(); }
        }

        protected override Padding DefaultPadding => new Padding(0, 0, 0, 0);

        /// <summary>The smallest size that holds the items' minimum sizes.</summary>
        public override Size MinSize
        {
            get => LayoutSolver.GetMinSize(this, Owner?.Font ?? Control.DefaultFont);
            set => base.MinSize = value;
        }

        public override Size MaxSize
        {
            get => base.MaxSize;
            set => base.MaxSize = value;
        }

        /// <summary>Adds an item; an item without a size is stacked under the others.</summary>
        public void Add(BaseLayoutItem item)
        {
            AddItem(item);
        }

        public LayoutControlItem AddItem()
        {
            LayoutControlItem item = new LayoutControlItem();
            AddItem(item);
            return item;
        }

        public LayoutControlItem AddItem(string text, Control control)
        {
            LayoutControlItem item = new LayoutControlItem();
            item.Text = text;
            item.Control = control;
            AddItem(item);
            return item;
        }

        public BaseLayoutItem AddItem(BaseLayoutItem item)
        {
            // An item taken from another group is placed anew, under this group's items.
            if (item.Size.IsEmpty || item.Parent != null && item.Parent != this)
            {
                Rectangle bounds = GetItemsBounds();
                Size preferred = item.GetPreferredSize();
                int width = bounds.Width > 0 ? bounds.Width : Math.Max(preferred.Width, Width - GetChrome().Horizontal);
                item.Location = new Point(bounds.X, bounds.Bottom);
                item.Size = new Size(Math.Max(10, width), preferred.Height);
            }
            Items.Add(item);
            return item;
        }

        public LayoutControlGroup AddGroup()
        {
            LayoutControlGroup group = new LayoutControlGroup();
            AddItem(group);
            return group;
        }

        public void Remove(BaseLayoutItem item)
        {
            Items.Remove(item);
        }

        /// <summary>Removes every item (disposing them when asked).</summary>
        public void Clear(bool disposeItems)
        {
            List<BaseLayoutItem> removed = Items.ToList();
            Items.Clear();
            foreach (BaseLayoutItem item in removed)
            {
                if (item is LayoutControlItem controlItem && controlItem.Control != null)
                {
                    controlItem.Control.Visible = false;
                    if (disposeItems)
                    {
                        controlItem.Control.Dispose();
                    }
                }
                if (disposeItems)
                {
                    item.Dispose();
                }
            }
        }

        public void Clear()
        {
            Clear(false);
        }

        /// <summary>The rectangle the items cover, in the group's content coordinates.</summary>
        public Rectangle GetItemsBounds()
        {
            Rectangle bounds = Rectangle.Empty;
            foreach (BaseLayoutItem item in Items)
            {
                Rectangle rect = new Rectangle(item.Location, item.Size);
                bounds = bounds.IsEmpty ? rect : Rectangle.Union(bounds, rect);
            }
            return bounds;
        }

        /// <summary>The space between the group's bounds and its items.</summary>
        internal virtual System.Windows.Forms.Padding GetChrome()
        {
            System.Windows.Forms.Padding padding = Padding;
            if (groupBordersVisible)
            {
                // The border and caption indents here are fixed pixel counts (25 above with a
                // caption, 6 without, and 6 on the other sides), while DevExpress takes them from
                // the skin and the caption font.
                int top = TextVisible ? 25 : 6;
                if (padding.Horizontal > 0 || padding.Vertical > 0)
                {
                    // A padding given in the designer replaces the default indent; the border takes a pixel.
                    return new System.Windows.Forms.Padding(1 + padding.Left, top - 5 + padding.Top, 1 + padding.Right, 1 + padding.Bottom);
                }
                return new System.Windows.Forms.Padding(6, top, 6, 6);
            }
            return padding;
        }

        internal override void SetOwner(LayoutControl owner)
        {
            base.SetOwner(owner);
            foreach (BaseLayoutItem item in Items)
            {
                item.SetOwner(owner);
            }
        }

        /// <summary>The groups whose items are shown (all for a plain group; the selected page for tabs).</summary>
        internal virtual IEnumerable<BaseLayoutItem> GetShownItems()
        {
            return Items;
        }
    }

    public class LayoutTabPageChangedEventArgs : EventArgs
    {
        public LayoutTabPageChangedEventArgs(LayoutControlGroup page, LayoutControlGroup prevPage)
        {
            Page = page;
            PrevPage = prevPage;
        }

        public LayoutControlGroup Page { get; }

        public LayoutControlGroup PrevPage { get; }
    }

    public delegate void LayoutTabPageChangedEventHandler(object sender, LayoutTabPageChangedEventArgs e);

    public class TabbedGroupPageCollection : IEnumerable<LayoutControlGroup>
    {
        private readonly TabbedControlGroup owner;

        internal TabbedGroupPageCollection(TabbedControlGroup owner)
        {
            this.owner = owner;
        }

        public event CollectionChangeEventHandler Changed;

        public int Count => owner.Items.Count;

        public LayoutControlGroup this[int index] => (LayoutControlGroup)owner.Items[index];

        public int IndexOf(LayoutControlGroup page)
        {
            return owner.Items.IndexOf(page);
        }

        public void Add(LayoutControlGroup page)
        {
            page.Location = Point.Empty;
            owner.Items.Add(page);
            Changed?.Invoke(this, new CollectionChangeEventArgs(CollectionChangeAction.Add, page));
            owner.EnsureSelection();
        }

        public void AddRange(LayoutControlGroup[] pages)
        {
            foreach (LayoutControlGroup page in pages)
            {
                Add(page);
            }
        }

        public LayoutControlGroup Add()
        {
            LayoutControlGroup page = new LayoutControlGroup();
            Add(page);
            return page;
        }

        public void Remove(LayoutControlGroup page)
        {
            owner.Items.Remove(page);
            Changed?.Invoke(this, new CollectionChangeEventArgs(CollectionChangeAction.Remove, page));
            owner.EnsureSelection();
        }

        public IEnumerator<LayoutControlGroup> GetEnumerator()
        {
            return owner.Items.OfType<LayoutControlGroup>().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>Groups shown as tab pages: a row of headers and the items of the selected page.</summary>
    public class TabbedControlGroup : LayoutControlGroup
    {
        /// <summary>
        /// Tab headers are a fixed 24 pixels high in this stub, while DevExpress takes their height
        /// from the skin and the header font.
        /// </summary>
        internal const int HeaderHeight = 24;

        private LayoutControlGroup selectedTabPage;

        public TabbedControlGroup()
        {
            TabPages = new TabbedGroupPageCollection(this);
            GroupBordersVisible = false;
        }

        public event LayoutTabPageChangedEventHandler SelectedPageChanged;

        public TabbedGroupPageCollection TabPages { get; }

        public LayoutControlGroup SelectedTabPage
        {
            get => selectedTabPage;
            set
            {
                if (selectedTabPage == value)
                {
                    return;
                }
                LayoutControlGroup previous = selectedTabPage;
                selectedTabPage = value;
                OnItemChanged();
                SelectedPageChanged?.Invoke(this, new LayoutTabPageChangedEventArgs(value, previous));
            }
        }

        public int SelectedTabPageIndex
        {
            get => selectedTabPage == null ? -1 : TabPages.IndexOf(selectedTabPage);
            set => SelectedTabPage = value >= 0 && value < TabPages.Count ? TabPages[value] : null;
        }

        /// <summary>Header rectangles of the pages, in layout control coordinates.</summary>
        internal List<Rectangle> HeaderBounds { get; } = new List<Rectangle>();

        internal void EnsureSelection()
        {
            if (selectedTabPage == null || !TabPages.Contains(selectedTabPage))
            {
                SelectedTabPage = TabPages.FirstOrDefault();
            }
        }

        internal override System.Windows.Forms.Padding GetChrome()
        {
            return new System.Windows.Forms.Padding(2, HeaderHeight + 2, 2, 2);
        }

        internal override IEnumerable<BaseLayoutItem> GetShownItems()
        {
            return selectedTabPage == null ? Enumerable.Empty<BaseLayoutItem>() : new BaseLayoutItem[] { selectedTabPage };
        }
    }
}
