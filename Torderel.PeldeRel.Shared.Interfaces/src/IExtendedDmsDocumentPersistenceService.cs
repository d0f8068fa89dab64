/*
 * Declares one operation that moves a modifiable IDmsDocument to the recycle bin, passing
 * data-quality information, a context string and a custom revision comment with it.
 */
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;

namespace Torderel.PeldeRel.Shared.Interfaces.Services
{
    public interface IExtendedDmsDocumentPersistenceService
    {
        void MoveModifiableDocumentToRecycleBin(IDmsDocument currentDocument,
                                                IDataQualityInfo dataQualityInfo,
                                                string context,
                                                string customRevisionComment);
    }
}
