// Stands in for the DevExpress WinForms suite: how a layout group shares its space among its items.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils.Controls;

namespace DevExpress.XtraLayout
{
    /// <summary>
    /// Places the items of a group. Along each axis the designed item edges cut the group into
    /// bands; a band grows or shrinks only when every item across it may (editors keep their
    /// height, items with a custom MaxSize keep it), never below the items' minimum sizes. Bands
    /// only hidden items cover close up, and the space a hidden item leaves beside others goes to
    /// its neighbour in the same column or row.
    /// </summary>
    internal static class LayoutSolver
    {
        /// <summary>Whether a control keeps its own height in a taller item (a one-line editor).</summary>
        internal static bool IsSingleLine(Control control)
        {
            return control is XtraEditors.BaseEdit && !(control is XtraEditors.MemoEdit || control is XtraEditors.PictureEdit || control is XtraEditors.TrackBarControl);
        }

        private enum Flex
        {
            Fixed,
            Weak,
            Strong
        }

        private struct AxisInfo
        {
            public int Min;
            public int Max;
            public Flex Flex;
        }

        private sealed class Bands
        {
            public List<int> Edges;
            public double[] Lengths;
            public double[] Mins;
            public bool[] Covered;
            public Flex[] Flexes;
        }

        /// <summary>Where each shown item of the group goes within the content rectangle.</summary>
        internal static Dictionary<BaseLayoutItem, Rectangle> Place(LayoutControlGroup group, Rectangle content, Font font)
        {
            List<BaseLayoutItem> all = group.GetShownItems().Where(i => i.Size.Width > 0 && i.Size.Height > 0).ToList();
            List<BaseLayoutItem> shown = all.Where(i => !i.IsHidden).ToList();
            Dictionary<BaseLayoutItem, Rectangle> result = new Dictionary<BaseLayoutItem, Rectangle>();
            if (shown.Count == 0)
            {
                return result;
            }
            Dictionary<BaseLayoutItem, (int Start, int End)> xs = PlaceAxis(all, shown, false, content.X, content.Width, font);
            Dictionary<BaseLayoutItem, (int Start, int End)> ys = PlaceAxis(all, shown, true, content.Y, content.Height, font);
            foreach (BaseLayoutItem item in shown)
            {
                result[item] = new Rectangle(xs[item].Start, ys[item].Start, Math.Max(0, xs[item].End - xs[item].Start), Math.Max(0, ys[item].End - ys[item].Start));
            }
            return result;
        }

        /// <summary>The smallest size of a group that keeps its items at their minimum sizes.</summary>
        internal static Size GetMinSize(LayoutControlGroup group, Font font)
        {
            return new Size(GetInfo(group, false, font).Min, GetInfo(group, true, font).Min);
        }

        /// <summary>The width of an item's caption; captions of a group align to the widest.</summary>
        internal static int GetCaptionWidth(LayoutControlItem item, Font font)
        {
            if (item.TextAlignMode == TextAlignModeItem.CustomSize && !item.TextSize.IsEmpty)
            {
                return item.TextSize.Width;
            }
            if (item.TextAlignMode == TextAlignModeItem.AutoSize || item.Parent == null || item.TextLocation == DevExpress.Utils.Locations.Top)
            {
                return Math.Max(item.TextAlignMode == TextAlignModeItem.AutoSize ? 0 : item.TextSize.Width, MeasureCaption(item, font).Width);
            }
            int width = 0;
            foreach (LayoutControlItem sibling in item.Parent.Items.OfType<LayoutControlItem>())
            {
                if (HasSideCaption(sibling) && sibling.TextAlignMode == TextAlignModeItem.UseParentOptions && !sibling.IsHidden)
                {
                    width = Math.Max(width, Math.Max(sibling.TextSize.Width, MeasureCaption(sibling, font).Width));
                }
            }
            return Math.Max(width, MeasureCaption(item, font).Width);
        }

        internal static Size MeasureCaption(BaseLayoutItem item, Font font)
        {
            Font captionFont = item.AppearanceItemCaption.IsFontChanged ? item.AppearanceItemCaption.Font : font;
            return TextRenderer.MeasureText(item.Text, captionFont);
        }

        private static bool HasSideCaption(LayoutControlItem item)
        {
            return item.TextVisible && item.Text.Length > 0 && !(item is EmptySpaceItem) && item.Control != null && item.TextLocation != DevExpress.Utils.Locations.Top;
        }

        private static int Start(BaseLayoutItem item, bool vertical)
        {
            return vertical ? item.Location.Y : item.Location.X;
        }

        private static int End(BaseLayoutItem item, bool vertical)
        {
            return vertical ? item.Location.Y + item.Size.Height : item.Location.X + item.Size.Width;
        }

