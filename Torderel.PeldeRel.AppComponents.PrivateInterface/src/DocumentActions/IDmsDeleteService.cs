/*
 * The recycle-bin action service of its name (see IDmsDocumentActionServiceBase).
 */
namespace Torderel.PeldeRel.AppComponents.PrivateInterface.DocumentActions
{
    public interface IDmsDeleteService : IDmsDocumentActionServiceBase
    {
    }
}
