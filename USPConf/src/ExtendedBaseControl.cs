/*
 * Wraps status messages (kind, text, optional detail) and passes them from a control up to the tab
 * host found from its parent chain. Publishing helpers build the message, and Receive forwards it.
 * Messages are dropped until OnParentVisibleChanged(true) has been called, and again once the
 * control is disposing.
 */
using DevExpress.XtraEditors;
using System;
using USPConf.Controls;

internal class MessageRequest {
    readonly ControlMode type;
    readonly string text;
    readonly string description;
    public ControlMode Kind => type;
    public string Text => text;
    public string Detail => description;
    /// <summary>
    /// Chaining to this(text) rejects a null text before the kind and detail are assigned.
    /// </summary>
    public MessageRequest(ControlMode type, string text, string description) : this(text) {
        this.type = type;
        this.description = description;
    }

    public MessageRequest(string text) {
        this.text = text ?? throw new System.ArgumentNullException("text");
    }
}

internal class ControlBase : ResisableXtraUserControl, IPayloadReceiver, IParentDependentVisibilityControl
{
    /// <summary>
    /// Reset on every parent change and looked up again in Receive if it is still null.
    /// </summary>
    IPayloadReceiver _parent;
    bool _isParentVisible;

    public ControlBase(): base() {
        this.ParentChanged += OnParentChanged;
    }

    void OnParentChanged(object sender, EventArgs e) {
        _parent = TabHostFinder.FindTabHost(this);
    }

    public virtual void Receive(MessageRequest request) {
        // This starts false, so anything published before the parent reports visible is discarded.
        if (!_isParentVisible) {
            return;
        }
        if (IsDisposing()) {
            return;
        }
        if (_parent == null) {
            _parent = TabHostFinder.FindTabHost(this);
        }
        _parent?.Receive(request);
    }

    public bool IsDisposing() => this.Disposing || this.IsDisposed;

    public void PublishInfo(ControlMode type, string text, string description = null) {
        Receive(new MessageRequest(type, text, description));
    }

    public void PublishError(ControlMode type, string text, Exception exception) {
        Receive(new MessageRequest(type, text, ControlDialogs.GetExceptionText(exception)));
    }

    /// <summary>
    /// Kind is left at default(ControlMode) and Detail stays null.
    /// </summary>
    public void PublishText(string text) {
        Receive(new MessageRequest(text));
    }

    public virtual void OnParentVisibleChanged(bool isVisible) {
        _isParentVisible = isVisible;
    }
}
