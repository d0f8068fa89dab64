/*
 * Describes one inspection by its key, state and tracing op code. It can load an earlier result,
 * decide whether to run, and execute, returning a RemoteInspection.
 */
using PeldeRel.Migration.ServiceContracts;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace PeldeRel.Migration.Service.Interface.Workflow
{
    public interface IInspectionExecuter
    {
        string Key { get; }

        RemoteRequirementsState State { get; }

        OPCode OpCodeExecuteMethod { get; }

        bool ShouldDeleteOldResult { get; }

        RemoteInspection LoadInspectionResult(string key);

        /// <summary>
        /// Receives the inspections that have already run, so the decision can depend on earlier
        /// results.
        /// </summary>
        bool ShouldBeExecuted(RemoteInspectionsCollection alreadyExecutedInspections);

        RemoteInspection Execute();
    }
}
