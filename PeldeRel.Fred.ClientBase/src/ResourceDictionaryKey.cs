/*
 * Names of the resource dictionaries, one shared with PEA and one common to Fred.
 */
namespace PeldeRel.Fred.ClientBase
{
    public static class ResourceDictionaryKey
    {
        public const string CommonPea = "PeldeRel.Pea.Client.Base.Resources.Common";
        public const string Common = "PeldeRel.Fred.ClientBase.Resources.Common";
    }
}
