/*
 * Carries out the activation steps. Through the database controller it reads the request flag and
 * stored state. Through SwitchManager it switches the active system to the DMS, then writes the
 * outcome back so the stored state follows the live system. It also publishes the success message
 * and starts the external service manager tool to set this service to manual start or stop it.
 * Database, switch and messaging errors that are not system exceptions are traced and swallowed,
 * so each step falls back to a default instead of failing the caller. SwitchManager's live active
 * system decides whether activation succeeded.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using PeldeRel.ExtensionTypes;
using PeldeRel.HelperLibrary.Interface.Recorder.Implementation;
using PeldeRel.Migration.ActivateDmsService.Interface.Business;
using PeldeRel.Migration.ActivateDmsService.Interface.Data;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using PeldeRel.OpCodes;
using PeldeRel.Switch;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.RemoteServices.Messaging;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;
using Environment = System.Environment;

namespace PeldeRel.Migration.ActivateDmsService.Business
{
    /// <summary>
    /// Registered as the IActivateDmsManager service; the entry point resolves it from the
    /// WorkItem.
    /// </summary>
    [Service(typeof(IActivateDmsManager))]
    public class ActivateDmsManager : IActivateDmsManager
    {
        [InjectionConstructor]
        public ActivateDmsManager([ServiceDependency]WorkItem workItem)
        {
            using (DmsRecorder.RecordScope(Reasons.Debug, ActivateDmsManagerModule.Constructor))
            {
                this._workItem = workItem;
            }
        }

        private readonly WorkItem _workItem;
        private IDatabaseController _databaseController;
        private IMessagingService _messagingService;

        private IDatabaseController DatabaseController
        {
            get { return this._databaseController ?? (this._databaseController = this._workItem.Services.Get<IDatabaseController>(true)); }
        }

        private IMessagingService MessagingService
        {
            get { return this._messagingService ?? (this._messagingService = this._workItem.Services.Get<IMessagingService>(true)); }
        }

        /// <summary>
        /// Activates the TORDEREL DMS if requested by the MigrationWizard.
        /// </summary>
        public void ActivatePeldeRelIfRequested()
        {
            using (DmsRecorder.RecordScope(Reasons.Debug, ActivateDmsManagerModule.ActivatePeldeRelIfRequested))
            {
                // Activation runs only when it is requested and not already stored as activated.
                // Both reads turn errors into false: a failed request read skips activation, while
                // a failed state read lets it proceed.
                if (this.IsActivateRequested() && !this.IsActivatedInDb())
                {
                    Activate();
                }

                // Runs whether or not Activate was called, so each pass brings the stored state in
                // line with the live system.
                this.UpdateActivatedStateInDbIfNeeded();
            }
        }

        /// <summary>
        /// Activates the DMS without checking whether an activation is requested.
        /// </summary>
        public void ActivatePeldeRel()
        {
            // Skips both database reads, so the switch is attempted even when the stored state
            // already says activated.
            Activate();
            this.UpdateActivatedStateInDbIfNeeded();
        }

        /// <summary>
        /// Returns whether the DMS was activated or not.
        /// </summary>
        /// <returns>
        /// True, the DMS was activated.
        /// </returns>
        public bool IsPeldeRelActivated()
        {
            using (DmsRecorder.RecordScope(Reasons.Debug, ActivateDmsManagerModule.IsPeldeRelActivated))
            {
                // Reads the live active system, not the database, so the answer reflects the
                // switch itself.
                return SwitchManager.GetActiveSystem() == DmsType.System;
            }
        }

        /// <summary>
        /// Gets whether the migration is finished or not.
        /// </summary>
        /// <returns>True=finished, False=not finished.</returns>
        public bool IsMigrationFinished()
        {
            using (DmsRecorder.RecordScope(Reasons.Debug, ActivateDmsManagerModule.IsMigrationFinished))
            {
                return this.DatabaseController.IsMigrationFinished();
            }
        }

        /// <summary>
        /// Sends a message to MigrationWizard that DMS is activated.
        /// </summary>
        public void SendActivatedMessage()
        {
            using (DmsRecorder.RecordScope(Reasons.Debug, ActivateDmsManagerModule.SendActivatedMessage))
            {
                try
                {
                    // Publishes a unicast message with no payload on the success topic. A failure
                    // to create or publish it is traced and otherwise ignored, so the caller still
                    // goes on to set manual start and stop the service.
                    ITopicMessage topicMessage = MessagingServiceFactory.CreateTableTopicMessage(MessageType.Unicast, "LAN:/torderel/dms/migration/activation/activate/success", null);
                    this.MessagingService.PublishMessage(topicMessage);
                }
                catch (Exception e) when (!e.IsSystemException())
                {
                    Tracer.Error(TraceCategories.ActivateDmsService, e);
                }
            }
        }

        /// <summary>
        /// Sets the service start type to DEMAND.
        /// </summary>
        public void SetServiceStartTypeToDemand()
        {
            using (DmsRecorder.RecordScope(Reasons.Debug, ActivateDmsManagerModule.SetServiceStartTypeToDemand))
            {
                // The service name from ServiceKeys is wrapped in quotes so the tool receives it
                // as one argument.
                ExecuteServiceManager($"-action=update -svcname=\"{ServiceKeys.ServiceName}\" -svcstarttype=DEMAND");
                // Process.Start does not wait for the tool, so this one-second pause gives the
                // start-type update a head start before callers launch the stop command.
                Thread.Sleep(1000);
            }
        }

        /// <summary>
        /// Shuts down the ActivateDms service.
        /// </summary>
        public void ShutdownService()
        {
            using (DmsRecorder.RecordScope(Reasons.Debug, ActivateDmsManagerModule.ShutdownService))
            {
                // Stops this very service; since the tool is only launched, the method returns
                // before the stop takes effect.
                ExecuteServiceManager($"-action=stop -svcname=\"{ServiceKeys.ServiceName}\"");
            }
        }

        /// <summary>
        /// An error reading the flag is traced and reported as false, so no activation is
        /// attempted.
        /// </summary>
        private bool IsActivateRequested()
        {
            using (DmsRecorder.RecordScope(Reasons.Debug, ActivateDmsManagerModule.IsActivateRequested))
            {
                try
                {
                    return this.DatabaseController.IsActivateRequested();
                }
                catch (Exception e) when (!e.IsSystemException())
                {
                    Tracer.Error(TraceCategories.ActivateDmsService, e);
                }
                return false;
            }
        }

        /// <summary>
        /// Returns true only for a stored Activated state; an error returns false, which
        /// UpdateActivatedStateInDbIfNeeded then treats like a stored non-activated state.
        /// </summary>
        private bool IsActivatedInDb()
        {
            using (DmsRecorder.RecordScope(Reasons.Debug, ActivateDmsManagerModule.IsActivatedInDb))
            {
                try
                {
                    return this.DatabaseController.IsActivated();
                }
                catch (Exception e) when (!e.IsSystemException())
                {
                    Tracer.Error(TraceCategories.ActivateDmsService, e);
                }
                return false;
            }
        }

        /// <summary>
        /// A failing switch is traced and swallowed, so callers judge success afterwards by reading
        /// the live active system.
        /// </summary>
        private static void Activate()
        {
            using (DmsRecorder.RecordScope(Reasons.Debug, ActivateDmsManagerModule.Activate))
            {
                try
                {
                    SwitchManager.ActivateSystem(DmsType.System);
                }
                catch (Exception e) when (!e.IsSystemException())
                {
                    Tracer.Error(TraceCategories.ActivateDmsService, e);
                }
            }
        }

        /// <summary>
        /// Writes only when the stored and live states differ. Example: live active with stored
        /// Failed or no row writes Activated and records telemetry. Live inactive with stored
        /// Activated writes Failed. Both inactive writes nothing, so a switch that never succeeded
        /// leaves the row as it was.
        /// </summary>
        private void UpdateActivatedStateInDbIfNeeded()
        {
            using (DmsRecorder.RecordScope(Reasons.Debug, ActivateDmsManagerModule.UpdateActivatedStateInDbIfNeeded))
            {
                bool isPeldeRelActivated = this.IsPeldeRelActivated();
                if (this.IsActivatedInDb() == isPeldeRelActivated)
                    return;

                try
                {
                    if (isPeldeRelActivated)
                        DmsRecorder.Record(Reasons.Debug, ServiceTelemetryModule.UiInteraction, TelemetryKeys.ActivatePeldeRel.SystemActivated);

                    this.DatabaseController.SaveResult(isPeldeRelActivated ? RemoteActivationState.Activated : RemoteActivationState.Failed);
                }
                catch (Exception e) when (!e.IsSystemException())
                {
                    Tracer.Error(TraceCategories.ActivateDmsService, e);
                }
            }
        }

        private static void ExecuteServiceManager(string arguments)
        {
            using (DmsRecorder.RecordScope(Reasons.Debug, ActivateDmsManagerModule.ExecuteServiceManager))
            {
                // The expanded variable gives the directory whose System subfolder becomes the
                // working directory; an undefined variable is left as literal text by
                // ExpandEnvironmentVariables.
                string torderelDir = Environment.ExpandEnvironmentVariables("%datevpp%");

                ProcessStartInfo processStartInfo = new ProcessStartInfo
                {
                    FileName = "servicemanager.exe",
                    Arguments = arguments,
                    WorkingDirectory = $"\"{Path.Combine(torderelDir, "System")}\"",
                };

                // The returned Process is neither kept nor awaited, so the tool's own outcome is
                // not seen here; a failure to launch it throws out of this method.
                Process.Start(processStartInfo);
            }
        }
    }
}
