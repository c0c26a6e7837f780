/*
 * Maintains a volume-to-level taring table for a set of TKLS devices. Each device gets a
 * TaringEntry that bundles a level sensor, a level control drawn inside the grid header and the
 * grid column hosting it. Sensor change events go to OnTaringInfoChanged, which in auto-step mode
 * adds a row each time every sensor becomes stable again after at least one was unstable. A new
 * row's volume is derived from the existing rows, the step size and the fill or drain direction.
 * Parent visibility is stored and pushed to every entry, switching sensor polling, and disposing
 * the page disposes every entry.
 */
using Devices.Tkls;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Extensions;
using DevExpress.XtraEditors.Container;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Drawing;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Padding = System.Windows.Forms.Padding;

namespace USPConf.Controls.Tkls.Service.AutoManualTaring
{
	internal class AutoManualTaringBase : PageNavigator, IParentDependentVisibilityControl
	{
		/// <summary>
		/// Starting volume for a drain sequence when the table is empty; derived classes may
		/// override it.
		/// </summary>
		public virtual decimal MaximumVolume => 1_000_000M;
		protected virtual IAutoManualTaringEvents Settings
		{
			get => autoManualTaringSettings;
			set
			{
				if (value == null)
					throw new NullReferenceException(nameof(AutoManualTaringSettings));

				autoManualTaringSettings = value;
			}
		}
		/// <summary>
		/// Holds the shared settings instance until a constructor replaces it; TryAddItem reads
		/// Threshold from this field, not through Settings.
		/// </summary>
		private IAutoManualTaringEvents autoManualTaringSettings = AutoManualTaringSettings.Instance;
		protected bool ParentVisible;
		/// <summary>
		/// Latch set whenever any sensor is unstable, so auto-step adds at most one row per return
		/// to stability.
		/// </summary>
		private bool wasNotReady;
		protected readonly IList<ITklsDevice> Devices = new List<ITklsDevice>();
		/// <summary>
		/// Keyed by device name; the values give the AdcFreq keys for every new row.
		/// </summary>
		protected readonly Dictionary<string, TaringEntry> EntriesByName = new Dictionary<string, TaringEntry>();
		protected readonly TaringItemBindingList TaringItems = new TaringItemBindingList();

		/// <summary>
		/// The storeFromChild and storeFromParent flags record whether the sensor and the level
		/// control were passed in; Dispose skips whatever was passed in but always disposes the
		/// column.
		/// </summary>
		protected class TaringEntry : IDisposable
		{
			private readonly bool storeFromChild;
			private readonly bool storeFromParent;
			private readonly string deviceName;
			private readonly ITklsTaringSensor infoUpdatableTaringInfo;
			private readonly TklsShortLevelInfoControl infoLevelInfoControl;
			private readonly GridColumn infoGridColumn;

			public string DeviceName => deviceName;
			public ITklsTaringSensor TaringInfo => infoUpdatableTaringInfo;
			public TklsShortLevelInfoControl LevelInfoControl => infoLevelInfoControl;
			public GridColumn Column => infoGridColumn;

			/// <summary>
			/// Builds and owns both its own sensor (Interval 100) and its level control.
			/// </summary>
			public TaringEntry(ITklsDevice device)
			{
				if (device == null)
					throw new ArgumentNullException(nameof(device));

				deviceName = device.Name;

				{
					var sensor = new TklsLevelSensor(AppServices.CreateLogger(ResourceKeys.TklsTaringKey), new DeviceSource(device))
					{
						Interval = 100d
					};
					infoUpdatableTaringInfo = sensor;
				}

				infoLevelInfoControl = new TklsShortLevelInfoControl(TaringInfo);
				infoGridColumn = InitializeColumn(device);
			}

			public TaringEntry(ITklsDevice device, ITklsTaringSensor updatableTaringInfo)
			{
				if (device == null)
					throw new ArgumentNullException(nameof(device));
				if (updatableTaringInfo == null)
					throw new ArgumentNullException(nameof(updatableTaringInfo));

				storeFromChild = true;
				deviceName = device.Name;
				infoUpdatableTaringInfo = updatableTaringInfo;

				infoLevelInfoControl = new TklsShortLevelInfoControl(TaringInfo);
				infoGridColumn = InitializeColumn(device);
			}

