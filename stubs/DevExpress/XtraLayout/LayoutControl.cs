// Stands in for the DevExpress WinForms suite: the layout control, which places its items' controls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraLayout.Utils;

namespace DevExpress.XtraLayout
{
    public class LayoutControlOptionsView
    {
        /// <summary>
        /// In this stub the value is only stored and nothing reads it, since no drag and drop of
        /// items is offered; in DevExpress it chooses how dragged layout items are drawn while the
        /// layout is being customized.
        /// </summary>
        public bool UseDefaultDragAndDropRendering { get; set; }
    }

    public class OptionsCustomizationForm
    {
        public Rectangle DesignTimeCustomizationFormPositionAndSize { get; set; }
    }

    /// <summary>All items of a layout control (every level).</summary>
    public class ReadOnlyItemCollection : IEnumerable<BaseLayoutItem>
    {
        private readonly LayoutControl owner;

        internal ReadOnlyItemCollection(LayoutControl owner)
        {
            this.owner = owner;
        }

        public int Count => this.Count();

        public BaseLayoutItem this[int index] => this.ElementAt(index);

        /// <summary>Adds items that are not yet in the layout to its root group.</summary>
        public void AddRange(BaseLayoutItem[] items)
        {
            foreach (BaseLayoutItem item in items)
            {
                if (item.Parent == null && item != owner.Root)
                {
                    owner.Root.Items.Add(item);
                }
            }
        }

        public IEnumerator<BaseLayoutItem> GetEnumerator()
        {
            return Enumerate(owner.Root).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        private static IEnumerable<BaseLayoutItem> Enumerate(LayoutControlGroup group)
        {
            if (group == null)
            {
                yield break;
            }
            yield return group;
            foreach (BaseLayoutItem item in group.Items)
            {
                if (item is LayoutControlGroup child)
                {
                    foreach (BaseLayoutItem nested in Enumerate(child))
                    {
                        yield return nested;
                    }
                }
                else
                {
                    yield return item;
                }
            }
        }
    }

    /// <summary>
    /// A container that places controls by layout items. Each item sits at its Location (within
    /// the content of its group) with its Size; items reaching the right or bottom edge of their
    /// group stretch with it. Hidden items (Visibility) hide their controls, and a row left
    /// empty by hidden items closes up. An item's caption is drawn to the left of (or above) its
    /// control; groups with borders draw a frame and a caption; tabbed groups draw headers and
    /// show the selected page.
    /// </summary>
    public class LayoutControl : Panel, ISupportInitialize, ISupportLookAndFeel
    {
        private readonly ToolTip toolTip = new ToolTip();
        private readonly Dictionary<Control, Size> naturalSizes = new Dictionary<Control, Size>();
        private readonly HashSet<Control> disabledByLayout = new HashSet<Control>();
        private LayoutControlGroup root;
        private int updateCount;
        private bool arranging;
        private bool initializing;
        private BaseLayoutItem hoverItem;

        public LayoutControl()
        {
            LookAndFeel = new UserLookAndFeel(this);
            OptionsView = new LayoutControlOptionsView();
            OptionsCustomizationForm = new OptionsCustomizationForm();
            Items = new ReadOnlyItemCollection(this);
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
            Root = new LayoutControlGroup { Name = "Root", GroupBordersVisible = false, TextVisible = false };
        }

        public event EventHandler LayoutUpdate;

        public UserLookAndFeel LookAndFeel { get; }

        public LayoutControlOptionsView OptionsView { get; }

        public OptionsCustomizationForm OptionsCustomizationForm { get; }

        public ReadOnlyItemCollection Items { get; }

        /// <summary>
        /// Only stored in this stub, which has no customization form or context menu at run time;
        /// in DevExpress, true lets the end user rearrange the layout items at run time.
        /// </summary>
        public bool AllowCustomization { get; set; } = true;

        public int MultilineWidth { get; set; }

        /// <summary>
        /// Only stored here. Item tool tips in this stub come from the private WinForms ToolTip,
        /// set per control while arranging and on the panel while hovering. DevExpress shows layout
        /// tool tips through this controller instead.
        /// </summary>
        public ToolTipController ToolTipController { get; set; }

        public bool IsUpdateLocked => updateCount > 0 || initializing;

