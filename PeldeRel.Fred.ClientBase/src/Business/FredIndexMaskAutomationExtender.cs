/*
 * Extends the document tray's index mask for incoming invoices, which it recognises by matching
 * the area, folder and register properties against company tokens. Before a document is archived,
 * the document is handed to the invoice manager for learning. GetArchiveData builds extra archive
 * fields from the index fields, the OCR full text and a recognition info value from the analyser
 * data. RestoreAnalyzerData copies recognised values into the index fields, asking before existing
 * entries are overwritten. GetHighligtingGeometriesByKey returns page regions for recognised
 * values that still match the index. Each service is fetched from the work item on first use and
 * then cached in a field.
 */
extern alias OcrInterface;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Torderel.PeldeRel.DocTrayPlugIn.Business;

using PeldeRel.Dokumentekorb.Public;
using PeldeRel.Dokumentekorb.Public.Business;
using PeldeRel.Dokumentekorb.Public.MessageContracts;
using PeldeRel.Fred.ClientBase.Interface;
using PeldeRel.Recognition.ServiceContracts.BusinessObjects;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.Extenders;
using Torderel.Framework.Interface.Diagnostics;
using Torderel.Framework.Messages;
using OcrInterface::PeldeRel.Ocr.Interface;

using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.Utility;
using Torderel.Framework.WorkItemModel;

using System.Globalization;
using Torderel.PeldeRel.DocTrayPlugIn.Common;
using Torderel.PeldeRel.DocTrayPlugIn.Public.Interface.Business;
using Torderel.PeldeRel.DocTrayPlugIn.Public.Interface.Business.Automation;

namespace PeldeRel.Fred.ClientBase.Business
{
    /// <summary>
    /// Registered as an index mask extender for the automation interface. CanExtend accepts every
    /// extendee, so filtering for invoices happens inside each call through IsIncomingInvoice.
    /// </summary>
    [IndexMaskExtender(typeof(IIndexMaskAutomationExtender))]
    public class FredIndexMaskAutomationExtender : IIndexMaskAutomationExtender
    {
        /// <summary>
        /// Service container from which every manager below is resolved. It is set once in the
        /// constructor.
        /// </summary>
        private readonly WorkItem workItem;
        private IInvoiceManager invoiceManager;
        private IPublicTrayManager publicTrayManager;
        private IMessageManager messageManager;
        private ITokenReplacer tokenReplacer;
        private IFredAutomationSettingsManager fredAutomationSettingsManager;
        private IContextInformationManager contextInformationManager;
        private ICompanyConfigurationManager companyConfigurationManager;

        /// <summary>
        /// Each property resolves its service from the work item on first access and stores it in
        /// the backing field, so later calls reuse the same instance.
        /// </summary>
        private IInvoiceManager InvoiceManager
        {
            get { return invoiceManager ?? (invoiceManager = workItem.Services.Get<IInvoiceManager>()); }
        }

        private IPublicTrayManager PublicTrayManager
        {
            get { return publicTrayManager ?? (publicTrayManager = workItem.Services.Get<IPublicTrayManager>()); }
        }

        private IMessageManager MessageManager
        {
            get { return messageManager ?? (messageManager = workItem.Services.Get<IMessageManager>()); }
        }

        private ITokenReplacer TokenReplacer
        {
            get { return tokenReplacer ?? (tokenReplacer = workItem.Services.Get<ITokenReplacer>(true)); }
        }

        private IFredAutomationSettingsManager FredAutomationSettingsManager
        {
            get { return fredAutomationSettingsManager ?? (fredAutomationSettingsManager = workItem.Services.Get<IFredAutomationSettingsManager>()); }
        }

        private IContextInformationManager ContextInformationManager
        {
            get { return contextInformationManager ?? (contextInformationManager = workItem.Services.Get<IContextInformationManager>()); }
        }

        private ICompanyConfigurationManager CompanyConfigurationManager
        {
            get { return companyConfigurationManager ?? (companyConfigurationManager = workItem.Services.Get<ICompanyConfigurationManager>()); }
        }

