/*
 * Holds the migration progress report, loading it through CommunicationWorkItem and using the
 * generic report base with a fixed update message topic. A thread-pool timer also refreshes the
 * report: it first fires one minute after construction, then every 20 seconds, but refreshes only
 * once the last fetch is at least a minute old. GetReport stamps _lastReportUpdate on every
 * fetch, and that stamp is what the timer checks. Saving a confirmation forwards it and refreshes
 * at once, and disposing stops the timer.
 */
using System;
using System.Threading;
using PeldeRel.ExtensionTypes;
using PeldeRel.Migration.Wizard.Export.Interface.Business;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.ServiceModel;
using PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Export.Interface.Workflow;

namespace PeldeRel.Migration.Wizard.Export.Workflow
{
    /// <summary>
    /// Work item for manger of migration report.
    /// </summary>
    public class MigrationReportWorkItem : ReportBaseWorkItem<MigrationReport>
    {
        private readonly Timer _updateTimer;
        /// <summary>
        /// Time of the last GetReport call. The timer callback reads it on a thread-pool thread.
        /// </summary>
        private DateTime _lastReportUpdate;

        /// <summary>
        /// Gets the message topic, which should be updated.
        /// </summary>
        protected override string MessageTopic
        {
            get { return "LAN:/torderel/dms/migration/state/update"; }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        [InjectionConstructor]
        public MigrationReportWorkItem([ServiceDependency] IMessagingManager messagingManager)
            : base(messagingManager)
        {
            // Due time is one minute and the period is 20 seconds; the timer starts at
            // construction.
            _updateTimer = new Timer(OnUpdateTimer, null, TimeSpan.FromMinutes(1), TimeSpan.FromSeconds(20));
        }

        /// <summary>
        /// See <see cref="IMigrationWizardInteractionHandler.SaveConfirmation" />
        /// </summary>
        public void SaveConfirmation(ConfirmationState confirmationState)
        {
            CommunicationWorkItem.SaveConfirmation(confirmationState);
            // Refreshes right away so checks such as the start button's confirmation rule see the
            // saved state without waiting for the timer.
            UpdateReport();
        }

        /// <summary>
        /// See <see cref="IDisposable.Dispose" />
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Stops further timer callbacks before the base class disposes.
                _updateTimer?.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Gets the current migration report.
        /// </summary>
        /// <returns>The current <see cref="MigrationReport" />.</returns>
        protected override MigrationReport GetReport()
        {
            // Stamped before the fetch, so even a fetch that throws counts as recent for the
            // timer.
            _lastReportUpdate = DateTime.Now;
            return CommunicationWorkItem.GetMigrationReport();
        }

        private void OnUpdateTimer(object parameter)
        {
            // For example, a last fetch 40 s ago gives a TotalMinutes value of 0.67 and the tick is
            // skipped; 70 s ago gives 1.17 and the refresh runs.
            if (DateTime.Now.Subtract(_lastReportUpdate).TotalMinutes < 1)
            {
                return;
            }
            try
            {
                // An exception escaping a System.Threading.Timer callback would end the process,
                // so non-system exceptions are swallowed and the next tick tries again. Exceptions
                // that IsSystemException classifies as system exceptions still propagate.
                UpdateReport();
            }
            catch (Exception ex) when (!ex.IsSystemException())
            {
            }
        }
    }
}