        public LayoutControlGroup Root
        {
            get => root;
            set
            {
                if (root != null)
                {
                    root.SetOwner(null);
                }
                root = value;
                root?.SetOwner(this);
                RequestArrange();
            }
        }

        public LayoutControlItem AddItem()
        {
            return Root.AddItem();
        }

        public LayoutControlItem AddItem(string text, Control control)
        {
            return Root.AddItem(text, control);
        }

        public LayoutControlGroup AddGroup()
        {
            return Root.AddGroup();
        }

        /// <summary>Adds an item beside another one already in the layout.</summary>
        public BaseLayoutItem AddItem(BaseLayoutItem item, BaseLayoutItem baseItem, InsertType insertType)
        {
            item.Move(baseItem, insertType);
            return item;
        }

        /// <summary>Removes an item from the layout; its control is hidden and the row closes up.</summary>
        public void Remove(BaseLayoutItem item)
        {
            LayoutControlGroup group = item?.Parent;
            if (group == null)
            {
                return;
            }
            BeginUpdate();
            try
            {
                group.Items.Remove(item);
                int top = item.Location.Y;
                int bottom = item.Location.Y + item.Size.Height;
                bool rowFree = !group.Items.Any(i => i.Location.Y < bottom && i.Location.Y + i.Size.Height > top);
                if (rowFree && bottom > top)
                {
                    foreach (BaseLayoutItem other in group.Items.Where(i => i.Location.Y >= bottom))
                    {
                        other.Location = new Point(other.Location.X, other.Location.Y - (bottom - top));
                    }
                }
                if (item is LayoutControlItem controlItem && controlItem.Control != null)
                {
                    controlItem.Control.Visible = false;
                }
                item.SetOwner(null);
            }
            finally
            {
                EndUpdate();
            }
        }

        public void BeginUpdate()
        {
            updateCount++;
        }

        public void EndUpdate()
        {
            if (updateCount > 0)
            {
                updateCount--;
            }
            RequestArrange();
        }

        public void BeginInit()
        {
            initializing = true;
        }

        public void EndInit()
        {
            initializing = false;
            RequestArrange();
        }

        public BaseLayoutItem GetItemByControl(Control control)
        {
            return Items.OfType<LayoutControlItem>().FirstOrDefault(i => i.Control == control);
        }

        /// <summary>
        /// In this stub the result is the layout item under the point: a non-group item is
        /// preferred over a group, and null is returned over empty space. DevExpress returns a
        /// BaseLayoutHitInfo object that describes the hit.
        /// </summary>
        public BaseLayoutItem CalcHitInfo(Point point)
        {
            return FindItemAt(point);
        }

        /// <summary>Places the items again (now, unless updates are locked).</summary>
        internal void RequestArrange()
        {
            if (IsUpdateLocked || arranging || root == null || IsDisposed)
            {
                return;
            }
            Arrange();
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            RequestArrange();
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            RequestArrange();
        }

        /// <summary>A control taken out of the layout (removed or disposed) takes its item with it.</summary>
        protected override void OnControlRemoved(ControlEventArgs e)
        {
            base.OnControlRemoved(e);
            if (GetItemByControl(e.Control) is LayoutControlItem item)
            {
                item.Control = null;
                Remove(item);
            }
        }

        private void Arrange()
        {
            arranging = true;
            SuspendLayout();
            try
            {
                Rectangle client = ClientRectangle;
                Size designed = root.Size.IsEmpty ? client.Size : root.Size;
                // A scrolling layout takes the room its items need and scrolls to what the control can't show.
                Size size = AutoScroll ? new Size(Math.Max(client.Width, root.MinSize.Width), Math.Max(client.Height, root.MinSize.Height)) : client.Size;
                Point origin = AutoScroll ? AutoScrollPosition : Point.Empty;
                if (AutoScroll)
                {
                    AutoScrollMinSize = size;
                }
                HashSet<Control> shown = new HashSet<Control>();
                ArrangeGroup(root, new Rectangle(origin, size), true, root.Enabled, shown);
            }
            finally
            {
                ResumeLayout(false);
                arranging = false;
            }
            Invalidate();
            LayoutUpdate?.Invoke(this, EventArgs.Empty);
        }

