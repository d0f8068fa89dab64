using System;
using System.Collections.Generic;
using PeldeRel.Configuration.Interface.Business;

namespace PeldeRel.Configuration.Data.Business
{
    /// <summary>
    /// Businessobjekt für die Stempel
    /// </summary>
    public sealed class Stempel : IStempel
    {
        #region IStempel Members

        /// <summary>
        /// Id aus ARP
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// GUID
        /// </summary>
        public Guid Guid { get; set; }

        /// <summary>
        /// Name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Pfad
        /// </summary>
        public string Pfad { get; set; }

        /// <summary>
        /// Position
        /// </summary>
        public int Position { get; set; }

        /// <summary>
        /// Skaliert
        /// </summary>
        public int Skaliert { get; set; }

        /// <summary>
        /// Text
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// Schriftart
        /// </summary>
        public string Schriftart { get; set; }

        /// <summary>
        /// Textfarbe
        /// </summary>
        public int Textfarbe { get; set; }

        /// <summary>
        /// TextForm
        /// </summary>
        public int TextForm { get; set; }

        /// <summary>
        /// Textgröße
        /// </summary>
        public int Textgroesse { get; set; }

        /// <summary>
        /// Gültigkeit
        /// </summary>
        public int Gueltigkeit { get; set; }

        /// <summary>
        /// Gültigkeitstext
        /// </summary>
        public string GueltigkeitText { get; set; }

        /// <summary>
        /// UserIds
        /// </summary>
        public IList<int> UserIds { get; set; }

        #endregion
    }
}
