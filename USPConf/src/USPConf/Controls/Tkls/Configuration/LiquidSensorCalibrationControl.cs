/*
 * Edits full-tank and empty-tank calibration values with two integer spin editors bounded to
 * 0..65535, below a level panel that shows readings from SensorData. LoadFromParams resets both
 * editors, then copies in only the codes the params report as initialized, clamping each into
 * range. ApplyToParams writes both editors back unconditionally. ApplyMinimumHeight resizes the
 * level panel's layout item, and LiquidPanelVisible hides or shows that item.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using Devices.Tkls;

namespace USPConf.Controls.Tkls.Configuration
{
	internal class LiquidSensorCalibrationControl : ResisableXtraUserControl
	{
		/// <summary>
		/// Границы значений калибровки, в единицах сырых данных датчика.
		/// </summary>
		private const int MinTankValue = 0;
		/// <summary>
		/// InitializeComponent also sets these two bounds as MinValue and MaxValue of both spin
		/// editors.
		/// </summary>
		private const int MaxTankValue = 65535;

		/// <summary>
		/// Минимальная высота панели уровня; для LSWL на ней больше граф.
		/// </summary>
		private const int LiquidPanelMinHeight = 195;
		/// <summary>
		/// Chosen by ApplyMinimumHeight when its flag is true; the 195 value is also the item's
		/// starting minimum height.
		/// </summary>
		private const int LsmLiquidPanelMinHeight = 260;

		private SensorReading sensorData;
		/// <summary>
		/// Starts true to match the DefaultValue attribute and the item, which is visible after
		/// InitializeComponent.
		/// </summary>
		private bool liquidPanelVisible = true;

		private IContainer components = null;
		private CalibrationLiquidSensorPanel liquidSensorPanel;
		protected NoCustomizationLayoutControl LayoutControl;
		protected LayoutControlGroup RootGroup;
		protected LayoutControlGroup CalibrationGroup;
		protected LayoutControlItem LiquidPanelItem;
		protected LayoutControlItem FullItem;
		protected LayoutControlItem EmptyItem;
		protected SpinEdit FullSpinEdit;
		protected SpinEdit EmptySpinEdit;

		public LiquidSensorCalibrationControl()
		{
			InitializeComponent();
			// Puts full at 65535 and empty at 0 before any params are loaded.
			ResetValues();
		}

		public CalibrationLiquidSensorPanel LiquidSensorPanel => liquidSensorPanel;

		/// <summary>
		/// Показания, которые выводит панель уровня; null очищает привязку.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public SensorReading SensorData
		{
			get => sensorData;
			set
			{
				sensorData = value;
				// The panel gets the same reference, null included.
				liquidSensorPanel.Sensor = sensorData;
			}
		}

		[DefaultValue(true)]
		public bool LiquidPanelVisible
		{
			get => liquidPanelVisible;
			set
			{
				liquidPanelVisible = value;
				// Only the layout item is hidden; the panel keeps its sensor.
				LiquidPanelItem.Visibility = LayoutVisibilityConvertor.FromBoolean(liquidPanelVisible);
			}
		}

		public override Size MinSize => LayoutControl.Root.MinSize;

		/// <summary>
		/// LSWL firmware shows extra rows on the level panel, so its item is given more height.
		/// </summary>
		public void ApplyMinimumHeight(bool isLsm)
		{
			int height = isLsm ? LsmLiquidPanelMinHeight : LiquidPanelMinHeight;
			// Only the height changes; the width keeps the current minimum, 104 after
			// InitializeComponent.
			LiquidPanelItem.MinSize = new Size(LiquidPanelItem.MinSize.Width, height);
			OnXtraSizeChanged();
		}

		/// <summary>
		/// Only the values the sensor reported are shown; the others keep their reset values.
		/// </summary>
		public virtual void LoadFromParams(TklsParams param)
		{
			// Resetting first means a code missing from param shows 65535 or 0 rather than a value
			// an earlier call loaded. A null param leaves exactly this reset state.
			ResetValues();
			if (param == null)
				return;

			TklsParamCode[] codes = param.GetInitializedParamCodes();
			if (codes.Contains(TklsParamCode.FullTank))
				SetSpinValue(FullSpinEdit, param.FullTank);
			if (codes.Contains(TklsParamCode.EmptyTank))
				SetSpinValue(EmptySpinEdit, param.EmptyTank);
		}

		public virtual void ApplyToParams(ref TklsParams param)
		{
			// Both values are written even if LoadFromParams never filled them. The editor values
			// are cast to int, and they are whole numbers because IsFloatValue is false.
			param.FullTank = (int)FullSpinEdit.Value;
			param.EmptyTank = (int)EmptySpinEdit.Value;
		}

		/// <summary>
		/// The empty tank goes to the lowest and the full tank to the highest value, so a reset
		/// calibration spans the whole scale.
		/// </summary>
		public virtual void ResetRanges()
		{
			ResetValues();
		}

		private void ResetValues()
		{
			FullSpinEdit.Value = MaxTankValue;
			EmptySpinEdit.Value = MinTankValue;
		}

		private static void SetSpinValue(SpinEdit spinEdit, int value)
		{
			// Clamps into MinTankValue..MaxTankValue; for example, 70000 becomes 65535 and -5
			// becomes 0.
			spinEdit.Value = Math.Min(Math.Max(value, MinTankValue), MaxTankValue);
		}

		private void LiquidSensorCalibrationControl_Load(object sender, EventArgs e)
		{
			// Runs once loaded, after InitializeComponent has built the layout whose root gives
			// MinSize.
			OnXtraSizeChanged();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();

			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			LayoutControl = new NoCustomizationLayoutControl();
			liquidSensorPanel = new CalibrationLiquidSensorPanel();
			FullSpinEdit = new SpinEdit();
			EmptySpinEdit = new SpinEdit();
			RootGroup = new LayoutControlGroup();
			CalibrationGroup = new LayoutControlGroup();
			LiquidPanelItem = new LayoutControlItem();
			FullItem = new LayoutControlItem();
			EmptyItem = new LayoutControlItem();
			((ISupportInitialize)LayoutControl).BeginInit();
			LayoutControl.SuspendLayout();
			((ISupportInitialize)FullSpinEdit.Properties).BeginInit();
			((ISupportInitialize)EmptySpinEdit.Properties).BeginInit();
			((ISupportInitialize)RootGroup).BeginInit();
			((ISupportInitialize)CalibrationGroup).BeginInit();
			((ISupportInitialize)LiquidPanelItem).BeginInit();
			((ISupportInitialize)FullItem).BeginInit();
			((ISupportInitialize)EmptyItem).BeginInit();
			SuspendLayout();
			// 
			// LayoutControl
			// 
			LayoutControl.Controls.Add(liquidSensorPanel);
			LayoutControl.Controls.Add(FullSpinEdit);
			LayoutControl.Controls.Add(EmptySpinEdit);
			LayoutControl.Dock = DockStyle.Fill;
			LayoutControl.Location = new Point(0, 0);
			LayoutControl.Name = "LayoutControl";
			LayoutControl.OptionsView.UseDefaultDragAndDropRendering = false;
			LayoutControl.Root = RootGroup;
			LayoutControl.Size = new Size(304, 326);
			LayoutControl.TabIndex = 0;
			// 
			// liquidSensorPanel
			// 
			liquidSensorPanel.Name = "liquidSensorPanel";
			liquidSensorPanel.RootBordersVisible = false;
			// 
			// FullSpinEdit
			// 
			FullSpinEdit.Name = "FullSpinEdit";
			FullSpinEdit.Properties.IsFloatValue = false;
			FullSpinEdit.Properties.MinValue = MinTankValue;
			FullSpinEdit.Properties.MaxValue = MaxTankValue;
			FullSpinEdit.StyleController = LayoutControl;
			FullSpinEdit.TabIndex = 1;
			// 
			// EmptySpinEdit
			// 
			EmptySpinEdit.Name = "EmptySpinEdit";
			EmptySpinEdit.Properties.IsFloatValue = false;
			EmptySpinEdit.Properties.MinValue = MinTankValue;
			EmptySpinEdit.Properties.MaxValue = MaxTankValue;
			EmptySpinEdit.StyleController = LayoutControl;
			EmptySpinEdit.TabIndex = 2;
			// 
			// RootGroup
			// 
			RootGroup.EnableIndentsWithoutBorders = DefaultBoolean.True;
			RootGroup.GroupBordersVisible = false;
			RootGroup.Items.AddRange(new BaseLayoutItem[]
			{
				CalibrationGroup
			});
			RootGroup.Name = "RootGroup";
			RootGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			RootGroup.Size = new Size(304, 326);
			RootGroup.TextVisible = false;
			// 
			// CalibrationGroup
			// 
			CalibrationGroup.Items.AddRange(new BaseLayoutItem[]
			{
				LiquidPanelItem,
				FullItem,
				EmptyItem
			});
			CalibrationGroup.Location = new Point(0, 0);
			CalibrationGroup.Name = "CalibrationGroup";
			CalibrationGroup.Size = new Size(304, 326);
			CalibrationGroup.Text = "Калибровка";
			// 
			// LiquidPanelItem
			// 
			LiquidPanelItem.Control = liquidSensorPanel;
			LiquidPanelItem.Location = new Point(0, 0);
			LiquidPanelItem.MinSize = new Size(104, LiquidPanelMinHeight);
			LiquidPanelItem.Name = "LiquidPanelItem";
			LiquidPanelItem.Size = new Size(280, 235);
			LiquidPanelItem.SizeConstraintsType = SizeConstraintsType.Custom;
			LiquidPanelItem.TextSize = new Size(0, 0);
			LiquidPanelItem.TextVisible = false;
			// 
			// FullItem
			// 
			FullItem.Control = FullSpinEdit;
			FullItem.Location = new Point(0, 235);
			FullItem.Name = "FullItem";
			FullItem.Size = new Size(280, 28);
			FullItem.Text = "Полный бак";
			// 
			// EmptyItem
			// 
			EmptyItem.Control = EmptySpinEdit;
			EmptyItem.Location = new Point(0, 263);
			EmptyItem.Name = "EmptyItem";
			EmptyItem.Size = new Size(280, 28);
			EmptyItem.Text = "Пустой бак";
			// 
			// LiquidSensorCalibrationControl
			// 
			AutoScaleMode = AutoScaleMode.Inherit;
			Controls.Add(LayoutControl);
			Name = "LiquidSensorCalibrationControl";
			Size = new Size(304, 326);
			Load += LiquidSensorCalibrationControl_Load;
			((ISupportInitialize)LayoutControl).EndInit();
			LayoutControl.ResumeLayout(false);
			((ISupportInitialize)FullSpinEdit.Properties).EndInit();
			((ISupportInitialize)EmptySpinEdit.Properties).EndInit();
			((ISupportInitialize)RootGroup).EndInit();
			((ISupportInitialize)CalibrationGroup).EndInit();
			((ISupportInitialize)LiquidPanelItem).EndInit();
			((ISupportInitialize)FullItem).EndInit();
			((ISupportInitialize)EmptyItem).EndInit();
			ResumeLayout(false);
		}
	}
}
