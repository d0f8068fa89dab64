namespace PeldeRel.PlugIn.Dibu
{
    using System.Collections.Generic;

    /// <summary>
    /// <para>Represents the DIBU PlugIn as a service that supports additional features.</para>
    /// <para>If the host provides this service in the context then plugins are allowed to query additional functionality by requesting this service from the context.</para>
    /// </summary>
    /// <remarks>
    ///     <para>
    ///         This class is part of the DIBU plug-in interface. Changes to this class may result in losing interoperability
    ///         with existing plug-ins.
    ///     </para>
    /// </remarks>
    public interface IDibuDocumentManagementExtension
    {
        /// <summary>
        /// <para>
        ///     Indicates whether or not this service is able to provide annotations <see cref="DibuStructureElement.Annotations"/>.
        /// </para>
        /// <para>
        ///     This property is a constant of value <c>false</c> for any instance of a plugin that does not implement <see cref="IDibuDocumentManagementExtension"/>.
        ///     Implementing plugins have to implement a private property setter to allow this constant of value <c>true</c>.
        /// </para>
        /// </summary>
        bool SupportsAnnotations { get; }

        /// <summary>
        /// <para>Provides the document structure for the specified document.</para>
        /// </summary>
        /// <param name="id">the identifier of the document.</param>
        /// <returns>An enumeration of structure elements, forming a tree. The root element represents the document itself, all other elements represent the structure the document.</returns>
        IEnumerable<DibuStructureElement> ProvideDocument(string id);
    }
}
