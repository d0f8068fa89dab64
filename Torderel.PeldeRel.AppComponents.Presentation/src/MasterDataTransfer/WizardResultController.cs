/*
 * Feeds the result page of the master data transfer wizard with everything it binds to: visibility
 * flags, success and total counts, messages, status icons and the log text and link. Most values
 * come from one DataTransferResult object held in the work item state; the per-category text
 * labels come from separate state entries. Localized strings and icons come from a resource
 * manager, which is resolved once from the work item services and then reused. Every getter copes
 * with a missing result or a missing category result by returning false, an empty string or null,
 * so the view can bind before the transfer has finished. Result codes are mapped to a green,
 * yellow or red image through one shared helper, and the scaled images are cached after their
 * first use.
 */
using System.Drawing;
using Torderel.PeldeRel.AppComponents.Constants;
using Torderel.PeldeRel.AppComponents.PrivateInterface.Business.MasterDataTransfer;
using Torderel.PeldeRel.AppComponents.PrivateInterface.Common.MasterDataTransfer;
using Torderel.PeldeRel.AppComponents.PrivateInterface.Exceptions;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.ResourceDataModel;
using Torderel.Framework.WorkItemModel;
using Torderel.Framework.Windows.Forms;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.AppComponents.Presentation.MasterDataTransfer;
namespace Torderel.PeldeRel.AppComponents.Presentation.MasterDataTransfer
{
    /// <summary>
    /// Controller of Wizard results page 
    /// </summary>
    public class WizardResultController : Controller
    {
        #region private members

        /// <summary>
        /// Filled on first access through ResourceDataManager and reused afterwards, so the work
        /// item must already be set before any localized value is read.
        /// </summary>
        private IResourceDataManager resourceDataManager;

        /// <summary>
        /// Scaled status images are created on first request and then kept, so repeated bindings
        /// reuse the same Image instances instead of building new ones.
        /// </summary>
        private Image successIndicator;

        private Image warningIndicator;

        private Image errorIndicator;

        /// <summary>
        /// Cached localized info text; it stays null or empty until InfoText is first read.
        /// </summary>
        private string infoText;

        /// <summary>
        /// Gets the data transfer result.
        /// </summary>                
        private DataTransferResult DataTransferResult
        {
            // The state is read again on every access, not cached, so a result stored in state
            // after the page was built is still picked up; the public getters below call this
            // several times per evaluation.
            get
            {
                try
                {
                    // The as-cast returns null when the key holds nothing or holds another type,
                    // which is why every consumer checks for null before using the result.
                    return this.State["Torderel.PeldeRel.AppComponents.MasterDataTransfer.StateKeys.MasterDataTransferWizardWorkItem.DataTransferResult"] as DataTransferResult;
                }
                catch (FrameworkException frameworkException)
                {
                    // A framework failure while reading state is rethrown as the presentation
                    // exception, keeping the original as the inner exception.
                    throw new DmsAppComponentsPresentationException("DataTransferResult could not be loaded from state!", frameworkException);
                }
            }
        }

        /// <summary>
        /// Holds the localized word shown between the success count and the total count; all five
        /// "Of" properties share it.
        /// </summary>
        private string separator;

        /// <summary>
        /// Gets the results separator.
        /// </summary>
        /// <remarks>Localized string located in resources.</remarks>                
        private string ResultsSeparator
        {
            get
            {
                try
                {
                    // An empty string counts as not loaded, so a resource that resolves to an
                    // empty string is fetched again on every access.
                    if (string.IsNullOrEmpty(this.separator))
                    {
                        this.separator = ResourceDataManager.Get<string>("Torderel_PeldeRel_AppComponents_MasterDataTransfer_ResultsOf", "Torderel.PeldeRel.AppComponents.Resources");
                    }

                    return this.separator;
                }
                catch (FrameworkException frameworkException)
                {
                    // Only FrameworkException is wrapped here; other exception types from the
                    // resource lookup pass through unchanged.
                    throw new DmsAppComponentsPresentationException("Results separator could not be loaded from resources!", frameworkException);
                }
            }
        }

