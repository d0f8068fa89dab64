// Stand-in for the new DMS's feature toggles (namespace the migration imports).
namespace PeldeRel.FeatureToggle
{
    public static class FeatureToggleNamespace
    {
    }
}
