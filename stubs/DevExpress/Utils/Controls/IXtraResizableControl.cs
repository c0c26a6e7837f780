// Stands in for the DevExpress WinForms suite: a control that reports its size limits to a layout.
using System;
using System.Drawing;

namespace DevExpress.Utils.Controls
{
    /// <summary>A control whose minimum and maximum sizes a layout item honours; Changed tells it they changed.</summary>
    public interface IXtraResizableControl
    {
        event EventHandler Changed;

        Size MinSize { get; }

        Size MaxSize { get; }
    }
}