        private static bool Across(BaseLayoutItem a, BaseLayoutItem b, bool vertical)
        {
            return Start(a, !vertical) < End(b, !vertical) && Start(b, !vertical) < End(a, !vertical);
        }

        private static Bands GetBands(List<BaseLayoutItem> all, List<BaseLayoutItem> shown, bool vertical, Font font, Dictionary<BaseLayoutItem, AxisInfo> infos)
        {
            SortedSet<int> edges = new SortedSet<int> { all.Min(i => Start(i, vertical)), all.Max(i => End(i, vertical)) };
            foreach (BaseLayoutItem item in shown)
            {
                edges.Add(Start(item, vertical));
                edges.Add(End(item, vertical));
            }
            Bands bands = new Bands { Edges = edges.ToList() };
            int count = bands.Edges.Count - 1;
            bands.Lengths = new double[count];
            bands.Mins = new double[count];
            bands.Covered = new bool[count];
            bands.Flexes = new Flex[count];
            for (int i = 0; i < count; i++)
            {
                bands.Flexes[i] = Flex.Strong;
            }
            foreach (BaseLayoutItem item in shown)
            {
                AxisInfo info = GetInfo(item, vertical, font);
                infos[item] = info;
                for (int i = bands.Edges.IndexOf(Start(item, vertical)); i < bands.Edges.IndexOf(End(item, vertical)); i++)
                {
                    bands.Covered[i] = true;
                    bands.Flexes[i] = (Flex)Math.Min((int)bands.Flexes[i], (int)info.Flex);
                }
            }
            for (int i = 0; i < count; i++)
            {
                bands.Lengths[i] = bands.Covered[i] ? bands.Edges[i + 1] - bands.Edges[i] : 0;
            }
            // A band that a control with a smaller MaximumSize spans alone is no longer than that.
            foreach (BaseLayoutItem item in shown.Where(i => infos[i].Flex == Flex.Fixed && infos[i].Max > 0))
            {
                int first = bands.Edges.IndexOf(Start(item, vertical));
                if (bands.Edges.IndexOf(End(item, vertical)) == first + 1)
                {
                    bands.Lengths[first] = Math.Min(bands.Lengths[first], Math.Max(infos[item].Max, infos[item].Min));
                }
            }
            // Each item's minimum is spread over the bands it spans.
            foreach (BaseLayoutItem item in shown.OrderBy(i => End(i, vertical) - Start(i, vertical)))
            {
                int first = bands.Edges.IndexOf(Start(item, vertical));
                int last = bands.Edges.IndexOf(End(item, vertical));
                double have = 0;
                double free = 0;
                for (int i = first; i < last; i++)
                {
                    have += bands.Mins[i];
                    free += bands.Lengths[i];
                }
                double missing = infos[item].Min - have;
                if (missing <= 0 || free <= 0)
                {
                    continue;
                }
                for (int i = first; i < last; i++)
                {
                    bands.Mins[i] += missing * bands.Lengths[i] / free;
                }
            }
            // A band is never narrower than the minimum of what it holds.
            for (int i = 0; i < count; i++)
            {
                bands.Lengths[i] = bands.Covered[i] ? Math.Max(bands.Lengths[i], bands.Mins[i]) : 0;
            }
            return bands;
        }

        private static Dictionary<BaseLayoutItem, (int Start, int End)> PlaceAxis(List<BaseLayoutItem> all, List<BaseLayoutItem> shown, bool vertical, int origin, int available, Font font)
        {
            Dictionary<BaseLayoutItem, AxisInfo> infos = new Dictionary<BaseLayoutItem, AxisInfo>();
            Bands bands = GetBands(all, shown, vertical, font, infos);
            int count = bands.Lengths.Length;
            double[] sizes = (double[])bands.Lengths.Clone();
            double delta = available - sizes.Sum();
            if (delta > 0)
            {
                Flex wanted = bands.Flexes.Where((f, i) => bands.Covered[i]).DefaultIfEmpty(Flex.Fixed).Max();
                double total = 0;
                for (int i = 0; i < count; i++)
                {
                    total += bands.Covered[i] && bands.Flexes[i] == wanted && wanted != Flex.Fixed ? bands.Lengths[i] : 0;
                }
                for (int i = 0; i < count && total > 0; i++)
                {
                    if (bands.Covered[i] && bands.Flexes[i] == wanted)
                    {
                        sizes[i] += delta * bands.Lengths[i] / total;
                    }
                }
            }
            else if (delta < 0)
            {
                double slack = 0;
                for (int i = 0; i < count; i++)
                {
                    slack += Math.Max(0, bands.Lengths[i] - bands.Mins[i]);
                }
                double take = Math.Min(-delta, slack);
                for (int i = 0; i < count && slack > 0; i++)
                {
                    sizes[i] -= Math.Max(0, bands.Lengths[i] - bands.Mins[i]) * take / slack;
                }
            }
            int[] positions = new int[count + 1];
            double position = origin;
            positions[0] = origin;
            for (int i = 0; i < count; i++)
            {
                position += sizes[i];
                positions[i + 1] = (int)Math.Round(position);
            }
            Dictionary<BaseLayoutItem, (int Start, int End)> placed = new Dictionary<BaseLayoutItem, (int Start, int End)>();
            foreach (BaseLayoutItem item in shown)
            {
                placed[item] = (positions[bands.Edges.IndexOf(Start(item, vertical))], positions[bands.Edges.IndexOf(End(item, vertical))]);
            }
            // Space a hidden item left in a column goes to the item after it, or else to the one before.
            foreach (BaseLayoutItem item in shown.Where(i => infos[i].Flex != Flex.Fixed))
            {
                int before = shown.Where(o => o != item && End(o, vertical) <= Start(item, vertical) && Across(o, item, vertical)).Select(o => placed[o].End).DefaultIfEmpty(positions[0]).Max();
                if (before < placed[item].Start)
                {
                    placed[item] = (before, placed[item].End);
                }
            }
            foreach (BaseLayoutItem item in shown.Where(i => infos[i].Flex != Flex.Fixed))
            {
                int after = shown.Where(o => o != item && Start(o, vertical) >= End(item, vertical) && Across(o, item, vertical)).Select(o => placed[o].Start).DefaultIfEmpty(positions[count]).Min();
                if (after > placed[item].End)
                {
                    placed[item] = (placed[item].Start, after);
                }
            }
            return placed;
        }

