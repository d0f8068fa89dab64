/*
 * Exposes read, insert, update, save and delete-all operations for IAddressorRecipient records
 * through a typed data access object that is resolved lazily from the work item's services. Each
 * method makes one accessor call and rethrows DmsDataAccessException as DmsBusinessException. The
 * lookup by number also wraps InvalidOperationException. Only that lookup applies the condition
 * SysIndexState below 65000. The full read and the delete-all pass null and add no condition.
 */
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using Torderel.PeldeRel.Shared.Interfaces.Services;
using Torderel.PeldeRel.Shared.Interfaces.Services.Data;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;
using System.Collections.Generic;

namespace Torderel.PeldeRel.Shared.Base.Business
{
    [Service(typeof(IAddressorRecipientPersistenceService))]
    public sealed class AddressorRecipientPersistenceService : IAddressorRecipientPersistenceService
    {
        private readonly WorkItem _workItem;

        public AddressorRecipientPersistenceService([ServiceDependency] WorkItem workItem) => _workItem = workItem;

        private IDmsDataModelAccessService? _dataModelAccessService;
        private IDmsDataModelAccessService DataModelAccessService =>
            _dataModelAccessService ?? (_dataModelAccessService = _workItem.Services.Get<IDmsDataModelAccessService>()!);

        private IDmsDataModelAccess<IAddressorRecipient>? _addressorRecipientDataModelAccess;
        /// <summary>
        /// Created from the shared data access service on first use and cached, so every method
        /// here works through the same accessor instance.
        /// </summary>
        private IDmsDataModelAccess<IAddressorRecipient> AddressorRecipientDataModelAccess =>
            _addressorRecipientDataModelAccess ?? (_addressorRecipientDataModelAccess = DataModelAccessService.AsDataModelAccess<IAddressorRecipient>(null)!);

        public IEnumerable<IAddressorRecipient> GetAddressorRecipients()
        {
            try
            {
                // Only DmsDataAccessException is wrapped here; unlike the lookup below, an
                // InvalidOperationException from Read is not caught.
                return AddressorRecipientDataModelAccess.Read(null);
            }
            catch (DmsDataAccessException ex)
            {
                throw new DmsBusinessException("Error while reading all addressorRecipients.", ex);
            }
        }

        public IAddressorRecipient? GetAddressorRecipientByNumber(int number)
        {
            try
            {
                // Number is an int, so no null guard is needed; records with SysIndexState 65000
                // or above are excluded from the match.
                return AddressorRecipientDataModelAccess.ReadSingle(c => c.Number == number && c.SysIndexState < 65000);
            }
            catch (System.InvalidOperationException ex)
            {
                // The requested number is appended to the message: for 42 the text reads "Error
                // while reading addressorRecipient by number: 42".
                throw new DmsBusinessException("Error while reading addressorRecipient by number: " + number, ex);
            }
            catch (DmsDataAccessException ex)
            {
                throw new DmsBusinessException("Error while reading addressorRecipient by number: " + number, ex);
            }
        }

        public IAddressorRecipient InsertAddressorRecipient(IAddressorRecipient addressorRecipient)
        {
            try
            {
                // Returns the caller's own instance after the accessor call, not a freshly read
                // copy.
                AddressorRecipientDataModelAccess.Insert(addressorRecipient);
                return addressorRecipient;
            }
            catch (DmsDataAccessException ex)
            {
                throw new DmsBusinessException("Error while inserting a addressorRecipient.", ex);
            }
        }

        public void UpdateAddressorRecipient(IAddressorRecipient addressorRecipient)
        {
            try
            {
                AddressorRecipientDataModelAccess.Update(addressorRecipient);
            }
            catch (DmsDataAccessException ex)
            {
                throw new DmsBusinessException("Error while updating a addressorRecipient.", ex);
            }
        }

        public IAddressorRecipient SaveAddressorRecipient(IAddressorRecipient addressorRecipient)
        {
            try
            {
                // The accessor decides how Save writes the record; the method itself only hands on
                // the argument and returns it.
                AddressorRecipientDataModelAccess.Save(addressorRecipient);
                return addressorRecipient;
            }
            catch (DmsDataAccessException ex)
            {
                throw new DmsBusinessException("Error while saving a addressorRecipient.", ex);
            }
        }

        public int DeleteAllAddressorRecipients()
        {
            try
            {
                // Passes null to Delete and returns its int result unchanged; this method adds no
                // SysIndexState condition to the deletion.
                return AddressorRecipientDataModelAccess.Delete(null);
            }
            catch (DmsDataAccessException ex)
            {
                throw new DmsBusinessException("Error while deleting all addressorRecipientTypes.", ex);
            }
        }
    }
}
