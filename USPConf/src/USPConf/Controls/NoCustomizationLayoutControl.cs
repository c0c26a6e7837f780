/*
 * A layout control that turns off runtime customization once its handle is created. When
 * MultilineWidth is positive, each layout update sizes every CustomSize-aligned item caption to
 * that width, with a height measured by wrapping its text at that width. Measuring uses a 1×1
 * bitmap-backed Graphics that the control owns and disposes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraLayout;

namespace USPConf.Controls
{
	[ToolboxItem(true)]
	public sealed class NoCustomizationLayoutControl : LayoutControl
	{
		private readonly Bitmap measureBitmap = new Bitmap(1, 1);

		private readonly Graphics measureGraphics;

		private int multilineWidth;

		[DefaultValue(0)]
		public int MultilineWidth
		{
			get
			{
				return multilineWidth;
			}
			set
			{
				multilineWidth = value;
			}
		}

		public NoCustomizationLayoutControl()
		{
			measureGraphics = Graphics.FromImage(measureBitmap);
			base.LayoutUpdate += HandleLayoutUpdate;
		}

		private void HandleLayoutUpdate(object sender, EventArgs e)
		{
			int width = MultilineWidth;
			// The default of 0, or any negative value, leaves caption sizes untouched.
			if (width <= 0)
			{
				return;
			}
			foreach (LayoutControlItem item in base.Items.OfType<LayoutControlItem>())
			{
				if (item.TextAlignMode != TextAlignModeItem.CustomSize)
				{
					continue;
				}
				int textHeight = MeasureTextHeight(item, width);
				item.TextSize = new Size(width, textHeight);
			}
		}

		private int MeasureTextHeight(LayoutControlItem item, int width)
		{
			// The wrapped height is truncated to an int, so 33.7 becomes 33.
			return (int)measureGraphics.MeasureString(item.Text, item.AppearanceItemCaption.Font, width).Height;
		}

		[DefaultValue(false)]
		public new bool AllowCustomization
		{
			get
			{
				return base.AllowCustomization;
			}
			set
			{
				base.AllowCustomization = value;
			}
		}

		protected override void OnCreateControl()
		{
			base.OnCreateControl();
			// Assigning this after base creation overrides any value set through the property
			// beforehand.
			AllowCustomization = false;
		}

		protected override void Dispose(bool disposing)
		{
			measureGraphics.Dispose();
			measureBitmap.Dispose();
			base.Dispose(disposing);
		}
	}
}
