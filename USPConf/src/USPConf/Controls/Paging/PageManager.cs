/*
 * Hosts one page at a time inside a panel and keeps a stack of earlier pages for Back and Home
 * navigation. A page can ask to navigate by raising PageChanged. ShowPage then pushes the outgoing
 * page onto the stack, attaches the new one and rebuilds the top navigation strip. Back and Home
 * pop and dispose pages. Each page swap runs inside a layout update, and when animated, inside a
 * transition: slide-fade going back and fade going forward. The strip is made of fixed Home and
 * Back buttons plus one button per ManagerNavigationButton exposed by the current page.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Animation;
using DevExpress.Utils.Svg;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;

using Padding = System.Windows.Forms.Padding;
using LayoutVisibility = DevExpress.XtraLayout.Utils.LayoutVisibility;

namespace USPConf.Controls.Paging
{
	internal class PageManager : ControlBase, IParentDependentVisibilityControl
	{
		private readonly Padding buttonPadding
			= new Padding(3, 0, 3, 0);

		private readonly Padding buttonMargin
			= new Padding(3, 3, 3, 1);

		/// <summary>
		/// Pages left behind by forward navigation, kept undisposed. The top is the page Back
		/// restores. The current page is never in this stack.
		/// </summary>
		private readonly Stack<PageNavigator> pageHistory
			= new Stack<PageNavigator>();

		/// <summary>
		/// Snapshot of the designer-created strip controls (Home, Back and both separators).
		/// ClearNavigationButtons removes every strip control not in this set.
		/// </summary>
		private readonly Control[] fixedNavigationControls;

		private readonly SimpleButton homeButton;
		private readonly SimpleButton backButton;

		private PageNavigator currentPage;
		private ManagerNavigationButton[] currentButtons;
		private bool navigationEnabled = true;
		/// <summary>
		/// Last visibility passed to OnParentVisibleChanged. It is forwarded to each page as it is
		/// attached, so a page shown later still learns the current state.
		/// </summary>
		private bool parentVisible;

		private IContainer
			components;

		private PanelControl panelControl;
		private LayoutControl layoutControl;
		private LayoutControlGroup layoutControlGroup;
		private LayoutControlItem layoutControlItemControl;
		private TransitionManager backTransitionManager;
		private TransitionManager forwardTransitionManager;
		private SeparatorControl separatorControlUnderNavigation;
		private LayoutControlItem layoutControlItemSeparator;
		private FlowLayoutPanel flowLayoutPanelNavigation;
		private SimpleButton buttonHome;
		private SimpleButton buttonBack;
		private SeparatorControl separatorControlBeforeBack;
		private LayoutControlItem layoutControlItemNavPanel;
		private SeparatorControl separatorControlBeforeFunctional;

		private bool IsCurrentPageBusy
			=> currentPage?.IsBusy ?? false;

		/// <summary>
		/// Setting this replaces the page buttons in the strip: the old ones are removed before the
		/// new array is stored and added. A null array just leaves the strip cleared.
		/// </summary>
		private ManagerNavigationButton[] CurrentButtons
		{
			get => currentButtons;
			set
			{
				ClearNavigationButtons();
				currentButtons = value;
				AddNavigationButtons(currentButtons);
			}
		}

		/// <summary>
		/// Raises NavigationEnabledChanged only when the value actually changes.
		/// </summary>
		public bool NavigationEnabled
		{
			get => navigationEnabled;
			protected set
			{
				if(navigationEnabled == value)
				{
					return;
				}

				navigationEnabled = value;
				OnNavigationEnabledChanged();
			}
		}

		public event EventHandler NavigationEnabledChanged;

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public SvgImage BackButtonSvgImage
		{
			get => backButton.ImageOptions.SvgImage;
			set => backButton.ImageOptions.SvgImage = value;
		}

		public PageManager()
		{
			InitializeComponent();

			// Must run after InitializeComponent and before any page buttons exist, because it
			// fixes which controls survive clearing.
			fixedNavigationControls = GetNavigationPanelControls().ToArray();

			homeButton = buttonHome;
			backButton = buttonBack;

			homeButton.Padding = buttonPadding;
			homeButton.Margin = buttonMargin;
			backButton.Padding = buttonPadding;
			backButton.Margin = buttonMargin;
			separatorControlBeforeBack.Margin = buttonMargin;
			separatorControlBeforeFunctional.Margin = buttonMargin;

			// Width 0 leaves the width unconstrained and pins only the height. For example, a
			// client height of 40 minus the margin's vertical 3 + 1 gives 36.
			var size = new Size(0, GetButtonHeight());

			homeButton.MinimumSize = size;
			homeButton.MaximumSize = size;
			backButton.MinimumSize = size;
			backButton.MaximumSize = size;
			separatorControlBeforeBack.MinimumSize = size;
			separatorControlBeforeFunctional.MinimumSize = size;

			ApplyFlatStyle(homeButton);
			ApplyFlatStyle(backButton);

			homeButton.Click += OnHomeButtonClick;
			backButton.Click += OnBackButtonClick;
		}

		private void PageManager_Load(object sender, EventArgs e)
		{
		}

		private int GetButtonHeight()
			=> flowLayoutPanelNavigation.ClientSize.Height - buttonMargin.Vertical;

		/// <summary>
		/// Recomputes the strip from the history count and the current page's buttons. It is called
		/// after every attach and every page refresh.
		/// </summary>
		private void UpdateNavigationState()
		{
			var buttons = CurrentButtons;
			var hasButtons = buttons != null
				&& buttons.Any(button => button != null);

			backButton.Visible = CanGoBack();
			homeButton.Visible = CanGoHome();
			backButton.Enabled = IsCurrentPageBusy;
			homeButton.Enabled = IsCurrentPageBusy;

			// This separator sits between Home and Back, so it shows only when both are visible,
			// which means at least two pages in history.
			separatorControlBeforeBack.Visible
				= CanGoBack()
				&& CanGoHome();

			separatorControlBeforeFunctional.Visible
				= (CanGoBack() || CanGoHome())
				&& hasButtons;

			// When there is nothing to show, the navigation row and the line under it are both set
			// to Never, so the page takes the full height.
			var visible = CanGoBack() || CanGoHome() || hasButtons;

			layoutControlItemNavPanel.Visibility = visible
				? LayoutVisibility.Always
				: LayoutVisibility.Never;

			layoutControlItemSeparator.Visibility = layoutControlItemNavPanel.Visibility;
		}

		/// <summary>
		/// With a single history entry, Back already reaches the bottom page, so Home appears only
		/// from two entries on.
		/// </summary>
		private bool CanGoHome()
			=> pageHistory.Count > 1;

		private bool CanGoBack()
			=> pageHistory.Any();

		private IEnumerable<Control> GetNavigationPanelControls()
			=> flowLayoutPanelNavigation.Controls.OfType<Control>();

		/// <summary>
		/// Forward navigation. The current page is detached without disposal and pushed, so Back
		/// can return to it. With animation, the swap runs between the forward transition's start
		/// and end.
		/// </summary>
		public void ShowPage(PageNavigator page, bool animate = true)
		{
			Action show = () => RunInLayoutUpdate(() =>
				{
					if(currentPage != null)
					{
						DetachCurrentPage(false);
						pageHistory.Push(currentPage);
					}

					AttachPage(page);
					UpdateNavigationState();
				});

			if(animate)
			{
				RunTransition(false, show);
			}
			else
			{
				show();
			}
		}

		/// <summary>
		/// Unsubscribes from the page, reports it as hidden and removes it from the panel. The page
		/// is disposed only when the caller passes true. currentPage keeps referring to the
		/// detached page.
		/// </summary>
		private void DetachCurrentPage(bool dispose = false)
		{
			if(currentPage == null)
			{
				return;
			}

			ClearNavigationButtons();

			currentPage.PageChanged -= OnCurrentPageChanged;
			currentPage.Refreshed -= OnCurrentPageRefreshed;

			((IParentDependentVisibilityControl)currentPage).OnParentVisibleChanged(false);

			panelControl.Controls.Remove(currentPage);

			if(dispose)
			{
				currentPage.Dispose();
			}
		}

		/// <summary>
		/// Subscribes to the page, docks it to fill the panel, passes on the stored parent
		/// visibility, then loads the page's buttons into the strip.
		/// </summary>
		private void AttachPage(PageNavigator page)
		{
			currentPage = page;

			currentPage.PageChanged += OnCurrentPageChanged;
			currentPage.Refreshed += OnCurrentPageRefreshed;

			currentPage.Dock = DockStyle.Fill;
			panelControl.Controls.Add(currentPage);

			if(currentPage != null)
			{
				((IParentDependentVisibilityControl)currentPage).OnParentVisibleChanged(parentVisible);
			}

			CurrentButtons = currentPage.Buttons;
		}

		/// <summary>
		/// Copies the controls first, because removing from the live collection while enumerating
		/// it would change it.
		/// </summary>
		private void ClearNavigationButtons()
		{
			var previous
				= GetNavigationPanelControls().ToArray();

			for(var i = 0; i < previous.Length; ++i)
			{
				var control = previous[i];
				if(!fixedNavigationControls.Contains(control))
				{
					flowLayoutPanelNavigation.Controls.Remove(control);
				}
			}

			separatorControlBeforeFunctional.Visible = false;
		}

		/// <summary>
		/// Puts a separator between consecutive page buttons but none before the first, since
		/// separatorControlBeforeFunctional already precedes it. For example, three buttons become
		/// button, separator, button, separator, button.
		/// </summary>
		private void AddNavigationButtons(ManagerNavigationButton[] buttons)
		{
			if(buttons == null)
			{
				return;
			}

			var first = true;

			foreach(var control in CreateNavigationControls(buttons))
			{
				if(!first)
				{
					var separator = CreateSeparator();
					flowLayoutPanelNavigation.Controls.Add(separator);
				}

				flowLayoutPanelNavigation.Controls.Add(control);
				first = false;
			}
		}

		/// <summary>
		/// Null entries are skipped. Controls are created lazily as AddNavigationButtons
		/// enumerates.
		/// </summary>
		private IEnumerable<Control> CreateNavigationControls(ManagerNavigationButton[] buttons)
		{
			foreach(var button in buttons.Where(button => button != null))
			{
				yield return CreateButton(button);
			}
		}

		/// <summary>
		/// Copies the template separator's orientation, margin, padding and size so the added
		/// separators match the designer one.
		/// </summary>
		private SeparatorControl CreateSeparator()
		{
			var template = separatorControlBeforeFunctional;
			var separator = new SeparatorControl()
			{
				LineOrientation = template.LineOrientation,
				Margin = template.Margin,
				Padding = template.Padding,
				Size = template.Size,
				TabStop = template.TabStop
			};

			return separator;
		}

		/// <summary>
		/// AutoSize sizes the width to the content, while the height is pinned to the same value as
		/// Home and Back.
		/// </summary>
		private PageButton CreateButton(ManagerNavigationButton navigationButton)
		{
			var button = new PageButton(navigationButton);
			button.AutoSize = true;
			button.MinimumSize = new Size(0, GetButtonHeight());
			button.MaximumSize = new Size(0, GetButtonHeight());
			ApplyFlatStyle(button);
			return button;
		}

		/// <summary>
		/// Detaches any style controller and gives the button a flat border with no focus
		/// rectangle, and it cannot take focus.
		/// </summary>
		private void ApplyFlatStyle(SimpleButton button)
		{
			button.StyleController = null;
			button.ButtonStyle = BorderStyles.UltraFlat;
			button.ShowFocusRectangle = DefaultBoolean.False;
			button.AllowFocus = false;
		}

		private void OnCurrentPageRefreshed(object sender, EventArgs e)
		{
			UpdateNavigationState();
			NavigationEnabled = IsCurrentPageBusy;
		}

		/// <summary>
		/// A page asks to navigate by raising PageChanged with the target navigator, which is shown
		/// forward with animation.
		/// </summary>
		private void OnCurrentPageChanged(object sender, NavigatorEventArgs e)
		{
			ShowPage(e.Navigator, true);
		}

		/// <summary>
		/// For example, with history [A, B] and current C: C is disposed, B is popped and disposed,
		/// and GoBack then restores A, leaving history empty.
		/// </summary>
		private void GoHome()
		{
			if(!pageHistory.Any())
			{
				return;
			}

			DetachCurrentPage(true);

			while(pageHistory.Count > 1)
			{
				var page = pageHistory.Pop();
				page.Dispose();
			}

			GoBack();
		}

		/// <summary>
		/// Does nothing on empty history; otherwise it restores the top page under the back
		/// transition.
		/// </summary>
		private void GoBack()
		{
			if(!pageHistory.Any())
			{
				return;
			}

			RunTransition(true, NavigateBack);
		}

		/// <summary>
		/// StartTransition captures layoutControl before the action swaps the content
		/// synchronously, and EndTransition then animates to the new state.
		/// </summary>
		private void RunTransition(bool back, Action action)
		{
			var manager = back ? backTransitionManager : forwardTransitionManager;

			manager.StartTransition(layoutControl);
			action();
			manager.EndTransition();
		}

		/// <summary>
		/// Batches the layout changes of a page swap. The finally block ensures EndUpdate runs even
		/// if the action throws.
		/// </summary>
		private void RunInLayoutUpdate(Action action)
		{
			try
			{
				layoutControl.BeginUpdate();

				action();
			}
			finally
			{
				layoutControl.EndUpdate();
			}
		}

		/// <summary>
		/// When called off the control's thread, it re-invokes itself synchronously on it so
		/// handlers run on the UI thread.
		/// </summary>
		protected virtual void OnNavigationEnabledChanged()
		{
			if(InvokeRequired)
			{
				Invoke(new Action(OnNavigationEnabledChanged));
				return;
			}

			NavigationEnabledChanged?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>
		/// Stores the value for pages attached later and forwards it to the current page.
		/// </summary>
		public override void OnParentVisibleChanged(bool visible)
		{
			base.OnParentVisibleChanged(visible);

			parentVisible = visible;

			if(currentPage != null)
			{
				((IParentDependentVisibilityControl)currentPage).OnParentVisibleChanged(parentVisible);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null))
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new Container();
			var resources = new ComponentResourceManager(typeof(PageManager));
			var transition1 = new Transition();
			var slideFadeTransition1 = new SlideFadeTransition();
			var transition2 = new Transition();
			var fadeTransition1 = new FadeTransition();
			layoutControl = new LayoutControl();
			flowLayoutPanelNavigation = new FlowLayoutPanel();
			buttonHome = new SimpleButton();
			separatorControlBeforeBack = new SeparatorControl();
			buttonBack = new SimpleButton();
			separatorControlBeforeFunctional = new SeparatorControl();
			separatorControlUnderNavigation = new SeparatorControl();
			panelControl = new PanelControl();
			layoutControlGroup = new LayoutControlGroup();
			layoutControlItemControl = new LayoutControlItem();
			layoutControlItemSeparator = new LayoutControlItem();
			layoutControlItemNavPanel = new LayoutControlItem();
			backTransitionManager = new TransitionManager(components);
			forwardTransitionManager = new TransitionManager(components);
			((ISupportInitialize)layoutControl).BeginInit();
			layoutControl.SuspendLayout();
			flowLayoutPanelNavigation.SuspendLayout();
			((ISupportInitialize)separatorControlBeforeBack).BeginInit();
			((ISupportInitialize)separatorControlBeforeFunctional).BeginInit();
			((ISupportInitialize)separatorControlUnderNavigation).BeginInit();
			((ISupportInitialize)panelControl).BeginInit();
			((ISupportInitialize)layoutControlGroup).BeginInit();
			((ISupportInitialize)layoutControlItemControl).BeginInit();
			((ISupportInitialize)layoutControlItemSeparator).BeginInit();
			((ISupportInitialize)layoutControlItemNavPanel).BeginInit();
			SuspendLayout();
			// 
			// layoutControl
			// 
			layoutControl.Controls.Add(flowLayoutPanelNavigation);
			layoutControl.Controls.Add(separatorControlUnderNavigation);
			layoutControl.Controls.Add(panelControl);
			resources.ApplyResources(layoutControl, "layoutControl");
			layoutControl.Name = "layoutControl";
			layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(831, 195, 650, 400);
			layoutControl.Root = layoutControlGroup;
			// 
			// flowLayoutPanelNavigation
			// 
			flowLayoutPanelNavigation.Controls.Add(buttonHome);
			flowLayoutPanelNavigation.Controls.Add(separatorControlBeforeBack);
			flowLayoutPanelNavigation.Controls.Add(buttonBack);
			flowLayoutPanelNavigation.Controls.Add(separatorControlBeforeFunctional);
			resources.ApplyResources(flowLayoutPanelNavigation, "flowLayoutPanel_Navigation");
			flowLayoutPanelNavigation.Name = "flowLayoutPanel_Navigation";
			// 
			// buttonHome
			// 
			resources.ApplyResources(buttonHome, "button_Home");
			buttonHome.ImageOptions.SvgImage = (SvgImage)resources.GetObject("button_Home.ImageOptions.SvgImage");
			buttonHome.ImageOptions.SvgImageSize = new Size(24, 24);
			buttonHome.Name = "button_Home";
			// 
			// separatorControlBeforeBack
			// 
			separatorControlBeforeBack.LineOrientation = Orientation.Vertical;
			resources.ApplyResources(separatorControlBeforeBack, "separatorControl_BeforeBack");
			separatorControlBeforeBack.Name = "separatorControl_BeforeBack";
			separatorControlBeforeBack.TabStop = false;
			// 
			// buttonBack
			// 
			resources.ApplyResources(buttonBack, "button_Back");
			buttonBack.ImageOptions.SvgImage = (SvgImage)resources.GetObject("button_Back.ImageOptions.SvgImage");
			buttonBack.ImageOptions.SvgImageSize = new Size(24, 24);
			buttonBack.Name = "button_Back";
			// 
			// separatorControlBeforeFunctional
			// 
			separatorControlBeforeFunctional.LineOrientation = Orientation.Vertical;
			resources.ApplyResources(separatorControlBeforeFunctional, "separatorControl_BeforeFunctional");
			separatorControlBeforeFunctional.Name = "separatorControl_BeforeFunctional";
			separatorControlBeforeFunctional.TabStop = false;
			// 
			// separatorControlUnderNavigation
			// 
			resources.ApplyResources(separatorControlUnderNavigation, "separatorControl_UnderNavigation");
			separatorControlUnderNavigation.Name = "separatorControl_UnderNavigation";
			// 
			// panelControl
			// 
			panelControl.BorderStyle = BorderStyles.NoBorder;
			resources.ApplyResources(panelControl, "panelControl");
			panelControl.Name = "panelControl";
			// 
			// layoutControlGroup
			// 
			resources.ApplyResources(layoutControlGroup, "layoutControlGroup");
			layoutControlGroup.EnableIndentsWithoutBorders = DefaultBoolean.True;
			layoutControlGroup.GroupBordersVisible = false;
			layoutControlGroup.Items.AddRange(new BaseLayoutItem[] {
				layoutControlItemControl,
				layoutControlItemSeparator,
				layoutControlItemNavPanel});
			layoutControlGroup.Name = "Root";
			layoutControlGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			layoutControlGroup.Size = new Size(516, 474);
			layoutControlGroup.TextVisible = false;
			// 
			// layoutControlItemControl
			// 
			layoutControlItemControl.Control = panelControl;
			resources.ApplyResources(layoutControlItemControl, "layoutControlItem_Control");
			layoutControlItemControl.Location = new Point(0, 47);
			layoutControlItemControl.Name = "layoutControlItem_Control";
			layoutControlItemControl.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			layoutControlItemControl.Size = new Size(516, 427);
			layoutControlItemControl.TextSize = new Size(0, 0);
			layoutControlItemControl.TextVisible = false;
			// 
			// layoutControlItemSeparator
			// 
			layoutControlItemSeparator.Control = separatorControlUnderNavigation;
			resources.ApplyResources(layoutControlItemSeparator, "layoutControlItem_Separator");
			layoutControlItemSeparator.Location = new Point(0, 40);
			layoutControlItemSeparator.MaxSize = new Size(0, 7);
			layoutControlItemSeparator.MinSize = new Size(1, 7);
			layoutControlItemSeparator.Name = "layoutControlItem_Separator";
			layoutControlItemSeparator.Padding = new DevExpress.XtraLayout.Utils.Padding(1, 1, 1, 1);
			layoutControlItemSeparator.Size = new Size(516, 7);
			layoutControlItemSeparator.SizeConstraintsType = SizeConstraintsType.Custom;
			layoutControlItemSeparator.TextSize = new Size(0, 0);
			layoutControlItemSeparator.TextVisible = false;
			layoutControlItemSeparator.Visibility = LayoutVisibility.Never;
			// 
			// layoutControlItemNavPanel
			// 
			layoutControlItemNavPanel.Control = flowLayoutPanelNavigation;
			resources.ApplyResources(layoutControlItemNavPanel, "layoutControlItem_NavPanel");
			layoutControlItemNavPanel.Location = new Point(0, 0);
			layoutControlItemNavPanel.MaxSize = new Size(0, 40);
			layoutControlItemNavPanel.MinSize = new Size(1, 40);
			layoutControlItemNavPanel.Name = "layoutControlItem_NavPanel";
			layoutControlItemNavPanel.Size = new Size(516, 40);
			layoutControlItemNavPanel.SizeConstraintsType = SizeConstraintsType.Custom;
			layoutControlItemNavPanel.TextSize = new Size(0, 0);
			layoutControlItemNavPanel.TextVisible = false;
			layoutControlItemNavPanel.Visibility = LayoutVisibility.Never;
			// 
			// backTransitionManager
			// 
			backTransitionManager.FrameCount = 10;
			backTransitionManager.FrameInterval = 100000;
			backTransitionManager.ShowWaitingIndicator = false;
			transition1.BarWaitingIndicatorProperties.Caption = resources.GetString("resource.Caption");
			transition1.BarWaitingIndicatorProperties.Description = resources.GetString("resource.Description");
			transition1.Control = layoutControl;
			transition1.LineWaitingIndicatorProperties.AnimationElementCount = 5;
			transition1.LineWaitingIndicatorProperties.Caption = resources.GetString("resource.Caption1");
			transition1.LineWaitingIndicatorProperties.Description = resources.GetString("resource.Description1");
			transition1.RingWaitingIndicatorProperties.AnimationElementCount = 5;
			transition1.RingWaitingIndicatorProperties.Caption = resources.GetString("resource.Caption2");
			transition1.RingWaitingIndicatorProperties.Description = resources.GetString("resource.Description2");
			transition1.TransitionType = slideFadeTransition1;
			transition1.WaitingIndicatorProperties.Caption = resources.GetString("resource.Caption3");
			transition1.WaitingIndicatorProperties.Description = resources.GetString("resource.Description3");
			backTransitionManager.Transitions.Add(transition1);
			// 
			// forwardTransitionManager
			// 
			forwardTransitionManager.FrameCount = 10;
			forwardTransitionManager.FrameInterval = 100000;
			forwardTransitionManager.ShowWaitingIndicator = false;
			transition2.BarWaitingIndicatorProperties.Caption = resources.GetString("resource.Caption4");
			transition2.BarWaitingIndicatorProperties.Description = resources.GetString("resource.Description4");
			transition2.Control = layoutControl;
			transition2.LineWaitingIndicatorProperties.AnimationElementCount = 5;
			transition2.LineWaitingIndicatorProperties.Caption = resources.GetString("resource.Caption5");
			transition2.LineWaitingIndicatorProperties.Description = resources.GetString("resource.Description5");
			transition2.RingWaitingIndicatorProperties.AnimationElementCount = 5;
			transition2.RingWaitingIndicatorProperties.Caption = resources.GetString("resource.Caption6");
			transition2.RingWaitingIndicatorProperties.Description = resources.GetString("resource.Description6");
			transition2.TransitionType = fadeTransition1;
			transition2.WaitingIndicatorProperties.Caption = resources.GetString("resource.Caption7");
			transition2.WaitingIndicatorProperties.Description = resources.GetString("resource.Description7");
			forwardTransitionManager.Transitions.Add(transition2);
			// 
			// PageManager
			// 
			AutoScaleMode = AutoScaleMode.Inherit;
			Controls.Add(layoutControl);
			Name = "PageManager";
			resources.ApplyResources(this, "$this");
			Load += PageManager_Load;
			((ISupportInitialize)layoutControl).EndInit();
			layoutControl.ResumeLayout(false);
			flowLayoutPanelNavigation.ResumeLayout(false);
			flowLayoutPanelNavigation.PerformLayout();
			((ISupportInitialize)separatorControlBeforeBack).EndInit();
			((ISupportInitialize)separatorControlBeforeFunctional).EndInit();
			((ISupportInitialize)separatorControlUnderNavigation).EndInit();
			((ISupportInitialize)panelControl).EndInit();
			((ISupportInitialize)layoutControlGroup).EndInit();
			((ISupportInitialize)layoutControlItemControl).EndInit();
			((ISupportInitialize)layoutControlItemSeparator).EndInit();
			((ISupportInitialize)layoutControlItemNavPanel).EndInit();
			ResumeLayout(false);
		}

		private void OnHomeButtonClick(object sender, EventArgs e)
		{
			GoHome();
		}

		private void OnBackButtonClick(object sender, EventArgs e)
		{
			GoBack();
		}

		private void NavigateBack()
		{
			RunInLayoutUpdate(RestorePreviousPage);
		}

		/// <summary>
		/// The popped page becomes current and is not pushed back, so history shrinks by one.
		/// GoBack ensures the stack is non-empty.
		/// </summary>
		private void RestorePreviousPage()
		{
			DetachCurrentPage(true);

			var page = pageHistory.Pop();
			AttachPage(page);

			UpdateNavigationState();
		}

		/// <summary>
		/// Mirrors a ManagerNavigationButton: text, tooltip, enabled state and images are copied at
		/// construction and again on each PropertyChanged. Clicks are forwarded through
		/// PerformClick, so the source's own handlers do the work.
		/// </summary>
		private class PageButton : SimpleButton
		{
			private readonly ManagerNavigationButton source;

			public PageButton(ManagerNavigationButton button)
			{
				if(button == null)
				{
					throw new ArgumentNullException(nameof(button));
				}

				source = button;

				source.PropertyChanged += OnSourcePropertyChanged;
				UpdateFromSource();
				Click += OnButtonClick;
			}

			private void UpdateFromSource()
			{
				Text = source.Text;
				ToolTip = source.ToolTip;
				Enabled = source.Enabled;
				ImageOptions.SvgImage = source.ImageOptions.SvgImage;
				ImageOptions.SvgImageSize = source.ImageOptions.SvgImageSize;
				ImageOptions.Image = source.ImageOptions.Image;
			}

			private void OnSourcePropertyChanged(object sender, PropertyChangedEventArgs e)
			{
				UpdateFromSource();
			}

			private void OnButtonClick(object sender, EventArgs e)
			{
				source.PerformClick();
			}
		}
	}
}
