// The document tray plug-in's contract (project's own): the accounting part of the company mask (prefix "AccountingView"). Written from its one caller, 002's
// PanelToIndexDataMapper, which names these members as the index-data keys "<prefix>.<member>" of the company mask's panels.
namespace Torderel.PeldeRel.DocTrayPlugIn.Public.Interface.Data.Dms
{
    using System;

    public interface IAccountingView
    {
        string InvoiceNumber { get; set; }

        DateTime? InvoiceDate { get; set; }

        decimal? InvoiceAmount { get; set; }

        DateTime? DateOfPaymentAsDate { get; set; }

        string DateOfPaymentAsString { get; set; }

        DateTime? StoreDateOfPaymentAsDate { get; set; }

        string StoreDateOfPaymentAsString { get; set; }

        string CostCenter { get; set; }

        string CostUnit { get; set; }

        string ImpersonalAccount { get; set; }

        string FibuAccount { get; set; }
    }
}
