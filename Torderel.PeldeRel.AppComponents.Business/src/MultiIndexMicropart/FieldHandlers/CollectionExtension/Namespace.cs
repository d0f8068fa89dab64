/*
 * The namespace the case-file/client/order field handler imports for its collections; the handler uses none of its
 * types (its AddRange is List's own).
 */
namespace Torderel.PeldeRel.AppComponents.Business.MultiIndexMicropart.FieldHandlers.CollectionExtension
{
    internal static class NamespaceMarker
    {
    }
}