        /// <summary>
        /// Gets the success indicator.
        /// </summary>                
        private Image SuccessIndicator
        {
            get
            {
                try
                {
                    // The icon lookup runs on every access, even once the image has been cached;
                    // only the scaled image from the first successful call is kept and returned
                    // afterwards.
                    Icon icon = ResourceDataManager.Get<Icon>(PrivateInterface.Common.MasterDataTransfer.ResourceKeys.IconOk, "Torderel.PeldeRel.AppComponents.Resources");
                    // The null-coalescing assignment converts the icon once through DpiDrawUtil
                    // and stores it, so later calls return the same cached Image.
                    return successIndicator ?? (successIndicator = DpiDrawUtil.GetScaledImageFromIcon(icon));
                }
                catch (FrameworkException frameworkException)
                {
                    throw new DmsAppComponentsPresentationException("SuccessIndicator could not be loaded from resources!", frameworkException);
                }
            }
        }

        /// <summary>
        /// Gets the warning indicator.
        /// </summary>                
        private Image WarningIndicator
        {
            get
            {
                try
                {
                    // Same pattern as the success indicator: the warning icon is looked up each
                    // time, but only the first scaled image is kept.
                    Icon icon = ResourceDataManager.Get<Icon>(PrivateInterface.Common.MasterDataTransfer.ResourceKeys.IconWarning, "Torderel.PeldeRel.AppComponents.Resources");
                    return warningIndicator ?? (warningIndicator = DpiDrawUtil.GetScaledImageFromIcon(icon));
                }
                catch (FrameworkException frameworkException)
                {
                    throw new DmsAppComponentsPresentationException("WarningIndicator could not be loaded from resources!", frameworkException);
                }
            }
        }

        /// <summary>
        /// Gets the error indicator.
        /// </summary>                
        private Image ErrorIndicator
        {
            get
            {
                try
                {
                    // Same pattern again for the error icon, which GetResultIndicator uses for
                    // both Error and SystemError.
                    Icon icon = ResourceDataManager.Get<Icon>(PrivateInterface.Common.MasterDataTransfer.ResourceKeys.IconError, "Torderel.PeldeRel.AppComponents.Resources");
                    return errorIndicator ?? (errorIndicator = DpiDrawUtil.GetScaledImageFromIcon(icon));
                }
                catch (FrameworkException frameworkException)
                {
                    throw new DmsAppComponentsPresentationException("ErrorIndicator could not be loaded from resources!", frameworkException);
                }
            }
        }

        #endregion

        #region public members

        /// <summary>
        /// Gets the resource data manager.
        /// </summary>                
        public IResourceDataManager ResourceDataManager
        {
            // The service is resolved once from the work item and cached in the backing field; if
            // WorkItem is not yet available, this access fails.
            get { return this.resourceDataManager ?? (this.resourceDataManager = this.WorkItem.Services.Get<IResourceDataManager>(true)); }
        }

        /// <summary>
        /// Gets the info text.
        /// </summary>
        /// <remarks>Localized string located in resources.</remarks>                
        public string InfoText
        {
            get
            {
                // Unlike ResultsSeparator, this lookup is not wrapped in a try/catch, so a
                // FrameworkException from the resource manager reaches the caller unchanged.
                if (string.IsNullOrEmpty(this.infoText))
                {
                    this.infoText = ResourceDataManager.Get<string>("Torderel_PeldeRel_AppComponents_MasterDataTransfer_ResultsInfoText", "Torderel.PeldeRel.AppComponents.Resources");
                }

                return this.infoText;
            }
        }

