/*
 * Holds the migration's export settings: the export path, the import folder, the export-type flag
 * and the remote service mode. The setup object arrives once through a configuration-section
 * event, and until then every getter falls back to a default. The export path falls back to the
 * import folder under ActiveDataPath. The service mode lives only in memory. Every public call
 * runs inside a performance recording scope.
 */
using System.IO;
using PeldeRel.Base.Interface.OpCodes.Migration.Workflow;
using PeldeRel.OpCodes;
using PeldeRel.HelperLibrary.Interface.Recorder.Implementation;
using PeldeRel.Migration.Interface;
using PeldeRel.Migration.Interface.Setup;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using Torderel.Framework.ConfigurationModel;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;
using ISystemManager = PeldeRel.Business.ISystemManager;

namespace PeldeRel.Migration.Workflow;

[Service(typeof(IExportSettingsManager))]
public class ExportSettingsManager : IExportSettingsManager
{
    /// <summary>
    /// Used only to resolve the system manager lazily on first use.
    /// </summary>
    private readonly WorkItem _workItem;
    private ISystemManager? _systemManager;
    /// <summary>
    /// Starts as the enum's default and changes only through SaveServiceMode; it is not persisted.
    /// </summary>
    private RemoteServiceMode _remoteServiceMode;

    private ISystemManager SystemManager => _systemManager ??= _workItem.Services.Get<ISystemManager>(true);

    /// <summary>
    /// Stays null until a matching configuration section is read successfully.
    /// </summary>
    private ExportSettingsManagerSetup? Setup { get; set; }

    [InjectionConstructor]
    public ExportSettingsManager([ServiceDependency] WorkItem workItem)
    {
        _workItem = workItem;
    }

    public RemoteServiceMode GetServiceMode()
    {
        using (DmsRecorder.RecordScope(Reasons.Performance, ExportSettingsManagerModule.GetServiceMode))
        {
            return _remoteServiceMode;
        }
    }

    public void SaveServiceMode(RemoteServiceMode remoteServiceMode)
    {
        using (DmsRecorder.RecordScope(Reasons.Performance, ExportSettingsManagerModule.SaveServiceMode))
        {
            _remoteServiceMode = remoteServiceMode;
        }
    }

    public string GetExportPath()
    {
        using (DmsRecorder.RecordScope(Reasons.Performance, ExportSettingsManagerModule.GetExportPath))
        {
            // Example: an ExportPath of "  " counts as undefined, so the result is ActiveDataPath
            // combined with "import".
            return IsExportPathDefined() ? GetDefinedExportPath() : GetImportPath();
        }
    }

    public string GetImportPath()
    {
        using (DmsRecorder.RecordScope(Reasons.Performance, ExportSettingsManagerModule.GetImportPath))
        {
            return Path.Combine(SystemManager.ActiveDataPath, "import");
        }
    }

    public bool IsEloExport()
    {
        using (DmsRecorder.RecordScope(Reasons.Performance, ExportSettingsManagerModule.IsEloExport))
        {
            // Without a setup, this is false.
            return Setup?.EloExport ?? false;
        }
    }

    public bool IsExportPathDefined()
    {
        using (DmsRecorder.RecordScope(Reasons.Performance, ExportSettingsManagerModule.IsExportPathDefined))
        {
            // Null, empty and whitespace-only paths all count as not defined.
            return !string.IsNullOrWhiteSpace(GetDefinedExportPath());
        }
    }

    private string? GetDefinedExportPath()
    {
        using (DmsRecorder.RecordScope(Reasons.Performance, ExportSettingsManagerModule.GetDefinedExportPath))
        {
            return Setup?.ExportPath;
        }
    }

    [OnSectionAddedFilteredByType(typeof(ExportSettingsManagerSetup))]
    public void OnConfigurationContextAdded(object? sender, SectionAddedEventArgs eventArgs)
    {
        Guard.ArgumentNotNull(eventArgs, nameof(eventArgs));

        using (DmsRecorder.RecordScope(Reasons.Performance, ExportSettingsManagerModule.OnConfigurationContextAdded))
        {
            // The first setup that is read wins, and later sections are ignored.
            if (Setup != null)
            {
                return;
            }

            // Events from senders that are not configuration managers are ignored, and Setup stays
            // unchanged.
            if (sender is not IConfigurationManager configurationManager)
            {
                return;
            }

            // If the read fails, Setup stays null, so a later section can still supply it.
            if (configurationManager.TryRead(out ExportSettingsManagerSetup setup, eventArgs.ConfigurationContext))
            {
                Setup = setup;
            }
        }
    }
}
