/*
 * Adds a centered sensor status label to the vertical liquid sensor panel, at the top inside the
 * top values group, and keeps it in step with the panel: setting Sensor or ValuesFontDelta applies
 * the value to the base first and then to the label. ActivateDiagnosticDesign reorders and
 * restyles the layout, then clears the cached values size and recomputes it before raising the
 * size change.
 */
#region Using directives

using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;

using USPConf.Sensors;

#endregion

namespace USPConf.Controls.Sensors
{
    /// <remarks>
    /// Вертикальная панель параметров датчика жидкости с признаком стабильности
    /// </remarks>
    internal class StableVerticalLiquidSensorPanelBase : VerticalLiquidSensorPanelBase
    {
        #region Fields
        
        /// <summary>
        /// Status label for the same sensor as the panel; it holds null until Sensor is set.
        /// </summary>
        private SensorStatusLabel labelControl_Stability;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem_Stability;
        #endregion

        #region Public Properties

        public override ITklsSensor Sensor
        {
            get => base.Sensor;
            set
            {
                base.Sensor = value;
                labelControl_Stability.Sensor = value;
            }
        }

        public override int ValuesFontDelta
        {
            get => base.ValuesFontDelta;
            set
            {
                base.ValuesFontDelta = value;
                labelControl_Stability.Appearance.FontSizeDelta = value;
            }
        }

        #endregion

        #region Constructor

        public StableVerticalLiquidSensorPanelBase()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.layoutControlItem_Stability = new DevExpress.XtraLayout.LayoutControlItem();
            this.labelControl_Stability = new SensorStatusLabel();
            this.mainLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_Stability)).BeginInit();
            this.SuspendLayout();
            this.mainLayout.Controls.Add(this.labelControl_Stability);
            this.mainGroup.Items.AddRange(new BaseLayoutItem[] {
            this.layoutControlItem_Stability});
            // 
            // labelControl_Stability
            // 
            this.labelControl_Stability.Appearance.Options.UseTextOptions = true;
            this.labelControl_Stability.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl_Stability.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl_Stability.Name = "labelControl_Stability";
            this.labelControl_Stability.Sensor = null;
            this.labelControl_Stability.StyleController = this.mainLayout;
            this.labelControl_Stability.TabIndex = 1;
            this.labelControl_Stability.Text = " ";
            // 
            // layoutControlItem_Stability
            // 
            this.layoutControlItem_Stability.Control = this.labelControl_Stability;
            this.layoutControlItem_Stability.Location = new System.Drawing.Point(0, 41);
            this.layoutControlItem_Stability.Name = "layoutControlItem_Stability";
            this.layoutControlItem_Stability.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 10);
            this.layoutControlItem_Stability.Size = new System.Drawing.Size(231, 28);
            this.layoutControlItem_Stability.Text = " ";
            this.layoutControlItem_Stability.TextVisible = false;
            this.layoutControlItem_Stability.Move(this.topValuesGroup, DevExpress.XtraLayout.Utils.InsertType.Top, DevExpress.XtraLayout.Utils.MoveType.Inside);
            this.mainLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_Stability)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region Public Methods

        public override void ActivateDiagnosticDesign()
        {
            // Убрать со своего места графу сырых данных
            valuesLayout.Remove(rawDataItem);

            // И поставить её над верхним пробелом
            mainLayout.AddItem(rawDataItem, topSpaceItem, InsertType.Top);

            // Переместить графу стабильности под графу датчика жидкости
            layoutControlItem_Stability.Move(liquidControlItem, InsertType.Bottom);
            // Ten pixels of top spacing separate the stability item from the liquid control above
            // it.
            layoutControlItem_Stability.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 10, 0);

            // Задать высоту пробелов
            topSpaceItem.MinSize = new Size(
                topSpaceItem.MinSize.Width, 45);
            bottomSpaceItem.MinSize = new Size(
                bottomSpaceItem.MinSize.Width, 15);

            // Шрифт графы сырых данных
            var fontDelta = ValueFontSizeDelta;
            // The raw data caption and label take ValueFontSizeDelta, while the other value items
            // get the fixed delta 13.
            rawDataItem.AppearanceItemCaption.FontSizeDelta = fontDelta;
            rawDataLabel.Appearance.FontSizeDelta = fontDelta;

            // Увеличить шрифт остальных элементов
            levelItem.AppearanceItemCaption.FontSizeDelta = 13;
            frequencyItem.AppearanceItemCaption.FontSizeDelta = 13;
            voltageItem.AppearanceItemCaption.FontSizeDelta = 13;
            temperatureItem.AppearanceItemCaption.FontSizeDelta = 13;

            // Скрыть графу температуры
            temperatureItem.Visibility = LayoutVisibility.Never;

            // The temperature label still gets delta 13 although its item is hidden.
            temperatureLabel.Appearance.FontSizeDelta = 13;
            levelLabel.Appearance.FontSizeDelta = 13;
            frequencyLabel.Appearance.FontSizeDelta = 13;
            voltageLabel.Appearance.FontSizeDelta = 13;

            // Увеличить отступ от шапки панели до элементов
            var padding = frequencyItem.Padding;
            // The frequency item's padding, raised by 15 at the top, goes to both items, so the
            // voltage item also takes the frequency item's other sides.
            padding.Top += 15;
            frequencyItem.Padding = padding;
            voltageItem.Padding = padding;

            // UpdateValuesItemSizes never narrows the cached width, so without this reset the old
            // width would stay; after it, the width restarts from what the new fonts need plus 50.
            ResetCachedSize();
            UpdateValuesItemSizes();
            OnXtraSizeChanged();
        }
        #endregion
    }
}