        private void ArrangeGroup(LayoutControlGroup group, Rectangle bounds, bool visible, bool enabled, HashSet<Control> shown)
        {
            group.Bounds = bounds;
            System.Windows.Forms.Padding chrome = group.GetChrome();
            Rectangle content = new Rectangle(bounds.X + chrome.Left, bounds.Y + chrome.Top, Math.Max(0, bounds.Width - chrome.Horizontal), Math.Max(0, bounds.Height - chrome.Vertical));
            List<BaseLayoutItem> shownItems = group.GetShownItems().ToList();
            if (group is TabbedControlGroup tabs)
            {
                foreach (BaseLayoutItem page in tabs.Items)
                {
                    if (!shownItems.Contains(page))
                    {
                        HideItem(page);
                    }
                }
                UpdateHeaders(tabs, bounds);
                foreach (BaseLayoutItem page in shownItems)
                {
                    ArrangeItem(page, content, visible, enabled, shown);
                }
                return;
            }
            // Items without a size are stacked under the others.
            foreach (BaseLayoutItem item in shownItems.Where(i => i.Size.IsEmpty))
            {
                Rectangle itemsBounds = group.GetItemsBounds();
                Size preferred = item.GetPreferredSize();
                item.BeginUpdate();
                item.Location = new Point(0, itemsBounds.IsEmpty ? 0 : itemsBounds.Bottom);
                item.Size = new Size(itemsBounds.Width > 0 ? itemsBounds.Width : Math.Max(preferred.Width, content.Width), preferred.Height);
                item.EndUpdateSilently();
            }
            Dictionary<BaseLayoutItem, Rectangle> placed = LayoutSolver.Place(group, content, Font);
            foreach (BaseLayoutItem item in shownItems)
            {
                if (item.IsHidden || !visible || !placed.ContainsKey(item))
                {
                    HideItem(item);
                    continue;
                }
                ArrangeItem(item, placed[item], true, enabled, shown);
            }
        }

