namespace PeldeRel.Configuration.Interface.Business.ARP
{
    using System;
    using System.Collections.Generic;

    /// <summary>A node of the filing structure (ArpOrdner), implemented in PeldeRel.Configuration.Data.</summary>
    public interface IArpOrdner
    {
        int Id { get; set; }

        string Name { get; set; }

        string Zugriffsliste { get; set; }

        IArpBereich Bereich { get; set; }

        IList<IArpRegister> Register { get; set; }

        string SysrowId { get; set; }
    }
}