        /// <summary>
        /// Gets a value indicating whether guid id assignment message is to be shown.
        /// </summary>                
        public bool GuidIdAssignmentMessageVisible
        {
            // The GUID id assignment line is shown only when something went wrong; a Successful or
            // None result, or no result at all, hides it.
            get
            {
                if (DataTransferResult == null ||
                    DataTransferResult.GuidIdAssignmentResult == null)
                {
                    return false;
                }

                // Example: PartialSuccess, Error or SystemError give true; Successful and None
                // give false.
                ResultCode resultCode = DataTransferResult.GuidIdAssignmentResult.ResultCode;
                return resultCode == ResultCode.Error ||
                       resultCode == ResultCode.PartialSuccess ||
                       resultCode == ResultCode.SystemError;
            }
        }

        /// <summary>
        /// Gets a value indicating whether companies and structures result is to be shown.
        /// </summary>                
        public bool CompaniesAndStructuresResultVisible
        {
            get
            {
                if (DataTransferResult == null ||
                    DataTransferResult.CompanyAndStructuresResult == null)
                {
                    return false;
                }

                // A category row is shown for any code except None, so a category that succeeded
                // is listed as well; None marks a category that takes no part in this run.
                return DataTransferResult.CompanyAndStructuresResult.ResultCode != ResultCode.None;
            }
        }

        /// <summary>
        /// Gets a value indicating whether clients result is to be shown.
        /// </summary>                
        public bool ClientsResultVisible
        {
            get
            {
                if (DataTransferResult == null ||
                    DataTransferResult.ClientResult == null)
                {
                    return false;
                }

                // Same rule for clients: any result code other than None shows the row.
                return DataTransferResult.ClientResult.ResultCode != ResultCode.None;
            }
        }

        /// <summary>
        /// Gets a value indicating whether profiles and rights result is to be shown.
        /// </summary>                
        public bool PfbResultVisible
        {
            get
            {
                if (DataTransferResult == null ||
                    DataTransferResult.PfbResult == null)
                {
                    return false;
                }

                // Same rule for the profile and rights (Pfb) category.
                return DataTransferResult.PfbResult.ResultCode != ResultCode.None;                
            }
        }

        /// <summary>
        /// Gets a value indicating whether orders result is to be shown.
        /// </summary>                
        public bool OrdersResultVisible
        {
            get
            {
                if (DataTransferResult == null ||
                    DataTransferResult.OrderResult == null)
                {
                    return false;
                }

                // Same rule for orders.
                return DataTransferResult.OrderResult.ResultCode != ResultCode.None;
            }
        }

        /// <summary>
        /// Gets a value indicating whether case files result is to be shown.
        /// </summary>                
        public bool CaseFilesResultVisible
        {
            get
            {
                if (DataTransferResult == null ||
                    DataTransferResult.CaseFileResult == null)
                {
                    return false;
                }

                // Same rule for case files.
                return DataTransferResult.CaseFileResult.ResultCode != ResultCode.None;
            }
        }

        /// <summary>
        /// Gets a value indicating whether log message is to be shown.
        /// </summary>                
        public bool LogMessageVisible
        {
            get
            {
                // Without a stored result there is nothing to report, so the log line stays
                // hidden.
                if (DataTransferResult == null)
                {
                    return false;
                }

                // Only the overall code counts here: PartialSuccess and Error show the log line,
                // while Successful, None and SystemError hide it. Whether a report path exists is
                // not checked; LogMessage then returns empty text.
                ResultCode resultCode = DataTransferResult.ResultCode;
                return resultCode == ResultCode.PartialSuccess || resultCode == ResultCode.Error;
            }
        }

