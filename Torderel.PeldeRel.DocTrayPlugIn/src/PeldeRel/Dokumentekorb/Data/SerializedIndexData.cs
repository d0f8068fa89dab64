/*
 * Holds index data as key/value pairs for XML serialization. It writes an IndexData root with an
 * IndexDataItems list whose IndexDataItem elements carry key and value as attributes. Items
 * compare by value: two items are equal when both key and value match, and the hash code is
 * consistent with that.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace PeldeRel.Dokumentekorb.Data
{
    [Serializable]
    [XmlSerializerAssembly]
    [XmlRoot("IndexData")]
    public sealed class SerializedIndexData
    {
        #region Fields

        private List<IndexDataItem> _indexDataItems = new List<IndexDataItem>();

        #endregion

        #region Properties

        [XmlArray("IndexDataItems")]
        [XmlArrayItem("IndexDataItem")]
        public List<IndexDataItem> IndexDataItems
        {
            get { return _indexDataItems; }
            set { _indexDataItems = value; }
        }

        #endregion
    }

    [Serializable]
    [XmlSerializerAssembly]
    public sealed class IndexDataItem : IEquatable<IndexDataItem>
    {
        #region Fields

        private string _key;
        private string _value;

        #endregion

        #region Ctor

        public IndexDataItem()
        {
        }

        public IndexDataItem(string key, string value)
        {
            Key = key;
            Value = value;
        }

        #endregion

        #region Methods

        public bool Equals(IndexDataItem other)
        {
            if (ReferenceEquals(null, other))
            {
                return false;
            }
            if (ReferenceEquals(this, other))
            {
                return true;
            }
            // Static object.Equals treats two nulls as equal, so items whose keys are both null
            // are equal when their values match.
            return Equals(other._key, _key) && Equals(other._value, _value);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }
            if (ReferenceEquals(this, obj))
            {
                return true;
            }
            if (obj.GetType() != typeof(IndexDataItem))
            {
                return false;
            }
            return Equals((IndexDataItem)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // The key hash is multiplied by 397 before the XOR, so swapping key and value
                // usually changes the hash. A null key or value contributes 0, so an item with
                // both null hashes to 0.
                return ((_key != null ? _key.GetHashCode() : 0)*397) ^ (_value != null ? _value.GetHashCode() : 0);
            }
        }

        /// <summary>
        /// Goes through static object.Equals, which returns true for two nulls and false for
        /// exactly one null, and otherwise calls the override.
        /// </summary>
        public static bool operator ==(IndexDataItem left, IndexDataItem right)
        {
            return Equals(left, right);
        }

        public static bool operator !=(IndexDataItem left, IndexDataItem right)
        {
            return !Equals(left, right);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Key and Value feed the hash code, so changing either on an item already used in a
        /// hash-based set or as a dictionary key makes it unfindable there.
        /// </summary>
        [XmlAttribute("key")]
        public string Key
        {
            get { return _key; }
            set { _key = value; }
        }

        [XmlAttribute("value")]
        public string Value
        {
            get { return _value; }
            set { _value = value; }
        }

        #endregion
    }
}
