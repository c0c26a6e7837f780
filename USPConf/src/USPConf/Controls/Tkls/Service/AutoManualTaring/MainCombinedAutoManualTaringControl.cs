/*
 * A DevExpress WinForms panel that sits above the inherited taring table and edits the taring
 * settings: auto step, step size, stability period, threshold, taring parameter and direction.
 * Each setting property keeps a backing field and mirrors it into its editor, and editor change
 * handlers write user input back through the same properties. Direction and parameter changes pass
 * through cancellable Changing events before the field, editor and Changed event are updated; two
 * flags keep the control's own editor writes from asking listeners again. On Load the lookup lists
 * are bound and stored settings applied. The first time the parent is shown, saved table state
 * keyed by device names can be restored, and on hide and on dispose settings and table are saved.
 */
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;
using Devices.Tkls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using USPConf.Helpers;
using USPConf.Properties;
using USPConf.Serialization;
using USPConf.Serialization.Taring;

namespace USPConf.Controls.Tkls.Service.AutoManualTaring
{
    /// <summary>
    /// The class implements IAutoManualTaringSettingsBase itself, so the store receives the control
    /// and reads its live property values. Device, Devices, TaringItems, LoadTaringItems and the
    /// layout groups are inherited, because the class is not declared partial.
    /// </summary>
    internal class MainCombinedAutoManualTaringControl : CombinedAutoManualTaringControl, IAutoManualTaringEvents, IAutoManualTaringSettingsBase
    {
        /// <summary>
        /// The backing fields below hold the values the public properties return, and the editors
        /// show copies of them.
        /// </summary>
        private bool autoStep;
        private decimal stepSize;
        private AutoManualTaringDirection taringDirection;
        private AutoManualTaringParameter taringParameter;
        /// <summary>
        /// This flag is true only inside SetTaringDirectionValue. While it is set, the direction
        /// editor's Changing handler returns without consulting listeners.
        /// </summary>
        private bool updatingTaringDirectionAutomatically;
        /// <summary>
        /// This flag is true only inside SetTaringParameterValue and has the same role for the
        /// parameter editor.
        /// </summary>
        private bool updatingTaringParameterAutomatically;
        /// <summary>
        /// This flag is cleared on the first visible notification, so the restore prompt appears at
        /// most once per instance.
        /// </summary>
        private bool firstLoad = true;
        /// <summary>
        /// This holds the visibility from the previous notification, so a save happens on the
        /// visible-to-hidden edge only.
        /// </summary>
        private bool wasVisible;
        private int stabilityPeriod;
        private int threshold;

        private IContainer components = null;
        private LayoutControlGroup layoutControlGroup_TaringSettings;
        private EmptySpaceItem emptySpaceItem_NearSettings;
        private LayoutControlGroup layoutControlGroup_TaringSettings1;
        private LookUpEdit lookUpEdit_TaringDirection;
        private LookUpEdit lookUpEdit_TaringParameter;
        private LayoutControlGroup layoutControlGroup_TaringSettings2;
        private LayoutControlItem layoutControlItem_TaringParameter;
        private LayoutControlItem layoutControlItem_TaringDirection;
        private LookUpEdit lookUpEdit_AutoStep;
        private LayoutControlItem layoutControlItem_AutoStep;
        private LayoutControlItem layoutControlItem_StepSize;
        private BoundedSpinEdit spinEdit_StepSize;
        private SpinEdit spinEdit_Threshold;
        private SpinEdit spinEdit_StabilityTime;
        private LayoutControlItem layoutControlItem_StabilityTime;
        private LayoutControlItem layoutControlItem_Threshold;
        private LayoutControlGroup layoutControlGroup_TaringSettings3;

        /// <summary>
        /// Only the designer should use this constructor. It has no device, never sets Settings,
        /// and skips the spin-edit setup and defaults.
        /// </summary>
        [Obsolete("Для дизайнера форм. Не использовать.")]
        protected MainCombinedAutoManualTaringControl() : base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// InitializeComponent must run before any property assignment, because every setter writes
        /// into an editor created there.
        /// </summary>
        public MainCombinedAutoManualTaringControl(ITklsDevice device) : base(AutoManualTaringSettings.Instance, device)
        {
            InitializeComponent();

            // The control serves as its own settings object; SaveSettings passes this to the
            // store.
            Settings = this;
            SettingsFormHelper.HookSpinEditEvents(spinEdit_StepSize);
            SettingsFormHelper.HookSpinEditEvents(spinEdit_StabilityTime);
            SettingsFormHelper.HookSpinEditEvents(spinEdit_Threshold);
            SettingsFormHelper.ApplyMaskFormat(spinEdit_StepSize, Resources.ValueUnitsLiters);
            SettingsFormHelper.ApplyMaskFormat(spinEdit_StabilityTime, Resources.ValueUnitsSeconds);
            SettingsFormHelper.ApplyMaskFormat(spinEdit_Threshold, Resources.ValueUnitsUnnamedUnits);
            SettingsFormHelper.HideSpinButton(spinEdit_StepSize);
            SettingsFormHelper.HideSpinButton(spinEdit_StabilityTime);
            SettingsFormHelper.HideSpinButton(spinEdit_Threshold);
            SettingsFormHelper.SetSpinToMaxValue(spinEdit_StepSize);
            SettingsFormHelper.SetSpinToMaxValue(spinEdit_StabilityTime);
            SettingsFormHelper.SetSpinToMaxValue(spinEdit_Threshold);

            // These are startup defaults. On Load they are overwritten by LoadSettingsToControl
            // for every value except AutoStep.
            AutoStep = false;
            // Each assignment writes its editor, and the editor's change handler calls the setter
            // again with the same value.
            StepSize = 10;
            StabilityPeriod = 5;
            Threshold = 1;
        }





        /// <summary>
        /// Height 0 leaves the vertical size unconstrained. Width follows the layout root's
        /// minimum.
        /// </summary>
        public override Size MinSize => new Size(layoutControl.Root.MinSize.Width, 0);









