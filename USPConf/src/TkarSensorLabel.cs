/*
 * Shows a Tkar sensor's connection state as label text coloured from the current skin palette.
 * Assigning Sensor subscribes to its Changed event, and each change rebuilds the text and colour
 * through UpdateStatusText. Changes raised off the UI thread are marshalled back before the label
 * is touched, and the subscription is dropped when another sensor is assigned or the label is
 * disposed.
 */
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.Utils.Design;
using DevExpress.Utils.Svg;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using USPConf.Controls;
using USPConf.Controls.Sensors;
using USPConf.Properties;
using USPConf.Sensors;

internal class TkarSensorLabel : LabelControl
{
  private ITkamSensorInfo sensor;
  private bool hideText;

  public ITkamSensorInfo Sensor
  {
    get => this.sensor;
    set
    {
      // The handler is detached from the previous sensor first, so a replaced sensor no longer
      // updates this label.
      if (this.sensor != null)
        this.sensor.Changed -= new EventHandler(this.OnSensorChanged);
      this.sensor = value;
      if (this.sensor != null)
      {
        this.sensor.Changed += new EventHandler(this.OnSensorChanged);
        this.RefreshText();
      }
    }
  }

  [Browsable(true)]
  [DefaultValue(false)]
  public bool HideText
  {
    get => this.hideText;
    set => this.hideText = value;
  }

  public TkarSensorLabel()
  {
    this.InitializeComponent();

    // With no sensor in the designer, the label previews the connected text in the second accent
    // colour.
    if (this.DesignMode && Sensor == null)
    {
      SetText(GetConnectedText(), GetPaletteColor(SensorControlBase.AccentColorTwo));
    }
  }

  private void OnSensorChanged(object a, EventArgs b)
  {
    if (this.InvokeRequired)
    {
      // TryInvoke runs InvokeSensorChanged on the UI thread, which calls this method again and
      // takes the else branch there.
      ResisableXtraUserControl.TryInvoke((Control)this, new Action(this.InvokeSensorChanged));
    }
    else
    {
      // A change arriving after disposal is ignored, so a disposed control is not updated.
      if (this.Disposing || this.IsDisposed)
        return;
      this.RefreshText();
    }
  }

  private void RefreshText()
  {
    this.UpdateStatusText();
    // Raising OnSizeChanged lets the layout react to the width of the new text.
    this.OnSizeChanged(EventArgs.Empty);
  }

  private void SetText(string a, Color b)
  {
    this.Text = a;
    this.Appearance.Options.UseForeColor = true;
    this.Appearance.ForeColor = b;
  }

  protected virtual void UpdateStatusText()
  {
    ITkamSensorInfo a = this.sensor;
    if (a != null)
    {
      this.SetText(this.GetStatusText(a), this.GetStatusColor(a));
    }
    else
    {
      // With no sensor the label shows "-" in the second accent colour.
      this.SetText("-", this.GetPaletteColor(SensorControlBase.AccentColorTwo));
    }
  }

  protected string GetStatusText(ITkamSensorInfo a)
  {
    return a.Disconnected ? Resources.TklsErrorDisconnected : this.GetConnectedText();
  }

  /// <summary>
  /// With HideText set, the connected state shows empty text, while a disconnected sensor still
  /// shows its error text.
  /// </summary>
  protected string GetConnectedText() => this.hideText ? string.Empty : Resources.TklsErrorNone;

  private Color GetStatusColor(ITkamSensorInfo a)
  {
    return this.GetPaletteColor(a.Disconnected ? SensorControlBase.AccentColorOne : SensorControlBase.AccentColorTwo);
  }

  private Color GetPaletteColor(Color a)
  {
    // Colours are looked up in the skin's SVG palette for the normal state, so the accent colours
    // follow the active look and feel.
    ISvgPaletteProvider svgPalette = SvgPaletteHelper.GetSvgPalette(this.LookAndFeel, ObjectState.Normal);
    return svgPalette.GetColor(a);
  }

  protected override void Dispose(bool a)
  {
    // The event is detached only on explicit disposal, so the sensor keeps no reference to a
    // disposed label.
    if (a && this.sensor != null)
      this.sensor.Changed -= new EventHandler(this.OnSensorChanged);
    base.Dispose(a);
  }

  private void InitializeComponent()
  {
  }

  private void InvokeSensorChanged() => this.OnSensorChanged((object)null, EventArgs.Empty);
}
