/*
 * How the host treats an issue: repaired automatically, proposed, or left to the user.
 */
namespace Torderel.PeldeRel.DQTool.PlugIn.Interface.Helper
{
    public enum DQToolValidationType
    {
        Unset,
        AutomaticRepair,
        Retype,
        Manual,
        NoProposal,
        NotMatching,
        IncorrectAutoFix,
        IdenticalExists
    }
}
