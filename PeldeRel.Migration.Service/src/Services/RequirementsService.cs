/*
 * Exposes the migration requirements checks as a remote service and forwards every call to one of
 * three work items taken from the injected WorkItem's service collection. Each work item is looked
 * up the first time a member needs it and then kept in its field, so later calls reuse the same
 * instance. Only CheckRequirements and TransferArp translate failures: a non-system exception is
 * traced and rethrown as a RemoteServiceException with its own message id. All other members let
 * exceptions pass unchanged.
 */
using System;
using PeldeRel.ExtensionTypes;
using PeldeRel.HelperLibrary.Interface.Recorder;
using PeldeRel.Migration.Service.Extensions;
using PeldeRel.Migration.Service.Interface;
using PeldeRel.Migration.Service.Interface.Workflow;
using PeldeRel.Migration.ServiceContracts;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using PeldeRel.Migration.Service.Workflow.Inspections;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.RemoteServiceModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.Service.Services;

[RemoteService(typeof(IRequirementsService))]
public class RequirementsService : IRequirementsService
{
    private readonly WorkItem _workItem;
    private IRequirementsWorkItem _requirementsWorkItem;
    private IRequirementsReportWorkItem _requirementsReportWorkItem;
    private IMigrationReportWorkItem _migrationReportWorkItem;

    /// <summary>
    /// The ??= assigns only while the field is null, so the service collection is queried once per
    /// work item as long as the lookup returns a value; the two properties below work the same way.
    /// </summary>
    private IRequirementsWorkItem RequirementsWorkItem => _requirementsWorkItem ??= _workItem.Services.Get<IRequirementsWorkItem>(true);

    private IRequirementsReportWorkItem RequirementsReportWorkItem => _requirementsReportWorkItem ??= _workItem.Services.Get<IRequirementsReportWorkItem>(true);

    private IMigrationReportWorkItem MigrationReportWorkItem => _migrationReportWorkItem ??= _workItem.Services.Get<IMigrationReportWorkItem>(true);

    [InjectionConstructor]
    public RequirementsService([ServiceDependency] WorkItem workItem)
    {
        _workItem = workItem;
    }

    /// <inheritdoc />
    public string GetActiveDataPath()
    {
        return RequirementsWorkItem.GetActiveDataPath();
    }

    /// <inheritdoc/>
    public void CheckRequirements()
    {
        try
        {
            RequirementsWorkItem.CheckRequirements();
        }
        catch (Exception exception) when (!exception.IsSystemException())
        {
            // Exceptions that IsSystemException flags skip this block and leave the method
            // unwrapped; everything else is traced first and then handed to the new exception, so
            // the original shows in the log.
            Tracer.Error("PeldeRel.Migration.Service", exception);
            throw new RemoteServiceException(MessageIds.MigrationExceptions.Dox50002.ExceptionId, exception);
        }
    }

    /// <inheritdoc/>
    public void UpdateDataQualityReport()
    {
        RequirementsWorkItem.UpdateDataQualityReport();
    }

    /// <inheritdoc/>
    public RemoteRequirementsReport GetRequirementsReport()
    {
        return RequirementsReportWorkItem.GetRequirementsReport();
    }

    /// <inheritdoc/>
    public RemoteRequirementsReport GetRequirementsReportFromDb()
    {
        return RequirementsReportWorkItem.GetRequirementsReportFromDb(false);
    }

    /// <inheritdoc/>
    public RemoteInspection GetInspection(string key)
    {
        return RequirementsReportWorkItem.GetInspection(key);
    }

    /// <inheritdoc/>
    public void UpdateAreaMappingChoice(RemoteAreaMappingChoice areaMappingChoice)
    {
        RequirementsReportWorkItem.UpdateAreaMappingChoice(areaMappingChoice);
        // This runs only after the choice was stored; if storing throws, the ready state is left
        // untouched.
        MigrationReportWorkItem.UpdateMigrationReadyState(true);
    }

    /// <inheritdoc/>
    public void UpdateAreaNames(RemoteAreaDmsCollection areaDmsCollection)
    {
        RequirementsReportWorkItem.UpdateAreaNames(areaDmsCollection);
    }

    /// <inheritdoc />
    public void TransferArp()
    {
        try
        {
            RequirementsWorkItem.TransferArp();
        }
        catch (Exception exception) when (!exception.IsSystemException())
        {
            Tracer.Error("PeldeRel.Migration.Service", exception);
            // Same wrapping as CheckRequirements but with a different message id, so callers can
            // tell a failed transfer from a failed check.
            throw new RemoteServiceException(MessageIds.MigrationExceptions.Dox50006.ExceptionId, exception);
        }
    }

    /// <summary>
    /// Determines whether the Dokorg-plug-in has been started.
    /// </summary>
    public bool IsDokorgStarted()
    {
        // The inspection result is inverted: an inspection returning true makes this method return
        // false, and the reverse.
        return !RequirementsReportWorkItem.ExecuteInspection<DokorgStartedInspectionExecuter>();
    }

    /// <summary>
    /// Determines whether an export path has been set.
    /// </summary>
    public bool IsExportPathDefined()
    {
        return RequirementsWorkItem.IsExportPathDefined();
    }

    /// <inheritdoc />
    public string GetExportPath()
    {
        return RequirementsWorkItem.GetExportPath();
    }

    /// <inheritdoc />
    public bool IsEloExport()
    {
        return RequirementsWorkItem.IsEloExport();
    }
}
