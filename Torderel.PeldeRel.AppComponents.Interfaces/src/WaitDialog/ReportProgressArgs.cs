/*
 * What a background worker reports to its wait dialog (as BackgroundWorker.ReportProgress's user state): the main and
 * sub status texts and steps; an empty text or a step out of range leaves the dialog's value as it is.
 */
namespace Torderel.PeldeRel.AppComponents.Interfaces.WaitDialog
{
    public class ReportProgressArgs
    {
        public string StatusText { get; set; }

        public int CurrentStep { get; set; }

        public string SubStatusText { get; set; }

        public int SubCurrentStep { get; set; }
    }
}
