namespace PeldeRel.Configuration.Interface.Business
{
    using System;
    using System.Collections.Generic;
    using PeldeRel.Configuration.Interface.Business.ARP;

    /// <summary>The configuration tool's AbsenderEmpfaenger business object (implemented in PeldeRel.Configuration.Data).</summary>
    public interface IAbsenderEmpfaenger
    {
        string AbsEmpfBez { get; set; }

        string AbsEmpfNr { get; set; }
    }
}
