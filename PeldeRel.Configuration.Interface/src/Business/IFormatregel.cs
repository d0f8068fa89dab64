namespace PeldeRel.Configuration.Interface.Business
{
    using System;
    using System.Collections.Generic;
    using PeldeRel.Configuration.Interface.Business.ARP;

    /// <summary>The configuration tool's Formatregel business object (implemented in PeldeRel.Configuration.Data).</summary>
    public interface IFormatregel
    {
        string FormatregelName { get; set; }

        string SysRowId { get; set; }

        string Regel { get; set; }
    }
}
