/*
 * Models a bindable navigation button that holds text, tooltip, enabled state and image options,
 * and raises Click when PerformClick is called. Each property setter follows one pattern: compare,
 * store, then notify with the caller's property name. PropertyChanged fires only when a value
 * actually differs from the stored one.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Bars = DevExpress.XtraBars;
using DevExpress.Utils.Svg;
using DevExpress.XtraEditors;

namespace USPConf.Controls.Paging {
    public class ManagerNavigationButton : INotifyPropertyChanged {
        public event PropertyChangedEventHandler PropertyChanged;
        public event EventHandler Click;

        private readonly DevExpress.Utils.ImageOptions imageOptions;

        public DevExpress.Utils.ImageOptions ImageOptions { get { return imageOptions; } }

        public ManagerNavigationButton() {
            // Image options are created once here and exposed read-only, so the image constructors
            // set values on this instance rather than replacing it.
            this.imageOptions = new DevExpress.Utils.ImageOptions();
        }

        public ManagerNavigationButton(string text, System.Drawing.Image image) : this() {
            Text = text;
            ImageOptions.Image = image;
        }

        public ManagerNavigationButton(string text, SvgImage svgImage, System.Drawing.Size svgImageSize) : this() {
            Text = text;
            ImageOptions.SvgImage = svgImage;
            ImageOptions.SvgImageSize = svgImageSize;
        }

        /// <summary>
        /// SVG images passed without an explicit size default to 24 by 24.
        /// </summary>
        public ManagerNavigationButton(string text, SvgImage svgImage) : this(text, svgImage, new System.Drawing.Size(24, 24)) {
        }
        
        string text;
        public string Text {
            get { return text; }
            set {
                if(value == text) return;
                text = value;
                OnPropertyChanged();
            }
        }

        string toolTip;
        public string ToolTip {
            get { return toolTip; }
            set {
                if(value == toolTip) return;
                toolTip = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The field defaults to false, so a new button stays disabled until Enabled is set.
        /// </summary>
        bool enabled;
        public bool Enabled {
            get { return enabled; }
            set {
                if(value == enabled) return;
                enabled = value;
                OnPropertyChanged();
            }
        }

        public void PerformClick() {
            OnClick();
        }

        /// <summary>
        /// CallerMemberName fills propertyName with the calling setter's name, so the Text setter
        /// raises "Text".
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null) {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        protected virtual void OnClick() {
            Click?.Invoke(this, EventArgs.Empty);
        }
    }
}