        private void ArrangeItem(BaseLayoutItem item, Rectangle bounds, bool visible, bool enabled, HashSet<Control> shown)
        {
            bool itemEnabled = enabled && item.Enabled;
            if (item is LayoutControlGroup group)
            {
                ArrangeGroup(group, bounds, visible && !item.IsHidden, itemEnabled, shown);
                return;
            }
            item.Bounds = bounds;
            if (!(item is LayoutControlItem controlItem))
            {
                return;
            }
            DevExpress.XtraLayout.Utils.Padding padding = controlItem.Padding;
            DevExpress.XtraLayout.Utils.Padding spacing = controlItem.Spacing;
            Rectangle inner = new Rectangle(bounds.X + padding.Left + spacing.Left, bounds.Y + padding.Top + spacing.Top,
                Math.Max(0, bounds.Width - padding.Width - spacing.Width), Math.Max(0, bounds.Height - padding.Height - spacing.Height));
            Rectangle controlBounds = inner;
            controlItem.TextBounds = Rectangle.Empty;
            if (controlItem.TextVisible && controlItem.Text.Length > 0 && !(controlItem is EmptySpaceItem))
            {
                Size measured = LayoutSolver.MeasureCaption(controlItem, Font);
                bool customSize = controlItem.TextAlignMode == TextAlignModeItem.CustomSize && !controlItem.TextSize.IsEmpty;
                Size textSize = new Size(LayoutSolver.GetCaptionWidth(controlItem, Font), customSize ? controlItem.TextSize.Height : measured.Height);
                if (controlItem.Control == null)
                {
                    controlItem.TextBounds = inner;
                }
                else if (controlItem.TextLocation == Locations.Top)
                {
                    controlItem.TextBounds = new Rectangle(inner.X, inner.Y, inner.Width, textSize.Height);
                    int top = textSize.Height + controlItem.TextToControlDistance;
                    controlBounds = new Rectangle(inner.X, inner.Y + top, inner.Width, Math.Max(0, inner.Height - top));
                }
                else if (controlItem.TextLocation == Locations.Right)
                {
                    int left = textSize.Width + controlItem.TextToControlDistance;
                    controlItem.TextBounds = new Rectangle(inner.Right - textSize.Width, inner.Y, textSize.Width, inner.Height);
                    controlBounds = new Rectangle(inner.X, inner.Y, Math.Max(0, inner.Width - left), inner.Height);
                }
                else
                {
                    int left = textSize.Width + controlItem.TextToControlDistance;
                    controlItem.TextBounds = new Rectangle(inner.X, inner.Y, textSize.Width, inner.Height);
                    controlBounds = new Rectangle(inner.X + left, inner.Y, Math.Max(0, inner.Width - left), inner.Height);
                }
            }
            Control control = controlItem.Control;
            if (control == null)
            {
                return;
            }
            if (control.Parent != this)
            {
                Controls.Add(control);
            }
            if (!naturalSizes.ContainsKey(control))
            {
                naturalSizes[control] = control.Size;
            }
            if (controlItem.HasControlAlignment && !controlItem.FillControlToClientArea)
            {
                Size natural = control is LayoutControl layout ? GetPreferredLayoutSize(layout) : naturalSizes[control];
                // An auto-sized label takes the size of its text.
                if (control is XtraEditors.LabelControl text && text.AutoSizeMode == XtraEditors.LabelAutoSizeMode.Default)
                {
                    Size best = text.CalcBestSize();
                    natural = new Size(Math.Max(best.Width, text.MinimumSize.Width), Math.Max(best.Height, text.MinimumSize.Height));
                }
                // A resizable control takes the size it reports as its maximum, never less than its minimum.
                if (control is DevExpress.Utils.Controls.IXtraResizableControl resizable)
                {
                    Size max = resizable.MaxSize;
                    natural = new Size(max.Width > 0 ? max.Width : natural.Width, max.Height > 0 ? max.Height : natural.Height);
                    natural = new Size(Math.Max(natural.Width, resizable.MinSize.Width), Math.Max(natural.Height, resizable.MinSize.Height));
                }
                Size size = new Size(Math.Min(natural.Width, controlBounds.Width), Math.Min(natural.Height, controlBounds.Height));
                controlBounds = Align(size, controlBounds, controlItem.ControlAlignment);
            }
            else if (!controlItem.MaxSize.IsEmpty && controlItem.HasControlAlignment)
            {
                Size size = new Size(Math.Min(controlBounds.Width, Math.Max(controlItem.MaxSize.Width - padding.Width, 1)), Math.Min(controlBounds.Height, Math.Max(controlItem.MaxSize.Height - padding.Height, 1)));
                controlBounds = Align(size, controlBounds, controlItem.ControlAlignment);
            }
            else if (LayoutSolver.IsSingleLine(control))
            {
                int height = ((XtraEditors.BaseEdit)control).CalcBestSize().Height;
                if (controlBounds.Height > height + 4)
                {
                    controlBounds = new Rectangle(controlBounds.X, controlBounds.Y + (controlBounds.Height - height) / 2, controlBounds.Width, height);
                }
            }
            // The item sizes its label; the label's own AutoSize would undo that.
            if (control is Label label && label.AutoSize)
            {
                label.AutoSize = false;
            }
            control.Bounds = controlBounds;
            control.Visible = visible && controlItem.ContentVisible;
            // A disabled item disables its control; the control's own Enabled is kept otherwise.
            if (!itemEnabled && control.Enabled)
            {
                control.Enabled = false;
                disabledByLayout.Add(control);
            }
            else if (itemEnabled && disabledByLayout.Remove(control))
            {
                control.Enabled = true;
            }
            shown.Add(control);
            string toolTipText = controlItem.OptionsToolTip.ToolTip;
            if (!string.IsNullOrEmpty(toolTipText) && toolTip.GetToolTip(control) != toolTipText)
            {
                toolTip.SetToolTip(control, toolTipText);
            }
        }

        /// <summary>
        /// The size a layout control placed in an item without filling it asks for: the extent of
        /// its items, each as wide as its caption and its control's preferred size.
        /// </summary>
        private static Size GetPreferredLayoutSize(LayoutControl layout)
        {
            int width = 0;
            int height = 0;
            foreach (LayoutControlItem item in layout.Items.OfType<LayoutControlItem>().Where(i => !i.IsHidden && i.Control != null && !(i.Parent?.IsHidden ?? false)))
            {
                Size control = item.Control.AutoSize ? item.Control.PreferredSize : item.Control.Size;
                int text = item.TextVisible && item.Text.Length > 0 ? GetTextSize(layout, item).Width + item.TextToControlDistance : 0;
                Point location = GetLocationInLayout(item);
                width = Math.Max(width, location.X + text + control.Width + item.Padding.Width + item.Spacing.Width);
                height = Math.Max(height, location.Y + Math.Max(item.Size.Height, control.Height + item.Padding.Height + item.Spacing.Height));
            }
            return new Size(width, height);
        }