        private static AxisInfo GetInfo(BaseLayoutItem item, bool vertical, Font font)
        {
            int designed = vertical ? item.Size.Height : item.Size.Width;
            if (item is TabbedControlGroup tabs)
            {
                Padding chrome = tabs.GetChrome();
                List<AxisInfo> pages = tabs.TabPages.Where(p => !p.IsHidden).Select(p => GetInfo(p, vertical, font)).ToList();
                return new AxisInfo
                {
                    Min = pages.Select(p => p.Min).DefaultIfEmpty(0).Max() + (vertical ? chrome.Vertical : chrome.Horizontal),
                    Flex = pages.Select(p => p.Flex).DefaultIfEmpty(Flex.Strong).Max()
                };
            }
            if (item is LayoutControlGroup group)
            {
                Padding chrome = group.GetChrome();
                List<BaseLayoutItem> all = group.Items.Where(i => i.Size.Width > 0 && i.Size.Height > 0).ToList();
                List<BaseLayoutItem> shown = all.Where(i => !i.IsHidden).ToList();
                int extra = vertical ? chrome.Vertical : chrome.Horizontal;
                if (shown.Count == 0)
                {
                    return new AxisInfo { Min = extra, Flex = Flex.Strong };
                }
                Bands bands = GetBands(all, shown, vertical, font, new Dictionary<BaseLayoutItem, AxisInfo>());
                Flex flex = bands.Flexes.Where((f, i) => bands.Covered[i]).DefaultIfEmpty(Flex.Strong).Max();
                return new AxisInfo { Min = (int)Math.Ceiling(bands.Mins.Sum()) + extra, Flex = flex };
            }
            if (item.SizeConstraintsType == SizeConstraintsType.Custom)
            {
                int max = vertical ? item.MaxSize.Height : item.MaxSize.Width;
                int min = vertical ? item.MinSize.Height : item.MinSize.Width;
                return new AxisInfo { Min = min, Flex = max > 0 && max <= designed ? Flex.Fixed : Flex.Strong };
            }
            if (item is SplitterItem)
            {
                return new AxisInfo { Min = designed, Flex = Flex.Fixed };
            }
            if (item is EmptySpaceItem || !(item is LayoutControlItem controlItem))
            {
                return new AxisInfo { Min = 0, Flex = Flex.Strong };
            }
            int padding = vertical ? controlItem.Padding.Height + controlItem.Spacing.Height : controlItem.Padding.Width + controlItem.Spacing.Width;
            int caption = 0;
            int captionHeight = 0;
            if (controlItem.TextVisible && controlItem.Text.Length > 0)
            {
                if (controlItem.Control == null)
                {
                    Size text = MeasureCaption(controlItem, font);
                    return vertical ? new AxisInfo { Min = designed, Flex = Flex.Fixed } : new AxisInfo { Min = Math.Min(designed, text.Width + padding), Flex = Flex.Strong };
                }
                if (vertical && controlItem.TextLocation == DevExpress.Utils.Locations.Top)
                {
                    caption = MeasureCaption(controlItem, font).Height + controlItem.TextToControlDistance;
                }
                else if (!vertical && controlItem.TextLocation != DevExpress.Utils.Locations.Top)
                {
                    caption = GetCaptionWidth(controlItem, font) + controlItem.TextToControlDistance;
                }
                else if (vertical)
                {
                    // A caption beside the control needs its own height.
                    captionHeight = MeasureCaption(controlItem, font).Height + padding;
                }
            }
            Control control = controlItem.Control;
            if (control == null)
            {
                return new AxisInfo { Min = vertical ? designed : Math.Min(designed, padding), Flex = vertical ? Flex.Fixed : Flex.Strong };
            }
            // The control's own MinimumSize and MaximumSize bound the item too.
            AxisInfo own = GetControlInfo(controlItem, control, vertical, designed, padding, caption, font);
            int minimum = (vertical ? control.MinimumSize.Height : control.MinimumSize.Width) + padding + caption;
            int maximum = vertical ? control.MaximumSize.Height : control.MaximumSize.Width;
            bool limited = maximum > 0 && maximum + padding + caption <= designed;
            return new AxisInfo
            {
                Min = Math.Max(Math.Max(own.Min, minimum), captionHeight),
                Max = limited ? maximum + padding + caption : 0,
                Flex = limited ? Flex.Fixed : own.Flex
            };
        }