        [InjectionConstructor]
        public FredIndexMaskAutomationExtender([ServiceDependency] WorkItem workItem)
        {
            this.workItem = workItem;
        }

        public bool CanExtend(object extendee, IExtenderContext extenderContext)
        {
            return true;
        }

        public bool IsActive
        {
            get { return true; }
            set { }
        }

        #region Archive

        /// <summary>
        /// Returns an empty dictionary when the document is not an ITrayDocument, is not in the
        /// invoice location, or has a negative full text id. The id is taken from the container
        /// when there is one and from the document otherwise, and a negative id is treated as no
        /// full text.
        /// </summary>
        public IDictionary<string, string> GetArchiveData(object trayDocument, Dictionary<string, string> propertyList)
        {
            using (Tracer.TraceMethod(Level.Method, Namespace.TraceCategory, this))
            {
                var document = trayDocument as ITrayDocument;
                if (!IsIncomingInvoice(propertyList) ||
                    document == null ||
                    (document.Container == null && document.FulltextId < 0) ||
                    (document.Container != null && document.Container.FulltextId < 0))
                {
                    return new Dictionary<string, string>();
                }

                // The container-or-document choice here matches the one for analyser data below,
                // so both values describe the same unit.
                string fullTextXml = PublicTrayManager.GetFulltext(document.Container == null
                                                                       ? document.FulltextId
                                                                       : document.Container.FulltextId);
                StringBuilder fullText = GetFulltext(propertyList, fullTextXml);
                // Stays empty when there is no analyser data or when no item carries the
                // recognition info key.
                string torderelInfoJson = "";
                var analyzerData = document.Container == null
                    ? document.AnalyzerData
                    : document.Container.AnalyzerData;
                if (!String.IsNullOrWhiteSpace(analyzerData))
                {
                    AnalyserData analyserData = Recognition.ServiceContracts.Business.AnalyserDataManager.DeserializeAnalyserData(analyzerData, false);
                    if (analyserData.Item != null)
                    {
                        // Only the first matching item is read, taking the value of its first
                        // alternative; the break stops the loop after it.
                        foreach (var analyserDataItem in analyserData.Item.Where(analyserDataItem => analyserDataItem.Key == "PeldeRel.Fred.TorderelInfo"))
                        {
                            if (analyserDataItem.Alternative?.Count > 0) { torderelInfoJson = analyserDataItem.Alternative[0].Value; }
                            break;
                        }
                    }
                }

                // Both workflow values are always written as "1" with the invariant culture, so
                // the text does not depend on the current culture.
                return new Dictionary<string, string>
                       {
                           {"VOLLTEXT", fullText.ToString()},
                           {"TORDEREL_INFO", torderelInfoJson},
                           {"DvWorkflowContext", 1.ToString(CultureInfo.InvariantCulture)},
                           {"DvSuppressedActions", 1.ToString(CultureInfo.InvariantCulture)}
                       };
            }
        }

        /// <summary>
        /// Runs in two passes. The first pass fills only missing or empty fields and reports
        /// whether any filled field conflicts with a recognised value. Only after a conflict is the
        /// overwrite setting or the dialog consulted, and if allowed, a second pass overwrites
        /// every applicable field. For example, index {Amount: "10"} with a recognised "12" makes
        /// the first pass return false; if overwriting is allowed, Amount becomes "12". The
        /// dictionary is changed in place.
        /// </summary>
        public void RestoreAnalyzerData(Dictionary<string, string> indexDataAsDictionary, string serializedAnalyzerData)
        {
            using (Tracer.TraceMethod(Level.Method, Namespace.TraceCategory, this))
            {
                // Null or empty analyser data leaves the index data unchanged and shows no dialog.
                if (String.IsNullOrEmpty(serializedAnalyzerData))
                {
                    return;
                }

                AnalyserData analyserData = Recognition.ServiceContracts.Business.AnalyserDataManager.DeserializeAnalyserData(serializedAnalyzerData, false);

                if (analyserData.Item == null || RestoreAnalyzerData(indexDataAsDictionary, analyserData, false))
                {
                    return;
                }

                if (CheckOverrideIndexData())
                {
                    RestoreAnalyzerData(indexDataAsDictionary, analyserData, true);
                }
            }
        }

