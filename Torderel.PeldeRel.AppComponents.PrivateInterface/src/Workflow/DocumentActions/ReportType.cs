/*
 * The kinds of report a recycle-bin action fills into a ReportContextContainer, each as the number of its
 * columns (the restore report: unique document id, result, message).
 */
namespace Torderel.PeldeRel.AppComponents.PrivateInterface.Workflow.DocumentActions
{
    public static class ReportType
    {
        public const short RestoreReport = 3;
    }
}
