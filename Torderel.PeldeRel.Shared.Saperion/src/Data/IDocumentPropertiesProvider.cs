/*
 * Declares how document properties are listed per context and copied between the IDmsDocument
 * model and the native IDocument in both directions, with a separate copy for sub-document file
 * properties. It also declares a step that ensures mandatory properties and two ways to add
 * persistent or non-persistent name-value pairs.
 */
using System.Collections.Generic;

using Torderel.PeldeRel.Shared.Interfaces.DomainModel;

namespace Torderel.PeldeRel.Shared.Saperion.Data
{
    public interface IDocumentPropertiesProvider
    {
        IEnumerable<DmsDocumentProperty> GetDmsDocumentPropertiesByContext(string context);

        /// <summary>
        /// The parameter order follows the copy direction, source first and target second, as the
        /// reverse method below mirrors.
        /// </summary>
        void SynchronizeDocumentPropertiesFromDtoToNative(IDmsDocument document, IDocument saperionDocument);

        void SynchronizeDocumentPropertiesFromNativeToDto(IDocument saperionDocument, IDmsDocument document);
        void SynchronizeSubDocumentFilePropertiesFromNativeToDto(IDocument saperionDocument, IDmsDocument document);

        /// <summary>
        /// withUserInterface defaults to false, so most calls pass only the document and
        /// withRevision.
        /// </summary>
        void EnsureMandatoryDocumentProperties(IDmsDocument document, bool withRevision, bool withUserInterface = false);
        void AddNotPersistentProperty(IDmsDocument document, string name, string value);
        void AddPersistentProperty(IDmsDocument document, string name, string value);
    }
}
