/*
 * Hosts a row of virtual TKLS controls for calibration tests. It starts with two controls and adds
 * one more each time the Add button is clicked. Each new control is placed to the left of the
 * empty space, and then every item in Root is resized to the same width. The device of each
 * control goes into a static list shared by every instance of the form and exposed through static
 * properties. Because the index counter is static too, serial numbers keep rising across form
 * instances.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Devices.Tkam;
using Devices.Tkls;
using USPConf.Controls;
using USPConf.Virtual;
using DevExpress.XtraEditors;

// Для тарировки
internal class VirtualTklsForm : XtraForm
{
    /// <summary>
    /// Shared by all forms and incremented before use in Add, so the first control gets 80000001
    /// and the second 80000002.
    /// </summary>
    private static int _virtualDeviceIndex = 80000000;

    /// <summary>
    /// These lists are not cleared here, so devices from earlier forms remain in them.
    /// </summary>
    private static readonly List<ITklsDevice> _virtualTklsDevices;
    private static readonly List<ITkamDevice> _virtualTkamDevices;

    private System.ComponentModel.IContainer components;
    private NoCustomizationLayoutControl layoutControl;
    private DevExpress.XtraLayout.LayoutControlGroup Root;
    private SimpleButton button_Add;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItem_Add;
    private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem;

    public static List<ITklsDevice> TklsDevices => _virtualTklsDevices;

    public static List<ITkamDevice> TkamDevices => _virtualTkamDevices;

    static VirtualTklsForm()
    {
        _virtualTkamDevices = new List<ITkamDevice>();
        _virtualTklsDevices = new List<ITklsDevice>();
    }

    public VirtualTklsForm()
    {
        InitializeComponent();

        // Добавление двух TKLS по умолчанию
        button_Add_Click(this, null);
        // Calls the handler directly with null arguments, which is harmless because Add reads
        // neither argument.
        button_Add_Click(this, null);
    }

    private void button_Add_Click(object sender, System.EventArgs e)
    {
        Add();
    }

    private void Add()
    {
        var control = new VirtualTklsControl(++_virtualDeviceIndex);

        var layoutControlItem = layoutControl.AddItem();
        layoutControlItem.Control = control;

        // Inserting the item left of the empty space keeps the empty space to the right of the new
        // control.
        layoutControlItem.Move(emptySpaceItem, DevExpress.XtraLayout.Utils.InsertType.Left);

        // Integer division: when Root is 800 wide and holds 3 items, each item gets 266, which
        // leaves 2 pixels unassigned.
        var width = layoutControl.Root.Width / layoutControl.Root.Items.Count;
        // Every item in Root is resized, including the Add button's item and the empty space item.
        foreach (DevExpress.XtraLayout.LayoutControlItem item in layoutControl.Root.Items)
        {
            item.Width = width;
        }

        // Each call adds one entry, so the form's two default controls put two devices into
        // TklsDevices.
        _virtualTklsDevices.Add(control.Device);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.layoutControl = new NoCustomizationLayoutControl();
        this.button_Add = new DevExpress.XtraEditors.SimpleButton();
        this.Root = new DevExpress.XtraLayout.LayoutControlGroup();
        this.layoutControlItem_Add = new DevExpress.XtraLayout.LayoutControlItem();
        this.emptySpaceItem = new DevExpress.XtraLayout.EmptySpaceItem();
        ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
        this.layoutControl.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.Root)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_Add)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem)).BeginInit();
        this.SuspendLayout();
        // 
        // layoutControl
        // 
        this.layoutControl.Controls.Add(this.button_Add);
        this.layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
        this.layoutControl.Location = new System.Drawing.Point(0, 0);
        this.layoutControl.Name = "layoutControl";
        this.layoutControl.Root = this.Root;
        this.layoutControl.Size = new System.Drawing.Size(800, 593);
        this.layoutControl.TabIndex = 0;
        this.layoutControl.Text = "layoutControl1";
        // 
        // button_Add
        // 
        this.button_Add.Location = new System.Drawing.Point(12, 12);
        this.button_Add.Name = "button_Add";
        this.button_Add.Size = new System.Drawing.Size(776, 22);
        this.button_Add.StyleController = this.layoutControl;
        this.button_Add.TabIndex = 4;
        this.button_Add.Text = "Добавить";
        this.button_Add.Click += new System.EventHandler(this.button_Add_Click);
        // 
        // Root
        // 
        this.Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
        this.Root.GroupBordersVisible = false;
        this.Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
        this.layoutControlItem_Add,
        this.emptySpaceItem});
        this.Root.Name = "Root";
        this.Root.Size = new System.Drawing.Size(800, 593);
        this.Root.TextVisible = false;
        // 
        // layoutControlItem_Add
        // 
        this.layoutControlItem_Add.Control = this.button_Add;
        this.layoutControlItem_Add.Location = new System.Drawing.Point(0, 0);
        this.layoutControlItem_Add.Name = "layoutControlItem_Add";
        this.layoutControlItem_Add.Size = new System.Drawing.Size(780, 26);
        this.layoutControlItem_Add.TextSize = new System.Drawing.Size(0, 0);
        this.layoutControlItem_Add.TextVisible = false;
        // 
        // emptySpaceItem
        // 
        this.emptySpaceItem.AllowHotTrack = false;
        this.emptySpaceItem.Location = new System.Drawing.Point(0, 26);
        this.emptySpaceItem.Name = "emptySpaceItem";
        this.emptySpaceItem.Size = new System.Drawing.Size(780, 547);
        this.emptySpaceItem.TextSize = new System.Drawing.Size(0, 0);
        // 
        // VirtualTklsForm
        // 
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
        this.ClientSize = new System.Drawing.Size(800, 593);
        this.Controls.Add(this.layoutControl);
        this.MaximizeBox = false;
        this.Name = "VirtualTklsForm";
        this.Text = "DEBUG: Виртуальные TKLS для теста тарировки";
        ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
        this.layoutControl.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.Root)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_Add)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem)).EndInit();
        this.ResumeLayout(false);
    }

    #endregion
}
