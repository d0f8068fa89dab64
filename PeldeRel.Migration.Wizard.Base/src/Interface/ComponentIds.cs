/*
 * Environment component ids. The MigrationWizard id is the one MigrationServiceManager resolves to
 * find the helper's program folder.
 */
namespace PeldeRel.Migration.Wizard.Base.Interface;
  public static class ComponentIds
  {
    public const string MigrationWizard = "K0000264";
    public const string DataQualityTool = "K0005161";
    public const string DokorgPro = "K0005100";
    public const string Arbeitsplatz = "K0005000";
    public const string PeldeRel = "K0005300";
    public const string LogFilter = "B0000522";
    public const string EoBasisProCompany = "K0005035";
    public const string EoBasisProPublicSector = "AK000207";
  }
