/*
 * Constant component identifier strings, one per product or feature named in each HINT. Because
 * they are const, each value is compiled into the code that uses it, so changing one means
 * rebuilding those callers.
 */
namespace PeldeRel.Migration.Service
{
  public static class ComponentIds
  {
    /// <summary>
    /// HINT: identifies the product DMS Migration Wizard, used for 'Torderel.Network.Interfaces.Framework.Elements.Path' objects
    /// </summary>
    public const string MigrationWizard = "K0000264";

    /// <summary>
    /// HINT: identifies the product Dokumentenaustausch
    /// </summary>
    public const string DokAb = "K0005100";

    /// <summary>
    /// HINT: Identifies product DMS Classic Server Version 3.x
    /// </summary>
    public const string DmsClassicServer = "K0000128";

    /// <summary>
    /// HINT: Identifies product DMS Classic Client Version 3.x
    /// </summary>
    public const string DmsClassicClient = "K0000150";

    /// <summary>
    /// HINT: identifies the feature Dokumentvorlagen-Attribute (Mahnbausteine) für KAUF-DMS Basis
    /// </summary>
    public const string BsoDocumentTemplateAttributes = "K0005016";

    /// <summary>
    /// HINT: ComponentId K0005035 KaufDMS BasisPRO
    /// </summary>
    public const string EoBasisProCompany = "K0005035";

    /// <summary>
    /// HINT: ComponentId AK000207 Kauf-DMS Basis PRO für den öffentlichen Dienst
    /// </summary>
    public const string EoBasisProPublicSector = "AK000207";
  }
}
