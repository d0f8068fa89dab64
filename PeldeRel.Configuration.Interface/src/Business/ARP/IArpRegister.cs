namespace PeldeRel.Configuration.Interface.Business.ARP
{
    using System;
    using System.Collections.Generic;

    /// <summary>A node of the filing structure (ArpRegister), implemented in PeldeRel.Configuration.Data.</summary>
    public interface IArpRegister
    {
        int Id { get; set; }

        string Name { get; set; }

        string Zugriffsliste { get; set; }

        IArpOrdner Ordner { get; set; }

        string SysrowId { get; set; }
    }
}
