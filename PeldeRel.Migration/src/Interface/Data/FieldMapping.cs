/*
 * Lets a dictionary be written and read with XmlSerializer, which cannot handle IDictionary:
 * FieldMappingList turns each pair into a FieldMapping with Key and Value elements, and
 * FieldMappingEntry pairs a DbName with a Title.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace PeldeRel.Migration.Interface.Data
{
    [Serializable]
    public class FieldMapping<TKey, FieldMappingEntry>
    {
        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to create these objects when
        /// reading.
        /// </summary>
        public FieldMapping() { }

        public FieldMapping(TKey key, FieldMappingEntry value)
        {
            Key = key;
            Value = value;
        }

        [XmlElement("Key")]
        public TKey Key { get; set; }

        [XmlElement("Value")]
        public FieldMappingEntry Value { get; set; }
    }

    [Serializable]
    public class FieldMappingEntry
    {
        public FieldMappingEntry() { }

        public FieldMappingEntry(string dbName, string title)
        {
            DbName = dbName;
            Title = title;
        }

        public string DbName { get; set; }
        public string Title { get; set; }
    }


    [Serializable]
    public class FieldMappingList<TKey, TValue>
    {
        public FieldMappingList() { }

        public FieldMappingList(IDictionary<TKey, TValue> dict)
        {
            // One entry is built per pair, in the dictionary's enumeration order; a null dict
            // throws ArgumentNullException from Select.
            XmlKeyValueListEntry = dict.Select(x => new FieldMapping<TKey, TValue>(x.Key, x.Value)).ToList();
        }

        [XmlElement("FieldMapping")]
        public List<FieldMapping<TKey, TValue>> XmlKeyValueListEntry { get; set; }
    }
}