        /// <summary>
        /// AutoStep raises no event, unlike the numeric settings. The lookup holds the bool values
        /// false and true that are bound on Load.
        /// </summary>
        public bool AutoStep
        {
            get => autoStep;
            set
            {
                autoStep = value;

                lookUpEdit_AutoStep.EditValue = autoStep;
            }
        }
        /// <summary>
        /// The step editor allows at most 999.
        /// </summary>
        public decimal StepSize
        {
            get => stepSize;
            set
            {
                stepSize = value;

                spinEdit_StepSize.Value = stepSize;
            }
        }
        /// <summary>
        /// This raises StabilityPeriodChanged on every assignment, even when the value does not change.
        /// The editor limits the input to 3–600.
        /// </summary>
        public int StabilityPeriod
        {
            get => stabilityPeriod;
            set
            {
                stabilityPeriod = value;

                spinEdit_StabilityTime.Value = stabilityPeriod;

                OnStabilityChanged();
            }
        }
        /// <summary>
        /// This raises ThresholdChanged on every assignment. The editor limits the input to at
        /// most 50.
        /// </summary>
        public int Threshold
        {
            get => threshold;
            set
            {
                threshold = value;

                spinEdit_Threshold.Value = threshold;

                OnThresholdChanged();
            }
        }
        /// <summary>
        /// The equality check comes first so that re-setting the current direction raises no
        /// Changing event and cannot be vetoed. Listeners may cancel through
        /// TaringDirectionChanging, and then the field and editor stay unchanged.
        /// </summary>
        public AutoManualTaringDirection TaringDirection
        {
            get => taringDirection;
            set
            {
                if (taringDirection == value)
                {
                    return;
                }

                // A fresh CancelEventArgs is created for each attempt. Any handler can set Cancel,
                // and the last value left there decides.
                var args = new CancelEventArgs();

                OnTaringDirectionChanging(args);

                if (args.Cancel)
                {
                    return;
                }

                // Listeners have already agreed, so the value goes through the path that writes
                // the editor with the suppression flag set and then raises TaringDirectionChanged.
                SetTaringDirectionValue(value);
            }
        }
        /// <summary>
        /// This works like TaringDirection: no event fires for an unchanged value, and
        /// TaringParameterChanging may cancel the change.
        /// </summary>
        public AutoManualTaringParameter TaringParameter
        {
            get => taringParameter;
            set
            {
                if (taringParameter == value)
                {
                    return;
                }

                var args = new CancelEventArgs();

                OnTaringParameterChanging(args);

                if (args.Cancel)
                {
                    return;
                }

                SetTaringParameterValue(value);
            }
        }


        /// <summary>
        /// The Changing events carry CancelEventArgs, and setting Cancel to true stops the change.
        /// The Changed events fire with EventArgs.Empty after the field and the editor have been
        /// updated.
        /// </summary>
        public event EventHandler<CancelEventArgs> TaringDirectionChanging;
        public event EventHandler<CancelEventArgs> TaringParameterChanging;
        public event EventHandler TaringDirectionChanged;
        public event EventHandler TaringParameterChanged;
        public event EventHandler StabilityPeriodChanged;
        public event EventHandler ThresholdChanged;



        /// <summary>
        /// Analog devices are offered only Adc. The FrequencyVoltage item appears only for
        /// non-analog devices.
        /// </summary>
        private static IEnumerable<object> GetAutoManualTaringParameterItems(bool isAnalog)
        {
            // Adc is always yielded first. The sequence is lazy, so the Load handler copies it
            // into a List before binding.
            yield return new ValueDisplayPair<AutoManualTaringParameter, string>(AutoManualTaringParameter.Adc, Resources.TklsTaringTaringParameterAdc);

            if (!isAnalog)
            {
                yield return new ValueDisplayPair<AutoManualTaringParameter, string>(AutoManualTaringParameter.FrequencyVoltage, Resources.TklsTaringTaringParameterFrequency);
            }
        }








        #region Корректировка UI


