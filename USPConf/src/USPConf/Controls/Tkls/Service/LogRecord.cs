using System;

namespace USPConf.Controls.Tkls.Service
{
    /// <summary>
    /// Одна строка журнала событий датчика: время, действие и его описание.
    /// </summary>
    internal class LogRecord
    {
        public LogRecord(DateTime dateTime, string action, string description)
        {
            DateTime = dateTime;
            Action = action;
            Description = description;
        }

        public DateTime DateTime { get; }

        public string Action { get; }

        public string Description { get; }
    }
}
