/*
 * Static helpers configure DevExpress editors and grids on settings forms. They bind lookup
 * editors to display/value lists and widen them to fit the longest entry. They size spin editors
 * for their maximum value, add units to their masks and re-read numbers typed with trailing text.
 * They handle grid keys for spinning, deleting and moving rows, draw row numbers, and add check
 * boxes beside layout items. Lookup binding runs ConfigureLookUpProperties, attaches the focus
 * handler, assigns the data source and only then resizes, because resizing measures the items in
 * that data source.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;

namespace USPConf.Helpers
{
    internal static class SettingsFormHelper
    {
        /// <summary>
        /// Data items must expose properties named "Display" and "Value": the list shows one column
        /// bound to Display, and the editor's value comes from Value. Null input is disallowed and
        /// the header and footer are hidden. Before each opening, the popup's minimum size is reset
        /// to 30 pixels wide with no minimum height.
        /// </summary>
        public static void ConfigureLookUpProperties(
            RepositoryItemLookUpEdit repositoryItem)
        {
            repositoryItem.DisplayMember = "Display";
            repositoryItem.ValueMember = "Value";
            repositoryItem.Columns.Clear();
            // The column copies the editor's own horizontal text alignment, so list entries align
            // the same way as the edit text.
            LookUpColumnInfo column = new LookUpColumnInfo(repositoryItem.DisplayMember)
            {
                Alignment = repositoryItem.Appearance.TextOptions.HAlignment
            };
            repositoryItem.Columns.Add(column);
            repositoryItem.AllowNullInput = DefaultBoolean.False;
            repositoryItem.ShowHeader = false;
            repositoryItem.ShowFooter = false;
            repositoryItem.PopupWidthMode = PopupWidthMode.ContentWidth;
            repositoryItem.BeforePopup += (a, b) =>
                repositoryItem.PopupFormMinSize = new Size(30, 0);
        }

        /// <summary>
        /// The drop-down shows at most 10 rows: five baud rates give 5 rows, and 25 items give 10
        /// rows with scrolling. A negative ItemIndex means nothing is selected, so the first item
        /// is chosen. Calling this twice on one editor subscribes the focus handler twice, which
        /// has no further effect because the handler only copies the focus state.
        /// </summary>
        public static void BindLookUpData(LookUpEdit lookUpEdit,
            List<object> values)
        {
            ConfigureLookUpProperties(lookUpEdit.Properties);
            lookUpEdit.GotFocus += LookUpEditFocused;
            lookUpEdit.LostFocus += LookUpEditFocused;
            // Called once directly so the mouse-wheel setting matches the current focus before any
            // focus event arrives.
            LookUpEditFocused(lookUpEdit, EventArgs.Empty);
            lookUpEdit.Properties.DataSource = values;
            lookUpEdit.Properties.DropDownRows = Math.Min(values.Count, 10);
            if (lookUpEdit.ItemIndex < 0)
                lookUpEdit.ItemIndex = 0;
            ResizeLookUpEdit(lookUpEdit);
        }

        /// <summary>
        /// Same steps as BindLookUpData, with a caller-chosen row cap: 3 with five values gives 3
        /// rows, and 8 with five values gives 5.
        /// </summary>
        public static void BindLookUpDataWithRows(LookUpEdit lookUpEdit,
            List<object> values, int dropDownRows)
        {
            ConfigureLookUpProperties(lookUpEdit.Properties);
            lookUpEdit.GotFocus += LookUpEditFocused;
            lookUpEdit.LostFocus += LookUpEditFocused;
            LookUpEditFocused(lookUpEdit, EventArgs.Empty);
            lookUpEdit.Properties.DataSource = values;
            lookUpEdit.Properties.DropDownRows = Math.Min(values.Count,
                dropDownRows);
            if (lookUpEdit.ItemIndex < 0)
                lookUpEdit.ItemIndex = 0;
            ResizeLookUpEdit(lookUpEdit);
        }

        /// <summary>
        /// The mouse wheel can change the selection only while the editor has focus, so scrolling
        /// over an unfocused lookup leaves its value alone.
        /// </summary>
        private static void LookUpEditFocused(object s, EventArgs e)
        {
            var editor = s as LookUpEdit;
            if (editor == null)
                return;
            editor.Properties.AllowMouseWheel = editor.Focused;
        }

        /// <summary>
        /// Fills the lookup with the baud rates. Each item's value is the integer rate and its text
        /// comes from the connection-speed format resource.
        /// </summary>
        public static void LoadLookUp(LookUpEdit lookUpEdit)
        {
            var items = GetConnectionSpeedSource();
            var source = items.ToList();
            BindLookUpData(lookUpEdit, source);
        }

        /// <summary>
        /// The pair type must expose a Display property, because ResizeLookUpEdit reads it through
        /// dynamic binding.
        /// </summary>
        private static IEnumerable<object> GetConnectionSpeedSource() =>
            EnumerateBaudRates().Select(x =>
                new ValueDisplayPair<int, string>(x,
                    string.Format(Properties.Resources.ValueFormatConnectionSpeed, x)));

        /// <summary>
        /// Yields the off option first, mapped to false, then the on option, mapped to true. That
        /// is the order shown in a lookup bound to this sequence.
        /// </summary>
        public static IEnumerable<object> EnumerateResourceOptions()
        {
            yield return new DisplayValuePair<string, bool>(
                Properties.Resources.TklsSettingsOff, false);
            yield return new DisplayValuePair<string, bool>(
                Properties.Resources.TklsSettingsOn, true);
        }

        /// <summary>
        /// Rates are yielded in ascending order, which is the order they appear in the drop-down.
        /// </summary>
        public static IEnumerable<int> EnumerateBaudRates()
        {
            yield return 9600;
            yield return 19200;
            yield return 38400;
            yield return 57600;
            yield return 115200;
        }

        public static void SetSpinToMaxValue(SpinEdit spinEdit)
        {
            SetSpinValue(spinEdit, spinEdit.Properties.MaxValue);
        }

        /// <summary>
        /// The value is set temporarily so CalcBestSize measures the editor at that value. The
        /// result becomes the minimum size, and then the user's value is restored. The restore must
        /// come after the measurement, or the minimum size would reflect the current value rather
        /// than the requested one.
        /// </summary>
        public static void SetSpinValue(SpinEdit spinEdit, decimal value)
        {
            decimal currentValue = spinEdit.Value;
            spinEdit.Value = value;
            spinEdit.MinimumSize = spinEdit.CalcBestSize();
            spinEdit.Value = currentValue;
        }

        /// <summary>
        /// The best size is assigned first and then replaced by a width-only minimum: the widest
        /// Display text plus the editor height, and a height of 0 leaves height unconstrained. For
        /// example, a widest text of 83.2 pixels rounds up to 84, and with a height of 20 the
        /// minimum width is 104. A data source that is not a List&lt;object&gt; leaves the width
        /// equal to the height.
        /// </summary>
        private static void ResizeLookUpEdit(LookUpEdit lookUpEdit)
        {
            lookUpEdit.MinimumSize = lookUpEdit.CalcBestSize();
            // A 1x1 bitmap supplies a Graphics object for text measurement only; both are disposed
            // at the end.
            using (Bitmap bitmap = new Bitmap(1, 1))
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                int maxWidth = 0;
                if (lookUpEdit.Properties.DataSource is List<object> values)
                {
                    Font font = lookUpEdit.Properties.Appearance.Font;
                    foreach (object item in values)
                    {
                        // Dynamic access throws at run time if an item has no Display property.
                        string text = ((dynamic)item).Display;
                        SizeF size = graphics.MeasureString(text, font);
                        int width = (int)Math.Ceiling(size.Width);
                        maxWidth = Math.Max(maxWidth, width);
                    }
                }
                lookUpEdit.MinimumSize = new Size(maxWidth + lookUpEdit.Height, 0);
            }
        }

        /// <summary>
        /// Same approach as ResizeLookUpEdit, but for one given text with 10 extra pixels. For
        /// example, 50.5 pixels rounds to 51, and with a height of 20 the minimum width becomes 51
        /// + 20 + 10 = 81.
        /// </summary>
        public static void FitLookUpWidthToText(LookUpEdit lookUpEdit,
            string text)
        {
            lookUpEdit.MinimumSize = lookUpEdit.CalcBestSize();
            using (Bitmap bitmap = new Bitmap(1, 1))
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                Font font = lookUpEdit.Properties.Appearance.Font;
                SizeF size = graphics.MeasureString(text, font);
                // Clamping to zero keeps the computed width from being negative.
                int width = Math.Max(0, (int)Math.Ceiling(size.Width));
                lookUpEdit.MinimumSize =
                    new Size(width + lookUpEdit.Height + 10, 0);
            }
        }

        public static void HideSpinButton(
            SpinEdit spinEdit)
        {
        HideRepositorySpinButton(spinEdit.Properties);
        }

        public static void HideRepositorySpinButton(
            RepositoryItemSpinEdit repositoryItem)
        {
            // The repository item must have at least one button; index 0 is hidden, and an empty
            // Buttons collection throws here.
            repositoryItem.Buttons[0].Visible = false;
        }

        /// <summary>
        /// The units are appended by formatting the resource pattern with the current mask as
        /// argument 0 and the units as argument 1. Null or empty units leave the mask unchanged.
        /// </summary>
        public static void ApplyMaskFormat(SpinEdit spinEdit, string units)
        {
            if (string.IsNullOrEmpty(units))
                return;
            if (spinEdit.Properties.Mask.MaskType == MaskType.RegEx)
                units = Regex.Escape(units);
            spinEdit.Properties.EditMask = string.Format(
                Properties.Resources.SpinEditMaskAndUnitsFormat,
                spinEdit.Properties.EditMask, units);
        }

        /// <summary>
        /// The pattern matches an optional minus sign, digits, and an optional comma- or
        /// point-separated fraction. It is not anchored at the end, so trailing text is ignored:
        /// "12,5 ms" matches "12,5".
        /// </summary>
        private static readonly Regex integerParser =
            new Regex(@"^-?\d+((\.|\,)\d*)?");

        /// <summary>
        /// EditValueChanging marks the editor as modified. ParseEditValue then handles only a
        /// modified editor whose parsed value is zero: it re-reads the leading number from the text
        /// and clamps it to MinValue and MaxValue. For example, "250 ms" with a maximum of 100
        /// yields 100.
        /// </summary>
        public static void HookSpinEditEvents(
            SpinEdit spinEdit)
        {
            spinEdit.Properties.ParseEditValue += (a, b) =>
            {
                if (!(a is SpinEdit editor))
                    return;
                if (!editor.IsModified)
                    return;
                // Non-zero results are kept as parsed. The cast requires the parsed value to be a
                // boxed decimal.
                if (((decimal)b.Value) != 0)
                    return;
                Match match = integerParser.Match(editor.Text);
                if (!match.Success)
                    return;
                // The match may use a comma as the decimal separator, so it is read as a point
                // and parsed independently of the current culture.
                decimal newValue = decimal.Parse(match.Value.Replace(',', '.'),
                    CultureInfo.InvariantCulture);
                if (newValue > editor.Properties.MaxValue)
                    newValue = editor.Properties.MaxValue;
                if (newValue < editor.Properties.MinValue)
                    newValue = editor.Properties.MinValue;
                b.Value = newValue;
                // Marking the event handled makes the editor take this value instead of the zero.
                b.Handled = true;
            };
            spinEdit.EditValueChanging += (a, b) =>
            {
                if (!(a is BaseEdit editor))
                    return;
                // Setting IsModified on every change lets the IsModified check in ParseEditValue
                // pass for values changed by any route.
                editor.IsModified = true;
            };
        }

        /// <summary>
        /// Applies only to a TextEdit whose parent is a GridControl with a focused view. The typed
        /// value is posted to the row and the editor is shown again, and the saved caret position
        /// and selection length are put back afterwards.
        /// </summary>
        public static void HandleTextEditSelection(
            object sender)
        {
            if (!(sender is TextEdit editor))
                return;
            if ((!(editor.Parent is GridControl gridControl))
                || !(gridControl.FocusedView is BaseView gridView))
                return;

            int selectionStart = editor.SelectionStart;
            int selectionLength = editor.SelectionLength;
            gridView.PostEditor();
            gridView.ShowEditor();
            editor.SelectionStart = selectionStart;
            editor.SelectionLength = selectionLength;
        }

        /// <summary>
        /// Used as a KeyDown handler on a GridControl. Up or Down with no modifiers steps the
        /// active spin editor by its Increment. Because KeyData includes modifier flags, Ctrl+Up
        /// fails the equality test. The key is marked handled so the grid does not act on it.
        /// </summary>
        public static void HandleSpinKeyDown(
            object sender, KeyEventArgs e)
        {
            if (!(sender is GridControl gridControl))
                return;
            if (!(gridControl.FocusedView is GridView gridView))
                return;
            if (e.KeyData != Keys.Down && e.KeyData != Keys.Up)
                return;
            SpinEdit spinEditor = gridView.ActiveEditor as SpinEdit;
            if (spinEditor == null)
                return;
            if (e.KeyData == Keys.Up)
            {
                spinEditor.Value += spinEditor.Properties.Increment;
            }
            else if (e.KeyData == Keys.Down)
            {
                spinEditor.Value -= spinEditor.Properties.Increment;
            }
            e.Handled = true;
        }

        /// <summary>
        /// Same stepping as HandleSpinKeyDown for a given view. It skips keys already handled and
        /// rejects any modifier explicitly.
        /// </summary>
        public static void HandleGridUpDownKeys(
            GridView gridView, KeyEventArgs e)
        {
            if (e.Handled) return;
            if (gridView == null) return;
            bool control = e.Control;
            bool alt = e.Alt;
            bool shift = e.Shift;
            if (control || alt || shift)
                return;
            if (e.KeyData != Keys.Down && e.KeyData != Keys.Up)
                return;
            SpinEdit spinEditor = gridView.ActiveEditor as SpinEdit;
            if (spinEditor == null)
                return;
            if (e.KeyData == Keys.Up)
            {
                spinEditor.Value += spinEditor.Properties.Increment;
            }
            else if (e.KeyData == Keys.Down)
            {
                spinEditor.Value -= spinEditor.Properties.Increment;
            }
            e.Handled = true;
        }

        public static void HandleGridDeleteKey(GridView gridView,
            KeyEventArgs e)
        {
            if (e.Handled) return;
            if (gridView == null) return;
            bool control = e.Control;
            bool alt = e.Alt;
            bool shift = e.Shift;
            if (control || alt || shift)
                return;
            if (e.KeyCode != Keys.Delete)
                return;
            // While an in-cell editor has focus, Delete is left to the editor, so deleting text
            // never removes rows.
            if (gridView.IsEditorFocused)
                return;
            gridView.DeleteSelectedRows();
            e.Handled = true;
        }

        /// <summary>
        /// Runs only while Ctrl, Alt and Shift are all held. The focused row must be a data row
        /// (handle 0 or more), and the selection must be empty or just the focused row. Up targets
        /// current − 1, Down targets current + 1, and any other key targets −1. The callback
        /// returns true to have focus, plus selection if a row was selected, follow to the
        /// destination. For example, focused row 3 with Up calls callback(3, 2). The key is marked
        /// handled even when the callback returns false.
        /// </summary>
        public static void HandleGridArrowNavigation(GridView gridView,
            KeyEventArgs e, Func<int, int, bool> callback)
        {
            if (e.Handled) return;
            if (gridView == null) return;
            bool control = e.Control;
            bool alt = e.Alt;
            bool shift = e.Shift;
            if (!control || !alt || !shift)
                return;
            int current = gridView.FocusedRowHandle;
            if (current < 0)
                return;
            int selected = gridView.SelectedRowsCount;
            if (selected != 0 && !(selected == 1 &&
                gridView.GetSelectedRows()[0] == current))
                return;
            int destination;
            switch (e.KeyCode)
            {
                case Keys.Up: destination = current - 1; break;
                case Keys.Down: destination = current + 1; break;
                default: destination = -1; break;
            }
            if (callback(current, destination))
            {
                gridView.ClearSelection();
                gridView.FocusedRowHandle = destination;
                if (selected > 0)
                    gridView.SelectRow(destination);
            }
            e.Handled = true;
        }

        /// <summary>
        /// Shows 1-based row numbers in the indicator column. The width fits the text of the
        /// largest zero-based handle plus 19 pixels, so 150 rows measure "149". The data is
        /// refreshed only when the width actually changes, and the focused row is saved and
        /// restored around that refresh.
        /// </summary>
        public static void DrawRowIndicator(
            object sender, RowIndicatorCustomDrawEventArgs e)
        {
            if (e.Info.IsRowIndicator && e.RowHandle >= 0 &&
                sender is GridView gridView)
            {
                AppearanceObject appearance =
                    gridView.Appearance.GetIndicatorAppearance();
                SizeF size = e.Graphics.MeasureString(
                    (gridView.RowCount - 1).ToString(), appearance.Font);
                int width = (int)size.Width;
                int indicatorWidth = width + 19;
                if (gridView.IndicatorWidth != indicatorWidth)
                {
                    gridView.IndicatorWidth = indicatorWidth;
                    int focused = gridView.FocusedRowHandle;
                    gridView.RefreshData();
                    gridView.FocusedRowHandle = focused;
                }
                e.Info.DisplayText =
                    (e.RowHandle + 1).ToString();
            }
        }

        /// <summary>
        /// Creates an unlabeled check box and places its layout item to the left of the sibling.
        /// Clicking or double-clicking the sibling, or any item nested in it, toggles the box. The
        /// checked-changed handler is attached before returning, so later state changes reach it.
        /// </summary>
        public static CheckEdit CreateCheckBoxItem(
            LayoutControl layoutControl, BaseLayoutItem siblingControl,
            EventHandler checkedChangedEvent)
        {
            CheckEdit checkEdit = new CheckEdit();
            checkEdit.Text = string.Empty;
            checkEdit.AutoSizeInLayoutControl = true;
            checkEdit.CheckedChanged += checkedChangedEvent;
            LayoutControlItem layoutControlItem =
                new LayoutControlItem(layoutControl, checkEdit);
            layoutControlItem.Text = string.Empty;
            layoutControlItem.TextVisible = false;
            layoutControlItem.TrimClientAreaToControl = false;
            layoutControlItem.ControlAlignment =
                ContentAlignment.MiddleLeft;
            layoutControlItem.Move(siblingControl, InsertType.Left);
            TextAddEventHandlerRecursive(siblingControl, checkEdit);
            return checkEdit;
        }

        /// <summary>
        /// LayoutControlItem instances get toggle handlers. LayoutControlGroup instances are
        /// descended into recursively, so nested items are covered at any depth.
        /// </summary>
        private static void TextAddEventHandlerRecursive(
            BaseLayoutItem control, CheckEdit checkEdit)
        {
            if (control is LayoutControlItem layoutControlItem)
            {
                layoutControlItem.Click += (a, b) =>
                    checkEdit.Checked = !checkEdit.Checked;
                layoutControlItem.DoubleClick += (a, b) =>
                    checkEdit.Checked = !checkEdit.Checked;
            }
            if (control is LayoutControlGroup layoutControlGroup)
            {
                foreach (BaseLayoutItem item in layoutControlGroup.Items)
                    TextAddEventHandlerRecursive(item, checkEdit);
            }
        }
    }
}
