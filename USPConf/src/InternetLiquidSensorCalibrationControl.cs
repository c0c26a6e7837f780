/*
 * Calibration editor for a liquid sensor that hides the inherited liquid panel and puts a checkbox
 * beside the empty-tank and full-tank items, so each value is edited and saved only when ticked.
 * Ticking a box runs ResetState, which enables the matching layout item. LoadFromParams and
 * ResetRanges set the boxes through LoadParams, which holds a read lock on lockEventProcessing so
 * the change events it raises are ignored, then calls ResetState once. ApplyToParams copies only
 * the ticked values.
 */
using Devices.Tkls;
using DevExpress.XtraEditors;
using System;
using System.Linq;
using USPConf.Controls.Tkls.Configuration;
using USPConf.Helpers;

class InternetLiquidSensorCalibrationControl : LiquidSensorCalibrationControl
{
    private readonly CheckEdit chkEmptyTank;
    private readonly CheckEdit chkFullTank;

    private readonly CheckEdit[] checkErrorsHandCode;

    private System.ComponentModel.IContainer components;

    /// <summary>
    /// Serves as a flag: a held read lock means the checkboxes are being set in code and ResetState
    /// must do nothing, and the write lock marks ResetState as running.
    /// </summary>
    private readonly System.Threading.ReaderWriterLockSlim lockEventProcessing = new System.Threading.ReaderWriterLockSlim();

    /// <summary>
    /// Конструктор
    /// </summary>
    public InternetLiquidSensorCalibrationControl()
    {
        this.LiquidPanelVisible = false;

        this.InitializeComponent();

        this.LayoutControl.BeginUpdate();

        try
        {
            // The created checkboxes already carry the change handler, so the read lock keeps
            // ResetState from running before both fields are assigned.
            lockEventProcessing.EnterReadLock();

            this.chkEmptyTank = AddCheckEditToLayout(this.EmptyItem);
            this.chkFullTank = AddCheckEditToLayout(this.FullItem);

            this.checkErrorsHandCode = new[] { chkEmptyTank, chkFullTank };

            lockEventProcessing.ExitReadLock();
        }
        finally
        {
            this.LayoutControl.EndUpdate();
        }

        this.ResetState();
    }

    /// <summary>
    /// Добавить чекбокс в макет
    /// </summary>
    /// <param name="layoutItem">Ячейка макета</param>
    /// <returns>Чекбокс</returns>
    private CheckEdit AddCheckEditToLayout(DevExpress.XtraLayout.BaseLayoutItem layoutItem) => SettingsFormHelper.CreateCheckBoxItem(this.LayoutControl, layoutItem, new EventHandler(checkEdit_CheckedChanged));

    /// <summary>
    /// Выбран метод калибровки
    /// </summary>
    void checkEdit_CheckedChanged(object sender, EventArgs e) => this.ResetState();

    /// <summary>
    /// Обновить состояние объектов управления
    /// </summary>
    void ResetState()
    {

        // Checked before TryEnterWriteLock, since asking for the write lock while this thread
        // holds a read lock throws under the lock's default no-recursion policy.
        if (lockEventProcessing.CurrentReadCount > 0)
        {
            return;
        }

        if (!lockEventProcessing.TryEnterWriteLock(0))
        {
            return;
        }

        this.LayoutControl.BeginUpdate();

        try
        {
            // по выбору режима калибровки закрываем и открываем доступ к определенным параметрам
            this.EmptyItem.Enabled = this.chkEmptyTank.Checked;
            this.FullItem.Enabled = this.chkFullTank.Checked;
        }
        finally
        {
            this.LayoutControl.EndUpdate();

            lockEventProcessing.ExitWriteLock();
        }
    }

    /// <summary>
    /// Получить настройки
    /// </summary>
    /// <param name="param">Параметры настройки</param>
    public override void ApplyToParams(ref TklsParams param)
    {
        if (this.chkEmptyTank.Checked)
        {
            // The spin value is a decimal cast to int, dropping any fraction; an unticked box
            // leaves param's field as it was.
            param.EmptyTank = (int)this.EmptySpinEdit.Value;
        }

        if (this.chkFullTank.Checked)
        {
            param.FullTank = (int)this.FullSpinEdit.Value;
        }
    }

