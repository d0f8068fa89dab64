/*
 * Runs Ddma migration plug-ins, either all at once into a result collection or one at a time.
 */
using System.Collections.Generic;
using PeldeRel.Migration.Service.Interface.BusinessObjects;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;

namespace PeldeRel.Migration.Service.Interface.Business
{
    public interface IDdmaMigrationManager
    {
        RemoteDdmaMigrationResultCollection ExecutePlugIns();

        IList<DdmaMigrationExecutionConfiguration> GetDdmaMigrationPlugIns();

        /// <summary>
        /// Takes one configuration, such as an item listed by GetDdmaMigrationPlugIns, and returns
        /// a single result.
        /// </summary>
        RemoteDdmaMigrationResult ExecutePlugIn(DdmaMigrationExecutionConfiguration executionConfiguration);
    }
}
