/*
 * Declares a read-write entry that has both an int Id and a Guid. IDmsDataManger.GetStempel(Guid)
 * fetches a single entry by the Guid. Text appearance is held as ints beside the Schriftart
 * string, Gueltigkeit pairs an int with GueltigkeitText, and UserIds is an int list that is
 * replaced as a whole.
 */
namespace PeldeRel.Configuration.Interface.Business
{
    using System;
    using System.Collections.Generic;
    using PeldeRel.Configuration.Interface.Business.ARP;

    /// <summary>The configuration tool's Stempel business object (implemented in PeldeRel.Configuration.Data).</summary>
    public interface IStempel
    {
        int Id { get; set; }

        Guid Guid { get; set; }

        string Name { get; set; }

        string Pfad { get; set; }

        int Position { get; set; }

        int Skaliert { get; set; }

        string Text { get; set; }

        string Schriftart { get; set; }

        int Textfarbe { get; set; }

        int TextForm { get; set; }

        int Textgroesse { get; set; }

        int Gueltigkeit { get; set; }

        string GueltigkeitText { get; set; }

        IList<int> UserIds { get; set; }
    }
}