        /// <summary>
        /// The lookup lists are bound before the settings are loaded, so that the restored values
        /// match existing items.
        /// </summary>
        private void ToParamForm_Load(object sender, EventArgs e)
        {
            // The Load handler passes Device.PeripheralsInfo.IsAnalog, read at Load time, to
            // decide whether FrequencyVoltage is offered.
            SettingsFormHelper.BindLookUpData(lookUpEdit_AutoStep, new List<object>(GetLookUpEdit_AutoStep_items()));
            SettingsFormHelper.BindLookUpData(lookUpEdit_TaringDirection, GetAutoManualTaringDirectionItemsList());
            SettingsFormHelper.BindLookUpData(lookUpEdit_TaringParameter, new List<object>(GetAutoManualTaringParameterItems(Device.PeripheralsInfo.IsAnalog)));

            // Direction and parameter are assigned through their properties. Listeners can
            // therefore veto stored values, and a stored value equal to the current one raises
            // nothing.
            LoadSettingsToControl();
        }
        /// <summary>
        /// The generic order here is display first and value second, the reverse of the
        /// ValueDisplayPair lists. The items map Off to false and On to true.
        /// </summary>
        private IEnumerable<object> GetLookUpEdit_AutoStep_items()
        {
            yield return new DisplayValuePair<string, bool>(Resources.TklsSettingsOff, false);
            yield return new DisplayValuePair<string, bool>(Resources.TklsSettingsOn, true);
        }
        private static List<object> GetAutoManualTaringDirectionItemsList()
        {
            // The capacity of 2 matches the fixed items. List order, Fill then Drain, is the order
            // shown in the dropdown.
            var taringDirections = new List<object>(2)
            {
                new ValueDisplayPair<AutoManualTaringDirection, string>(AutoManualTaringDirection.Fill, Resources.TklsTaringTaringDirectionFill),
                new ValueDisplayPair<AutoManualTaringDirection, string>(AutoManualTaringDirection.Drain, Resources.TklsTaringTaringDirectionDrain)
            };
            return taringDirections;
        }
        private void lookUpEdit_AutoStep_EditValueChanged(object sender, EventArgs e)
        {
            // EditValue is unboxed directly, so the editor must hold one of the bound bool values.
            // A null value would make the cast throw.
            AutoStep = (bool)lookUpEdit_AutoStep.EditValue;
        }
        private void spinEdit_StepSize_EditValueChanged(object sender, EventArgs e)
        {
            // The value comes from the step editor, whose maximum of 999 is set in
            // InitializeComponent.
            StepSize = spinEdit_StepSize.Value;
        }
        private void spinEdit_StabilityTime_EditValueChanged(object sender, EventArgs e)
        {
            // The editor is configured for whole numbers only, so the int cast drops no fraction
            // that a user could enter.
            StabilityPeriod = (int)spinEdit_StabilityTime.Value;
        }
        private void spinEdit_Threshold_EditValueChanged(object sender, EventArgs e)
        {
            // The threshold editor has IsFloatValue false and the mask ##0, so the int cast sees
            // whole numbers from 0 to 50.
            Threshold = (int)spinEdit_Threshold.Value;
        }
        /// <summary>
        /// This only runs for user edits. Programmatic writes are filtered by the flag, and a
        /// cancel here rejects the new editor value before EditValueChanged fires.
        /// </summary>
        private void lookUpEdit_TaringDirection_EditValueChanging(object sender, ChangingEventArgs e)
        {
            // Returning leaves e.Cancel false, so the control's own write always goes through.
            if (updatingTaringDirectionAutomatically)
            {
                return;
            }

            var args = new CancelEventArgs();

            OnTaringDirectionChanging(args);

            // If a listener cancels, the editor keeps its old value and EditValueChanged does not
            // fire, so the field and the editor stay equal.
            e.Cancel = args.Cancel;
        }
        private void lookUpEdit_TaringParameter_EditValueChanged(object sender, EventArgs e)
        {
            // The parameter path mirrors the direction path: its Changing handler has already run,
            // so the value is applied without asking listeners again.
            SetTaringParameterValue((AutoManualTaringParameter)lookUpEdit_TaringParameter.EditValue);
        }
        private void lookUpEdit_TaringParameter_EditValueChanging(object sender, ChangingEventArgs e)
        {
            if (updatingTaringParameterAutomatically)
            {
                return;
            }

            var args = new CancelEventArgs();

            OnTaringParameterChanging(args);

            e.Cancel = args.Cancel;
        }

        /// <summary>
        /// This calls SetTaringDirectionValue directly rather than the property, because the
        /// Changing handler has already given listeners their chance to cancel.
        /// </summary>
        private void lookUpEdit_TaringDirection_EditValueChanged(object sender, EventArgs e)
        {
            SetTaringDirectionValue((AutoManualTaringDirection)lookUpEdit_TaringDirection.EditValue);
        }

