using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using USPConf.Serialization.Taring;

/// <summary>
/// Persists a TaringTableState as a JSON file inside a base directory. The file name is built from
/// a set of component strings. Save replaces a state whose table is missing or empty with null
/// before storing it, and Load reads the file at the same computed path.
/// </summary>
class TaringTableStore : ITaringStateStore
{
    private readonly string _baseDirectory;
    private readonly JsonFileStore<TaringTableState> _formatter = new JsonFileStore<TaringTableState>();

    public TaringTableStore(string baseDirectory)
    {
        if (baseDirectory == null)
            throw new ArgumentNullException(nameof(baseDirectory));
        _baseDirectory = baseDirectory;
    }

    public void Save(IList<string> components, TaringTableState state)
    {
        // A state with a missing or empty table is passed on as null, the same as a null state.
        if (state != null && (state.TaringTable == null || !state.TaringTable.Any()))
            state = null;

        string fileName = GetFileName(components);
        _formatter.WriteFile(_baseDirectory, fileName, state);
    }

    public TaringTableState Load(IList<string> components)
    {
        string fileName = GetFileName(components);
        return _formatter.ReadFile(fileName);
    }

    private string GetFileName(IList<string> components)
    {
        string directory = GetDirectoryName();
        string fileName = GetFileName1(components);
        return Path.Combine(directory, fileName);
    }

    private string GetDirectoryName()
    {
        return _baseDirectory;
    }

    private static string GetFileName1(IList<string> components)
    {
        // Sorting makes the name independent of the order of the components. For example,
        // {"b","a"} gives "a;b.json". OrderBy uses the default string comparer, which is
        // culture-sensitive.
        IOrderedEnumerable<string> order = components.OrderBy((text) => text);
        string file = string.Join(";", order) + ".json";
        return file;
    }
}
