/*
 * Shows a sensor's diagnostic status row by extending the base info control with a
 * fuel-temperature label and an error label. Assigning SensorInfo hands the same object to the
 * error label and to the base control, and the UpdateValues override writes the fuel temperature.
 * Font-size and image-size settings are passed on to the added labels as well as to the inherited
 * ones.
 */
using DevExpress.XtraBars;
using DevExpress.XtraLayout.Utils;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using USPConf.Properties;
using USPConf.Sensors;
namespace USPConf.Controls.Tkls.DiagnosticTab
{
	internal class TklsInfoControl : InfoControlBase
	{
		private ITklsSensorInfo _tklsInfo;
		private Size _imageSize;
		private IContainer components = null;
		private SensorInfoLabel _labelControlError;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem11;
		private DevExpress.XtraEditors.LabelControl labelControl_FuelTemp;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem_FuelTemp;
		private bool _sensorStatusDataVisible = true;
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ITklsSensorInfo SensorInfo
		{
			get
			{
				return _tklsInfo;
			}
			set
			{
				_tklsInfo = value;
				// The error label gets the same info object, so it always reflects the sensor the
				// rest of the row shows.
				_labelControlError.SensorInfo = _tklsInfo;
				base.SensorBaseInfo = value;
			}
		}

		/// <summary>
		/// Using this property on a TklsInfoControl reference is a compile error, which steers
		/// callers to SensorInfo; SensorInfo also updates the error label.
		/// </summary>
		[Obsolete("Используй частное свойство", true)]
		public override ISensorBaseInfo SensorBaseInfo
		{
			get
			{
				return base.SensorBaseInfo;
			}
			set
			{
				base.SensorBaseInfo = value;
			}
		}

		public override int ValuesFontDelta
		{
			get
			{
				return base.ValuesFontDelta;
			}
			set
			{
				base.ValuesFontDelta = value;
				labelControl_FuelTemp.Appearance.FontSizeDelta = value;
				_labelControlError.FontSizeOffset = value;
			}
		}

		[DefaultValue(true)]
		public bool FuelTempVisible
		{
			get
			{
				return _sensorStatusDataVisible;
			}
			set
			{
				_sensorStatusDataVisible = value;
				LayoutVisibility visibility = (_sensorStatusDataVisible ? LayoutVisibility.Always : LayoutVisibility.Never);
				layoutControlItem_FuelTemp.Visibility = visibility;
			}
		}

		[DefaultValue(true)]
		public Size ImageSize
		{
			get
			{
				return _imageSize;
			}
			set
			{
				_imageSize = value;
				labelControl_FuelTemp.ImageOptions.SvgImageSize = value;
				// These also resize the inherited temperature and battery icons.
				ChangeImageSizeTemperature(value);
				ChangeImageSizeBattery(value);
			}
		}

		public TklsInfoControl()
		{
			InitializeComponent();
		}

		private void TklsInfoControl_Load(object sender, EventArgs e)
		{
			OnXtraSizeChanged();
		}

