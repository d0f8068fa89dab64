/*
 * Declares the store for IInboundType records looked up by name: list all, find by filter
 * expression or name, insert and save returning the stored record, update with no result, and
 * delete all returning an int.
 */
namespace Torderel.PeldeRel.Shared.Interfaces.Services
{
    using System;
    using System.Collections.Generic;
    using System.Linq.Expressions;

    using Torderel.PeldeRel.Shared.Interfaces.DomainModel;

    /// <summary>
    /// Manages GET- and öäst Requests of the InboundType-Repository
    /// </summary>
    public interface IInboundTypePersistenceService
    {
        IEnumerable<IInboundType> GetInboundTypes();

        IInboundType GetInboundType(Expression<Func<IInboundType, bool>> filterExpression);

        IInboundType GetInboundTypeByName(string name);

        IInboundType InsertInboundType(IInboundType inboundType);

        void UpdateInboundType(IInboundType inboundType);

        IInboundType SaveInboundType(IInboundType inboundType);

        int DeleteAllInboundTypes();
    }
}
