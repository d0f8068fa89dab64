/*
 * Declares the store for IInboundDocumentType records looked up by number: list all, find by
 * filter expression or number, insert and save both returning the stored record, update with no
 * result, and delete all, which returns an int.
 */
namespace Torderel.PeldeRel.Shared.Interfaces.Services
{
    using System;
    using System.Collections.Generic;
    using System.Linq.Expressions;

    using Torderel.PeldeRel.Shared.Interfaces.DomainModel;

    public interface IInboundDocumentTypePersistenceService
    {
        IEnumerable<IInboundDocumentType> GetInboundDocumentTypes();

        IInboundDocumentType GetInboundDocumentType(Expression<Func<IInboundDocumentType, bool>> filterExpression);

        IInboundDocumentType GetInboundDocumentTypeByNumber(int number);

        IInboundDocumentType InsertInboundDocumentType(IInboundDocumentType inboundDocumentType);

        void UpdateInboundDocumentType(IInboundDocumentType inboundDocumentType);

        IInboundDocumentType SaveInboundDocumentType(IInboundDocumentType inboundDocumentType);

        int DeleteAllInboundDocumentTypes();
    }
}
