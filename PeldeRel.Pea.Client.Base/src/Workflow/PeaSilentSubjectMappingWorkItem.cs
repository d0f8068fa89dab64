/*
 * Background job without a view that tries to fill in subject mappings automatically.
 * DoSilentMapping reads the current mappings and the subject entries and lets the mapping manager
 * assign what it can. Only when something changed does it save the mappings and then call
 * ReinitializeSmartfixDoctype. Failures from the managers or remote calls are traced and
 * swallowed, so the user is never told about them. While it lives, the instance is registered as
 * the resolvable IPeaSilentSubjectMappingWorkItem.
 */
using System.Collections.Generic;
using PeldeRel.Pea.Client.Base.InternalInterface.Business;
using PeldeRel.Pea.Client.Base.InternalInterface.BusinessObjects;
using PeldeRel.Pea.Client.Base.InternalInterface.ExceptionHandling;
using PeldeRel.Pea.Client.Base.InternalInterface.Workflow;
using PeldeRel.Pea.OpCodes;
using Torderel.Framework.Diagnostics;
using RealTimeTracing = Torderel.Framework.Diagnostics.RealTimeTracing;
using Torderel.Framework.Diagnostics.RealTimeTracing;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.RemoteServiceModel;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Pea.Client.Base.Workflow
{
    /// <summary>
    /// Workitem implementiert die Logik für die Trefferpunkt-Suche.
    /// </summary>
    /// <task>1246936</task>
    [WorkItem(typeof (IPeaSilentSubjectMappingWorkItem), Singleton = true)]
    public sealed class PeaSilentSubjectMappingWorkItem
        : UIWorkItem, IPeaSilentSubjectMappingWorkItem
    {
        private IPeaSubjectMappingManager subjectMappingManager;
        private IPeaSaveManager peaSaveManager;
        private ISmartfixManager smartfixManager;

        private IPeaSubjectMappingManager SubjectMappingManager
        {
            // The first two services are fetched with the parameterless Get, the third with
            // Get(true), and each is cached after its first lookup.
            get { return subjectMappingManager ?? (subjectMappingManager = Services.Get<IPeaSubjectMappingManager>()); }
        }

        private IPeaSaveManager PeaSaveManager
        {
            get { return peaSaveManager ?? (peaSaveManager = Services.Get<IPeaSaveManager>()); }
        }

        private ISmartfixManager SmartfixManager
        {
            get { return smartfixManager ?? (smartfixManager = Services.Get<ISmartfixManager>(true)); }
        }


        #region Lifecycle methods

        /// <summary>Lifecycle Methode.
        /// Diese Methode wird vom Dispatcher aufgerufen nachdem das WorkItem erzeugt,
        /// vom Parent besessen (ownership) und dem Service Container des Parent hinzugefügt wurde.</summary>
        protected override void OnInitialized()
        {
            base.OnInitialized();
            // Makes this instance resolvable as IPeaSilentSubjectMappingWorkItem; OnTerminated
            // removes it again using the matching key.
            this.Services.RegisterDependency(typeof(IPeaSilentSubjectMappingWorkItem), this);
        }

        /// <summary>
        /// Lifecycle Methode.
        /// </summary>
        protected override void OnTerminated()
        {
            this.Services.UnregisterDependency(new Torderel.Framework.ObjectBuilder.DependencyResolutionLocatorKey(typeof(IPeaSilentSubjectMappingWorkItem), null));
            base.OnTerminated();
        }
        #endregion

        /// <summary>
        /// Methode für die Funktion "Mapping Automatisch durchführen".
        /// Nach Möglichkeit wird jeder missbrauchten Nummer eine Nummer zugeordnet.
        /// Wird nichts gefunden oder kommt es zu einem Fehler, wird die Nummer nicht gemappt.
        /// </summary>
        public void DoSilentMapping()
        {
            // The trace scope covers the whole run. Done is reached after success and after a
            // handled failure, while any other exception leaves the block without calling it.
            using (RealTimeTracing.TraceScope scope = new RealTimeTracing.TraceScope(WorkflowModule.SilentMapping, "Automatische Knigge-Zuordnungen durchführen"))
            {
                try
                {
                    // The same mappings object goes into TryAutoMapping and then into
                    // SaveSubjectMappings, so whatever the automatic step changes in it is what
                    // gets saved. A false result skips saving entirely.
                    SubjectMappingDictionary mappings = this.SubjectMappingManager.GetSubjectMappings();
                    IDictionary<string, string> silentList = this.SubjectMappingManager.GetSubjectEntries();

                    // wenn Elemente geändert wurden -> speichern
                    if (this.SubjectMappingManager.TryAutoMapping(mappings, silentList))
                    {
                        // Saving comes first, so ReinitializeSmartfixDoctype runs only after the
                        // new mappings have been stored; if saving throws, the reinitialization is
                        // skipped.
                        this.PeaSaveManager.SaveSubjectMappings(mappings);
                        this.SmartfixManager.ReinitializeSmartfixDoctype();
                        RealTimeTracing.TraceEvent.Trace(WorkflowModule.SilentMapping, "Automatische Zuordnung getroffen");
                    }
                }
                catch (PeaException e)
                {
                    // Only these two exception types are caught. Both are traced and the method
                    // returns normally, with nothing saved if the failure happened before the
                    // save.
                    Tracer.Error(Namespace.TraceCategory, e);
                }
                catch (RemoteServiceCommunicationException e)
                {
                    Tracer.Error(Namespace.TraceCategory, e);
                }

                scope.Done();
            }
        }
    }
}
