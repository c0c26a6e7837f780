/*
 * Base user control for the output editors: it keeps the two state objects given at construction
 * and an optional sensor whose Changed event it subscribes to. The explicit ITkamParamsHandler
 * members forward to virtual FillParams, ApplyParams and Refresh, which throw unless a derived
 * editor overrides them. It calls OnXtraSizeChanged again whenever the parent becomes visible.
 */
using System;
using System.Collections.Generic;
using USPConf.Sensors;

// ReSharper disable once CheckNamespace
namespace USPConf.Controls.Tkam.Configuration.OutputConfig.Editors
{
    // ReSharper disable once InconsistentNaming
    internal class InnerTkamOutputEditorBase : ResisableXtraUserControl, ITkamParamsHandler, IParentDependentVisibilityControl
    {
        protected const bool IsActive = true;

        protected readonly PumpState Context;
        protected readonly ValveState Owner;

        private TkamSensor source;

        protected InnerTkamOutputEditorBase(PumpState context, ValveState owner)
        {
            Context = context;
            Owner = owner;
        }

        [Obsolete("Не для использования, для дизайнера формы", true)]
        // ReSharper disable once UnusedMember.Local
        protected InnerTkamOutputEditorBase()
        {
        }

        public virtual TkamSensor Source
        {
            get { return source; }
            set
            {
                // Detaching from the previous sensor first means a replaced sensor no longer calls
                // this editor, and reassigning the same sensor does not subscribe twice.
                if (source != null)
                    source.Changed -= OnSourceChanged;

                source = value;

                if (source != null) source.Changed += OnSourceChanged;
            }
        }

        /// <summary>
        /// Does nothing by default; derived editors override it to react to sensor changes.
        /// </summary>
        protected virtual void OnSourceChanged(object sender, EventArgs e)
        {
            // nothing
        }

        protected readonly TimeSpan MinDelay = TimeSpan.Zero;
        /// <summary>
        /// 0xFF_FF seconds is 65535 s, about 18 h 12 min 15 s.
        /// </summary>
        protected readonly TimeSpan MaxDelay = TimeSpan.FromSeconds(0xFF_FF);

        /// <summary>
        /// Pairs the display texts "0" and "1" with false and true.
        /// </summary>
        protected IEnumerable<object> EnumerateItems()
        {
            yield return new DisplayValuePair<string, bool>("0", false);
            yield return new DisplayValuePair<string, bool>("1", true);
        }

        /// <summary>
        /// Derived editors must override this and the next two methods, because the interface calls
        /// route here.
        /// </summary>
        public virtual void FillParams(ref Devices.Tkam.WritableTkamParams params_)
        {
            throw new NotSupportedException();
        }

        public virtual void ApplyParams(Devices.Tkam.ReadableTkamParams configParams)
        {
            throw new NotSupportedException();
        }

        public virtual void Refresh()
        {
            throw new NotSupportedException();
        }

        void ITkamParamsHandler.ReadParams(ref Devices.Tkam.WritableTkamParams params_)
        {
            FillParams(ref params_);
        }

        void ITkamParamsHandler.WriteParams(Devices.Tkam.ReadableTkamParams configParams)
        {
            ApplyParams(configParams);
        }

        void ITkamParamsHandler.Reset()
        {
            Refresh();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // InnerTkamOutputEditorBase
            // 
            this.Name = "InnerTkamOutputEditorBase";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Only becoming visible reruns OnXtraSizeChanged; becoming hidden does nothing.
        /// </summary>
        public void OnParentVisibleChanged(bool isVisible)
        {
            if (isVisible)
                OnXtraSizeChanged();
        }
    }
}