        private static Point GetLocationInLayout(BaseLayoutItem item)
        {
            Point location = item.Location;
            for (LayoutControlGroup group = item.Parent; group != null && group.Parent != null; group = group.Parent)
            {
                location.Offset(group.Location);
            }
            return location;
        }

        /// <summary>A caption keeps its set width unless its text needs more.</summary>
        private static Size GetTextSize(LayoutControl layout, LayoutControlItem item)
        {
            Size measured = TextRenderer.MeasureText(item.Text, layout.GetCaptionFont(item));
            if (item.TextAlignMode == TextAlignModeItem.CustomSize && !item.TextSize.IsEmpty)
            {
                return item.TextSize;
            }
            if (item.TextAlignMode == TextAlignModeItem.UseParentOptions && !item.TextSize.IsEmpty)
            {
                return new Size(Math.Max(item.TextSize.Width, measured.Width), item.TextSize.Height);
            }
            return measured;
        }

        private void HideItem(BaseLayoutItem item)
        {
            item.Bounds = Rectangle.Empty;
            if (item is LayoutControlGroup group)
            {
                foreach (BaseLayoutItem child in group.Items)
                {
                    HideItem(child);
                }
            }
            else if (item is LayoutControlItem controlItem)
            {
                controlItem.TextBounds = Rectangle.Empty;
                if (controlItem.Control != null)
                {
                    controlItem.Control.Visible = false;
                }
            }
        }

        private void UpdateHeaders(TabbedControlGroup tabs, Rectangle bounds)
        {
            tabs.HeaderBounds.Clear();
            int x = bounds.X + 2;
            foreach (LayoutControlGroup page in tabs.TabPages)
            {
                if (page.IsHidden)
                {
                    tabs.HeaderBounds.Add(Rectangle.Empty);
                    continue;
                }
                int width = TextRenderer.MeasureText(page.Text ?? string.Empty, Font).Width + 16;
                tabs.HeaderBounds.Add(new Rectangle(x, bounds.Y, width, TabbedControlGroup.HeaderHeight));
                x += width;
            }
        }

        private static Rectangle Align(Size size, Rectangle bounds, ContentAlignment alignment)
        {
            int x;
            int y;
            switch (alignment)
            {
                case ContentAlignment.TopLeft:
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.BottomLeft:
                    x = bounds.X;
                    break;
                case ContentAlignment.TopRight:
                case ContentAlignment.MiddleRight:
                case ContentAlignment.BottomRight:
                    x = bounds.Right - size.Width;
                    break;
                default:
                    x = bounds.X + (bounds.Width - size.Width) / 2;
                    break;
            }
            switch (alignment)
            {
                case ContentAlignment.TopLeft:
                case ContentAlignment.TopCenter:
                case ContentAlignment.TopRight:
                    y = bounds.Y;
                    break;
                case ContentAlignment.BottomLeft:
                case ContentAlignment.BottomCenter:
                case ContentAlignment.BottomRight:
                    y = bounds.Bottom - size.Height;
                    break;
                default:
                    y = bounds.Y + (bounds.Height - size.Height) / 2;
                    break;
            }
            return new Rectangle(x, y, size.Width, size.Height);
        }

        private Font GetCaptionFont(BaseLayoutItem item)
        {
            return item.AppearanceItemCaption.IsFontChanged ? item.AppearanceItemCaption.Font : Font;
        }

        /// <summary>
        /// The painting here draws plain frames, captions and tab headers with system colors and
        /// does not consult LookAndFeel. DevExpress paints groups, tabs and captions with the skin
        /// chosen through LookAndFeel.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (root != null)
            {
                PaintGroup(e.Graphics, root, root.Enabled);
            }
        }

