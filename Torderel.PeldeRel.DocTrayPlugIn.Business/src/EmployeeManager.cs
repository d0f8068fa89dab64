/*
 * Puts a client's responsible employees first in the masks' employee list (written for the tray from its caller, 002's
 * IndexMaskPresentation): each employee responsible for the client (the employee data access's responsibilities by
 * employee number) gets sort position 0 and its responsibilities, every other one position 1 and none.
 */
namespace Torderel.PeldeRel.DocTrayPlugIn.Business
{
    using System;
    using System.Collections.Generic;
    using Torderel.Framework.PlugInModel;
    using Torderel.Framework.ServiceModel;
    using Torderel.PeldeRel.DocTrayPlugIn.Data.Employee;
    using Torderel.PeldeRel.DocTrayPlugIn.Interface.Business;

    [Service(typeof(IEmployeeManager))]
    public sealed class EmployeeManager : IEmployeeManager
    {
        private readonly IEmployeeDataAccess employeeDataAccess;

        public EmployeeManager([ServiceDependency] IEmployeeDataAccess employeeDataAccess)
        {
            this.employeeDataAccess = employeeDataAccess;
        }

        public void SortResponsibleEmployeesToTop(Guid clientId, IList<IBrowseEmployee> employees)
        {
            var responsibilities = this.employeeDataAccess.GetResponsibilitiesForClient(clientId);
            foreach (var employee in employees)
            {
                var responsible = employee.Number.HasValue && responsibilities.TryGetValue((int)employee.Number.Value, out var list);
                employee.SortPosition = responsible ? 0 : 1;
                employee.Responsibility = responsible ? string.Join(", ", responsibilities[(int)employee.Number.Value]) : null;
            }
        }
    }
}
