/*
 * Lists master data sources. None is the default value, and codes 4 to 8 have no name.
 */
namespace Torderel.PeldeRel.Shared.Interfaces.DomainModel
{
  public enum MasterDataSystems
  {
    None = 0,
    Zmsd = 1,
    Sdv = 2,
    Phantasy = 3,
    Undefined = 9,
    ZMSD = Zmsd,
    SDV = Sdv,
    A9_03_59 = Phantasy
  }
}
