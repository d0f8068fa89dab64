/*
 * Declares storage of IOrder records and upkeep of their redundant relations. Reads find one order
 * by a year-plus-serial string, by filter expression, or as the advocate default. InsertOrder and
 * SaveOrder both return the completed order. UpdateOrder returns nothing, so after an update the
 * caller holds only what it passed in. The refresh calls come in pairs: one for a single company,
 * client or case file, and one with no argument that covers all of them.
 */
namespace Torderel.PeldeRel.Shared.Interfaces.Services
{
    using System;
    using System.Linq.Expressions;

    using Torderel.PeldeRel.Shared.Interfaces.DomainModel;

    /// <summary>
    /// Single orders are written through InsertOrder, UpdateOrder and SaveOrder with an IOrder.
    /// SaveOrders is the one write that takes serialized text instead of objects.
    /// </summary>
    public interface IOrderPersistenceService
    {
        /// <summary>
        /// Gets a specific order by its 'year + serial number'
        /// </summary>
        /// <param name="yearNumber">
        /// A 12-digit string representing the year + serialnumber -> '201700123455'
        /// </param>
        /// <returns>
        /// If an order could be found with these criteria, the order object, else null
        /// </returns>
        IOrder GetOrderByYearNumber(string yearNumber);

        /// <summary>
        /// Gets the default advocate order
        /// </summary>
        /// <returns>
        /// The <see cref="IOrder"/>.
        /// </returns>
        IOrder GetAdvocateDefault();

        /// <summary>
        /// Gets all orders by filter expression
        /// </summary>
        /// <param name="filterExpression">
        /// The filter expression.
        /// </param>
        /// <returns>
        /// The <see cref="IOrder"/>.
        /// </returns>
        IOrder GetOrder(Expression<Func<IOrder, bool>> filterExpression);
        
        /// <summary>
        /// Insert an order
        /// </summary>
        /// <param name="order">section of an order with enough properties to insert</param>
        /// <returns>the completed inserted order with all properties</returns>
        IOrder InsertOrder(IOrder order);

        /// <summary>
        /// Update an order
        /// </summary>
        /// <param name="order">section of an order with enough properties to update</param>
        void UpdateOrder(IOrder order);

        /// <summary>
        /// Insert or update an order
        /// </summary>
        /// <param name="order">section of an order with enough proberties to insert or update</param>
        /// <returns>the completed inserted or updated order with all properties.</returns>
        IOrder SaveOrder(IOrder order);

        /// <summary>
        /// Refreshs the redundant relation of all orders relating to the given <see cref="Company"/>.
        /// In here also the redundant relation of Client and Structures is refreshed.
        /// </summary>
        /// <param name="company">
        /// The company whos relations should be refreshed.
        /// </param>
        void RefreshRedundantRelationCompanyAndStructures(ICompany company);

        /// <summary>
        /// Refreshs the redundant relations of all orders to Clients. 
        /// In here also the redundant relation of Client and Structures is refreshed.
        /// </summary>
        void RefreshRedundantRelationCompaniesAndStructures();

        /// <summary>
        /// Refreshs the redundant relations of all orders relating to the given <see cref="Client"/>.
        /// </summary>
        /// <param name="client">
        /// The client whos relations should be refreshed.
        /// </param>
        void RefreshRedundantRelationClient(IClient client);

        /// <summary>
        /// Refreshs the redundant relations of all orders to Clients.
        /// </summary>
        void RefreshRedundantRelationClients();

        /// <summary>
        /// Refreshs the relation of all orders relating to the given <see cref="CaseFile"/>.
        /// </summary>
        /// <param name="caseFile">
        /// The CaseFile which orders should be refreshed.
        /// </param>
        void RefreshRelationToCaseFile(ICaseFile caseFile);

        /// <summary>
        /// Refreshs all relations of orders to case file.
        /// </summary>
        /// <remarks>
        /// As you might have discovered, this SP takes A LOT of time to complete.
        /// This is currently only called on the server side, where we don't care about this.
        /// -> No asynchronous wrappers are created yet.
        /// </remarks>
        void RefreshRelationToCaseFiles();

        /// <summary>
        /// Bulk counterpart of SaveOrder: the orders arrive as one XML string rather than as IOrder
        /// objects, and sysModifyUserName is given once for the whole call. Nothing is returned, so
        /// unlike SaveOrder the caller gets no completed orders back and must read them again if it
        /// needs the stored values.
        /// </summary>
        void SaveOrders(string xml, string sysModifyUserName);
    }
}
