namespace PeldeRel.Configuration.Interface.Business
{
    using System;
    using System.Collections.Generic;
    using PeldeRel.Configuration.Interface.Business.ARP;

    /// <summary>The configuration tool's BoDokumentstatus business object (implemented in PeldeRel.Configuration.Data).</summary>
    public interface IBoDokumentstatus
    {
        int DokuStatusId { get; set; }

        string DokuStatusBez { get; set; }
    }
}
