/*
 * Holds one key and value pair, serialised as the XML attributes key and value. ToString appends
 * the key to the type name when a key is set.
 */
using System;
using System.Xml.Serialization;

namespace Torderel.PeldeRel.DocTrayPlugIn.Business
{
    /// <summary>
    /// Setup class for a custom parameter.
    /// </summary>
    [Serializable]
    public sealed class CustomParameterSetupXml
    {
        private string key;
        private string paramValue;

        /// <summary>
        /// Gets or sets the key.
        /// </summary>
        /// 
        /// <value>
        /// The key.
        /// </value>
        [XmlAttribute("key")]
        public string Key
        {
            get => key;
            set => key = value;
        }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// 
        /// <value>
        /// The value.
        /// </value>
        [XmlAttribute("value")]
        public string Value
        {
            get => paramValue;
            set => paramValue = value;
        }

        /// <summary>
        /// ToString
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // A null or empty key gives just the full type name. Otherwise the result is the type
            // name, a comma and the key: a key of SettingsKey adds ',SettingsKey'.
            if (string.IsNullOrEmpty(key))
            {
                return base.ToString();
            }
            else
            {
                return base.ToString() + "," + key;
            }
        }
    }
}
