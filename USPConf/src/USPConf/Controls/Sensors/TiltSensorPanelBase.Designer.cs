using System;
using System.Linq;

namespace USPConf.Controls.Sensors
{
	/// <summary>
	/// Базовый класс панели элементов для отображения данных датчика наклона.
	/// </summary>
	[global::System.ComponentModel.ToolboxItem(false)]
	internal class TiltSensorPanelBase : SensorPanelBase, ITiltSensorPanel
	{
		#region Конструкторы

		/// <summary>
		/// Создает экземпляр класса.
		/// </summary>
		public TiltSensorPanelBase()
		{
			InitializeComponent();

			RollItem.ControlAlignment = global::System.Drawing.ContentAlignment.MiddleRight;
			PitchItem.ControlAlignment = global::System.Drawing.ContentAlignment.MiddleRight;
		}

		#endregion

		#region Методы

		/// <summary>
		/// Инициализирует компонент
		/// </summary>
		private void InitializeComponent()
		{
			global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(
				typeof(TiltSensorPanelBase)
				);
			this.ValuesLayout = new USPConf.Controls.NoCustomizationLayoutControl();
			this.RollLabel = new global::DevExpress.XtraEditors.LabelControl();
			this.PitchLabel = new global::DevExpress.XtraEditors.LabelControl();
			this.ValuesGroup = new global::DevExpress.XtraLayout.LayoutControlGroup();
			this.ValuesInternalGroup = new global::DevExpress.XtraLayout.LayoutControlGroup();
			this.RollItem = new global::DevExpress.XtraLayout.LayoutControlItem();
			this.PitchItem = new global::DevExpress.XtraLayout.LayoutControlItem();
			this.LayoutControl = new USPConf.Controls.NoCustomizationLayoutControl();
			this.tiltSensorControl = new global::TiltSensorControl2();
			this.InternalGroup = new global::DevExpress.XtraLayout.LayoutControlGroup();
			this.TiltLevelItem = new global::DevExpress.XtraLayout.LayoutControlItem();
			this.ValuesItem = new global::DevExpress.XtraLayout.LayoutControlItem();
			this.EmptyBottomItem = new global::DevExpress.XtraLayout.EmptySpaceItem();
			this.EmptyTopItem = new global::DevExpress.XtraLayout.EmptySpaceItem();
			((global::System.ComponentModel.ISupportInitialize)(this.ValuesLayout)).BeginInit();
			this.ValuesLayout.SuspendLayout();
			((global::System.ComponentModel.ISupportInitialize)(this.ValuesGroup)).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)(this.ValuesInternalGroup)).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)(this.RollItem)).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)(this.PitchItem)).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)(this.LayoutControl)).BeginInit();
			this.LayoutControl.SuspendLayout();
			((global::System.ComponentModel.ISupportInitialize)(this.InternalGroup)).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)(this.TiltLevelItem)).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)(this.ValuesItem)).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)(this.EmptyBottomItem)).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)(this.EmptyTopItem)).BeginInit();
			this.SuspendLayout();
			// 
			// layoutControl_Values
			// 
			this.ValuesLayout.Controls.Add(this.RollLabel);
			this.ValuesLayout.Controls.Add(this.PitchLabel);
			resources.ApplyResources(this.ValuesLayout, "layoutControl_Values");
			this.ValuesLayout.Name = "layoutControl_Values";
			this.ValuesLayout.OptionsView.UseDefaultDragAndDropRendering = false;
			this.ValuesLayout.Root = this.ValuesGroup;
			// 
			// labelControl_Roll
			// 
			this.RollLabel.Appearance.FontStyleDelta = ((global::System.Drawing.FontStyle)(resources.GetObject("labelControl_Roll.Appearance.FontStyleDelta")));
			this.RollLabel.Appearance.Options.UseFont = true;
			this.RollLabel.Appearance.Options.UseTextOptions = true;
			this.RollLabel.Appearance.TextOptions.HAlignment = global::DevExpress.Utils.HorzAlignment.Center;
			this.RollLabel.Appearance.TextOptions.VAlignment = global::DevExpress.Utils.VertAlignment.Center;
			resources.ApplyResources(this.RollLabel, "labelControl_Roll");
			this.RollLabel.Name = "labelControl_Roll";
			this.RollLabel.StyleController = this.ValuesLayout;
			this.RollLabel.Click += new global::System.EventHandler(this.Contents_Click);
			// 
			// labelControl_Pitch
			// 
			this.PitchLabel.Appearance.FontStyleDelta = ((global::System.Drawing.FontStyle)(resources.GetObject("labelControl_Pitch.Appearance.FontStyleDelta")));
			this.PitchLabel.Appearance.Options.UseFont = true;
			this.PitchLabel.Appearance.Options.UseTextOptions = true;
			this.PitchLabel.Appearance.TextOptions.HAlignment = global::DevExpress.Utils.HorzAlignment.Center;
			this.PitchLabel.Appearance.TextOptions.VAlignment = global::DevExpress.Utils.VertAlignment.Center;
			resources.ApplyResources(this.PitchLabel, "labelControl_Pitch");
			this.PitchLabel.Name = "labelControl_Pitch";
			this.PitchLabel.StyleController = this.ValuesLayout;
			this.PitchLabel.Click += new global::System.EventHandler(this.Contents_Click);
			// 
			// layoutControlGroup_Values
			// 
			this.ValuesGroup.GroupBordersVisible = false;
			this.ValuesGroup.Items.AddRange(new global::DevExpress.XtraLayout.BaseLayoutItem[] {
			this.ValuesInternalGroup});
			this.ValuesGroup.Name = "layoutControlGroup_Values";
			this.ValuesGroup.Size = new global::System.Drawing.Size(113, 438);
			this.ValuesGroup.TextVisible = false;
			// 
			// layoutControlGroup_ValuesInternal
			// 
			this.ValuesInternalGroup.GroupBordersVisible = false;
			this.ValuesInternalGroup.Items.AddRange(new global::DevExpress.XtraLayout.BaseLayoutItem[] {
			this.RollItem,
			this.PitchItem});
			this.ValuesInternalGroup.Location = new global::System.Drawing.Point(0, 0);
			this.ValuesInternalGroup.Name = "layoutControlGroup_ValuesInternal";
			this.ValuesInternalGroup.Size = new global::System.Drawing.Size(113, 438);
			this.ValuesInternalGroup.TextVisible = false;
			// 
			// layoutControlItem_Roll
			// 
			this.RollItem.Control = this.RollLabel;
			resources.ApplyResources(this.RollItem, "layoutControlItem_Roll");
			this.RollItem.ContentVertAlignment = global::DevExpress.Utils.VertAlignment.Center;
			this.RollItem.ImageOptions.SvgImage = global::USPConf.Properties.Resources.ImageRoll;
			this.RollItem.Location = new global::System.Drawing.Point(0, 0);
			this.RollItem.Name = "layoutControlItem_Roll";
			this.RollItem.Size = new global::System.Drawing.Size(113, 38);
			this.RollItem.Spacing = new global::DevExpress.XtraLayout.Utils.Padding(0, 0, 10, 0);
			this.RollItem.StartNewLine = true;
			this.RollItem.TextSize = new global::System.Drawing.Size(73, 24);
			this.RollItem.Click += new global::System.EventHandler(this.Contents_Click);
			// 
			// layoutControlItem_Pitch
			// 
			this.PitchItem.Control = this.PitchLabel;
			resources.ApplyResources(this.PitchItem, "layoutControlItem_Pitch");
			this.PitchItem.ImageOptions.SvgImage = global::USPConf.Properties.Resources.ImagePitch;
			this.PitchItem.Location = new global::System.Drawing.Point(0, 38);
			this.PitchItem.Name = "layoutControlItem_Pitch";
			this.PitchItem.Size = new global::System.Drawing.Size(113, 400);
			this.PitchItem.Spacing = new global::DevExpress.XtraLayout.Utils.Padding(0, 0, 10, 0);
			this.PitchItem.StartNewLine = true;
			this.PitchItem.TextSize = new global::System.Drawing.Size(73, 24);
			this.PitchItem.Click += new global::System.EventHandler(this.Contents_Click);
			// 
			// layoutControl
			// 
			this.LayoutControl.Controls.Add(this.tiltSensorControl);
			this.LayoutControl.Controls.Add(this.ValuesLayout);
			resources.ApplyResources(this.LayoutControl, "layoutControl");
			this.LayoutControl.Name = "layoutControl";
			this.LayoutControl.OptionsView.UseDefaultDragAndDropRendering = false;
			this.LayoutControl.Root = this.InternalGroup;
			// 
			// tiltSensorControl
			// 
			this.tiltSensorControl.Exaggeration = 5F;
			this.tiltSensorControl.RotationAngle = 0D;
			resources.ApplyResources(this.tiltSensorControl, "tiltSensorControl");
			this.tiltSensorControl.Name = "tiltSensorControl";
			this.tiltSensorControl.AngleY = 0F;
			this.tiltSensorControl.AngleX = 0F;
			this.tiltSensorControl.TargetCircleCount = 12;
			this.tiltSensorControl.Click += new global::System.EventHandler(this.Contents_Click);
			// 
			// layoutControlGroup_Internal
			// 
			this.InternalGroup.GroupBordersVisible = false;
			this.InternalGroup.Items.AddRange(new global::DevExpress.XtraLayout.BaseLayoutItem[] {
			this.TiltLevelItem,
			this.ValuesItem,
			this.EmptyBottomItem,
			this.EmptyTopItem});
			this.InternalGroup.Name = "layoutControlGroup_Internal";
			this.InternalGroup.Size = new global::System.Drawing.Size(233, 442);
			this.InternalGroup.TextVisible = false;
			// 
			// layoutControlItem_TiltLevelControl
			// 
			this.TiltLevelItem.Control = this.tiltSensorControl;
			resources.ApplyResources(this.TiltLevelItem, "layoutControlItem_TiltLevelControl");
			this.TiltLevelItem.FillControlToClientArea = false;
			this.TiltLevelItem.Location = new global::System.Drawing.Point(0, 1);
			this.TiltLevelItem.Name = "layoutControlItem_TiltLevelControl";
			this.TiltLevelItem.Padding = new global::DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.TiltLevelItem.Size = new global::System.Drawing.Size(182, 170);
			this.TiltLevelItem.Spacing = new global::DevExpress.XtraLayout.Utils.Padding(0, 12, 0, 0);
			this.TiltLevelItem.TextSize = new global::System.Drawing.Size(0, 0);
			this.TiltLevelItem.TextVisible = false;
			this.TiltLevelItem.TrimClientAreaToControl = false;
			this.TiltLevelItem.Click += new global::System.EventHandler(this.Contents_Click);
			// 
			// layoutControlItem_Values
			// 
			this.ValuesItem.Control = this.ValuesLayout;
			resources.ApplyResources(this.ValuesItem, "layoutControlItem_Values");
			this.ValuesItem.FillControlToClientArea = false;
			this.ValuesItem.Location = new global::System.Drawing.Point(182, 0);
			this.ValuesItem.MinSize = new global::System.Drawing.Size(1, 47);
			this.ValuesItem.Name = "layoutControlItem_Values";
			this.ValuesItem.Size = new global::System.Drawing.Size(51, 442);
			this.ValuesItem.SizeConstraintsType = global::DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.ValuesItem.TextSize = new global::System.Drawing.Size(0, 0);
			this.ValuesItem.TextVisible = false;
			this.ValuesItem.TrimClientAreaToControl = false;
			// 
			// emptySpaceItem_Bottom
			// 
			this.EmptyBottomItem.AllowHotTrack = false;
			this.EmptyBottomItem.Location = new global::System.Drawing.Point(0, 171);
			this.EmptyBottomItem.MaxSize = new global::System.Drawing.Size(0, 1);
			this.EmptyBottomItem.MinSize = new global::System.Drawing.Size(1, 1);
			this.EmptyBottomItem.Name = "emptySpaceItem_Bottom";
			this.EmptyBottomItem.Size = new global::System.Drawing.Size(182, 271);
			this.EmptyBottomItem.SizeConstraintsType = global::DevExpress.XtraLayout.SizeConstraintsType.Custom;
			resources.ApplyResources(this.EmptyBottomItem, "emptySpaceItem_Bottom");
			this.EmptyBottomItem.TextSize = new global::System.Drawing.Size(0, 0);
			// 
			// emptySpaceItem_Top
			// 
			this.EmptyTopItem.AllowHotTrack = false;
			this.EmptyTopItem.Location = new global::System.Drawing.Point(0, 0);
			this.EmptyTopItem.MaxSize = new global::System.Drawing.Size(0, 1);
			this.EmptyTopItem.MinSize = new global::System.Drawing.Size(1, 1);
			this.EmptyTopItem.Name = "emptySpaceItem_Top";
			this.EmptyTopItem.Size = new global::System.Drawing.Size(182, 1);
			this.EmptyTopItem.SizeConstraintsType = global::DevExpress.XtraLayout.SizeConstraintsType.Custom;
			resources.ApplyResources(this.EmptyTopItem, "emptySpaceItem_Top");
			this.EmptyTopItem.TextSize = new global::System.Drawing.Size(0, 0);
			// 
			// TiltSensorPanelBase
			// 
			this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Inherit;
			this.Controls.Add(this.LayoutControl);
			this.Name = "TiltSensorPanelBase";
			resources.ApplyResources(this, "$this");
			this.Load += new global::System.EventHandler(this.TiltSensorPanelBase_Load);
			((global::System.ComponentModel.ISupportInitialize)(this.ValuesLayout)).EndInit();
			this.ValuesLayout.ResumeLayout(false);
			((global::System.ComponentModel.ISupportInitialize)(this.ValuesGroup)).EndInit();
			((global::System.ComponentModel.ISupportInitialize)(this.ValuesInternalGroup)).EndInit();
			((global::System.ComponentModel.ISupportInitialize)(this.RollItem)).EndInit();
			((global::System.ComponentModel.ISupportInitialize)(this.PitchItem)).EndInit();
			((global::System.ComponentModel.ISupportInitialize)(this.LayoutControl)).EndInit();
			this.LayoutControl.ResumeLayout(false);
			((global::System.ComponentModel.ISupportInitialize)(this.InternalGroup)).EndInit();
			((global::System.ComponentModel.ISupportInitialize)(this.TiltLevelItem)).EndInit();
			((global::System.ComponentModel.ISupportInitialize)(this.ValuesItem)).EndInit();
			((global::System.ComponentModel.ISupportInitialize)(this.EmptyBottomItem)).EndInit();
			((global::System.ComponentModel.ISupportInitialize)(this.EmptyTopItem)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

		#region Свойства

		/// <summary>
		/// Интерфейс датчика наклона.
		/// </summary>
		public global::USPConf.Sensors.ITiltSensor Sensor
		{
			get
			{
				return tiltSensor;
			}

			set
			{
				if (tiltSensor != null)
					tiltSensor.Changed -= TiltSensor_Changed;

				tiltSensor = value;

				if (tiltSensor != null)
					tiltSensor.Changed += TiltSensor_Changed;

				UpdateData();
			}
		}
		public override global::USPConf.Controls.Sensors.TextLocation TextLocation
		{
			get
			{
				return textOrientation;
			}

			set
			{
				textOrientation = value;

				if (value == global::USPConf.Controls.Sensors.TextLocation.Vertical)
				{
					ValuesTextLocation = DevExpress.Utils.Locations.Right;
					ValuesHorzAlignment = DevExpress.Utils.HorzAlignment.Center;
				}
				else
				{
					ValuesTextLocation = DevExpress.Utils.Locations.Default;
					ValuesHorzAlignment = DevExpress.Utils.HorzAlignment.Default;
				}

				UpdateLayout();
			}
		}
		[global::System.ComponentModel.DefaultValue(0)]
		public virtual int ValuesFontDelta
		{
			get
			{
				return RollItem.AppearanceItemCaption.FontSizeDelta;
			}

			set
			{
				RollItem.AppearanceItemCaption.FontSizeDelta = value;
				PitchItem.AppearanceItemCaption.FontSizeDelta = value;
				RollLabel.Appearance.FontSizeDelta = value;
				PitchLabel.Appearance.FontSizeDelta = value;
				
				UpdateLayout();
			}
		}

		/// <summary>
		/// Расположение подписей значений.
		/// </summary>
		[global::System.ComponentModel.DefaultValue(global::DevExpress.Utils.Locations.Default)]
		protected global::DevExpress.Utils.Locations ValuesTextLocation
		{
			get
			{
				return ValuesInternalGroup.Items.Cast<global::DevExpress.XtraLayout.BaseLayoutItem>().First().TextLocation;
			}

			set
			{
				foreach (global::DevExpress.XtraLayout.LayoutItem item in ValuesInternalGroup.Items)
					item.TextLocation = value;
			}
		}

		/// <summary>
		/// Горизонтальное выравнивание подписей значений.
		/// </summary>
		[global::System.ComponentModel.DefaultValue(global::DevExpress.Utils.HorzAlignment.Default)]
		protected global::DevExpress.Utils.HorzAlignment ValuesHorzAlignment
		{
			get
			{
				return ValuesInternalGroup.Items.Cast<global::DevExpress.XtraLayout.BaseLayoutItem>().First().AppearanceItemCaption.TextOptions.HAlignment;
			}

			set
			{
				foreach (global::DevExpress.XtraLayout.LayoutItem item in ValuesInternalGroup.Items)
					item.AppearanceItemCaption.TextOptions.HAlignment = value;
			}
		}
		/// <summary>
		/// Допуск элемента отображения наклона.
		/// </summary>
		public float Tolerance
		{
			get
			{
				return tiltSensorControl.Exaggeration;
			}

			set
			{
				tiltSensorControl.Exaggeration = value;
			}
		}

		/// <summary>
		/// Количество целевых окружностей элемента отображения наклона.
		/// </summary>
		public int Spacing
		{
			get
			{
				return tiltSensorControl.TargetCircleCount;
			}

			set
			{
				tiltSensorControl.TargetCircleCount = value;
			}
		}

		/// <summary>
		/// Угол поворота элемента отображения наклона.
		/// </summary>
		public double Offset
		{
			get
			{
				return tiltSensorControl.RotationAngle;
			}

			set
			{
				tiltSensorControl.RotationAngle = value;
			}
		}

		/// <summary>
		/// Основная ось элемента отображения наклона.
		/// </summary>
		public global::USPConf.Controls.Sensors.TiltSensorControl.TiltSensorAxis PrimaryAxis
		{
			get
			{
				return tiltSensorControl.PrimaryAxis2;
			}

			set
			{
				tiltSensorControl.PrimaryAxis2 = value;
			}
		}

		/// <summary>
		/// Вспомогательная ось элемента отображения наклона.
		/// </summary>
		public global::USPConf.Controls.Sensors.TiltSensorControl.TiltSensorAxis SecondaryAxis
		{
			get
			{
				return tiltSensorControl.SecondaryAxis2;
			}

			set
			{
				tiltSensorControl.SecondaryAxis2 = value;
			}
		}
		public override global::System.Drawing.Size MinSize
		{
			get
			{
				return LayoutControl.Root.MinSize;
			}
		}
		public override global::System.Drawing.Size MaxSize
		{
			get
			{
				return new global::System.Drawing.Size(
					LayoutControl.Root.MaxSize.Width,
					LayoutControl.Root.Items.Select(item => item.MaxSize.Height).Max()
					);
			}
		}
		public override bool AutoSize
		{
			get
			{
				return LayoutControl.AutoSize;
			}

			set
			{
				LayoutControl.AutoSize = value;
			}
		}
		public override int LayoutHeight
		{
			get
			{
				return LayoutControl?.Root?.Height ?? 0;
			}

			set
			{
				var height = LayoutHeight - value;

				var emptyHeight = EmptyBottomItem.Height + EmptyTopItem.Height;

				if (height > emptyHeight)
					height = emptyHeight;

				var topDelta = (int)Math.Round(height * 
					((double)EmptyTopItem.Height / emptyHeight)
					);

				var bottomDelta = (int)Math.Round(height * 
					((double)EmptyBottomItem.Height / emptyHeight)
					);

				var topHeight = EmptyTopItem.Height - topDelta;

				EmptyTopItem.MaxSize =
					new global::System.Drawing.Size(0, topHeight);

				EmptyTopItem.MinSize =
					new global::System.Drawing.Size(1, topHeight);

				EmptyTopItem.MaxSize =
					new global::System.Drawing.Size(0, topHeight);

				var bottomHeight = EmptyBottomItem.Height - bottomDelta;

				EmptyBottomItem.MaxSize =
					new global::System.Drawing.Size(0, bottomHeight);

				EmptyBottomItem.MinSize =
					new global::System.Drawing.Size(1, bottomHeight);

				EmptyBottomItem.MaxSize =
					new global::System.Drawing.Size(0, bottomHeight);
			}
		}
		public override int TiltCenterY
		{
			get
			{
				return tiltSensorControl.Location.Y + (tiltSensorControl.Height / 2);
			}

			set
			{
				var height = value - TiltCenterY;

				if (height > 0 && height > EmptyBottomItem.Height)
					height = EmptyBottomItem.Height;

				var width = EmptyTopItem.Height + height;

				EmptyTopItem.MaxSize =
					new global::System.Drawing.Size(0, width);

				EmptyTopItem.MinSize =
					new global::System.Drawing.Size(1, width);

				EmptyTopItem.MaxSize =
					new global::System.Drawing.Size(0, width);

				var bottomHeight = EmptyBottomItem.Height - height;

				EmptyBottomItem.MaxSize =
					new global::System.Drawing.Size(0, bottomHeight);

				EmptyBottomItem.MinSize =
					new global::System.Drawing.Size(1, bottomHeight);

				EmptyBottomItem.MaxSize =
					new global::System.Drawing.Size(0, bottomHeight);
			}
		}

		#endregion

		#region Обработчики событий

		/// <summary>
		/// Обрабатывает событие загрузки элемента.
		/// </summary>
		private void TiltSensorPanelBase_Load(
			object sender,
			global::System.EventArgs e
			)
		{
			if (DesignerUtils.IsDesignMode())
				tiltSensorControl.MinimumSize = new global::System.Drawing.Size(tiltSensorControl.MinimumSize.Width, (int)(tiltSensorControl.MinimumSize.Height * 0.8));

			UpdateData();
			UpdateLayout();
			ApplyLabelStyles();
		}

		/// <summary>
		/// Обрабатывает событие щелчка элемента.
		/// </summary>
		private void Contents_Click(object sender, global::System.EventArgs e)
		{
			OnClick(global::System.EventArgs.Empty);
		}

		#endregion

		#region Методы

		/// <summary>
		/// Применяет стили к подписям значений.
		/// </summary>
		protected override void ApplyLabelStyles()
		{
			base.ApplyLabelStyles();
			AddTicksInternal(
				new global::DevExpress.XtraEditors.LabelControl[] { RollLabel, PitchLabel }
				);
		}

		/// <summary>
		/// Обновляет размещение элементов интерфейса.
		/// </summary>
		private void UpdateLayout()
		{
			LayoutControl.BeginUpdate();
			ValuesLayout.BeginUpdate();

			ResizeValuesItem();

			ValuesLayout.EndUpdate();
			LayoutControl.EndUpdate();

			OnXtraSizeChanged();
		}

		/// <summary>
		/// Возвращает минимальный размер панели значений.
		/// </summary>
		protected global::System.Drawing.Size CalculateValuesMinSize()
		{
			var valuesPadding = ValuesItem.Padding;

			return new global::System.Drawing.Size(
				ValuesLayout.Root.MinSize.Width + ValuesContainerPadding + valuesPadding.Width,
				ValuesLayout.Root.MinSize.Height + ValuesContainerPadding + valuesPadding.Height
				);
		}

		/// <summary>
		/// Обновляет размер элемента интерфейса, размещенного справа от основной шкалы.
		/// </summary>
		protected virtual void ResizeValuesItem()
		{
			ValuesItem.MinSize = CalculateValuesMinSize();
			ValuesItem.MaxSize = new global::System.Drawing.Size(ValuesItem.MinSize.Width + ValuesContainerMaxWidth, ValuesItem.MinSize.Height);
		}

		/// <summary>
		/// Обрабатывает событие изменения данных датчика.
		/// </summary>
		private void TiltSensor_Changed(object sender, global::System.EventArgs e)
		{
			if (InvokeRequired)
			{
				this.TryInvoke(new global::System.Action(() => TiltSensor_Changed(null, global::System.EventArgs.Empty)));
				return;
			}

			if (Disposing || IsDisposed)
				return;

			UpdateData();
		}

		/// <summary>
		/// Обновляет отображение данных.
		/// </summary>
		private void UpdateData()
		{
			if (!IsHandleCreated)
				return;

			UpdateValues();
			UpdateLayout();
		}

		/// <summary>
		/// Обновляет отображаемые значения.
		/// </summary>
		protected virtual void UpdateValues()
		{
			if (tiltSensor == null)
			{
				Enabled = false;
				RollLabel.Text = global::USPConf.Properties.Resources.ValueEmpty;

				tiltSensorControl.AngleX = 0;
				PitchLabel.Text = global::USPConf.Properties.Resources.ValueEmpty;

				tiltSensorControl.AngleY = 0;
				
				return;
			}
			else
				Enabled = tiltSensor.Available;
			

			tiltSensorControl.AngleX = tiltSensor.Roll;

			RollLabel.Text =
				String.Format(global::USPConf.Properties.Resources.ValueFormatDegree, tiltSensor.Roll);

			tiltSensorControl.AngleY = tiltSensor.Pitch;

			PitchLabel.Text = String.Format(global::USPConf.Properties.Resources.ValueFormatDegree, tiltSensor.Pitch);
		}

		/// <summary>
		/// Освобождает используемые ресурсы.
		/// </summary>
		/// <param name="disposing">Признак освобождения управляемых и неуправляемых ресурсов; false для освобождения только неуправляемых ресурсов.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
					components.Dispose();

				if (tiltSensor != null)
					tiltSensor.Changed -= TiltSensor_Changed;
			}

			base.Dispose(disposing);
		}

		#endregion

		#region Переменные

		/// <summary>
		/// Контейнер компонентов.
		/// </summary>
		private global::System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Элемент управления для отображения углов крена и тангажа.
		/// </summary>
		private global::TiltSensorControl2 tiltSensorControl;
		protected global::DevExpress.XtraEditors.LabelControl RollLabel;
		protected global::DevExpress.XtraEditors.LabelControl PitchLabel;
		protected global::DevExpress.XtraLayout.LayoutControlItem RollItem;
		protected global::DevExpress.XtraLayout.LayoutControlItem PitchItem;
		protected global::USPConf.Controls.NoCustomizationLayoutControl ValuesLayout;
		protected global::DevExpress.XtraLayout.LayoutControlGroup ValuesGroup;
		protected global::DevExpress.XtraLayout.LayoutControlGroup ValuesInternalGroup;
		protected global::DevExpress.XtraLayout.LayoutControlItem ValuesItem;
		protected global::USPConf.Controls.NoCustomizationLayoutControl LayoutControl;
		protected global::DevExpress.XtraLayout.LayoutControlGroup InternalGroup;
		protected global::DevExpress.XtraLayout.LayoutControlItem TiltLevelItem;
		protected global::DevExpress.XtraLayout.EmptySpaceItem EmptyBottomItem;
		protected global::DevExpress.XtraLayout.EmptySpaceItem EmptyTopItem;

		/// <summary>
		/// Ориентация текста.
		/// </summary>
		private global::USPConf.Controls.Sensors.TextLocation textOrientation;

		/// <summary>
		/// Интерфейс датчика наклона.
		/// </summary>
		private global::USPConf.Sensors.ITiltSensor tiltSensor;

		#endregion
	}
}
