/*
 * A tabbed layout group that tells each control implementing IParentDependentVisibilityControl
 * whether its tab page is the selected one. It recomputes this after EndUpdate, on a selected-page
 * change and on any change to the tab page collection.
 */
using System.ComponentModel;
using System.Linq;
using DevExpress.XtraLayout;

namespace USPConf.Controls
{
	[ToolboxItem(true)]
	internal class CustomTabbedControlGroup : TabbedControlGroup
	{
		public CustomTabbedControlGroup()
		{
			base.SelectedPageChanged += HandleSelectedPageChanged;
			base.TabPages.Changed += HandleTabPagesChanged;
		}

		public override void EndUpdate()
		{
			base.EndUpdate();
			UpdateChildVisibility();
		}

		private void HandleSelectedPageChanged(object sender, LayoutTabPageChangedEventArgs e)
		{
			UpdateChildVisibility();
		}

		private void HandleTabPagesChanged(object sender, CollectionChangeEventArgs e)
		{
			UpdateChildVisibility();
		}

		private void UpdateChildVisibility()
		{
			// Updates are skipped during teardown so controls being disposed are not notified.
			if (base.IsDisposing)
			{
				return;
			}
			foreach (LayoutControlGroup tabPage in base.TabPages)
			{
				foreach (LayoutControlItem item in tabPage.Items.OfType<LayoutControlItem>())
				{
					IParentDependentVisibilityControl control = item.Control as IParentDependentVisibilityControl;
					if (control == null)
					{
						continue;
					}
					// Every page is visited, not just the selected one. Controls on unselected
					// pages therefore receive false and controls on the selected page receive
					// true.
					control.OnParentVisibleChanged(tabPage == base.SelectedTabPage);
				}
			}
		}
	}
}
