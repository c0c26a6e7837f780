/*
 * Saves and loads a taring table as XML. WriteTo wraps each TaringItem in a SerializableTaringItem
 * and serializes the list, and ReadFrom deserializes that list and converts each entry back. The
 * wrapper exposes the ADC frequency map to XmlSerializer as a DictionaryEntry array and to
 * Json.NET as a dictionary named Values.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Newtonsoft.Json;
using USPConf.Controls.Tkls.Service.AutoManualTaring;
using USPConf.Serialization.Taring;

internal class TaringTableSerializer : TaringItemReaderBase
{
	private static readonly Type serializableDBTableType = typeof(List<SerializableTaringItem>);

	public override void WriteTo(Stream stream, IList<TaringItem> taringTable)
	{
		if (stream == null) {
			throw new ArgumentNullException("stream");
		}

		if (taringTable == null) {
			throw new ArgumentNullException("taringTable");
		}

		List<SerializableTaringItem> serializableDataBase = taringTable.Select(x => new SerializableTaringItem(x)).ToList();

		XmlSerializer serializator = new XmlSerializer(serializableDBTableType);
		serializator.Serialize(stream, serializableDataBase);
	}

	public override IList<TaringItem> ReadFrom(Stream stream)
	{
		if (stream == null) {
			throw new ArgumentNullException("stream");
		}

		XmlSerializer serializator = new XmlSerializer(serializableDBTableType);
		List<SerializableTaringItem> serializableDataBase = serializator.Deserialize(stream) as List<SerializableTaringItem>;

		// If deserialization yields nothing usable as the list, an empty list is returned rather
		// than null.
		if (serializableDataBase == null) {
			return new List<TaringItem>(0);
		}

		List<TaringItem> taringTable = serializableDataBase.Select(x => x.GetTaringItem()).ToList();
		return taringTable;
	}
}

namespace USPConf.Serialization.Taring
{
	[Serializable]
	public class SerializableTaringItem
	{
		/// <summary>
		/// XmlSerializer needs a public parameterless constructor; it starts with an empty map so
		/// AdcFreq is not null after construction.
		/// </summary>
		public SerializableTaringItem()
		{
			this.Volume = default(decimal);
			this.AdcFreq = new Dictionary<string, int>(0);
		}

		internal SerializableTaringItem(TaringItem taringItem)
		{
			if (taringItem == null) {
				throw new ArgumentNullException("taringItem");
			}

			this.Volume = taringItem.Volume;
			// The map is copied, so later changes to the item's dictionary do not reach this
			// wrapper.
			this.AdcFreq = new Dictionary<string, int>(taringItem.AdcFreq);
		}

        [JsonProperty("Volume")]
        public decimal Volume
        {
            get;
            set;
        }

        /// <summary>
        /// XmlSerializer cannot write a Dictionary, so the map is skipped here and written through
        /// AdcFreqEntries instead.
        /// </summary>
        [XmlIgnore]
        [JsonProperty("Values")]
        public Dictionary<string, int> AdcFreq
        {
            get;
            set;
        }

        /// <summary>
        /// Each pair becomes one entry, so {"ch1": 500} turns into a single entry with key "ch1"
        /// and value 500. The setter casts keys back to string and values to int, and a null array
        /// gives an empty map.
        /// </summary>
        [XmlArray("AdcFreq")]
        [JsonIgnore]
        public DictionaryEntry[] AdcFreqEntries
        {
            get { return this.AdcFreq == null ? null : this.AdcFreq.Select(x => new DictionaryEntry(x.Key, x.Value)).ToArray(); }
            set { this.AdcFreq = value == null ? new Dictionary<string, int>(0) : value.ToDictionary(x => (string)x.Key, x => (int)x.Value); }
        }

		internal TaringItem GetTaringItem()
		{
			return new TaringItem(this.Volume, this.AdcFreq);
		}
    }
}
