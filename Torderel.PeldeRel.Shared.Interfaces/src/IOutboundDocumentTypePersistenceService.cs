/*
 * Declares the store for IOutboundDocumentType records looked up by number: list all, find by
 * filter expression or number, insert and save both returning the stored record, update with no
 * result, and delete all, which returns an int.
 */
namespace Torderel.PeldeRel.Shared.Interfaces.Services
{
    using System;
    using System.Collections.Generic;
    using System.Linq.Expressions;

    using Torderel.PeldeRel.Shared.Interfaces.DomainModel;

    public interface IOutboundDocumentTypePersistenceService
    {
        IEnumerable<IOutboundDocumentType> GetOutboundDocumentTypes();

        IOutboundDocumentType GetOutboundDocumentType(Expression<Func<IOutboundDocumentType, bool>> filterExpression);

        IOutboundDocumentType GetOutboundDocumentTypeByNumber(int number);

        IOutboundDocumentType InsertOutboundDocumentType(IOutboundDocumentType outboundDocumentType);

        void UpdateOutboundDocumentType(IOutboundDocumentType outboundDocumentType);

        IOutboundDocumentType SaveOutboundDocumentType(IOutboundDocumentType outboundDocumentType);

        int DeleteAllOutboundDocumentTypes();
    }
}
