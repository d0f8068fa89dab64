namespace PeldeRel.Configuration.Interface.Business
{
    using System;
    using System.Collections.Generic;
    using PeldeRel.Configuration.Interface.Business.ARP;

    /// <summary>The configuration tool's PeDokuArt business object (implemented in PeldeRel.Configuration.Data).</summary>
    public interface IPeDokuArt
    {
        string PeDokuartBez { get; set; }

        string PeDokuartGuid { get; set; }

        int? PeDokuartNr { get; set; }
    }
}
