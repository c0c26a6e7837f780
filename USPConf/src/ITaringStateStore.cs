using System.Collections.Generic;
using USPConf.Serialization.Taring;

/// <summary>
/// Keeps the unfinished taring table of a set of sensors, found by their names.
/// </summary>
internal interface ITaringStateStore
{
    TaringTableState Load(IList<string> components);

    void Save(IList<string> components, TaringTableState state);
}