        /// <summary>
        /// Returns an empty list when the accounting assistant is off or no analyser data is given.
        /// Otherwise it collects regions only for items whose first recognised value still equals
        /// the index entry, so fields the user has changed are not highlighted.
        /// </summary>
        public IList<AutomationGeometry> GetHighligtingGeometriesByKey(string serializedAnalyzerData, IDictionary<string, string> indexData, string key)
        {
            using (Tracer.TraceMethod(Level.Method, Namespace.TraceCategory, this))
            {
                var result = new List<AutomationGeometry>();
                if (!this.InvoiceManager.IsAccountingAssistantEnabled || string.IsNullOrEmpty(serializedAnalyzerData)) { return result; }

                AnalyserData analyserData = Recognition.ServiceContracts.Business.AnalyserDataManager.DeserializeAnalyserData(serializedAnalyzerData, false);
                if (analyserData.Item == null) { return result; }

                var analyserDataItems = new List<AnalyserDataItem>();
                // A blank key selects all items; any other key selects only the first item with
                // that key, or nothing if none has it.
                if (string.IsNullOrWhiteSpace(key))
                {
                    analyserDataItems = analyserData.Item;
                }
                else
                {
                    var analyserDataItem = analyserData.Item.FirstOrDefault(i => i.Key == key);
                    if (analyserDataItem != null)
                    {
                        analyserDataItems.Add(analyserDataItem);
                    }
                }

                foreach (var item in analyserDataItems)
                {
                    // Items without alternatives, or whose key has no index field, are skipped.
                    if (item == null || item.Alternative == null || item.Alternative.Count == 0 || !indexData.ContainsKey(item.Key)) { continue; }

                    // Invoice dates are compared by calendar day after parsing, so differently
                    // formatted strings for the same day still match. If parsing fails or the days
                    // differ, the exact ordinal string test below still applies.
                    if (item.Key == "AccountingView.InvoiceDate" && InvoiceDateAreEqual(indexData[item.Key], item.Alternative[0].Value))
                    {
                        AddGeometriesFromAnalyseDataItemToList(item, result);
                        continue;
                    }

                    if (indexData[item.Key] != item.Alternative[0].Value) { continue; }

                    AddGeometriesFromAnalyseDataItemToList(item, result);
                }

                return result;
            }
        }

        public void OnDocumentArchived(Guid documentGuid, object trayDocument, Dictionary<string, string> propertyList)
        {
        }

        /// <summary>
        /// Only tray documents that are incoming invoices are passed to PrepareForLearning before
        /// archiving.
        /// </summary>
        public void OnBeforeDocumentArchived(Guid documentGuid, object trayDocument, Dictionary<string, string> propertyList)
        {
            using (Tracer.TraceMethod(Level.Method, Namespace.TraceCategory, this, trayDocument))
            {
                var document = trayDocument as ITrayDocument;
                if (document == null)
                {
                    return;
                }
                if (!IsIncomingInvoice(propertyList))
                {
                    return;
                }

                InvoiceManager.PrepareForLearning(documentGuid, document);
            }
        }

        public void OnBeforeNewDocumentSelected(Guid documentGuid, object trayDocument)
        {
            using (Tracer.TraceMethod(Level.Method, Namespace.TraceCategory, this, trayDocument))
            {
                // Shows a new, empty ContextInformation before the selection moves to another
                // document.
                ContextInformationManager.ShowContextInformation(new ContextInformation());
            }
        }

        public void OnAfterNewDocumentSelected(Guid documentGuid, object trayDocument)
        {
        }

        /// <summary>
        /// Uses the first alternative, which is the same value the caller compared against the
        /// index entry.
        /// </summary>
        private void AddGeometriesFromAnalyseDataItemToList(AnalyserDataItem item, IList<AutomationGeometry> listToAddGeometries)
        {
            foreach (var geometry in item.Alternative[0].Geometries)
            {
                var automationGeometry = GetAutomationGeometry(geometry);
                listToAddGeometries.Add(automationGeometry);
            }
        }

