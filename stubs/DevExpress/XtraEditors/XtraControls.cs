// Stands in for the DevExpress WinForms suite: forms, user controls, buttons, labels, panels and message boxes.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.Skins.XtraForm;
using DevExpress.Utils;
using DevExpress.Utils.Svg;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// Imitates DevExpress editor controls on top of plain WinForms controls. The user control,
    /// button and label copy colours, font and image from their appearance and image options onto
    /// the WinForms base whenever those options raise Changed. Labels, panels, group captions,
    /// separators and drop-down arrows are drawn here with TextRenderer, ControlPaint and system
    /// colours. The user control and the label share InvokeRequiredOnParent, which pairs with their
    /// locked CreateHandle.
    /// </summary>
    public enum ImageAlignToText
    {
        None,
        LeftTop,
        LeftCenter,
        LeftBottom,
        RightTop,
        RightCenter,
        RightBottom,
        TopLeft,
        TopCenter,
        TopRight,
        BottomLeft,
        BottomCenter,
        BottomRight
    }

    public enum LabelAutoSizeMode
    {
        Default,
        None,
        Horizontal,
        Vertical
    }

    public enum DropDownArrowStyle
    {
        Default,
        Show,
        SplitButton,
        Hide
    }

    public enum TileItemContentAlignment
    {
        Default,
        TopLeft,
        TopCenter,
        TopRight,
        MiddleLeft,
        MiddleCenter,
        MiddleRight,
        BottomLeft,
        BottomCenter,
        BottomRight,
        Manual
    }

    public enum TileItemImageScaleMode
    {
        Default,
        NoScale,
        Stretch,
        ZoomInside,
        ZoomOutside,
        Squeeze
    }

    /// <summary>A user control with a look and feel and an appearance.</summary>
    public class XtraUserControl : UserControl, ISupportLookAndFeel
    {
        private readonly Thread madeOn = Thread.CurrentThread;
        private readonly object makingHandle = new object();

        public XtraUserControl()
        {
            LookAndFeel = new UserLookAndFeel(this);
            Appearance = new AppearanceObject();
            Appearance.Changed += (s, e) => ApplyAppearance();
        }

        public UserLookAndFeel LookAndFeel { get; }

        public AppearanceObject Appearance { get; }

        /// <inheritdoc cref="InvokeRequiredOnParent.Get"/>
        public new bool InvokeRequired => InvokeRequiredOnParent.Get(this, madeOn, makingHandle);

        /// <summary>Held while the handle is made; see <see cref="InvokeRequiredOnParent.Get"/>.</summary>
        protected override void CreateHandle()
        {
            lock (makingHandle)
            {
                base.CreateHandle();
            }
        }

        /// <summary>Runs the call on the UI thread, through the nearest parent with a handle, as on .NET.</summary>
        public new object Invoke(Delegate method, params object[] args)
        {
            return InvokeRequired ? EndInvoke(BeginInvoke(method, args)) : method.DynamicInvoke(args);
        }

        private void ApplyAppearance()
        {
            if (Appearance.Options.UseBackColor)
            {
                BackColor = Appearance.BackColor;
            }
            if (Appearance.Options.UseForeColor)
            {
                ForeColor = Appearance.ForeColor;
            }
            if (Appearance.Options.UseFont || Appearance.IsFontChanged)
            {
                Font = Appearance.Font;
            }
        }
    }

    internal static class InvokeRequiredOnParent
    {
        /// <summary>
        /// Whether a call must go to the UI thread. As on .NET, a control whose handle is not created
        /// yet answers for the nearest parent that has one; Mono answers false until the control's own
        /// handle exists, and also while that handle is being created, so a sensor's timer thread
        /// would draw a hidden page's labels itself. A thread other than the one the control was
        /// made on therefore always goes to the UI thread once a handle exists. Mono's own Invoke
        /// runs a call in place until the handle's thread is recorded, at the end of CreateHandle,
        /// so such a thread first waits for a handle being made (<paramref name="makingHandle"/>).
        /// </summary>
        public static bool Get(Control control, Thread madeOn, object makingHandle)
        {
            if (Thread.CurrentThread != madeOn)
            {
                lock (makingHandle)
                {
                }
            }
            while (control != null && !control.IsHandleCreated)
            {
                control = control.Parent;
            }
            return control != null && (control.InvokeRequired || Thread.CurrentThread != madeOn);
        }
    }

    public class FormIconOptions : ImageOptions
    {
        public SvgImageColorizationMode SvgImageColorizationMode { get; set; }

        public bool ShowIcon { get; set; } = true;
    }

    /// <summary>A form with a look and feel; redraw can be suspended while it is rebuilt.</summary>
    public class XtraForm : Form, ISupportLookAndFeel
    {
        private int redrawSuspended;

        public XtraForm()
        {
            LookAndFeel = new UserLookAndFeel(this);
            Appearance = new AppearanceObject();
            IconOptions = new FormIconOptions();
        }

        public UserLookAndFeel LookAndFeel { get; }

        public AppearanceObject Appearance { get; }

        /// <summary>
        /// IconOptions is stored but never read for the icon in this stub: OnLoad takes the caption
        /// icon only from CreateFormBorderPainter, whereas DevExpress XtraForm shows the image set
        /// in IconOptions.
        /// </summary>
        public FormIconOptions IconOptions { get; }

        public void SuspendRedraw()
        {
            redrawSuspended++;
            SuspendLayout();
        }

        public void ResumeRedraw()
        {
            if (redrawSuspended == 0)
            {
                return;
            }
            redrawSuspended--;
            ResumeLayout(true);
            if (redrawSuspended == 0)
            {
                Invalidate(true);
            }
        }

        /// <summary>The painter that gives the caption icon.</summary>
        protected virtual FormPainter CreateFormBorderPainter()
        {
            return new FormPainter(this, LookAndFeel);
        }

        protected override void OnLoad(EventArgs e)
        {
            // The caption icon comes from the border painter, as the program may replace it.
            FormPainter painter = CreateFormBorderPainter();
            Icon icon = painter?.CaptionIcon;
            if (icon != null && Icon != icon)
            {
                Icon = icon;
            }
            base.OnLoad(e);
        }
    }

    public class SimpleButtonImageOptions : ImageOptions
    {
        public ImageAlignToText ImageToTextAlignment { get; set; }

        public ContentAlignment Location { get; set; }
    }

    /// <summary>A push button with appearance and an image (bitmap or SVG).</summary>
    public class SimpleButton : Button
    {
        private readonly ToolTip toolTip = new ToolTip();
        private string toolTipText;

        public SimpleButton()
        {
            Appearance = new AppearanceObject();
            Appearance.Changed += (s, e) => ApplyLook();
            ImageOptions = new SimpleButtonImageOptions();
            ImageOptions.Changed += (s, e) => ApplyLook();
            LookAndFeel = new UserLookAndFeel(this);
            UseVisualStyleBackColor = true;
        }

        public AppearanceObject Appearance { get; }

        public SimpleButtonImageOptions ImageOptions { get; }

        public UserLookAndFeel LookAndFeel { get; }

        public bool AllowFocus
        {
            get => GetStyle(ControlStyles.Selectable);
            set
            {
                SetStyle(ControlStyles.Selectable, value);
                TabStop = value;
            }
        }

        public bool AutoWidthInLayoutControl { get; set; }

        /// <summary>
        /// In this stub Flat, NoBorder and UltraFlat all read back as UltraFlat and every other
        /// value as Default, unlike DevExpress, where the property returns the value that was set.
        /// </summary>
        public BorderStyles ButtonStyle
        {
            get => FlatStyle == FlatStyle.Flat ? BorderStyles.UltraFlat : BorderStyles.Default;
            set => FlatStyle = value == BorderStyles.UltraFlat || value == BorderStyles.Flat || value == BorderStyles.NoBorder ? FlatStyle.Flat : FlatStyle.Standard;
        }

        public DefaultBoolean ShowFocusRectangle { get; set; }

        /// <summary>
        /// Only stored in this stub, unlike DevExpress, where a style controller passes its
        /// appearance and look-and-feel on to the button.
        /// </summary>
        public object StyleController { get; set; }

        public string ToolTip
        {
            get => toolTipText;
            set
            {
                toolTipText = value;
                toolTip.SetToolTip(this, value);
            }
        }

        public Size CalcBestSize()
        {
            return GetPreferredSize(Size.Empty);
        }

        protected override bool ShowFocusCues => ShowFocusRectangle != DefaultBoolean.False && base.ShowFocusCues;

        private void ApplyLook()
        {
            if (Appearance.Options.UseForeColor)
            {
                ForeColor = Appearance.ForeColor;
            }
            if (Appearance.Options.UseBackColor)
            {
                BackColor = Appearance.BackColor;
            }
            if (Appearance.Options.UseFont || Appearance.IsFontChanged)
            {
                Font = Appearance.Font;
            }
            Image = ImageOptions.GetImage();
            if (Image != null)
            {
                bool right = ImageOptions.ImageToTextAlignment >= ImageAlignToText.RightTop && ImageOptions.ImageToTextAlignment <= ImageAlignToText.RightBottom;
                TextImageRelation = string.IsNullOrEmpty(Text) ? TextImageRelation.Overlay : right ? TextImageRelation.TextBeforeImage : TextImageRelation.ImageBeforeText;
                ImageAlign = string.IsNullOrEmpty(Text) ? ContentAlignment.MiddleCenter : ContentAlignment.MiddleLeft;
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            ApplyLook();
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

    /// <summary>A button that opens its drop-down (a popup menu) when clicked.</summary>
    public class DropDownButton : SimpleButton
    {
        public object DropDownControl { get; set; }

        public DropDownArrowStyle DropDownArrowStyle { get; set; }

        public void ShowDropDown()
        {
            Point location = PointToScreen(new Point(0, Height));
            if (DropDownControl is IDXDropDownControl dropDown)
            {
                dropDown.Show(this, location);
            }
            else if (DropDownControl is ContextMenuStrip menu)
            {
                menu.Show(location);
            }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            ShowDropDown();
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);
            if (DropDownArrowStyle != DropDownArrowStyle.Hide && DropDownControl != null)
            {
                int x = Width - 12;
                int y = Height / 2 - 1;
                using (Brush brush = new SolidBrush(Enabled ? ForeColor : SystemColors.GrayText))
                {
                    pevent.Graphics.FillPolygon(brush, new[] { new Point(x, y), new Point(x + 7, y), new Point(x + 3, y + 4) });
                }
            }
        }
    }

    public class LabelControlImageOptions : ImageOptions
    {
        public ContentAlignment Alignment { get; set; } = ContentAlignment.MiddleLeft;
    }

    /// <summary>
    /// A label drawn by its painter (<see cref="CreatePainter"/>) with its appearance: colours,
    /// font, alignment and wrapping, and an image beside the text.
    /// </summary>
    public class LabelControl : Label, IPaintableControl
    {
        private BaseControlPainter painter;
        private LabelAutoSizeMode autoSizeMode = LabelAutoSizeMode.Default;
        private int boundsWidth;
        private readonly Thread madeOn = Thread.CurrentThread;
        private readonly SynchronizationContext madeOnContext;
        private readonly object makingHandle = new object();

        public LabelControl()
        {
            madeOnContext = SynchronizationContext.Current;
            Appearance = new AppearanceObject();
            AppearanceDisabled = new AppearanceObject();
            ImageOptions = new LabelControlImageOptions();
            LookAndFeel = new UserLookAndFeel(this);
            Appearance.Changed += (s, e) => OnAppearanceChanged();
            AppearanceDisabled.Changed += (s, e) => Invalidate();
            ImageOptions.Changed += (s, e) => OnAppearanceChanged();
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
            AutoSize = true;
            BackColor = Color.Transparent;
        }

        /// <inheritdoc cref="InvokeRequiredOnParent.Get"/>
        public new bool InvokeRequired => InvokeRequiredOnParent.Get(this, madeOn, makingHandle);

        /// <summary>Held while the handle is made; see <see cref="InvokeRequiredOnParent.Get"/>.</summary>
        protected override void CreateHandle()
        {
            lock (makingHandle)
            {
                base.CreateHandle();
            }
        }

        /// <summary>
        /// Text set on another thread is handed to the UI thread the label was made on, as the
        /// text is measured and laid out: Mono's libgdiplus must not measure on two threads at once.
        /// </summary>
        public override string Text
        {
            get => base.Text;
            set
            {
                if (Thread.CurrentThread != madeOn && madeOnContext != null)
                {
                    madeOnContext.Post(state => { if (!IsDisposed) base.Text = value; }, null);
                    return;
                }
                base.Text = value;
            }
        }

        public AppearanceObject Appearance { get; }

        public AppearanceObject AppearanceDisabled { get; }

        public LabelControlImageOptions ImageOptions { get; }

        public UserLookAndFeel LookAndFeel { get; }

        public ImageAlignToText ImageAlignToText { get; set; }

        /// <summary>
        /// Only stored in this stub, unlike DevExpress, where a style controller passes its
        /// appearance and look-and-feel on to the label.
        /// </summary>
        public object StyleController { get; set; }

        public new LabelAutoSizeMode AutoSizeMode
        {
            get => autoSizeMode;
            set
            {
                autoSizeMode = value;
                AutoSize = value == LabelAutoSizeMode.Default || value == LabelAutoSizeMode.Horizontal;
                AdjustSize();
            }
        }

        protected BaseControlPainter Painter => painter ?? (painter = CreatePainter());

        protected virtual BaseControlPainter CreatePainter()
        {
            return new BaseControlPainter();
        }

        /// <summary>The size that fits the text (and the image).</summary>
        public Size CalcBestSize()
        {
            return GetPreferredSize(Size.Empty);
        }

        public override Size GetPreferredSize(Size proposedSize)
        {
            Font font = GetTextFont();
            Size text;
            if (autoSizeMode == LabelAutoSizeMode.Vertical || Appearance.TextOptions.WordWrap == WordWrap.Wrap)
            {
                int width = Math.Max(1, (boundsWidth > 0 ? boundsWidth : Width) - Padding.Horizontal);
                text = TextRenderer.MeasureText(Text ?? string.Empty, font, new Size(width, int.MaxValue), TextFormatFlags.WordBreak);
                text.Width = width;
            }
            else
            {
                text = TextRenderer.MeasureText(Text ?? string.Empty, font);
            }
            Size image = GetImageSize();
            int imageWidth = image.IsEmpty ? 0 : image.Width + (string.IsNullOrEmpty(Text) ? 0 : 4);
            return new Size(text.Width + imageWidth + Padding.Horizontal, Math.Max(text.Height, image.Height) + Padding.Vertical);
        }

        /// <summary>A wrapped text keeps the width it is given (by a layout item) and fits its height to it.</summary>
        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            boundsWidth = width;
            base.SetBoundsCore(x, y, width, height, specified);
        }

        /// <summary>Draws the image and the text the default way.</summary>
        public void PaintDefault(ControlGraphicsInfoArgs info)
        {
            Rectangle bounds = info.Bounds;
            bounds = new Rectangle(bounds.X + Padding.Left, bounds.Y + Padding.Top, bounds.Width - Padding.Horizontal, bounds.Height - Padding.Vertical);
            Image image = ImageOptions.GetImage();
            if (image != null)
            {
                Size size = GetImageSize();
                Rectangle imageBounds = new Rectangle(bounds.X, bounds.Y + (bounds.Height - size.Height) / 2, size.Width, size.Height);
                info.Graphics.DrawImage(image, imageBounds);
                bounds = new Rectangle(imageBounds.Right + 4, bounds.Y, Math.Max(0, bounds.Right - imageBounds.Right - 4), bounds.Height);
            }
            AppearanceObject appearance = GetActiveAppearance();
            Color color = appearance.Options.UseForeColor ? appearance.ForeColor : Enabled ? ForeColor : SystemColors.GrayText;
            TextFormatFlags flags = TextFormatFlags.NoPrefix | GetHorizontalFlags(Appearance.TextOptions.HAlignment) | GetVerticalFlags(Appearance.TextOptions.VAlignment);
            if (Appearance.TextOptions.WordWrap == WordWrap.Wrap || autoSizeMode == LabelAutoSizeMode.Vertical)
            {
                flags |= TextFormatFlags.WordBreak;
            }
            else
            {
                flags |= TextFormatFlags.EndEllipsis;
            }
            TextRenderer.DrawText(info.Graphics, Text, GetTextFont(), bounds, color, flags);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (Appearance.Options.UseBackColor && Appearance.BackColor.A > 0)
            {
                using (SolidBrush brush = new SolidBrush(Appearance.BackColor))
                {
                    e.Graphics.FillRectangle(brush, ClientRectangle);
                }
            }
            Painter.Draw(new ControlGraphicsInfoArgs(this, e.Graphics, ClientRectangle));
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            AdjustSize();
            Invalidate();
            // A label its layout sizes asks for room when its text no longer fits.
            if (!AutoSize && autoSizeMode == LabelAutoSizeMode.Default && Parent is XtraLayout.LayoutControl layout && CalcBestSize().Width > Width)
            {
                layout.RequestArrange();
            }
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            AdjustSize();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            if (autoSizeMode == LabelAutoSizeMode.Vertical)
            {
                AdjustSize();
            }
        }

        private void OnAppearanceChanged()
        {
            AdjustSize();
            Invalidate();
        }

        private bool adjusting;

        private void AdjustSize()
        {
            if (adjusting)
            {
                return;
            }
            adjusting = true;
            try
            {
                if (autoSizeMode == LabelAutoSizeMode.Vertical)
                {
                    Height = GetPreferredSize(Size.Empty).Height;
                }
                else if (AutoSize)
                {
                    Size = GetPreferredSize(Size.Empty);
                }
            }
            finally
            {
                adjusting = false;
            }
        }

        private AppearanceObject GetActiveAppearance()
        {
            return !Enabled && AppearanceDisabled.Options.UseForeColor ? AppearanceDisabled : Appearance;
        }

        private Font GetTextFont()
        {
            return Appearance.IsFontChanged ? Appearance.Font : Font;
        }

        private Size GetImageSize()
        {
            if (ImageOptions.Image != null)
            {
                return ImageOptions.Image.Size;
            }
            if (ImageOptions.SvgImage != null)
            {
                return ImageOptions.SvgImageSize.IsEmpty ? ImageOptions.SvgImage.Size : ImageOptions.SvgImageSize;
            }
            return Size.Empty;
        }

        private static TextFormatFlags GetHorizontalFlags(HorzAlignment alignment)
        {
            if ((alignment & HorzAlignment.Center) != 0)
            {
                return TextFormatFlags.HorizontalCenter;
            }
            if ((alignment & HorzAlignment.Far) != 0)
            {
                return TextFormatFlags.Right;
            }
            return TextFormatFlags.Left;
        }

        private static TextFormatFlags GetVerticalFlags(VertAlignment alignment)
        {
            switch (alignment)
            {
                case VertAlignment.Top:
                    return TextFormatFlags.Top;
                case VertAlignment.Bottom:
                    return TextFormatFlags.Bottom;
                default:
                    return TextFormatFlags.VerticalCenter;
            }
        }
    }

    /// <summary>A panel with an optional border.</summary>
    public class PanelControl : Panel, ISupportInitialize, ISupportLookAndFeel
    {
        private BorderStyles borderStyle = BorderStyles.Default;

        public PanelControl()
        {
            LookAndFeel = new UserLookAndFeel(this);
            Appearance = new AppearanceObject();
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        public UserLookAndFeel LookAndFeel { get; }

        public AppearanceObject Appearance { get; }

        public new BorderStyles BorderStyle
        {
            get => borderStyle;
            set
            {
                borderStyle = value;
                Invalidate();
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (borderStyle != BorderStyles.NoBorder)
            {
                ControlPaint.DrawBorder(e.Graphics, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
            }
        }
    }

    /// <summary>A panel with a caption.</summary>
    public class GroupControl : PanelControl
    {
        public GroupControl()
        {
            Padding = new Padding(2, 22, 2, 2);
        }

        public AppearanceObject AppearanceCaption { get; } = new AppearanceObject();

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            TextRenderer.DrawText(e.Graphics, Text, AppearanceCaption.IsFontChanged ? AppearanceCaption.Font : Font, new Rectangle(6, 2, Width - 12, 18), ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }
    }

    /// <summary>A line separating parts of a form.</summary>
    public class SeparatorControl : Control, ISupportInitialize
    {
        private Orientation lineOrientation = Orientation.Horizontal;

        public SeparatorControl()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
            Padding = new Padding(9);
            TabStop = false;
        }

        public Orientation LineOrientation
        {
            get => lineOrientation;
            set
            {
                lineOrientation = value;
                Invalidate();
            }
        }

        public Color LineColor { get; set; } = Color.Empty;

        public int LineThickness { get; set; } = 1;

        protected override Size DefaultSize => new Size(200, 19);

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (Pen pen = new Pen(LineColor.IsEmpty ? SystemColors.ControlDark : LineColor, LineThickness))
            {
                if (lineOrientation == Orientation.Horizontal)
                {
                    int y = Padding.Top + (Height - Padding.Vertical) / 2;
                    e.Graphics.DrawLine(pen, Padding.Left, y, Width - Padding.Right, y);
                }
                else
                {
                    int x = Padding.Left + (Width - Padding.Horizontal) / 2;
                    e.Graphics.DrawLine(pen, x, Padding.Top, x, Height - Padding.Bottom);
                }
            }
        }
    }

    /// <summary>Message boxes (shown as WinForms message boxes).</summary>
    public static class XtraMessageBox
    {
        public static DialogResult Show(string text)
        {
            return MessageBox.Show(text);
        }

        public static DialogResult Show(string text, string caption)
        {
            return MessageBox.Show(text, caption);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons)
        {
            return MessageBox.Show(text, caption, buttons);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(text, caption, buttons, icon);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            return MessageBox.Show(text, caption, buttons, icon, defaultButton);
        }

        public static DialogResult Show(IWin32Window owner, string text)
        {
            return MessageBox.Show(owner, text);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption)
        {
            return MessageBox.Show(owner, text, caption);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons)
        {
            return MessageBox.Show(owner, text, caption, buttons);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(owner, text, caption, buttons, icon);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            return MessageBox.Show(owner, text, caption, buttons, icon, defaultButton);
        }
    }
}
