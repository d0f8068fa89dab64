namespace PeldeRel.Configuration.Interface.Business
{
    using System;
    using System.Collections.Generic;
    using PeldeRel.Configuration.Interface.Business.ARP;

    /// <summary>The configuration tool's Filter business object (implemented in PeldeRel.Configuration.Data).</summary>
    public interface IFilter
    {
        string Ersteller { get; set; }

        string Filtername { get; set; }
    }
}
