/*
 * Handles incoming document types through a single typed accessor. The accessor is obtained
 * lazily, first by fetching the data-model access service from the stored work item and then by
 * requesting an IInboundDocumentType accessor from that service. Both are cached after the first
 * successful lookup. Each public method makes one accessor call and converts
 * DmsDataAccessException into DmsBusinessException. Reads by filter and by number also convert
 * InvalidOperationException, and they only accept entries whose SysIndexState is below 65000.
 * Reading all entries and deleting all entries apply no such limit.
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
	///     Dient zum Laden, Speichern und Löschen von eingehenden Dokumentarten über den
	///     <see cref="IDmsDataModelAccessService" />.
	/// </summary>
	[Service(typeof (IInboundDocumentTypePersistenceService))]
	public sealed class InboundDocumentTypePersistenceService : IInboundDocumentTypePersistenceService
    {
        /// <summary>
        /// Read-only reference to the work item that the access service is resolved from.
        /// </summary>
        private readonly WorkItem _workItem;
        /// <summary>
        /// Lazily filled cache for the access service; it is empty until DataModelAccessService is
        /// first read.
        /// </summary>
        private IDmsDataModelAccessService _dataModelAccessService;
        /// <summary>
        /// Lazily filled cache for the IInboundDocumentType accessor; every operation below goes
        /// through it.
        /// </summary>
        private IDmsDataModelAccess<IInboundDocumentType> _inboundDocumentTypeDataModelAccess;

        /// <summary>
        ///     Erstellt eine neue Instanz der Klasse <see cref="InboundDocumentTypePersistenceService" />.
        /// </summary>
        /// <param name="workItem">Das Work-Item, in welchem dieser Dienst läuft.</param>
        public InboundDocumentTypePersistenceService([ServiceDependency] WorkItem workItem) {
            // Resolution is deferred, so constructing the service does not touch the data layer.
            _workItem = workItem;
        }

        /// <summary>
        ///     Ruft den <see cref="IDmsDataModelAccessService" /> ab.
        /// </summary>
        /// <value>Der Zugriffsdienst.</value>
        private IDmsDataModelAccessService DataModelAccessService => _dataModelAccessService ?? (_dataModelAccessService = _workItem.Services.Get<IDmsDataModelAccessService>());

        /// <summary>
        /// The first call resolves the access service and then the typed accessor, in that order.
        /// If either lookup yields null, nothing is cached and the next call tries again.
        /// </summary>
        private IDmsDataModelAccess<IInboundDocumentType> InboundDocumentTypeDataModelAccess => _inboundDocumentTypeDataModelAccess ?? (_inboundDocumentTypeDataModelAccess = DataModelAccessService.AsDataModelAccess<IInboundDocumentType>());

        #region IInboundDocumentTypePersistenceService Member

	    /// <summary>
		///     Liest alle eingehenden Dokumentarten aus der Datenbank.
		/// </summary>
		/// <returns>In einer Enumeration die eingehenden Dokumentarten.</returns>
		/// <exception cref="DmsBusinessException">Bei allen Problemen, wenn ein Fehler in der Anwendung auftritt.</exception>
		public IEnumerable<IInboundDocumentType> GetInboundDocumentTypes() {
		    try {
		        // Reads with a null filter and no SysIndexState limit, so entries that the single
		        // reads below exclude can appear here. Exceptions that occur only later, while the
		        // result is enumerated, are outside this try block.
		        return InboundDocumentTypeDataModelAccess.Read(null);
		    }
		    catch (DmsDataAccessException e) {
		        throw new DmsBusinessException("Error while reading all inboundDocumentTypes.", e);
		    }
		}

        /// <summary>
        ///     Liest eine eingehende Dokumentart aus der Datenbank.
        /// </summary>
        /// <param name="filterExpression">Filterbedingung für die eingehende Dokumentart.</param>
        /// <returns>Die eingehende Dokumentart.</returns>
        /// <exception cref="DmsBusinessException">Bei allen Problemen, wenn ein Fehler in der Anwendung auftritt.</exception>
        public IInboundDocumentType GetInboundDocumentType(Expression<Func<IInboundDocumentType, bool>> filterExpression) {
            try {
                // The caller's filter is combined with SysIndexState < 65000. For example, an
                // entry that matches the filter but has SysIndexState 65001 is not returned.
                return InboundDocumentTypeDataModelAccess.ReadSingle(filterExpression, cf => cf.SysIndexState < 65000);
            }
            catch (InvalidOperationException e) {
                // Both exception types are mapped to the same business error, so callers handle
                // one exception type for single reads.
                throw new DmsBusinessException("Error while reading single inbound document type.", e);
            }
            catch (DmsDataAccessException e) {
                throw new DmsBusinessException("Error while reading single inbound document type.", e);
            }
        }

		/// <summary>
		///     Liest eine eingehende Dokumentart anhand der Nummer aus der Datenbank.
		/// </summary>
		/// <param name="number">Nummer der eingehenden Dokumentart</param>
		/// <returns>Die eingehende Dokumentart.</returns>
		/// <exception cref="DmsBusinessException">Bei allen Problemen, wenn ein Fehler in der Anwendung auftritt.</exception>
		public IInboundDocumentType GetInboundDocumentTypeByNumber(int number) {
		    try {
		        return
		            InboundDocumentTypeDataModelAccess.ReadSingle(c => c.Number == number && c.SysIndexState < 65000);
		    }
		    catch (InvalidOperationException e) {
		        // The number is added to the message as text; for example, number 12 yields "Error
		        // while reading inboundDocumentType by number: 12".
		        throw new DmsBusinessException("Error while reading inboundDocumentType by number: " + number, e);
		    }
		    catch (DmsDataAccessException e) {
		        throw new DmsBusinessException("Error while reading inboundDocumentType by number: " + number, e);
		    }
		}

		/// <summary>
		///     Fügt ein neue eingehende Dokumentart hinzu.
		/// </summary>
		/// <param name="inboundDocumentType">Die eingehende Dokumentart.</param>
		/// <returns>Die eingehende Dokumentart.</returns>
		/// <exception cref="DmsBusinessException">Bei allen Problemen, wenn ein Fehler in der Anwendung auftritt.</exception>
		public IInboundDocumentType InsertInboundDocumentType(IInboundDocumentType inboundDocumentType) {
		    try {
		        InboundDocumentTypeDataModelAccess.Insert(inboundDocumentType);
		        // Returns the passed instance itself after Insert, not a copy from storage.
		        return inboundDocumentType;
		    }
		    catch (DmsDataAccessException e) {
		        throw new DmsBusinessException("Error while inserting a inboundDocumentType.", e);
		    }
		}

		/// <summary>
		///     Aktualisiert eine eingehende Dokumentart.
		/// </summary>
		/// <param name="inboundDocumentType">Die eingehende Dokumentart.</param>
		/// <exception cref="DmsBusinessException">Bei allen Problemen, wenn ein Fehler in der Anwendung auftritt.</exception>
		public void UpdateInboundDocumentType(IInboundDocumentType inboundDocumentType) {
            try {
                // Exceptions other than DmsDataAccessException raised by Update reach the caller
                // as they are.
                InboundDocumentTypeDataModelAccess.Update(inboundDocumentType);
            }
            catch (DmsDataAccessException e) {
                throw new DmsBusinessException("Error while updating a inboundDocumentType.", e);
            }
        }

		/// <summary>
		///     Speichert eine eingehende Dokumentart.
		/// </summary>
		/// <param name="inboundDocumentType">Die eingehende Dokumentart.</param>
		/// <returns>Die eingehende Dokumentart.</returns>
		/// <exception cref="DmsBusinessException">Bei allen Problemen, wenn ein Fehler in der Anwendung auftritt.</exception>
		public IInboundDocumentType SaveInboundDocumentType(IInboundDocumentType inboundDocumentType) {
		    try {
		        InboundDocumentTypeDataModelAccess.Save(inboundDocumentType);
		        // Like InsertInboundDocumentType, this gives back the caller's own object once
		        // Save returns.
		        return inboundDocumentType;
		    }
		    catch (DmsDataAccessException e) {
		        throw new DmsBusinessException("Error while saving a inboundDocumentType.", e);
		    }
		}

        /// <summary>
        ///     Löscht alle eingehenden Dokumentarten.
        /// </summary>
        /// <returns>
        ///     Die Anzahl der eingehenden Dokumentarten, welche gelöscht worden sind.
        /// </returns>
        /// <exception cref="DmsBusinessException">Bei allen Problemen, wenn ein Fehler in der Anwendung auftritt.</exception>
        public int DeleteAllInboundDocumentTypes() {
            try {
                // Delete receives null and no SysIndexState condition; its count becomes the
                // return value.
                return InboundDocumentTypeDataModelAccess.Delete(null);
            }
            catch (DmsDataAccessException e) {
                // Keeps the original data-access exception as the inner exception of the business
                // error.
                throw new DmsBusinessException("Error while deleting all inboundDocumentTypes.", e);
            }
        }

        #endregion
    }
}
