// The company mask's accounting part (project's own; the company mask's extenders are in no folder). Written from its
// one caller, 002's CompanyMaskPresentation, which fills an e-invoice's number, date and amount and an OCR lookup's
// accounts into it: only the members it reads and writes, kept as given.
namespace Torderel.PeldeRel.DocTrayPlugIn.Workflow.Company.Extender
{
    using System;

    public class AccountingExtender
    {
        public string InvoiceNumber { get; set; }

        public DateTime? InvoiceDate { get; set; }

        public double? InvoiceAmount { get; set; }

        public string SelectedImpersonalAccount { get; set; }

        public string SelectedCostCenter { get; set; }

        public string SelectedCostUnit { get; set; }
    }
}
