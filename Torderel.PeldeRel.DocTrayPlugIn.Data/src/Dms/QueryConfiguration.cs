/*
 * Holds a row limit and a threshold for query display. The threshold switches the limit on: TopN
 * reports its stored value only while ThresholdToUseOptimizedDisplay is positive.
 */
using Torderel.PeldeRel.DocTrayPlugIn.Public.Interface.Data.Dms;

namespace Torderel.PeldeRel.DocTrayPlugIn.Data.Dms
{
  public class QueryConfiguration : IQueryConfiguration
  {

    private int _topN;

    public QueryConfiguration(){}
    
    public QueryConfiguration(IQueryConfiguration queryConfiguration)
    {
      if (queryConfiguration == null)
      {
        return;
      }

      // TopN is copied through the source's getter, so a source with no positive threshold passes
      // on 0. A null source leaves both values at 0.
      TopN = queryConfiguration.TopN;
      ThresholdToUseOptimizedDisplay = queryConfiguration.ThresholdToUseOptimizedDisplay;
    }
    
    /// <summary>
    /// Gets or sets the top n records.
    /// </summary>
    public int TopN {
      get {
        // With threshold 0 and a stored value of 50, TopN reads 0. With threshold 10 it reads 50.
        return UseOptimizedDisplay ? _topN : 0;
      }
      set
      {
        _topN = value;
      }
    }

    /// <summary>
    /// Kann die Anzeige (Count; Liste) optimiert werden, kann TopN verwendet werden. Wert 0: nicht verwenden.
    /// </summary>
    public int ThresholdToUseOptimizedDisplay { get; set; }

    /// <summary>
    /// Wenn TOP(count) gesetzt werden kann.
    /// </summary>
    public bool UseOptimizedDisplay
    {
      get
      {
        return ThresholdToUseOptimizedDisplay > 0 ? true : false;
      }
    }

    public override string ToString()
    {
      return $"ThresholdToUseOptimizedDisplay:{ThresholdToUseOptimizedDisplay}, TopN:{TopN}, UseOptimizedDisplay:{UseOptimizedDisplay}";
    }

  }
}