		protected override void UpdateValues()
		{
			base.UpdateValues();
			ITklsSensorInfo tklsInfo = SensorInfo;
			if (tklsInfo == null)
			{
				// With no sensor assigned, "-" goes through the same format string as a real
				// reading.
				labelControl_FuelTemp.Text = string.Format(Resources.ValueFormatTemperature, "-");
				return;
			}
			labelControl_FuelTemp.Text = string.Format(Resources.ValueFormatTemperature, tklsInfo.FuelTemperature);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The layout control, Root and the temperature, battery and signal items are inherited
		/// from the base; here the temperature item is hidden.
		/// </summary>
		private void InitializeComponent()
		{
			_labelControlError = new SensorInfoLabel();
			layoutControlItem11 = new DevExpress.XtraLayout.LayoutControlItem();
			labelControl_FuelTemp = new DevExpress.XtraEditors.LabelControl();
			layoutControlItem_FuelTemp = new DevExpress.XtraLayout.LayoutControlItem();
			((System.ComponentModel.ISupportInitialize)layoutControl).BeginInit();
			layoutControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)Root).BeginInit();
			((System.ComponentModel.ISupportInitialize)emptySpaceItem).BeginInit();
			((System.ComponentModel.ISupportInitialize)layoutControlItem_Temperature).BeginInit();
			((System.ComponentModel.ISupportInitialize)layoutControlItem_Battery).BeginInit();
			((System.ComponentModel.ISupportInitialize)layoutControlItem_Signal).BeginInit();
			((System.ComponentModel.ISupportInitialize)layoutControlItem11).BeginInit();
			((System.ComponentModel.ISupportInitialize)layoutControlItem_FuelTemp).BeginInit();
			SuspendLayout();
			layoutControl.AllowCustomization = false;
			layoutControl.Controls.Add(labelControl_FuelTemp);
			layoutControl.Controls.Add(_labelControlError);
			layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(609, 251, 650, 400);
			layoutControl.OptionsView.UseDefaultDragAndDropRendering = false;
			layoutControl.Size = new System.Drawing.Size(793, 52);
			layoutControl.Controls.SetChildIndex(_labelControlError, 0);
			layoutControl.Controls.SetChildIndex(labelControl_FuelTemp, 0);
			Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[2] { layoutControlItem11, layoutControlItem_FuelTemp });
			Root.Size = new System.Drawing.Size(793, 52);
			emptySpaceItem.Location = new System.Drawing.Point(297, 0);
			emptySpaceItem.Size = new System.Drawing.Size(466, 32);
			layoutControlItem_Temperature.Size = new System.Drawing.Size(88, 32);
			layoutControlItem_Temperature.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
			layoutControlItem_Battery.Location = new System.Drawing.Point(88, 0);
			layoutControlItem_Battery.Size = new System.Drawing.Size(88, 32);
			layoutControlItem_Signal.Location = new System.Drawing.Point(176, 0);
			layoutControlItem_Signal.Size = new System.Drawing.Size(88, 32);
			_labelControlError.Appearance.FontStyleDelta = System.Drawing.FontStyle.Bold;
			_labelControlError.Appearance.Options.UseFont = true;
			_labelControlError.Location = new System.Drawing.Point(775, 18);
			_labelControlError.Name = "labelControl_Error";
			_labelControlError.SensorInfo = null;
			_labelControlError.Size = new System.Drawing.Size(6, 16);
			_labelControlError.StyleController = layoutControl;
			_labelControlError.TabIndex = 2;
			_labelControlError.Text = "-";
			layoutControlItem11.Control = _labelControlError;
			layoutControlItem11.ControlAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			layoutControlItem11.CustomizationFormText = "layoutControlItem_Error";
			layoutControlItem11.Location = new System.Drawing.Point(763, 0);
			layoutControlItem11.Name = "layoutControlItem_Error";
			layoutControlItem11.Size = new System.Drawing.Size(10, 32);
			layoutControlItem11.TextSize = new System.Drawing.Size(0, 0);
			layoutControlItem11.TextVisible = false;
			layoutControlItem11.TrimClientAreaToControl = false;
			labelControl_FuelTemp.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
			labelControl_FuelTemp.ImageOptions.SvgImage = USPConf.Properties.Resources.ImageFuelTemp;
			labelControl_FuelTemp.Location = new System.Drawing.Point(276, 12);
			labelControl_FuelTemp.Name = "labelControl_FuelTemp";
			labelControl_FuelTemp.Size = new System.Drawing.Size(29, 28);
			labelControl_FuelTemp.StyleController = layoutControl;
			labelControl_FuelTemp.TabIndex = 5;
			layoutControlItem_FuelTemp.Control = labelControl_FuelTemp;
			layoutControlItem_FuelTemp.Location = new System.Drawing.Point(264, 0);
			layoutControlItem_FuelTemp.Name = "layoutControlItem_FuelTemp";
			layoutControlItem_FuelTemp.Size = new System.Drawing.Size(33, 32);
			layoutControlItem_FuelTemp.TextSize = new System.Drawing.Size(0, 0);
			layoutControlItem_FuelTemp.TextVisible = false;
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			base.Name = "TklsInfoControl";
			base.Size = new System.Drawing.Size(793, 52);
			base.Load += new System.EventHandler(TklsInfoControl_Load);
			((System.ComponentModel.ISupportInitialize)layoutControl).EndInit();
			layoutControl.ResumeLayout(false);
			layoutControl.PerformLayout();
			((System.ComponentModel.ISupportInitialize)Root).EndInit();
			((System.ComponentModel.ISupportInitialize)emptySpaceItem).EndInit();
			((System.ComponentModel.ISupportInitialize)layoutControlItem_Temperature).EndInit();
			((System.ComponentModel.ISupportInitialize)layoutControlItem_Battery).EndInit();
			((System.ComponentModel.ISupportInitialize)layoutControlItem_Signal).EndInit();
			((System.ComponentModel.ISupportInitialize)layoutControlItem11).EndInit();
			((System.ComponentModel.ISupportInitialize)layoutControlItem_FuelTemp).EndInit();
			ResumeLayout(false);
		}
	}
}
