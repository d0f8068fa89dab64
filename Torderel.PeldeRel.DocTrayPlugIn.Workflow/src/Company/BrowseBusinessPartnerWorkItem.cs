/*
 * Runs one business-partner lookup as a UI work item. OnRunStarted loads the data-transfer
 * plug-in, pauses the idle service, reads the company GUID from the browsing info of the mask's
 * selected company, fetches that company's partners of the selected type and passes the first one
 * to AddBrowsedCompanyPartnerToDms. That method finds the partner in the document store by account
 * number. When the partner is absent, it runs DoBusinessPartnerDataTransfer and reads again. Every
 * step reads and writes the injected CompanyMaskPresentation, and services are fetched lazily from
 * Services and cached in fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.Diagnostics.RealTimeTracing;
using Torderel.Framework.Environment;
using Torderel.Framework.Messages;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.WorkItemModel;
using Torderel.PeldeRel.DocTrayPlugIn.Data.Dms;
using Torderel.PeldeRel.DocTrayPlugIn.Interface.Business.Dms;
using IBusinessPartnerManager = Torderel.PeldeRel.DocTrayPlugIn.Interface.Business.Dms.IBusinessPartnerManager;
using Torderel.PeldeRel.DocTrayPlugIn.Interface.Business.Sdd;
using Torderel.PeldeRel.DocTrayPlugIn.Data.Sdd;
using Torderel.Irw.BusinessComponents.Common.External.Stammdaten.Interface.Operations.GetBusinessPartnerSelection;
using Torderel.Sdd.UI.ClientInterfaces;
using Torderel.Irw.BusinessComponents.Common.External.Stammdaten.Interface;
using Torderel.Irw.BusinessComponents.Common.External.Stammdaten.Interface.Operations.GetBusinessPartnerSelection.Results;
using DMSStammdatenUMarkt.Interface;
using Torderel.PeldeRel.DocTrayPlugIn.Public.Interface.Data.Dms;
using static Torderel.PeldeRel.DocTrayPlugIn.Interface.OfficeComponent;

namespace Torderel.PeldeRel.DocTrayPlugIn.Workflow.Company
{
    /// <summary>
    /// Supplies a workflow to a doc tray extension point. Starts an sdd browsing
    /// and transfers the selected business partner to the doc tray.
    /// </summary>
    public sealed class BrowseBusinessPartnerWorkItem : UIWorkItem
    {
        #region Constructor

        /// <summary>
        /// Receives the mask presentation registered under the given locator key name. It is the
        /// only source of the selected company and partner type, and the only target for the
        /// partner that is found.
        /// </summary>
        public BrowseBusinessPartnerWorkItem([Dependency(Name = "Torderel.PeldeRel.DocTrayPlugIn.LocatorKey.CompanyMaskPresentation")] CompanyMaskPresentation companyMaskPresentation)
        {
            CompanyMaskPresentation = companyMaskPresentation;
        }

        #endregion

        #region References

        CompanyMaskPresentation CompanyMaskPresentation { get; }

        #endregion

        #region Private Declarations

        private IMessageManager messageManager;

        private IWorkItemManager workItemManager;

        private IBusinessPartnerManager businessPartnerManager;

        private Torderel.Irw.BusinessComponents.Common.External.Stammdaten.Interface.IBusinessPartnerService businessPartnerService;

        private Torderel.Irw.BusinessComponents.Common.External.Stammdaten.Interface.IBusinessPartnerManager irwBusinessPartnerManager;

        private IPlugInManager plugInManager;

        private ISddBrowsingManager sddBrowsingManager;

        private IEnvironmentManager environmentManager;

        private IApplicationIdleService applicationIdleService;

        /// <summary>
        /// Holds the idle service's Enabled value as read by DisableApplicationIdleService, for
        /// EnableApplicationIdleService to write back; it is false until the first disable call.
        /// </summary>
        private bool cachedApplicationIdleServiceStatus;

        private bool applicationIdleServiceDisabled;

        #endregion

        #region Properties

        /// <summary>
        /// Each service property fetches from Services on first use and keeps the result in its
        /// backing field, so later reads skip the lookup; a null result is fetched again on the
        /// next read.
        /// </summary>
        IMessageManager MessageManager => messageManager ?? (messageManager = Services.Get<IMessageManager>());

        IWorkItemManager WorkItemManager => workItemManager ?? (workItemManager = Services.Get<IWorkItemManager>());

        IBusinessPartnerManager BusinessPartnerManager => businessPartnerManager ?? (businessPartnerManager = Services.Get<IBusinessPartnerManager>());

        Torderel.Irw.BusinessComponents.Common.External.Stammdaten.Interface.IBusinessPartnerService BusinessPartnerService => businessPartnerService ?? (businessPartnerService = Services.Get<Torderel.Irw.BusinessComponents.Common.External.Stammdaten.Interface.IBusinessPartnerService>());

        Torderel.Irw.BusinessComponents.Common.External.Stammdaten.Interface.IBusinessPartnerManager IrwBusinessPartnerManager => irwBusinessPartnerManager ?? (irwBusinessPartnerManager = Services.Get<Torderel.Irw.BusinessComponents.Common.External.Stammdaten.Interface.IBusinessPartnerManager>());

        ISddBrowsingManager SddBrowsingManager
        {
            get
            {
                using (var methodTrace = Tracer.TraceMethod())
                {
                    var browsingManager = sddBrowsingManager ?? (sddBrowsingManager = Services.Get<ISddBrowsingManager>());
                    Tracer.SetMethodReturnValue(methodTrace, browsingManager);
                    return browsingManager;
                }
            }
        }

        IPlugInManager PlugInManager => plugInManager ?? (plugInManager = Services.Get<IPlugInManager>());

        IEnvironmentManager EnvironmentManager => environmentManager ?? (environmentManager = Services.Get<IEnvironmentManager>(true));

        /// <summary>
        /// Fetched with Get(true); the null checks in the two idle-service helpers let a run
        /// proceed when this is null.
        /// </summary>
        private IApplicationIdleService ApplicationIdleService => applicationIdleService ?? (applicationIdleService = Services.Get<IApplicationIdleService>(true));
        #endregion

        #region Methods

        /// <summary>
        /// Any exception is logged and rethrown, and the finally block runs
        /// EnableApplicationIdleService on every exit, including the early returns.
        /// </summary>
        protected override void OnRunStarted()
        {
            try
            {
                using (Tracer.TraceMethod())
                {
                    // Runs first, so a plug-in that fails to load stops the run with message
                    // DKO10047 before the idle service is touched or any data is read.
                    if (!LoadDataTransferPlugIn())
                    {
                        MessageManager.Show("DKO10047");
                        return;
                    }

                    using (var activity = new TraceScope(WorkflowModule.CreateNewIndexData, "Select BusinessPartner from Browsing"))
                    {
                        // Paused for the lookup and transfer steps; its previous value is cached
                        // so the finally block can write it back.
                        DisableApplicationIdleService();

                        var viewType = BusinessPartnerTypesParser.Parse(CompanyMaskPresentation.SelectedBusinessPartnerType);

                        var browsingInfo = SddBrowsingManager.GetBusinessPartnerBrowsingInfo(CompanyMaskPresentation.SelectedCompany, viewType);
                        // Ends the run silently, with no message, when there is no browsing info,
                        // its CustomParameters are empty, the company key is missing, or the value
                        // does not parse as a GUID (for example "abc" fails TryParse). The
                        // short-circuit order means the indexer only runs once the key is known to
                        // exist.
                        if (browsingInfo == null || browsingInfo.CustomParameters.Any() == false || !browsingInfo.CustomParameters.ContainsKey("Torderel.Sdd.Ui.ClientInterfaces.Browsing.UseCases.GeschaeftspartnerBrowsing.Firma") || !Guid.TryParse(browsingInfo.CustomParameters["Torderel.Sdd.Ui.ClientInterfaces.Browsing.UseCases.GeschaeftspartnerBrowsing.Firma"].ToString(), out Guid companyGuid))
                        {
                            return;
                        }

                        IEnumerable<IBusinessPartnerContext> companyPartners;
                        // Debitoren queries KundeKompakt, Kreditoren queries LieferantKompakt, and
                        // every other type falls back to GeschaeftspartnerKompakt, all restricted
                        // to the parsed company GUID.
                        switch (viewType)
                        {
                            case BusinessPartnerTypes.Debitoren:
                                companyPartners = IrwBusinessPartnerManager.GetBusinessPartnerSelection<KundeKompakt>()
                                    .FromCompany(companyGuid)
                                    .Execute();
                                break;
                            case BusinessPartnerTypes.Kreditoren:
                                companyPartners = IrwBusinessPartnerManager.GetBusinessPartnerSelection<LieferantKompakt>()
                                    .FromCompany(companyGuid)
                                    .Execute();
                                break;
                            default:
                                companyPartners = IrwBusinessPartnerManager.GetBusinessPartnerSelection<GeschaeftspartnerKompakt>()
                                    .FromCompany(companyGuid)
                                    .Execute();
                                break;
                        }

                        // Only the first partner of the returned sequence is transferred; an empty
                        // result writes an information trace and leaves the mask unchanged.
                        var selectedPartner = companyPartners.FirstOrDefault();

                        if (selectedPartner != null)
                        {
                            AddBrowsedCompanyPartnerToDms(selectedPartner.AccountNumber, companyGuid);
                        }
                        else
                        {
                            Tracer.Information("Es konnte kein Geschäftspartner von TORDEREL Rechnungswesen an den Dokumentenkorb übergeben werden.");
                        }

                        activity.Done();
                    }
                }
            }
            catch (Exception ex)
            {
                Tracer.Error(ex);
                throw;
            }
            finally
            {
                EnableApplicationIdleService();
            }
        }

        /// <summary>
        /// Writes back the cached Enabled value; does nothing when the service is unavailable
        /// or was not disabled by this work item.
        /// </summary>
        private void EnableApplicationIdleService()
        {
            if (ApplicationIdleService == null || !applicationIdleServiceDisabled)
                return;

            applicationIdleServiceDisabled = false;
            ApplicationIdleService.Enabled = cachedApplicationIdleServiceStatus;
        }

        /// <summary>
        /// Order matters: the current value is cached before it is set to false, otherwise the
        /// restore would write false back.
        /// </summary>
        private void DisableApplicationIdleService()
        {
            if (ApplicationIdleService == null)
                return;

            cachedApplicationIdleServiceStatus = ApplicationIdleService.Enabled;
            applicationIdleServiceDisabled = true;
            ApplicationIdleService.Enabled = false;
        }

        /// <summary>
        /// kontoNr is the account number from the selection. It is turned into the partner's
        /// KontonummerFachlich string, which is the key used for the document-store lookups.
        /// </summary>
        private void AddBrowsedCompanyPartnerToDms(int kontoNr, Guid companyGuid)
        {
            var businessPartnerContext = BusinessPartnerService.CreateBusinessPartnerContext(companyGuid, kontoNr);
            var businessPartner = BusinessPartnerService.GetBusinessPartner(businessPartnerContext);
            // If GetBusinessPartner returns null, the ?. yields a null key instead of throwing,
            // and that null is passed on to both store lookups.
            var irwBusinessPartner = businessPartner?.KontonummerFachlich.ToString();

            // The first lookup is by AbwNr within the mask's selected company; a hit skips the
            // data transfer entirely.
            var dmsBusinessPartner = BusinessPartnerManager.GetBusinessPartnerByAbwNr(CompanyMaskPresentation.SelectedCompany, irwBusinessPartner);

            if (dmsBusinessPartner == null)
            {
                if (!DoBusinessPartnerDataTransfer(kontoNr, companyGuid))
                {
                    return;
                }

                // After the transfer, the partner is read with GetBusinessPartner, not
                // GetBusinessPartnerByAbwNr. It is set on the mask as an object before its ID is
                // also assigned below.
                dmsBusinessPartner = BusinessPartnerManager.GetBusinessPartner(CompanyMaskPresentation.SelectedCompany, irwBusinessPartner);
                if (dmsBusinessPartner != null)
                {
                    CompanyMaskPresentation.SetSelectedBusinessPartner(dmsBusinessPartner);
                }
                else
                {
                    Tracer.Error("Per Stammdatenübernahme erstellter Geschäftspartner konnte in der DB nicht gefunden werden.");
                    MessageManager.Show("DKO10048");
                }
            }

            // Covers both paths: a partner found by the first lookup, or one read back after a
            // transfer.
            if (dmsBusinessPartner != null)
            {
                CompanyMaskPresentation.SelectedBusinessPartner = dmsBusinessPartner.ID;
            }
        }

        /// <summary>
        /// Only PlugInException is turned into false; any other exception propagates to
        /// OnRunStarted, which logs and rethrows it.
        /// </summary>
        private bool LoadDataTransferPlugIn()
        {
            try
            {
                PlugInManager.LoadPlugIn("DMSStammdatenUMarkt.PlugIn");
                PlugInManager.ActivatePlugIns();
                return true;
            }
            catch (PlugInException ex)
            {
                Tracer.ErrorException(ex);
                return false;
            }
        }

        /// <summary>
        /// Returns true only when the transfer reports ResultCode.Success; any other code is
        /// traced, DKO10048 is shown, and false tells the caller to stop.
        /// </summary>
        private bool DoBusinessPartnerDataTransfer(int kontoNr, Guid companyGuid)
        {
            var dataTransferWorkItem = WorkItemManager.GetWorkItem<IDataTransferWorkItem>(this);
            // Sets GeschaeftspartnerEnabled for one account number. MandantNr goes through
            // Convert.ToInt32, so SelectedCompany must convert to an int (a string "12" gives 12)
            // or this throws.
            var dto = new DataTransferOptions
            {
                GeschaeftspartnerEnabled = true,
                GeschaeftspartnerKontoNr = kontoNr,
                MandantNr = Convert.ToInt32(CompanyMaskPresentation.SelectedCompany),
                MandantGuid = companyGuid
            };

            var result = dataTransferWorkItem.RunDataTransfer(dto);
            if (result.ResultCode != ResultCode.Success)
            {
                Tracer.Error(result.ResultCode);
                MessageManager.Show("DKO10048");
                return false;
            }
            return true;
        }

        #endregion
    }

}
