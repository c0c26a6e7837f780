/*
 * Rearranges the tilt panel so the values item sits below the empty bottom item, and sizes that
 * values item from its own measured minimum. A cached size keeps the values item from narrowing
 * between resizes. Changing the font delta, or switching to the diagnostic design, clears that
 * cache so the width is measured afresh.
 */
using System;
using System.Drawing;
using System.Linq;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;

namespace USPConf.Controls.Sensors
{
    class VerticalTiltSensorPanelBase : TiltSensorPanelBase
    {
        #region Fields

        /// <summary>
        /// Empty until the first resize; afterwards its width only grows.
        /// </summary>
        private Size customLayoutSize = Size.Empty;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Конструктор.
        /// </summary>
        public VerticalTiltSensorPanelBase()
        {
            TiltLevelItem.Spacing = DevExpress.XtraLayout.Utils.Padding.Empty;

            TiltLevelItem.ControlAlignment = ContentAlignment.MiddleCenter;
            ValuesItem.ControlAlignment = ContentAlignment.TopCenter;
            ValuesItem.Move(EmptyBottomItem, InsertType.Bottom);
        }

        #endregion Constructors

        #region Properties
        public override int ValuesFontDelta
        {
            get => base.ValuesFontDelta;
            set
            {
                // Cleared first so the new font size sets a fresh width, which may be smaller.
                ResetCachedSize();
                base.ValuesFontDelta = value;
            }
        }


        public override Size MinSize => LayoutControl.Root.MinSize;


        /// <summary>
        /// Items are stacked, so width is the widest item's maximum and height the sum of all
        /// maximums.
        /// </summary>
        public override Size MaxSize => new Size(LayoutControl.Root.Items.Select(i => i.MaxSize.Width).Max(),
            LayoutControl.Root.Items.Select(i => i.MaxSize.Height).Sum());
        #endregion Properties

        #region Methods
        protected void ResetCachedSize() => customLayoutSize = Size.Empty;

        protected override void ResizeValuesItem()
        {
            Size rootSize = CalculateValuesMinSize();
            // Example: min 80x120 first gives 115x120 (35 px margin); a later 90x130 gives
            // 115x130.
            if (customLayoutSize.IsEmpty == true)
                customLayoutSize = new Size(rootSize.Width + 35, rootSize.Height);
            else
                customLayoutSize = new Size(Math.Max(rootSize.Width, customLayoutSize.Width), rootSize.Height);

            // Equal min and max pin the values item to exactly this size.
            ValuesItem.MinSize = customLayoutSize;
            ValuesItem.MaxSize = customLayoutSize;
        }

        public override void ActivateDiagnosticDesign()
        {
            Size customSizeIcon = default;
            Padding pitchItemPadding = PitchItem.Padding;

            pitchItemPadding.Top += 15;
            PitchItem.Padding = pitchItemPadding;

            customSizeIcon = new Size(20 * 2, 20 * 2);
            RollItem.ImageOptions.SvgImageSize = customSizeIcon;
            PitchItem.ImageOptions.SvgImageSize = customSizeIcon;

            // Sizes grow here, so the cached width must not hold the values item back; the font
            // delta 14 below is applied through the overriding setter.
            ResetCachedSize();
            ValuesFontDelta = 7 * 2;
        }
        #endregion Methods
    }
}
