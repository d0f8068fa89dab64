/*
 * One feature key, AreaMappingExpertMode, whose value repeats its field name.
 */
namespace PeldeRel.Migration.Wizard.Interface
{
    public static class FeatureKeys
    {
        public const string AreaMappingExpertMode = "AreaMappingExpertMode";
    }
}
