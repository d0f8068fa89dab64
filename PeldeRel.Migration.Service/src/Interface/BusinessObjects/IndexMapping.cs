/*
 * Records, per MetaDataKey, how one index value from the old system maps to its new value; all
 * three are plain strings.
 */
namespace PeldeRel.Migration.Service.Interface.BusinessObjects;

public class IndexMapping
{
    /// <summary>
    /// MetaDataKey as identification of index value
    /// </summary>
    public string MetaDataKey { get; set; }

    /// <summary>
    /// Old value in old dms
    /// </summary>
    public string OldValue { get; set; }

    /// <summary>
    /// New value in ECM
    /// </summary>
    public string NewValue { get; set; }
}
