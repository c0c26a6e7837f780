/*
 * Two immutable generic pairs that each hold a value and its display form. They differ only in the
 * order of their type parameters and constructor arguments. Each compares both members with the
 * default equality comparers, hashes them consistently with that equality, and formats them as
 * text.
 */
using System.Collections.Generic;
using System.Diagnostics;

internal sealed class ValueDisplayPair<T0, T1>
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly T0 value;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly T1 display;

    public T0 Value { get { return value; } }
    public T1 Display { get { return display; } }

    [DebuggerHidden]
    public ValueDisplayPair(T0 value, T1 display)
    {
        this.value = value;
        this.display = display;
    }
    [DebuggerHidden]
    public override bool Equals(object obj)
    {
        ValueDisplayPair<T0, T1> other = obj as ValueDisplayPair<T0, T1>;
        // A shortcut for comparing an instance with itself.
        if ((object)this == (object)other)
        {
            return true;
        }
        // other is null when obj is null or a different type, including the pair with its type
        // arguments swapped.
        return other != null
            && EqualityComparer<T0>.Default.Equals(value, other.value)
            && EqualityComparer<T1>.Default.Equals(display, other.display);
    }
    [DebuggerHidden]
    public override int GetHashCode()
    {
        // Equal pairs give equal hashes because each member's hash is mixed in with the same
        // multiplier. The default comparer hashes a null member as 0.
        return (unchecked(637756829 * -1521134295) + EqualityComparer<T0>.Default.GetHashCode(value)) * -1521134295 + EqualityComparer<T1>.Default.GetHashCode(display);
    }
    [DebuggerHidden]
    public override string ToString()
    {
        // A null member prints as empty text, and the doubled braces print literally. For example,
        // Value 3 and Display "Three" give "{ Value = 3, Display = Three }".
        return string.Format(null, "{{ Value = {0}, Display = {1} }}", new object[2] { value?.ToString(), display?.ToString() });
    }
}

internal sealed class DisplayValuePair<T0, T1>
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly T0 display;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly T1 value;

    public T0 Display { get { return display; } }
    public T1 Value { get { return value; } }

    [DebuggerHidden]
    public DisplayValuePair(T0 display, T1 value)
    {
        this.display = display;
        this.value = value;
    }
    [DebuggerHidden]
    public override bool Equals(object obj)
    {
        DisplayValuePair<T0, T1> other = obj as DisplayValuePair<T0, T1>;
        if ((object)this == (object)other)
        {
            return true;
        }
        return other != null
            && EqualityComparer<T0>.Default.Equals(display, other.display)
            && EqualityComparer<T1>.Default.Equals(value, other.value);
    }
    [DebuggerHidden]
    public override int GetHashCode()
    {
        // This uses a different seed from ValueDisplayPair, with the members mixed in
        // display-first.
        return (unchecked(178819733 * -1521134295) + EqualityComparer<T0>.Default.GetHashCode(display)) * -1521134295 + EqualityComparer<T1>.Default.GetHashCode(value);
    }
    [DebuggerHidden]
    public override string ToString()
    {
        return string.Format(null, "{{ Display = {0}, Value = {1} }}", new object[2] { display?.ToString(), value?.ToString() });
    }
}
