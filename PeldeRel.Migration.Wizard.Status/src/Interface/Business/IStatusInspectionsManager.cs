/*
 * Declares reading the list of inspection results, plus a separate void operation that runs the
 * inspections.
 */
using System.Collections.Generic;
using PeldeRel.Migration.Wizard.Status.Interface.BusinessObjects;

namespace PeldeRel.Migration.Wizard.Status.Interface.Business
{
    public interface IStatusInspectionsManager
    {
        List<Inspection> GetStatusInspections();

        void ExecuteInspections();
    }
}
