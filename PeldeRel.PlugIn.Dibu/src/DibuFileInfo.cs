namespace PeldeRel.PlugIn.Dibu
{
    using System;
    using Torderel.Framework.Diagnostics;

    /// <summary>
    /// <para>
    ///     A container data structure for provided files with additional information.
    /// </para>
    /// </summary>
    /// <remarks>
    ///     <para>
    ///         This class is part of the DIBU plug-in interface. Changes to this class may result in losing interoperability
    ///         with existing plug-ins.
    ///     </para>
    /// </remarks>
    public sealed class DibuFileInfo
    {
        /// <summary>Gets or sets the identifier of the file.</summary>
        /// <value>The identifier.</value>
        public string Id { get; set; }

        /// <summary>Gets or sets the creation date of the file.</summary>
        /// <value>The date of the documents storage.</value>
        public DateTime? Erstelldatum { get; set; }

        /// <summary>Gets or sets the path of the file.</summary>
        /// <value>The path.</value>
        public string Path { get; set; }

        /// <summary>Gets or sets the origin of the file.</summary>
        /// <value>The document source.</value>
        public string Ursprung { get; set; }

        /// <summary>Gets or sets the type of the file.</summary>
        /// <value>The file type.</value>
        public string Typ { get; set; }

        /// <summary>Gets or sets a field that provides extended information about the file.</summary>
        /// <value>The processing information.</value>
        public string Verarbeitungsinfo { get; set; }
    }
}
