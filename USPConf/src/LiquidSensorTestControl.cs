/*
 * Test panel where one track bar sets the fill level of five liquid sensor controls at once (two
 * tank, two slim, one combined), and clicking the combined control switches its display mode. The
 * change handler scales the bar position to a percentage, so all five show the same value after
 * each move.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using USPConf.Controls.Sensors.LiquidSensorControl;

internal class LiquidSensorTestControl : XtraUserControl {
    private System.ComponentModel.IContainer components;
    private SlimLiquidSensorControl slimLiquidSensorControl2;
    private SlimLiquidSensorControl slimLiquidSensorControl1;
    private TankLiquidSensorControl tankLiquidSensorControl2;
    private TankLiquidSensorControl tankLiquidSensorControl1;
    private TrackBarControl trackBarControl_Level;
    private CombinedLiquidSensorControl combinedLiquidSensorControl1;

    /// <summary>
    /// Gives layout a fixed 316×77 floor instead of the base default.
    /// </summary>
    protected override Size DefaultMinimumSize => _defaultMinimumSize;

    private readonly Size _defaultMinimumSize = new Size( 316, 77 );

    #region Constructor

    public LiquidSensorTestControl()
    {
        InitializeComponent();
    }

    #endregion // Constructor

    #region Handlers

    /// <summary>
    /// The bar runs 0..500, so dividing by 5.0 gives 0.0..100.0 in steps of 0.2; e.g. position 250
    /// becomes 50.0 for every sensor.
    /// </summary>
    private void trackBarControl_Level_EditValueChanged(object sender, EventArgs e)
    {
        var selectLevelValue = trackBarControl_Level.Value / 5.0;
        slimLiquidSensorControl1.FillPercent = selectLevelValue;
        tankLiquidSensorControl1.FillPercent = selectLevelValue;
        combinedLiquidSensorControl1.FillPercent = selectLevelValue;
        tankLiquidSensorControl2.FillPercent = selectLevelValue;
        slimLiquidSensorControl2.FillPercent = selectLevelValue;
    }

    private void combinedLiquidSensorControl1_Click ( object sender, EventArgs e )
    {
        // Adding 1 and masking with 1 flips the underlying value between 0 and 1, so the mode
        // alternates between the two MeasurementUnits members with those values; any other value
        // is folded into that pair.
        this.combinedLiquidSensorControl1.Mode = (MeasurementUnits)( ( (int)this.combinedLiquidSensorControl1.Mode + 1 ) & 1 );
    }

    #endregion // Handlers

    #region Methods

    protected override void Dispose( bool disposing )
    {
        if ( disposing && ( components != null ) )
        {
            components.Dispose();
        }
        base.Dispose( disposing );
    }

    #endregion // Methods

    #region Designer

    private void InitializeComponent()
    {
        this.trackBarControl_Level = new DevExpress.XtraEditors.TrackBarControl();
        this.combinedLiquidSensorControl1 = new USPConf.Controls.Sensors.LiquidSensorControl.CombinedLiquidSensorControl();
        this.slimLiquidSensorControl2 = new USPConf.Controls.Sensors.LiquidSensorControl.SlimLiquidSensorControl();
        this.slimLiquidSensorControl1 = new USPConf.Controls.Sensors.LiquidSensorControl.SlimLiquidSensorControl();
        this.tankLiquidSensorControl2 = new USPConf.Controls.Sensors.LiquidSensorControl.TankLiquidSensorControl();
        this.tankLiquidSensorControl1 = new USPConf.Controls.Sensors.LiquidSensorControl.TankLiquidSensorControl();
        ((System.ComponentModel.ISupportInitialize)(this.trackBarControl_Level)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.trackBarControl_Level.Properties)).BeginInit();
        this.SuspendLayout();
        // 
        // trackBarControl_Level
        // 
        this.trackBarControl_Level.EditValue = 10;
        this.trackBarControl_Level.Location = new System.Drawing.Point( 3, 5 );
        this.trackBarControl_Level.Name = "trackBarControl_Level";
        this.trackBarControl_Level.Properties.AutoSize = false;
        this.trackBarControl_Level.Properties.LabelAppearance.Options.UseTextOptions = true;
        this.trackBarControl_Level.Properties.LabelAppearance.TextOptions.HAlignment = ((DevExpress.Utils.HorzAlignment)( ( DevExpress.Utils.HorzAlignment.Center | DevExpress.Utils.HorzAlignment.Center ) ));
        this.trackBarControl_Level.Properties.Maximum = 500;
        this.trackBarControl_Level.Properties.TickFrequency = 5;
        this.trackBarControl_Level.Properties.TickStyle = System.Windows.Forms.TickStyle.None;
        this.trackBarControl_Level.Size = new System.Drawing.Size( 310, 20 );
        this.trackBarControl_Level.TabIndex = 8;
        this.trackBarControl_Level.Value = 10;
        this.trackBarControl_Level.EditValueChanged += new System.EventHandler( this.trackBarControl_Level_EditValueChanged );
        // 
        // combinedLiquidSensorControl1
        // 
        this.combinedLiquidSensorControl1.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
                    | System.Windows.Forms.AnchorStyles.Left )));
        this.combinedLiquidSensorControl1.FillPercent = 0D;
        this.combinedLiquidSensorControl1.Location = new System.Drawing.Point( 240, 31 );
        this.combinedLiquidSensorControl1.Name = "combinedLiquidSensorControl1";
        this.combinedLiquidSensorControl1.Mode = MeasurementUnits.Percent;
        this.combinedLiquidSensorControl1.Size = new System.Drawing.Size( 73, 154 );
        this.combinedLiquidSensorControl1.TabIndex = 13;
        this.combinedLiquidSensorControl1.Click += new System.EventHandler( this.combinedLiquidSensorControl1_Click );
        // 
        // slimLiquidSensorControl2
        // 
        this.slimLiquidSensorControl2.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
                    | System.Windows.Forms.AnchorStyles.Left )));
        this.slimLiquidSensorControl2.FillPercent = 30D;
        this.slimLiquidSensorControl2.Location = new System.Drawing.Point( 204, 31 );
        this.slimLiquidSensorControl2.Name = "slimLiquidSensorControl2";
        this.slimLiquidSensorControl2.Size = new System.Drawing.Size( 30, 218 );
        this.slimLiquidSensorControl2.TabIndex = 11;
        // 
        // slimLiquidSensorControl1
        // 
        this.slimLiquidSensorControl1.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
                    | System.Windows.Forms.AnchorStyles.Left )));
        this.slimLiquidSensorControl1.FillPercent = 30D;
        this.slimLiquidSensorControl1.Location = new System.Drawing.Point( 168, 31 );
        this.slimLiquidSensorControl1.Name = "slimLiquidSensorControl1";
        this.slimLiquidSensorControl1.Size = new System.Drawing.Size( 30, 116 );
        this.slimLiquidSensorControl1.TabIndex = 12;
        // 
        // tankLiquidSensorControl2
        // 
        this.tankLiquidSensorControl2.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
                    | System.Windows.Forms.AnchorStyles.Left )));
        this.tankLiquidSensorControl2.FillPercent = 30D;
        this.tankLiquidSensorControl2.Location = new System.Drawing.Point( 109, 31 );
        this.tankLiquidSensorControl2.Name = "tankLiquidSensorControl2";
        this.tankLiquidSensorControl2.Size = new System.Drawing.Size( 53, 44 );
        this.tankLiquidSensorControl2.TabIndex = 9;
        // 
        // tankLiquidSensorControl1
        // 
        this.tankLiquidSensorControl1.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
                    | System.Windows.Forms.AnchorStyles.Left )));
        this.tankLiquidSensorControl1.FillPercent = 30D;
        this.tankLiquidSensorControl1.Location = new System.Drawing.Point( 3, 31 );
        this.tankLiquidSensorControl1.Name = "tankLiquidSensorControl1";
        this.tankLiquidSensorControl1.Size = new System.Drawing.Size( 100, 176 );
        this.tankLiquidSensorControl1.TabIndex = 10;
        // 
        // LiquidSensorControlTest
        // 
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
        this.Controls.Add( this.combinedLiquidSensorControl1 );
        this.Controls.Add( this.slimLiquidSensorControl2 );
        this.Controls.Add( this.slimLiquidSensorControl1 );
        this.Controls.Add( this.tankLiquidSensorControl2 );
        this.Controls.Add( this.tankLiquidSensorControl1 );
        this.Controls.Add( this.trackBarControl_Level );
        this.Name = "LiquidSensorControlTest";
        this.Size = new System.Drawing.Size( 316, 255 );
        ( (System.ComponentModel.ISupportInitialize)( this.trackBarControl_Level.Properties ) ).EndInit();
        ( (System.ComponentModel.ISupportInitialize)( this.trackBarControl_Level ) ).EndInit();
        this.ResumeLayout( false );
        this.PerformLayout();

    }
    #endregion // Designer
}
