/*
 * Reads the subject catalogue from the archive through a controller service, loading the classic
 * plug-ins first unless the tray works with a foreign system. The controller is resolved on first
 * use and cached, and every read runs under one lock, so plug-in loading and lookup happen only
 * once even with concurrent callers. A failed read is traced and reported to the caller as null.
 */
using System;
using System.Collections.Generic;
using PeldeRel.Pea.Client.Base.InternalInterface.Business;
using PeldeRel.Pea.Client.DmsClassic.InternalInterface.Business;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;
using Torderel.PeldeRel.Interface.Data;

namespace PeldeRel.Pea.Client.DmsClassic.Business
{
    /// <summary>
    /// Implementierung von <see cref="ISubjectEntriesManager"/>.
    /// </summary>
    [Service(typeof(ISubjectEntriesManager))]
    public class SubjectEntriesManager : ISubjectEntriesManager
    {
        /// <summary>
        /// Guards both the lazy controller lookup and the catalogue read.
        /// </summary>
        private readonly object _lockReadDms = new object();
        
        private IBetreffKniggeController _betreffKniggeController;
        private IPeaPlugInManager _peaPlugInManager;
        private IPlugInManagerClassic _peaPlugInManagerClassic;
        private readonly WorkItem _workItem;

        private IPlugInManagerClassic PeaPlugInManagerClassic => _peaPlugInManagerClassic ?? (_peaPlugInManagerClassic = _workItem.Services.Get<IPlugInManagerClassic>(true));

        private IPeaPlugInManager PeaPlugInManager => _peaPlugInManager ?? (_peaPlugInManager = _workItem.Services.Get<IPeaPlugInManager>(true));

        private IBetreffKniggeController BetreffKniggeController
        {
            get
            {
                if (_betreffKniggeController == null)
                {
                    // For a foreign system the classic plug-ins are not loaded, and the controller
                    // is resolved from the services already present.
                    if (!PeaPlugInManager.IsDocTrayForForeignSystem())
                    {
                        PeaPlugInManagerClassic.LoadDmsPlugIns();
                    }
                    // Caching here means the foreign-system check and plug-in loading only repeat
                    // until a controller has been stored.
                    _betreffKniggeController = _workItem.Services.Get<IBetreffKniggeController>(true);
                }

                return _betreffKniggeController;
            }
        }

        [InjectionConstructor]
        public SubjectEntriesManager([ServiceDependency] WorkItem workItem)
        {
            _workItem = workItem;
        }

        #region ISubjectEntriesManager Members

        /// <summary>
        /// Reads the subject entries from DMS.
        /// </summary>
        /// <returns>Subject entries as a dictionary of id/name pairs.</returns>
        public IDictionary<string, string> GetSubjectEntries()
        {
            lock (_lockReadDms)
            {
                // Reading the property here triggers the lazy load inside the lock.
                if (BetreffKniggeController == null)
                {
                    Tracer.Error(Namespace.TraceCategory, "No betreffKniggeController");
                    return null;
                }
                var betreffKniggeEntries = BetreffKniggeController.GetBetreffKniggeEntries();
                if (betreffKniggeEntries != null)
                {
                    // The entry count is traced so an empty but present catalogue can be told
                    // apart from a failed read.
                    Tracer.Information(Namespace.TraceCategory, "Number of subject entries received from dms: {0}", betreffKniggeEntries.Count);
                    return betreffKniggeEntries;
                }
                
                Tracer.Error(Namespace.TraceCategory, "No subject entries received from dms");
                return null;
            }
        }

        #endregion
    }
}
