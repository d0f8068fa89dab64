/*
 * Fits the Invoice object, which must already be in the repository, to the accounting system's
 * limits. ExecuteInternal requires a stored Invoice with Seller and Buyer. It replaces Amount with
 * a positive due payable amount, then writes formatted copies of the number, date and amount onto
 * the invoice. If any formatted value differs from its source, a note asking for manual entry is
 * appended to the stored InvoiceInfo's text. A Success result is added in every case except a
 * missing Invoice, which adds a Failure.
 */
using Torderel.Framework.ServiceBus;
using Torderel.Framework.ServiceBus.Crosscut;
using Torderel.Framework.WorkItemModel;
using Torderel.ZUGFeRD.Interface.BusinessObjects;
using Torderel.ZUGFeRD.Interface.OpCodes.Modules;
using Torderel.ZUGFeRD.ServiceBus.Tracing;
using System;
using System.Text.RegularExpressions;

namespace Torderel.ZUGFeRD.ServiceBus.Steps
{
    [WorkItem(typeof(BusinessObjectValidationStep))]
    public class BusinessObjectValidationStep : BaseProcessStep
    {
        private IBenchmarkTraceService benchmarkTraceService;

        /// <summary>
        /// Looked up from the root work item's services on first use and then cached in the field.
        /// </summary>
        private IBenchmarkTraceService BenchmarkTraceService => benchmarkTraceService ?? (benchmarkTraceService = RootWorkItem.Services.Get<IBenchmarkTraceService>());

        protected override void ExecuteInternal(Acknowledgement ticket)
        {
            using (BenchmarkTraceService.TraceScope("Execute BusinessObjectValidationStep"))
            {
                TraceInformation("Execution of BUSINESS OBJECT VALIDATION STEP");

                Invoice invoice;
                var result = new Result { ResultType = ResultType.Success };
                if (!Repository.TryGetSingularContent(out invoice)
                    || invoice.Seller == null
                    || invoice.Buyer == null)
                {
                    result.ResultMessage = "Es ist kein Objekt zur Validierung vorhanden, achten Sie darauf, dass der BusinessObjectGenerationStep ausgeführt wurde.";
                    result.ResultType = ResultType.Failure;
                    CurrentRequest.Result.Add(result);
                    return;
                }

                // This runs before formatting, so the range and decimal checks apply to the due
                // payable amount when one is set.
                UpdateInvoiceAmountIfDuePayableAmountExist(invoice);

                if (CreateFormattedValues(ref invoice))
                {
                    InvoiceInfo invoiceInfo;

                    // Only the note is appended. ResultType stays as the schema step left it, and
                    // the Success result below is added either way.
                    if (Repository.TryGetSingularContent(out invoiceInfo))
                    {
                        invoiceInfo.InfoText += " In den Rechnungsinformationen sind Daten enthalten, die nicht verarbeitet werden können. Erfassen Sie die Daten manuell bei der Ablage oder in der Buchung.";
                        TraceInformation(invoiceInfo.InfoText);
                    }
                }

                CurrentRequest.Result.Add(result);

            }
        }

        private void UpdateInvoiceAmountIfDuePayableAmountExist(Invoice invoice)
        {
            var duePayableAmount = invoice.MonetarySummation?.DuePayableAmount?.Value;
            // The lifted comparison is false when any part of the chain is null, so a missing or
            // non-positive due amount leaves Amount alone, as does a null Amount.
            if (duePayableAmount > 0 && invoice.Amount != null)
            {
                invoice.Amount.Value = duePayableAmount.Value;
            }
        }

        protected override void RollbackInternal(Acknowledgement ticket)
        {
        }


        private bool CreateFormattedValues(ref Invoice invoice)
        {
            invoice.NumberFormatted = GetValidInvoiceNumber(invoice.Number);
            invoice.InvoiceDateFormatted = GetFormattedInvoiceDate(invoice.InvoiceDate);

            var valueChanged = false;

            if (invoice.Amount != null)
            {
                invoice.AmountFormatted = GetFormattedInvoiceAmount(invoice.Amount);
                // Formatting marks failures with Decimal.MinValue, so any difference here means
                // the amount was out of range or had more than two decimals.
                if (invoice.Amount.Value != invoice.AmountFormatted.Value)
                {
                    valueChanged = true;
                }
            }

            // The number is compared by string value, so a number turned into an empty string
            // counts as a change, and so does a date reset to DateTime.MinValue.
            if (invoice.Number != invoice.NumberFormatted
                || valueChanged
                || invoice.InvoiceDate != invoice.InvoiceDateFormatted)
            {
                TraceInformation("Formated invoice values are published.");
                return true;
            }

            TraceInformation("No invoice values have to be formated.");
            return false;
        }



