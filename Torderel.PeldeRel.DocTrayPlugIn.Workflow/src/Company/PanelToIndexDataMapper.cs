/*
 * Translates the name of an indexing-mask panel into the property paths of the index data it
 * edits, each written as a view prefix, a dot and a property name. The single static method is a
 * pure lookup with no state, so it can be called from anywhere and in any order. Most panels map
 * to one path, a few map to several or share one, and unknown names map to nothing.
 */
using System.Collections.Generic;

namespace Torderel.PeldeRel.DocTrayPlugIn.Workflow.Company
{
    /// <summary>
    /// Holds no instance members; only the static lookup below is declared.
    /// </summary>
    internal class PanelToIndexDataMapper
    {
        /// <summary>
        /// Always returns a new list, never null, so callers may add to or remove from it without
        /// affecting other calls; an unknown or null key yields an empty list.
        /// </summary>
        internal static List<string> GetIndexDataItems(string key)
        {
            // String cases compare with ordinal, case-sensitive equality, so "PanelCompany" or a
            // key with a trailing space falls through to the default.
            switch (key)
            {
                // Property names come from nameof on the interfaces, so renaming a property there
                // changes the path here. The panel keys and prefixes such as IndexMask are plain
                // strings that must be kept in step by hand.
                case "panelDocumentInbound":
                    return new List<string> { "IndexMask." + nameof(Torderel.PeldeRel.DocTrayPlugIn.Public.Interface.Data.Dms.IIndexMask.DocumentInboundDate) };
                case "panelDocumentOutbound":
                    return new List<string> { "IndexMask." + nameof(Torderel.PeldeRel.DocTrayPlugIn.Public.Interface.Data.Dms.IIndexMask.DocumentOutboundDate) };
                case "panelCompany":
                    return new List<string> { "IndexMask." + nameof(Torderel.PeldeRel.DocTrayPlugIn.Public.Interface.Data.Dms.IIndexMask.Company) };
                case "panelBusinessPartnerType":
                    return new List<string> { "IndexMask." + nameof(Torderel.PeldeRel.DocTrayPlugIn.Public.Interface.Data.Dms.IIndexMask.BusinessPartnerType) };
                case "panelBusinessPartner":
                    return new List<string> { "IndexMask." + nameof(Torderel.PeldeRel.DocTrayPlugIn.Public.Interface.Data.Dms.IIndexMask.BusinessPartner) }; 
                case "panelArea":
                    return new List<string> { "IndexMask." + nameof(Torderel.PeldeRel.DocTrayPlugIn.Public.Interface.Data.Dms.IIndexMask.Area) };
                case "panelFolder":
                    return new List<string> { "IndexMask." + nameof(Torderel.PeldeRel.DocTrayPlugIn.Public.Interface.Data.Dms.IIndexMask.Folder) };
                case "panelRegister":
                    return new List<string> { "IndexMask." + nameof(Torderel.PeldeRel.DocTrayPlugIn.Public.Interface.Data.Dms.IIndexMask.Register) };
                case "panelTopic":
                    return new List<string> { "IndexMask." + nameof(Torderel.PeldeRel.DocTrayPlugIn.Public.Interface.Data.Dms.IIndexMask.Topic) }; 
                case "panelYearOfAssessment":
                    return new List<string> { "IndexMask." + nameof(Torderel.PeldeRel.DocTrayPlugIn.Public.Interface.Data.Dms.IIndexMask.YearOfAssessment) }; 
                case "panelMonthOfAssessment":
                    return new List<string> { "IndexMask." + nameof(Torderel.PeldeRel.DocTrayPlugIn.Public.Interface.Data.Dms.IIndexMask.MonthOfAssessment) }; 
                case "panelResponsible":
                    return new List<string> { "IndexMask." + nameof(Torderel.PeldeRel.DocTrayPlugIn.Public.Interface.Data.Dms.IIndexMask.Responsible) }; 
                // Two paths for one panel: this panel concerns both NoticeEmployees and
                // NoticeUsers.
                case "panelNoticeEmployees":
                    return new List<string> { "IndexMask." + nameof(Torderel.PeldeRel.DocTrayPlugIn.Public.Interface.Data.Dms.IIndexMask.NoticeEmployees),
                         "IndexMask." + nameof(Torderel.PeldeRel.DocTrayPlugIn.Public.Interface.Data.Dms.IIndexMask.NoticeUsers)
                    };
                case "panelDocumentState":
                    return new List<string> { "IndexMask." + nameof(Torderel.PeldeRel.DocTrayPlugIn.Public.Interface.Data.Dms.IIndexMask.DocumentState) }; 
                case "panelReminderDate":
                    // panelReminderDate maps to IndexMask.ReminderDate, which is distinct from the
                    // ContractsView.ReminderUser path of panelContractReminder.
                    return new List<string> { "IndexMask." + nameof(Torderel.PeldeRel.DocTrayPlugIn.Public.Interface.Data.Dms.IIndexMask.ReminderDate) }; 
                case "panelNote":
                    return new List<string> { "IndexMask." + nameof(Torderel.PeldeRel.DocTrayPlugIn.Public.Interface.Data.Dms.IIndexMask.Note) }; 
                // From here on, the prefix is AccountingView and the name comes from
                // IAccountingView; prefix and interface are chosen together in each case.
                case "panelInvoiceNumber":
                    return new List<string> { "AccountingView." + nameof(Torderel.PeldeRel.DocTrayPlugIn.Public.Interface.Data.Dms.IAccountingView.InvoiceNumber) }; 
                case "panelInvoiceDate":
                    return new List<string> { "AccountingView." + nameof(Torderel.PeldeRel.DocTrayPlugIn.Public.Interface.Data.Dms.IAccountingView.InvoiceDate) }; 
                case "panelInvoiceAmount":
                    return new List<string> { "AccountingView." + nameof(Torderel.PeldeRel.DocTrayPlugIn.Public.Interface.Data.Dms.IAccountingView.InvoiceAmount) }; 
                // The payment-date panel yields four paths in this fixed order: the date and
                // string forms of DateOfPayment, then those of StoreDateOfPayment.
                case "panelDateOfPayment":
                    return new List<string>
                    {
                        "AccountingView." + nameof(Torderel.PeldeRel.DocTrayPlugIn.Public.Interface.Data.Dms.IAccountingView.DateOfPaymentAsDate),
                        "AccountingView." + nameof(Torderel.PeldeRel.DocTrayPlugIn.Public.Interface.Data.Dms.IAccountingView.DateOfPaymentAsString),
                        "AccountingView." + nameof(Torderel.PeldeRel.DocTrayPlugIn.Public.Interface.Data.Dms.IAccountingView.StoreDateOfPaymentAsDate),
                        "AccountingView." + nameof(Torderel.PeldeRel.DocTrayPlugIn.Public.Interface.Data.Dms.IAccountingView.StoreDateOfPaymentAsString)
                    };
                case "panelCostCenter":
                    return new List<string> { "AccountingView." + nameof(Torderel.PeldeRel.DocTrayPlugIn.Public.Interface.Data.Dms.IAccountingView.CostCenter) }; 
                case "panelCostUnit":
                    return new List<string> { "AccountingView." + nameof(Torderel.PeldeRel.DocTrayPlugIn.Public.Interface.Data.Dms.IAccountingView.CostUnit) }; 
                case "panelImpersonalAccount":
                    return new List<string> { "AccountingView." + nameof(Torderel.PeldeRel.DocTrayPlugIn.Public.Interface.Data.Dms.IAccountingView.ImpersonalAccount) }; 
                case "panelFibuAccount":
                    return new List<string> { "AccountingView." + nameof(Torderel.PeldeRel.DocTrayPlugIn.Public.Interface.Data.Dms.IAccountingView.FibuAccount) }; 
                // Two keys share one result: both panelEmployee and panelPersonalNumber return the
                // PersonnelNumber path, so callers cannot tell them apart by the list.
                case "panelEmployee":
                case "panelPersonalNumber":
                    return new List<string> { "HumanResourcesView." + nameof(Torderel.PeldeRel.DocTrayPlugIn.Public.Interface.Data.Dms.IHumanResourcesView.PersonnelNumber) }; 
                case "panelContractNumber":
                    return new List<string> { "ContractsView." + nameof(Torderel.PeldeRel.DocTrayPlugIn.Public.Interface.Data.Dms.IContractsView.ContractNumber) }; 
                case "panelContractStartDate":
                    return new List<string> { "ContractsView." + nameof(Torderel.PeldeRel.DocTrayPlugIn.Public.Interface.Data.Dms.IContractsView.ContractStartDate) }; 
                case "panelContractEndDate":
                    return new List<string> { "ContractsView." + nameof(Torderel.PeldeRel.DocTrayPlugIn.Public.Interface.Data.Dms.IContractsView.ContractEndDate) }; 
                case "panelContractState":
                    return new List<string> { "ContractsView." + nameof(Torderel.PeldeRel.DocTrayPlugIn.Public.Interface.Data.Dms.IContractsView.ContractState) }; 
                case "panelContractPeriod":
                    return new List<string> { "ContractsView." + nameof(Torderel.PeldeRel.DocTrayPlugIn.Public.Interface.Data.Dms.IContractsView.ContractPeriod) }; 
                case "panelContractReminder":
                    // Panel and property names differ here: panelContractReminder maps to
                    // ReminderUser, so search by key rather than by matching names.
                    return new List<string> { "ContractsView." + nameof(Torderel.PeldeRel.DocTrayPlugIn.Public.Interface.Data.Dms.IContractsView.ReminderUser) }; 
                case "panelArticleNumber":
                    // Likewise, the article panels map to ProductNumber and ProductName under
                    // ProductsView.
                    return new List<string> { "ProductsView." + nameof(Torderel.PeldeRel.DocTrayPlugIn.Public.Interface.Data.Dms.IProductsView.ProductNumber) }; 
                case "panelArticleName":
                    return new List<string> { "ProductsView." + nameof(Torderel.PeldeRel.DocTrayPlugIn.Public.Interface.Data.Dms.IProductsView.ProductName) }; 
                // Order records, order management and order processing each have their own prefix,
                // so panelRecordNumber and panelOrderFile resolve to different views.
                case "panelRecordNumber":
                    return new List<string> { "OrderRecordsView." + nameof(Torderel.PeldeRel.DocTrayPlugIn.Public.Interface.Data.Dms.IOrderRecordsView.RecordNumber) }; 
                case "panelRecordDate":
                    return new List<string> { "OrderRecordsView." + nameof(Torderel.PeldeRel.DocTrayPlugIn.Public.Interface.Data.Dms.IOrderRecordsView.RecordDate) }; 
                case "panelOperation":
                    return new List<string> { "OrderManagementView." + nameof(Torderel.PeldeRel.DocTrayPlugIn.Public.Interface.Data.Dms.IOrderManagementView.Operation) }; 
                case "panelProject":
                    return new List<string> { "OrderManagementView." + nameof(Torderel.PeldeRel.DocTrayPlugIn.Public.Interface.Data.Dms.IOrderManagementView.Project) }; 
                case "panelOrderFile":
                    return new List<string> { "OrderProcessingView." + nameof(Torderel.PeldeRel.DocTrayPlugIn.Public.Interface.Data.Dms.IOrderProcessingView.OrderFile) }; 
                // Catches every unlisted key and null, returning an empty list instead of
                // throwing, so callers can iterate the result without a check.
                default:
                    return new List<string>();
            }
        }
    }
}
