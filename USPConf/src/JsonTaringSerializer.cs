/*
 * Stores taring tables as an indented UTF-8 JSON array. On writing, each TaringItem is wrapped in
 * a SerializableTaringItem; on reading, GetTaringItem turns each entry back into a TaringItem.
 * Both directions pass leaveOpen true, so the caller's stream stays open and remains the caller's
 * to dispose.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using USPConf.Controls.Tkls.Service.AutoManualTaring;
using USPConf.Serialization.Taring;

#region Файловый формат таблиц

internal class JsonTaringSerializer : TaringItemReaderBase
{
    public override void WriteTo(Stream stream, IList<TaringItem> taringTable)
    {
        if (stream == null)
            throw new ArgumentNullException(nameof(stream));

        if (taringTable == null)
            throw new ArgumentNullException(nameof(taringTable));

        List<SerializableTaringItem> items = taringTable.Select(it => new SerializableTaringItem(it)).ToList();

        JsonSerializer serializer = new JsonSerializer();
        serializer.Formatting = Formatting.Indented;

        // The 64 KiB buffer is flushed when this writer is disposed. The stream itself stays open.
        using (StreamWriter writer = new StreamWriter(stream, System.Text.Encoding.UTF8, 65536, true))
            serializer.Serialize(writer, items);
    }

    public override IList<TaringItem> ReadFrom(Stream stream)
    {
        if (stream == null)
            throw new ArgumentNullException(nameof(stream));

        JsonSerializer serializer = new JsonSerializer();
        serializer.Formatting = Formatting.Indented;

        // BOM detection is on, so a byte-order mark in the file takes priority over the UTF-8
        // default.
        using (StreamReader reader = new StreamReader(stream, System.Text.Encoding.UTF8, true, 65536, true))
        {
            JsonTextReader jreader = new JsonTextReader(reader);
            List<SerializableTaringItem> items = serializer.Deserialize<List<SerializableTaringItem>>(jreader);
            // A JSON document holding null yields an empty list, so callers never receive null
            // from this method.
            if (items == null)
                return new List<TaringItem>(0);

            return items.Select(it => it.GetTaringItem()).ToList();
        }
    }
}

#endregion
