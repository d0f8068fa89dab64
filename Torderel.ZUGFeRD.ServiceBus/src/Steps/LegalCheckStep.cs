/*
 * Checks one invoice taken from the step's repository for a fixed set of required details and adds
 * a LegalCheckResult to the current request. ExecuteInternal first needs an invoice that has both
 * a seller and a buyer; if it does not, it adds an error result and stops. Each missing detail
 * adds a pair of a LegalCheckInformation code and a German label, and clears the pass flag.
 * CheckTradeItems judges the line items separately. On failure the step also appends a note to an
 * InvoiceInfo from the same repository, if one is there, and traces the joined labels.
 */
using Torderel.Framework.WorkItemModel;
using Torderel.Framework.ServiceBus;
using Torderel.Framework.Diagnostics;
using Torderel.ZUGFeRD.ServiceBus.Tracing;
using Torderel.Framework.Diagnostics.RealTimeTracing;
using Torderel.ZUGFeRD.Interface.OpCodes;
using Torderel.ZUGFeRD.Interface.BusinessObjects;
using Torderel.Framework.ServiceBus.Crosscut;
using System.Collections.Generic;

namespace Torderel.ZUGFeRD.ServiceBus.Steps
{
    [WorkItem(typeof(LegalCheckStep))]
    public class LegalCheckStep : BaseProcessStep
    {
        /// <summary>
        /// Cached service. The property below fetches it from RootWorkItem.Services on first use
        /// and reuses it afterwards.
        /// </summary>
        private IBenchmarkTraceService benchmarkTraceService;

        private IBenchmarkTraceService BenchmarkTraceService
        {
            get
            {
                return benchmarkTraceService
                    ?? (benchmarkTraceService = RootWorkItem.Services.Get<IBenchmarkTraceService>());
            }
        }

