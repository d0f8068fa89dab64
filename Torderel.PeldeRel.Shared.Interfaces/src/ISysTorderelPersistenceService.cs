namespace Torderel.PeldeRel.Shared.Interfaces.Services
{
    using System;

    using Torderel.PeldeRel.Shared.Interfaces.DomainModel;

    /// <summary>
    /// Manages GET- and öäst Request of the IPropertyRepository
    /// </summary>
    public interface ISysTorderelPersistenceService
    {
        /// <summary>
        /// Gets the system configuration from the database model 2.41 upwards.
        /// </summary>
        /// <returns>The static system configuration containing all needed information.</returns>
        ISysTorderel GetSysTorderel();

        /// <summary>
        /// updates SysTorderel-Table
        /// </summary>
        /// <param name="sysTorderel"></param>
        void UpdateSysTorderel(ISysTorderel sysTorderel);

        /// <summary>
        /// updates SysTorderel-Table
        /// </summary>
        /// <param name="caseFileSyncTime"></param>
        void UpdateCaseFileSyncDate(DateTime caseFileSyncTime);
    }
}
