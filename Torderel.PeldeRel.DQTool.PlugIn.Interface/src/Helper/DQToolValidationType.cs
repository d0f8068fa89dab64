/*
 * How the host treats an issue: repaired or validated automatically, proposed, left to the user, or only reported.
 */
namespace Torderel.PeldeRel.DQTool.PlugIn.Interface.Helper
{
    public enum DQToolValidationType
    {
        None,
        Unset = None,
        NoIssue,
        AutomaticRepair,
        AutomaticValidation,
        CheckedValidation,
        Retype,
        Manual,
        NoProposal,
        Proposal,
        ProposeValueDifferently,
        ValueCorrection,
        NotMatching,
        Matching,
        IncorrectAutoFix,
        IncorrectPerson,
        IdenticalExists,
        Definite,
        Specific,
        Cleansable,
        ValidationWithoutCleansing,
        CORRECTABLE,
        NOT_CORRECTABLE,
        Text,
        Warning,
        Error
    }
}