        protected override void ExecuteInternal(Acknowledgement ticket)
        {
            // The whole check runs inside this trace scope, so the early return for a missing
            // invoice is timed as well.
            using (BenchmarkTraceService.TraceScope("Execute LegalCheckStep"))
            {
                Tracer.Information(
                    Namespace.TraceCategory,
                    "Execution of LEGAL CHECK STEP");



                Invoice invoice;
                // Starts as Ok, and only the missing-object branch switches it to Error. Missing
                // details leave ResultType at Ok and are reported through CheckPassed and
                // MissingInformation instead.
                LegalCheckResult checkResult = new LegalCheckResult
                {
                    ResultType = Framework.ServiceBus.Crosscut.ResultType.Ok
                };

                // Every check below dereferences Seller and Buyer, so a null in either is handled
                // like having no invoice at all: the error result is added and no field checks
                // run.
                if (Repository.TryGetSingularContent(out invoice) == false || invoice.Seller == null || invoice.Buyer == null)
                {
                    checkResult.ResultMessage = "Es ist kein Objekt zur §14-Prüfung vorhanden vorhanden, " +
                                                "achten Sie darauf, dass der BusinessObjectGenerationStep ausgeführt wurde.";
                    checkResult.ResultType = Framework.ServiceBus.Crosscut.ResultType.Error;

                    CurrentRequest.Result.Add(checkResult);
                    return;
                }


                // Gets one entry per failed check, in check order. Each label is later joined into
                // the trace message.
                var missingInformation = new List<KeyValuePair<LegalCheckInformation, string>>();
                bool checkPassed = true;

                if (string.IsNullOrWhiteSpace(invoice.Seller.Name))
                {
                    missingInformation.Add(new KeyValuePair<LegalCheckInformation, string>(LegalCheckInformation.SellerName, "Name des Verkäufers"));
                    checkPassed = false;
                }


                // An address counts as present only when city, postcode and street are all
                // non-blank. One blank field reports the whole address as missing.
                if (invoice.Seller.Address == null
                    || string.IsNullOrWhiteSpace(invoice.Seller.Address.City)
                    || string.IsNullOrWhiteSpace(invoice.Seller.Address.Postcode)
                    || string.IsNullOrWhiteSpace(invoice.Seller.Address.Street))
                {
                    missingInformation.Add(new KeyValuePair<LegalCheckInformation, string>(LegalCheckInformation.SellerAddress, "Adresse des Verkäufers"));
                    checkPassed = false;
                }

                if (string.IsNullOrWhiteSpace(invoice.Buyer.Name))
                {
                    missingInformation.Add(new KeyValuePair<LegalCheckInformation, string>(LegalCheckInformation.BuyerName, "Name des Käufers"));
                    checkPassed = false;
                }

                if (invoice.Buyer.Address == null
                    || string.IsNullOrWhiteSpace(invoice.Buyer.Address.City)
                    || string.IsNullOrWhiteSpace(invoice.Buyer.Address.Postcode)
                    || string.IsNullOrWhiteSpace(invoice.Buyer.Address.Street))
                {
                    missingInformation.Add(new KeyValuePair<LegalCheckInformation, string>(LegalCheckInformation.SellerAddress, "Adresse des Käufers"));
                    checkPassed = false;
                }

                // Only checks that at least one tax registration exists, not what it contains.
                if (invoice.Seller.TaxRegistrations == null || invoice.Seller.TaxRegistrations.Count < 1)
                {
                    missingInformation.Add(new KeyValuePair<LegalCheckInformation, string>(LegalCheckInformation.TaxNumber, "Steuernummer des Verkäufers"));
                    checkPassed = false;
                }

                // DateTime cannot be null, so DateTime.MinValue is taken to mean an unset date.
                if (invoice.InvoiceDate == System.DateTime.MinValue)
                {
                    missingInformation.Add(new KeyValuePair<LegalCheckInformation, string>(LegalCheckInformation.InvoiceDate, "Rechnungsdatum"));
                    checkPassed = false;
                }

                if (string.IsNullOrWhiteSpace(invoice.Number))
                {
                    missingInformation.Add(new KeyValuePair<LegalCheckInformation, string>(LegalCheckInformation.InvoiceNumber, "Rechnungsnummer"));
                    checkPassed = false;
                }

                // Only null is rejected here, so a zero amount passes.
                if (invoice.Amount == null)
                {
                    missingInformation.Add(new KeyValuePair<LegalCheckInformation, string>(LegalCheckInformation.InvoiceAmount, "Rechnungsbetrag"));
                    checkPassed = false;
                }

                if (invoice.MonetarySummation == null || invoice.MonetarySummation.TaxBasisTotalAmount == null)
                {
                    missingInformation.Add(new KeyValuePair<LegalCheckInformation, string>(LegalCheckInformation.TaxBasisAmount, "Steuerbasisbetrag"));
                    checkPassed = false;
                }

                // Tax data counts as missing when TradeTax is absent, or when the rate and amount
                // are both zero and no exemption reason is given. For example, rate 0 and amount 0
                // with a reason passes, and rate 19 with amount 0 also passes.
                if (invoice.TradeTax == null
                    || (invoice.TradeTax.ApplicablePercent == 0.0M
                    && invoice.TradeTax.CalculatedAmount == 0.0M
                    && string.IsNullOrWhiteSpace(invoice.TradeTax.ExemptionReason)))
                {
                    missingInformation.Add(new KeyValuePair<LegalCheckInformation, string>(LegalCheckInformation.TaxInformation, "Steuerangaben"));
                    checkPassed = false;
                }

                if (!CheckTradeItems(invoice))
                {
                    missingInformation.Add(new KeyValuePair<LegalCheckInformation, string>(LegalCheckInformation.TradeItemInformation, "Rechnungspositionen"));
                    checkPassed = false;
                }

                checkResult.CheckPassed = checkPassed;
                checkResult.MissingInformation = missingInformation;

                if (!checkPassed)
                {
                    InvoiceInfo invoiceInfo;
                    // The InvoiceInfo is optional. Without it, the UI text, the trace of labels
                    // and the LegalCheck.Error event are all skipped, but the result below is
                    // still added.
                    if (Repository.TryGetSingularContent(out invoiceInfo))
                    {
                        // adapt info message on UI
                        invoiceInfo.InfoText += " In den Rechnungsinformationen fehlen relevante Daten.";
                        // Example: with labels A and B the loop builds "prefix A, B, ". TrimEnd
                        // then strips every trailing space and comma, giving "prefix A, B".
                        string missingItemsInVisualizationOutput = "Im ZUGFeRD-XML fehlen: ";
                        foreach (var item in missingInformation)
                        {
                            missingItemsInVisualizationOutput += item.Value;
                            missingItemsInVisualizationOutput += ", ";
                        }
                        missingItemsInVisualizationOutput = missingItemsInVisualizationOutput.TrimEnd(' ', ',');

                        Tracer.Information(
                            Namespace.TraceCategory,
                            missingItemsInVisualizationOutput
                        );

                        TraceEvent.Trace(PerfAnalyzerModule.Interaction, "LegalCheck.Error");
                    }
                }
                else
                {
                    TraceEvent.Trace(PerfAnalyzerModule.Interaction, "LegalCheck.Success");
                }

                // Added whether the check passed or failed; only the missing-object path returns
                // before this line.
                CurrentRequest.Result.Add(checkResult);

            }
        }

        /// <summary>
        /// Returns false when the invoice has no lines, or as soon as one line fails. The lines
        /// after a failing one are neither checked nor traced. Returns true only if every line
        /// passes.
        /// </summary>
        private bool CheckTradeItems(Invoice invoice)
        {
            bool result = false;


            if (invoice.Lines == null || invoice.Lines.Count < 1)
            {
                return false;
            }

            foreach (var item in invoice.Lines)
            {
                // A quantity counts as invalid when it is missing, has no unit code, or holds
                // decimal.MaxValue or decimal.MinValue.
                if (item.BilledQuantity == null
                    || item.BilledQuantity.Content == decimal.MaxValue
                    || item.BilledQuantity.Content == decimal.MinValue
                    || string.IsNullOrWhiteSpace(item.BilledQuantity.Code))
                {
                    Tracer.Information(
                        Namespace.TraceCategory,
                        "Line Item Number {0} is inconsistent",
                        item.Position);
                    return false;
                }
            }

            result = true;
            return result;
        }

        /// <summary>
        /// Left empty, so a rollback neither removes the added result nor reverts the InfoText
        /// change.
        /// </summary>
        protected override void RollbackInternal(Acknowledgement ticket)
        {
        }
    }
}
