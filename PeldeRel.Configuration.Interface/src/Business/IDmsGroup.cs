namespace PeldeRel.Configuration.Interface.Business
{
    using System;
    using System.Collections.Generic;
    using PeldeRel.Configuration.Interface.Business.ARP;

    /// <summary>The configuration tool's DmsGroup business object (implemented in PeldeRel.Configuration.Data).</summary>
    public interface IDmsGroup
    {
        string DisplayName { get; set; }

        string Fullname { get; set; }

        string Description { get; set; }

        int Id { get; set; }
    }
}
