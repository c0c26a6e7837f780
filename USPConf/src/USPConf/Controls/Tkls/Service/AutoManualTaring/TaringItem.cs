/*
 * Holds one taring entry, a decimal volume and a string-to-int map, and reports edits to either
 * through PropertyChanged. The map lives in a nested dictionary wrapper that sends reads to an
 * inner Dictionary and raises CollectionChanged with Reset after Add, Clear, indexer set and a
 * successful Remove. The item subscribes to that event and turns it into a PropertyChanged for
 * AdcFreq. Editing entries inside the map therefore notifies watchers of the item, not only
 * replacing the volume.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace USPConf.Controls.Tkls.Service.AutoManualTaring
{
    [Serializable]
    partial class TaringItem : INotifyPropertyChanged
    {
        private decimal _volume;
        /// <summary>
        /// Readonly, so the single handler attached in the constructor covers every later edit of
        /// the map.
        /// </summary>
        private readonly ObservableDictionary<string, int> _adcFreq;
        public decimal Volume
        {
            get => _volume;
            set
            {
                // Equal values are skipped, so assigning 1.5 over 1.5 raises no event.
                if (value == _volume) return;
                _volume = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// Getter only; callers edit entries through the returned wrapper, so their edits raise
        /// events.
        /// </summary>
        public IDictionary<string, int> AdcFreq
        {
            get => _adcFreq;
        }
        public TaringItem() : this(decimal.Zero, null) { }
        public TaringItem(decimal volume, Dictionary<string, int> adcFreq)
        {
            // Runs before the map exists and before anyone can subscribe, so the event it raises
            // reaches no one.
            Volume = volume;
            // Copies the given dictionary first, because the wrapper stores whatever dictionary it
            // receives; later edits to the caller's dictionary do not reach this item. A null
            // argument gives an empty map.
            _adcFreq = adcFreq != null ? new ObservableDictionary<string, int>(new Dictionary<string, int>(adcFreq)) : new ObservableDictionary<string, int>();
            // Each collection change becomes one PropertyChanged named "AdcFreq".
            _adcFreq.CollectionChanged += (sender, args) => OnPropertyChanged(nameof(AdcFreq));
        }
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([global::System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        partial class ObservableDictionary<T0, T1> : IDictionary<T0, T1>, ICollection<KeyValuePair<T0, T1>>, IEnumerable<KeyValuePair<T0, T1>>, IEnumerable, IReadOnlyDictionary<T0, T1>, IReadOnlyCollection<KeyValuePair<T0, T1>>, INotifyCollectionChanged
        {
            private readonly global::System.Collections.Generic.Dictionary<T0, T1> _source;
            public event NotifyCollectionChangedEventHandler CollectionChanged;
            public ObservableDictionary() => _source = new global::System.Collections.Generic.Dictionary<T0, T1>();
            /// <summary>
            /// Keeps the passed dictionary as-is, so changes made directly to it bypass the wrapper
            /// and raise no event.
            /// </summary>
            public ObservableDictionary(Dictionary<T0, T1> dictionary)
            {
                if (dictionary == null) throw new ArgumentNullException(nameof(dictionary));
                _source = dictionary;
            }
            protected virtual void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
            {
                CollectionChanged?.Invoke(this, e);
            }
            public void Add(T0 key, T1 value)
            {
                // Dictionary.Add throws on a duplicate key before the event line, so a failed add
                // raises nothing.
                _source.Add(key, value);
                // Every notification uses Reset with no item data, so listeners must reread the
                // whole map.
                OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            }

            public void Clear()
            {
                _source.Clear();
                OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            }

            public T1 this[T0 key]
            {
                get => _source[key];
                set
                {
                    // Raises even when the new value equals the old one, unlike the Volume setter.
                    _source[key] = value;
                    OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
                }
            }
            public void Add(KeyValuePair<T0, T1> item)
            {
                _source.Add(item.Key, item.Value);
                OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            }

            public bool Remove(KeyValuePair<T0, T1> item)
            {
                // Matches by key alone: removing ("a", 5) deletes key "a" even when it maps to 3.
                return Remove(item.Key);
            }

            public bool Remove(T0 key)
            {
                // Raises the event only when a key was removed; a missing key returns false
                // silently.
                if (_source.Remove(key))
                {
                    OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
                    return true;
                }
                return false;
            }
            public object SyncRootObject => ((ICollection)_source).SyncRoot;
            public bool IsSynchronized => ((ICollection)_source).IsSynchronized;
            public bool IsReadOnly => ((IDictionary)_source).IsReadOnly;
            public bool IsFixedSize => ((IDictionary)_source).IsFixedSize;
            public bool ContainsKey(T0 key)
            {
                return _source.ContainsKey(key);
            }
            bool ICollection<KeyValuePair<T0, T1>>.Contains(KeyValuePair<T0, T1> item)
            {
                return ((ICollection<KeyValuePair<T0, T1>>)_source).Contains(item);
            }
            public bool ContainsValue(T1 value)
            {
                return _source.ContainsValue(value);
            }
            public void GetObjectData(SerializationInfo info, StreamingContext context)
            {
                _source.GetObjectData(info, context);
            }
            public void OnDeserialization(object sender)
            {
                _source.OnDeserialization(sender);
            }
            public bool TryGetValue(T0 key, out T1 value)
            {
                return _source.TryGetValue(key, out value);
            }
            public IEqualityComparer<T0> KeyComparer => _source.Comparer;
            public int Count => _source.Count;
            public IEnumerator<KeyValuePair<T0, T1>> GetEnumerator()
            {
                // Dictionary's enumerator implements the generic interface, so the cast succeeds.
                return (IEnumerator<KeyValuePair<T0, T1>>)_source.GetEnumerator();
            }
            IEnumerator IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }
            ICollection<T0> IDictionary<T0, T1>.Keys => _source.Keys;
            IEnumerable<T0> IReadOnlyDictionary<T0, T1>.Keys => _source.Keys;
            ICollection<T1> IDictionary<T0, T1>.Values => _source.Values;
            IEnumerable<T1> IReadOnlyDictionary<T0, T1>.Values => _source.Values;
            public void CopyTo(KeyValuePair<T0, T1>[] array, int index)
            {
                if (array == null) throw new ArgumentNullException(nameof(array));
                // An index equal to array.Length is accepted, and it passes the next check only
                // when the map is empty.
                if (index < 0 || index > array.Length) throw new ArgumentOutOfRangeException(nameof(index));
                // Example: array length 5, index 3, Count 3 fails, since only 2 slots remain.
                if (array.Length - index < Count) throw new ArgumentException();
                foreach (var item in _source)
                    array[index++] = new KeyValuePair<T0, T1>(item.Key, item.Value);
            }
        }
    }
}
