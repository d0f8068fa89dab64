/*
 * Declares a read-write record that shares the area, folder and register pairs, Formatregel,
 * WiBez, the Sys* members, IsNew and Fehler with IBetreff, but has no document-type fields. It
 * adds five names that have no ids: DokuStatusBez, ErledigungBez, KenntnisBez, PrioBez and
 * MandantBez. IDmsDataManger handles these records through its Bo variants, such as
 * CreateNewBoBetreff, GetBoBetreffList, AddBoBeschreibung and UpdateBoBeschreibung.
 */
namespace PeldeRel.Configuration.Interface.Business
{
    using System;
    using System.Collections.Generic;
    using PeldeRel.Configuration.Interface.Business.ARP;

    /// <summary>The configuration tool's BoBetreff business object (implemented in PeldeRel.Configuration.Data).</summary>
    public interface IBoBetreff
    {
        string BetreffExt { get; set; }

        string ArpBereichBez { get; set; }

        int? ArpBereichId { get; set; }

        string ArpOrdnerBez { get; set; }

        int? ArpOrdnerId { get; set; }

        string ArpRegisterBez { get; set; }

        int? ArpRegisterId { get; set; }

        int Sysindexstate { get; set; }

        string Formatregel { get; set; }

        string Sysrowid { get; set; }

        string Sysmodifyuser { get; set; }

        DateTime Systimestamp { get; set; }

        bool IsNew { get; set; }

        string Fehler { get; set; }

        string DokuStatusBez { get; set; }

        string ErledigungBez { get; set; }

        string KenntnisBez { get; set; }

        string PrioBez { get; set; }

        string MandantBez { get; set; }

        string WiBez { get; set; }
    }
}
