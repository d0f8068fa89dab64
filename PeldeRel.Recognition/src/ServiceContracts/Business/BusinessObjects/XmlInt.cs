/*
 * Carries a nullable int as XML element text and converts implicitly to and from int?.
 */
using System.Xml.Serialization;

namespace PeldeRel.Recognition.ServiceContracts.Business.BusinessObjects
{
    /// <summary>
    /// used to serialize/deserialize optional xmlelements, see https://makolyte.com/csharp-how-to-make-xml-element-optional-when-deserializing/
    /// </summary>
    public sealed class XmlInt
    {
        private int? intVal;

        public XmlInt() : this(null)
        {
        }

        public XmlInt(int? input)
        {
            intVal = input;
        }

        /// <summary>
        /// A null wrapper converts to null rather than throwing.
        /// </summary>
        public static implicit operator int?(XmlInt input) => input == null ? (int?)null : input.intVal;
        public static implicit operator XmlInt(int? input) => new XmlInt(input);

        [XmlText]
        public string Value
        {
            // Null writes empty element text, which the setter reads back as null.
            get => intVal?.ToString() ?? string.Empty;
            set
            {
                // Any text that int.TryParse rejects becomes null: "42" gives 42, while "" and
                // "abc" give null.
                if (int.TryParse(value, out int output))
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
