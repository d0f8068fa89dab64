namespace PeldeRel.Configuration.Interface.Business.ARP
{
    using System;
    using System.Collections.Generic;

    /// <summary>A node of the filing structure (ArpBereich), implemented in PeldeRel.Configuration.Data.</summary>
    public interface IArpBereich
    {
        string NameDms { get; set; }

        int Id { get; set; }

        string Name { get; set; }

        string Zugriffsliste { get; set; }

        int FubId { get; set; }

        IList<IArpOrdner> Ordner { get; set; }

        string SysrowId { get; set; }
    }
}
