/*
 * Declares one lookup that returns the fixed DmsDocumentProperty set for a context string, the
 * same element type that IDocumentPropertiesProvider returns for its per-context property list.
 */
using System.Collections.Generic;

using Torderel.PeldeRel.Shared.Interfaces.DomainModel;

namespace Torderel.PeldeRel.Shared.Saperion.Data
{
    public interface IFixedFieldCollectionProvider
    {
        /// <summary>
        /// Returns a collection of the fixed properties for a given context.
        /// </summary>
        /// <param name="context">The context in which the fixed properties are to be retrieved.</param>
        /// <returns>A collection of DmsDocumentProperty objects representing the fixed properties.</returns>
        IEnumerable<DmsDocumentProperty> GetFixedPropertyCollection(string context);
    }
}
