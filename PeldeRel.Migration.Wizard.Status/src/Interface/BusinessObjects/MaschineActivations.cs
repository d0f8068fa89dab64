/*
 * Machine activation totals for the status report, filled by StatusActivationManager: all systems,
 * plus those that failed, were activated, need manual activation or are ignored.
 */
namespace PeldeRel.Migration.Wizard.Status.Interface.BusinessObjects
{
    public class MaschineActivations
    {
        public int TotalCountOfActivationSystems { get; set; }

        public int CountOfActivationFailedSystems { get; set; }

        public int CountOfActivatedSystems { get; set; }

        public int SystemsToActivateManual { get; set; }

        public int CountOfIgnoredSystems { get; set; }
    }
}
