/*
 * Starts, stops and monitors the background folder watcher that imports documents, and publishes
 * PeaActivationChanged when it starts or ends. When the watcher plug-in is loaded, the watcher
 * runs in-process as a work item obtained from the work-item manager. Otherwise a separate watcher
 * executable is launched from the client component's program folder, and its Process object is
 * kept. Both variants end in RunningWatcherExited, reached from the process Exited event or the
 * work item's Stopped event, which clears IsPeaActive and fires the event with false. The plug-in
 * check is repeated on every start, stop and status query, so the variant follows the current
 * plug-in state.
 */
using PeldeRel.Pea.Client.Base.InternalInterface.Business;
using PeldeRel.Pea.FileSystemWatcher;
using PeldeRel.Pea.FileSystemWatcher.Interface;
using Torderel.Framework.ApplicationModel;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.Environment;
using Torderel.Framework.EventModel;
using Torderel.Framework.Messages;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;
using System;
using System.Diagnostics;
using System.IO;

namespace PeldeRel.Pea.Client.Base.Business
{
    [Service(typeof(IPeaStateManager))]
    public class PeaStateManager : IPeaStateManager
    {
        /// <summary>
        /// Holds the launched executable's process. It stays set after the process exits, and
        /// HasExited tells whether it still runs.
        /// </summary>
        private Process runningWatcher;
        private IComponent peaClientComponent;
        private IEnvironmentManager environmentManager;

        /// <summary>
        /// Carries true after a start. Carries false when the import folder is missing or the
        /// watcher has stopped.
        /// </summary>
        [EventPublication("topics://PeldeRel.Dokumentekorb.Business.PeaActivationChanged")]
        public event EventHandler<DataEventArgs<bool>> PeaActivationChanged;

        private IComponent PeaClientComponent => peaClientComponent ?? (peaClientComponent = EnvironmentManager.GetComponent("K0008030"));

        private readonly WorkItem workItem;

        private IEnvironmentManager EnvironmentManager => environmentManager ?? (environmentManager = workItem.Services.Get<IEnvironmentManager>());
        private IPlugInManager plugInManager;
        private IWorkItemManager workItemManager;

        private Recognition.ServiceContracts.Interfaces.IClientHelper ClientHelper { get; set; }

        [InjectionConstructor]
        public PeaStateManager(
            [ServiceDependency] WorkItem workItem,
            [ServiceDependency] Recognition.ServiceContracts.Interfaces.IClientHelper clientHelper)
        {
            this.workItem = workItem;
            ClientHelper = clientHelper;
        }

        private IPlugInManager PlugInManager => plugInManager ?? (plugInManager = workItem.Services.Get<IPlugInManager>());
        private IWorkItemManager WorkItemManager => workItemManager ?? (workItemManager = workItem.Services.Get<IWorkItemManager>());
        private WorkItem FileSystemWatcherWorkItem { get; set; }


        public bool IsPeaRunning
        {
            get { return CheckWatcherRunning(); }
        }

        /// <summary>
        /// Set to true by StartPea and to false by RunningWatcherExited. Unlike IsPeaRunning, it
        /// reflects the last start or stop notice, not a live check.
        /// </summary>
        public bool IsPeaActive { get; set; }

        public bool StartPea(string importFolder, string dataPath, bool autoCreateContainer, string userAccountIdentifier, bool splitTiffs, string[] fileMasks)
        {
            using (Tracer.TraceMethod(Level.Verbose, "PeldeRel.Dokumentekorb.Workflow.PeaManager.ActivatePea", this))
            {
                //Prüfung: Ist der Watcher schon aktiv oder nicht?
                if (CheckWatcherRunning()) { return true; }

                // A missing import folder is reported as inactive to subscribers, and false is
                // returned before anything is launched.
                if (!Directory.Exists(importFolder))
                {
                    FirePeaActivationEvent(false);
                    return false;
                }

                // The plug-in variant is preferred; the executable is used only when the plug-in
                // is not loaded.
                if (PlugInManager.IsPlugInLoaded("PeldeRel.Pea.FileSystemWatcher.PlugIn"))
                {
                    StartFswPlugIn(importFolder, dataPath, autoCreateContainer, userAccountIdentifier, splitTiffs, fileMasks);
                }
                else
                {
                    StartFswExe(importFolder, dataPath, autoCreateContainer, userAccountIdentifier, splitTiffs, fileMasks);
                }

                // Pea als "aktiv" setzen damit das Event an alle anderen haengenden Module weitergeleitet wird
                IsPeaActive = true;

                // True is returned and announced as soon as the start was requested. Whether the
                // watcher really came up shows only later, through IsPeaRunning or an exit notice.
                FirePeaActivationEvent(true);
                return true;
            }
        }

