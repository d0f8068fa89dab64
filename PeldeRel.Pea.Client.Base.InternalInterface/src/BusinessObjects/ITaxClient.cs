using System;

namespace PeldeRel.Pea.Client.Base.InternalInterface.BusinessObjects
{
    /// <summary>
    /// Schnittstelle für einen Mandanten
    /// </summary>
    public interface ITaxClient
    {
        /// <summary>
        /// ID des Mandanten
        /// </summary>
        Guid Id { get; }
        /// <summary>
        /// Nummer des Mandanten
        /// </summary>
        ulong Number { get; }
        /// <summary>
        /// Bezeichnung des Mandanten
        /// </summary>
        string Name { get; }
    }
}