        private DateTime GetFormattedInvoiceDate(DateTime invoiceDate)
        {
            // The bounds are compared with the time of day included, so a value with a time on the
            // last allowed day already exceeds the upper bound and becomes DateTime.MinValue.
            if (invoiceDate < new DateTime(1900, 01, 01) || invoiceDate > new DateTime(2100, 12, 31))
            {
                TraceInformation("Invoice Date could not be formated, because value is out of TORDEREL System range");
                return DateTime.MinValue;
            }
            return invoiceDate;
        }

        private Amount GetFormattedInvoiceAmount(Amount invoiceAmount)
        {
            Amount formattedAmount = null;
            if (invoiceAmount != null)
            {
                decimal invoiceAmountDecimal = invoiceAmount.Value;
                formattedAmount = new Amount { Currency = invoiceAmount.Currency };

                // Accepts at most ten integer digits with two decimals, both bounds inclusive; for
                // example 12345678901.00 is too big and becomes Decimal.MinValue.
                if (invoiceAmountDecimal >= -9999999999.99M && invoiceAmountDecimal <= 9999999999.99M)
                {
                    // Rounding to two places changes the value only when a nonzero third decimal
                    // exists. For example, 10.125 rounds to 10.13 and is rejected, while 10.120
                    // equals 10.12 and passes.
                    if (Decimal.Round(invoiceAmountDecimal, 2, MidpointRounding.AwayFromZero) != invoiceAmountDecimal)
                    {
                        TraceInformation("Invoice Amount could not be formated, because of 3 or more decimal places");
                        formattedAmount.Value = Decimal.MinValue;
                    }
                    else
                    {
                        formattedAmount.Value = invoiceAmountDecimal;
                    }
                }
                else
                {
                    TraceInformation("Invoice Amount could not be formated, because value is to big");
                    formattedAmount.Value = Decimal.MinValue;
                }
            }

            return formattedAmount;
        }

        /// <summary>
        /// Strips dots, spaces and German umlauts and keeps the last 36 characters. The result is
        /// returned only if it consists wholly of letters, digits, underscore and $&amp;%*+-/,
        /// otherwise an empty string is returned; blank input comes back unchanged. For example,
        /// "RE 10.Ä-17" becomes "RE10-17", while "Straße 1" is rejected because ß is not removed.
        /// </summary>
        private static string GetValidInvoiceNumber(string invoiceNumber)
        {
            if (string.IsNullOrWhiteSpace(invoiceNumber))
            {
                return invoiceNumber;
            }

            var result = invoiceNumber;
            result = result.Replace(".", "");
            result = result.Replace(" ", "");
            result = result.Replace("Ä", "");
            result = result.Replace("ä", "");
            result = result.Replace("Ü", "");
            result = result.Replace("ü", "");
            result = result.Replace("Ö", "");
            result = result.Replace("ö", "");

            if (result.Length > 36)
            {
                // Keeps the tail, so for a 40-character number the first 4 characters are dropped.
                result = result.Substring(result.Length - 36, 36);
            }

            Regex pattern = new Regex(@"[a-zA-Z_0-9\$\&\%\*\+\-\/]+");
            var match = pattern.Match(result);

            // The first match must cover the whole string, so any character outside the class,
            // such as a comma, shortens or moves the match and the number is rejected.
            if (match.Success && match.Value.Length == result.Length && !match.NextMatch().Success)
            {
                if (invoiceNumber != result)
                {
                    TraceInformation("Invoice Number was formated: german special symbols removed, length shortened to 36 digits");
                }
                return result;
            }

            TraceInformation("Invoice Number could not be formated, according to TORDEREL Rechnungswesen rules.");
            // The empty string differs from the original number, so CreateFormattedValues reports
            // a change.
            return string.Empty;
        }       

    }
}
