/*
 * Names of two resource dictionaries: one from the Pea client base, one belonging to this
 * extender.
 */
namespace PeldeRel.Indi.AutomationExtender.GlobalConstants
{
    public static class ResourceDictionaryKey
    {
        public const string CommonPea = "PeldeRel.Pea.Client.Base.Resources.Common";
        public const string Common = "PeldeRel.Indi.AutomationExtender.Resources.Common";
    }
}
