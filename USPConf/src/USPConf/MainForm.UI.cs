/*
 * Menu handlers for connection type and address mode, skin switching and window resizing. Each
 * connection or address click stores the choice in the program settings and calls
 * ReloadConfigType. ReloadConfigType compares those settings with the form's own ConfigType and
 * _allTkamAddresses, swaps or reconfigures the hosted connection control when they differ, and
 * refreshes the menu checks. While a resize is in progress, layout updates are held open; a timer
 * periodically flushes them so the layout still redraws during the drag.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils.Svg;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using USPConf.Controls;
using USPConf.Properties;

namespace USPConf
{
	partial class MainForm
	{
		/// <summary>
		/// Each of the four connection-type handlers only writes the setting. ReloadConfigType
		/// decides whether anything on the form actually changes.
		/// </summary>
		private void BarCheckItem_ConnTypeProgrammator_OnItemClick(object sender, ItemClickEventArgs e)
		{
			_programSettings.ConfigType = ConfigType.Programmator;
			ReloadConfigType();
		}

		private void BarCheckItem_ConnTypeServerOnline_OnItemClick(object sender, ItemClickEventArgs e)
		{
			_programSettings.ConfigType = ConfigType.OnlineServer;
			ReloadConfigType();
		}

		private void BarCheckItem_ConnTypeServerOnlineAir_OnItemClick(object sender, ItemClickEventArgs e)
		{
			_programSettings.ConfigType = ConfigType.OnlineServerAir;
			ReloadConfigType();
		}

		private void BarCheckItem_ConnTypeServerOffline_OnItemClick(object sender, ItemClickEventArgs e)
		{
			_programSettings.ConfigType = ConfigType.OfflineServer;
			ReloadConfigType();
		}

		/// <summary>
		/// Both address items share this handler, and the clicked item decides the value. A click
		/// on the default item stores false, and a click on the "all" item stores true.
		/// </summary>
		private void BarCheckItem_TkamAddresses_OnItemClick(object sender, ItemClickEventArgs e)
		{
			_programSettings.AllTkamAddresses = e.Item == barCheckItem_AllTkamAddresses;
			ReloadConfigType();
		}

		/// <summary>
		/// The settings object holds the requested state and the form fields hold the applied
		/// state. Reconfiguration runs only when either the type or the address flag differs
		/// between the two.
		/// </summary>
		private void ReloadConfigType()
		{
			var configType = _programSettings.ConfigType;
			var actualAllTkamAddresses = _programSettings.AllTkamAddresses;

			// Nothing changed, but the check marks are still resynced. A click on an item that is
			// already selected leaves the settings as they were, and its check is set back to
			// match them.
			if (configType == ConfigType && actualAllTkamAddresses == _allTkamAddresses)
			{
				UpdateConnectionTypeChecks();
				return;
			}

			// The ConfigType setter also calls UpdateControlConnectionSetting, so an online
			// control that already exists gets its AutoDetect flag updated here.
			ConfigType = configType;
			_allTkamAddresses = actualAllTkamAddresses;
			UpdateConnectionTypeChecks();

			// The layout batch and the overlay are both closed in the finally block. That block
			// also runs for the returns inside the switch.
			layoutControl.BeginUpdate();
			var overlay = ControlDialogs.ShowOverlay(this);
			try
			{
				switch (configType)
				{
					case ConfigType.None:
						{
							HideOfflineServerControl();
							HideSelectDeviceOnlineModeControl();
							return;
						}
					case ConfigType.Programmator:
					case ConfigType.OnlineServerAir:
					case ConfigType.OnlineServer:
						{
							// One online control serves all three online modes and is built only
							// when missing. For example, a switch from Programmator to
							// OnlineServer keeps the same instance and only changes its flags
							// below.
							if (_selectDeviceOnlineModeControl == null)
							{
								HideOfflineServerControl();
								_selectDeviceOnlineModeControl = new SelectDeviceOnlineModeControl();
								UpdateControlConnectionSetting();
								ShowControlConnectionSetting(_selectDeviceOnlineModeControl);

								_selectDeviceOnlineModeControl.ConfigurationChanged += OnSelectDeviceOnlineModeControl_PropertyChanged;
							}

							// ServerConnectionMode is true for both server modes and false for
							// Programmator.
							_selectDeviceOnlineModeControl.ServerConnectionMode = configType != ConfigType.Programmator;
							// Automatic detection is enabled only for OnlineServerAir. In the
							// other two online modes it is false.
							_selectDeviceOnlineModeControl.AutoDetect = configType == ConfigType.OnlineServerAir;
							// The serial-port option follows the "all addresses" setting, so
							// choosing the default addresses disables it.
							_selectDeviceOnlineModeControl.SerialPortEnabled = actualAllTkamAddresses;

							return;
						}
					// The offline control is created once. If it already exists, this case falls
					// through to break and leaves the layout unchanged.
					case ConfigType.OfflineServer:
						{
							if (_connectionSettingOfflineModeControl == null)
							{
								HideSelectDeviceOnlineModeControl();
								_connectionSettingOfflineModeControl = new OfflineModeControl();
								ShowControlConnectionSetting(_connectionSettingOfflineModeControl);
								return;
							}

							break;
						}
					default:
						throw new ArgumentOutOfRangeException(nameof(configType), configType, null);
				}
			}
			finally
			{
				layoutControl.EndUpdate();
				overlay.Dispose();
			}
		}

		/// <summary>
		/// For each of the four concrete types exactly one type item ends up checked, and for None
		/// all four are unchecked. The two address items are always set as opposites.
		/// </summary>
		private void UpdateConnectionTypeChecks()
		{
			barCheckItem_ConnTypeProgrammator.Checked = ConfigType == ConfigType.Programmator;
			barCheckItem_ConnTypeServerOnlineAir.Checked = ConfigType == ConfigType.OnlineServerAir;
			barCheckItem_ConnTypeServerOnline.Checked = ConfigType == ConfigType.OnlineServer;
			barCheckItem_ConnTypeServerOffline.Checked = ConfigType == ConfigType.OfflineServer;
			barCheckItem_DefaultTkamAddresses.Checked = !_allTkamAddresses;
			barCheckItem_AllTkamAddresses.Checked = _allTkamAddresses;
		}

		/// <summary>
		/// The skin name comes from the Tag that UpdateSkins assigns. A null tag, or a click on the
		/// skin that is already active, changes nothing, but redraw is still resumed and the checks
		/// are still refreshed.
		/// </summary>
		private void SkinItem_OnItemClick(object sender, ItemClickEventArgs e)
        {
            var overlay = ControlDialogs.ShowOverlay(this);
            try
			{
			    SuspendRedraw();
			    var skinName = e.Item.Tag as string;
			    if (skinName != null && LookAndFeel.ActiveLookAndFeel.SkinName != skinName)
			    {
			        LookAndFeel.ActiveLookAndFeel.SetSkinStyle(skinName);
			        _programSettings.SkinName = skinName;
			    }
			}
			finally
			{
				ResumeRedraw();
				overlay?.Dispose();
			}
			UpdateSkinsChecks();
		}

		/// <summary>
		/// The timer is armed on each resize, so during a drag the pending layout is flushed after
		/// the 500 ms interval.
		/// </summary>
		private void FormResize(object sender, EventArgs e)
		{
			if (_resizeTimer == null)
				return;

			_resizeTimer.Enabled = true;
		}

		/// <summary>
		/// The layout update opened here stays open for the whole drag and is closed in
		/// FormResizeEnd.
		/// </summary>
		private void FormResizeBegin(object sender, EventArgs e)
		{
			layoutControl.BeginUpdate();
		}

		/// <summary>
		/// The size is saved only when a user resize finishes, and MainForm_Load restores it on the
		/// next start.
		/// </summary>
		private void FormResizeEnd(object sender, EventArgs e)
		{
			_resizeTimer.Enabled = false;
			layoutControl.EndUpdate();
			_programSettings.MainFormSize = Size;
		}

		/// <summary>
		/// Elapsed from a System.Timers.Timer can arrive off the UI thread. The guards skip a form
		/// without a handle or one being torn down, and InvokeRequired routes the work to the UI
		/// thread.
		/// </summary>
		private void ResizeTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			if (IsHandleCreated == false)
				return;

			if (IsDisposed)
				return;

			if (Disposing)
				return;

			if (InvokeRequired)
			{
				Invoke(new Action(RefreshLayout));
				return;
			}

			// Closing and immediately reopening the update flushes pending layout changes while
			// keeping the resize batch open until FormResizeEnd.
			layoutControl.EndUpdate();
			layoutControl.BeginUpdate();
		}

		private void RefreshLayout()
		{
			layoutControl.EndUpdate();
			layoutControl.BeginUpdate();
		}

		protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
		{
			base.ScaleControl(factor, specified);
		}
	}
}
