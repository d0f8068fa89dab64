/*
 * Holds the outcome of CheckVersion; UpdateDatabase acts only on the two Needs values.
 */
namespace PeldeRel.Pea.DtConfigComponent
{
  public enum CheckVersionResult
  {
    NeedsDataTransformation = -1,
    DatabaseVersionOk = 0,
    DatabaseVersionIsNewer = 1,
    NeedsInitialization = 2
  }
}
