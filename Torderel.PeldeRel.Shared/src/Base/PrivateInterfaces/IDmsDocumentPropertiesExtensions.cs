/*
 * Casts a property collection to IDmsDocumentPropertiesInternal for internal writes, returning
 * null when it is null or lacks that interface.
 */
namespace Torderel.PeldeRel.Shared.Base.PrivateInterfaces
{
    using Interfaces.DomainModel;

    public static class IDmsDocumentPropertiesExtensions
    {
        public static IDmsDocumentPropertiesInternal AsDmsDocumentPropertiesInternal(this IDmsDocumentProperties docProperties)
        {
            return docProperties as IDmsDocumentPropertiesInternal;
        }
    }
} //ns
