/*
 * Defines integer codes 1 to 8 for install scenarios, mostly in WITH_EMA and NO_EMA pairs. Zero,
 * the default int, matches none of them.
 */
namespace Torderel.PeldeRel.Shared.Interfaces.DomainModel
{
  public static class InstallScenarioConsts
  {
    #region ConstantNames

    public const int STB_WITH_EMA = 1;

    public const int STB_NO_EMA = 2;

    public const int RA_WITH_EMA = 3;

    public const int RA_NO_EMA = 4;

    public const int MP_NO_EMA = 5;

    public const int BO_NO_EMA = 6;

    public const int PUBLIC_SECTOR_NO_EMA = 7;

    public const int MP_OHNE_RP_NO_EMA = 8;

    #endregion
  }
}
