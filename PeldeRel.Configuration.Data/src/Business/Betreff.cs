using System;
using PeldeRel.Configuration.Interface.Business;

namespace PeldeRel.Configuration.Data.Business
{
    /// <summary>
    /// Businessobjekt für die DA_BETREFF
    /// </summary>
    public sealed class Betreff : IBetreff
    {
        #region IBetreff Members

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
        /// BETREFF_EXT
        /// </summary>
        public string BetreffExt { get; set; }

        /// <summary>
        /// FORMATREGEL
        /// </summary>
        public string Formatregel { get; set; }

        /// <summary>
        /// HANDAKTE_CHECK
        /// </summary>
        public bool? HandakteCheck { get; set; }

        /// <summary>
        /// PA_DOKUART_BEZ
        /// </summary>
        public string PaDokuartBez { get; set; }

        /// <summary>
        /// PA_DOKUART_NR
        /// </summary>
        public int? PaDokuartNr { get; set; }

        /// <summary>
        /// PA_EMPFAENGER_BEZ
        /// </summary>
        public string PaEmpfaengerBez { get; set; }

        /// <summary>
        /// PA_STATUS
        /// </summary>
        public bool? PaStatus { get; set; }

        /// <summary>
        /// PE_ABSENDER_BEZ
        /// </summary>
        public string PeAbsenderBez { get; set; }

        /// <summary>
        /// PE_DOKUART_BEZ
        /// </summary>
        public string PeDokuartBez { get; set; }

        /// <summary>
        /// PE_DOKUART_NR
        /// </summary>
        public int? PeDokuartNr { get; set; }

        /// <summary>
        /// PE_STATUS
        /// </summary>
        public bool? PeStatus { get; set; }

        /// <summary>
        /// SysINDEXSTATE
        /// </summary>
        public int Sysindexstate { get; set; }

        /// <summary>
        /// SYSMODIFYUSER
        /// </summary>
        public string Sysmodifyuser { get; set; }

        /// <summary>
        /// SYSROWID
        /// </summary>
        public string Sysrowid { get; set; }

        /// <summary>
        /// SYSTIMESTAMP
        /// </summary>
        public DateTime Systimestamp { get; set; }

        /// <summary>
        /// WI_BEZ
        /// </summary>
        public string WiBez { get; set; }

        /// <summary>
        /// Neuanlage in DB nötig
        /// </summary>
        public bool IsNew { get; set; }

        /// <summary>
        /// Fehlermeldung bei der Speicherung.
        /// </summary>
        public string Fehler { get; set; }

        #endregion
    }
}