        /// <summary>
        /// Only requests the stop. IsPeaActive and the event change later, in RunningWatcherExited,
        /// when the watcher actually ends.
        /// </summary>
        public bool StopPea(string importFolder)
        {
            using (Tracer.TraceMethod(Level.Verbose, "PeldeRel.Dokumentekorb.Workflow.PeaManager.DeactivatePea", this))
            {
                if (PlugInManager.IsPlugInLoaded("PeldeRel.Pea.FileSystemWatcher.PlugIn"))
                {
                    return StopFswPlugIn();
                }
                else
                {
                    return StopFswExe(importFolder);
                }
            }
        }

        public bool IsDbVersionOk()
        {
            try
            {
                // Returns false when no helper was injected or the check throws, so callers see a
                // failed check rather than an exception.
                return ClientHelper != null && ClientHelper.CheckDbVersion();
            }
            catch (Exception)
            {
                return false;
            }
        }

        // Raised, wenn der Hintergrundprozess von PEA von außen beendet wird
        private void RunningWatcherExited(object sender, EventArgs e)
        {
            // Runs for both the process Exited event, which .NET raises on a thread-pool thread,
            // and the work item's Stopped event. Subscribers of PeaActivationChanged may therefore
            // be called off the UI thread.
            if (FileSystemWatcherWorkItem != null)
            {
                FileSystemWatcherWorkItem.Dispose();
            }

            IsPeaActive = false;
            FirePeaActivationEvent(false);
        }

        private void FirePeaActivationEvent(bool active)
        {
            PeaActivationChanged?.Invoke(this, new DataEventArgs<bool>(active));
        }

        private bool CheckWatcherRunning()
        {
            if (PlugInManager.IsPlugInLoaded("PeldeRel.Pea.FileSystemWatcher.PlugIn"))
            {
                return CheckWatcherRunningPlugIn();
            }
            else
            {
                // For the executable, a process that was never started or has exited counts as not
                // running.
                return runningWatcher != null && !runningWatcher.HasExited;
            }
        }

        private bool CheckWatcherRunningPlugIn()
        {
            // A missing work item, or one that does not implement IFileSystemWatcherWorkItem,
            // counts as not running.
            var item = FileSystemWatcherWorkItem as IFileSystemWatcherWorkItem;

            return item != null && item.IsRunning;
        }

