/*
 * A DevExpress user control that edits a TKAM sensor's connection settings: address, speed, Modbus
 * frame format, output protocol, output data set and master flag. The constructor fills the
 * lookups and binds both address editors to one shared byte holder, so the decimal and hex editors
 * stay in step. WriteParams resets every editor and then copies in whichever sub-objects the
 * readable parameters carry. ReadParams copies the editor values back, creating missing
 * sub-objects first. Each address change runs ValidateChildren, which clears old errors and lets
 * the validating handler warn when the address is not a default one.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraLayout;
using Devices;
using Devices.Tkam;
using USPConf.Helpers;
using USPConf.Properties;

namespace USPConf.Controls.Tkam.Configuration
{
	internal class TkamConnectionSettings : ResisableXtraUserControl, ITkamParamsHandler
	{
		public TkamConnectionSettings()
		{
			this.InitializeComponent();
			SettingsFormHelper.LoadLookUp(this.lookUpEdit_ConnectionSpeed);
			SettingsFormHelper.BindLookUpData(this.lookUpEdit_Format, this.GetModbusFormats().ToList<object>());
			SettingsFormHelper.BindLookUpData(this.lookUpEdit_Protocol, this.GetProtocols().ToList<object>());
			SettingsFormHelper.BindLookUpData(this.lookUpEdit_OutputInfo, this.GetAutographFormats().ToList<object>());
			SettingsFormHelper.BindLookUpData(this.lookUpEdit_Master, SettingsFormHelper.EnumerateResourceOptions().ToList<object>());
			SettingsFormHelper.HideSpinButton(this.spinEdit_AddressDec);
			SettingsFormHelper.HideSpinButton(this.spinEdit_AddressHex);
			SettingsFormHelper.SetSpinToMaxValue(this.spinEdit_AddressDec);
			SettingsFormHelper.SetSpinToMaxValue(this.spinEdit_AddressHex);
			// Both editors bind Value to the same Item1 with OnPropertyChanged updates, so typing
			// in either one writes the address at once and the binding refreshes the other.
			this.spinEdit_AddressDec.DataBindings.Add("Value", this.address, "Item1", false, DataSourceUpdateMode.OnPropertyChanged);
			this.spinEdit_AddressHex.DataBindings.Add("Value", this.address, "Item1", false, DataSourceUpdateMode.OnPropertyChanged);
			// Subscribed after the bindings exist, so every later address change re-runs
			// validation and the warning follows the value as it is edited.
			this.address.PropertyChanged += new PropertyChangedEventHandler(this.Address_PropertyChanged);
		}

		/// <summary>
		/// The size limits come from the root layout group, so a host that resizes this control
		/// stays within what the layout can show.
		/// </summary>
		public override Size MinSize
		{
			get
			{
				return ((BaseLayoutItem)this.layoutControl.Root).MinSize;
			}
		}

		public override Size MaxSize
		{
			get
			{
				return ((BaseLayoutItem)this.layoutControl.Root).MaxSize;
			}
		}

		/// <summary>
		/// Reset selects item index 0, so the first entry yielded here (8N1) is the default format;
		/// ReadParams casts the selected EditValue to TkamModbusFormat.
		/// </summary>
		private IEnumerable<object> GetModbusFormats()
		{
			yield return new DisplayValuePair<string, TkamModbusFormat>("8N1", TkamModbusFormat.Format8N1);
			yield return new DisplayValuePair<string, TkamModbusFormat>("8N2", TkamModbusFormat.Format8N2);
			yield return new DisplayValuePair<string, TkamModbusFormat>("8O1", TkamModbusFormat.Format8O1);
			yield return new DisplayValuePair<string, TkamModbusFormat>("8E1", TkamModbusFormat.Format8E1);
		}

		/// <summary>
		/// AGHIP comes first, so it is the protocol Reset selects.
		/// </summary>
		private IEnumerable<object> GetProtocols()
		{
			yield return new DisplayValuePair<string, TkamOutProtocol>("AGHIP", TkamOutProtocol.Aghip);
			yield return new DisplayValuePair<string, TkamOutProtocol>("LLS", TkamOutProtocol.Lls);
		}

		/// <summary>
		/// The captions come from resources; the first entry is the data set Reset selects.
		/// </summary>
		private IEnumerable<object> GetAutographFormats()
		{
			yield return new DisplayValuePair<string, TkamAutographFormat>(Resources.TkamSettingsAutographFormatAngleTemperatureVibration, TkamAutographFormat.AngleTemperatureVibration);
			yield return new DisplayValuePair<string, TkamAutographFormat>(Resources.TkamSettingsAutographFormatAngleRollPitch, TkamAutographFormat.AngleRollPitch);
		}

		private void TkamConnectionSettings_Load(object? sender, EventArgs e)
		{
			this.OnXtraSizeChanged();
			this.spinEdit_AddressHex.Initialize();
			this.layoutControlItem_AddressDec.OptionsToolTip.ToolTip = "Диапазон возможных адресов датчика угла наклона TKAM 1-FE (hex). При подключении датчика к контроллерам АвтоГРАФ рекомендуется использовать адрес из специально выделенного диапазона: С0-С7";
			this.layoutControlItem_Protocol.OptionsToolTip.ToolTip = "Протокол AGHIP предназначен для подключения датчика к контроллерам АвтоГРАФ.\r\nВ этом протоколе передаются все значения, измеряемые датчиком, в том числе уровень вибрации, углы крена и тангажа.\r\nПротокол LLS предназначен для подключения датчика к контроллерам, не поддерживающим протокол AGHIP";
			this.layoutControlItem_OutputInfo.OptionsToolTip.ToolTip = "Выбор одного из двух вариантов набора данных, который датчик будет передавать в контроллер в протоколе AGHIP";
			this.layoutControlItem_Master.OptionsToolTip.ToolTip = "Настройка используется только для разностного режима, когда измерение угла осуществляется при помощи двух датчиков угла TKAM,\r\nодин из которых является мастером, а другой помощником";
		}

		/// <summary>
		/// Each line casts EditValue by unboxing, so every lookup must hold a value of exactly the
		/// target type; an empty lookup makes the cast throw.
		/// </summary>
		public void ReadParams(ref WritableTkamParams parameters)
		{
			parameters.Address = this.address.Item1;
			// Missing sub-objects are created so the caller gets complete sections even when it
			// passed an empty parameter set.
			if (parameters.ConnectionConfig == null)
			{
				parameters.ConnectionConfig = new TkamConnectionConfig();
			}
			parameters.ConnectionConfig.Speed = (int)this.lookUpEdit_ConnectionSpeed.EditValue;
			parameters.ConnectionConfig.Format = (TkamModbusFormat)this.lookUpEdit_Format.EditValue;
			parameters.ConnectionConfig.Protocol = (TkamOutProtocol)this.lookUpEdit_Protocol.EditValue;
			if (parameters.Configuration == null)
			{
				parameters.Configuration = new TkamConfiguration();
			}
			parameters.Configuration.AutographFormat = (TkamAutographFormat)this.lookUpEdit_OutputInfo.EditValue;
			parameters.Configuration.IsMaster = (bool)this.lookUpEdit_Master.EditValue;
		}

		public void WriteParams(ReadableTkamParams parameters)
		{
			// Resetting first means a section that is null in the parameters shows the defaults
			// rather than values left over from an earlier device.
			this.Reset();
			this.address.Item1 = parameters.Address;
			if (parameters.ConnectionConfig != null)
			{
				this.lookUpEdit_ConnectionSpeed.EditValue = parameters.ConnectionConfig.Speed;
				this.lookUpEdit_Format.EditValue = parameters.ConnectionConfig.Format;
				this.lookUpEdit_Protocol.EditValue = parameters.ConnectionConfig.Protocol;
			}
			if (parameters.Configuration != null)
			{
				this.lookUpEdit_OutputInfo.EditValue = parameters.Configuration.AutographFormat;
				this.lookUpEdit_Master.EditValue = parameters.Configuration.IsMaster;
			}
		}

		public void Reset()
		{
			// The decimal editor's MinValue is 1 in the designer, so the address resets to 1, the
			// same value the shared holder starts with.
			this.address.Item1 = (byte)this.spinEdit_AddressDec.Properties.MinValue;
			this.lookUpEdit_ConnectionSpeed.ItemIndex = 0;
			this.lookUpEdit_Format.ItemIndex = 0;
			this.lookUpEdit_Protocol.ItemIndex = 0;
			this.lookUpEdit_OutputInfo.ItemIndex = 0;
			// Master is set through EditValue rather than ItemIndex, so the lookup shows false
			// whatever order its options have.
			this.lookUpEdit_Master.EditValue = false;
		}

		/// <summary>
		/// Clearing first lets a warning disappear once the address returns to the default list;
		/// only enabled child controls are validated.
		/// </summary>
		public override bool ValidateChildren()
		{
			this.dxErrorProvider.ClearErrors();
			return base.ValidateChildren(ValidationConstraints.Enabled);
		}

		private void spinEdit_AddressDec_Validating(object? sender, CancelEventArgs e)
		{
			// For example, if TkamDefaultAddresses does not contain 0x05, address 5 gets a
			// warning. e.Cancel is never set, so focus can still leave and the value is kept.
			bool flag = WireTkamDeviceManager.TkamDefaultAddresses.Contains(this.address.Item1);
			if (!flag)
			{
				this.dxErrorProvider.SetError(this.spinEdit_AddressDec, Resources.TkamSettingsRecommendedAddressWarning, ErrorType.Warning);
			}
		}

		protected override void Dispose(bool disposing)
		{
			// Only an explicit dispose releases the designer container that owns the error
			// provider and tooltip controller.
			bool flag = disposing;
			if (flag)
			{
				IContainer container = this.components;
				if (container != null)
				{
					container.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout: the decimal editor allows 1 to 254 and takes only whole numbers, and
		/// the hex editor's MaxValue is 255. The hex item sits to the right of the decimal item on
		/// the first row.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(TkamConnectionSettings));
			this.layoutControl = new NoCustomizationLayoutControl();
			this.spinEdit_AddressHex = new HexSpinEdit();
			this.lookUpEdit_Master = new LookUpEdit();
			this.lookUpEdit_OutputInfo = new LookUpEdit();
			this.lookUpEdit_Protocol = new LookUpEdit();
			this.lookUpEdit_Format = new LookUpEdit();
			this.lookUpEdit_ConnectionSpeed = new LookUpEdit();
			this.spinEdit_AddressDec = new SpinEdit();
			this.layoutControlGroup = new LayoutControlGroup();
			this.layoutControlItem_AddressDec = new LayoutControlItem();
			this.layoutControlItem_ConnectionSpeed = new LayoutControlItem();
			this.layoutControlItem__Format = new LayoutControlItem();
			this.layoutControlItem_Protocol = new LayoutControlItem();
			this.layoutControlItem_OutputInfo = new LayoutControlItem();
			this.layoutControlItem_Master = new LayoutControlItem();
			this.layoutControlItem_AddressHex = new LayoutControlItem();
			this.dxErrorProvider = new DXErrorProvider(this.components);
			this.toolTipController = new ToolTipController(this.components);
			((ISupportInitialize)this.layoutControl).BeginInit();
			this.layoutControl.SuspendLayout();
			((ISupportInitialize)this.spinEdit_AddressHex.Properties).BeginInit();
			((ISupportInitialize)this.lookUpEdit_Master.Properties).BeginInit();
			((ISupportInitialize)this.lookUpEdit_OutputInfo.Properties).BeginInit();
			((ISupportInitialize)this.lookUpEdit_Protocol.Properties).BeginInit();
			((ISupportInitialize)this.lookUpEdit_Format.Properties).BeginInit();
			((ISupportInitialize)this.lookUpEdit_ConnectionSpeed.Properties).BeginInit();
			((ISupportInitialize)this.spinEdit_AddressDec.Properties).BeginInit();
			((ISupportInitialize)this.layoutControlGroup).BeginInit();
			((ISupportInitialize)this.layoutControlItem_AddressDec).BeginInit();
			((ISupportInitialize)this.layoutControlItem_ConnectionSpeed).BeginInit();
			((ISupportInitialize)this.layoutControlItem__Format).BeginInit();
			((ISupportInitialize)this.layoutControlItem_Protocol).BeginInit();
			((ISupportInitialize)this.layoutControlItem_OutputInfo).BeginInit();
			((ISupportInitialize)this.layoutControlItem_Master).BeginInit();
			((ISupportInitialize)this.layoutControlItem_AddressHex).BeginInit();
			((ISupportInitialize)this.dxErrorProvider).BeginInit();
			base.SuspendLayout();
			this.layoutControl.Controls.Add(this.spinEdit_AddressHex);
			this.layoutControl.Controls.Add(this.lookUpEdit_Master);
			this.layoutControl.Controls.Add(this.lookUpEdit_OutputInfo);
			this.layoutControl.Controls.Add(this.lookUpEdit_Protocol);
			this.layoutControl.Controls.Add(this.lookUpEdit_Format);
			this.layoutControl.Controls.Add(this.lookUpEdit_ConnectionSpeed);
			this.layoutControl.Controls.Add(this.spinEdit_AddressDec);
			resources.ApplyResources(this.layoutControl, "layoutControl");
			this.layoutControl.Name = "layoutControl";
			this.layoutControl.OptionsView.UseDefaultDragAndDropRendering = false;
			this.layoutControl.Root = this.layoutControlGroup;
			this.layoutControl.ToolTipController = this.toolTipController;
			resources.ApplyResources(this.spinEdit_AddressHex, "spinEdit_AddressHex");
			this.spinEdit_AddressHex.Name = "spinEdit_AddressHex";
			this.spinEdit_AddressHex.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton((ButtonPredefines)resources.GetObject("spinEdit_AddressHex.Properties.Buttons")) });
			this.spinEdit_AddressHex.Properties.Mask.EditMask = resources.GetString("spinEdit_AddressHex.Properties.Mask.EditMask");
			this.spinEdit_AddressHex.Properties.Mask.MaskType = (MaskType)resources.GetObject("spinEdit_AddressHex.Properties.Mask.MaskType");
			this.spinEdit_AddressHex.Properties.MaxValue = new decimal(new int[] { 255, 0, 0, 0 });
			this.spinEdit_AddressHex.StyleController = this.layoutControl;
			resources.ApplyResources(this.lookUpEdit_Master, "lookUpEdit_Master");
			this.lookUpEdit_Master.Name = "lookUpEdit_Master";
			this.lookUpEdit_Master.Properties.Appearance.Options.UseTextOptions = true;
			this.lookUpEdit_Master.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
			this.lookUpEdit_Master.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton((ButtonPredefines)resources.GetObject("lookUpEdit_Master.Properties.Buttons")) });
			this.lookUpEdit_Master.StyleController = this.layoutControl;
			resources.ApplyResources(this.lookUpEdit_OutputInfo, "lookUpEdit_OutputInfo");
			this.lookUpEdit_OutputInfo.Name = "lookUpEdit_OutputInfo";
			this.lookUpEdit_OutputInfo.Properties.Appearance.Options.UseTextOptions = true;
			this.lookUpEdit_OutputInfo.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
			this.lookUpEdit_OutputInfo.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton((ButtonPredefines)resources.GetObject("lookUpEdit_OutputInfo.Properties.Buttons")) });
			this.lookUpEdit_OutputInfo.StyleController = this.layoutControl;
			resources.ApplyResources(this.lookUpEdit_Protocol, "lookUpEdit_Protocol");
			this.lookUpEdit_Protocol.Name = "lookUpEdit_Protocol";
			this.lookUpEdit_Protocol.Properties.Appearance.Options.UseTextOptions = true;
			this.lookUpEdit_Protocol.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
			this.lookUpEdit_Protocol.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton((ButtonPredefines)resources.GetObject("lookUpEdit_Protocol.Properties.Buttons")) });
			this.lookUpEdit_Protocol.StyleController = this.layoutControl;
			resources.ApplyResources(this.lookUpEdit_Format, "lookUpEdit_Format");
			this.lookUpEdit_Format.Name = "lookUpEdit_Format";
			this.lookUpEdit_Format.Properties.Appearance.Options.UseTextOptions = true;
			this.lookUpEdit_Format.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
			this.lookUpEdit_Format.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton((ButtonPredefines)resources.GetObject("lookUpEdit_Format.Properties.Buttons")) });
			this.lookUpEdit_Format.StyleController = this.layoutControl;
			resources.ApplyResources(this.lookUpEdit_ConnectionSpeed, "lookUpEdit_ConnectionSpeed");
			this.lookUpEdit_ConnectionSpeed.Name = "lookUpEdit_ConnectionSpeed";
			this.lookUpEdit_ConnectionSpeed.Properties.Appearance.Options.UseTextOptions = true;
			this.lookUpEdit_ConnectionSpeed.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
			this.lookUpEdit_ConnectionSpeed.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton((ButtonPredefines)resources.GetObject("lookUpEdit_ConnectionSpeed.Properties.Buttons")) });
			this.lookUpEdit_ConnectionSpeed.StyleController = this.layoutControl;
			resources.ApplyResources(this.spinEdit_AddressDec, "spinEdit_AddressDec");
			this.spinEdit_AddressDec.Name = "spinEdit_AddressDec";
			this.spinEdit_AddressDec.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton((ButtonPredefines)resources.GetObject("spinEdit_AddressDec.Properties.Buttons")) });
			this.spinEdit_AddressDec.Properties.EditValueChangedFiringMode = EditValueChangedFiringMode.Default;
			this.spinEdit_AddressDec.Properties.IsFloatValue = false;
			this.spinEdit_AddressDec.Properties.Mask.EditMask = resources.GetString("spinEdit_AddressDec.Properties.Mask.EditMask");
			this.spinEdit_AddressDec.Properties.MaxValue = new decimal(new int[] { 254, 0, 0, 0 });
			this.spinEdit_AddressDec.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
			this.spinEdit_AddressDec.StyleController = this.layoutControl;
			this.spinEdit_AddressDec.Validating += new CancelEventHandler(this.spinEdit_AddressDec_Validating);
			this.layoutControlGroup.EnableIndentsWithoutBorders = DefaultBoolean.True;
			this.layoutControlGroup.GroupBordersVisible = false;
			this.layoutControlGroup.Items.AddRange(new BaseLayoutItem[] { this.layoutControlItem_AddressDec, this.layoutControlItem_ConnectionSpeed, this.layoutControlItem__Format, this.layoutControlItem_Protocol, this.layoutControlItem_OutputInfo, this.layoutControlItem_Master, this.layoutControlItem_AddressHex });
			this.layoutControlGroup.Name = "layoutControlGroup";
			this.layoutControlGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.layoutControlGroup.Size = new Size(629, 338);
			this.layoutControlGroup.TextVisible = false;
			this.layoutControlItem_AddressDec.Control = this.spinEdit_AddressDec;
			this.layoutControlItem_AddressDec.ImageOptions.SvgImage = Resources.About;
			this.layoutControlItem_AddressDec.ImageOptions.SvgImageSize = new Size(13, 13);
			this.layoutControlItem_AddressDec.Location = new Point(0, 0);
			this.layoutControlItem_AddressDec.Name = "layoutControlItem_AddressDec";
			this.layoutControlItem_AddressDec.Size = new Size(548, 26);
			resources.ApplyResources(this.layoutControlItem_AddressDec, "layoutControlItem_AddressDec");
			this.layoutControlItem_AddressDec.TextSize = new Size(162, 16);
			this.layoutControlItem_ConnectionSpeed.Control = this.lookUpEdit_ConnectionSpeed;
			this.layoutControlItem_ConnectionSpeed.Location = new Point(0, 26);
			this.layoutControlItem_ConnectionSpeed.Name = "layoutControlItem_ConnectionSpeed";
			this.layoutControlItem_ConnectionSpeed.Size = new Size(629, 26);
			resources.ApplyResources(this.layoutControlItem_ConnectionSpeed, "layoutControlItem_ConnectionSpeed");
			this.layoutControlItem_ConnectionSpeed.TextSize = new Size(162, 16);
			this.layoutControlItem__Format.Control = this.lookUpEdit_Format;
			this.layoutControlItem__Format.Location = new Point(0, 52);
			this.layoutControlItem__Format.Name = "layoutControlItem__Format";
			this.layoutControlItem__Format.Size = new Size(629, 26);
			resources.ApplyResources(this.layoutControlItem__Format, "layoutControlItem__Format");
			this.layoutControlItem__Format.TextSize = new Size(162, 16);
			this.layoutControlItem_Protocol.Control = this.lookUpEdit_Protocol;
			this.layoutControlItem_Protocol.ImageOptions.SvgImage = Resources.About;
			this.layoutControlItem_Protocol.ImageOptions.SvgImageSize = new Size(13, 13);
			this.layoutControlItem_Protocol.Location = new Point(0, 78);
			this.layoutControlItem_Protocol.Name = "layoutControlItem_Protocol";
			this.layoutControlItem_Protocol.Size = new Size(629, 26);
			resources.ApplyResources(this.layoutControlItem_Protocol, "layoutControlItem_Protocol");
			this.layoutControlItem_Protocol.TextSize = new Size(162, 16);
			this.layoutControlItem_OutputInfo.Control = this.lookUpEdit_OutputInfo;
			this.layoutControlItem_OutputInfo.ImageOptions.SvgImage = Resources.About;
			this.layoutControlItem_OutputInfo.ImageOptions.SvgImageSize = new Size(13, 13);
			this.layoutControlItem_OutputInfo.Location = new Point(0, 104);
			this.layoutControlItem_OutputInfo.Name = "layoutControlItem_OutputInfo";
			this.layoutControlItem_OutputInfo.Size = new Size(629, 26);
			resources.ApplyResources(this.layoutControlItem_OutputInfo, "layoutControlItem_OutputInfo");
			this.layoutControlItem_OutputInfo.TextSize = new Size(162, 16);
			this.layoutControlItem_Master.Control = this.lookUpEdit_Master;
			this.layoutControlItem_Master.ImageOptions.SvgImage = Resources.About;
			this.layoutControlItem_Master.ImageOptions.SvgImageSize = new Size(13, 13);
			this.layoutControlItem_Master.Location = new Point(0, 130);
			this.layoutControlItem_Master.Name = "layoutControlItem_Master";
			this.layoutControlItem_Master.Size = new Size(629, 208);
			resources.ApplyResources(this.layoutControlItem_Master, "layoutControlItem_Master");
			this.layoutControlItem_Master.TextSize = new Size(162, 16);
			this.layoutControlItem_AddressHex.Control = this.spinEdit_AddressHex;
			this.layoutControlItem_AddressHex.Location = new Point(548, 0);
			this.layoutControlItem_AddressHex.Name = "layoutControlItem_AddressHex";
			this.layoutControlItem_AddressHex.Size = new Size(81, 26);
			resources.ApplyResources(this.layoutControlItem_AddressHex, "layoutControlItem_AddressHex");
			this.layoutControlItem_AddressHex.TextAlignMode = TextAlignModeItem.CustomSize;
			this.layoutControlItem_AddressHex.TextSize = new Size(22, 16);
			this.layoutControlItem_AddressHex.TextToControlDistance = 5;
			this.layoutControlItem_AddressHex.TrimClientAreaToControl = false;
			this.dxErrorProvider.ContainerControl = this;
			this.toolTipController.AutoPopDelay = 500000;
			base.AutoScaleMode = AutoScaleMode.Inherit;
			base.Controls.Add(this.layoutControl);
			resources.ApplyResources(this, "$this");
			base.Name = "TkamConnectionSettings";
			this.Load += this.TkamConnectionSettings_Load;
			((ISupportInitialize)this.layoutControl).EndInit();
			this.layoutControl.ResumeLayout(false);
			((ISupportInitialize)this.spinEdit_AddressHex.Properties).EndInit();
			((ISupportInitialize)this.lookUpEdit_Master.Properties).EndInit();
			((ISupportInitialize)this.lookUpEdit_OutputInfo.Properties).EndInit();
			((ISupportInitialize)this.lookUpEdit_Protocol.Properties).EndInit();
			((ISupportInitialize)this.lookUpEdit_Format.Properties).EndInit();
			((ISupportInitialize)this.lookUpEdit_ConnectionSpeed.Properties).EndInit();
			((ISupportInitialize)this.spinEdit_AddressDec.Properties).EndInit();
			((ISupportInitialize)this.layoutControlGroup).EndInit();
			((ISupportInitialize)this.layoutControlItem_AddressDec).EndInit();
			((ISupportInitialize)this.layoutControlItem_ConnectionSpeed).EndInit();
			((ISupportInitialize)this.layoutControlItem__Format).EndInit();
			((ISupportInitialize)this.layoutControlItem_Protocol).EndInit();
			((ISupportInitialize)this.layoutControlItem_OutputInfo).EndInit();
			((ISupportInitialize)this.layoutControlItem_Master).EndInit();
			((ISupportInitialize)this.layoutControlItem_AddressHex).EndInit();
			((ISupportInitialize)this.dxErrorProvider).EndInit();
			base.ResumeLayout(false);
		}

		/// <summary>
		/// Validating on each change means the warning updates while typing, not only when focus
		/// leaves the editor.
		/// </summary>
		private void Address_PropertyChanged(object? sender, PropertyChangedEventArgs e)
		{
			this.ValidateChildren();
		}

		/// <summary>
		/// Shared backing value for both address editors; its change notifications drive the
		/// two-way binding and the validation.
		/// </summary>
		private readonly TupleEx<byte> address = new TupleEx<byte>(1);

		private IContainer? components;

		private NoCustomizationLayoutControl layoutControl;

		private LayoutControlGroup layoutControlGroup;

		private SpinEdit spinEdit_AddressDec;

		private LookUpEdit lookUpEdit_ConnectionSpeed;

		private LookUpEdit lookUpEdit_Format;

		private LookUpEdit lookUpEdit_OutputInfo;

		private LookUpEdit lookUpEdit_Protocol;

		private LayoutControlItem layoutControlItem_AddressDec;

		private LayoutControlItem layoutControlItem_ConnectionSpeed;

		private LayoutControlItem layoutControlItem__Format;

		private LayoutControlItem layoutControlItem_Protocol;

		private LayoutControlItem layoutControlItem_OutputInfo;

		private LookUpEdit lookUpEdit_Master;

		private LayoutControlItem layoutControlItem_Master;

		private HexSpinEdit spinEdit_AddressHex;

		private LayoutControlItem layoutControlItem_AddressHex;

		private DXErrorProvider dxErrorProvider;

		private ToolTipController toolTipController;
	}
}
