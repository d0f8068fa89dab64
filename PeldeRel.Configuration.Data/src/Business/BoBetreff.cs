/*
 * Carries one subject entry as a mutable set of properties with no logic of its own. Archive
 * placement is held twice, as a name and as a nullable id for the area, the folder and the
 * register, so an unset id stays null rather than reading as 0. The non-nullable Sysindexstate and
 * Systimestamp read as 0 and DateTime.MinValue until they are set. IsNew and Fehler carry the save
 * state alongside the data.
 */
using System;
using PeldeRel.Configuration.Interface.Business;

namespace PeldeRel.Configuration.Data.Business
{
    /// <summary>
    /// Businessobjekt zur Repräsentation von Daten der DOKUMENT-Tabelle
    /// </summary>
    public sealed class BoBetreff : IBoBetreff
    {
        #region IBoBetreff Members

        /// <summary>
        /// BETREFF_EXT
        /// </summary>
        public string BetreffExt { get; set; }

        /// <summary>
        /// ARP_BEREICH_BEZ
        /// </summary>
        public string ArpBereichBez { get; set; }

        /// <summary>
        /// ARP_BEREICH_ID
        /// </summary>
        public int? ArpBereichId { get; set; }

        /// <summary>
        /// ARP_ORDNER_BEZT
        /// </summary>
        public string ArpOrdnerBez { get; set; }

        /// <summary>
        /// ARP_ORDNER_ID
        /// </summary>
        public int? ArpOrdnerId { get; set; }

        /// <summary>
        /// ARP_REGISTER_BEZ
        /// </summary>
        public string ArpRegisterBez { get; set; }

        /// <summary>
        /// ARP_REGISTER_ID
        /// </summary>
        public int? ArpRegisterId { get; set; }

        /// <summary>
        /// SysINDEXSTATE
        /// </summary>
        public int Sysindexstate { get; set; }

        /// <summary>
        /// FORMATREGEL
        /// </summary>
        public string Formatregel { get; set; }

        /// <summary>
        /// SYSROWID
        /// </summary>
        public string Sysrowid { get; set; }

        /// <summary>
        /// SYSMODIFYUSER
        /// </summary>
        public string Sysmodifyuser { get; set; }

        /// <summary>
        /// SYSTIMESTAMP
        /// </summary>
        public DateTime Systimestamp { get; set; }

        /// <summary>
        /// Neuanlage in DB nötig
        /// </summary>
        public bool IsNew { get; set; }

        /// <summary>
        /// Fehlermeldung bei der Speicherung.
        /// </summary>
        public string Fehler { get; set; }

        /// <summary>
        /// These six descriptions keep only a name, with no id beside them in this class, so any
        /// match to a stored entry has to rest on the text alone.
        /// </summary>
        public string DokuStatusBez { get; set; }
        public string ErledigungBez { get; set; }
        public string KenntnisBez { get; set; }
        public string PrioBez { get; set; }
        public string MandantBez { get; set; }
        public string WiBez { get; set; }

        #endregion
    }
}
