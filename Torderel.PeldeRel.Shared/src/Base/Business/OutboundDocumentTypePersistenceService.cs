/*
 * Exposes reading, inserting, updating, saving and bulk deleting of outbound document types
 * through one cached typed accessor taken from the data-model access service. The work item passed
 * to the constructor is the only dependency that is held up front. The access service is fetched
 * from it on the first property read, and the typed accessor is built from that service right
 * after. Every public method calls one accessor method inside a try block and turns
 * DmsDataAccessException into DmsBusinessException. The single-item reads also turn
 * InvalidOperationException into DmsBusinessException, and they limit matches to SysIndexState
 * below 65000.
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
	///     Dient zum Laden, Speichern und Löschen von ausgehenden Dokumentarten über den
	///     <see cref="IDmsDataModelAccessService" />.
	/// </summary>
	[Service(typeof (IOutboundDocumentTypePersistenceService))]
	public sealed class OutboundDocumentTypePersistenceService : IOutboundDocumentTypePersistenceService
    {
        /// <summary>
        /// Kept read-only so that the lazily fetched service always comes from the work item this
        /// instance was created in.
        /// </summary>
        private readonly WorkItem _workItem;
        /// <summary>
        /// Cache for the access service; it is null until DataModelAccessService is first
        /// evaluated.
        /// </summary>
        private IDmsDataModelAccessService _dataModelAccessService;
        /// <summary>
        /// Cache for the typed accessor of IOutboundDocumentType; it is filled on first use of
        /// OutboundDocumentTypeDataModelAccess.
        /// </summary>
        private IDmsDataModelAccess<IOutboundDocumentType> _outboundDocumentTypeDataModelAccess;

        /// <summary>
        ///     Erstellt eine neue Instanz der Klasse <see cref="OutboundDocumentTypePersistenceService" />.
        /// </summary>
        /// <param name="workItem">Das Work-Item, in welchem dieser Dienst läuft.</param>
        public OutboundDocumentTypePersistenceService([ServiceDependency] WorkItem workItem) {
            // The constructor only stores the work item. No data access happens until a member
            // below is called.
            _workItem = workItem;
        }

        /// <summary>
        ///     Ruft den <see cref="IDmsDataModelAccessService" /> ab.
        /// </summary>
        /// <value>Der Zugriffsdienst.</value>
        private IDmsDataModelAccessService DataModelAccessService => _dataModelAccessService ?? (_dataModelAccessService = _workItem.Services.Get<IDmsDataModelAccessService>());

        /// <summary>
        /// The first read triggers two lookups in order: first the access service, then
        /// AsDataModelAccess for IOutboundDocumentType. A null result is not cached, so the lookups
        /// run again on the next call.
        /// </summary>
        private IDmsDataModelAccess<IOutboundDocumentType> OutboundDocumentTypeDataModelAccess => _outboundDocumentTypeDataModelAccess ?? (_outboundDocumentTypeDataModelAccess = DataModelAccessService.AsDataModelAccess<IOutboundDocumentType>());

        #region IOutboundDocumentTypePersistenceService Member

	    /// <summary>
		///     Liest alle ausgehenden Dokumentarten aus der Datenbank.
		/// </summary>
		/// <returns>In einer Enumeration die ausgehenden Dokumentarten.</returns>
		/// <exception cref="DmsBusinessException">Bei allen Problemen, wenn ein Fehler in der Anwendung auftritt.</exception>
		public IEnumerable<IOutboundDocumentType> GetOutboundDocumentTypes() {
		    try {
		        // Passes null as the filter and applies no SysIndexState restriction, so this list
		        // can contain entries that the single reads below would skip. The sequence is
		        // returned as produced; only exceptions thrown by the Read call itself are
		        // wrapped.
		        return OutboundDocumentTypeDataModelAccess.Read(null);
		    }
		    catch (DmsDataAccessException e) {
		        throw new DmsBusinessException("Error while reading all outboundDocumentTypes.", e);
		    }
		}

        /// <summary>
        ///     Liest eine ausgehenden Dokumentart aus der Datenbank.
        /// </summary>
        /// <param name="filterExpression">Filterbedingung für die ausgehenden Dokumentart.</param>
        /// <returns>Die ausgehende Dokumentart.</returns>
        /// <exception cref="DmsBusinessException">Bei allen Problemen, wenn ein Fehler in der Anwendung auftritt.</exception>
        public IOutboundDocumentType GetOutboundDocumentType(Expression<Func<IOutboundDocumentType, bool>> filterExpression) {
            try {
                // ReadSingle receives two conditions: the caller's filter and SysIndexState <
                // 65000. For example, a matching entry with SysIndexState 65000 is excluded, while
                // one with 0 is kept.
                return OutboundDocumentTypeDataModelAccess.ReadSingle(filterExpression, cf => cf.SysIndexState < 65000);
            }
            catch (InvalidOperationException e) {
                // This wraps an InvalidOperationException from ReadSingle with the same message as
                // a data-access failure. The two causes can then only be told apart by the inner
                // exception.
                throw new DmsBusinessException("Error while reading single outbound document type.", e);
            }
            catch (DmsDataAccessException e) {
                throw new DmsBusinessException("Error while reading single outbound document type.", e);
            }
        }

		/// <summary>
		///     Liest eine ausgehende Dokumentart anhand der Nummer aus der Datenbank.
		/// </summary>
		/// <param name="number">Nummer der ausgehenden Dokumentart</param>
		/// <returns>Die ausgehende Dokumentart.</returns>
		/// <exception cref="DmsBusinessException">Bei allen Problemen, wenn ein Fehler in der Anwendung auftritt.</exception>
		public IOutboundDocumentType GetOutboundDocumentTypeByNumber(int number) {
		    try {
		        return
		            OutboundDocumentTypeDataModelAccess.ReadSingle(c => c.Number == number && c.SysIndexState < 65000);
		    }
		    catch (InvalidOperationException e) {
		        // The number is appended as decimal text; for example, number 7 gives "Error while
		        // reading outboundDocumentType by number: 7".
		        throw new DmsBusinessException("Error while reading outboundDocumentType by number: " + number, e);
		    }
		    catch (DmsDataAccessException e) {
		        throw new DmsBusinessException("Error while reading outboundDocumentType by number: " + number, e);
		    }
		}

		/// <summary>
		///     Fügt ein neue ausgehende Dokumentart hinzu.
		/// </summary>
		/// <param name="outboundDocumentType">Die ausgehende Dokumentart.</param>
		/// <returns>Die ausgehende Dokumentart.</returns>
		/// <exception cref="DmsBusinessException">Bei allen Problemen, wenn ein Fehler in der Anwendung auftritt.</exception>
		public IOutboundDocumentType InsertOutboundDocumentType(IOutboundDocumentType outboundDocumentType) {
		    try {
		        OutboundDocumentTypeDataModelAccess.Insert(outboundDocumentType);
		        // The passed object is returned as it is after Insert, not a copy read back from
		        // storage.
		        return outboundDocumentType;
		    }
		    catch (DmsDataAccessException e) {
		        throw new DmsBusinessException("Error while inserting a outboundDocumentType.", e);
		    }
		}

		/// <summary>
		///     Aktualisiert eine ausgehende Dokumentart.
		/// </summary>
		/// <param name="outboundDocumentType">Die ausgehende Dokumentart.</param>
		/// <exception cref="DmsBusinessException">Bei allen Problemen, wenn ein Fehler in der Anwendung auftritt.</exception>
		public void UpdateOutboundDocumentType(IOutboundDocumentType outboundDocumentType) {
            try {
                // Exceptions other than DmsDataAccessException are not caught here and reach the
                // caller unchanged.
                OutboundDocumentTypeDataModelAccess.Update(outboundDocumentType);
            }
            catch (DmsDataAccessException e) {
                throw new DmsBusinessException("Error while updating a outboundDocumentType.", e);
            }
        }

		/// <summary>
		///     Speichert eine ausgehende Dokumentart.
		/// </summary>
		/// <param name="outboundDocumentType">Die ausgehende Dokumentart.</param>
		/// <returns>Die ausgehende Dokumentart.</returns>
		/// <exception cref="DmsBusinessException">Bei allen Problemen, wenn ein Fehler in der Anwendung auftritt.</exception>
		public IOutboundDocumentType SaveOutboundDocumentType(IOutboundDocumentType outboundDocumentType) {
		    try {
		        OutboundDocumentTypeDataModelAccess.Save(outboundDocumentType);
		        // Returns the caller's own instance once Save completes, in the same way as
		        // InsertOutboundDocumentType.
		        return outboundDocumentType;
		    }
		    catch (DmsDataAccessException e) {
		        throw new DmsBusinessException("Error while saving a outboundDocumentType.", e);
		    }
		}

        /// <summary>
        ///     Löscht alle ausgehenden Dokumentarten.
        /// </summary>
        /// <returns>
        ///     Die Anzahl der ausgehenden Dokumentarten, welche gelöscht worden sind.
        /// </returns>
        /// <exception cref="DmsBusinessException">Bei allen Problemen, wenn ein Fehler in der Anwendung auftritt.</exception>
        public int DeleteAllOutboundDocumentTypes() {
            try {
                // Delete is given null and no SysIndexState condition; the number it returns is
                // passed through as the result.
                return OutboundDocumentTypeDataModelAccess.Delete(null);
            }
            catch (DmsDataAccessException e) {
                // The original data-layer exception is kept as the inner exception of the business
                // error.
                throw new DmsBusinessException("Error while deleting all outboundDocumentTypes.", e);
            }
        }

        #endregion
    }
}