        /// <summary>
        /// Each raiser is protected virtual so that derived controls can intercept it. The
        /// null-conditional invoke does nothing when nobody is subscribed.
        /// </summary>
        protected virtual void OnTaringDirectionChanging(CancelEventArgs e)
        {
            TaringDirectionChanging?.Invoke(this, e);
        }
        protected virtual void OnTaringParameterChanging(CancelEventArgs e)
        {
            TaringParameterChanging?.Invoke(this, e);
        }
        /// <summary>
        /// OnDirectionApplied raises TaringDirectionChanged. The method name differs from the event
        /// name.
        /// </summary>
        protected virtual void OnDirectionApplied()
        {
            TaringDirectionChanged?.Invoke(this, EventArgs.Empty);
        }
        protected virtual void OnParameterApplied()
        {
            TaringParameterChanged?.Invoke(this, EventArgs.Empty);
        }
        protected virtual void OnStabilityChanged()
        {
            StabilityPeriodChanged?.Invoke(this, EventArgs.Empty);
        }
        protected virtual void OnThresholdChanged()
        {
            ThresholdChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// This raises no Changing event, so callers must already have asked listeners or must mean
        /// to bypass them. The flag makes lookUpEdit_TaringDirection_EditValueChanging skip writing
        /// to the editor. Without it, this assignment would ask listeners a second time and could
        /// be cancelled halfway.
        /// </summary>
        private void SetTaringDirectionValue(AutoManualTaringDirection value)
        {
            // The flag must be set before the editor is written, because that write triggers the
            // editor's Changing handler synchronously.
            updatingTaringDirectionAutomatically = true;

            try
            {
                // The field is updated before the editor, so handlers triggered by the editor
                // write, and the TaringDirectionChanged handlers, read the new value from the
                // property.
                taringDirection = value;
                lookUpEdit_TaringDirection.EditValue = value;
                OnDirectionApplied();
            }
            finally
            {
                // The flag is reset in finally so that an exception in a TaringDirectionChanged handler
                // does not leave the editor permanently ignoring user changes.
                updatingTaringDirectionAutomatically = false;
            }
        }
        /// <summary>
        /// This mirrors SetTaringDirectionValue. Writes made here bypass the Changing event through
        /// the flag, and the flag is cleared even if a handler throws.
        /// </summary>
        private void SetTaringParameterValue(AutoManualTaringParameter value)
        {
            updatingTaringParameterAutomatically = true;

            try
            {
                taringParameter = value;
                lookUpEdit_TaringParameter.EditValue = value;
                OnParameterApplied();
            }
            finally
            {
                updatingTaringParameterAutomatically = false;
            }
        }

        #endregion



        /// <summary>
        /// The parameter is forced to Adc before a table is loaded, without asking listeners.
        /// </summary>
        protected override Task LoadTaringTableAsync()
        {
            // The parameter is set through SetTaringParameterValue, so TaringParameterChanged
            // still fires while TaringParameterChanging does not. The base load runs only after
            // the parameter is Adc.
            SetTaringParameterValue(AutoManualTaringParameter.Adc);
            return base.LoadTaringTableAsync();
        }


        /// <summary>
        /// The restore prompt is shown only on the first time the parent becomes visible. State is
        /// saved only on a visible-to-hidden transition, so repeated hidden notifications do not
        /// save again.
        /// </summary>
        public override void OnParentVisibleChanged(bool visible)
        {
            // The base class sees the notification before the restore and save logic here.
            base.OnParentVisibleChanged(visible);

            if (firstLoad && visible)
            {
                // The flag is cleared before the prompt opens, so a visibility notification
                // arriving while the prompt is open does not show a second one. For the sequence
                // shown, hidden, hidden, shown: the first call prompts, the second saves, the
                // third does nothing, and the fourth neither prompts nor saves.
                firstLoad = false;
                OnDevicesLoaded();
            }

            if (wasVisible && !visible)
            {
                SaveState();
            }

            // This must be updated last, because the save check above compares against the
            // previous visibility.
            wasVisible = visible;
        }


        /// <summary>
        /// Any failure while loading saved state is swallowed and treated like having nothing
        /// saved, so a corrupt or missing file never blocks the panel. A state without a table
        /// produces no prompt.
        /// </summary>
        protected override void OnDevicesLoaded()
        {
            // The state stays null when loading throws, which leads to the early return below.
            TaringTableState state = null;

            try
            {
                // Saved state is keyed by the list of device names, the same key SaveTaringTable
                // writes with.
                state = AppServices.TaringStates.Load(Devices.Select(device => device.Name).ToList());
            }
            catch (Exception)
            {
            }

            // Both a missing state and a state with a null table end here without a prompt.
            if (state?.TaringTable == null)
            {
                return;
            }

            // The format arguments fill the placeholders in order: device names, parameter text,
            // direction text and row count. Devices named A and B give "A, B" as the first
            // argument.
            var question = string.Format(
                Resources.TklsTaringRestoreStateQuestion,
                string.Join(", ", Devices.Select(device => device.Name)),
                AutoManualTaringParameterToDescription(state.TaringParameter),
                AutoManualTaringDirectionToDescription(state.TaringDirection),
                state.TaringTable.Count);

            // The default button is Yes. Any other result leaves the current settings and table
            // untouched.
            var result = FlyoutMessageBox.Show(this, question, Resources.TklsTaringRestoreStateCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);

            if (result == DialogResult.Yes)
            {
                RestoreState(state);
            }
        }

        /// <summary>
        /// Parameter and direction are applied without the Changing events, because the user
        /// already accepted them in the prompt.
        /// </summary>
        private void RestoreState(TaringTableState state)
        {
            // Parameter is applied before direction. Each call raises only its Changed event.
            SetTaringParameterValue(state.TaringParameter);
            SetTaringDirectionValue(state.TaringDirection);
            // The table is cleared first so that the restored items replace the current rows
            // instead of being appended to them.
            TaringItems.Clear();
            LoadTaringItems(state.ToTaringItems());
        }

        /// <summary>
        /// Settings are written before the table. Both are saved with the current device names.
        /// </summary>
        private void SaveState()
        {
            // SaveSettings passes the control itself to the store, which captures the property
            // values at this moment.
            SaveSettings();
            SaveTaringTable();
        }

        private void SaveTaringTable()
        {
            // Each row is wrapped in a new SerializableTaringItem. ToList builds the list here, so
            // later edits to TaringItems do not change what is saved.
            var items = TaringItems.Select(item => new SerializableTaringItem(item)).ToList();

            // The current parameter and direction are stored with the rows. RestoreState applies
            // these same values later.
            AppServices.TaringStates.Save(Devices.Select(device => device.Name).ToList(), new TaringTableState(TaringParameter, TaringDirection, items));
        }

        /// <summary>
        /// Загружает сохранённые настройки автоматической тарировки в элемент управления.
        /// </summary>
        private void LoadSettingsToControl()
        {
            // AutoStep is not read from the store, so it keeps whatever value it already had.
            SerializableAutoManualTaringSettings settings = AppServices.TaringTableStore.Load();

            // The numeric values are applied first, and each assignment raises its Changed event.
            // Direction and parameter follow through their cancellable properties.
            StepSize = settings.StepSize;
            StabilityPeriod = settings.StabilityPeriod;
            Threshold = settings.Threshold;
            TaringDirection = settings.TaringDirection;
            TaringParameter = settings.TaringParameter;
        }

        /// <summary>
        /// Сохраняет настройки автоматической тарировки.
        /// </summary>
        private void SaveSettings()
        {
            // This works because the class implements IAutoManualTaringSettingsBase, so the store
            // reads the current property values from the control.
            AppServices.TaringTableStore.Save(this);
        }

        /// <summary>
        /// State is saved only on the disposing path, before components are
        /// released.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Saving here also covers closing without a hide notification. A hide followed by
                // dispose saves twice.
                SaveState();

                if (components != null)
                {
                    components.Dispose();
                }
            }

            // The base disposal runs for both the disposing and the finalizer path.
            base.Dispose(disposing);
        }

        /// <summary>
        /// FrequencyVoltage is described as voltage on analog devices and as frequency otherwise.
        /// Unknown values give null.
        /// </summary>
        private string AutoManualTaringParameterToDescription(AutoManualTaringParameter value)
        {
            // FrequencyVoltage is the only value whose text depends on the device; its text is
            // read from Device.PeripheralsInfo.IsAnalog when the prompt is built.
            return value switch
            {
                AutoManualTaringParameter.Adc => Resources.TklsTaringTaringParameterAdc,
                AutoManualTaringParameter.FrequencyVoltage => Device.PeripheralsInfo.IsAnalog ? Resources.TklsTaringTaringParameterVoltage : Resources.TklsTaringTaringParameterFrequency,
                _ => null
            };
        }
        /// <summary>
        /// Unknown directions give null.
        /// </summary>
        private string AutoManualTaringDirectionToDescription(AutoManualTaringDirection value)
        {
            // The texts match those of the direction lookup items, so the prompt uses the same
            // words as the editor.
            return value switch
            {
                AutoManualTaringDirection.Fill => Resources.TklsTaringTaringDirectionFill,
                AutoManualTaringDirection.Drain => Resources.TklsTaringTaringDirectionDrain,
                _ => null
            };
        }

