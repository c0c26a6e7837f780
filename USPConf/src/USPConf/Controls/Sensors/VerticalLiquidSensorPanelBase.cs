/*
 * Arranges the liquid sensor panel top to bottom: the constructor pins the spacers to 1 by 1,
 * drops the space above the values, caps the liquid control at 230 by 180 and moves the values
 * item below the bottom spacer. The values item is fixed to a cached size that only widens between
 * resets, and a font change clears the cache. The panel's maximum is the widest item's width by
 * the summed item heights.
 */
#region Using directives

using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraLayout.Utils;

using USPConf.Sensors;

#endregion

namespace USPConf.Controls.Sensors
{
    /// <remarks>
    /// Панель параметров датчика жидкости с вертикальным расположением элементов
    /// </remarks>
    internal class VerticalLiquidSensorPanelBase : LiquidSensorPanelBase
    {
        #region Fields
        /// <summary>
        /// Cached size of the values item; Size.Empty means not yet measured.
        /// </summary>
        private Size minDirectChannelSize;
        #endregion

        #region Public Properties

        public override int ValuesFontDelta
        {
            get => base.ValuesFontDelta;
            set
            {
                // Cleared so the next size update measures the new font instead of keeping a width
                // widened by the old one.
                ResetCachedSize();
                base.ValuesFontDelta = value;
            }
        }
        
        /// <summary>
        /// Минимальный размер панели
        /// </summary>
        public override Size MinSize => mainLayout.Root.MinSize;

        /// <summary>
        /// Максимальный размер панели
        /// </summary>
        public override Size MaxSize => new Size(
            mainLayout.Root.Items.Select(a => a.MaxSize.Width).Max(),
            mainLayout.Root.Items.Select(a => a.MaxSize.Height).Sum());
        #endregion

        #region Constructor

        public VerticalLiquidSensorPanelBase()
        {
            // Ограничить размеры пробелов
            topSpaceItem.MaxSize = new Size(1, 1);
            bottomSpaceItem.MaxSize = new Size(1, 1);

            // Убрать пробел над значениями
            mainLayout.Remove(topValuesSpaceItem);
            // The field is cleared once the item is taken out of the layout.
            topValuesSpaceItem = null;

            // Отключить растягивание графы датчика жидкости
            liquidControlItem.ControlAlignment = ContentAlignment.MiddleCenter;
            liquidControlItem.MaxSize = new Size(230, 180);

            // Перемещение графы значений под нижний пробел
            valuesItem.ControlAlignment = ContentAlignment.TopCenter;
            valuesItem.Move(
                bottomSpaceItem, InsertType.Bottom);

            // Отключить растягивание у отдельных значений
            rawDataItem.ControlAlignment = ContentAlignment.TopRight;
            levelItem.ControlAlignment = ContentAlignment.TopRight;
            frequencyItem.ControlAlignment = ContentAlignment.TopRight;
            voltageItem.ControlAlignment = ContentAlignment.TopRight;
        }

        protected void ResetCachedSize()
        {
            minDirectChannelSize = Size.Empty;
        }
        #endregion

        #region Public Methods

        protected override void UpdateValuesItemSizes()
        {
            var reqSize = CalculateValuesMinSize();
            // Example: a first call needing 120 by 60 gives 170 by 60, a later need of 180 by 70
            // gives 180 by 70, and then 100 by 50 gives 180 by 50, so the width never shrinks
            // while the height follows each request.
            if (minDirectChannelSize.IsEmpty) // Если размер изначально не задан
            {
                // Начальный размер
                minDirectChannelSize = new Size(reqSize.Width + 50, reqSize.Height);
            }

            minDirectChannelSize = new Size( // Обновление размера при его увеличении
                Math.Max(reqSize.Width, minDirectChannelSize.Width),
                reqSize.Height);

            // Equal minimum and maximum lock the values item to exactly this size.
            valuesItem.MinSize = minDirectChannelSize;
            valuesItem.MaxSize = minDirectChannelSize;
        }
        #endregion
    }
}
