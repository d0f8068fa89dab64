/*
 * Wraps the generic data-model access for outbound types in a service that can read all entries,
 * read one entry by filter or by name, insert, update, save and delete all. Any
 * DmsDataAccessException from the data layer is rethrown as DmsBusinessException, with the
 * original kept as the inner exception. The constructor only stores the work item. The data-model
 * access service and the typed accessor are fetched from the work item on first use and then
 * cached in fields, so every method shares one accessor through OutboundTypeDataModelAccess. The
 * work item must therefore hold an IDmsDataModelAccessService by the time the first method runs,
 * not when the service is built.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using Torderel.PeldeRel.Shared.Interfaces.Services;
using Torderel.PeldeRel.Shared.Interfaces.Services.Data;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;

namespace Torderel.PeldeRel.Shared.Base.Business
{
	/// <summary>
	///     Dient zum Laden, Speichern und Löschen von Ausgangsarten über den <see cref="IDmsDataModelAccessService" />.
	/// </summary>
	[Service(typeof (IOutboundTypePersistenceService))]
	public sealed class OutboundTypePersistenceService : IOutboundTypePersistenceService
    {
        /// <summary>
        /// The work item that the data-model access service is fetched from; it is set once in the
        /// constructor and never replaced.
        /// </summary>
        private readonly WorkItem _workItem;
        /// <summary>
        /// Stays null until DataModelAccessService is first read; once it is set, later reads reuse
        /// it instead of asking the work item again.
        /// </summary>
        private IDmsDataModelAccessService _dataModelAccessService;
        /// <summary>
        /// Typed accessor created on first use of OutboundTypeDataModelAccess and shared by every
        /// operation below.
        /// </summary>
        private IDmsDataModelAccess<IOutboundType> _outboundTypeDataModelAccess;

        /// <summary>
        ///     Erstellt eine neue Instanz der Klasse <see cref="OutboundTypePersistenceService" />.
        /// </summary>
        /// <param name="workItem">Das Work-Item, in welchem dieser Dienst läuft.</param>
        public OutboundTypePersistenceService([ServiceDependency] WorkItem workItem) {
            // Nothing is resolved here, so building the service does not yet require the
            // data-model access service to be available in the work item.
            _workItem = workItem;
        }

        /// <summary>
        ///     Ruft den <see cref="IDmsDataModelAccessService" /> ab.
        /// </summary>
        /// <value>Der Zugriffsdienst.</value>
        private IDmsDataModelAccessService DataModelAccessService => _dataModelAccessService ?? (_dataModelAccessService = _workItem.Services.Get<IDmsDataModelAccessService>());

        /// <summary>
        /// Chains on DataModelAccessService, so the first call here does both lookups: it gets the
        /// service from the work item, then calls AsDataModelAccess for IOutboundType. If either
        /// result is null, the field stays null and the lookup repeats on the next call.
        /// </summary>
        private IDmsDataModelAccess<IOutboundType> OutboundTypeDataModelAccess => _outboundTypeDataModelAccess ?? (_outboundTypeDataModelAccess = DataModelAccessService.AsDataModelAccess<IOutboundType>());

        #region IOutboundTypePersistenceService Member

	    /// <summary>
		///     Liest alle Ausgangsarten aus der Datenbank.
		/// </summary>
		/// <returns>In einer Enumeration die Ausgangsarten.</returns>
		/// <exception cref="DmsBusinessException">Bei allen Problemen, wenn ein Fehler in der Anwendung auftritt.</exception>
		public IEnumerable<IOutboundType> GetOutboundTypes() {
		    try {
		        // Passes null as the filter and adds no SysIndexState condition, unlike the single
		        // reads below. Only exceptions raised while Read itself runs are wrapped; the
		        // returned sequence goes back to the caller as it is.
		        return OutboundTypeDataModelAccess.Read(null);
		    }
		    catch (DmsDataAccessException e) {
		        throw new DmsBusinessException("Error while reading all outboundTypes.", e);
		    }
		}

        /// <summary>
        ///     Liest eine Ausgangsart aus der Datenbank.
        /// </summary>
        /// <param name="filterExpression">Filterbedingung für die Ausgangsart.</param>
        /// <returns>Die Ausgangsart.</returns>
        /// <exception cref="DmsBusinessException">Bei allen Problemen, wenn ein Fehler in der Anwendung auftritt.</exception>
        public IOutboundType GetOutboundType(Expression<Func<IOutboundType, bool>> filterExpression) {
            try {
                // The caller's filter and the fixed condition SysIndexState < 65000 are both
                // passed to ReadSingle. An entry with SysIndexState 64999 can match, but one with
                // 65000 is skipped even if the caller's filter accepts it.
                return OutboundTypeDataModelAccess.ReadSingle(filterExpression, cf => cf.SysIndexState < 65000);
            }
            catch (InvalidOperationException e) {
                // An InvalidOperationException from ReadSingle is wrapped in the same way as a
                // data-access error, so callers only need to catch DmsBusinessException.
                throw new DmsBusinessException("Error while reading single outbound type.", e);
            }
            catch (DmsDataAccessException e) {
                throw new DmsBusinessException("Error while reading single outbound type.", e);
            }
        }

		/// <summary>
		///     Liest eine Ausgangsart anhand des Namens aus der Datenbank.
		/// </summary>
		/// <param name="name">Name der Ausgangsart</param>
		/// <returns>Die Ausgangsart.</returns>
		/// <exception cref="DmsBusinessException">Bei allen Problemen, wenn ein Fehler in der Anwendung auftritt.</exception>
		public IOutboundType GetOutboundTypeByName(string name) {
		    try {
		        // Unlike GetOutboundType, the state check is written into the same lambda as the
		        // name match. An entry with the requested name but a SysIndexState of 65000 or
		        // more is not returned.
		        return OutboundTypeDataModelAccess.ReadSingle(c => c.Name == name && c.SysIndexState < 65000);
		    }
		    catch (InvalidOperationException e) {
		        // The requested name is appended to the message; a null name appends nothing,
		        // which gives "Error while reading outboundType by name: ".
		        throw new DmsBusinessException("Error while reading outboundType by name: " + name, e);
		    }
		    catch (DmsDataAccessException e) {
		        throw new DmsBusinessException("Error while reading outboundType by name: " + name, e);
		    }
		}

		/// <summary>
		///     Fügt ein neue Ausgangsart hinzu.
		/// </summary>
		/// <param name="outboundType">Die Ausgangsart.</param>
		/// <returns>Die Ausgangsart.</returns>
		/// <exception cref="DmsBusinessException">Bei allen Problemen, wenn ein Fehler in der Anwendung auftritt.</exception>
		public IOutboundType InsertOutboundType(IOutboundType outboundType) {
		    try {
		        OutboundTypeDataModelAccess.Insert(outboundType);
		        // Returns the same instance that was passed in, so any values Insert sets on it
		        // reach the caller; nothing is read back.
		        return outboundType;
		    }
		    catch (DmsDataAccessException e) {
		        throw new DmsBusinessException("Error while inserting a outboundType.", e);
		    }
		}

		/// <summary>
		///     Aktualisiert eine Ausgangsart.
		/// </summary>
		/// <param name="outboundType">Die Ausgangsart.</param>
		/// <exception cref="DmsBusinessException">Bei allen Problemen, wenn ein Fehler in der Anwendung auftritt.</exception>
		public void UpdateOutboundType(IOutboundType outboundType) {
            try {
                // Only DmsDataAccessException is wrapped; any other exception from Update reaches
                // the caller unchanged.
                OutboundTypeDataModelAccess.Update(outboundType);
            }
            catch (DmsDataAccessException e) {
                throw new DmsBusinessException("Error while updating a outboundType.", e);
            }
        }

		/// <summary>
		///     Speichert eine Ausgangsart.
		/// </summary>
		/// <param name="outboundType">Die Ausgangsart.</param>
		/// <returns>Die Ausgangsart.</returns>
		/// <exception cref="DmsBusinessException">Bei allen Problemen, wenn ein Fehler in der Anwendung auftritt.</exception>
		public IOutboundType SaveOutboundType(IOutboundType outboundType) {
		    try {
		        OutboundTypeDataModelAccess.Save(outboundType);
		        // Like InsertOutboundType, this returns the argument itself after Save instead of
		        // a reloaded entry.
		        return outboundType;
		    }
		    catch (DmsDataAccessException e) {
		        throw new DmsBusinessException("Error while saving a outboundType.", e);
		    }
		}

        /// <summary>
        ///     Löscht alle Ausgangsarten.
        /// </summary>
        /// <returns>
        ///     Die Anzahl der Ausgangsarten, welche gelöscht worden sind.
        /// </returns>
        /// <exception cref="DmsBusinessException">Bei allen Problemen, wenn ein Fehler in der Anwendung auftritt.</exception>
        public int DeleteAllOutboundTypes() {
            try {
                // Delete is called without arguments and with no SysIndexState condition; the
                // count it reports is returned unchanged.
                return OutboundTypeDataModelAccess.Delete();
            }
            catch (DmsDataAccessException e) {
                // The inner exception keeps the original data-layer error and its stack trace.
                throw new DmsBusinessException("Error while deleting all outboundTypes.", e);
            }
        }

        #endregion
    }
}
