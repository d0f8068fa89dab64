// Stand-in for the new DMS's feature toggles: the features the migration asks about.
namespace PeldeRel.FeatureToggle
{
    public enum DmsKnownFeature
    {
        Reporting,
        DmsInstallationStep2,
    }
}
