/*
 * Mutable tuples of one to five items that raise PropertyChanged when an item is set to a
 * different value. Each TupleN derives from the next smaller one and adds one item. All of them
 * share the one PropertyChanged event and the OnPropertyChanged method declared in TupleEx. Tuple2
 * through Tuple5 are declared outside the namespace.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using USPConf.Helpers;

namespace USPConf.Helpers
{
    [Serializable]
    class TupleEx<T1> : INotifyPropertyChanged
    {
        T1 _item1;

        public T1 Item1
        {
            get => _item1;
            set
            {
                // Uses the default equality comparer, so assigning an equal value neither stores
                // it nor raises the event.
                if(!EqualityComparer<T1>.Default.Equals(value, _item1))
                {
                    _item1 = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Leaves Item1 at its default value and raises nothing.
        /// </summary>
        public TupleEx()
        {
        }

        public TupleEx(T1 item1)
        {
            // This goes through the setter. No handler can be subscribed yet, so no event reaches
            // anyone. A value equal to the default is not stored.
            Item1 = item1;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName supplies the calling property's name, so Item3's setter reports
        /// "Item3".
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}

class Tuple2<T1, T2> : TupleEx<T1>
{
    T2 _item2;

    public T2 Item2
    {
        get => _item2;
        set
        {
            if(!EqualityComparer<T2>.Default.Equals(value, _item2))
            {
                _item2 = value;
                OnPropertyChanged();
            }
        }
    }

    /// <summary>
    /// The base constructor sets Item1 before Item2 is set here, so items are filled in order from
    /// first to last.
    /// </summary>
    public Tuple2(T1 item1, T2 item2) : 
        base(item1)
    {
        Item2 = item2;
    }
}

class Tuple3<T1, T2, T3> : Tuple2<T1, T2>
{
    T3 _item3;

    public T3 Item3
    {
        get => _item3;
        set
        {
            if(!EqualityComparer<T3>.Default.Equals(value, _item3))
            {
                _item3 = value;
                OnPropertyChanged();
            }
        }
    }

    public Tuple3(T1 item1, T2 item2, T3 item3) :
        base(item1, item2)
    {
        Item3 = item3;
    }
}

class Tuple4<T1, T2, T3, T4> : Tuple3<T1, T2, T3>
{
    T4 _item4;

    public T4 Item4
    {
        get => _item4;
        set
        {
            if(!EqualityComparer<T4>.Default.Equals(value, _item4))
            {
                _item4 = value;
                OnPropertyChanged();
            }
        }
    }

    public Tuple4(T1 item1, T2 item2, T3 item3, T4 item4) :
        base(item1, item2, item3)
    {
        Item4 = item4;
    }
}

class Tuple5<T1, T2, T3, T4, T5> : Tuple4<T1, T2, T3, T4>
{
    T5 _item5;

    public T5 Item5
    {
        get => _item5;
        set
        {
            if(!EqualityComparer<T5>.Default.Equals(value, _item5))
            {
                _item5 = value;
                OnPropertyChanged();
            }
        }
    }

    public Tuple5(T1 item1, T2 item2, T3 item3, T4 item4, T5 item5) :
        base(item1, item2, item3, item4)
    {
        Item5 = item5;
    }
}
