/*
 * The trace category of the business layer.
 */
namespace PeldeRel.Indi.AutomationExtender.GlobalConstants
{
    public static class Configuration
    {
        public const string BusinessNamespace = "PeldeRel.Indi.AutomationExtender.Business";
    }
}