			/// <summary>
			/// Owns neither the sensor nor the control, so Dispose frees only the column.
			/// </summary>
			public TaringEntry(ITklsDevice device, ITklsTaringSensor updatableTaringInfo, TklsShortLevelInfoControl levelInfoControl)
			{
				if (device == null)
					throw new ArgumentNullException(nameof(device));
				if (updatableTaringInfo == null)
					throw new ArgumentNullException(nameof(updatableTaringInfo));
				if (levelInfoControl == null)
					throw new ArgumentNullException(nameof(levelInfoControl));

				storeFromChild = true;
				infoUpdatableTaringInfo = updatableTaringInfo;
				storeFromParent = true;
				infoLevelInfoControl = levelInfoControl;
				deviceName = device.Name;

				infoGridColumn = InitializeColumn(device);
			}
			private GridColumn InitializeColumn(ITklsDevice device)
			{
				// Name, FieldName and Tag are all the device name; the blank Caption is not what
				// the header shows, because GetTextCaption returns the device name.
				var column = new LevelGridColumn(device.Name, LevelInfoControl)
				{
					Caption = " ",
					Visible = true,
					UnboundType = UnboundColumnType.Object,
					OptionsColumn = { AllowSort = DefaultBoolean.False },
					OptionsFilter = { AllowFilter = false, AllowAutoFilter = false },
					FieldName = device.Name,
					Tag = device.Name
				};
				return column;
			}

			public void Dispose()
			{
				if (storeFromChild == false)
					(TaringInfo as IDisposable)?.Dispose();
				if (storeFromParent == false)
					LevelInfoControl.Dispose();
				Column.Dispose();
			}

			/// <summary>
			/// Places the level control as a child of the GridControl and keeps its bounds on this
			/// column's header cell.
			/// </summary>
			internal class LevelGridColumn : GridColumn
			{
				private DevExpress.XtraGrid.Views.Grid.GridView gridView;
				private readonly string text;
				private readonly TklsShortLevelInfoControl control;

				private static readonly Padding padding = new Padding(5);

				public LevelGridColumn(string text, TklsShortLevelInfoControl control)
				{
					if (control == null)
						throw new ArgumentNullException(nameof(control));

					this.text = text;
					this.control = control;
					control.Changed += new EventHandler(ControlChanged);
				}
				#region Changes
				/// <summary>
				/// A content change can enlarge the control, so both column width and header height
				/// are recomputed.
				/// </summary>
				private void ControlChanged(object sender, EventArgs e)
				{
					UpdateMinWidth();
					UpdateRowHeight();
				}

				private void UpdateMinWidth()
				{
					int minWidth;

					var size = control.MinSize;
					// Example: MinSize.Width 80 plus padding 5+5 gives MinWidth 90; it is assigned
					// only when it differs.
					var width = size.Width + padding.Horizontal;
					minWidth = width;

					if (MinWidth != minWidth)
						MinWidth = minWidth;
				}

				protected override void OnChanged()
				{
					// Runs the view wiring once, on the first change after the column is attached
					// to a view; the cached gridView stops repeat subscriptions.
					if (gridView == null)
					{
						if (View != null)
						{
							gridView = (GridView)View;
							SubscribeToView();
							control.CaptionFontSizeDelta = gridView.Appearance.HeaderPanel.FontSizeDelta;
						}
					}

					base.OnChanged();
				}

				public override string GetTextCaption()
				{
					return text;
				}
				#endregion

