/*
 * Its value matches the namespace of the generated localized strings class.
 */
namespace PeldeRel.Recognition.ClientHelperPlugIn
{
    public static class ResourceDataHandler
    {
        public const string Common = "PeldeRel.Recognition.ClientHelperPlugIn.Resources";
    }
}
