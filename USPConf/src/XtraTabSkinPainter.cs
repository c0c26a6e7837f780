/*
 * A skin-based tab painter that adds nothing to SkinTabPainter and only passes the tab control to
 * its base.
 */
using DevExpress.XtraTab;
using DevExpress.XtraTab.Drawing;
using USPConf.Controls;

internal class XtraTabSkinPainter : SkinTabPainter
{
	public XtraTabSkinPainter(IXtraTab tabControl)
		: base(tabControl)
	{
	}
}
