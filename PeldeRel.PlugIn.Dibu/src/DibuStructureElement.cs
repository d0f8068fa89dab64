namespace PeldeRel.PlugIn.Dibu
{
    using System.Collections.Generic;
    using PeldeRel.Annotations.Interface;

    /// <summary>
    /// A container for a single document structure element.
    /// </summary>
    /// <remarks>
    /// <para>
    ///     This class is part of the DIBU plug-in interface. Changes to this class may result in losing interoperability
    ///     with existing plug-ins.
    /// </para>
    /// </remarks>
    public class DibuStructureElement
    {
        /// <summary>Gets or sets the path of the document structure element.</summary>
        /// <value>The path, or <c>null</c> if the structure element has no representation on a file system.</value>
        /// <remarks>
        /// Use <see cref="Annotations"/> if <c>null</c> or if the annotations should be displayed separately from their
        /// base document.
        /// </remarks>
        public string FilePath { get; set; }

        /// <summary>
        /// <para>
        ///     Gets or sets the identifier of the document structure element.
        /// </para>
        /// </summary>
        /// <remarks>
        /// Unlike the annotations in <see cref="Annotations"/>, the identifier needs not to be unique in the context of one
        /// document.
        /// </remarks>
        public long FileIdentifier { get; set; }

        /// <summary>Gets or sets the annotations attached to this structure element.</summary>
        /// <value>The annotations, or <c>null</c> if there are no annotations to display for this structure element.</value>
        public IList<IAnnotation> Annotations { get; set; }

        /// <summary>
        /// <para>
        ///     Gets or sets an information message to display in the structure area for this document structure element. 
        /// </para>
        /// </summary>
        /// <value>
        ///     The information message or <c>null</c> if nothing should be displayed.
        /// </value>
        /// <remarks>
        ///     This might be used to display e.g. to the fact that a structure element represents an attachment. 
        /// </remarks>
        public string InfoMessage { get; set; }
    }
}
