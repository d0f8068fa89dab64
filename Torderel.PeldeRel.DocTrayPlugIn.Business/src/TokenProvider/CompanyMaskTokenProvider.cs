/*
 * Supplies replacement values for four company-mask tokens that point an e-invoice to its archive
 * location and business partner. Area, folder and register are looked up by description in lists
 * held in the root work item's State. The names come from the e-invoice settings of
 * ICompanyConfigurationManager, with fixed defaults, and each lookup resolves to the matching
 * entry's ID. The business partner token takes a parameter holding a number and a client number
 * and looks the partner up in a State list. Each resolver returns an empty string when its list is
 * missing or nothing matches, except the business partner lookup, which returns null when no
 * partner matches.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using Torderel.PeldeRel.DocTrayPlugIn.Data.Dms;
using Torderel.PeldeRel.DocTrayPlugIn.Public.Interface.Data.Dms;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.Utility;
using Torderel.Framework.WorkItemModel;

namespace Torderel.PeldeRel.DocTrayPlugIn.Business.TokenProvider
{
  /// <summary>
  /// Token provider class to substitute tokens for the company mask
  /// </summary>
  [TokenProvider(typeof(CompanyMaskTokenProvider))]
  public class CompanyMaskTokenProvider : TokenProviderBase
  {
    #region Fields

    private ICompanyConfigurationManager companyConfigurationManager;
    private readonly WorkItem workItem;

    /// <summary>
    /// Resolved from the work item's services on first access and cached, so the constructor does
    /// not need the service.
    /// </summary>
    private ICompanyConfigurationManager CompanyConfigurationManager
    {
      get { return this.companyConfigurationManager ?? (this.companyConfigurationManager = this.workItem.Services.Get<ICompanyConfigurationManager>(true)); }
    }

    #endregion

    #region Constructor

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="workItem">WorkItem</param>
    [InjectionConstructor]
    public CompanyMaskTokenProvider([ServiceDependency] WorkItem workItem)
      : base(typeof(CompanyMaskTokenProvider).ToString())
    {
      this.workItem = workItem;

      // The tokens are registered in the constructor, so they can be resolved as soon as the
      // provider exists; each resolver receives the token, its parameter and the resolve context.
      this.AddToken("Dms.Company.InvoiceArea", this.GetArchiveArea, false);
      this.AddToken("Dms.Company.InvoiceFolder", this.GetArchiveFolder, false);
      this.AddToken("Dms.Company.InvoiceRegister", this.GetArchiveRegister, false);
      this.AddToken("Dms.Company.BusinessPartner", this.GetBusinessPartner, false);
    }

    #endregion

    #region Private methods

    /// <summary>
    /// Evaluate the archive area based on configured setting
    /// </summary>
    /// <param name="token">token to resolve</param>
    /// <param name="parameter">token parameter</param>
    /// <param name="resolveContext">resolve context</param>
    /// <returns>token replacement value</returns>
    private string GetArchiveArea(string token, string parameter, object resolveContext)
    {
      //Wenn kein Register eingeblendet wird, gibt es auch keinen Bereich im RootWorkItem.
      //Dementsprechend kann das Template das konfigurierten Bereich nicht finden.
      string bereichName = CompanyConfigurationManager.GetZugferdSetting("Bereich", "Rechnungswesen");

      IBereich bereich = null;
      // The list is read again on every resolution, so changes to the root State are picked up; a
      // missing entry or one of another type gives null and an empty result.
      var archiveAreas = this.workItem.RootWorkItem.State["Torderel.PeldeRel.Workflow.ArchiveAreas"] as IList<IBereich>;
      // Descriptions are matched by exact string equality, and the first match wins.
      if (archiveAreas != null)
        bereich = archiveAreas.FirstOrDefault(a => a.Description == bereichName);

      // Example: with no setting, the name defaults to "Rechnungswesen"; if no area has that
      // description, the token becomes empty.
      if (bereich == null)
        return string.Empty;

      return bereich.ID;
    }

    /// <summary>
    /// Evaluate the archive folder based on configured setting
    /// </summary>
    /// <param name="token">token to resolve</param>
    /// <param name="parameter">token parameter</param>
    /// <param name="resolveContext">resolve context</param>
    /// <returns>token replacement value</returns>
    private string GetArchiveFolder(string token, string parameter, object resolveContext)
    {
      var archiveFolders = this.workItem.RootWorkItem.State["Torderel.PeldeRel.Workflow.ArchiveFoldersUnfiltered"] as IList<IOrdner>;
      // A list with a single folder is treated like a missing list and yields an empty string; at
      // least two entries are needed before the configured name is looked up.
      if (archiveFolders != null && archiveFolders.Count > 1)
      {
        // Defaults to "01 Eingangsrechnungen" when no folder is configured.
        var ordnerName = this.CompanyConfigurationManager.GetZugferdSetting("Ordner", "01 Eingangsrechnungen");
        IOrdner ordner = archiveFolders.FirstOrDefault(a => a.Description == ordnerName);
        if (ordner != null)
          return ordner.ID;
      }

      return string.Empty;
    }

    /// <summary>
    /// Evaluate the archive register based on configured setting
    /// </summary>
    /// <param name="token">token to resolve</param>
    /// <param name="parameter">token parameter</param>
    /// <param name="resolveContext">resolve context</param>
    /// <returns>token replacement value</returns>
    private string GetArchiveRegister(string token, string parameter, object resolveContext)
    {
      var archiveRegisters = this.workItem.RootWorkItem.State["Torderel.PeldeRel.Workflow.ArchiveRegistersUnfiltered"] as IList<IRegister>;
      // The same rule as for folders applies: the register is looked up only when more than one
      // exists.
      if (archiveRegisters != null && archiveRegisters.Count > 1)
      {
        // The default is empty, so without a configured register only an entry with an empty
        // Description can match.
        var registerName = this.CompanyConfigurationManager.GetZugferdSetting("Register", string.Empty);
        IRegister register = archiveRegisters.FirstOrDefault(a => a.Description == registerName);
        if (register != null)
          return register.ID;
      }

      return string.Empty;
    }

    /// <summary>
    /// Evaluate the business partner
    /// </summary>
    /// <param name="token">token to resolve</param>
    /// <param name="parameter">token parameter</param>
    /// <param name="resolveContext">resolve context</param>
    /// <returns>token replacement value</returns>
    private string GetBusinessPartner(string token, string parameter, object resolveContext)
    {
      // The parameter carries the partner number and the client number separated by a comma, for
      // example "10001,3"; a null or empty parameter gives an empty result.
      if (string.IsNullOrEmpty(parameter))
        return string.Empty;

      IList<string> parameters = parameter.Split(',');
      // Anything other than exactly two parts, such as "10001" or "1,2,3", yields empty.
      if (parameters.Count != 2)
        return string.Empty;

      BindingList<IDmsBaseField> businessPartners = this.workItem.RootWorkItem.State["Torderel.PeldeRel.Workflow.BusinessPartners"] as BindingList<IDmsBaseField>;
      // The parts are compared as they stand without trimming, so "10001, 3" would match only a
      // MandantNr of " 3".
      if (businessPartners == null || string.IsNullOrWhiteSpace(parameters[0]) || string.IsNullOrWhiteSpace(parameters[1]))
        return string.Empty;

      // Both Number and MandantNr must match; when nothing matches, FirstOrDefault returns null
      // rather than an empty string.
      return businessPartners.Where(businessPartner => businessPartner.Number == parameters[0] && businessPartner.MandantNr == parameters[1])
        .Select(businessPartner => businessPartner.ID).FirstOrDefault();
    }

    #endregion
  }
}
