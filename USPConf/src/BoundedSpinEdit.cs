/*
 * Clamps every value assigned to the spin editor into its MinValue to MaxValue range before
 * storing it.
 */
using DevExpress.XtraEditors;

/// <summary>
/// Поле ввода числа с ограничением диапазона
/// </summary>
class BoundedSpinEdit : SpinEdit
{
    public override decimal Value
    {
        get => base.Value;
        set
        {
            decimal max = Properties.MaxValue;
            decimal min = Properties.MinValue;

            // When both bounds are zero, clamping is skipped and any value passes through;
            // otherwise, with min 1 and max 10, assigning 15 stores 10.
            if (min != max || min != 0)
            {
                if (value < min)
                    value = min;
                else if (value > max)
                    value = max;
            }

            base.Value = value;
        }
    }
}
