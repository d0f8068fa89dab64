/*
 * Declares the store for IOutboundType records looked up by name: list all, find by filter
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
    /// Manages GET- and öäst Requests of the OutboundType-Repository
    /// </summary>
    public interface IOutboundTypePersistenceService
    {
        IEnumerable<IOutboundType> GetOutboundTypes();

        IOutboundType GetOutboundType(Expression<Func<IOutboundType, bool>> filterExpression);

        IOutboundType GetOutboundTypeByName(string name);

        IOutboundType InsertOutboundType(IOutboundType outboundType);

        void UpdateOutboundType(IOutboundType outboundType);

        IOutboundType SaveOutboundType(IOutboundType outboundType);

        int DeleteAllOutboundTypes();
    }
}
