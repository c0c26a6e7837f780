/*
 * Defines a base paging navigator that exposes page-change and refresh events, a busy flag and a
 * virtual button list, plus event arguments that carry the raising navigator.
 */
using System;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using USPConf.Controls.Paging;

internal class PageNavigator : ControlBase {
    public event EventHandler<NavigatorEventArgs> PageChanged;
    public event EventHandler Refreshed;
    public virtual ManagerNavigationButton[] Buttons {
        get { return null; }
    }


    bool isBusy;        
    public virtual bool IsBusy {
        get { return isBusy; }
        protected set {
            // The early return means Refreshed fires only when the busy state actually changes, so
            // setting true twice raises it once.
            if(isBusy == value) return;
            isBusy = value;
            OnRefreshed();
        }
    }       

    protected virtual void OnPageChanged(NavigatorEventArgs e) {
        PageChanged?.Invoke(this, e);
    }

    protected virtual void OnRefreshed() {
        Refreshed?.Invoke(this, EventArgs.Empty);
    }
}

internal class NavigatorEventArgs : EventArgs {
    readonly PageNavigator datasource;

    public NavigatorEventArgs(PageNavigator datasource) {
        this.datasource = datasource;
    }

    public PageNavigator Navigator { get { return datasource; } }
}
