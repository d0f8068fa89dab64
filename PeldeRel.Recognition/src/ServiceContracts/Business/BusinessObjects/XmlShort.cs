/*
 * Carries a nullable short as XML element text and converts implicitly to and from short?.
 */
using System.Xml.Serialization;

namespace PeldeRel.Recognition.ServiceContracts.Business.BusinessObjects
{
    /// <summary>
    /// used to serialize/deserialize optional xmlelements, see https://makolyte.com/csharp-how-to-make-xml-element-optional-when-deserializing/
    /// </summary>
    public sealed class XmlShort
    {
        private short? intVal;
        public XmlShort() : this(null)
        {
        }

        public XmlShort(short? input)
        {
            intVal = input;
        }

        /// <summary>
        /// A null wrapper converts to null rather than throwing.
        /// </summary>
        public static implicit operator short?(XmlShort input) => input == null ? (short?)null : input.intVal;
        public static implicit operator XmlShort(short? input) => new XmlShort(input);

        [XmlText]
        public string Value
        {
            // Null writes empty text, which the setter reads back as null.
            get => intVal?.ToString() ?? string.Empty;
            set
            {
                // Text outside the short range also fails to parse: "23" gives 23, but "40000"
                // gives null, just as "abc" does.
                if (short.TryParse(value, out short output))
                {
                    intVal = output;
                }
                else
                {
                    intVal = null;
                }
            }
        }
    }
}
