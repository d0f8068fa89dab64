/*
 * Holds an identifier and a key element name as two plain mutable strings, with no validation or
 * change tracking. Either constructor fills both fields, and the properties read and write those
 * fields directly.
 */
namespace PeldeRel.Pea.PlugIn.Sdd.Data
{
    /// <summary>
    /// Inhaltsdaten 
    /// </summary>
    public class ContractData
    {

        private string contractIdentifier;

        private string elementName;

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="ContractData"/> Klasse.
        /// </summary>
        public ContractData()
        {
            // Both fields start as empty strings, so a default-constructed instance never returns
            // null from either property.
            this.contractIdentifier = string.Empty;
            this.elementName = string.Empty;
        }

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="ContractData"/> Klasse.
        /// </summary>
        /// <param name="identifier">Identifikator.</param>
        /// <param name="element">Schlüsselelementname.</param>
        public ContractData(string identifier, string element)
        {
            // The arguments are stored as given with no check, so a null passed here comes back
            // unchanged from the properties.
            this.contractIdentifier = identifier;
            this.elementName = element;
        }

        /// <summary>
        /// Ruft den Vertragsidentifikator ab oder legt diesen fest.
        /// </summary>
        /// <value>
        /// Der Identifikator.
        /// </value>
        public string ContractIdentifier
        {
            get { return this.contractIdentifier; }
            set { this.contractIdentifier = value; }
        }

        /// <summary>
        /// Ruft den Schlüsselelementname ab oder legt diesen fest.
        /// </summary>
        /// <value>
        /// Der Schlüsselelementname.
        /// </value>
        public string ElementName
        {
            get { return this.elementName; }
            set { this.elementName = value; }
        }
    }
}
