/*
 * Configuration context name used by the Fred client base.
 */
namespace PeldeRel.Fred.ClientBase
{ 
    public static class ConfigurationContexts
    {
        public const string FredClientBase = "PeldeRel.Fred.ClientBase";
    }
}
