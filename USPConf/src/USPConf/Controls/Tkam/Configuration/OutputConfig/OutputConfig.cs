/*
 * A DevExpress user control that edits the mode of one TKAM output, either the first or the second
 * as chosen by Direction, and hosts a mode-specific inner editor below the mode dropdown.
 * WriteParams stores the incoming params and sets the dropdown. The dropdown's change handler
 * disposes the previous inner editor, builds a new one through GetOutputEditor, places it in the
 * settings group and applies the stored params to it. ReadParams writes the selected mode into the
 * output's configuration and then lets the inner editor fill in its own fields. Context is passed
 * on to whichever inner editor currently exists.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using Devices.Tkam;
using USPConf.Controls.Tkam.Configuration.OutputConfig.Editors;
using USPConf.Helpers;
using USPConf.Properties;
using USPConf.Sensors;

namespace USPConf.Controls.Tkam.Configuration.OutputConfig
{
	internal class OutputConfig : ResisableXtraUserControl, ITkamParamsHandler, IParentDependentVisibilityControl
	{
		/// <summary>
		/// Holds the last params given to WriteParams, so that an inner editor created later by a
		/// mode change can be filled. Until WriteParams runs, it holds its default value.
		/// </summary>
		private ReadableTkamParams readableTkamParams;
		private TkamSensor context;
		private InnerTkamOutputEditorBase? innerOutputEditor;
		private PumpState direction;
		private ValveState signalKind;

		private IContainer components = null;
		private NoCustomizationLayoutControl layoutControl;
		private LayoutControlGroup Root;
		private LookUpEdit lookUpEdit_Mode;
		private LayoutControlItem layoutControlItem_Mode;
		private LayoutControlGroup layoutControlGroup_Settings;

		public TkamSensor Context
		{
			get => context;
			set
			{
				// The InnerEditor setter also copies context into each new editor, so Context can
				// be set before or after an editor exists.
				context = value;
				if (InnerEditor is not null)
					InnerEditor.Source = context;
			}
		}
		public override Size MinSize => Root.MinSize;
		public override Size MaxSize => new Size(Root.MaxSize.Width, 0);
		[DefaultValue(PumpState.First)]
		public PumpState Direction
		{
			get => direction;
			set
			{
				// Returning early on an unchanged value avoids rebinding the dropdown items when
				// nothing changed.
				if (direction == value)
					return;
				direction = value;
				// GetModeItems is enumerated twice: once for the rows and once for their count,
				// which is 11.
				SettingsFormHelper.BindLookUpDataWithRows(lookUpEdit_Mode, GetModeItems().ToList(), GetModeItems().ToList().Count);
			}
		}
		[DefaultValue(ValveState.Frequency)]
		public ValveState SignalKind
		{
			get => signalKind;
			set
			{
				if (signalKind == value)
					return;
				signalKind = value;
				SettingsFormHelper.BindLookUpDataWithRows(lookUpEdit_Mode, GetModeItems().ToList(), GetModeItems().ToList().Count);
			}
		}
		protected InnerTkamOutputEditorBase? InnerEditor
		{
			get => innerOutputEditor;
			set
			{
				innerOutputEditor = value;
				if (innerOutputEditor is not null)
					innerOutputEditor.Source = context;
			}
		}

		public OutputConfig()
		{
			InitializeComponent();
			SettingsFormHelper.BindLookUpDataWithRows(lookUpEdit_Mode, GetModeItems().ToList(), GetModeItems().ToList().Count);
		}

		/// <summary>
		/// The iterator is lazy, so SignalKind is read on each enumeration. The Angle label
		/// therefore switches between its frequency and analog texts whenever the items are
		/// rebound.
		/// </summary>
		private IEnumerable<object> GetModeItems()
		{
			yield return new DisplayValuePair<string, TkamOutputMode>(Resources.TkamSettingsOutputModeNotUse, TkamOutputMode.NotUse);
			yield return new DisplayValuePair<string, TkamOutputMode>(Resources.TkamSettingsOutputModeOutOfRange, TkamOutputMode.OutOfRange);
			yield return new DisplayValuePair<string, TkamOutputMode>(Resources.TkamSettingsOutputModeHysteresis1, TkamOutputMode.Hysteresis1);
			yield return new DisplayValuePair<string, TkamOutputMode>(Resources.TkamSettingsOutputModeHysteresis2, TkamOutputMode.Hysteresis2);
			yield return new DisplayValuePair<string, TkamOutputMode>(SignalKind == ValveState.Frequency ? Resources.TkamSettingsOutputModeAngleFrequency : Resources.TkamSettingsOutputModeAngleAnalog, TkamOutputMode.Angle);
			yield return new DisplayValuePair<string, TkamOutputMode>(Resources.TkamSettingsOutputModeBlade, TkamOutputMode.Blade);
			yield return new DisplayValuePair<string, TkamOutputMode>(Resources.TkamSettingsOutputModeDipper, TkamOutputMode.Dipper);
			yield return new DisplayValuePair<string, TkamOutputMode>(Resources.TkamSettingsOutputModeVibration, TkamOutputMode.Vibration);
			yield return new DisplayValuePair<string, TkamOutputMode>(Resources.TkamSettingsOutputModeTemperature, TkamOutputMode.Temperature);
			yield return new DisplayValuePair<string, TkamOutputMode>(Resources.TkamSettingsOutputModeRoll, TkamOutputMode.Roll);
			yield return new DisplayValuePair<string, TkamOutputMode>(Resources.TkamSettingsOutputModePitch, TkamOutputMode.Pitch);
		}

		private void LookUpEdit_Mode_EditValueChanged(object sender, EventArgs e)
		{
			LookUpEditOnEditValueChanged();
		}

		private void LookUpEditOnEditValueChanged()
		{
			// EditValue must hold a TkamOutputMode here, because the unboxing cast throws on any
			// other value.
			var currentMode = (TkamOutputMode)lookUpEdit_Mode.EditValue;
			try
			{
				// EndUpdate sits in the finally block, so layout updates resume even if building
				// or applying the editor throws.
				layoutControl.BeginUpdate();

				if (InnerEditor is not null)
				{
					// The old editor is disposed and cleared before the settings group is emptied,
					// so only one inner editor is ever hosted.
					InnerEditor.Dispose();
					InnerEditor = null;
				}

				layoutControlGroup_Settings.Clear(false);

				InnerEditor = GetOutputEditor(currentMode);

				if (InnerEditor is not null)
				{
					var layoutControlItem = new LayoutControlItem(layoutControl, InnerEditor)
					{
						TextVisible = false,
						Padding = DevExpress.XtraLayout.Utils.Padding.Empty
					};

					layoutControlGroup_Settings.Add(layoutControlItem);
					// Applying the stored params makes the new editor show the values last read
					// from the device, not blank fields.
					InnerEditor.ApplyParams(readableTkamParams);
				}
			}
			finally
			{
				layoutControl.EndUpdate();
				// Called after EndUpdate so the parent re-reads MinSize from the rebuilt Root.
				OnXtraSizeChanged();
			}
		}

		/// <summary>
		/// Maps each mode to its editor and value range. For example, Temperature gives a range
		/// editor from -100 to 100 in temperature units. NotUse gives no editor, and so does Angle
		/// when SignalKind is Frequency. Any unlisted mode throws.
		/// </summary>
		private InnerTkamOutputEditorBase? GetOutputEditor(TkamOutputMode type)
		{
			switch (type)
			{
				case TkamOutputMode.NotUse:
					return null;

				case TkamOutputMode.OutOfRange:
				case TkamOutputMode.Hysteresis1:
				case TkamOutputMode.Hysteresis2:
					return new RangeTkamOutputEditor(Direction, SignalKind, Resources.ValueUnitsAngleDegree, 0, 180);

				case TkamOutputMode.Angle:
					if (SignalKind == ValveState.Frequency)
						return null;

					return new AnalogTkamOutputEditor(Direction);

				case TkamOutputMode.Blade:
					return new ThresholdTkamOutputEditor(Direction, SignalKind, Resources.ValueUnitsAngleDegree, 0, 180, true);

				case TkamOutputMode.Dipper:
					return new DipperTkamOutputEditor(Direction, SignalKind, Resources.ValueUnitsAngleDegree, 0, 180);

				case TkamOutputMode.Vibration:
					return new ThresholdTkamOutputEditor(Direction, SignalKind, Resources.ValueUnitsPercents, 0, 999, true);

				case TkamOutputMode.Temperature:
					return new RangeTkamOutputEditor(Direction, SignalKind, Resources.ValueUnitsTemperatureDegree, -100, 100);
				
				case TkamOutputMode.Roll:
				case TkamOutputMode.Pitch:
					return new ThresholdTkamOutputEditor(Direction, SignalKind, Resources.ValueUnitsAngleDegree, 0, 90, false);

				default:
					throw new ArgumentOutOfRangeException();
			}
		}

		/// <summary>
		/// Creates Configuration if it is null, writes the selected mode to Output1 or Output2
		/// according to Direction, and then lets the inner editor add its own settings.
		/// </summary>
		public void ReadParams(ref WritableTkamParams writableTkamParams)
		{
			switch (Direction)
			{
				case PumpState.First:
					writableTkamParams.Configuration ??= new TkamConfiguration();
					writableTkamParams.Configuration.Output1Configuration.Mode = (TkamOutputMode)lookUpEdit_Mode.EditValue;
					break;

				case PumpState.Second:
					writableTkamParams.Configuration ??= new TkamConfiguration();
					writableTkamParams.Configuration.Output2Configuration.Mode = (TkamOutputMode)lookUpEdit_Mode.EditValue;
					break;

				default:
					throw new ArgumentOutOfRangeException();
			}

			InnerEditor?.FillParams(ref writableTkamParams);
		}

		/// <summary>
		/// The params are stored before EditValue is set, because that assignment can fire the
		/// change handler, which applies readableTkamParams to the new editor.
		/// </summary>
		public void WriteParams(ReadableTkamParams readableTkamParams)
		{
			this.readableTkamParams = readableTkamParams;

			switch (Direction)
			{
				case PumpState.First:
					// If the params have no Configuration, the mode falls back to NotUse.
					lookUpEdit_Mode.EditValue = readableTkamParams.Configuration?.Output1Configuration.Mode ?? TkamOutputMode.NotUse;
					break;

				case PumpState.Second:
					lookUpEdit_Mode.EditValue = readableTkamParams.Configuration?.Output2Configuration.Mode ?? TkamOutputMode.NotUse;
					break;

				default:
					throw new ArgumentOutOfRangeException();
			}
		
			// When the mode did not change, the handler does not rebuild the editor, so this line
			// refreshes the existing one. After a rebuild, the editor receives the params a second
			// time.
			InnerEditor?.ApplyParams(readableTkamParams);
		}

		public void Reset()
		{
			// Setting NotUse runs the change handler when the value differs, which removes the
			// inner editor.
			lookUpEdit_Mode.EditValue = TkamOutputMode.NotUse;
		}

		public void OnParentVisibleChanged(bool visible)
		{
			// Hiding is ignored. Only becoming visible is forwarded to the editor and triggers a
			// size recalculation.
			if (!visible)
				return;

			InnerEditor?.OnParentVisibleChanged(visible);
			OnXtraSizeChanged();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				components?.Dispose();

			base.Dispose(disposing);
		}

		/// <summary>
		/// The mode row takes the top 26 pixels of the 245-pixel root, and the settings group fills
		/// the remaining 219. The group starts empty until the change handler adds an editor.
		/// </summary>
		private void InitializeComponent()
		{
			var resources = new ComponentResourceManager(typeof(OutputConfig));
			layoutControl = new NoCustomizationLayoutControl();
			lookUpEdit_Mode = new LookUpEdit();
			Root = new LayoutControlGroup();
			layoutControlItem_Mode = new LayoutControlItem();
			layoutControlGroup_Settings = new LayoutControlGroup();
			((ISupportInitialize)layoutControl).BeginInit();
			layoutControl.SuspendLayout();
			((ISupportInitialize)lookUpEdit_Mode.Properties).BeginInit();
			((ISupportInitialize)Root).BeginInit();
			((ISupportInitialize)layoutControlItem_Mode).BeginInit();
			((ISupportInitialize)layoutControlGroup_Settings).BeginInit();
			SuspendLayout();
			// 
			// layoutControl
			// 
			layoutControl.Controls.Add(lookUpEdit_Mode);
			resources.ApplyResources(layoutControl, "layoutControl");
			layoutControl.Name = "layoutControl";
			layoutControl.Root = Root;
			// 
			// lookUpEdit_Mode
			// 
			resources.ApplyResources(lookUpEdit_Mode, "lookUpEdit_Mode");
			lookUpEdit_Mode.Name = "lookUpEdit_Mode";
			lookUpEdit_Mode.Properties.Appearance.Options.UseTextOptions = true;
			lookUpEdit_Mode.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			lookUpEdit_Mode.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton((ButtonPredefines)resources.GetObject("lookUpEdit_Mode.Properties.Buttons")) });
			lookUpEdit_Mode.StyleController = layoutControl;
			lookUpEdit_Mode.EditValueChanged += LookUpEdit_Mode_EditValueChanged;
			// 
			// Root
			// 
			Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
			Root.GroupBordersVisible = false;
			Root.Items.AddRange(new BaseLayoutItem[] { layoutControlItem_Mode, layoutControlGroup_Settings });
			Root.Name = "Root";
			Root.Padding = new Padding(0, 0, 0, 0);
			Root.Size = new Size(452, 245);
			Root.TextVisible = false;
			// 
			// layoutControlItem_Mode
			// 
			layoutControlItem_Mode.Control = lookUpEdit_Mode;
			layoutControlItem_Mode.Location = new Point(0, 0);
			layoutControlItem_Mode.Name = "layoutControlItem_Mode";
			layoutControlItem_Mode.Size = new Size(452, 26);
			resources.ApplyResources(layoutControlItem_Mode, "layoutControlItem_Mode");
			layoutControlItem_Mode.TextSize = new Size(86, 16);
			// 
			// layoutControlGroup_Settings
			// 
			layoutControlGroup_Settings.GroupBordersVisible = false;
			layoutControlGroup_Settings.Location = new Point(0, 26);
			layoutControlGroup_Settings.Name = "layoutControlGroup_Settings";
			layoutControlGroup_Settings.Padding = new Padding(0, 0, 0, 0);
			layoutControlGroup_Settings.Size = new Size(452, 219);
			layoutControlGroup_Settings.Spacing = new Padding(0, 0, 0, 0);
			resources.ApplyResources(layoutControlGroup_Settings, "layoutControlGroup_Settings");
			layoutControlGroup_Settings.TextVisible = false;
			// 
			// OutputConfig
			// 
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			Controls.Add(layoutControl);
			Name = "OutputConfig";
			resources.ApplyResources(this, "$this");
			((ISupportInitialize)layoutControl).EndInit();
			layoutControl.ResumeLayout(false);
			((ISupportInitialize)lookUpEdit_Mode.Properties).EndInit();
			((ISupportInitialize)Root).EndInit();
			((ISupportInitialize)layoutControlItem_Mode).EndInit();
			((ISupportInitialize)layoutControlGroup_Settings).EndInit();
			ResumeLayout(false);
		}
	}
}
