/*
 * Declares a read-write record with no behaviour of its own. The ArpBereich, ArpOrdner and
 * ArpRegister members each pair a name with a nullable id, and PeDokuart and PaDokuart pair a name
 * with a nullable number. HandakteCheck, PaStatus and PeStatus are bool?, so an unset value stays
 * distinct from false. IDmsDataManger returns these from CreateNewBetreff and GetBetreffList and
 * accepts them in AddBeschreibung and UpdateBeschreibung.
 */
namespace PeldeRel.Configuration.Interface.Business
{
    using System;
    using System.Collections.Generic;
    using PeldeRel.Configuration.Interface.Business.ARP;

    /// <summary>The configuration tool's Betreff business object (implemented in PeldeRel.Configuration.Data).</summary>
    public interface IBetreff
    {
        string ArpBereichBez { get; set; }

        int? ArpBereichId { get; set; }

        string ArpOrdnerBez { get; set; }

        int? ArpOrdnerId { get; set; }

        string ArpRegisterBez { get; set; }

        int? ArpRegisterId { get; set; }

        string BetreffExt { get; set; }

        string Formatregel { get; set; }

        bool? HandakteCheck { get; set; }

        string PaDokuartBez { get; set; }

        int? PaDokuartNr { get; set; }

        string PaEmpfaengerBez { get; set; }

        bool? PaStatus { get; set; }

        string PeAbsenderBez { get; set; }

        string PeDokuartBez { get; set; }

        int? PeDokuartNr { get; set; }

        bool? PeStatus { get; set; }

        int Sysindexstate { get; set; }

        string Sysmodifyuser { get; set; }

        string Sysrowid { get; set; }

        DateTime Systimestamp { get; set; }

        string WiBez { get; set; }

        bool IsNew { get; set; }

        string Fehler { get; set; }
    }
}
