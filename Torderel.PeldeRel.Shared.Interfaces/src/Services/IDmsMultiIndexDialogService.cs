/*
 * Shows the multi-index mask for the documents of a request (TorriRio.CMask.ShowMultiIndexMaskEx).
 */
using Torderel.PeldeRel.AppComponents.PrivateInterface.DocumentActions;

namespace Torderel.PeldeRel.Shared.Interfaces
{
    public interface IDmsMultiIndexDialogService
    {
        bool ShowMultiIndexMask(MultiIndexRequestData requestData);
    }
}