        /// <summary>
        /// The designer lays out three settings columns side by side, at x offsets 0, 161 and 373,
        /// above the table group, which starts at y 93. It sets the editor limits: step at most
        /// 999, stability whole numbers from 3 to 600, threshold whole numbers up to 50. Only the
        /// direction and parameter editors get both Changing and Changed handlers. Load is wired to
        /// ToParamForm_Load.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MainCombinedAutoManualTaringControl));
            this.layoutControlGroup_TaringSettings = new LayoutControlGroup();
            this.layoutControlGroup_TaringSettings1 = new LayoutControlGroup();
            this.layoutControlItem_AutoStep = new LayoutControlItem();
            this.lookUpEdit_AutoStep = new LookUpEdit();
            this.layoutControlItem_StepSize = new LayoutControlItem();
            this.spinEdit_StepSize = new BoundedSpinEdit();
            this.layoutControlGroup_TaringSettings2 = new LayoutControlGroup();
            this.layoutControlItem_StabilityTime = new LayoutControlItem();
            this.spinEdit_StabilityTime = new SpinEdit();
            this.layoutControlItem_Threshold = new LayoutControlItem();
            this.spinEdit_Threshold = new SpinEdit();
            this.layoutControlGroup_TaringSettings3 = new LayoutControlGroup();
            this.layoutControlItem_TaringParameter = new LayoutControlItem();
            this.lookUpEdit_TaringParameter = new LookUpEdit();
            this.layoutControlItem_TaringDirection = new LayoutControlItem();
            this.lookUpEdit_TaringDirection = new LookUpEdit();
            this.emptySpaceItem_NearSettings = new EmptySpaceItem();
            ((ISupportInitialize)(this.rootGroup)).BeginInit();
            ((ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            ((ISupportInitialize)(this.tableGroup)).BeginInit();
            ((ISupportInitialize)(this.layoutControlGroup_TaringSettings)).BeginInit();
            ((ISupportInitialize)(this.layoutControlGroup_TaringSettings1)).BeginInit();
            ((ISupportInitialize)(this.layoutControlItem_AutoStep)).BeginInit();
            ((ISupportInitialize)(this.lookUpEdit_AutoStep.Properties)).BeginInit();
            ((ISupportInitialize)(this.layoutControlItem_StepSize)).BeginInit();
            ((ISupportInitialize)(this.spinEdit_StepSize.Properties)).BeginInit();
            ((ISupportInitialize)(this.layoutControlGroup_TaringSettings2)).BeginInit();
            ((ISupportInitialize)(this.layoutControlItem_StabilityTime)).BeginInit();
            ((ISupportInitialize)(this.spinEdit_StabilityTime.Properties)).BeginInit();
            ((ISupportInitialize)(this.layoutControlItem_Threshold)).BeginInit();
            ((ISupportInitialize)(this.spinEdit_Threshold.Properties)).BeginInit();
            ((ISupportInitialize)(this.layoutControlGroup_TaringSettings3)).BeginInit();
            ((ISupportInitialize)(this.layoutControlItem_TaringParameter)).BeginInit();
            ((ISupportInitialize)(this.lookUpEdit_TaringParameter.Properties)).BeginInit();
            ((ISupportInitialize)(this.layoutControlItem_TaringDirection)).BeginInit();
            ((ISupportInitialize)(this.lookUpEdit_TaringDirection.Properties)).BeginInit();
            ((ISupportInitialize)(this.emptySpaceItem_NearSettings)).BeginInit();
            this.SuspendLayout();
            // 
            // rootGroup
            // 
            resources.ApplyResources(this.rootGroup, "Root");
            this.rootGroup.Items.AddRange(new BaseLayoutItem[] {
            this.layoutControlGroup_TaringSettings,
            this.emptySpaceItem_NearSettings});
            this.rootGroup.OptionsToolTip.ToolTip = resources.GetString("resource.ToolTip");
            this.rootGroup.OptionsToolTip.ToolTipIconType = ((ToolTipIconType)(resources.GetObject("resource.ToolTipIconType")));
            this.rootGroup.OptionsToolTip.ToolTipTitle = resources.GetString("resource.ToolTipTitle");
            // 
            // layoutControl
            // 
            resources.ApplyResources(this.layoutControl, "layoutControl");
            this.layoutControl.AllowCustomization = false;
            this.layoutControl.Controls.Add(this.spinEdit_Threshold);
            this.layoutControl.Controls.Add(this.spinEdit_StabilityTime);
            this.layoutControl.Controls.Add(this.lookUpEdit_AutoStep);
            this.layoutControl.Controls.Add(this.lookUpEdit_TaringDirection);
            this.layoutControl.Controls.Add(this.lookUpEdit_TaringParameter);
            this.layoutControl.Controls.Add(this.spinEdit_StepSize);
            this.layoutControl.Controls.SetChildIndex(this.spinEdit_StepSize, 0);
            this.layoutControl.Controls.SetChildIndex(this.lookUpEdit_TaringParameter, 0);
            this.layoutControl.Controls.SetChildIndex(this.lookUpEdit_TaringDirection, 0);
            this.layoutControl.Controls.SetChildIndex(this.lookUpEdit_AutoStep, 0);
            this.layoutControl.Controls.SetChildIndex(this.spinEdit_StabilityTime, 0);
            this.layoutControl.Controls.SetChildIndex(this.spinEdit_Threshold, 0);
            // 
            // tableGroup
            // 
            resources.ApplyResources(this.tableGroup, "layoutControlGroup_TaringTable");
            this.tableGroup.Location = new Point(0, 93);
            this.tableGroup.OptionsToolTip.ToolTip = resources.GetString("resource.ToolTip1");
            this.tableGroup.OptionsToolTip.ToolTipIconType = ((ToolTipIconType)(resources.GetObject("resource.ToolTipIconType1")));
            this.tableGroup.OptionsToolTip.ToolTipTitle = resources.GetString("resource.ToolTipTitle1");
            this.tableGroup.Size = new Size(718, 424);
            // 
            // layoutControlGroup_TaringSettings
            // 
            resources.ApplyResources(this.layoutControlGroup_TaringSettings, "layoutControlGroup_TaringSettings");
            this.layoutControlGroup_TaringSettings.Items.AddRange(new BaseLayoutItem[] {
            this.layoutControlGroup_TaringSettings1,
            this.layoutControlGroup_TaringSettings2,
            this.layoutControlGroup_TaringSettings3});
            this.layoutControlGroup_TaringSettings.Location = new Point(0, 0);
            this.layoutControlGroup_TaringSettings.Name = "layoutControlGroup_TaringSettings";
            this.layoutControlGroup_TaringSettings.Padding = new DevExpress.XtraLayout.Utils.Padding(6, 6, 6, 6);
            this.layoutControlGroup_TaringSettings.Size = new Size(558, 93);
            this.layoutControlGroup_TaringSettings.Spacing = new DevExpress.XtraLayout.Utils.Padding(2, 2, 0, 8);
            // 
            // layoutControlGroup_TaringSettings1
            // 
            resources.ApplyResources(this.layoutControlGroup_TaringSettings1, "layoutControlGroup_TaringSettings1");
            this.layoutControlGroup_TaringSettings1.GroupBordersVisible = false;
            this.layoutControlGroup_TaringSettings1.Items.AddRange(new BaseLayoutItem[] {
            this.layoutControlItem_AutoStep,
            this.layoutControlItem_StepSize});
            this.layoutControlGroup_TaringSettings1.Location = new Point(0, 0);
            this.layoutControlGroup_TaringSettings1.Name = "layoutControlGroup_TaringSettings1";
            this.layoutControlGroup_TaringSettings1.OptionsItemText.TextAlignMode = TextAlignModeGroup.AlignLocal;
            this.layoutControlGroup_TaringSettings1.OptionsItemText.TextToControlDistance = 10;
            this.layoutControlGroup_TaringSettings1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup_TaringSettings1.Size = new Size(161, 52);
            this.layoutControlGroup_TaringSettings1.TextVisible = false;
            // 
            // layoutControlItem_AutoStep
            // 
            resources.ApplyResources(this.layoutControlItem_AutoStep, "layoutControlItem_AutoStep");
            this.layoutControlItem_AutoStep.Control = this.lookUpEdit_AutoStep;
            this.layoutControlItem_AutoStep.Location = new Point(0, 0);
            this.layoutControlItem_AutoStep.Name = "layoutControlItem_AutoStep";
            this.layoutControlItem_AutoStep.Size = new Size(161, 26);
            this.layoutControlItem_AutoStep.TextSize = new Size(39, 16);
            // 
            // lookUpEdit_AutoStep
            // 
            resources.ApplyResources(this.lookUpEdit_AutoStep, "lookUpEdit_AutoStep");
            this.lookUpEdit_AutoStep.Name = "lookUpEdit_AutoStep";
            this.lookUpEdit_AutoStep.Properties.Appearance.Options.UseTextOptions = true;
            this.lookUpEdit_AutoStep.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            this.lookUpEdit_AutoStep.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(((ButtonPredefines)(resources.GetObject("lookUpEdit_AutoStep.Properties.Buttons"))))});
            this.lookUpEdit_AutoStep.StyleController = this.layoutControl;
            this.lookUpEdit_AutoStep.EditValueChanged += new EventHandler(this.lookUpEdit_AutoStep_EditValueChanged);
            // 
            // layoutControlItem_StepSize
            // 
            resources.ApplyResources(this.layoutControlItem_StepSize, "layoutControlItem_StepSize");
            this.layoutControlItem_StepSize.Control = this.spinEdit_StepSize;
            this.layoutControlItem_StepSize.Location = new Point(0, 26);
            this.layoutControlItem_StepSize.Name = "layoutControlItem_StepSize";
            this.layoutControlItem_StepSize.Size = new Size(161, 26);
            this.layoutControlItem_StepSize.TextSize = new Size(39, 16);
            // 
            // spinEdit_StepSize
            // 
            resources.ApplyResources(this.spinEdit_StepSize, "spinEdit_StepSize");
            this.spinEdit_StepSize.Name = "spinEdit_StepSize";
            this.spinEdit_StepSize.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(((ButtonPredefines)(resources.GetObject("spinEdit_StepSize.Properties.Buttons"))))});
            this.spinEdit_StepSize.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("spinEdit_StepSize.Properties.Mask.BeepOnError")));
            this.spinEdit_StepSize.Properties.Mask.EditMask = resources.GetString("spinEdit_StepSize.Properties.Mask.EditMask");
            this.spinEdit_StepSize.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("spinEdit_StepSize.Properties.Mask.MaskType")));
            this.spinEdit_StepSize.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("spinEdit_StepSize.Properties.Mask.UseMaskAsDisplayFormat")));
            this.spinEdit_StepSize.Properties.MaxValue = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.spinEdit_StepSize.StyleController = this.layoutControl;
            this.spinEdit_StepSize.EditValueChanged += new EventHandler(this.spinEdit_StepSize_EditValueChanged);
            // 
            // layoutControlGroup_TaringSettings2
            // 
            resources.ApplyResources(this.layoutControlGroup_TaringSettings2, "layoutControlGroup_TaringSettings2");
            this.layoutControlGroup_TaringSettings2.GroupBordersVisible = false;
            this.layoutControlGroup_TaringSettings2.Items.AddRange(new BaseLayoutItem[] {
            this.layoutControlItem_StabilityTime,
            this.layoutControlItem_Threshold});
            this.layoutControlGroup_TaringSettings2.Location = new Point(161, 0);
            this.layoutControlGroup_TaringSettings2.Name = "layoutControlGroup_TaringSettings2";
            this.layoutControlGroup_TaringSettings2.OptionsItemText.TextAlignMode = TextAlignModeGroup.AlignLocal;
            this.layoutControlGroup_TaringSettings2.OptionsItemText.TextToControlDistance = 10;
            this.layoutControlGroup_TaringSettings2.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup_TaringSettings2.Size = new Size(212, 52);
            this.layoutControlGroup_TaringSettings2.TextVisible = false;
            // 
            // layoutControlItem_StabilityTime
            // 
            resources.ApplyResources(this.layoutControlItem_StabilityTime, "layoutControlItem_StabilityTime");
            this.layoutControlItem_StabilityTime.Control = this.spinEdit_StabilityTime;
            this.layoutControlItem_StabilityTime.Location = new Point(0, 0);
            this.layoutControlItem_StabilityTime.Name = "layoutControlItem_StabilityTime";
            this.layoutControlItem_StabilityTime.Size = new Size(212, 26);
            this.layoutControlItem_StabilityTime.Spacing = new DevExpress.XtraLayout.Utils.Padding(15, 0, 0, 0);
            this.layoutControlItem_StabilityTime.TextSize = new Size(117, 16);
            // 
            // spinEdit_StabilityTime
            // 
            resources.ApplyResources(this.spinEdit_StabilityTime, "spinEdit_StabilityTime");
            this.spinEdit_StabilityTime.Name = "spinEdit_StabilityTime";
            this.spinEdit_StabilityTime.Properties.BeepOnError = ((bool)(resources.GetObject("spinEdit_StabilityTime.Properties.BeepOnError")));
            this.spinEdit_StabilityTime.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(((ButtonPredefines)(resources.GetObject("spinEdit_StabilityTime.Properties.Buttons"))))});
            this.spinEdit_StabilityTime.Properties.IsFloatValue = false;
            this.spinEdit_StabilityTime.Properties.MaskSettings.Set("mask", "##0");
            this.spinEdit_StabilityTime.Properties.MaxValue = new decimal(new int[] {
            600,
            0,
            0,
            0});
            this.spinEdit_StabilityTime.Properties.MinValue = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.spinEdit_StabilityTime.Properties.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("spinEdit_StabilityTime.Properties.UseMaskAsDisplayFormat")));
            this.spinEdit_StabilityTime.StyleController = this.layoutControl;
            this.spinEdit_StabilityTime.EditValueChanged += new EventHandler(this.spinEdit_StabilityTime_EditValueChanged);
            // 
            // layoutControlItem_Threshold
            // 
            resources.ApplyResources(this.layoutControlItem_Threshold, "layoutControlItem_Threshold");
            this.layoutControlItem_Threshold.Control = this.spinEdit_Threshold;
            this.layoutControlItem_Threshold.Location = new Point(0, 26);
            this.layoutControlItem_Threshold.Name = "layoutControlItem_Threshold";
            this.layoutControlItem_Threshold.Size = new Size(212, 26);
            this.layoutControlItem_Threshold.Spacing = new DevExpress.XtraLayout.Utils.Padding(15, 0, 0, 0);
            this.layoutControlItem_Threshold.TextSize = new Size(117, 16);
            // 
            // spinEdit_Threshold
            // 
            resources.ApplyResources(this.spinEdit_Threshold, "spinEdit_Threshold");
            this.spinEdit_Threshold.Name = "spinEdit_Threshold";
            this.spinEdit_Threshold.Properties.BeepOnError = ((bool)(resources.GetObject("spinEdit_Threshold.Properties.BeepOnError")));
            this.spinEdit_Threshold.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(((ButtonPredefines)(resources.GetObject("spinEdit_Threshold.Properties.Buttons"))))});
            this.spinEdit_Threshold.Properties.IsFloatValue = false;
            this.spinEdit_Threshold.Properties.MaskSettings.Set("mask", "##0");
            this.spinEdit_Threshold.Properties.MaxValue = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.spinEdit_Threshold.Properties.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("spinEdit_Threshold.Properties.UseMaskAsDisplayFormat")));
            this.spinEdit_Threshold.StyleController = this.layoutControl;
            this.spinEdit_Threshold.EditValueChanged += new EventHandler(this.spinEdit_Threshold_EditValueChanged);
            // 
            // layoutControlGroup_TaringSettings3
            // 
            resources.ApplyResources(this.layoutControlGroup_TaringSettings3, "layoutControlGroup_TaringSettings3");
            this.layoutControlGroup_TaringSettings3.GroupBordersVisible = false;
            this.layoutControlGroup_TaringSettings3.Items.AddRange(new BaseLayoutItem[] {
            this.layoutControlItem_TaringParameter,
            this.layoutControlItem_TaringDirection});
            this.layoutControlGroup_TaringSettings3.Location = new Point(373, 0);
            this.layoutControlGroup_TaringSettings3.Name = "layoutControlGroup_TaringSettings3";
            this.layoutControlGroup_TaringSettings3.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup_TaringSettings3.Size = new Size(167, 52);
            this.layoutControlGroup_TaringSettings3.TextVisible = false;
            // 
            // layoutControlItem_TaringParameter
            // 
            resources.ApplyResources(this.layoutControlItem_TaringParameter, "layoutControlItem_TaringParameter");
            this.layoutControlItem_TaringParameter.Control = this.lookUpEdit_TaringParameter;
            this.layoutControlItem_TaringParameter.Location = new Point(0, 0);
            this.layoutControlItem_TaringParameter.Name = "layoutControlItem_TaringParameter";
            this.layoutControlItem_TaringParameter.Size = new Size(167, 26);
            this.layoutControlItem_TaringParameter.Spacing = new DevExpress.XtraLayout.Utils.Padding(15, 0, 0, 0);
            this.layoutControlItem_TaringParameter.TextSize = new Size(94, 16);
            // 
            // lookUpEdit_TaringParameter
            // 
            resources.ApplyResources(this.lookUpEdit_TaringParameter, "lookUpEdit_TaringParameter");
            this.lookUpEdit_TaringParameter.Name = "lookUpEdit_TaringParameter";
            this.lookUpEdit_TaringParameter.Properties.Appearance.Options.UseTextOptions = true;
            this.lookUpEdit_TaringParameter.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            this.lookUpEdit_TaringParameter.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(((ButtonPredefines)(resources.GetObject("lookUpEdit_TaringParameter.Properties.Buttons"))))});
            this.lookUpEdit_TaringParameter.StyleController = this.layoutControl;
            this.lookUpEdit_TaringParameter.EditValueChanged += new EventHandler(this.lookUpEdit_TaringParameter_EditValueChanged);
            this.lookUpEdit_TaringParameter.EditValueChanging += new ChangingEventHandler(this.lookUpEdit_TaringParameter_EditValueChanging);
            // 
            // layoutControlItem_TaringDirection
            // 
            resources.ApplyResources(this.layoutControlItem_TaringDirection, "layoutControlItem_TaringDirection");
            this.layoutControlItem_TaringDirection.Control = this.lookUpEdit_TaringDirection;
            this.layoutControlItem_TaringDirection.Location = new Point(0, 26);
            this.layoutControlItem_TaringDirection.Name = "layoutControlItem_TaringDirection";
            this.layoutControlItem_TaringDirection.Size = new Size(167, 26);
            this.layoutControlItem_TaringDirection.Spacing = new DevExpress.XtraLayout.Utils.Padding(15, 0, 0, 0);
            this.layoutControlItem_TaringDirection.TextSize = new Size(94, 16);
            // 
            // lookUpEdit_TaringDirection
            // 
            resources.ApplyResources(this.lookUpEdit_TaringDirection, "lookUpEdit_TaringDirection");
            this.lookUpEdit_TaringDirection.Name = "lookUpEdit_TaringDirection";
            this.lookUpEdit_TaringDirection.Properties.Appearance.Options.UseTextOptions = true;
            this.lookUpEdit_TaringDirection.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            this.lookUpEdit_TaringDirection.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(((ButtonPredefines)(resources.GetObject("lookUpEdit_TaringDirection.Properties.Buttons"))))});
            this.lookUpEdit_TaringDirection.StyleController = this.layoutControl;
            this.lookUpEdit_TaringDirection.EditValueChanged += new EventHandler(this.lookUpEdit_TaringDirection_EditValueChanged);
            this.lookUpEdit_TaringDirection.EditValueChanging += new ChangingEventHandler(this.lookUpEdit_TaringDirection_EditValueChanging);
            // 
            // emptySpaceItem_NearSettings
            // 
            resources.ApplyResources(this.emptySpaceItem_NearSettings, "emptySpaceItem_NearSettings");
            this.emptySpaceItem_NearSettings.AllowHotTrack = false;
            this.emptySpaceItem_NearSettings.Location = new Point(558, 0);
            this.emptySpaceItem_NearSettings.MinSize = new Size(1, 1);
            this.emptySpaceItem_NearSettings.Name = "emptySpaceItem_NearSettings";
            this.emptySpaceItem_NearSettings.Size = new Size(160, 93);
            this.emptySpaceItem_NearSettings.SizeConstraintsType = SizeConstraintsType.Custom;
            this.emptySpaceItem_NearSettings.TextSize = new Size(0, 0);
            // 
            // MainCombinedAutoManualTaringControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.Name = "MainCombinedAutoManualTaringControl";
            this.Load += new EventHandler(this.ToParamForm_Load);
            ((ISupportInitialize)(this.rootGroup)).EndInit();
            ((ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((ISupportInitialize)(this.tableGroup)).EndInit();
            ((ISupportInitialize)(this.layoutControlGroup_TaringSettings)).EndInit();
            ((ISupportInitialize)(this.layoutControlGroup_TaringSettings1)).EndInit();
            ((ISupportInitialize)(this.layoutControlItem_AutoStep)).EndInit();
            ((ISupportInitialize)(this.lookUpEdit_AutoStep.Properties)).EndInit();
            ((ISupportInitialize)(this.layoutControlItem_StepSize)).EndInit();
            ((ISupportInitialize)(this.spinEdit_StepSize.Properties)).EndInit();
            ((ISupportInitialize)(this.layoutControlGroup_TaringSettings2)).EndInit();
            ((ISupportInitialize)(this.layoutControlItem_StabilityTime)).EndInit();
            ((ISupportInitialize)(this.spinEdit_StabilityTime.Properties)).EndInit();
            ((ISupportInitialize)(this.layoutControlItem_Threshold)).EndInit();
            ((ISupportInitialize)(this.spinEdit_Threshold.Properties)).EndInit();
            ((ISupportInitialize)(this.layoutControlGroup_TaringSettings3)).EndInit();
            ((ISupportInitialize)(this.layoutControlItem_TaringParameter)).EndInit();
            ((ISupportInitialize)(this.lookUpEdit_TaringParameter.Properties)).EndInit();
            ((ISupportInitialize)(this.layoutControlItem_TaringDirection)).EndInit();
            ((ISupportInitialize)(this.lookUpEdit_TaringDirection.Properties)).EndInit();
            ((ISupportInitialize)(this.emptySpaceItem_NearSettings)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
