/*
 * The class ids of the COM facades whose [Guid] names a DmsGuids constant.
 * These GUIDs were generated for this build, since the original class ids are not in the repo.
 */
namespace Torderel.PeldeRel.Shared.Interop.Adapter
{
    public static class DmsGuids
    {
        public const string ComDmsDocumentViewer = "38BF18EC-E64F-40AC-9474-B6630B1DFF93";
        public const string ComDdmaMasterDataTransferService = "6B297A83-61A5-4C11-8272-E4C6FCF4CD17";
        public const string ComDmsMaskWorkflowSupport = "75AFE5C4-A29C-4564-9DB4-CA365AAD5165";
        public const string ComDmsTracer = "6C8B86B4-D9DE-44CE-8857-5C78F4F319A4";
        public const string ComDmsMaskHandler = "36B0106D-618F-4E99-811E-403AE535E9B8";
        public const string ComDmsMaskStateObject = "B7515A09-D377-41A0-ABD1-3EAE608768F6";
    }
}
