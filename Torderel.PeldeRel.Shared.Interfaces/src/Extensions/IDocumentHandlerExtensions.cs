/*
 * Casts a document handler to the extended handler interface with "as", returning null when the
 * handler lacks that interface or is null.
 */
namespace Torderel.PeldeRel.Shared.Interfaces.Services.Extensions
{
    /// <summary>
    /// Provides helper methods for DMS document type handler.
    /// </summary>
    public static class IDocumentHandlerExtensions
    {
        /// <summary>
        /// Converts a <see cref="IDocumentHandler" /> to an <see cref="IExtendedDocumentHandler"/>.
        /// </summary>
        /// <param name="documentHandler">Handles a document type.</param>
        /// <returns>Returns the extended document type handler.</returns>
        public static IExtendedDocumentHandler AsExtended(this IDocumentHandler documentHandler)
        {
            return documentHandler as IExtendedDocumentHandler;
        }
    }
}
