/*
 * A list box that gives itself a private copy of its parent's active skin and keeps item sizes in
 * step with DPI scaling. On a parent change or a parent style change, it clones the parent's skin
 * under a name unique to this instance. It then remaps the highlighted-item element to the
 * device-list key and switches its own look-and-feel to that clone. It skips the clone when the
 * skin name has not changed. ScaleControl recomputes ItemHeight from the first height it saw. It
 * also rescales each item template's column and row lengths, first undoing the factor applied last
 * time.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.TableLayout;
using USPConf;

namespace USPConf.Controls
{
	internal class AutoscalableListBoxControl : ListBoxControl
	{
		private string lastSkinName;

		private SkinContainer clonedSkin;

		/// <summary>
		/// The factor currently built into the template lengths. It starts at 1,1, so the first
		/// unscale does nothing.
		/// </summary>
		private SizeF appliedScaleFactor = new SizeF(1f, 1f);

		/// <summary>
		/// A value of -1 means not captured yet. The first ScaleControl stores the unscaled
		/// ItemHeight so later scalings do not compound: with a base of 20, a factor of 1.5 gives
		/// 30, and a later factor of 2 gives 40, not 60.
		/// </summary>
		private int baseItemHeight = -1;

		public AutoscalableListBoxControl()
		{
			base.ParentChanged += HandleParentChanged;
			if (base.LookAndFeel.ParentLookAndFeel != null)
			{
				base.LookAndFeel.ParentLookAndFeel.StyleChanged += HandleStyleChanged;
			}
		}

		private void HandleParentChanged(object sender, EventArgs e)
		{
			ISupportLookAndFeel parent = base.Parent as ISupportLookAndFeel;
			if (parent != null)
			{
				parent.LookAndFeel.StyleChanged += HandleStyleChanged;
				UpdateSkin();
			}
		}

		private void HandleStyleChanged(object sender, EventArgs e)
		{
			UpdateSkin();
		}

		private void UpdateSkin()
		{
			if (base.DesignMode)
			{
				return;
			}
			ISupportLookAndFeel parent = base.Parent as ISupportLookAndFeel;
			if (parent == null)
			{
				// With no look-and-feel parent there is no skin to copy, so the control falls back
				// to the default. lastSkinName is left as it was.
				base.LookAndFeel.UseDefaultLookAndFeel = true;
				return;
			}
			string skinName = parent.LookAndFeel.ActiveSkinName;
			// Style changes that keep the same skin name return here without recloning.
			if (lastSkinName == skinName)
			{
				return;
			}
			lastSkinName = skinName;
			SkinContainer skinContainer = SkinManager.Default.Skins[skinName];
			// The type name plus the hash code gives each instance its own skin name, so an
			// earlier clone of this control is found and removed rather than duplicated.
			string cloneName = base.GetType().Name + GetHashCode();
			bool cloneExists = SkinManager.Default.Skins[cloneName] != null;
			if (cloneExists)
			{
				// The control is moved off the clone before that skin is removed from the manager.
				base.LookAndFeel.UseDefaultLookAndFeel = true;
				SkinManager.Default.Skins.Remove(clonedSkin);
			}
			clonedSkin = skinContainer.Clone(cloneName, true);
			SkinColorNames.AssignSkinElements(clonedSkin, new[]
			{
				new ValueTuple<SkinProductId, string, string>(SkinProductId.Common, CommonSkins.SkinHighlightedItem, SkinColorNames.DeviceListItemKey)
			});
			base.LookAndFeel.UseDefaultLookAndFeel = false;
			base.LookAndFeel.SetSkinStyle(clonedSkin.SkinName);
			LookAndFeelHelper.ForceDefaultLookAndFeelChanged();
		}

		protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
		{
			if (baseItemHeight < 0)
			{
				baseItemHeight = ItemHeight;
			}
			base.ScaleControl(factor, specified);
			ItemHeight = (int)(baseItemHeight * factor.Height);
			// Without a multiply factor, only ItemHeight is scaled and the templates stay
			// untouched.
			SizeF? scaleFactor = base.ScaleHelper.MultiplyScaleFactor;
			if (!scaleFactor.HasValue)
			{
				return;
			}
			SizeF newScaleFactor = scaleFactor.Value;
			foreach (ItemTemplateBase template in base.Templates)
			{
				// Undoing the old factor before applying the new one makes lengths reflect only
				// the latest factor. For example, a length of 100 that was scaled by 1.25 holds
				// 125; with a new factor of 1.5 it becomes 125 / 1.25 × 1.5 = 150.
				UnscaleTemplate(template, appliedScaleFactor);
				ScaleTemplate(template, newScaleFactor);
			}
			appliedScaleFactor = newScaleFactor;
		}

		private static void ScaleTemplate(ItemTemplateBase template, SizeF factor)
		{
			// Template lengths are left as they are when the factor is within 0.001 of 1; any
			// other factor changes them.
			if (IsUnitScale(factor))
			{
				return;
			}
			foreach (TableColumnDefinition column in template.Columns)
			{
				column.Length.Value *= factor.Height;
			}
			foreach (TableRowDefinition row in template.Rows)
			{
				row.Length.Value *= factor.Width;
			}
		}

		/// <summary>
		/// This is the inverse of ScaleTemplate: each length is divided by the same component it
		/// was multiplied by. Unit factors are skipped in the same way, so the two stay symmetric.
		/// </summary>
		private static void UnscaleTemplate(ItemTemplateBase template, SizeF factor)
		{
			if (IsUnitScale(factor))
			{
				return;
			}
			foreach (TableColumnDefinition column in template.Columns)
			{
				column.Length.Value /= factor.Height;
			}
			foreach (TableRowDefinition row in template.Rows)
			{
				row.Length.Value /= factor.Width;
			}
		}

		private static bool IsUnitScale(SizeF factor)
		{
			return Math.Abs(factor.Width - 1f) < 0.001 && Math.Abs(factor.Height - 1f) < 0.001;
		}
	}
}
