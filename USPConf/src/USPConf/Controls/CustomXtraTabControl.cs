/*
 * A tab control that passes visibility down through nested containers. Its parent reports whether
 * this control is visible, and each child control on a page is told it is visible only when that
 * holds and its page is selected. When the headers are at the top, it clones the parent's active
 * skin, remaps the tab header, pane and active text color to their ".Left" variants, and uses the
 * clone. Any other header location reverts to the default look-and-feel. The skin is re-evaluated
 * on a parent change, on a style change of the parent's active look-and-feel, and whenever
 * HeaderLocation is set.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.XtraTab;

namespace USPConf.Controls
{
	[ToolboxItem(true)]
	internal class CustomXtraTabControl : XtraTabControl, IParentDependentVisibilityControl
	{
		/// <summary>
		/// This starts false, so every child receives false until a container calls
		/// OnParentVisibleChanged(true).
		/// </summary>
		private bool parentVisible;

		private string lastSkinName;

		private SkinContainer clonedSkin;

		/// <summary>
		/// The look-and-feel whose StyleChanged is currently handled, kept so the handler can be
		/// detached from the old parent on reparenting.
		/// </summary>
		private UserLookAndFeel subscribedLookAndFeel;

		public override TabHeaderLocation HeaderLocation
		{
			get
			{
				return base.HeaderLocation;
			}
			set
			{
				base.HeaderLocation = value;
				UpdateSkin();
			}
		}

		public CustomXtraTabControl()
		{
			base.SelectedPageChanged += HandleSelectedPageChanged;
			base.PageRemoved += HandlePageRemoved;
			base.ParentChanged += HandleParentChanged;
		}

		private void HandleParentChanged(object sender, EventArgs e)
		{
			DevExpress.LookAndFeel.ISupportLookAndFeel parent = base.Parent as DevExpress.LookAndFeel.ISupportLookAndFeel;
			if (subscribedLookAndFeel != null)
			{
				subscribedLookAndFeel.StyleChanged -= HandleStyleChanged;
				subscribedLookAndFeel = null;
			}
			if (parent != null)
			{
				// The handler follows the current parent only.
				subscribedLookAndFeel = parent.LookAndFeel.ActiveLookAndFeel;
				subscribedLookAndFeel.StyleChanged += HandleStyleChanged;
			}
			UpdateSkin();
		}

		private void HandleStyleChanged(object sender, EventArgs e)
		{
			UpdateSkin();
		}

		private void UpdateSkin()
		{
			DevExpress.LookAndFeel.ISupportLookAndFeel parent = base.Parent as DevExpress.LookAndFeel.ISupportLookAndFeel;
			if (HeaderLocation != TabHeaderLocation.Top || parent == null)
			{
				LookAndFeel.UseDefaultLookAndFeel = true;
				return;
			}
			string skinName = parent.LookAndFeel.ActiveSkinName;
			if (lastSkinName == skinName)
			{
				return;
			}
			lastSkinName = skinName;
			SkinContainer skinContainer = SkinManager.Default.Skins[skinName];
			// The clone name is the same for each call on this instance, so the previous clone is
			// unloaded before a new one replaces it.
			if (clonedSkin != null)
			{
				LookAndFeel.UseDefaultLookAndFeel = true;
				SkinManager.Default.Skins.Remove(clonedSkin);
			}
			clonedSkin = skinContainer.Clone(base.GetType().Name + GetHashCode(), true);
			SkinColorNames.AssignSkinElements(clonedSkin, new[]
			{
				new ValueTuple<SkinProductId, string, string>(SkinProductId.Tab, TabSkins.SkinTabHeader, TabSkins.SkinTabHeader + ".Left"),
				new ValueTuple<SkinProductId, string, string>(SkinProductId.Tab, TabSkins.SkinTabPane, TabSkins.SkinTabPane + ".Left")
			});
			SkinColorNames.ApplySkinColors(clonedSkin, new[]
			{
				new ValueTuple<SkinProductId, string, string>(SkinProductId.Tab, "TabHeaderTextColorActive", "TabHeaderTextColorActiveLeft")
			});
			LookAndFeel.UseDefaultLookAndFeel = false;
			LookAndFeel.SetSkinStyle(clonedSkin.SkinName);
			LookAndFeelHelper.ForceDefaultLookAndFeelChanged();
		}

		protected override void OnTabPageAdded(XtraTabPage page)
		{
			base.OnTabPageAdded(page);
			UpdateChildVisibility();
		}

		private void HandleSelectedPageChanged(object sender, TabPageChangedEventArgs e)
		{
			UpdateChildVisibility();
		}

		private void HandlePageRemoved(object sender, TabPageEventArgs e)
		{
			UpdateChildVisibility();
		}

		private void UpdateChildVisibility()
		{
			// Only the event-driven path checks Disposing. OnParentVisibleChanged notifies
			// children directly.
			if (base.Disposing)
			{
				return;
			}
			NotifyChildren();
		}

		/// <summary>
		/// Called by containers such as CustomTabbedControlGroup or an enclosing
		/// CustomXtraTabControl to pass in whether this control's own page is showing.
		/// </summary>
		public void OnParentVisibleChanged(bool visible)
		{
			parentVisible = visible;
			NotifyChildren();
		}

		private void NotifyChildren()
		{
			foreach (XtraTabPage xtraTabPage in TabPages)
			{
				// Only direct child controls of each page are searched. For example, with
				// parentVisible true and page A selected, A's children get true and B's get false;
				// with parentVisible false, all of them get false.
				foreach (IParentDependentVisibilityControl item in xtraTabPage.Controls.OfType<IParentDependentVisibilityControl>())
				{
					// Each page is compared with the selected page.
					item.OnParentVisibleChanged(parentVisible && SelectedTabPage == xtraTabPage);
				}
			}
		}
	}
}
