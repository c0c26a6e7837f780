/*
 * Shows a compact tile for one taring sensor: the device name on top, the current reading with a
 * stable or unstable icon beneath it, and a remove button on the right. The sensor's Changed event
 * drives refreshes. These are marshalled to the UI thread and skipped entirely while the parent
 * reports itself hidden; a later OnParentVisibleChanged(true) catches up with one refresh. The
 * reading's format depends on the sensor's taring parameter and analog flag, using format strings
 * built once in the static constructor. Mouse moves over the tile are forwarded to a parent that
 * implements IMouseInputHandler, and clicking the remove button raises LevelChanged.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DevExpress.Utils.Svg;
using DevExpress.Utils;
using USPConf.Controls.Tkls.Service.AutoManualTaring;
using USPConf.Properties;

namespace USPConf.Controls.Tkls.Service
{
    /// <summary>
    /// Each instance is bound to one sensor for its whole lifetime: it subscribes to the sensor in
    /// the constructor and unsubscribes in Dispose.
    /// </summary>
    internal class TklsShortLevelInfoControl : ResisableXtraUserControl, IParentDependentVisibilityControl
    {
        /// <summary>
        /// The icon and format fields below are shared by all instances and assigned once in the
        /// static constructor.
        /// </summary>
        private static readonly SvgImage tkflevelStableSvg;
        private static readonly SvgImage tkflevelUnstableSvg;
        private static readonly string tkflevelLabelFormat;
        private static readonly string tkffrequencyLabelFormat;
        private static readonly string tkfvoltageLabelFormat;

        /// <summary>
        /// A single-slot semaphore used only by OnInvalidated to keep invalidations from
        /// overlapping.
        /// </summary>
        private readonly SemaphoreSlim tkfsemaphore = new SemaphoreSlim(1, 1);
        /// <summary>
        /// Cached on every parent change; it is null when the parent does not implement
        /// IMouseInputHandler, and then mouse moves go nowhere.
        /// </summary>
        private IMouseInputHandler tkfparentControl;
        /// <summary>
        /// Starts false, so no refresh runs until the parent reports itself visible.
        /// </summary>
        private bool tkfparentIsVisible;
        /// <summary>
        /// Assigned once in the constructor and never null afterwards; it is the source of the
        /// name, reading, stability and taring parameter.
        /// </summary>
        private readonly ITklsTaringSensor tkfupdatableTaringInfo;

        private IContainer components = null;
        private LabelControl tkfbutton_LiquidLevel;
        private NoCustomizationLayoutControl tkfdefaultLayoutControl1;
        private LayoutControlGroup tkflayoutControlGroup1;
        private SimpleLabelItem tkflabel_DeviceName;
        private LayoutControlItem tkflayoutControlItem_LiquidLevel;
        private SimpleButton tkfbutton_Remove;
        private LayoutControlItem tkflayoutControlItem_Remove;

        /// <summary>
        /// In the shown code this is raised only by a click on the remove button.
        /// </summary>
        public event EventHandler LevelChanged;

        public override System.Drawing.Size MinSize
        {
            get
            {
                return tkfdefaultLayoutControl1.Root.MinSize;
            }
        }

        public override System.Drawing.Size MaxSize
        {
            get
            {
                // The height is pinned to the layout's minimum height, so the tile cannot grow
                // taller; the width is given as 0.
                return new System.Drawing.Size(0, MinSize.Height);
            }
        }

        [Browsable(true)]
        [DefaultValue(0)]
        public int CaptionFontSizeDelta
        {
            get
            {
                // The getter reads only the caption, while the setter applies the same delta to
                // both the caption and the reading label.
                return tkflabel_DeviceName.AppearanceItemCaption.FontSizeDelta;
            }
            set
            {
                tkflabel_DeviceName.AppearanceItemCaption.FontSizeDelta = value;
                tkfbutton_LiquidLevel.Appearance.FontSizeDelta = value;
            }
        }

        public string DeviceName
        {
            get
            {
                return tkfupdatableTaringInfo.DeviceName;
            }
        }

        [DefaultValue(true)]
        public bool ItemVisible
        {
            get
            {
                return tkfshowRemoveButton;
            }
            // Stores the flag and shows or hides the remove button's layout item to match it.
            set
            {
                tkfshowRemoveButton = value;
                tkflayoutControlItem_Remove.Visibility = LayoutVisibilityConvertor.FromBoolean(tkfshowRemoveButton);
            }
        }

        private bool tkfshowRemoveButton = true;

        /// <summary>
        /// Throws on a null sensor before any controls are built, so no half-built control
        /// subscribes to anything.
        /// </summary>
        public TklsShortLevelInfoControl(ITklsTaringSensor updatableTaringInfo)
        {
            if (updatableTaringInfo == null)
            {
                throw new ArgumentNullException(nameof(updatableTaringInfo));
            }

            tkfOnInitializing();

            // Detaching the layout's style controller lets the button's own UltraFlat style take
            // effect instead of the layout's shared style.
            tkfbutton_Remove.StyleController = null;
            tkfbutton_Remove.ButtonStyle = BorderStyles.UltraFlat;
            this.BackColor = Color.Transparent;

            this.tkfupdatableTaringInfo = updatableTaringInfo;
            // Subscribing here ties the sensor's event to this control, which is why Dispose
            // unsubscribes.
            this.tkfupdatableTaringInfo.Changed += tkfUpdate;
            // The name is read only once; later Changed events update only the reading and the
            // icon.
            tkflabel_DeviceName.Text = this.tkfupdatableTaringInfo.DeviceName;
            // At this point tkfparentIsVisible is still false, so this call returns at once and
            // the label keeps its designer text until the parent becomes visible.
            tkfUpdate();
        }

        private void tkfUpdate(object? sender, EventArgs e)
        {
            // Changed may fire on a non-UI thread. In that case the work goes through TryInvoke to
            // tkfUpdateFromInvoke, which calls this handler again with a null sender.
            if (InvokeRequired)
            {
                TryInvoke(new Action(tkfUpdateFromInvoke));
                return;
            }

            // This check catches an event that arrives after teardown has started, so the refresh
            // does not touch disposed controls.
            if (Disposing || IsDisposed) return;

            tkfUpdate();
        }

        /// <summary>
        /// This is the single refresh path, used by the sensor event, the constructor and the
        /// parent becoming visible.
        /// </summary>
        private void tkfUpdate()
        {
            // While the parent is hidden, every change is ignored rather than queued;
            // OnParentVisibleChanged makes up for this with one refresh.
            if (tkfparentIsVisible == false)
            {
                return;
            }

            string format;
            // The taring parameter decides how the reading is formatted, and the same value is
            // used for every branch below.
            AutoManualTaringParameter parameter = tkfupdatableTaringInfo.TaringParameter;
            if (parameter == AutoManualTaringParameter.LiquidLevel)
            {
                format = tkflevelLabelFormat;
            }
            else if (parameter == AutoManualTaringParameter.FrequencyVoltage)
            {
                // An analog sensor reads a voltage, shown with two decimals, for
                // example 3.456 becomes "3.46 V"; otherwise it is a whole-number frequency.
                format = this.tkfupdatableTaringInfo.IsAnalog ? tkfvoltageLabelFormat : tkffrequencyLabelFormat;
            }
            else
            {
                // Any other parameter value falls back to the plain level format.
                format = tkflevelLabelFormat;
            }

            // Level is formatted with the chosen pattern. With the level format, 1234.6 becomes
            // "1,235" under en-US culture, since N0 rounds to a whole number and adds group
            // separators; the result depends on the current culture.
            this.tkfbutton_LiquidLevel.Text = string.Format(format, tkfupdatableTaringInfo.Level);


            // The icon reflects IsStable at the moment of this refresh, independent of which
            // format was chosen.
            tkfbutton_LiquidLevel.ImageOptions.SvgImage = tkfupdatableTaringInfo.IsStable ? tkflevelStableSvg : tkflevelUnstableSvg;
            this.OnXtraSizeChanged();
        }

        protected override void OnInvalidated(InvalidateEventArgs e)
        {
            // If the slot cannot be taken within 1 ms, for example during a nested invalidation on
            // the same thread, that invalidation is dropped instead of running the base handler
            // again.
            if (!this.tkfsemaphore.Wait(1))
                return;
            base.OnInvalidated(e);
            this.tkfsemaphore.Release();
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
        }

        public void OnParentVisibleChanged(bool e)
        {
            // The old value is kept so that a refresh happens only on a hidden-to-visible
            // transition, not on every repeated true.
            bool before = tkfparentIsVisible;
            tkfparentIsVisible = e;

            if (tkfparentIsVisible == true && before == false)
            {
                tkfUpdate();
            }
        }

        /// <summary>
        /// A click on the remove button is surfaced to the owner only through the LevelChanged
        /// event.
        /// </summary>
        private void tkfbutton_Remove_Click(object? sender, EventArgs e)
        {
            OnLevelChanged();
        }

        protected virtual void OnLevelChanged()
        {
            this.LevelChanged?.Invoke(this, EventArgs.Empty);
        }

        private void tkfcontrol_ParentChanged(object? sender, EventArgs e)
        {
            tkfparentControl = this.Parent as IMouseInputHandler;
        }

        private void tkfcontrol_MouseMove(object? sender, MouseEventArgs e)
        {
            // Moves are reported to the parent, with coordinates shifted into the parent's space.
            tkfparentControl?.MouseMove(tkfTransformEventArgs(e));
        }

        /// <summary>
        /// The event is rebuilt with coordinates offset by this control's location. For example, a
        /// move at (5, 3) on a tile located at (10, 40) becomes (15, 43) for the parent.
        /// </summary>
        private MouseEventArgs tkfTransformEventArgs(MouseEventArgs e)
        {
            return new MouseEventArgs(e.Button, e.Clicks, e.X + this.Location.X, e.Y + this.Location.Y, e.Delta);
        }
        protected override void Dispose(bool disposing)
        {
            // Unsubscribing comes first and happens even when disposing is false, so later sensor
            // events cannot reach this control.
            tkfupdatableTaringInfo.Changed -= tkfUpdate;
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds the layout: the name caption at (0,0) sized 158x20, the reading label at (0,20)
        /// sized 158x25, and the remove column at (158,0) sized 34x45, for a 192x45 tile in total.
        /// </summary>
        private void tkfOnInitializing()
        {
            this.tkfdefaultLayoutControl1 = new NoCustomizationLayoutControl();
            this.tkfbutton_Remove = new SimpleButton();
            this.tkfbutton_LiquidLevel = new LabelControl();
            this.tkflayoutControlGroup1 = new LayoutControlGroup();
            this.tkflabel_DeviceName = new SimpleLabelItem();
            this.tkflayoutControlItem_LiquidLevel = new LayoutControlItem();
            this.tkflayoutControlItem_Remove = new LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.tkfdefaultLayoutControl1)).BeginInit();
            // Layout is suspended, and each item's BeginInit is paired with an EndInit at the end,
            // so the layout is arranged once after all properties are set.
            this.tkfdefaultLayoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tkflayoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tkflabel_DeviceName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tkflayoutControlItem_LiquidLevel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tkflayoutControlItem_Remove)).BeginInit();
            this.SuspendLayout();
            // 
            // tkfbutton_Remove
            // 
            this.tkfbutton_Remove.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.tkfbutton_Remove.Appearance.Options.UseBackColor = true;
            this.tkfbutton_Remove.AutoWidthInLayoutControl = true;
            this.tkfbutton_Remove.ImageOptions.SvgImage = Properties.Resources.ImageSensorRemove;
            this.tkfbutton_Remove.Location = new System.Drawing.Point(160, 8);
            this.tkfbutton_Remove.Name = "button_Remove";
            this.tkfbutton_Remove.Size = new System.Drawing.Size(30, 28);
            this.tkfbutton_Remove.StyleController = this.tkfdefaultLayoutControl1;
            this.tkfbutton_Remove.TabIndex = 4;
            this.tkfbutton_Remove.ToolTip = "Удалить";
            // The click handler is wired here rather than in the constructor, so it exists as soon
            // as the button does.
            this.tkfbutton_Remove.Click += this.tkfbutton_Remove_Click;
            // 
            // tkfbutton_LiquidLevel
            // 
            this.tkfbutton_LiquidLevel.ImageAlignToText = ImageAlignToText.LeftCenter;
            this.tkfbutton_LiquidLevel.Location = new System.Drawing.Point(48, 20);
            this.tkfbutton_LiquidLevel.Name = "label_LiquidLevel";
            this.tkfbutton_LiquidLevel.Size = new System.Drawing.Size(62, 16);
            this.tkfbutton_LiquidLevel.StyleController = this.tkfdefaultLayoutControl1;
            this.tkfbutton_LiquidLevel.TabIndex = 0;
            this.tkfbutton_LiquidLevel.Text = "LiquidLevel";
            // 
            // tkfdefaultLayoutControl1
            // 
            this.tkfdefaultLayoutControl1.AutoScroll = false;
            this.tkfdefaultLayoutControl1.BackColor = System.Drawing.Color.Transparent;
            this.tkfdefaultLayoutControl1.Controls.Add(this.tkfbutton_Remove);
            this.tkfdefaultLayoutControl1.Controls.Add(this.tkfbutton_LiquidLevel);
            // Because the layout control fills the whole tile, it receives most of the mouse moves
            // itself, which is why its MouseMove is forwarded as well.
            this.tkfdefaultLayoutControl1.Dock = DockStyle.Fill;
            this.tkfdefaultLayoutControl1.Location = new System.Drawing.Point(0, 0);
            this.tkfdefaultLayoutControl1.Name = "layoutControl";
            // The root group defines the arrangement of the three items configured below.
            this.tkfdefaultLayoutControl1.Root = this.tkflayoutControlGroup1;
            this.tkfdefaultLayoutControl1.Size = new System.Drawing.Size(192, 45);
            this.tkfdefaultLayoutControl1.TabIndex = 1;
            this.tkfdefaultLayoutControl1.Text = "layoutControl1";
            // The layout control sits at (0,0), so its event coordinates match the tile's own and
            // the same shift in tkfTransformEventArgs applies.
            this.tkfdefaultLayoutControl1.MouseMove += this.tkfcontrol_MouseMove;
            // 
            // tkflayoutControlGroup1
            // 
            this.tkflayoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.tkflayoutControlGroup1.GroupBordersVisible = false;
            this.tkflayoutControlGroup1.Items.AddRange(new BaseLayoutItem[] {
            this.tkflabel_DeviceName,
            this.tkflayoutControlItem_LiquidLevel,
            this.tkflayoutControlItem_Remove});
            this.tkflayoutControlGroup1.Name = "Root";
            this.tkflayoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.tkflayoutControlGroup1.Size = new System.Drawing.Size(192, 45);
            this.tkflayoutControlGroup1.TextVisible = false;
            // 
            // tkflabel_DeviceName
            // 
            this.tkflabel_DeviceName.AllowHotTrack = false;
            this.tkflabel_DeviceName.AppearanceItemCaption.Options.UseTextOptions = true;
            this.tkflabel_DeviceName.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.tkflabel_DeviceName.Location = new System.Drawing.Point(0, 0);
            this.tkflabel_DeviceName.Name = "label_DeviceName";
            this.tkflabel_DeviceName.OptionsPrint.AppearanceItem.Options.UseTextOptions = true;
            this.tkflabel_DeviceName.OptionsPrint.AppearanceItem.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Bottom;
            this.tkflabel_DeviceName.Size = new System.Drawing.Size(158, 20);
            // SupportHorzAlignment lets the centered caption keep its alignment inside the
            // 158-pixel column.
            this.tkflabel_DeviceName.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.SupportHorzAlignment;
            this.tkflabel_DeviceName.Text = "DeviceName";
            this.tkflabel_DeviceName.TextSize = new System.Drawing.Size(70, 16);
            // 
            // tkflayoutControlItem_LiquidLevel
            // 
            this.tkflayoutControlItem_LiquidLevel.Control = this.tkfbutton_LiquidLevel;
            // TopCenter centers the reading label horizontally under the device name.
            this.tkflayoutControlItem_LiquidLevel.ControlAlignment = System.Drawing.ContentAlignment.TopCenter;
            this.tkflayoutControlItem_LiquidLevel.Location = new System.Drawing.Point(0, 20);
            this.tkflayoutControlItem_LiquidLevel.Name = "layoutControlItem_LiquidLevel";
            this.tkflayoutControlItem_LiquidLevel.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 0, 2);
            this.tkflayoutControlItem_LiquidLevel.Size = new System.Drawing.Size(158, 25);
            this.tkflayoutControlItem_LiquidLevel.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.SupportHorzAlignment;
            this.tkflayoutControlItem_LiquidLevel.TextSize = new System.Drawing.Size(0, 0);
            this.tkflayoutControlItem_LiquidLevel.TextVisible = false;
            // 
            // tkflayoutControlItem_Remove
            // 
            this.tkflayoutControlItem_Remove.Control = this.tkfbutton_Remove;
            this.tkflayoutControlItem_Remove.ControlAlignment = System.Drawing.ContentAlignment.MiddleRight;
            // With FillControlToClientArea and TrimClientAreaToControl both off, the 30x28 button
            // keeps its size and sits at the middle right of its 34x45 cell.
            this.tkflayoutControlItem_Remove.FillControlToClientArea = false;
            this.tkflayoutControlItem_Remove.Location = new System.Drawing.Point(158, 0);
            this.tkflayoutControlItem_Remove.Name = "layoutControlItem_Remove";
            this.tkflayoutControlItem_Remove.Size = new System.Drawing.Size(34, 45);
            this.tkflayoutControlItem_Remove.TextSize = new System.Drawing.Size(0, 0);
            this.tkflayoutControlItem_Remove.TextVisible = false;
            this.tkflayoutControlItem_Remove.TrimClientAreaToControl = false;
            // The remove item starts hidden; the ItemVisible setter is what changes it.
            this.tkflayoutControlItem_Remove.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // TklsShortLevelInfoControl
            // 
            this.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.Controls.Add(this.tkfdefaultLayoutControl1);
            this.Name = "TklsShortLevelInfoControl";
            this.Size = new System.Drawing.Size(192, 45);
            this.MouseMove += this.tkfcontrol_MouseMove;
            // Tracking ParentChanged keeps tkfparentControl in step whenever the tile is moved to
            // another container.
            this.ParentChanged += this.tkfcontrol_ParentChanged;
            ((System.ComponentModel.ISupportInitialize)(this.tkfdefaultLayoutControl1)).EndInit();
            this.tkfdefaultLayoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tkflayoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tkflabel_DeviceName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tkflayoutControlItem_LiquidLevel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tkflayoutControlItem_Remove)).EndInit();
            this.ResumeLayout(false);

        }
        static TklsShortLevelInfoControl()
        {
            tkflevelStableSvg = Resources.ImageLiquidLevelStable;
            tkflevelUnstableSvg = Resources.ImageLiquidLevelUnstable;
            // N0 renders whole numbers with group separators; the frequency format reuses it and
            // appends a space and the hertz unit text from resources.
            tkflevelLabelFormat = "{0:N0}";
            tkffrequencyLabelFormat = tkflevelLabelFormat + " " + Resources.ValueUnitsHertz;
            // N2 keeps two decimals for voltages, followed by the voltage unit text.
            tkfvoltageLabelFormat = "{0:N2} " + Resources.ValueUnitsVoltage;
        }

        private void tkfUpdateFromInvoke()
        {
            // Runs on the UI thread and re-enters the event handler, where the disposal check is
            // applied before refreshing.
            tkfUpdate(null, EventArgs.Empty);
        }
    }
}
