namespace PeldeRel.PlugIn.Dibu
{
    using System;

    /// <summary>
    /// <para>
    ///     A container data structure for document index data. 
    /// </para>
    /// <para>
    ///     Nullable properties that are not set will not appear in the index dialog and will not be set during document import.
    /// </para>
    /// </summary>
    /// <remarks>
    ///     <para>
    ///         This class is part of the DIBU plug-in interface. Changes to this class may result in losing interoperability
    ///         with existing plug-ins.
    ///     </para>
    /// </remarks>
    public class DibuIndexData
    {
        /// <summary>Gets or sets the document identifier.</summary>
        /// <value>The document identifier.</value>
        /// <remarks>
        /// For this property value <c>null</c> and the empty string are equivalent.
        /// </remarks>
        public string Id { get; set; }

        /// <summary>Gets or sets the document description.</summary>
        /// <value>The document description.</value>
        /// <remarks>
        /// For this property value <c>null</c> and the empty string are equivalent.
        /// </remarks>
        public string Beschreibung { get; set; }

        /// <summary>Gets or sets the document invoice number.</summary>
        /// <value>The document invoice number.</value>
        /// <remarks>
        /// For this property value <c>null</c> and the empty string are equivalent.
        /// </remarks>
        public string Belegnummer { get; set; }

        /// <summary>Gets or sets the document invoice date.</summary>
        /// <value>The document invoice date.</value>
        public DateTime? Belegdatum { get; set; }

        /// <summary>Gets or sets the document amount.</summary>
        /// <value>The document amount.</value>
        public decimal? Betrag { get; set; }

        /// <summary>Gets or sets the document currency.</summary>
        /// <value>The document currency.</value>
        /// <remarks>
        /// For this property value <c>null</c> and the empty string are equivalent.
        /// </remarks>
        public string Waehrung { get; set; }

        /// <summary>Gets or sets the business partner's account number.</summary>
        /// <value>The business partner's account number.</value>
        public int? GeschaeftspartnerKonto { get; set; }

        /// <summary>Gets or sets the first cost-center.</summary>
        /// <value>The first cost-center.</value>
        /// <remarks>
        /// For this property value <c>null</c> and the empty string are equivalent.
        /// </remarks>
        public string Kost1 { get; set; }

        /// <summary>Gets or sets the second cost-center.</summary>
        /// <value>The second cost-center.</value>
        /// <remarks>
        /// For this property value <c>null</c> and the empty string are equivalent.
        /// </remarks>
        public string Kost2 { get; set; }

        /// <summary>Gets or sets the cost quantities.</summary>
        /// <value>The cost quantities.</value>
        public decimal? KostMenge { get; set; }

        /// <summary>Gets or sets the document keywords.</summary>
        /// <value>The document keywords.</value>
        /// <remarks>
        /// For this property value <c>null</c> and the empty string are equivalent.
        /// </remarks>
        public string Stichworte { get; set; }

        /// <summary>Gets or sets the document TORDEREL-Info.</summary>
        /// <value>The document TORDEREL-Info.</value>
        /// <remarks>
        /// For this property value <c>null</c> and the empty string are equivalent.
        /// </remarks>
        public string TorderelInfo { get; set; }

        /// <summary>Gets or sets the document notes.</summary>
        /// <value>The document notes.</value>
        /// <remarks>
        /// For this property value <c>null</c> and the empty string are equivalent.
        /// </remarks>
        public string Notiz { get; set; }

        /// <summary>Gets or sets the year of the document.</summary>
        public short? Jahr { get; set; }

        /// <summary>Gets or sets the period of the document.</summary>
        public short? Periode { get; set; }

        /// <summary>Gets or sets the document type.</summary>
        /// <value>The document type.</value>
        /// <remarks>
        /// For this property value <c>null</c> and the empty string are equivalent.
        /// </remarks>
        public string BelegArt { get; set; }
    }
}
