using System;

using PeldeRel.Pea.Client.Base.InternalInterface.BusinessObjects;

namespace PeldeRel.Pea.Client.Base.Data
{
    /// <summary>
    /// Representation eines Mandanten.
    /// </summary>
    public class TaxClient : ITaxClient
    {
        /// <summary>
        /// Id des Mandanten.
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// Mandantennummer.
        /// </summary>
        public ulong Number { get; set; }

        /// <summary>
        /// Name des Mandanten.
        /// </summary>
        public string Name { get; set; }
    }
}
