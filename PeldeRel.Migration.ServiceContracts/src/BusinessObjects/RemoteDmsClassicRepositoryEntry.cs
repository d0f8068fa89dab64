/*
 * Describes one document from the old archive: its unique id, document number, modification date,
 * archive number, area, description, client id and name, and an error reason.
 */
using System;
using System.ComponentModel;

namespace PeldeRel.Migration.ServiceContracts.BusinessObjects
{
    public class RemoteDmsClassicRepositoryEntry
    {
        /// <summary>
        /// The Guid is hidden from bound views, while the other properties show under the captions
        /// given by their DisplayName attributes.
        /// </summary>
        [Browsable(false)]
        public Guid UniqueDokId { get; set; }

        [DisplayName("Doku-Nr / Beleg-Nr")]
        public int DocumentId { get; set; }

        [DisplayName("Letzte Änderung")]
        public DateTime ModifyDate { get; set; }

        [DisplayName("Archiv")]
        public short Archive { get; set; }

        [DisplayName("Bereich")]
        public string Domain { get; set; }

        [DisplayName("Beschreibung")]
        public string Description { get; set; }

        [DisplayName("Nummer")]
        public string ClientId { get; set; }

        [DisplayName("Bezeichnung")]
        public string ClientName { get; set; }

        [DisplayName("FehlerNummer")]
        public string ErrorReason { get; set; }
    }
}
