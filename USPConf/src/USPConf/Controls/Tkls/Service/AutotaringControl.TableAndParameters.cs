/*
 * Handles the autotaring panel's toolbar actions and status display. Apply raises the
 * parameters-changed notification, and BuildParameters reads the editors into an
 * AutotaringParameters object. Save writes the current taring values to a tab-separated,
 * comma-separated or Excel file chosen in a dialog. UpdateLabels refreshes the pump, volume, flow
 * and level labels from the active session. The session is enabled only while the parent is
 * visible.
 */
namespace USPConf.Controls.Tkls.Service
{
  using System;
  using System.Linq;
  using System.Windows.Forms;
  using Devices;
  using Devices.Tkls;
  using Devices.Tkls.Internal;
  using DevExpress.Utils;
  using DevExpress.XtraBars;
  using DevExpress.XtraEditors;
  using DevExpress.XtraEditors.Controls;
  using DevExpress.XtraEditors.Repository;
  using DevExpress.XtraGrid;
  using DevExpress.XtraGrid.Columns;
  using DevExpress.XtraGrid.Views.Grid;
  using NLog;
  using Properties;
  using AutoManualTaring;

  internal partial class AutotaringControl : ControlBase, IParentDependentVisibilityControl
  {
    private void OnApplyClick(object sender, ItemClickEventArgs e)
    {
      // Apply does not read the editors here; it only notifies subscribers.
      RaiseParametersChanged();
    }

    private void OnSaveTableClick(object sender, ItemClickEventArgs e)
    {
      // Copying the values once means the emptiness check and the write see the same list.
      var values = taringValues.ToList();
      
      if (!values.Any()) 
      { 
        MessageDialog.Show(this, Resources.TklsTaringTaringTableIsEmptyMessage, Resources.TklsTaringCantSaveCaption, MessageBoxIcon.Exclamation);
        return;
      }
      
      // Without a device there is no name for the default file name, so the save stops silently.
      if (!(device?.Device is { } tklsDevice)) return;
      
      var dialog = new SaveFileDialog();
      dialog.FileName = "AutoTaringTable_" + tklsDevice.Name;
      dialog.AddExtension = false;
      dialog.CheckPathExists = true;
      dialog.Filter = string.Join("|",
        $"{Resources.TklsTaringFileFormatText} (*.tsv, *.txt)|*.tsv;*.txt",
        $"{Resources.TklsTaringFileFormatText} (*.csv, *.txt)|*.csv;*.txt",
        $"{Resources.TklsTaringFileFormatExcel} (*.xlsx)|*.xlsx;" 
        );
      if (dialog.ShowDialog(this) == DialogResult.Cancel) return;

      // FilterIndex is 1-based and follows the filter order: 1 gives tab-separated, 2 gives the
      // writer's default separator, and 3 gives Excel. Any other index gives null and nothing is
      // written.
      AutoTaringWriter serializer = dialog.FilterIndex switch
      {
        1 => new AutoTaringWriter(new CsvTableWriter("\t")),
        2 => new AutoTaringWriter(new CsvTableWriter()),
        3 => new AutoTaringWriter(new ExcelExporter()),
        _ => null
      };
      if (serializer == null) return;

      // A write failure is logged with the path and shown as an error status; it is not rethrown.
      try
      {
        serializer.WriteToFile(dialog.FileName, values);
        PublishText(Resources.StatusMessageTaringTableSavedToFileSuccessfully);
      }
      catch (Exception exception)
      {
        logger.Error(exception, $"Can't save taring table to file \"{dialog.FileName}\"");
        PublishError(ControlMode.Error, Resources.StatusMessageTaringTableSaveToFileError, null);
      }
    }

    /// <summary>
    /// Returns false once the store or the dialog yields a non-empty password, which is left in the
    /// out parameter. It returns true only when both yield null or empty.
    /// </summary>
    private bool TryGetTableFileName(IDevice device, out string password)
    {
      password = AppServices.PasswordStore.GetPassword(device);
      if (!string.IsNullOrEmpty(password)) return false;

      password = GetDefaultFileName();
      if (!string.IsNullOrEmpty(password)) return false;

      return true;
    }

    private string GetDefaultFileName()
    {
      return ControlDialogs.ShowPasswordDialog(this, Resources.TklsRequestPasswordCaptionAutotaring);
    }

    private AutotaringParameters BuildParameters()
    {
      // The int casts truncate, so an editor value of 12.7 becomes 12. ImpulsesPerLiter is passed
      // as is.
      return new AutotaringParameters
      {
        TankVolume = (int)tankVolumeEditor.Value,
        TaringPoints = (int)pointsCountEditor.Value,
        TotalVolume = (int)totalVolumeEditor.Value,
        ImpulsesPerLiter = impulsesPerLiterEditor.Value,
        Deviation = (int)deviationEditor.Value,
        StabilizationTime = (int)stabilizationTimeEditor.Value
      };
    }

    private void UpdateLabels()
    {
      // The local copy makes the null check and every read below use the same session instance.
      var tracker = session;
      if (tracker?.Status == null) return;

      // The deviation label carries the pump on/off text and its power icon.
      deviationLabel.Text = tracker.Status.PumpEnabled ? Resources.TklsAutotaringPumpEnabled : Resources.TklsAutotaringPumpDisabled;
      deviationLabel.ImageOptions.SvgImage = tracker.Status.PumpEnabled ? Resources.ImagePowerOn : Resources.ImagePowerOff;
      tankVolumeLabel.Text = string.Format(Resources.TklsAutotaringFilledLiters, tracker.Volume);
      impulsesLabel.Text = string.Format(Resources.TklsAutotaringPumpPerfomance, tracker.FlowRate);
      // ADC mode shows the raw level with thousands separators and no units, while other modes
      // show the frequency in hertz.
      stabilizationLabel.Text = TaringParameter == AutoManualTaringParameter.Adc
        ? tracker.LevelValue.ToString("N0")
        : string.Format(Resources.SpinEditMaskAndUnitsFormat, tracker.FrequencyValue.ToString("N0"), Resources.ValueUnitsHertz);
    }

    public override void OnParentVisibleChanged(bool visible)
    {
      base.OnParentVisibleChanged(visible);
      // The flag is kept even when there is no session yet, so only an existing session is toggled
      // here.
      isAutoMode = visible;
      if (session != null)
      {
        session.Enabled = isAutoMode;
      }
    }

    protected virtual void RaiseParametersChanged()
    {
      parametersChanged?.Invoke(this, EventArgs.Empty);
    }
  }
}
