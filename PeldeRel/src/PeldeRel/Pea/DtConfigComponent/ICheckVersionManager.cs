/*
 * Checks the active data path's database version and updates it when needed.
 */
namespace PeldeRel.Pea.DtConfigComponent
{
  public interface ICheckVersionManager
  {
    bool IsDbVersionOk();

    void UpdateDatabase();
  }
}
