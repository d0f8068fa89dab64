// Stand-in for the vendor framework's licensing: the licensed feature (component id and sub-feature).
namespace Torderel.Framework.Licensing
{
    public sealed class FeatureKey
    {
        public FeatureKey(string componentId, string subFeature)
        {
            this.ComponentId = componentId;
            this.SubFeature = subFeature;
        }

        public string ComponentId { get; }

        public string SubFeature { get; }

        public override string ToString() => string.IsNullOrEmpty(this.SubFeature) ? this.ComponentId : this.ComponentId + "/" + this.SubFeature;
    }
}
