/*
 * How many rows a business-partner pick list reads at once (TopN) and from which count on it does so. Written from
 * 117's QueryConfiguration.
 */
namespace Torderel.PeldeRel.DocTrayPlugIn.Public.Interface.Data.Dms
{
    public interface IQueryConfiguration
    {
        int TopN { get; set; }

        int ThresholdToUseOptimizedDisplay { get; set; }

        bool UseOptimizedDisplay { get; }
    }
}
