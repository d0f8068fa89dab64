/*
 * Holds shared constants: the handled data category, the component id, and the name and status
 * that filter version rows.
 */
namespace PeldeRel.Pea.DtConfigComponent
{
  internal class Globals
  {
    internal const string DataCategory = "DATA";
    internal const string ComponentId = "K0008031";
    internal const string VerwaltungName = "KERN_PEA";
    internal const string FinalStatus = "FERTIG";
  }
}
