/*
 * Serializable snapshot of a taring session: the chosen parameter and direction plus the table as
 * serializable items. ToTaringItems converts the table back into TaringItem objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using USPConf.Controls.Tkls.Service.AutoManualTaring;

namespace USPConf.Serialization.Taring
{
    [Serializable]
    class TaringTableState
    {
        public AutoManualTaringParameter TaringParameter { get; set; }
        public AutoManualTaringDirection TaringDirection { get; set; }

        public List<SerializableTaringItem> TaringTable { get; set; }
        /// <summary>
        /// Lets a serializer create an empty instance and then fill in the properties.
        /// </summary>
        public TaringTableState()
        {
        }

        public TaringTableState(AutoManualTaringParameter taringParameter,
                                AutoManualTaringDirection taringDirection,
                                List<SerializableTaringItem> taringTable)
        {
            TaringParameter = taringParameter;
            TaringDirection = taringDirection;
            TaringTable = taringTable;
        }

        public IList<TaringItem> ToTaringItems()
        {
            // A null table yields null, not an empty list, so callers must check for null.
            return TaringTable?.Select(item => item.GetTaringItem()).ToList();
        }
    }
}