				#region Handlers
				/// <summary>
				/// The control takes the grid's look and feel and header height before it is added,
				/// then layout events keep its bounds in step.
				/// </summary>
				private void SubscribeToView()
				{
					var grid = gridView.GridControl;

					gridView.CustomDrawColumnHeader += new ColumnHeaderCustomDrawEventHandler(GridView_OnCustomDrawColumnHeader);

					control.LookAndFeel.ParentLookAndFeel = grid.LookAndFeel;
					UpdateRowHeight();

					grid.Controls.Add(control);

					gridView.ColumnWidthChanged += new ColumnEventHandler(GridView_OnColumnWidthChanged);

					gridView.ColumnPositionChanged += GridViewQuery;
					gridView.LeftCoordChanged += GridViewQuery;
					gridView.ColumnChanged += GridViewQuery;
				}

				private void UpdateRowHeight()
				{
					// Header height only grows, and it is shared by all columns: current 30
					// against 24+10 gives 34, so the tallest control sets it.
					gridView.ColumnPanelRowHeight = Math.Max(gridView.ColumnPanelRowHeight, control.MinSize.Height + padding.Vertical);
				}

				private void GridView_OnCustomDrawColumnHeader(object sender, ColumnHeaderCustomDrawEventArgs e)
				{
					// The event fires for every header, so only this column's draw moves the
					// control.
					if (e.Column == this)
						UpdateControlBounds();
				}

				private void GridView_OnColumnWidthChanged(object sender, ColumnEventArgs e)
				{
					UpdateControlBounds();
				}

				private void GridViewQuery(object sender, EventArgs e)
				{
					UpdateControlBounds();
				}
				#endregion
				#region Control location
				private void UpdateControlBounds()
				{
					var args = GetArgs();
					if (args == null)
						return;

					// Shrinks the header cell by 5 on each side, and skips assignment when the
					// bounds are unchanged.
					var bounds = args.Bounds.ApplyPadding(padding);
					if (control.Bounds == bounds)
						return;

					control.Bounds = bounds;
				}

				private GridColumnInfoArgs GetArgs()
				{
					var gridView = this.gridView;
					if (gridView == null)
						return null;

					var grid = (GridViewInfo)gridView.GetViewInfo();

					// Returns null before the view is attached; UpdateControlBounds then leaves
					// the control where it is.
					var args = grid.ColumnsInfo[this];
					return args;
				}
				#endregion
			}
		}
		/// <summary>
		/// Leaves the default settings in place and does not hook AddingNew.
		/// </summary>
		[Obsolete("Для дизайнера форм. Не использовать.")]
		protected AutoManualTaringBase()
		{
		}
		protected AutoManualTaringBase(IAutoManualTaringEvents settings)
		{
			if (settings == null)
			{
				throw new ArgumentNullException(nameof(settings));
			}
			Settings = settings;
			TaringItems.AddingNew += TaringItemList_OnAddingNew;
		}

		/// <summary>
		/// Rows created through the binding list get a zero level for every current device, so the
		/// threshold comparison finds every key.
		/// </summary>
		private void TaringItemList_OnAddingNew(object sender, AddingNewEventArgs e)
		{
			var taringItem = new TaringItem();
			foreach (var entry in EntriesByName.Values)
				taringItem.AdcFreq.Add(entry.DeviceName, 0);
			e.NewObject = taringItem;
		}

		protected virtual TaringEntry CreateEntry(ITklsDevice device)
		{
			var entry = new TaringEntry(device);
			entry.TaringInfo.Changed += OnTaringInfoChanged;
			// UpdateEntry immediately replaces this value with AutoStep or ParentVisible.
			entry.TaringInfo.Enabled = ParentVisible;
			UpdateEntry(entry);
			return entry;
		}

		private void UpdateEntry(TaringEntry entry)
		{
			entry.LevelInfoControl.OnParentVisibleChanged(ParentVisible);
			// Sensors poll while automatic stepping is on or while the parent page is
			// visible.
			entry.TaringInfo.Enabled = Settings.AutoStep || ParentVisible;
		}

