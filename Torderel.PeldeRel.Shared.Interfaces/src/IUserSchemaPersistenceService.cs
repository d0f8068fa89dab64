namespace Torderel.PeldeRel.Shared.Interfaces.Services
{
    using System;

    using Torderel.PeldeRel.Shared.Interfaces.DomainModel;

    /// <summary>
    /// Manages GET- and öäst Requests of the IPropertyRepository
    /// </summary>
    public interface IUserSchemaPersistenceService
    {
        /// <summary>
        /// Get User object, i. e. the Profile-Store value SchemaName.
        /// </summary>
        /// <returns></returns>
        IUserSchema GetUser( System.Linq.Expressions.Expression<Func<IUserSchema, bool>> filterExpression );
    }
}
