/*
 * Declares a read-write entry made of an int PrioId, its PrioBez and the four Sys* members that
 * IBetreff also has. IDmsDataManger.GetBoPrioritaet returns a list of these entries.
 */
namespace PeldeRel.Configuration.Interface.Business
{
    using System;
    using System.Collections.Generic;
    using PeldeRel.Configuration.Interface.Business.ARP;

    /// <summary>The configuration tool's BoPrioritaet business object (implemented in PeldeRel.Configuration.Data).</summary>
    public interface IBoPrioritaet
    {
        DateTime Systimestamp { get; set; }

        string Sysrowid { get; set; }

        string PrioBez { get; set; }

        int PrioId { get; set; }

        string Sysmodifyuser { get; set; }

        int Sysindexstate { get; set; }
    }
}
