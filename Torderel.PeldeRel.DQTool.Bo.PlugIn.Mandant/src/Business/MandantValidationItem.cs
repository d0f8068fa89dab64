/*
 * Holds the client number, id and name as three settable internal strings, named like the
 * MANDANT_NR, MANDANT_ID and MANDANT_BEZ keys of the issue manager.
 */
namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.Mandant.Business
{
  internal class MandantValidationItem
  {
    /// <summary>
    /// Gets or sets the mandant nr.
    /// </summary>
    /// <value>
    /// The mandant nr.
    /// </value>
    internal string MANDANT_NR { get; set; }

    /// <summary>
    /// Gets or sets the mandant id.
    /// </summary>
    /// <value>
    /// The mandant id.
    /// </value>
    internal string MANDANT_ID { get; set; }
    /// <summary>
    /// Gets or sets the mandant bez.
    /// </summary>
    /// <value>
    /// The mandant bez.
    /// </value>
    internal string MANDANT_BEZ { get; set; }
  }
}
