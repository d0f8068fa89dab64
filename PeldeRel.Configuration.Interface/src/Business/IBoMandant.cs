namespace PeldeRel.Configuration.Interface.Business
{
    using System;
    using System.Collections.Generic;
    using PeldeRel.Configuration.Interface.Business.ARP;

    /// <summary>The configuration tool's BoMandant business object (implemented in PeldeRel.Configuration.Data).</summary>
    public interface IBoMandant
    {
        string MandantId { get; set; }

        string MandantBez { get; set; }
    }
}
