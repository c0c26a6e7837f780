#region Using directives

using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;

using USPConf.Sensors;

#endregion

namespace USPConf.Controls.Sensors
{
    /// <remarks>
    /// Панель параметров настройки накладного наклономера в угловой системе
    /// </remarks>
    internal class VerticalAngleTiltSensorPanelBase : AngleTiltSensorPanelBase
    {
        #region Fields

        /// <summary>
        /// Минимальный размер графы отображения значений
        /// </summary>
        private Size minDirectChannelSize;

        #endregion

        #region Public Properties

        public override int ValuesFontDelta
        {
            get => base.ValuesFontDelta;
            set
            {
                // The cached width is cleared before the font changes, so the next resize measures
                // again instead of keeping a width from the old font.
                ResetCachedSize();    // Сброс размера графы значений

                base.ValuesFontDelta = value;
            }
        }

        /// <summary>
        /// Минимальный размер панели
        /// </summary>
        public override Size MinSize => LayoutControl.Root.MinSize;

        /// <summary>
        /// Максимальный размер панели
        /// </summary>
        public override Size MaxSize => new Size(
            Math.Max(
                TiltLevelItem.MaxSize.Width,
                ValuesItem.MaxSize.Width),
            TiltLevelItem.MaxSize.Height +
            ValuesItem.MaxSize.Height);

        #endregion

        #region Constructor

        /// <summary>
        /// Базовый конструктор
        /// </summary>
        public VerticalAngleTiltSensorPanelBase()
        {
            // Отключение растягивания между графами
            TiltLevelItem.Spacing = DevExpress.XtraLayout.Utils.Padding.Empty;

            // Centred rather than stretched, so the tilt item keeps its size when the panel grows.
            TiltLevelItem.ControlAlignment = ContentAlignment.MiddleCenter;

            // Перемещение графы значений под нижний пробел
            ValuesItem.ControlAlignment = ContentAlignment.TopCenter;
            // The values item ends up below the bottom empty item, at the foot of the panel.
            ValuesItem.Move(EmptyBottomItem, InsertType.Bottom);

            angleItem.ControlAlignment = ContentAlignment.TopRight;
            RollItem.ControlAlignment = ContentAlignment.TopRight;
            PitchItem.ControlAlignment = ContentAlignment.TopRight;
        }

        protected void ResetCachedSize()
        {
            minDirectChannelSize = Size.Empty;
        }
        #endregion
        
        /// <summary>
        /// The width only grows between cache resets, so values that change length do not make the
        /// area jump; the height always follows the measured value. Example: a measured 100x40
        /// first gives 135x40; a later 120x40 keeps 135, a later 150x40 gives 150.
        /// </summary>
        protected override void ResizeValuesItem()
        {
            var reqSize = CalculateValuesMinSize();
            if (minDirectChannelSize.IsEmpty) // Если размер изначально не задан
            {
                // Начальный размер
                minDirectChannelSize = new Size(reqSize.Width + 35, reqSize.Height);
            }

            minDirectChannelSize = new Size( // Обновление размера при его увеличении
                Math.Max(reqSize.Width, minDirectChannelSize.Width),
                reqSize.Height);

            // Min and max are equal, so the layout cannot stretch the values item.
            ValuesItem.MinSize = minDirectChannelSize;
            ValuesItem.MaxSize = minDirectChannelSize;
        }

        public override void ActivateDiagnosticDesign()
        {
            // Корректировка минимального размера нижнего пробела
            EmptyBottomItem.MinSize =
                new Size(EmptyBottomItem.MinSize.Width, 20);

            // Корректировка расстояния между рамкой и иконками
            var padding = PitchItem.Padding;
            // Roll and pitch both get the pitch item's padding plus 15 at the top; the angle item
            // keeps its own.
            padding.Top += 15;
            RollItem.Padding = padding;
            PitchItem.Padding = padding;

            // Установка размера иконок
            var size = new Size(40, 40);
            angleItem.ImageOptions.SvgImageSize =
                RollItem.ImageOptions.SvgImageSize =
                PitchItem.ImageOptions.SvgImageSize = size;

            // Set through the property, so the cache is reset before the new font is applied.
            ValuesFontDelta = 14;
        }
    }
}
