/*
 * Declares the service that returns the hint confirmations, the DMS activation state and the
 * working-during-migration confirmation.
 */
using System.Collections.Generic;
using PeldeRel.Migration.Wizard.Status.Interface.BusinessObjects;

namespace PeldeRel.Migration.Wizard.Status.Interface.Business
{
    public interface IStatusConfirmationsManager
    {
        List<Confirmation> GetHintsStatus();
        Confirmation GetPeldeRelActivationState();
        Confirmation GetWorkingDuringMigrationConfirmation();
    }
}