        /// <summary>
        /// Both strings are parsed with the current culture's rules. A parse failure on either side
        /// returns false.
        /// </summary>
        private bool InvoiceDateAreEqual(string indexData, string alternativeData)
        {
            return DateTime.TryParse(indexData, out var analyzeDate) && DateTime.TryParse(alternativeData, out var indexDate) && analyzeDate.Date == indexDate.Date;
        }
        
        /// <summary>
        /// The archived full text holds the index fields first, then a fixed marker line, then the
        /// text extracted from the full text XML.
        /// </summary>
        private StringBuilder GetFulltext(Dictionary<string, string> propertyList, string fullTextXml)
        {
            using (Tracer.TraceMethod(Level.Method, Namespace.TraceCategory, this))
            {
                var extendedFullTextInfo = new StringBuilder();
                InvoiceManager.AddIndexfields(extendedFullTextInfo, propertyList);
                extendedFullTextInfo.Append("\r\n" + @"***Beginn OCR***" + "\r\n");
                InvoiceManager.AddFulltextFromXml(extendedFullTextInfo, fullTextXml);
                return extendedFullTextInfo;
            }
        }

        /// <summary>
        /// Returns true when no conflict was found. A conflict needs all of these: an existing
        /// non-empty value, overwriting off, and a non-blank token-replaced recognised value that
        /// differs. For example, existing "A" with recognised "B" is a conflict and stays "A",
        /// while an existing "" becomes "B". Missing or empty fields are written even in the
        /// non-overwriting pass. With overrideFields true every applicable field is set and the
        /// result is always true.
        /// </summary>
        private bool RestoreAnalyzerData(Dictionary<string, string> indexDataAsDictionary, AnalyserData analyserData, bool overrideFields)
        {
            using (Tracer.TraceMethod(Level.Method, Namespace.TraceCategory, this))
            {
                bool fieldsAlreadyHaveValues = false;
                foreach (var analyserDataItem in analyserData.Item)
                {
                    if (analyserDataItem.Alternative == null || analyserDataItem.Alternative.Count == 0)
                    {
                        continue;
                    }

                    if (IgnoreFieldByProgrammIni(analyserDataItem))
                    {
                        continue;
                    }

                    string value;
                    // Tokens are replaced before the comparison, so the resolved text is both
                    // compared and stored.
                    var alternativ = TokenReplacer.ReplaceTokens(analyserDataItem.Alternative[0].Value);
                    if (indexDataAsDictionary.TryGetValue(analyserDataItem.Key, out value) && !overrideFields && !string.IsNullOrEmpty(value))
                    {
                        if (!string.IsNullOrWhiteSpace(alternativ) && value != alternativ)
                        {
                            fieldsAlreadyHaveValues = true;
                        }
                    }
                    else
                    {
                        indexDataAsDictionary[analyserDataItem.Key] = alternativ;
                    }
                }
                return !fieldsAlreadyHaveValues;
            }
        }

        /// <summary>
        /// Keys found in the accounting mapping are skipped when the company's account proposal
        /// setting for the mapped name is off, with "true" passed along with that name. Keys that
        /// are not mapped are never ignored.
        /// </summary>
        private bool IgnoreFieldByProgrammIni(AnalyserDataItem item)
        {
            var isActivted = true;
            if (GlobalKeyMappings.AnalyzerKeyAccountingMapping.ContainsKey(item.Key))
            {
                isActivted = 
                    CompanyConfigurationManager.GetAccountProposalSetting(GlobalKeyMappings.AnalyzerKeyAccountingMapping[item.Key], @"true");
            }
            return !isActivted;
        }

        private bool CheckOverrideIndexData()
        {
            using (Tracer.TraceMethod(Level.Method, Namespace.TraceCategory, this))
            {
                // Any value other than the two explicit settings falls through to asking the user.
                switch (FredAutomationSettingsManager.UserSettings.OverwriteIndexDataBehavior)
                {
                    case OverwriteIndexDataBehavior.OverwriteAlways:
                        Tracer.Information(Namespace.TraceCategory, "Overwrite index data because of Setting OverwriteAlways");
                        return true;
                    case OverwriteIndexDataBehavior.OverwriteNever:
                        Tracer.Information(Namespace.TraceCategory, "Do not overwrite index data because of Setting OverwriteNever");
                        return false;
                    default:
                        return CheckOverrideIndexDataByMessageBox();
                }
            }
        }