		private void OnTaringInfoChanged(object sender, EventArgs e)
		{
			// Changed can be raised off the UI thread; ProcessLevels re-enters this handler on the
			// UI thread, and the sender is not used.
			if (InvokeRequired)
			{
				this.TryInvoke(new Action(ProcessLevels));
				return;
			}
			if (Disposing || IsDisposed)
				return;

			bool allReady = AllControlsReady();
			if (!allReady)
				wasNotReady = true;

			// Trace: a sensor goes unstable, which sets the latch; once all are stable with
			// AutoStep on, the latch clears and a row is tried. A row rejected by the threshold
			// still clears the latch, so nothing is retried until the next instability.
			if (Settings.AutoStep && wasNotReady && allReady)
			{
				wasNotReady = false;
				if (TryAddItem(true))
					AppServices.ProgramState.MarkModified();
			}
		}

		private bool AllControlsReady()
		{
			return EntriesByName.Values.All(entry => entry.TaringInfo.IsStable);
		}

		/// <summary>
		/// Builds a row at the next grid point, holding each sensor's current level under its
		/// device name.
		/// </summary>
		protected bool TryAddItem(bool checkThreshold = false)
		{
			TaringItem taringItem = new TaringItem();
			var depth = GetGridPointConsiderDirection();
			taringItem.Volume = depth;
			foreach (var taringInfo in EntriesByName.Values.Select(c => c.TaringInfo))
			{
				var level = taringInfo.Level;
				taringItem.AdcFreq.Add(taringInfo.DeviceName, level);
			}

			if (checkThreshold)
			{
				int threshold = autoManualTaringSettings.Threshold;
				var keys = taringItem.AdcFreq.Keys.ToArray();
				// Rejects the row if any existing row is within Threshold for every device, e.g.
				// threshold 5, existing 100/200, new 103/198.
				if (TaringItems.Any(item => keys.All(key => Math.Abs(item.AdcFreq[key] - taringItem.AdcFreq[key]) <= threshold)))
					return false;
			}

			TaringItems.Add(taringItem);

			return true;
		}

		/// <summary>
		/// Traces: Fill on an empty table gives 0; Fill with max 300 and step 50 gives 350; Drain
		/// on an empty table gives MaximumVolume unstepped; Drain with min 40 and step 50 gives
		/// -10, clamped to 0.
		/// </summary>
		private decimal GetGridPointConsiderDirection()
		{
			var direction = Settings.TaringDirection;
			var res = GetLastGridPoint();
			switch (direction)
			{
				case AutoManualTaringDirection.Fill:
					if (res < 0)
						return 0;
					res += Settings.StepSize;
					break;
				case AutoManualTaringDirection.Drain:
					if (res < 0)
						return MaximumVolume;
					res -= Settings.StepSize;
					break;
				default:
					throw new ArgumentOutOfRangeException();
			}
			return Math.Max(0, res);
		}

		private decimal GetLastGridPoint()
		{
			var direction = Settings.TaringDirection;
			switch (direction)
			{
				case AutoManualTaringDirection.Fill:
					// -1 marks an empty table; Fill continues from the largest volume and Drain
					// from the smallest.
					return TaringItems.Count == 0 ? -1 : TaringItems.Max(v => v.Volume);
				case AutoManualTaringDirection.Drain:
					return TaringItems.Count == 0 ? -1 : TaringItems.Min(v => v.Volume);
				default:
					throw new ArgumentOutOfRangeException();
			}
		}

		public override void OnParentVisibleChanged(bool isVisible)
		{
			base.OnParentVisibleChanged(isVisible);

			// Stored before re-applying, because UpdateEntry reads ParentVisible.
			ParentVisible = isVisible;
			foreach (var entry in EntriesByName.Values)
				UpdateEntry(entry);
		}

		protected override void Dispose(bool disposing)
		{
			// Entries are disposed whatever the disposing flag, and the dictionary is cleared so a
			// later call finds nothing to dispose.
			foreach (var controls in EntriesByName.Values)
				controls.Dispose();
			EntriesByName.Clear();
			base.Dispose(disposing);
		}

		//не удалять. вызывается из OnTaringInfoChanged
		private void ProcessLevels()
		{
			OnTaringInfoChanged(null, EventArgs.Empty);
		}
	}
}
