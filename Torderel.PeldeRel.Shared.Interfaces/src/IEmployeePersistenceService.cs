namespace Torderel.PeldeRel.Shared.Interfaces.Services
{
    using System;
    using System.Linq.Expressions;

    using Torderel.PeldeRel.Shared.Interfaces.DomainModel;

    /// <summary>
    /// The Employee-Peristence-Interface
    /// </summary>
    public interface IEmployeePersistenceService
    {
        /// <summary>
        /// Gets the employee by the given filter expression
        /// </summary>
        /// <param name="filterExpression">
        /// The filter expression
        /// </param>
        /// <returns>
        /// The <see cref="IEmployee"/>.
        /// </returns>
        IEmployee GetEmployee(Expression<Func<IEmployee, bool>> filterExpression);

        #region Extensions

        /// <summary>
        /// Refreshs the redundant <see cref="Client"/> relations within an <see cref="Employee"/>. 
        /// </summary>
        /// <remarks>
        /// NOTE: Changes Employee objects in DB. Does not change client objekts
        /// </remarks>
        void RefreshRedundantRelationClients();

        /// <summary>
        /// Refreshs the redundant relations within an <see cref="Employee"/>. 
        /// The relations to <see cref="Structure"/> and <see cref="EmployeeRole"/> must already exist.
        /// </summary>
        /// <param name="client">The client.</param>
        void RefreshRedundantRelationClient(IClient client);
        #endregion
    }
}