        private static AxisInfo GetControlInfo(LayoutControlItem controlItem, Control control, bool vertical, int designed, int padding, int caption, Font font)
        {
            if (control is IXtraResizableControl resizable && (!resizable.MinSize.IsEmpty || !resizable.MaxSize.IsEmpty))
            {
                int min = (vertical ? resizable.MinSize.Height : resizable.MinSize.Width) + padding + caption;
                int max = vertical ? resizable.MaxSize.Height : resizable.MaxSize.Width;
                bool limited = max > 0 && max + padding + caption <= designed;
                return new AxisInfo { Min = min, Flex = limited ? Flex.Fixed : Flex.Strong };
            }
            if (control is XtraEditors.MemoEdit || control is XtraEditors.PictureEdit || control is XtraEditors.TrackBarControl)
            {
                return new AxisInfo { Min = Math.Min(designed, 20 + padding + caption), Flex = Flex.Strong };
            }
            if (control is XtraEditors.LabelControl label && label.AutoSizeMode != XtraEditors.LabelAutoSizeMode.None)
            {
                // An auto-sized label needs room for its text; a wrapped one only for its height.
                bool wraps = label.AutoSizeMode == XtraEditors.LabelAutoSizeMode.Vertical || label.Appearance.TextOptions.WordWrap == DevExpress.Utils.WordWrap.Wrap;
                bool sized = vertical ? label.AutoSizeMode != XtraEditors.LabelAutoSizeMode.Horizontal : !wraps;
                if (sized)
                {
                    Size best = label.CalcBestSize();
                    return new AxisInfo { Min = (vertical ? best.Height : best.Width) + padding + caption, Flex = vertical ? Flex.Weak : Flex.Strong };
                }
            }
            if (control is XtraEditors.BaseEdit || control is ButtonBase || control is Label)
            {
                if (!vertical && control is XtraEditors.SimpleButton simple && simple.AutoWidthInLayoutControl)
                {
                    int image = simple.Image == null ? 0 : simple.Image.Width + 4;
                    int best = TextRenderer.MeasureText(simple.Text, simple.Font).Width + image + 16 + padding + caption;
                    return new AxisInfo { Min = best, Flex = designed <= best + 16 ? Flex.Fixed : Flex.Strong };
                }
                if (!vertical)
                {
                    int text = control is ButtonBase ? TextRenderer.MeasureText(control.Text, control.Font).Width + 16 : 30;
                    return new AxisInfo { Min = Math.Min(designed, text + padding + caption), Flex = Flex.Strong };
                }
                if (control is XtraEditors.BaseEdit edit)
                {
                    return new AxisInfo { Min = Math.Min(designed, edit.CalcBestSize().Height + padding + caption), Flex = Flex.Fixed };
                }
                // A button shows its caption only when it is at least the text's height and 8 more tall.
                int line = control is ButtonBase ? TextRenderer.MeasureText(control.Text.Length > 0 ? control.Text : "W", control.Font).Height : control.Font.Height;
                return new AxisInfo { Min = Math.Min(designed, line + 8 + padding + caption), Flex = Flex.Weak };
            }
            LayoutControl inner = control.Controls.OfType<LayoutControl>().FirstOrDefault(c => c.Dock == DockStyle.Fill);
            if (inner?.Root != null)
            {
                Size min = GetMinSize(inner.Root, inner.Font);
                return new AxisInfo { Min = Math.Min(designed, (vertical ? min.Height : min.Width) + padding + caption), Flex = Flex.Strong };
            }
            return new AxisInfo { Min = Math.Min(designed, 20 + padding + caption), Flex = Flex.Strong };
        }
    }
}