    /// <summary>
    /// Загрузить настройки
    /// </summary>
    /// <param name="param">Параметры настройки</param>
    public override void LoadFromParams(TklsParams param)
    {
        base.LoadFromParams(param);
        this.LoadParams(param.GetInitializedParamCodes());
    }

    /// <summary>
    /// Сбросить загруженные настройки
    /// </summary>
    public override void ResetRanges()
    {
        // Clears both boxes before the base resets its ranges.
        this.LoadParams(null);
        base.ResetRanges();
    }

    /// <summary>
    /// Загрузить настройки
    /// </summary>
    /// <param name="errorCodes">Настройки</param>
    private void LoadParams(TklsParamCode[] errorCodes)
    {
        lockEventProcessing.EnterReadLock();

        // Example: codes holding only EmptyTank tick the empty box and clear the full box, so
        // ResetState then enables only EmptyItem; null or empty codes clear both.
        if (errorCodes != null && errorCodes.Length != 0)
        {
            this.chkEmptyTank.Checked = errorCodes.Contains(TklsParamCode.EmptyTank);
            this.chkFullTank.Checked = errorCodes.Contains(TklsParamCode.FullTank);
        }
        else
        {
            foreach (var checkbox in this.checkErrorsHandCode)
            {
                checkbox.Checked = false;
            }
        }

        lockEventProcessing.ExitReadLock();

        this.ResetState();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            if (this.components != null)
            {
                this.components.Dispose();
            }
        }

        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        ((System.ComponentModel.ISupportInitialize)(this.LayoutControl)).BeginInit();
        this.LayoutControl.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.FullSpinEdit.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.EmptySpinEdit.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.RootGroup)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.LiquidPanelItem)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.EmptyItem)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.FullItem)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.CalibrationGroup)).BeginInit();
        this.SuspendLayout();
        // 
        // LayoutControl
        // 
        this.LayoutControl.AllowCustomization = false;
        this.LayoutControl.OptionsView.UseDefaultDragAndDropRendering = false;
        this.LayoutControl.Size = new System.Drawing.Size(265, 286);
        this.LayoutControl.Controls.SetChildIndex(this.EmptySpinEdit, 0);
        this.LayoutControl.Controls.SetChildIndex(this.FullSpinEdit, 0);
        // 
        // FullSpinEdit
        // 
        this.FullSpinEdit.Location = new System.Drawing.Point(60, 225);
        this.FullSpinEdit.Properties.Mask.EditMask = "N00";
        this.FullSpinEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
        this.FullSpinEdit.Size = new System.Drawing.Size(194, 22);
        // 
        // EmptySpinEdit
        // 
        this.EmptySpinEdit.Location = new System.Drawing.Point(60, 253);
        this.EmptySpinEdit.Properties.Mask.EditMask = "N00";
        this.EmptySpinEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
        this.EmptySpinEdit.Size = new System.Drawing.Size(194, 22);
        // 
        // RootGroup
        // 
        this.RootGroup.Size = new System.Drawing.Size(265, 286);
        // 
        // LiquidPanelItem
        // 
        this.LiquidPanelItem.Size = new System.Drawing.Size(249, 195);
        // 
        // EmptyItem
        // 
        this.EmptyItem.Location = new System.Drawing.Point(0, 223);
        this.EmptyItem.Size = new System.Drawing.Size(249, 28);
        // 
        // FullItem
        // 
        this.FullItem.Location = new System.Drawing.Point(0, 195);
        this.FullItem.Size = new System.Drawing.Size(249, 28);
        // 
        // CalibrationGroup
        // 
        this.CalibrationGroup.Size = new System.Drawing.Size(265, 286);
        // 
        // InternetLiquidSensorCalibrationControl
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
        this.Name = "InternetLiquidSensorCalibrationControl";
        this.Size = new System.Drawing.Size(265, 286);
        ((System.ComponentModel.ISupportInitialize)(this.LayoutControl)).EndInit();
        this.LayoutControl.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.FullSpinEdit.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.EmptySpinEdit.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.RootGroup)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.LiquidPanelItem)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.EmptyItem)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.FullItem)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.CalibrationGroup)).EndInit();
        this.ResumeLayout(false);

    }
}
