/*
 * Wraps a BindingList<T> so list, sort and search calls go straight to it, while its ListChanged
 * notifications are re-raised on a given SynchronizationContext rather than on the thread that
 * made the change. The constructor subscribes to the inner list. Each change is posted to the
 * context, and the posted callback raises this wrapper's own ListChanged with the wrapper as
 * sender. Handlers therefore run after the change call has returned, and the list may already hold
 * later changes by then.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;


internal class SynchronizedBindingList<T> : IList<T>, ICollection<T>, IEnumerable<T>, IEnumerable, IBindingList, IList, ICollection
{
    private readonly IBindingList bindingListInterface;
    private readonly BindingList<T> bindingList;
    private readonly SynchronizationContext synchronizationContext;
    private ListChangedEventHandler listChanged;

    public event ListChangedEventHandler ListChanged
    {
        add
        {
            // Lock-free subscribe: combine into a snapshot and publish it only if the field still
            // holds that snapshot. For example, A reads null, B publishes handler X, A's exchange
            // fails and returns X, and A retries by combining X with its own handler, so neither
            // is lost.
            ListChangedEventHandler handler_old = listChanged;
            while (true)
            {
                ListChangedEventHandler handler_prev = handler_old;
                ListChangedEventHandler handler_new = (ListChangedEventHandler)System.Delegate.Combine(handler_prev, value);
                handler_old = System.Threading.Interlocked.CompareExchange<ListChangedEventHandler>(ref listChanged, handler_new, handler_prev);

                if (handler_old == handler_prev)
                {
                    break;
                }
            }
        }
        remove
        {
            // Same retry loop as add; removing a handler that was never added leaves the delegate
            // unchanged, so the exchange succeeds at once.
            ListChangedEventHandler handler_old = listChanged;
            while (true)
            {
                ListChangedEventHandler handler_prev = handler_old;
                ListChangedEventHandler handler_new = (ListChangedEventHandler)System.Delegate.Remove(handler_prev, value);
                handler_old = System.Threading.Interlocked.CompareExchange<ListChangedEventHandler>(ref listChanged, handler_new, handler_prev);

                if (handler_old == handler_prev)
                {
                    break;
                }
            }
        }
    }

    /// <summary>
    /// No code here removes this subscription, so the inner list keeps a reference to this wrapper
    /// while it exists.
    /// </summary>
    public SynchronizedBindingList(BindingList<T> bindingList, SynchronizationContext synchronizationContext)
    {
        this.bindingList = bindingList ?? throw new ArgumentNullException("bindingList");
        this.synchronizationContext = synchronizationContext ?? throw new ArgumentNullException("synchronizationContext");

        this.bindingList.ListChanged += new ListChangedEventHandler(OnSourceListChanged);
        // Cached as IBindingList because BindingList<T> implements members such as ApplySort, Find
        // and SyncRoot explicitly, so they are reachable only through the interface.
        bindingListInterface = this.bindingList;
    }

    /// <summary>
    /// Post queues the callback and returns at once, so the thread changing the list does not wait
    /// for handlers.
    /// </summary>
    private void OnSourceListChanged(object sender, ListChangedEventArgs e) => synchronizationContext.Post(new SendOrPostCallback(RaiseListChanged), e);

    private void RaiseListChanged(object state)
    {
        ListChangedEventArgs args = state as ListChangedEventArgs;
        OnListChanged(args);
    }

    /// <summary>
    /// The null-conditional reads the field once, so a concurrent unsubscribe cannot null it
    /// between check and invoke.
    /// </summary>
    protected virtual void OnListChanged(ListChangedEventArgs e) => listChanged?.Invoke(this, e);

    /// <summary>
    /// Enumeration runs directly on the inner list on the caller's thread, not through the context.
    /// </summary>
    public IEnumerator GetEnumerator() => bindingList.GetEnumerator();

    public void CopyTo(Array array, int index) => bindingListInterface.CopyTo(array, index);

    public int Count => bindingList.Count;

    public object SyncRoot => bindingListInterface.SyncRoot;

    public bool IsSynchronized => bindingListInterface.IsSynchronized;

    /// <summary>
    /// Object-typed members go through IBindingList, so a value that is not a T is rejected by the
    /// inner list.
    /// </summary>
    public int Add(object value) => bindingListInterface.Add(value);

    public bool Contains(object value) => bindingListInterface.Contains(value);

    public void Clear() => bindingList.Clear();

    public int IndexOf(object value) => bindingListInterface.IndexOf(value);

    public void Insert(int index, object value) => bindingListInterface.Insert(index, value);

    public void Remove(object value) => bindingListInterface.Remove(value);

    public void RemoveAt(int index) => bindingList.RemoveAt(index);

    public object this[int index]
    {
        get => bindingListInterface[index];
        set { bindingListInterface[index] = value; }
    }

    public bool IsReadOnly => bindingListInterface.IsReadOnly;

    public bool IsFixedSize => bindingListInterface.IsFixedSize;

    public object AddNew() => bindingList.AddNew();

    public void AddIndex(PropertyDescriptor property) => bindingListInterface.AddIndex(property);

    public void ApplySort(PropertyDescriptor property, ListSortDirection direction) => bindingListInterface.ApplySort(property, direction);

    public int Find(PropertyDescriptor property, object key) => bindingListInterface.Find(property, key);

    public void RemoveIndex(PropertyDescriptor property) => bindingListInterface.RemoveIndex(property);

    public void RemoveSort() => bindingListInterface.RemoveSort();

    public bool AllowNew => bindingList.AllowNew;

    public bool AllowEdit => bindingList.AllowEdit;

    public bool AllowRemove => bindingList.AllowRemove;

    public bool SupportsChangeNotification => bindingListInterface.SupportsChangeNotification;

    public bool SupportsSearching => bindingListInterface.SupportsSearching;

    public bool SupportsSorting => bindingListInterface.SupportsSorting;

    public bool IsSorted => bindingListInterface.IsSorted;

    public PropertyDescriptor SortProperty => bindingListInterface.SortProperty;

    public ListSortDirection SortDirection => bindingListInterface.SortDirection;

    public void Add(T item) => bindingList.Add(item);

    public bool Contains(T item) => bindingList.Contains(item);

    public void CopyTo(T[] array, int arrayIndex) => bindingList.CopyTo(array, arrayIndex);

    IEnumerator<T> IEnumerable<T>.GetEnumerator() => bindingList.GetEnumerator();

    public int IndexOf(T item) => bindingList.IndexOf(item);

    public void Insert(int index, T item) => bindingList.Insert(index, item);

    T IList<T>.this[int index]
    {
        get => bindingList[index];
        set { bindingList[index] = value; }
    }

    public bool Remove(T item) => bindingList.Remove(item);
}
