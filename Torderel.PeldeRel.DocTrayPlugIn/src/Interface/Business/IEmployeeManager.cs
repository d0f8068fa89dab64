using System;
using System.Collections.Generic;
using Torderel.PeldeRel.DocTrayPlugIn.Data.Employee;

namespace Torderel.PeldeRel.DocTrayPlugIn.Interface.Business
{
    /// <summary>
    /// Handles employees.
    /// </summary>
    public interface IEmployeeManager
    {
        /// <summary>
        /// Sorts the responsible employees to top.
        /// </summary>
        /// <param name="clientId">Uid of the client.</param>
        /// <param name="employees">The employees.</param>
        void SortResponsibleEmployeesToTop(Guid clientId, IList<IBrowseEmployee> employees);
    }
}
