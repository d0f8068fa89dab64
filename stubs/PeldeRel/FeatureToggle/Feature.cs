// Stand-in for the new DMS's feature toggles: a feature is active where a strategy added for it says so, else where the
// setting "FeatureToggle.<name>" (appSettings or environment) is true. WorkItem is the work item the features' callers
// resolve services from.
namespace PeldeRel.FeatureToggle
{
    using System;
    using System.Collections.Concurrent;
    using Torderel.Framework.WorkItemModel;

    public static class Feature
    {
        private static readonly ConcurrentDictionary<string, Func<string, bool>> Strategies = new ConcurrentDictionary<string, Func<string, bool>>(StringComparer.OrdinalIgnoreCase);

        public static WorkItem WorkItem { get; set; }

        public static bool IsActive(string featureIdentity)
        {
            if (Strategies.TryGetValue(featureIdentity, out var strategy))
            {
                return strategy(featureIdentity);
            }

            var setting = System.Configuration.ConfigurationManager.AppSettings["FeatureToggle." + featureIdentity]
                ?? Environment.GetEnvironmentVariable("FeatureToggle." + featureIdentity);
            return bool.TryParse(setting, out var active) && active;
        }

        public static bool IsActive(DmsKnownFeature feature) => IsActive(feature.ToString());

        /// <summary>Sets the work item the features' callers resolve services from.</summary>
        public static void Reset(WorkItem workItem)
        {
            WorkItem = workItem;
        }

        public static void AddCustomFeatureIsActiveStrategy(string featureIdentity, Func<string, bool> strategy)
        {
            Strategies[featureIdentity] = strategy;
        }
    }
}
