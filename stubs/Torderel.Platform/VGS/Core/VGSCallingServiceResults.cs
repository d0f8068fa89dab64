// Stand-in for the workflow product's (VGS) answers to a workflow start.
namespace Torderel.VGS.Core
{
    public enum VGSCallingServiceResults
    {
        Success = 0,
        NoRightsForService = 1,
        UnlockPasswordDifferent = 2,
        ServiceNotAvailable = 3,
    }
}
