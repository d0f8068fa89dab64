/*
 * Declares the service that returns the list of migration actions for the status view.
 */
using System.Collections.Generic;
using PeldeRel.Migration.Wizard.Status.Interface.BusinessObjects;

namespace PeldeRel.Migration.Wizard.Status.Interface.Business
{
    public interface IStatusMigrationActionsManager
    {
        List<MigrationAction> GetStatusActions();
    }
}
