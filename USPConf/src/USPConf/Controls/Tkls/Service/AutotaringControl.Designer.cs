using DevExpress.XtraEditors.TableLayout;
using System.ComponentModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using USPConf.Controls.Tkls.Dialog;
using USPConf.DataLayer;
using USPConf.DataLayer.Abstractions;
using USPConf.Devices;
using USPConf.Extensions;
using DevExpress.Utils.Extensions;
using USPConf.Controls.Processing;
using DevExpress.XtraEditors;
using DevExpress.XtraBars.Docking;
using static USPConf.Controls.Tkls.Service.VibrationControl;
using USPConf.App;
using USPConf.DataLayer.Models;
using System.Data.Entity;
using USPConf.Modules;
using USPConf.DataLayer.Extensions;
using DevExpress.XtraBars;
using static USPConf.DataLayer.Abstractions.DataExtensionsBase;
using DevExpress.XtraBars.Helpers;
using USPConf.Devices.TKLS;
using USPConf.DataLayer.Enums;
using USPConf.Controls.Dialogs;
using USPConf.Controls.Tkls.Dialog.Operations;
using static System.Windows.Forms.VisualStyles.VisualStyleElement;
using USPConf.Controls.Tkls.Dialog.Operations.Vibration;
using USPConf.Controls.Tkls.Service.Torque;
using USPConf.Extensions;
using USPConf.Controls.Tkls.Service.Temperature;
using DevExpress.XtraEditors.Repository;
using USPConf.Classes;
using USPConf.Modules.ReportsBuilder;
using NLog;
using SharedSource;
using USPConf.Modules.ReportsBuilder.Abstractions;
using USPConf.Controls.Tkls.Service.Interfaces;

namespace USPConf.Controls.Tkls.Service
{
    internal partial class AutotaringControl : ControlBase, IParentDependentVisibilityControl
    {
        private IContainer components = null;
        private NoCustomizationLayoutControl layoutControl = null;

        private async Task ApplyAutotaringAsync()
        {
            string[] items = Enum.GetNames(typeof(TaringTrigger));
            for (int i = 0; i < items.Length; i++)
            {
                items[i] = PropertiesControl.GetDescriptions(typeof(TaringTrigger)).First(x => x.Key == items[i]).Value;
            }
            cbbAdjustments.Properties.Items.AddRange(items);
            using var context = GetContext();

            var profile = context.GetProfile().ProfilesAutotarings.FirstOrDefault(x => x.ProfileId == Settings.LastProfileId);
            if (profile == null)
            {
                numericUpDown1.Value = (decimal)(AutotaringManager.TaringValue * 2);
                toggleSwitch1.IsOn = false;
                cbbAdjustments.SelectedItems.Clear();
                toggleSwitch2.IsOn = true;
            }
            else
            {
                numericUpDown1.Value = (decimal)(profile.FaultTolerance * 2);
                toggleSwitch1.IsOn = profile.Enabled;
                cbbAdjustments.SelectedItems.Clear();
                cbbAdjustments.SelectedItems.Add(PropertiesControl.GetDescriptions(typeof(TaringTrigger)).First(x => x.Key == Enum.GetName(typeof(TaringTrigger), profile.TriggerType)).Value);
                toggleSwitch2.IsOn = profile.PartBounds;
            }
        }

        private void PerformWithUpdate(Action act)
        {
            try
            {
                layoutControl.BeginUpdate();
                act();
            }
            finally
            {
                layoutControl.EndUpdate();
            }
        }
    }
}
