/*
 * Hosts one taring page inside a page manager and re-raises that page's device-list changes as
 * this control's own DevicesChanged event. Each constructor builds the page, subscribes to its
 * event and then shows it without animation. Taring values are forwarded to the page, and parent
 * visibility changes go to the page manager.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Forms;
using USPConf.Controls.Paging;
using USPConf.Properties;
using Devices.Tkls;
using Devices.Tkls.Internal;
namespace USPConf.Controls.Tkls.Service.AutoManualTaring;

internal class PagedCombinedAutoManualTaringControl : ControlBase, IParentDependentVisibilityControl, ITaringValueConsumer, IDeviceEventSource<ITklsDevice>
{
	private readonly CombinedAutoManualTaringControl _mainControl;

	private IContainer components;

	private PageManager pageManager;

	public event Func<object, DeviceListEventArgs<ITklsDevice>, Task> DevicesChanged;

	/// <summary>
	/// Adds two pixels of height to the page's minimum size; for example, a 400x300 page gives
	/// 400x302.
	/// </summary>
	public override System.Drawing.Size MinSize => _mainControl.MinSize + new System.Drawing.Size(0, 2);

	public PagedCombinedAutoManualTaringControl(IAutoManualTaringEvents events, ITklsDevice device, ITklsTaringSensor taringSensor, TklsShortLevelInfoControl extMainRecipeCalibrationControl = null)
	{
		// Must run first, because it creates pageManager, which the following lines use.
		InitializeComponent();
		pageManager.BackButtonSvgImage = Resources.ImageTaringBack;
		_mainControl = new CombinedAutoManualTaringControl(events, device, taringSensor, extMainRecipeCalibrationControl);
		_mainControl.DevicesChanged += OperationManualLoadingAsync;
		pageManager.ShowPage(_mainControl, animate: false);
	}

	public PagedCombinedAutoManualTaringControl(ITklsDevice device)
	{
		InitializeComponent();
		pageManager.BackButtonSvgImage = Resources.ImageTaringBack;
		_mainControl = new MainCombinedAutoManualTaringControl(device);
		_mainControl.DevicesChanged += OperationAutoLoadingAsync;
		pageManager.ShowPage(_mainControl, animate: false);
	}

	public void SetTaringValues(IList<TaringValue> value)
	{
		_mainControl.SetTaringValues(value);
	}

	public override void OnParentVisibleChanged(bool visible)
	{
		base.OnParentVisibleChanged(visible);
		pageManager.OnParentVisibleChanged(visible);
	}

	protected virtual async Task OnDeviceChangedAsync(DeviceListEventArgs<ITklsDevice> args)
	{
		// With no subscribers the event is not invoked, task stays null and the method completes
		// without awaiting.
		Task task = DevicesChanged?.Invoke(this, args);
		if (task != null)
		{
			await task;
		}
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		this.pageManager = new USPConf.Controls.Paging.PageManager();
		this.SuspendLayout();
		this.pageManager.Dock = System.Windows.Forms.DockStyle.Fill;
		this.pageManager.Location = new System.Drawing.Point(0, 0);
		this.pageManager.Name = "pageManager";
		this.pageManager.Size = new System.Drawing.Size(576, 380);
		this.pageManager.TabIndex = 0;
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
		this.Controls.Add(this.pageManager);
		this.Name = "PagedMainCombinedAutoManualTaringControl";
		this.Size = new System.Drawing.Size(576, 380);
		this.ResumeLayout(false);
	}

	/// <summary>
	/// Attached by the first constructor. It passes the page's arguments on with this control as
	/// sender and returns the task so the page can await the subscribers.
	/// </summary>
	private Task OperationManualLoadingAsync(object sender, DeviceListEventArgs<ITklsDevice> args)
	{
		return OnDeviceChangedAsync(args);
	}

	/// <summary>
	/// Attached by the second constructor, and forwards in the same way as the handler above.
	/// </summary>
	private Task OperationAutoLoadingAsync(object sender, DeviceListEventArgs<ITklsDevice> args)
	{
		return OnDeviceChangedAsync(args);
	}
}