        /// <summary>
        /// Gets the guid id assignment message.
        /// </summary>
        public string GuidIdAssignmentMessage
        {
            get
            {
                // The Text value is returned as it is, so it may be null when the assignment
                // result carries no text; the category message getters below turn null into an
                // empty string instead.
                if (DataTransferResult != null &&
                    DataTransferResult.GuidIdAssignmentResult != null)
                {
                    return DataTransferResult.GuidIdAssignmentResult.Text;
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Gets the companies and structures.
        /// </summary>
        public string CompaniesAndStructures
        {
            get
            {
                // The category label comes from its own state key rather than from
                // DataTransferResult; a missing or non-string entry gives an empty string. No
                // FrameworkException is wrapped here.
                return this.State["Torderel.PeldeRel.AppComponents.MasterDataTransfer.StateKeys.MasterDataTransferWizardWorkItem.ResultsCompaniesAndStructures"] as string ?? string.Empty;
            }
        }

        /// <summary>
        /// Gets the clients.
        /// </summary>
        public string Clients
        {
            get
            {
                // Label for the clients row, read from state with the same null-to-empty fallback.
                return this.State["Torderel.PeldeRel.AppComponents.MasterDataTransfer.StateKeys.MasterDataTransferWizardWorkItem.ResultsClients"] as string ?? string.Empty;
            }
        }

        /// <summary>
        /// Gets the profiles and rights.
        /// </summary>
        public string Pfb
        {
            get
            {
                // Label for the Pfb row, read from state with the same fallback.
                return this.State["Torderel.PeldeRel.AppComponents.MasterDataTransfer.StateKeys.MasterDataTransferWizardWorkItem.ResultsPfb"] as string ?? string.Empty;
            }
        }

        /// <summary>
        /// Gets the orders.
        /// </summary>
        public string Orders
        {
            get
            {
                // Label for the orders row, read from state with the same fallback.
                return this.State["Torderel.PeldeRel.AppComponents.MasterDataTransfer.StateKeys.MasterDataTransferWizardWorkItem.ResultsOrders"] as string ?? string.Empty;
            }
        }

        /// <summary>
        /// Gets the case files.
        /// </summary>
        public string CaseFiles
        {
            get
            {
                // Label for the case files row, read from state with the same fallback.
                return this.State["Torderel.PeldeRel.AppComponents.MasterDataTransfer.StateKeys.MasterDataTransferWizardWorkItem.ResultsCaseFiles"] as string ?? string.Empty;
            }
        }

        // - start companies and structures result

        /// <summary>
        /// Gets the companies and structures result amount.
        /// </summary>
        public string CompaniesAndStructuresResultAmount
        {
            get
            {
                if (DataTransferResult != null &&
                    DataTransferResult.CompanyAndStructuresResult != null)
                {
                    // The null check lets a category with no counted records show a blank label
                    // instead of a number. Example: CountSuccessful 3 and CountTotal 5 show "3",
                    // then the separator, then "5".
                    if (DataTransferResult.CompanyAndStructuresResult.CountSuccessful != null)
                    {
                        return DataTransferResult.CompanyAndStructuresResult.CountSuccessful.ToString();
                    }
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Gets the companies and structures result of.
        /// </summary>
        /// <remarks>Localized string located in resources.</remarks>                
        public string CompaniesAndStructuresResultOf
        {
            get
            {
                // All five "Of" properties return the same cached separator, so changing the
                // resource changes every row at once.
                return this.ResultsSeparator;
            }
        }

        /// <summary>
        /// Gets the companies and structures result total.
        /// </summary>
        public string CompaniesAndStructuresResultTotal
        {
            get
            {
                if (DataTransferResult != null &&
                    DataTransferResult.CompanyAndStructuresResult != null)
                {
                    // Same nullable handling as the amount: a missing total gives an empty label
                    // rather than a number.
                    if (DataTransferResult.CompanyAndStructuresResult.CountTotal != null)
                    {
                        return DataTransferResult.CompanyAndStructuresResult.CountTotal.ToString();
                    }
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Gets the companies and structures result message.
        /// </summary>
        public string CompaniesAndStructuresResultMessage
        {
            get
            {
                // Null and empty text both give string.Empty, so the view always gets a non-null
                // message.
                if (DataTransferResult != null &&
                    DataTransferResult.CompanyAndStructuresResult != null &&
                    !string.IsNullOrEmpty(DataTransferResult.CompanyAndStructuresResult.Text))
                {
                    return DataTransferResult.CompanyAndStructuresResult.Text;
                }

                return string.Empty;
            }
        }

        // - end companies and structures result

        // - start clients result

        /// <summary>
        /// Gets the clients result amount.
        /// </summary>
        public string ClientsResultAmount
        {
            get
            {
                if (DataTransferResult != null &&
                    DataTransferResult.ClientResult != null)
                {
                    // Success count for clients, blank when no count is present.
                    if (DataTransferResult.ClientResult.CountSuccessful != null)
                    {
                        return DataTransferResult.ClientResult.CountSuccessful.ToString();
                    }
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Gets the clients result of.
        /// </summary>
        /// <remarks>Localized string located in resources.</remarks>                
        public string ClientsResultOf
        {
            get
            {
                // Shared separator; see ResultsSeparator for its caching.
                return this.ResultsSeparator;
            }
        }

        /// <summary>
        /// Gets the clients result total.
        /// </summary>
        public string ClientsResultTotal
        {
            get
            {
                if (DataTransferResult != null &&
                    DataTransferResult.ClientResult != null)
                {
                    // Total for clients, blank when no count is present.
                    if (DataTransferResult.ClientResult.CountTotal != null)
                    {
                        return DataTransferResult.ClientResult.CountTotal.ToString();
                    }
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Gets the clients result message.
        /// </summary>
        public string ClientsResultMessage
        {
            get
            {
                // Clients message, with null or empty text mapped to string.Empty.
                if (DataTransferResult != null &&
                    DataTransferResult.ClientResult != null &&
                    !string.IsNullOrEmpty(DataTransferResult.ClientResult.Text))
                {
                    return DataTransferResult.ClientResult.Text;
                }

                return string.Empty;
            }
        }

        // - end clients result
        
        // - start profiles and rights result

        /// <summary>
        /// Gets the profiles and rights result amount.
        /// </summary>
        public string PfbResultAmount
        {
            get
            {
                if (DataTransferResult != null &&
                    DataTransferResult.PfbResult != null)
                {
                    // Success count for profiles and rights, blank when no count is present.
                    if (DataTransferResult.PfbResult.CountSuccessful != null)
                    {
                        return DataTransferResult.PfbResult.CountSuccessful.ToString();
                    }
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Gets the profiles and rights result of.
        /// </summary>
        /// <remarks>Localized string located in resources.</remarks>                
        public string PfbResultOf
        {
            get
            {
                return this.ResultsSeparator;
            }
        }

        /// <summary>
        /// Gets the profiles and rights result total.
        /// </summary>
        public string PfbResultTotal
        {
            get
            {
                if (DataTransferResult != null &&
                    DataTransferResult.PfbResult != null)
                {
                    if (DataTransferResult.PfbResult.CountTotal != null)
                    {
                        // Total for profiles and rights, following the same null rule.
                        return DataTransferResult.PfbResult.CountTotal.ToString();
                    }
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Gets the profiles and rights result message.
        /// </summary>
        public string PfbResultMessage
        {
            get
            {
                // Profiles and rights message, with null or empty text mapped to string.Empty.
                if (DataTransferResult != null &&
                    DataTransferResult.PfbResult != null &&
                    !string.IsNullOrEmpty(DataTransferResult.PfbResult.Text))
                {
                    return DataTransferResult.PfbResult.Text;
                }

                return string.Empty;
            }
        }

        // - end profiles and rights result

        // - start orders result

        /// <summary>
        /// Gets the orders result amount.
        /// </summary>
        public string OrdersResultAmount
        {
            get
            {
                if (DataTransferResult != null &&
                    DataTransferResult.OrderResult != null)
                {
                    // Success count for orders, blank when no count is present.
                    if (DataTransferResult.OrderResult.CountSuccessful != null)
                    {
                        return DataTransferResult.OrderResult.CountSuccessful.ToString();
                    }
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Gets the orders result of.
        /// </summary>
        /// <remarks>Localized string located in resources.</remarks>                
        public string OrdersResultOf
        {
            get
            {
                return this.ResultsSeparator;
            }
        }

        /// <summary>
        /// Gets the orders result total.
        /// </summary>
        public string OrdersResultTotal
        {
            get
            {
                if (DataTransferResult != null &&
                    DataTransferResult.OrderResult != null)
                {
                    // Total for orders, blank when no count is present.
                    if (DataTransferResult.OrderResult.CountTotal != null)
                    {
                        return DataTransferResult.OrderResult.CountTotal.ToString();
                    }
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Gets the orders result message.
        /// </summary>
        public string OrdersResultMessage
        {
            get
            {
                // Orders message, with null or empty text mapped to string.Empty.
                if (DataTransferResult != null &&
                    DataTransferResult.OrderResult != null &&
                    !string.IsNullOrEmpty(DataTransferResult.OrderResult.Text))
                {
                    return DataTransferResult.OrderResult.Text;
                }

                return string.Empty;
            }
        }

        // - end orders result

        // - start case files result

        /// <summary>
        /// Gets the case files result amount.
        /// </summary>
        public string CaseFilesResultAmount
        {
            get
            {
                if (DataTransferResult != null &&
                    DataTransferResult.CaseFileResult != null)
                {
                    // Success count for case files, blank when no count is present.
                    if (DataTransferResult.CaseFileResult.CountSuccessful != null)
                    {
                        return DataTransferResult.CaseFileResult.CountSuccessful.ToString();
                    }
                }

                return string.Empty;
            }
        }
        
        /// <summary>
        /// Gets the case files result of.
        /// </summary>
        /// <remarks>Localized string located in resources.</remarks>                
        public string CaseFilesResultOf
        {
            get
            {
                return this.ResultsSeparator;
            }
        }

        /// <summary>
        /// Gets the case files result total.
        /// </summary>
        public string CaseFilesResultTotal
        {
            get
            {
                if (DataTransferResult != null &&
                    DataTransferResult.CaseFileResult != null)
                {
                    // Total for case files, blank when no count is present.
                    if (DataTransferResult.CaseFileResult.CountTotal != null)
                    {
                        return DataTransferResult.CaseFileResult.CountTotal.ToString();
                    }
                }

                return string.Empty;
            }
        }
        
        /// <summary>
        /// Gets the case files result message.
        /// </summary>
        public string CaseFilesResultMessage
        {
            get
            {
                // Case files message, with null or empty text mapped to string.Empty.
                if (DataTransferResult != null &&
                    DataTransferResult.CaseFileResult != null &&
                    !string.IsNullOrEmpty(DataTransferResult.CaseFileResult.Text))
                {
                    return DataTransferResult.CaseFileResult.Text;
                }

                return string.Empty;
            }
        }
        
        // - end case files result

        /// <summary>
        /// Gets the log message.
        /// </summary>
        /// <remarks>Localized string located in resources.</remarks>                
        public string LogMessage
        {
            get
            {
                // Without a report path there is no log to point to, so the message is empty even
                // when LogMessageVisible is true.
                if (DataTransferResult == null ||
                    string.IsNullOrEmpty(DataTransferResult.ReportPath))
                {
                    return string.Empty;
                }

                // The localized pattern is fetched on every access (it is not cached) and filled
                // with the report path as its first format argument. A pattern without a
                // placeholder leaves the path out, and a pattern with unbalanced braces makes
                // string.Format throw a FormatException.
                return string.Format(ResourceDataManager.Get<string>("Torderel_PeldeRel_AppComponents_MasterDataTransfer_ResultsLogMessage", "Torderel.PeldeRel.AppComponents.Resources"), DataTransferResult.ReportPath);
            }
        }

        /// <summary>
        /// Gets the log link path.
        /// </summary>                
        public string LogLinkPath
        {
            get
            {
                // Uses the same guard as LogMessage, so the link target and the message text are
                // empty or filled together.
                if (DataTransferResult == null ||
                    string.IsNullOrEmpty(DataTransferResult.ReportPath))
                {
                    return string.Empty;
                }

                // The raw path is returned unchanged for use as the link target; it is not checked
                // here.
                return DataTransferResult.ReportPath;
            }
        }

        /// <summary>
        /// Gets the guid id assignment message indicator.
        /// </summary>                
        public Image GuidIdAssignmentMessageIndicator
        {
            get
            {
                // Null is returned when there is no assignment result; GetResultIndicator can also
                // return null for codes it does not map.
                if (DataTransferResult != null &&
                    DataTransferResult.GuidIdAssignmentResult != null)
                {
                    return GetResultIndicator(DataTransferResult.GuidIdAssignmentResult.ResultCode);
                }

                return null;                
            }
        }

        /// <summary>
        /// Gets the companies and structures result indicator.
        /// </summary>                
        public Image CompaniesAndStructuresResultIndicator
        {
            get
            {
                if (DataTransferResult != null &&
                    DataTransferResult.CompanyAndStructuresResult != null)
                {
                    // Icon for the companies and structures row, taken from that category's own
                    // result code.
                    return GetResultIndicator(DataTransferResult.CompanyAndStructuresResult.ResultCode);
                }

                return null;
            }
        }

        /// <summary>
        /// Gets the clients result indicator.
        /// </summary>                
        public Image ClientsResultIndicator
        {
            get
            {
                if (DataTransferResult != null &&
                    DataTransferResult.ClientResult != null)
                {
                    // Icon for the clients row, from the clients result code.
                    return GetResultIndicator(DataTransferResult.ClientResult.ResultCode);
                }

                return null;
            }
        }

        /// <summary>
        /// Gets the profiles and rights result indicator.
        /// </summary>                
        public Image PfbResultIndicator
        {
            get
            {
                if (DataTransferResult != null &&
                    DataTransferResult.PfbResult != null)
                {
                    // Icon for the profiles and rights row, from the Pfb result code.
                    return GetResultIndicator(DataTransferResult.PfbResult.ResultCode);
                }

                return null;                
            }
        }

        /// <summary>
        /// Gets the orders result indicator.
        /// </summary>                
        public Image OrdersResultIndicator
        {
            get
            {
                if (DataTransferResult != null &&
                    DataTransferResult.OrderResult != null)
                {
                    // Icon for the orders row, from the orders result code.
                    return GetResultIndicator(DataTransferResult.OrderResult.ResultCode);
                }

                return null;
            }
        }

        /// <summary>
        /// Gets the case files result indicator.
        /// </summary>                
        public Image CaseFilesResultIndicator
        {
            get
            {
                if (DataTransferResult != null &&
                    DataTransferResult.CaseFileResult != null)
                {
                    // Icon for the case files row, from the case files result code.
                    return GetResultIndicator(DataTransferResult.CaseFileResult.ResultCode);
                }

                return null;
            }
        }

        /// <summary>
        /// Gets the log message indicator.
        /// </summary>                
        public Image LogMessageIndicator
        {
            get
            {
                if (DataTransferResult != null)
                {
                    // Uses the overall result code. Because the log line is visible only for
                    // PartialSuccess or Error, a visible log line shows either the warning or the
                    // error image.
                    return GetResultIndicator(DataTransferResult.ResultCode);
                }

                return null;                
            }
        }

        /// <summary>
        /// Gets the result indicator.
        /// </summary>
        /// <param name="resultCode">Result code.</param>        
        /// <returns>Image.</returns>
        private Image GetResultIndicator(ResultCode resultCode)
        {
            // The recorder scope wraps the lookup, and the using block disposes it on each return
            // path, including the early returns inside the switch.
            using (DmsRecorder.RecordScope(Reasons.SpecialVerbose, OpCodes.WizardResultControllerModule.GetResultIndicator, null, Namespace.TraceCategory, this))
            {
                // Mapping: Successful gives the success image, PartialSuccess the warning image,
                // and Error or SystemError the error image.
                switch (resultCode)
                {
                    case ResultCode.Successful:
                        return this.SuccessIndicator;

                    case ResultCode.PartialSuccess:
                        return this.WarningIndicator;

                    case ResultCode.Error:
                    case ResultCode.SystemError:
                        return this.ErrorIndicator;
                }

                // None and any other unmapped code reach this point, so the view shows no image
                // for them.
                return null;
            }
        }

        #endregion
    }
}
