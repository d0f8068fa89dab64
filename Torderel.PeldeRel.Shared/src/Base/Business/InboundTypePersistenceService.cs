/*
 * Gives callers one service for inbound types: reading all entries or a single entry, inserting,
 * updating, saving and deleting all. Each call goes through a typed accessor that is built lazily.
 * The constructor only keeps the work item. The first member call fetches the data-model access
 * service from the work item and asks it for an IInboundType accessor, and both results are cached
 * in fields. Failures of type DmsDataAccessException become DmsBusinessException with the original
 * as the inner exception. The single-item reads also wrap InvalidOperationException and accept
 * only entries with SysIndexState below 65000.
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
	///     Dient zum Laden, Speichern und Löschen von Eingangsarten über den <see cref="IDmsDataModelAccessService" />.
	/// </summary>
	[Service(typeof (IInboundTypePersistenceService))]
	public sealed class InboundTypePersistenceService : IInboundTypePersistenceService
    {
        /// <summary>
        /// The work item where the data-model access service is looked up; it is assigned only in
        /// the constructor.
        /// </summary>
        private readonly WorkItem _workItem;
        /// <summary>
        /// Null until DataModelAccessService is first read; after a non-null lookup, the service is
        /// reused.
        /// </summary>
        private IDmsDataModelAccessService _dataModelAccessService;
        /// <summary>
        /// Typed accessor shared by all operations of this instance; it is set on first use of
        /// InboundTypeDataModelAccess.
        /// </summary>
        private IDmsDataModelAccess<IInboundType> _inboundTypeDataModelAccess;

        /// <summary>
        ///     Erstellt eine neue Instanz der Klasse <see cref="InboundTypePersistenceService" />.
        /// </summary>
        /// <param name="workItem">Das Work-Item, in welchem dieser Dienst läuft.</param>
        public InboundTypePersistenceService([ServiceDependency] WorkItem workItem) {
            // Only stores the work item, so the access service is needed only once a method is
            // actually called.
            _workItem = workItem;
        }

        /// <summary>
        ///     Ruft den <see cref="IDmsDataModelAccessService" /> ab.
        /// </summary>
        /// <value>Der Zugriffsdienst.</value>
        private IDmsDataModelAccessService DataModelAccessService => _dataModelAccessService ?? (_dataModelAccessService = _workItem.Services.Get<IDmsDataModelAccessService>());

        /// <summary>
        /// Evaluating this property also evaluates DataModelAccessService when that cache is still
        /// empty. A null from either lookup leaves the cache empty and causes another lookup later.
        /// </summary>
        private IDmsDataModelAccess<IInboundType> InboundTypeDataModelAccess => _inboundTypeDataModelAccess ?? (_inboundTypeDataModelAccess = DataModelAccessService.AsDataModelAccess<IInboundType>());

        #region IInboundTypePersistenceService Member

	    /// <summary>
		///     Liest alle Eingangsarten aus der Datenbank.
		/// </summary>
		/// <returns>In einer Enumeration die Eingangsarten.</returns>
		/// <exception cref="DmsBusinessException">Bei allen Problemen, wenn ein Fehler in der Anwendung auftritt.</exception>
		public IEnumerable<IInboundType> GetInboundTypes() {
		    try {
		        // A null filter is passed and no SysIndexState condition is added, in contrast to
		        // GetInboundType and GetInboundTypeByName. The sequence from Read is returned as
		        // it is; only exceptions from the call itself are wrapped.
		        return InboundTypeDataModelAccess.Read(null);
		    }
		    catch (DmsDataAccessException e) {
		        throw new DmsBusinessException("Error while reading all inboundTypes.", e);
		    }
		}

        /// <summary>
        ///     Liest eine Eingangsart aus der Datenbank.
        /// </summary>
        /// <param name="filterExpression">Filterbedingung für die Eingangsart.</param>
        /// <returns>Die Eingangsart.</returns>
        /// <exception cref="DmsBusinessException">Bei allen Problemen, wenn ein Fehler in der Anwendung auftritt.</exception>
        public IInboundType GetInboundType(Expression<Func<IInboundType, bool>> filterExpression) {
            try {
                // Combines the caller's filter with SysIndexState < 65000 through the two-argument
                // ReadSingle. An entry at 65000 or above is never returned here, whatever the
                // filter says.
                return InboundTypeDataModelAccess.ReadSingle(filterExpression, cf => cf.SysIndexState < 65000);
            }
            catch (InvalidOperationException e) {
                // InvalidOperationException from ReadSingle and DmsDataAccessException both end up
                // as DmsBusinessException with the same message.
                throw new DmsBusinessException("Error while reading single inbound type.", e);
            }
            catch (DmsDataAccessException e) {
                throw new DmsBusinessException("Error while reading single inbound type.", e);
            }
        }

		/// <summary>
		///     Liest eine Eingangsart anhand des Namens aus der Datenbank.
		/// </summary>
		/// <param name="name">Name der Eingangsart</param>
		/// <returns>Die Eingangsart.</returns>
		/// <exception cref="DmsBusinessException">Bei allen Problemen, wenn ein Fehler in der Anwendung auftritt.</exception>
		public IInboundType GetInboundTypeByName(string name) {
		    try {
		        // The name test and the state test share one lambda. A matching name with
		        // SysIndexState 65000 or more does not count as a match.
		        return InboundTypeDataModelAccess.ReadSingle(c => c.Name == name && c.SysIndexState < 65000);
		    }
		    catch (InvalidOperationException e) {
		        // Appends the name to the message; a null name leaves the text after the colon
		        // empty.
		        throw new DmsBusinessException("Error while reading inboundType by name: " + name, e);
		    }
		    catch (DmsDataAccessException e) {
		        throw new DmsBusinessException("Error while reading inboundType by name: " + name, e);
		    }
		}

		/// <summary>
		///     Fügt ein neue Eingangsart hinzu.
		/// </summary>
		/// <param name="inboundType">Die Eingangsart.</param>
		/// <returns>Die Eingangsart.</returns>
		/// <exception cref="DmsBusinessException">Bei allen Problemen, wenn ein Fehler in der Anwendung auftritt.</exception>
		public IInboundType InsertInboundType(IInboundType inboundType) {
		    try {
		        InboundTypeDataModelAccess.Insert(inboundType);
		        // Returns the caller's own object after Insert; no reloaded copy is produced.
		        return inboundType;
		    }
		    catch (DmsDataAccessException e) {
		        throw new DmsBusinessException("Error while inserting a inboundType.", e);
		    }
		}

		/// <summary>
		///     Aktualisiert eine Eingangsart.
		/// </summary>
		/// <param name="inboundType">Die Eingangsart.</param>
		/// <exception cref="DmsBusinessException">Bei allen Problemen, wenn ein Fehler in der Anwendung auftritt.</exception>
		public void UpdateInboundType(IInboundType inboundType) {
            try {
                // Only DmsDataAccessException is turned into a business error; other exceptions
                // pass through.
                InboundTypeDataModelAccess.Update(inboundType);
            }
            catch (DmsDataAccessException e) {
                throw new DmsBusinessException("Error while updating a inboundType.", e);
            }
        }

		/// <summary>
		///     Speichert eine Eingangsart.
		/// </summary>
		/// <param name="inboundType">Die Eingangsart.</param>
		/// <returns>Die Eingangsart.</returns>
		/// <exception cref="DmsBusinessException">Bei allen Problemen, wenn ein Fehler in der Anwendung auftritt.</exception>
		public IInboundType SaveInboundType(IInboundType inboundType) {
		    try {
		        InboundTypeDataModelAccess.Save(inboundType);
		        // After Save succeeds, the same instance that was passed in is returned.
		        return inboundType;
		    }
		    catch (DmsDataAccessException e) {
		        throw new DmsBusinessException("Error while saving a inboundType.", e);
		    }
		}

        /// <summary>
        ///     Löscht alle Eingangsarten.
        /// </summary>
        /// <returns>
        ///     Die Anzahl der Eingangsarten, welche gelöscht worden sind.
        /// </returns>
        /// <exception cref="DmsBusinessException">Bei allen Problemen, wenn ein Fehler in der Anwendung auftritt.</exception>
        public int DeleteAllInboundTypes() {
            try {
                // Calls Delete with no arguments and no SysIndexState restriction, and returns its
                // count unchanged.
                return InboundTypeDataModelAccess.Delete();
            }
            catch (DmsDataAccessException e) {
                // The inner exception carries the original data-layer error for diagnosis.
                throw new DmsBusinessException("Error while deleting all inboundTypes.", e);
            }
        }

        #endregion
    }
}
