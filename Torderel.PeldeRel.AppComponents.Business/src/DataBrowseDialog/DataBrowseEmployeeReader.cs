/*
 * Finds employees for a browse dialog by a free-text filter, either across all clients or within
 * one client, and turns them into browse rows. List reads go through EmployeeDtoToBrowseEmployees,
 * which swaps a null filter for an empty one, queries via ReadEmployeesByFilter and maps each
 * employee with TransformEmployee. GetEmployeeCount runs the same predicates as a count query. A
 * chosen row is resolved back to its employee through SysRowId, and all data access uses one
 * lazily fetched service held per reader instance.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Torderel.PeldeRel.AppComponents.PrivateInterface;
using Torderel.PeldeRel.AppComponents.PrivateInterface.Business.DataBrowseDialog;
using Torderel.PeldeRel.AppComponents.PrivateInterface.OpCodes.DataBrowseDialog;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.Services.Data;
using Torderel.PeldeRel.Shared.Interfaces.Services.Extensions;
using Torderel.Framework.PlugInModel;

#endregion

namespace Torderel.PeldeRel.AppComponents.Business.DataBrowseDialog
{
    /// <summary>
    ///    Reader to read all availiable employees
    /// </summary>
    [Service(typeof (IDataBrowseEmployeeReader))]
    public class DataBrowseEmployeeReader : IDataBrowseEmployeeReader
    {
        /// <summary>
        /// Cached service, filled on the first use of DmsDataModelAccessSerice and reused
        /// afterwards.
        /// </summary>
        private IDmsDataModelAccessService _dmsDataModelAccessService;

        /// <summary>
        /// The lookup repeats on each access for as long as GetService returns null.
        /// </summary>
        private IDmsDataModelAccessService DmsDataModelAccessSerice =>
            _dmsDataModelAccessService ?? (_dmsDataModelAccessService = DmsServiceProvider.GetService<IDmsDataModelAccessService>(null));

        public IList<IBrowseEmployee> ReadBrowseEmployees(string filter)
        {
            return EmployeeDtoToBrowseEmployees(filter);
        }

        /// <summary>
        /// A null preFilter searches all clients; an IClient limits the search to that client.
        /// </summary>
        public IList<IBrowseEmployee> ReadBrowseEmployees(string filter, object preFilter)
        {
            return EmployeeDtoToBrowseEmployees(filter, preFilter);
        }

        /// <summary>
        /// Counts the employees the matching list read would return. A preFilter that is neither
        /// null nor an IClient matches no branch and yields 0.
        /// </summary>
        public int GetEmployeeCount(string filter, object preFilter)
        {
            int result = 0;
            if (filter == null)
            {
                filter = string.Empty;
            }

            try
            {
                IDmsDataModelAccess<IEmployee> dataModelAccess =
                    DmsDataModelAccessSerice.AsDataModelAccess<IEmployee>();
                // The client number is reached through the employee's Client, and across all
                // clients it is searched as text too, so filter "3" also matches every employee of
                // client "13". An empty filter counts every employee whose SysIndexState is below
                // 65000.
                if ((dataModelAccess != null) && (preFilter == null))
                {
                    string localFilter = string.Copy(filter);
                    result =
                        dataModelAccess.AsExtendedAccess()
                                       .QueryOperator(
                                                      emp =>
                                                      (emp.Name.Contains(localFilter) ||
                                                       emp.Number.Contains(localFilter) ||
                                                       emp.Client.Number.Contains(localFilter)) &&
                                                      (emp.SysIndexState < 65000)).Count();
                }

                // Within one client the client number must equal client.Number exactly, so only
                // name and employee number are searched.
                if ((dataModelAccess != null) && (preFilter is IClient))
                {
                    IClient client = preFilter as IClient;
                    string clientNumber = string.Copy(client.Number);
                    string employeeFilter = string.Copy(filter);
                    result =
                        dataModelAccess.AsExtendedAccess()
                                       .QueryOperator(
                                                      emp =>
                                                      (emp.Name.Contains(employeeFilter) ||
                                                       emp.Number.Contains(employeeFilter)) &&
                                                      (emp.Client.Number == clientNumber) &&
                                                      (emp.SysIndexState < 65000)).Count();
                }
            }
            catch (Exception ex)
            {
                // Recorded under this method's module code, then rethrown with the original stack
                // trace.
                DmsRecorder.RecordError(DataBrowseModule.GetEmployeeCount, ex);
                throw;
            }

            return result;
        }

        /// <summary>
        /// Resolves by SysRowId, which TransformEmployee copied into the row's Id. A null row or
        /// missing data access returns null without a query.
        /// </summary>
        public IEmployee ReadEmployeeByBrowseEmployee(IBrowseEmployee browseEmployee)
        {
            IDmsDataModelAccess<IEmployee> dataModelAccess = DmsDataModelAccessSerice.AsDataModelAccess<IEmployee>();

            IEmployee employee = null;
            if ((null != browseEmployee) && (null != dataModelAccess))
            {
                employee = dataModelAccess.ReadSingle(emp => emp.SysRowId == browseEmployee.Id);
            }
            return employee;
        }

        /// <summary>
        /// Holds one placeholder row, so the list is never empty.
        /// </summary>
        public IList<IBrowseEmployee> GetEmptyList()
        {
            return new List<IBrowseEmployee> {new EmptyBrowseEmployee()};
        }

        /// <summary>
        /// Returns a new empty list when data access is null or preFilter is of another type. Its
        /// predicates must match GetEmployeeCount so counts agree with list lengths.
        /// </summary>
        private IList<IEmployee> ReadEmployeesByFilter(string filter, object preFilter)
        {
            IList<IEmployee> employees = new List<IEmployee>();
            try
            {
                IDmsDataModelAccess<IEmployee> dataModelAccess =
                    DmsDataModelAccessSerice.AsDataModelAccess<IEmployee>();

                if ((dataModelAccess != null) && (preFilter == null))
                {
                    string localFilter = string.Copy(filter);
                    employees = dataModelAccess.Read(
                                                     emp =>
                                                     (emp.Name.Contains(localFilter) ||
                                                      emp.Number.Contains(localFilter) ||
                                                      emp.Client.Number.Contains(localFilter)) &&
                                                     (emp.SysIndexState < 65000)).ToList();
                }

                if ((dataModelAccess != null) && (preFilter is IClient))
                {
                    IClient client = preFilter as IClient;
                    string clientNumber = string.Copy(client.Number);
                    string employeeFilter = string.Copy(filter);
                    employees = dataModelAccess.Read(
                                                     emp =>
                                                     (emp.Name.Contains(employeeFilter) ||
                                                      emp.Number.Contains(employeeFilter)) &&
                                                     (emp.Client.Number == clientNumber) &&
                                                     (emp.SysIndexState < 65000)).ToList();
                }
            }
            catch (Exception ex)
            {
                DmsRecorder.RecordError(DataBrowseModule.ReadEmployeesByFilter, ex);
                throw;
            }

            return employees;
        }

        /// <summary>
        /// A null filter becomes empty before the query, so it lists every employee within the
        /// index-state limit.
        /// </summary>
        private IList<IBrowseEmployee> EmployeeDtoToBrowseEmployees(string filter, object preFilter = null)
        {
            if (null == filter)
            {
                filter = string.Empty;
            }

            IList<IEmployee> employees = ReadEmployeesByFilter(filter, preFilter);
            IList<IBrowseEmployee> browseEmployees = new List<IBrowseEmployee>();

            foreach (IEmployee employee in employees)
            {
                IBrowseEmployee browseEmployee = TransformEmployee(employee);
                if (browseEmployee != null)
                {
                    browseEmployees.Add(browseEmployee);
                }
            }
            return browseEmployees;
        }

        /// <summary>
        /// Id takes SysRowId, not Number, because ReadEmployeeByBrowseEmployee matches on it.
        /// </summary>
        private IBrowseEmployee TransformEmployee(IEmployee employee)
        {
            BrowseEmployee result = new BrowseEmployee();
            {
                result.Id = employee.SysRowId;
                result.Name = employee.Name;
                result.Number = employee.Number;
                // Convert.ToInt32 turns "007" into 7 and null into 0, but a non-numeric client
                // number throws FormatException and ends the whole list read.
                result.ClientNumber = Convert.ToInt32(employee.Client.Number);
            }
            return result;
        }
    }
}
