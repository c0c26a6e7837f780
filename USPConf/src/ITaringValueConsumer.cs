/*
 * Receives a list of taring values to use.
 */
using System.Collections.Generic;
using Devices.Tkls.Internal;

internal interface ITaringValueConsumer
{
    void SetTaringValues(IList<TaringValue> values);
}
