/*
 * Pairs a migration's execution result with its plug-in result.
 */
namespace PeldeRel.Migration.ServiceContracts.BusinessObjects
{
    public class RemoteDdmaMigrationResult
    {
        public RemoteDdmaMigrationExecutionResult ExecutionResult { get; set; }
        public RemoteDdmaMigrationPlugInResult PlugInResult { get; set; }
    }
}
