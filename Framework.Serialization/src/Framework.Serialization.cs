/*
 * Stores a generic Dictionary as XML by copying its entries into a list of public Key/Value
 * structs, which XmlSerializer can handle, and rebuilds a Dictionary from such a list on the way
 * back. Each Serialize overload only chooses the output target and each Deserialize overload only
 * the input source. All of them share one XmlSerializer built for the list type.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;
using System.IO;
using System.Runtime.Serialization.Formatters.Soap;
using System.Xml;

namespace Framework.Serialization
{


    public class CDictionarySerializer<K, V>
    {
        /// <summary>
        /// Created once per instance for the pair list type, and shared by all Serialize and
        /// Deserialize overloads.
        /// </summary>
        private XmlSerializer Serializer = new XmlSerializer(typeof(List<SerializableKeyValuePair<K, V>>));

        /// <summary>
        /// Public fields are needed because XmlSerializer only writes public members, so each entry
        /// becomes an element holding Key and Value children.
        /// </summary>
        public struct SerializableKeyValuePair<TKey, TValue>
        {
            public TKey Key;
            public TValue Value;

            public SerializableKeyValuePair(KeyValuePair<TKey, TValue> kvp)
            {
                this.Key = kvp.Key;
                this.Value = kvp.Value;
            }
        }
        public void Serialize(Dictionary<K, V> dictionary, XmlWriter serializationStream)
        {
            Serializer.Serialize(serializationStream, BuildItemList(dictionary));
        }

        public void Serialize(Dictionary<K, V> dictionary, TextWriter serializationStream)
        {
            Serializer.Serialize(serializationStream, BuildItemList(dictionary));
        }

        public void Serialize(Dictionary<K, V> dictionary, Stream serializationStream)
        {
            Serializer.Serialize(serializationStream, BuildItemList(dictionary));
        }

        public string Serialize(Dictionary<K, V> dictionary)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                Serializer.Serialize(stream, BuildItemList(dictionary));
                // ToArray copies the whole stream regardless of its position, and the bytes are
                // decoded as UTF-8 into the returned text.
                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }

        private List<SerializableKeyValuePair<K, V>> BuildItemList(Dictionary<K, V> dictionary)
        {
            List<SerializableKeyValuePair<K, V>> list = new List<SerializableKeyValuePair<K, V>>();
            // Items appear in the dictionary's enumeration order.
            foreach (KeyValuePair<K, V> kvp in dictionary)
                list.Add(new SerializableKeyValuePair<K, V>(kvp));
            return list;
        }

        public Dictionary<K, V> Deserialize(XmlReader serializationStream)
        {
            // The as cast yields null when the deserialized root is not a list of this pair type,
            // and BuildDictionary needs a non-null list.
            List<SerializableKeyValuePair<K, V>> list = Serializer.Deserialize(serializationStream) as List<SerializableKeyValuePair<K, V>>;
            return BuildDictionary(list);
        }

        public Dictionary<K, V> Deserialize(TextReader serializationStream)
        {
            List<SerializableKeyValuePair<K, V>> list = Serializer.Deserialize(serializationStream) as List<SerializableKeyValuePair<K, V>>;
            return BuildDictionary(list);
        }

        public Dictionary<K, V> Deserialize(Stream serializationStream)
        {
            List<SerializableKeyValuePair<K, V>> list = Serializer.Deserialize(serializationStream) as List<SerializableKeyValuePair<K, V>>;
            return BuildDictionary(list);
        }
        public Dictionary<K, V> Deserialize(string Value)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                byte[] Buffer = Encoding.UTF8.GetBytes(Value);
                stream.Write(Buffer, 0, Buffer.Length);
                // Rewinding after the write is required, or the serializer would start reading at
                // the end of the stream.
                stream.Position = 0;
                List<SerializableKeyValuePair<K, V>> list = Serializer.Deserialize(stream) as List<SerializableKeyValuePair<K, V>>;
                return BuildDictionary(list);
            }
        }

        private Dictionary<K, V> BuildDictionary(List<SerializableKeyValuePair<K, V>> dictionaryItems)
        {
            // The capacity is presized to the item count. Add throws ArgumentException on a
            // repeated key, so XML holding the same key twice cannot be loaded.
            Dictionary<K, V> dictionary = new Dictionary<K, V>(dictionaryItems.Count);

            foreach (SerializableKeyValuePair<K, V> item in dictionaryItems)
                dictionary.Add(item.Key, item.Value);

            return dictionary;
        }

    }
}
