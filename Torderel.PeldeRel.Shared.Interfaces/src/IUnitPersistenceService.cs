/*
 * Declares storage of IUnit records, looked up by filter, guid or number. Insert and save return
 * the stored unit, while update returns nothing. Two delete calls clean up units by number, one of
 * them restricted to units without a guid.
 */
namespace Torderel.PeldeRel.Shared.Interfaces.Services
{
    using System;
    using System.Collections.Generic;
    using System.Linq.Expressions;

    using Torderel.PeldeRel.Shared.Interfaces.DomainModel;

    /// <summary>
    /// Manages GET- and AST Requests of the UnitRepository
    /// </summary>
    public interface IUnitPersistenceService
    {
        IEnumerable<IUnit> GetUnits();

        IUnit GetUnit(Expression<Func<IUnit, bool>> filterExpression);

        IUnit GetUnitByGuid(Guid guid);

        /// <summary>
        /// Numbers can repeat until DeleteDuplicateUnitsByNumber runs, so which unit this returns
        /// in that case depends on the implementation.
        /// </summary>
        IUnit GetUnitByNumber(int number);

        /// <summary>
        /// Insert a unit
        /// </summary>
        /// <param name="unit">section of an order with enough properties to insert</param>
        /// <returns>the completed inserted order with all properties</returns>
        IUnit InsertUnit(IUnit unit);

        /// <summary>
        /// Update a unit
        /// </summary>
        /// <param name="unit">section of an order with enough properties to update</param>
        void UpdateUnit(IUnit unit);

        /// <summary>
        /// Insert or update a unit
        /// </summary>
        /// <param name="unit">section of an order with enough proberties to insert or update</param>
        /// <returns>the completed inserted or updated order with all properties.</returns>
        IUnit SaveUnit(IUnit unit);

        /// <summary>
        /// Deletes a <see cref="Unit" /> identified ba given number and name only if guid is not set.
        /// </summary>
        /// <param name="number">
        /// the number used to identify the <see cref="Unit" />.
        /// </param>
        /// <param name="name">
        /// the name used to identify the <see cref="Unit" />
        /// </param>
        /// <returns>
        /// delete count (0 = deleted none, 1 = deleted one).
        /// </returns>
        int DeleteUnitByNumberAndNameHavingNoGuid(int number, string name);

        /// <summary>
        /// Takes no arguments and returns no count, unlike DeleteUnitByNumberAndNameHavingNoGuid,
        /// so callers cannot tell how many units it removed.
        /// </summary>
        void DeleteDuplicateUnitsByNumber();
    }
}
