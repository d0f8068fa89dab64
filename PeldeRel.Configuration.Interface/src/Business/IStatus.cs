/*
 * Declares one read-write status entry that serves both status lists of IDmsDataManger, because
 * every Dokumentstatus and Belegstatus call takes or returns IStatus. StatusStandard is a string,
 * while StatusKontext, StatusKoli and StatusNichteditierbar are plain bools.
 */
namespace PeldeRel.Configuration.Interface.Business
{
    using System;
    using System.Collections.Generic;
    using PeldeRel.Configuration.Interface.Business.ARP;

    /// <summary>The configuration tool's Status business object (implemented in PeldeRel.Configuration.Data).</summary>
    public interface IStatus
    {
        string StatusSysrowid { get; set; }

        int StatusId { get; set; }

        string StatusBez { get; set; }

        bool StatusKontext { get; set; }

        bool StatusKoli { get; set; }

        string StatusStandard { get; set; }

        int StatusReihenfolge { get; set; }

        bool StatusNichteditierbar { get; set; }
    }
}
