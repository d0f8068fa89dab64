/*
 * A keyed collection of DmsDocumentProperty objects for one document, which can be enumerated and
 * indexed by property name.
 */
using System.Collections.Generic;

namespace Torderel.PeldeRel.Shared.Interfaces.DomainModel
{
    /// <summary>
    /// Manages the collection of the IDmsDocumentProperty objects for one IDmsDocument object.
    /// </summary>
    public interface IDmsDocumentProperties : IDmsBaseDto, IEnumerable<DmsDocumentProperty>
    {
        /// <summary>
        /// Gets or sets a DmsDocumentProperty instance by its name.
        /// </summary>
        DmsDocumentProperty this[string propertyName] { get; set; }

        /// <summary>
        /// Exists lets callers test a key before indexing. The get and set pair below work with
        /// string values directly instead of property objects.
        /// </summary>
        bool Exists(string propertyName);
        void SetPropertyValue(string propertyKey, string propertyValue);
        string GetPropertyValue(string propertyKey);
    }
}
