using System;
using USPConf.Controls.Tkls.Service.AutoManualTaring;
using NLog;
using Newtonsoft.Json;

namespace USPConf.Serialization
{
    /// <summary>
    /// Flat copy of the manual taring settings used as the JSON file shape; the property
    /// initializers are the values a caller gets when no file exists or it cannot be read.
    /// </summary>
    [Serializable]
    internal class SerializableAutoManualTaringSettings: IAutoManualTaringSettingsBase
    {
        /// <summary>
        /// Признак выбора шага измерения плотности перед добавлением в выборку автоматически
        /// </summary>
        public bool AutoStep { get; set; } = false;

        /// <summary>
        /// Шаг измерения плотности
        /// </summary>
        public decimal StepSize { get; set; } = 10;

        /// <summary>
        /// Продолжительность контроля стабильности
        /// </summary>
        public int StabilityPeriod { get; set; } = 5;

        /// <summary>
        /// Пороговое значение
        /// </summary>
        public int Threshold { get; set; } = 1;

        /// <summary>
        /// Направление изменения эталонного слоя при автотарировке
        /// </summary>
        public AutoManualTaringDirection TaringDirection { get; set; } = AutoManualTaringDirection.Fill;

        /// <summary>
        /// Режим автотарировки
        /// </summary>
        public AutoManualTaringParameter TaringParameter { get; set; } = AutoManualTaringParameter.Adc;

        /// <summary>
        /// ctor
        /// </summary>
        public SerializableAutoManualTaringSettings() { }

        /// <summary>
        /// ctor
        /// </summary>
        public SerializableAutoManualTaringSettings(IAutoManualTaringSettingsBase settings)
        {
            // Copies every member of the interface, so a member added to the interface must also
            // be added here or it will not be saved.
            AutoStep = settings.AutoStep;
            StepSize = settings.StepSize;
            StabilityPeriod = settings.StabilityPeriod;
            Threshold = settings.Threshold;
            TaringDirection = settings.TaringDirection;
            TaringParameter= settings.TaringParameter;
        }
    }
}
