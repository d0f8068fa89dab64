/*
 * Maps a deserialized cross-industry invoice tree into the internal Invoice business object.
 * GetObject walks the header, settlement, agreement and line items in a fixed order and hands each
 * sub-structure to a small static helper, most of which return null for absent input. Only the
 * first element of repeated collections is used for agreements, payment terms, payment means,
 * taxes, notes and price allowances. Failures are logged through Tracer. GetObject rethrows after
 * logging; GetDate, GetTradePrice and GetLineItem each catch exceptions and return a default, a
 * partly filled object or null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Torderel.Framework.Diagnostics;
using Torderel.ZUGFeRD.Interface.BusinessObjects;
using Torderel.ZUGFeRD.v6;

namespace Torderel.ZUGFeRD.ServiceBus.Business.ObjectMappings
{
    /// <summary>
    /// Every member is static and no state is shared between calls, so one mapping never sees data
    /// from another.
    /// </summary>
    internal class InvoiceObjectMappingV6
    {
        /// <summary>
        /// Builds the result step by step inside one try block. An exception stops mapping at that
        /// step; the exception is logged and rethrown to the caller. Profile and Number are set
        /// before the transaction check, so even a
        /// document without a trade transaction yields those two values.
        /// </summary>
        public static Invoice GetObject(InvoiceType deserializedObject)
        {
            var invoice = new Invoice();
            try
            {
                invoice.Profile = GetProfile(deserializedObject.SpecifiedExchangedDocumentContext);
                if (deserializedObject.HeaderExchangedDocument != null && deserializedObject.HeaderExchangedDocument.ID != null)
                {
                    invoice.Number = deserializedObject.HeaderExchangedDocument.ID.Value;
                }

                // Without a trade transaction there is nothing else to map. IsTestInvoice, the
                // dates, the parties and the lines keep their defaults.
                if (deserializedObject.SpecifiedSupplyChainTradeTransaction == null)
                {
                    return invoice;
                }

                if (deserializedObject.SpecifiedExchangedDocumentContext != null)
                {
                    invoice.IsTestInvoice = deserializedObject.SpecifiedExchangedDocumentContext.TestIndicator;
                }

                var transaction = deserializedObject.SpecifiedSupplyChainTradeTransaction;

                // SpecifiedSupplyChainTradeTransaction
                var settlement = transaction.ApplicableSupplyChainTradeSettlement;
                // Invoice.Amount takes the grand total. The same value is placed again in
                // MonetarySummation.GrandTotalAmount further down when the summation exists.
                if (settlement != null &&
                    settlement.SpecifiedTradeSettlementMonetarySummation != null &&
                    settlement.SpecifiedTradeSettlementMonetarySummation.GrandTotalAmount != null)
                {
                    invoice.Amount = new Amount
                    {
                        Value = settlement.SpecifiedTradeSettlementMonetarySummation.GrandTotalAmount.Value,
                        Currency = settlement.SpecifiedTradeSettlementMonetarySummation.GrandTotalAmount.currencyID,
                    };
                }

                if (deserializedObject.HeaderExchangedDocument != null && deserializedObject.HeaderExchangedDocument.IssueDateTime != null)
                {
                    invoice.InvoiceDate = GetDate(deserializedObject.HeaderExchangedDocument.IssueDateTime.Value);
                }
                else
                {
                    // A missing issue date becomes DateTime.MinValue, the same value GetDate
                    // returns for an unparsable string, so callers cannot tell the two cases
                    // apart.
                    invoice.InvoiceDate = DateTime.MinValue;
                }

                if (settlement != null && settlement.SpecifiedTradePaymentTerms != null)
                {
                    invoice.PaymentTerms = GetPaymentTerms(settlement.SpecifiedTradePaymentTerms);
                }

                // Only the first actual delivery event counts. Its string goes through GetDate
                // just like the issue date, and an absent event also gives DateTime.MinValue.
                if (transaction.ApplicableSupplyChainTradeDelivery != null &&
                    transaction.ApplicableSupplyChainTradeDelivery.ActualDeliverySupplyChainEvent != null &&
                    transaction.ApplicableSupplyChainTradeDelivery.ActualDeliverySupplyChainEvent.Length > 0 &&
                    transaction.ApplicableSupplyChainTradeDelivery.ActualDeliverySupplyChainEvent[0] != null)
                {
                    invoice.OccurenceDate = GetDate(deserializedObject.SpecifiedSupplyChainTradeTransaction.ApplicableSupplyChainTradeDelivery.ActualDeliverySupplyChainEvent[0].Value);
                }
                else
                {
                    invoice.OccurenceDate = DateTime.MinValue;
                }

                // From here on, most elements are read without null checks. If the currency code,
                // the first agreement or a party name is absent, the NullReferenceException is
                // logged below and rethrown to the caller.
                invoice.Currency = transaction.ApplicableSupplyChainTradeSettlement.InvoiceCurrencyCode.Value;
                // Buyer and seller both come from the first trade agreement only. Their IBANs come
                // from the settlement's first payment means: the payer account for the buyer and
                // the payee account for the seller.
                invoice.Buyer = new TradeParty
                {
                    Name = transaction.ApplicableSupplyChainTradeAgreement[0].BuyerTradeParty.Name.Value,
                    Address = GetAddress(transaction.ApplicableSupplyChainTradeAgreement[0].BuyerTradeParty.PostalTradeAddress),
                    TaxRegistrations = GetTaxRegistrations(deserializedObject.SpecifiedSupplyChainTradeTransaction.ApplicableSupplyChainTradeAgreement[0].BuyerTradeParty),
                    IBAN = GetBuyerIban(settlement),
                };

                invoice.Seller = new TradeParty
                {
                    Name = transaction.ApplicableSupplyChainTradeAgreement[0].SellerTradeParty.Name.Value,
                    Address = GetAddress(deserializedObject.SpecifiedSupplyChainTradeTransaction.ApplicableSupplyChainTradeAgreement[0].SellerTradeParty.PostalTradeAddress),
                    TaxRegistrations = GetTaxRegistrations(deserializedObject.SpecifiedSupplyChainTradeTransaction.ApplicableSupplyChainTradeAgreement[0].SellerTradeParty),
                    IBAN = GetSellerIban(settlement),
                };

                // HeaderExchangedDocument;
                invoice.DocumentType = new DocumentType
                {
                    TypeId = int.Parse(deserializedObject.HeaderExchangedDocument.TypeCode.Value),
                    Name = deserializedObject.HeaderExchangedDocument.Name?.FirstOrDefault()?.Value,
                };

                // Reached only after DocumentType was set. Its TypeCode went through int.Parse, so
                // a non-numeric code throws and skips the summation, the tax and the lines.
                if (transaction.ApplicableSupplyChainTradeSettlement.SpecifiedTradeSettlementMonetarySummation != null)
                {
                    // Each component passes through GetAmount, so a missing amount stays null
                    // instead of failing the whole summation.
                    invoice.MonetarySummation = new MonetarySummation
                    {
                        AllowanceTotalAmount = GetAmount(transaction.ApplicableSupplyChainTradeSettlement.SpecifiedTradeSettlementMonetarySummation.AllowanceTotalAmount),
                        ChargeTotalAmount = GetAmount(transaction.ApplicableSupplyChainTradeSettlement.SpecifiedTradeSettlementMonetarySummation.ChargeTotalAmount),
                        DuePayableAmount = GetAmount(transaction.ApplicableSupplyChainTradeSettlement.SpecifiedTradeSettlementMonetarySummation.DuePayableAmount),
                        GrandTotalAmount = GetAmount(transaction.ApplicableSupplyChainTradeSettlement.SpecifiedTradeSettlementMonetarySummation.GrandTotalAmount),
                        LineTotalAmount = GetAmount(transaction.ApplicableSupplyChainTradeSettlement.SpecifiedTradeSettlementMonetarySummation.LineTotalAmount),
                        TaxBasisTotalAmount = GetAmount(transaction.ApplicableSupplyChainTradeSettlement.SpecifiedTradeSettlementMonetarySummation.TaxBasisTotalAmount),
                        TaxTotalAmount = GetAmount(transaction.ApplicableSupplyChainTradeSettlement.SpecifiedTradeSettlementMonetarySummation.TaxTotalAmount),
                        TotalPrepaidAmount = GetAmount(transaction.ApplicableSupplyChainTradeSettlement.SpecifiedTradeSettlementMonetarySummation.TotalPrepaidAmount),
                    };
                }

                // Only the first header-level tax entry is kept; GetTradeTax ignores any further
                // rates.
                invoice.TradeTax = GetTradeTax(transaction.ApplicableSupplyChainTradeSettlement.ApplicableTradeTax);

                // Lines without a trade product are skipped before GetLineItem is called, and
                // GetTradeProduct inside it depends on that product being present.
                foreach (var line in transaction.IncludedSupplyChainTradeLineItem)
                {
                    if (line.SpecifiedTradeProduct == null)
                    {
                        continue;
                    }

                    // The list is created lazily, so Lines stays null rather than empty when no
                    // line has a trade product.
                    if (invoice.Lines == null)
                    {
                        invoice.Lines = new List<InvoiceLineItem>();
                    }

                    var il = GetLineItem(line);
                    // GetLineItem returns null when a line failed to map. Such lines are dropped,
                    // so the list can hold fewer entries than the source, or none at all once it
                    // has been created.
                    if (il != null)
                    {
                        invoice.Lines.Add(il);
                    }
                }
            }
            catch (Exception e)
            {
                // Two trace calls: a fixed message first, then the exception itself with its
                // details.
                Tracer.Error(Namespace.TraceCategory, "Error while generating business object");
                Tracer.ErrorException(Namespace.TraceCategory, e);
                throw;
            }

            return invoice;
        }

        /// <summary>
        /// Expects at least eight leading digits in year, month, day order: characters 0 to 3 are
        /// the year, 4 to 5 the month and 6 to 7 the day; anything after them is ignored. A shorter
        /// string, non-digit characters or an impossible value such as month 13 throws inside the
        /// try and yields DateTime.MinValue after logging.
        /// </summary>
        private static DateTime GetDate(string dateString)
        {
            var date = DateTime.MinValue;

            try
            {
                date = new DateTime(int.Parse(dateString.Substring(0, 4)), int.Parse(dateString.Substring(4, 2)), int.Parse(dateString.Substring(6, 2)));
            }
            catch (Exception e)
            {
                Tracer.Error(Namespace.TraceCategory, "Error while parsing date {0}", dateString);
                Tracer.ErrorException(Namespace.TraceCategory, e);
            }

            return date;
        }

        private static PaymentTerms GetPaymentTerms(TradePaymentTermsType[] specifiedTradePaymentTerms)
        {
            // Only the first payment terms entry is mapped. Null or empty input gives null rather
            // than an empty PaymentTerms.
            if (specifiedTradePaymentTerms == null || specifiedTradePaymentTerms.Length < 1)
            {
                return null;
            }

            var paymentTerms = new PaymentTerms();
            if (specifiedTradePaymentTerms[0].DueDateDateTime != null)
            {
                var dateString = specifiedTradePaymentTerms[0].DueDateDateTime.Value;
                paymentTerms.PaymentDate = GetDate(dateString);
            }

            if (specifiedTradePaymentTerms[0].Description != null)
            {
                // Description values are appended one after another with no separator, so "A" then
                // "B" give "AB".
                foreach (var description in specifiedTradePaymentTerms[0].Description)
                {
                    paymentTerms.PaymentNote += description.Value;
                }
            }

            return paymentTerms;
        }

        /// <summary>
        /// Falls back to Minimum whenever the first guideline parameter ID is missing, blank or
        /// unrecognized. Only the text after the last colon is compared, case-insensitively through
        /// ToLower. For example, "x:y:Extended" yields Extended, and a value with no colon is
        /// compared as a whole.
        /// </summary>
        private static Profile GetProfile(ExchangedDocumentContextType exchangedDocumentContextType)
        {
            var profile = Profile.Minimum;

            if (exchangedDocumentContextType != null &&
                exchangedDocumentContextType.GuidelineSpecifiedDocumentContextParameter != null &&
                exchangedDocumentContextType.GuidelineSpecifiedDocumentContextParameter.Length > 0 &&
                exchangedDocumentContextType.GuidelineSpecifiedDocumentContextParameter[0].ID != null)
            {
                var guidelineSpecifiedDocumentContextParameter = exchangedDocumentContextType.GuidelineSpecifiedDocumentContextParameter[0].ID;
                if (!string.IsNullOrWhiteSpace(guidelineSpecifiedDocumentContextParameter.Value))
                {
                    var parts = guidelineSpecifiedDocumentContextParameter.Value.Split(':');
                    switch (parts[parts.Length - 1].ToLower())
                    {
                        // The basic guideline maps to BasicWithoutLines.
                        case "basic":
                            profile = Profile.BasicWithoutLines;
                            break;
                        case "comfort":
                            profile = Profile.Comfort;
                            break;
                        case "extended":
                            profile = Profile.Extended;
                            break;
                        default:
                            profile = Profile.Minimum;
                            break;
                    }
                }
            }

            return profile;
        }

        /// <summary>
        /// Returns null when the party or its registration array is absent or empty. It returns an
        /// empty list when registrations exist but all lack an ID, so callers may see either
        /// result.
        /// </summary>
        private static IList<TaxRegistration> GetTaxRegistrations(TradePartyType tradeParty)
        {
            if (tradeParty == null || tradeParty.SpecifiedTaxRegistration == null || tradeParty.SpecifiedTaxRegistration.Length < 1)
            {
                return null;
            }

            var taxRegistrations = new List<TaxRegistration>();

            foreach (var tax in tradeParty.SpecifiedTaxRegistration)
            {
                if (tax.ID == null)
                {
                    continue;
                }

                // The scheme ID becomes Type and the ID text becomes Value, so the kind of
                // registration travels with its number.
                var taxRegistrationItem = new TaxRegistration
                {
                    Type = tax.ID.schemeID,
                    Value = tax.ID.Value,
                };
                taxRegistrations.Add(taxRegistrationItem);
            }

            return taxRegistrations;
        }

        /// <summary>
        /// A missing settlement, first payment means or IBAN ID raises a NullReferenceException,
        /// which is logged at information level and turns into null. Other exception types, such as
        /// the one from indexing an empty payment-means array, propagate to GetObject's catch.
        /// </summary>
        private static string GetBuyerIban(SupplyChainTradeSettlementType settlement)
        {
            try
            {
                if (settlement.SpecifiedTradeSettlementPaymentMeans[0].PayerPartyDebtorFinancialAccount != null)
                {
                    return settlement.SpecifiedTradeSettlementPaymentMeans[0].PayerPartyDebtorFinancialAccount.IBANID.Value;
                }
            }
            catch (NullReferenceException e)
            {
                Tracer.Information(Namespace.TraceCategory, "Error while searching for iban", e.Message);
            }

            return null;
        }

        /// <summary>
        /// Works like GetBuyerIban but reads the payee account. It checks the payment-means array
        /// for null first, so a missing array returns null without an exception.
        /// </summary>
        private static string GetSellerIban(SupplyChainTradeSettlementType settlement)
        {
            try
            {
                if (settlement.SpecifiedTradeSettlementPaymentMeans != null && settlement.SpecifiedTradeSettlementPaymentMeans[0].PayeePartyCreditorFinancialAccount != null)
                {
                    return settlement.SpecifiedTradeSettlementPaymentMeans[0].PayeePartyCreditorFinancialAccount.IBANID.Value;
                }
            }
            catch (NullReferenceException e)
            {
                Tracer.Information(Namespace.TraceCategory, "Error while searching for iban", e.Message);
            }

            return null;
        }

        /// <summary>
        /// Only the first address line is kept. A missing line, postcode or city leaves that field
        /// null. A missing country element throws NullReferenceException to the caller, where
        /// GetObject's catch ends the mapping.
        /// </summary>
        private static Address GetAddress(TradeAddressType addressType)
        {
            if (addressType == null)
            {
                return null;
            }

            return new Address
            {
                Street = addressType.LineOne?.Value,
                Postcode = addressType.PostcodeCode?.Value,
                City = addressType.CityName?.Value,
                CountryId = addressType.CountryID.Value,
            };
        }

        /// <summary>
        /// Null in, null out. Otherwise the value and the currency ID are taken over as given, with
        /// no conversion or rounding.
        /// </summary>
        private static Amount GetAmount(AmountType amountType)
        {
            if (amountType == null)
            {
                return null;
            }

            return new Amount
            {
                Value = amountType.Value,
                Currency = amountType.currencyID,
            };
        }

        /// <summary>
        /// Null in, null out. The unit code goes to Code and the numeric value to Content.
        /// </summary>
        private static Quantity GetQuantity(QuantityType quantityType)
        {
            if (quantityType == null)
            {
                return null;
            }

            return new Quantity
            {
                Code = quantityType.unitCode,
                Content = quantityType.Value,
            };
        }

        /// <summary>
        /// Returns null only for null input. Otherwise it returns a TradePrice holding whatever was
        /// filled before any exception, because errors are logged rather than thrown.
        /// </summary>
        private static TradePrice GetTradePrice(TradePriceType tradePriceType)
        {
            if (tradePriceType == null)
            {
                return null;
            }

            var tradePrice = new TradePrice();

            try
            {
                if (tradePriceType.ChargeAmount != null)
                {
                    tradePrice.ChargeAmount = new Amount
                    {
                        Currency = tradePriceType.ChargeAmount.currencyID,
                        Value = tradePriceType.ChargeAmount.Value,
                    };
                }

                if (tradePriceType.BasisQuantity != null)
                {
                    tradePrice.BasisQuantity = new Quantity
                    {
                        Code = tradePriceType.BasisQuantity.unitCode,
                        Content = tradePriceType.BasisQuantity.Value,
                    };
                }

                // Only the first allowance or charge is mapped. Its Indicator is always set, while
                // the reason and the actual amount are optional.
                if (tradePriceType.AppliedTradeAllowanceCharge != null && tradePriceType.AppliedTradeAllowanceCharge.Length > 0)
                {
                    tradePrice.AllowanceCharge = new AllowanceCharge
                    {
                        Indicator = tradePriceType.AppliedTradeAllowanceCharge[0].ChargeIndicator,
                    };

                    if (tradePriceType.AppliedTradeAllowanceCharge[0].Reason != null)
                    {
                        tradePrice.AllowanceCharge.Reason = tradePriceType.AppliedTradeAllowanceCharge[0].Reason.Value;
                    }

                    if (tradePriceType.AppliedTradeAllowanceCharge[0].ActualAmount != null)
                    {
                        tradePrice.AllowanceCharge.ActualAmount = new Amount
                        {
                            Value = tradePriceType.AppliedTradeAllowanceCharge[0].ActualAmount.Value,
                            Currency = tradePriceType.AppliedTradeAllowanceCharge[0].ActualAmount.currencyID,
                        };
                    }
                }
            }
            catch (Exception e)
            {
                Tracer.Error(Namespace.TraceCategory, "Error while getting trade price");
                Tracer.ErrorException(Namespace.TraceCategory, e);
            }

            return tradePrice;
        }

        /// <summary>
        /// Uses only the first tax entry, so an invoice or line with several rates reports just the
        /// first rate. ApplicablePercent is read directly; category, exemption reason and
        /// calculated amount are taken only when present.
        /// </summary>
        private static TradeTax GetTradeTax(TradeTaxType[] tradeTaxType)
        {
            if (tradeTaxType == null || tradeTaxType.Length < 1)
            {
                return null;
            }

            var tradeTax = new TradeTax
            {
                ApplicablePercent = tradeTaxType[0].ApplicablePercent,
            };

            if (tradeTaxType[0].CategoryCode != null)
            {
                tradeTax.CategoryCode = tradeTaxType[0].CategoryCode.Value;
            }

            if (tradeTaxType[0].ExemptionReason != null)
            {
                tradeTax.ExemptionReason = tradeTaxType[0].ExemptionReason.Value;
            }

            if (tradeTaxType[0].CalculatedAmount != null)
            {
                tradeTax.CalculatedAmount = tradeTaxType[0].CalculatedAmount.Value;
            }

            return tradeTax;
        }

        /// <summary>
        /// Requires a non-null argument. GetLineItem only calls it for lines that have a trade
        /// product, because GetObject skips the others. Each identifier keeps its scheme ID next to
        /// its value, and only the first origin country is used.
        /// </summary>
        private static TradeProduct GetTradeProduct(TradeProductType tradeProductType)
        {
            var tradeProduct = new TradeProduct();

            if (tradeProductType.Name != null)
            {
                tradeProduct.Name = tradeProductType.Name.Value;
            }

            if (tradeProductType.Description != null)
            {
                tradeProduct.Description = tradeProductType.Description.Value;
            }

            if (tradeProductType.GlobalID != null)
            {
                tradeProduct.GlobalId = new Identifier
                {
                    Value = tradeProductType.GlobalID.Value,
                    SchemeId = tradeProductType.GlobalID.schemeID,
                };
            }

            if (tradeProductType.BuyerAssignedID != null)
            {
                tradeProduct.BuyerAssignedId = new Identifier
                {
                    Value = tradeProductType.BuyerAssignedID.Value,
                    SchemeId = tradeProductType.BuyerAssignedID.schemeID,
                };
            }

            if (tradeProductType.SellerAssignedID != null)
            {
                tradeProduct.SellerAssignedId = new Identifier
                {
                    Value = tradeProductType.SellerAssignedID.Value,
                    SchemeId = tradeProductType.SellerAssignedID.schemeID,
                };
            }

            if (tradeProductType.OriginTradeCountry != null && tradeProductType.OriginTradeCountry.Length > 0)
            {
                tradeProduct.OriginTradeCountry = tradeProductType.OriginTradeCountry[0].ID.Value;
            }

            return tradeProduct;
        }

        /// <summary>
        /// Only the first note and its first content entry are used. A note without content still
        /// yields an object, with Text left unset.
        /// </summary>
        private static InvoiceLineItemNote GetNote(NoteType[] noteType)
        {
            if (noteType == null || noteType.Length < 1)
            {
                return null;
            }

            var invoiceLineItemNote = new InvoiceLineItemNote();

            if (noteType[0].Content != null && noteType[0].Content.Length > 0)
            {
                invoiceLineItemNote.Text = noteType[0].Content[0].Value;
            }

            if (noteType[0].SubjectCode != null)
            {
                invoiceLineItemNote.NoteId = noteType[0].SubjectCode.Value;
            }

            return invoiceLineItemNote;
        }

        /// <summary>
        /// Any exception while mapping a line, such as a non-numeric LineID in int.Parse or a
        /// missing net price, is logged and turns the whole line into null. GetObject then drops
        /// that line, and the other lines are unaffected.
        /// </summary>
        private static InvoiceLineItem GetLineItem(SupplyChainTradeLineItemType tradeLine)
        {
            try
            {
                var invoiceLineItem = new InvoiceLineItem();

                if (tradeLine.AssociatedDocumentLineDocument != null)
                {
                    invoiceLineItem.Position = int.Parse(tradeLine.AssociatedDocumentLineDocument.LineID.Value);
                    invoiceLineItem.Note = GetNote(tradeLine.AssociatedDocumentLineDocument.IncludedNote);
                }

                if (tradeLine.SpecifiedTradeProduct != null)
                {
                    if (tradeLine.SpecifiedTradeProduct.BuyerAssignedID != null)
                    {
                        invoiceLineItem.ProductId = tradeLine.SpecifiedTradeProduct.BuyerAssignedID.Value;
                    }

                    // The product name fills ProductDescription here and fills TradeProduct.Name
                    // again through GetTradeProduct below.
                    invoiceLineItem.ProductDescription = tradeLine.SpecifiedTradeProduct.Name.Value;
                }

                if (tradeLine.SpecifiedSupplyChainTradeAgreement != null)
                {
                    // PricePerUnit is the net price's charge amount, read directly. A line
                    // agreement without a net price therefore throws and the line is lost.
                    invoiceLineItem.PricePerUnit = tradeLine.SpecifiedSupplyChainTradeAgreement.NetPriceProductTradePrice.ChargeAmount.Value;
                    invoiceLineItem.GrossPrice = GetTradePrice(tradeLine.SpecifiedSupplyChainTradeAgreement.GrossPriceProductTradePrice);
                    invoiceLineItem.NetPrice = GetTradePrice(tradeLine.SpecifiedSupplyChainTradeAgreement.NetPriceProductTradePrice);
                }

                if (tradeLine.SpecifiedSupplyChainTradeDelivery != null)
                {
                    invoiceLineItem.BilledQuantity = GetQuantity(tradeLine.SpecifiedSupplyChainTradeDelivery.BilledQuantity);
                }

                if (tradeLine.SpecifiedSupplyChainTradeSettlement != null)
                {
                    invoiceLineItem.TradeTax = GetTradeTax(tradeLine.SpecifiedSupplyChainTradeSettlement.ApplicableTradeTax);
                    if (tradeLine.SpecifiedSupplyChainTradeSettlement.SpecifiedTradeSettlementMonetarySummation != null)
                    {
                        invoiceLineItem.MonetarySummation = new MonetarySummation
                        {
                            AllowanceTotalAmount = GetAmount(tradeLine.SpecifiedSupplyChainTradeSettlement.SpecifiedTradeSettlementMonetarySummation.AllowanceTotalAmount),
                            ChargeTotalAmount = GetAmount(tradeLine.SpecifiedSupplyChainTradeSettlement.SpecifiedTradeSettlementMonetarySummation.ChargeTotalAmount),
                            DuePayableAmount = GetAmount(tradeLine.SpecifiedSupplyChainTradeSettlement.SpecifiedTradeSettlementMonetarySummation.DuePayableAmount),
                            GrandTotalAmount = GetAmount(tradeLine.SpecifiedSupplyChainTradeSettlement.SpecifiedTradeSettlementMonetarySummation.GrandTotalAmount),
                            LineTotalAmount = GetAmount(tradeLine.SpecifiedSupplyChainTradeSettlement.SpecifiedTradeSettlementMonetarySummation.LineTotalAmount),
                            TaxBasisTotalAmount = GetAmount(tradeLine.SpecifiedSupplyChainTradeSettlement.SpecifiedTradeSettlementMonetarySummation.TaxBasisTotalAmount),
                            TaxTotalAmount = GetAmount(tradeLine.SpecifiedSupplyChainTradeSettlement.SpecifiedTradeSettlementMonetarySummation.TaxTotalAmount),
                            TotalPrepaidAmount = GetAmount(tradeLine.SpecifiedSupplyChainTradeSettlement.SpecifiedTradeSettlementMonetarySummation.TotalPrepaidAmount),
                        };
                    }
                }

                invoiceLineItem.TradeProduct = GetTradeProduct(tradeLine.SpecifiedTradeProduct);

                return invoiceLineItem;
            }
            catch (Exception e)
            {
                Tracer.ErrorException(Namespace.TraceCategory, e);
                // Note: Supress exception will result in a null-lineitem!
                return null;
            }
        }
    }
}
