/*
 * Adds file import to the export base. ReadFromFile opens the file read-only, passes the stream to
 * the subclass's ReadFrom, and closes it afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using USPConf.Controls.Tkls.Service.AutoManualTaring;

#region Базовый класс для импортируемых таблиц

abstract class TaringItemReaderBase : TaringItemWriterBase, ITaringItemReader
{
    public abstract IList<TaringItem> ReadFrom(Stream stream);

    public IList<TaringItem> ReadFromFile(string fileName)
    {
        if (fileName == null)
            throw new ArgumentNullException(nameof(fileName));

        using (FileStream stream = File.OpenRead(fileName))
            return ReadFrom(stream);
    }
}

#endregion