        /// <summary>
        /// For example, folder C:\Inbox, user u1, data path C:\d.db, auto-create true, split false
        /// and masks *.pdf and *.tif produce -ObservedDirectory:"C:\Inbox" -UserName:"u1"
        /// -DatabaseFileName:"C:\d.db" -CreateContainers:True -PreProcessorBreakOnError:True
        /// -ParentProcessId:&lt;this process id&gt; -SplitTiffs:False -FileMasks:*.pdf&amp;*.tif.
        /// Only the folder, user and data path are quoted, and booleans print as True or False. A
        /// null fileMasks makes String.Join throw ArgumentNullException.
        /// </summary>
        private void StartFswExe(string importFolder, string dataPath, bool autoCreateContainer, string userAccountIdentifier, bool splitTiffs, string[] fileMasks)
        {
            // Die Argumente dürfen keine geschweiften Klammern mehr enthalten, da sonst CreateProcess() mit einer Exception scheitert.
            string arguments = string.Format("{0}\"{1}\" {2}\"{3}\" {4}\"{5}\" {6}{7} {8}{9} {10}{11} {12}{13} {14}{15}", "-ObservedDirectory:", importFolder,
                "-UserName:", userAccountIdentifier,
                "-DatabaseFileName:", dataPath,
                "-CreateContainers:", autoCreateContainer,
                "-PreProcessorBreakOnError:", "True",
                "-ParentProcessId:", CurrentProcessInfo.Id,
                "-SplitTiffs:", splitTiffs,
                "-FileMasks:", String.Join("&", fileMasks)
                );

            // Both the executable and the working directory come from the client component's
            // program path.
            var startInfo =
            new ProcessStartInfo
            {
                FileName = Path.Combine(PeaClientComponent.ProgPath, "PeldeRel.Pea.FileSystemWatcher.exe"),
                Arguments = arguments,
                WorkingDirectory = PeaClientComponent.ProgPath
            };

            // Process.Start can return null. In that case no exit handler is attached, and
            // CheckWatcherRunning reports false.
            var previousWatcher = runningWatcher;
            runningWatcher = Process.Start(startInfo);
            previousWatcher?.Dispose();
            if (runningWatcher != null)
            {
                // Exited is raised only when EnableRaisingEvents is true. Removing the handler
                // before adding it keeps exactly one subscription.
                runningWatcher.EnableRaisingEvents = true;
                runningWatcher.Exited -= RunningWatcherExited;
                runningWatcher.Exited += RunningWatcherExited;
            }
        }

        private void StartFswPlugIn(string importFolder, string dataPath, bool autoCreateContainer, string userAccountIdentifier, bool splitTiffs, string[] fileMasks)
        {
            // The plug-in takes masks joined with ';' rather than '&', so *.pdf and *.tif become
            // *.pdf;*.tif. A null array is passed as null instead of throwing. The break-on-error
            // flag and the parent process id are not passed on this path.
            var parameter = new FileSystemWatcherParameter
            {
                ObservedDirectory = importFolder,
                DatabaseFilename = dataPath,
                CreateContainers = autoCreateContainer,
                UserName = userAccountIdentifier,
                SplitTiffs = splitTiffs,
                IncludedFileTypes = fileMasks != null ? String.Join(";", fileMasks) : null
            };

            // The work item is kept for later status checks and stops. Removing the handler before
            // adding it keeps a single Stopped handler if the same work item comes back on a later
            // start.
            FileSystemWatcherWorkItem = WorkItemManager.GetWorkItem(workItem, typeof(IFileSystemWatcherWorkItem));
            var item = FileSystemWatcherWorkItem as IFileSystemWatcherWorkItem;

            if (item != null)
            {
                item.Stopped -= RunningWatcherExited;
                item.Stopped += RunningWatcherExited;
                item.StartAsync(parameter);
            }
        }

        private bool StopFswExe(string importFolder)
        {
            // Without a folder there is nowhere to place the stop flag, so false is returned.
            if (String.IsNullOrWhiteSpace(importFolder))
            {
                return false;
            }

            // If the watcher is not running there is nothing to stop, and true is returned without
            // creating the flag.
            if (CheckWatcherRunning())
            {
                try
                {
                    // The stop request is a flag file in the observed folder, and Dispose closes
                    // the new file's handle right away. Any failure to create the file, such as a
                    // missing folder or no write access, returns false.
                    File.Create(Path.Combine(importFolder, "StopFileSystemWatcher.flg")).Dispose();
                }
                catch
                {
                    return false;
                }
            }

            return true;
        }

        private bool StopFswPlugIn()
        {
            try
            {
                var item = FileSystemWatcherWorkItem as IFileSystemWatcherWorkItem;

                // With no watcher work item there is nothing to stop, which counts as success. An
                // exception from Stop returns false.
                if (item == null)
                {
                    return true;
                }

                item.Stop();
                return true;
            }
            catch (Exception e)
            {
                return false;
            }
        }
    }
}
