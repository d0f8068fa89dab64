/*
 * Casts a document persistence service to its extended interface with "as". A service that does
 * not implement it, or a null reference, yields null, and the caller has to check for that before
 * use.
 */
namespace Torderel.PeldeRel.Shared.Interfaces.Services.Extensions
{
    /// <summary>
    /// Provides helper methods for the document persistence service.
    /// </summary>
    public static class IDmsDocumentPersistenceServiceExtensions
    {
        /// <summary>
        /// Converts a <see cref="IDmsDocumentPersistenceService" /> to an <see cref="IExtendedDmsDocumentPersistenceService"/>.
        /// </summary>
        /// <param name="dmsDocumentPersistenceService">Provides persistence services of dms documents.</param>
        /// <returns>Returns the extended document persistence service.</returns>
        public static IExtendedDmsDocumentPersistenceService AsExtended(this IDmsDocumentPersistenceService dmsDocumentPersistenceService)
        {
            return dmsDocumentPersistenceService as IExtendedDmsDocumentPersistenceService;
        }
    }
}
