namespace PeldeRel.Configuration.Interface.Business
{
    using System;
    using System.Collections.Generic;
    using PeldeRel.Configuration.Interface.Business.ARP;

    /// <summary>The configuration tool's PaDokuArt business object (implemented in PeldeRel.Configuration.Data).</summary>
    public interface IPaDokuArt
    {
        string PaDokuartBez { get; set; }

        string PaDokuartGuid { get; set; }

        int? PaDokuartNr { get; set; }
    }
}
