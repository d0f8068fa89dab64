/*
 * Internal write access to a document's property collection: setting its properties from a
 * sequence, optionally additively, adding or updating a single property, and setting the owning
 * document.
 */
namespace Torderel.PeldeRel.Shared.Base.PrivateInterfaces
{
    using System.Collections.Generic;

    using Interfaces.DomainModel;

    public interface IDmsDocumentPropertiesInternal
    {
        void SetDocumentPropertySequence(IEnumerable<DmsDocumentProperty> docProperties, bool additive = false);
        void SetDocumentParent(IDmsDocument document);
        
        void AddOrUpdate(DmsDocumentProperty docProperty);
    }
} //ns