        private void PaintGroup(Graphics graphics, LayoutControlGroup group, bool enabled)
        {
            if (group.Bounds.IsEmpty)
            {
                return;
            }
            enabled = enabled && group.Enabled;
            Color textColor = enabled ? ForeColor : SystemColors.GrayText;
            if (group is TabbedControlGroup tabs)
            {
                Rectangle pageBounds = new Rectangle(group.Bounds.X, group.Bounds.Y + TabbedControlGroup.HeaderHeight, group.Bounds.Width - 1, Math.Max(0, group.Bounds.Height - TabbedControlGroup.HeaderHeight - 1));
                using (Pen pen = new Pen(SystemColors.ControlDark))
                {
                    graphics.DrawRectangle(pen, pageBounds);
                    for (int i = 0; i < tabs.HeaderBounds.Count && i < tabs.TabPages.Count; i++)
                    {
                        Rectangle header = tabs.HeaderBounds[i];
                        if (header.IsEmpty)
                        {
                            continue;
                        }
                        LayoutControlGroup page = tabs.TabPages[i];
                        if (page == tabs.SelectedTabPage)
                        {
                            graphics.FillRectangle(SystemBrushes.Window, header);
                        }
                        graphics.DrawRectangle(pen, header.X, header.Y, header.Width, header.Height - 1);
                        TextRenderer.DrawText(graphics, page.Text, Font, header, textColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                    }
                }
            }
            else if (group.GroupBordersVisible)
            {
                Rectangle frame = new Rectangle(group.Bounds.X + 2, group.Bounds.Y + 2, group.Bounds.Width - 5, group.Bounds.Height - 5);
                using (Pen pen = new Pen(SystemColors.ControlDark))
                {
                    graphics.DrawRectangle(pen, frame);
                }
                if (group.TextVisible && group.Text.Length > 0)
                {
                    Rectangle caption = new Rectangle(frame.X + 6, frame.Y + 2, frame.Width - 12, 20);
                    TextRenderer.DrawText(graphics, group.Text, GetCaptionFont(group), caption, textColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                }
            }
            foreach (BaseLayoutItem item in group.GetShownItems())
            {
                if (item.IsHidden || item.Bounds.IsEmpty && !(item is LayoutControlGroup))
                {
                    continue;
                }
                if (item is LayoutControlGroup child)
                {
                    PaintGroup(graphics, child, enabled);
                }
                else if (item is LayoutControlItem controlItem && !controlItem.TextBounds.IsEmpty)
                {
                    AppearanceObject appearance = controlItem.AppearanceItemCaption;
                    bool itemEnabled = enabled && controlItem.Enabled;
                    Color color = !itemEnabled ? SystemColors.GrayText : appearance.Options.UseForeColor ? appearance.ForeColor : ForeColor;
                    TextFormatFlags flags = TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix;
                    HorzAlignment alignment = appearance.TextOptions.HAlignment;
                    flags |= (alignment & HorzAlignment.Center) != 0 ? TextFormatFlags.HorizontalCenter : (alignment & HorzAlignment.Far) != 0 ? TextFormatFlags.Right : TextFormatFlags.Left;
                    flags |= appearance.TextOptions.WordWrap == WordWrap.Wrap ? TextFormatFlags.WordBreak : TextFormatFlags.EndEllipsis;
                    TextRenderer.DrawText(graphics, controlItem.Text, GetCaptionFont(controlItem), controlItem.TextBounds, color, flags);
                }
            }
        }

        private BaseLayoutItem FindItemAt(Point point)
        {
            return Items.Where(i => !(i is LayoutControlGroup) && !i.Bounds.IsEmpty && i.Bounds.Contains(point)).LastOrDefault()
                ?? Items.Where(i => !i.Bounds.IsEmpty && i.Bounds.Contains(point)).LastOrDefault();
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            foreach (TabbedControlGroup tabs in Items.OfType<TabbedControlGroup>())
            {
                for (int i = 0; i < tabs.HeaderBounds.Count && i < tabs.TabPages.Count; i++)
                {
                    if (tabs.HeaderBounds[i].Contains(e.Location))
                    {
                        tabs.SelectedTabPage = tabs.TabPages[i];
                        return;
                    }
                }
            }
            FindItemAt(e.Location)?.RaiseClick();
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            FindItemAt(e.Location)?.RaiseDoubleClick();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            BaseLayoutItem item = FindItemAt(e.Location);
            if (item != hoverItem)
            {
                hoverItem = item;
                toolTip.SetToolTip(this, item?.OptionsToolTip.ToolTip ?? string.Empty);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                toolTip.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
