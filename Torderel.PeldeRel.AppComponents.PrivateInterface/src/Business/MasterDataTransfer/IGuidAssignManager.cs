/*
 * Gives the DMS's copies of the accounting system's master data (companies and their structure, clients) the GUIDs of
 * the source system, once: whether that is still needed, whether the user may run it, and the run itself.
 */
using Torderel.PeldeRel.AppComponents.Interfaces.WaitDialog;

namespace Torderel.PeldeRel.AppComponents.PrivateInterface.Business.MasterDataTransfer
{
    public interface IGuidAssignManager
    {
        bool CheckNeedsGuidAssignment();

        TransferResult CheckGuidAssignmentAllowed(bool throwException);

        TransferResult ExecuteAssignGuid(IWaitDialog waitingDialog);
    }
}
