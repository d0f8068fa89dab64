using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace Torderel.PeldeRel.Shared.Interfaces.Services
{
    /// <summary>
    /// Interface for the persistence service that gets, stores, updates and deletes client groups.
    /// </summary>
    public interface IClientGroupPersistenceService
    {
        /// <summary>
        /// Gets all client groups.
        /// 
        /// Dependency Injection by instance of type ClientGroupPersistenceService.
        /// </summary>
        IEnumerable<IClientGroup> GetClientGroups();

        /// <summary>
        /// Gets a client group by filter.
        /// 
        /// Dependency Injection by instance of type ClientGroupPersistenceService.
        /// </summary>
        /// <param name="filterExpression">The expression to filter the client group.</param>
        IClientGroup GetClientGroup(Expression<Func<IClientGroup, bool>> filterExpression);

        /// <summary>
        /// Checks whether a client group with the given name exists.
        /// 
        /// Dependency Injection by instance of type ClientGroupPersistenceService.
        /// </summary>
        /// <param name="groupName">Name of the wanted group</param>
        bool ExistsClientGroupByName(string groupName);

        /// <summary>
        /// Gets a client group by given name.
        /// 
        /// Dependency Injection by instance of type ClientGroupPersistenceService.
        /// </summary>
        /// <param name="groupName">Name of the wanted group</param>
        /// <returns>Returns the client group.</returns>
        IClientGroup GetClientGroupByName(string groupName);

        /// <summary>
        /// Inserts a client group.
        /// 
        /// Dependency Injection by instance of type ClientGroupPersistenceService.
        /// </summary>
        /// <param name="clientGroupt">The client group to insert.</param>
        /// <returns>Returns the inserted client group.</returns>
        IClientGroup InsertClientGroup(IClientGroup clientGroupt);
    }
}