        private bool CheckOverrideIndexDataByMessageBox()
        {
            // The wait cursor is turned off while the dialog is open, and its earlier state is
            // restored on both outcomes.
            var machedState = System.Windows.Forms.Application.UseWaitCursor;
            System.Windows.Forms.Application.UseWaitCursor = false;
            // Only a Yes result allows overwriting; any other result keeps the existing index
            // data.
            if (MessageManager.Show<MessageResult>("FRE00002") == MessageResult.Yes)
            {
                System.Windows.Forms.Application.UseWaitCursor = machedState;
                Tracer.Information(Namespace.TraceCategory, "Overwrite index data because of dialog result");
                return true;
            }
            System.Windows.Forms.Application.UseWaitCursor = machedState;
            Tracer.Information(Namespace.TraceCategory, "Do not overwrite index data because of dialog result");
            return false;
        }

        /// <summary>
        /// A document counts as an incoming invoice only when all three location properties match
        /// the company's invoice area, folder and register tokens. A null property list never does.
        /// </summary>
        private bool IsIncomingInvoice(Dictionary<string, string> propertyList)
        {
            using (Tracer.TraceMethod(Level.Method, Namespace.TraceCategory, this))
            {
                if (propertyList == null)
                {
                    return false;
                }

                var invoiceArea = TokenReplacer.ReplaceTokens("{Dms.Company.InvoiceArea}");
                var invoiceFolder = TokenReplacer.ReplaceTokens("{Dms.Company.InvoiceFolder}");
                var invoiceRegister = TokenReplacer.ReplaceTokens("{Dms.Company.InvoiceRegister}");

                if (!PropertyMatchesString(propertyList, "ARP_BEREICH_ID", invoiceArea) ||
                    !PropertyMatchesString(propertyList, "ARP_ORDNER_ID", invoiceFolder) ||
                    !PropertyMatchesString(propertyList, "ARP_REGISTER_ID", invoiceRegister))
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// When the key exists, its value is compared ordinally with the expected string. A missing
        /// key matches only when the expected value is null or empty. For example, an absent key
        /// with a token resolving to "" returns true, and a present "" also matches "" through the
        /// ordinal compare.
        /// </summary>
        private bool PropertyMatchesString(Dictionary<string, string> propertyList, string key, string stringToCompare)
        {
            using (Tracer.TraceMethod(Level.Method, Namespace.TraceCategory, this))
            {
                string value;
                if (propertyList.TryGetValue(key, out value))
                {
                    if (String.CompareOrdinal(value, stringToCompare) == 0)
                    {
                        return true;
                    }
                }
                else if (String.IsNullOrEmpty(stringToCompare))
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Maps a recognition geometry to the automation type. A confidence string that does not
        /// parse to an AutomationConfidence falls back to Unknown.
        /// </summary>
        private static AutomationGeometry GetAutomationGeometry(Geometry geometry)
        {
            AutomationConfidence analysisConfidence;
            if (!Enum.TryParse(geometry.Confidence, out analysisConfidence))
            {
                analysisConfidence = AutomationConfidence.Unknown;
            }

            var automationGeometry = new AutomationGeometry
                             {
                                 Key = geometry.Key,
                                 Value = geometry.Value,
                                 Confidence = analysisConfidence,
                                 Page = geometry.Page
                             };
            // Size and Location stay unset on the result when the source geometry has none.
            if (geometry.Size != null)
            {
                automationGeometry.Size = new AutomationSize(geometry.Size.Width, geometry.Size.Height);
            }
            if (geometry.Location != null)
            {
                automationGeometry.Location = new AutomationLocation(geometry.Location.X, geometry.Location.Y);
            }
            return automationGeometry;
        }

        #endregion
    }
}
