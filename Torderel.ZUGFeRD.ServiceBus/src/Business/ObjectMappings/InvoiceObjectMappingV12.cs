/*
 * Builds the application's invoice object from a deserialized cross-industry invoice document,
 * tolerating missing nodes at every level. GetObject is the only entry point: it reads the header
 * and context first, stops early when there is no trade transaction, and then fills amounts,
 * dates, payment terms, parties with their bank accounts, document type, totals, tax and line
 * items through the private helpers. Each helper turns one source node into one business object
 * and returns null, a default or a partly filled object when its input is absent. Mapping errors
 * are logged through Tracer and never thrown to the caller, so a partly mapped invoice can come
 * back.
 */
using System;
using System.Collections.Generic;
using Torderel.Framework.Diagnostics;
using Torderel.ZUGFeRD.Interface.BusinessObjects;
using Torderel.ZUGFeRD.v12;
using Address = Torderel.ZUGFeRD.Interface.BusinessObjects.Address;
using Amount = Torderel.ZUGFeRD.Interface.BusinessObjects.Amount;
using DocumentType = Torderel.ZUGFeRD.Interface.BusinessObjects.DocumentType;
using Invoice = Torderel.ZUGFeRD.Interface.BusinessObjects.Invoice;
using MonetarySummation = Torderel.ZUGFeRD.Interface.BusinessObjects.MonetarySummation;
using PaymentTerms = Torderel.ZUGFeRD.Interface.BusinessObjects.PaymentTerms;
using TradeParty = Torderel.ZUGFeRD.Interface.BusinessObjects.TradeParty;
using TradePrice = Torderel.ZUGFeRD.Interface.BusinessObjects.TradePrice;
using TradeTax = Torderel.ZUGFeRD.Interface.BusinessObjects.TradeTax;

namespace Torderel.ZUGFeRD.ServiceBus.Business.ObjectMappings
{
    internal class InvoiceObjectMappingV12
    {
        /// <summary>
        /// Returns a non-null invoice even when mapping fails part way: the catch logs the
        /// exception and the fields set before the failure are kept. Profile and Number are set
        /// before the transaction check, so a document without a trade transaction yields an
        /// invoice holding only those two values and nothing else, not even the test flag.
        /// </summary>
        public static Invoice GetObject(CrossIndustryDocumentType deserializedObject)
        {
            var resultInvoice = new Invoice();

            try
            {
                resultInvoice.Profile = GetProfile(deserializedObject.SpecifiedExchangedDocumentContext);

                if (deserializedObject.HeaderExchangedDocument?.ID != null)
                {
                    resultInvoice.Number = deserializedObject.HeaderExchangedDocument.ID.Value;
                }

                if (deserializedObject.SpecifiedSupplyChainTradeTransaction == null)
                {
                    return resultInvoice;
                }

                // Read only after the transaction check, so IsTestInvoice keeps its default
                // whenever the early return above is taken.
                if (deserializedObject.SpecifiedExchangedDocumentContext?.TestIndicator != null)
                {
                    resultInvoice.IsTestInvoice = deserializedObject.SpecifiedExchangedDocumentContext.TestIndicator.Item;
                }

                SupplyChainTradeTransactionType trade = deserializedObject.SpecifiedSupplyChainTradeTransaction;
                SupplyChainTradeSettlementType settlement = trade.ApplicableSupplyChainTradeSettlement;

                // Amount takes both value and currency from the grand total; the invoice-level
                // Currency below is read separately from the settlement's currency code, so the
                // two can differ if the document disagrees with itself.
                if (settlement?.SpecifiedTradeSettlementMonetarySummation?.GrandTotalAmount != null)
                {
                    resultInvoice.Amount = new Amount
                    {
                        Value = settlement.SpecifiedTradeSettlementMonetarySummation.GrandTotalAmount.Value,
                        Currency = settlement.SpecifiedTradeSettlementMonetarySummation.GrandTotalAmount.currencyID
                    };
                }

                // A missing issue date leaves DateTime.MinValue, the same value GetDate returns
                // for an unparseable string, so callers cannot tell an absent date from a
                // malformed one.
                resultInvoice.InvoiceDate = deserializedObject.HeaderExchangedDocument?.IssueDateTime?.Item != null
                    ? GetDate(deserializedObject.HeaderExchangedDocument.IssueDateTime.Item.Value)
                    : DateTime.MinValue;

                if (settlement?.SpecifiedTradePaymentTerms != null)
                {
                    resultInvoice.PaymentTerms = GetPaymentTerms(settlement.SpecifiedTradePaymentTerms);
                }

                // Same rule as the invoice date: the delivery date is parsed only when every node
                // on the path exists, otherwise it is DateTime.MinValue.
                resultInvoice.OccurenceDate = trade.ApplicableSupplyChainTradeDelivery?.ActualDeliverySupplyChainEvent?.OccurrenceDateTime?.Item != null
                    ? GetDate(deserializedObject.SpecifiedSupplyChainTradeTransaction.ApplicableSupplyChainTradeDelivery
                              .ActualDeliverySupplyChainEvent.OccurrenceDateTime.Item.Value)
                    : DateTime.MinValue;

                if (settlement?.InvoiceCurrencyCode != null)
                {
                    resultInvoice.Currency = trade.ApplicableSupplyChainTradeSettlement.InvoiceCurrencyCode.Value;
                }

                if (trade.ApplicableSupplyChainTradeAgreement?.BuyerTradeParty != null)
                {
                    // The IBAN is added after the party is built because it lives in the
                    // settlement's payment means rather than in the party node; settlement may be
                    // null here and GetBuyerIban handles that by returning null.
                    resultInvoice.Buyer = GetTradeParty(trade.ApplicableSupplyChainTradeAgreement.BuyerTradeParty);
                    if (resultInvoice.Buyer != null)
                    {
                        resultInvoice.Buyer.IBAN = GetBuyerIban(settlement);
                    }
                }

                if (trade.ApplicableSupplyChainTradeAgreement?.SellerTradeParty != null)
                {
                    // Mirrors the buyer mapping, but takes the payee's creditor account instead of
                    // the payer's debtor account.
                    resultInvoice.Seller = GetTradeParty(trade.ApplicableSupplyChainTradeAgreement.SellerTradeParty);
                    if (resultInvoice.Seller != null)
                    {
                        resultInvoice.Seller.IBAN = GetSellerIban(settlement);
                    }
                }

                if (deserializedObject.HeaderExchangedDocument != null)
                {
                    resultInvoice.DocumentType = GetDocumentType(deserializedObject.HeaderExchangedDocument);
                }

                if (settlement?.SpecifiedTradeSettlementMonetarySummation != null)
                {
                    resultInvoice.MonetarySummation = GetMonetarySummation(settlement.SpecifiedTradeSettlementMonetarySummation);
                }

                if (settlement?.ApplicableTradeTax != null)
                {
                    resultInvoice.TradeTax = GetTradeTax(settlement.ApplicableTradeTax);
                }

                // A transaction without line items keeps Lines null, and so does one whose items
                // all lack a product.
                if (trade.IncludedSupplyChainTradeLineItem == null)
                {
                    return resultInvoice;
                }

                // Items without a product are skipped before GetLineItem is called, which
                // guarantees the non-null argument GetTradeProduct needs. The list is created
                // lazily, so Lines stays null rather than empty unless at least one item has a
                // product. Items whose mapping fails come back as null and are dropped, so source
                // order is kept but positions can have gaps.
                foreach (SupplyChainTradeLineItemType item in trade.IncludedSupplyChainTradeLineItem)
                {
                    if (item.SpecifiedTradeProduct == null)
                    {
                        continue;
                    }

                    if (resultInvoice.Lines == null)
                    {
                        resultInvoice.Lines = new List<InvoiceLineItem>();
                    }

                    var tempItem = GetLineItem(item);
                    if (tempItem != null)
                    {
                        resultInvoice.Lines.Add(tempItem);
                    }
                }
            }
            catch (Exception e)
            {
                Tracer.Error(Namespace.TraceCategory, "Error while generating business object");
                Tracer.ErrorException(Namespace.TraceCategory, e);
            }

            return resultInvoice;
        }

        /// <summary>
        /// Always returns a new party; only the name is guarded, and address and tax registrations
        /// come back null when absent. The argument itself must be non-null, and GetObject checks
        /// that before calling.
        /// </summary>
        private static TradeParty GetTradeParty(TradePartyType tradePartyType)
        {
            var result = new TradeParty();
            if (tradePartyType.Name != null)
            {
                result.Name = tradePartyType.Name.Value;
            }

            result.Address = GetAddress(tradePartyType.PostalTradeAddress);
            result.TaxRegistrations = GetTaxRegistrations(tradePartyType);
            return result;
        }

        /// <summary>
        /// Expects the first eight characters to hold a compact year, month and day: characters 0
        /// to 3 are the year, 4 and 5 the month and 6 and 7 the day, with anything after them
        /// ignored. A string shorter than eight characters, non-digit text or an out-of-range month
        /// or day throws inside the try, is logged with the raw string and yields
        /// DateTime.MinValue.
        /// </summary>
        private static DateTime GetDate(string dateString)
        {
            DateTime result = DateTime.MinValue;
            try
            {
                result = new DateTime(int.Parse(dateString.Substring(0, 4)),
                    int.Parse(dateString.Substring(4, 2)),
                    int.Parse(dateString.Substring(6, 2)));
            }
            catch (Exception e)
            {
                Tracer.Error(Namespace.TraceCategory, "Error while parsing date {0}", dateString);
                Tracer.ErrorException(Namespace.TraceCategory, e);
            }

            return result;
        }

        /// <summary>
        /// Only the first payment terms entry is read; any further entries are ignored. Returns
        /// null for a null or empty array.
        /// </summary>
        private static PaymentTerms GetPaymentTerms(TradePaymentTermsType[] specifiedTradePaymentTerms)
        {
            if (specifiedTradePaymentTerms == null || specifiedTradePaymentTerms.Length < 1)
            {
                return null;
            }

            var paymentTerms = new PaymentTerms();

            if (specifiedTradePaymentTerms[0].DueDateDateTime?.Item?.Value != null)
            {
                paymentTerms.PaymentDate = GetDate(specifiedTradePaymentTerms[0].DueDateDateTime.Item.Value);
            }

            if (specifiedTradePaymentTerms[0].Description != null)
            {
                // Description parts are appended with no separator. PaymentNote starts as null and
                // C# concatenation treats null as empty, so the first part becomes the whole note,
                // and two parts "a" and "b" give "ab".
                foreach (var textType in specifiedTradePaymentTerms[0].Description)
                {
                    paymentTerms.PaymentNote += textType.Value;
                }
            }

            return paymentTerms;
        }

        /// <summary>
        /// Chooses the profile from the last colon-separated segment of the guideline ID, compared
        /// case-insensitively. For example "x:y:Comfort" splits into three segments, the last one
        /// lowercases to "comfort" and maps to Profile.Comfort; an ID without colons is compared as
        /// a whole. Missing context, a missing ID, a blank value or an unmatched segment all give
        /// Profile.Unknown.
        /// </summary>
        private static Profile GetProfile(ExchangedDocumentContextType exchangedDocumentContextType)
        {
            Profile result = Profile.Unknown;
            if (exchangedDocumentContextType?.GuidelineSpecifiedDocumentContextParameter != null && exchangedDocumentContextType.GuidelineSpecifiedDocumentContextParameter.ID != null)
            {
                IDType rawProfile = exchangedDocumentContextType.GuidelineSpecifiedDocumentContextParameter.ID;

                if (!string.IsNullOrWhiteSpace(rawProfile.Value))
                {
                    string[] tags = rawProfile.Value.Split(':');
                    switch (tags[tags.Length - 1].ToLower())
                    {
                        case "basic":
                            result = Profile.Basic;
                            break;
                        case "comfort":
                            result = Profile.Comfort;
                            break;
                        case "extended":
                            result = Profile.Extended;
                            break;
                        default:
                            result = Profile.Unknown;
                            break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Returns null when the party or its registration array is missing or empty. Registrations
        /// without an ID are skipped, so the result can be an empty list when every entry lacks
        /// one; the scheme ID becomes Type and the ID text becomes Value.
        /// </summary>
        private static IList<TaxRegistration> GetTaxRegistrations(TradePartyType tradeParty)
        {
            if (tradeParty == null
                || tradeParty.SpecifiedTaxRegistration == null
                || tradeParty.SpecifiedTaxRegistration.Length < 1)
            {
                return null;
            }
            var resultList = new List<TaxRegistration>();
            foreach (TaxRegistrationType taxRegistrationType in tradeParty.SpecifiedTaxRegistration)
            {
                if (taxRegistrationType.ID != null)
                {
                    var taxRegistration = new TaxRegistration
                    {
                        Type = taxRegistrationType.ID.schemeID,
                        Value = taxRegistrationType.ID.Value
                    };
                    resultList.Add(taxRegistration);
                }
            }

            return resultList;
        }

        /// <summary>
        /// Reads the payer's debtor account from the first payment means only. A null settlement
        /// throws NullReferenceException on the first dereference, which is caught, logged at
        /// information level and turned into null, the same result as when no account or IBAN is
        /// present.
        /// </summary>
        private static string GetBuyerIban(SupplyChainTradeSettlementType settlement)
        {
            try
            {
                if (settlement.SpecifiedTradeSettlementPaymentMeans != null &&
                    settlement.SpecifiedTradeSettlementPaymentMeans.Length > 0)
                {
                    DebtorFinancialAccountType debtor = settlement.SpecifiedTradeSettlementPaymentMeans[0]
                        .PayerPartyDebtorFinancialAccount;
                    if (debtor?.IBANID != null)
                    {
                        return debtor.IBANID.Value;
                    }
                }
            }
            catch (NullReferenceException NullReferenceException)
            {
                Tracer.Information(Namespace.TraceCategory, "Error while searching for iban",
                    NullReferenceException.Message);
            }

            return null;
        }

        /// <summary>
        /// Same lookup as GetBuyerIban but on the payee's creditor account of the first payment
        /// means; a null settlement, no payment means or no IBAN all give null.
        /// </summary>
        private static string GetSellerIban(SupplyChainTradeSettlementType settlement)
        {
            try
            {
                if (settlement.SpecifiedTradeSettlementPaymentMeans != null &&
                    settlement.SpecifiedTradeSettlementPaymentMeans.Length > 0)
                {
                    CreditorFinancialAccountType creditor = settlement.SpecifiedTradeSettlementPaymentMeans[0]
                        .PayeePartyCreditorFinancialAccount;
                    if (creditor?.IBANID != null)
                    {
                        return creditor.IBANID.Value;
                    }
                }
            }
            catch (NullReferenceException NullReferenceException)
            {
                Tracer.Information(Namespace.TraceCategory, "Error while searching for iban",
                    NullReferenceException.Message);
            }

            return null;
        }

        /// <summary>
        /// Returns null only when the address node is missing; otherwise each field is copied
        /// separately and stays null when its own node is absent, so an address with all fields
        /// null is possible.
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
                CountryId = addressType.CountryID?.Value
            };
        }

        /// <summary>
        /// Always returns a document type object. TypeId is set only when the type code parses as a
        /// whole integer: "42" gives 42, while "42A" or an empty code leave TypeId at its default.
        /// </summary>
        private static DocumentType GetDocumentType(ExchangedDocumentType headerExchangedDocument)
        {
            var result = new DocumentType();
            if (headerExchangedDocument.TypeCode != null &&
                int.TryParse(headerExchangedDocument.TypeCode.Value, out int number))
            {
                result.TypeId = number;
            }

            if (headerExchangedDocument.Name != null)
            {
                result.Name = headerExchangedDocument.Name.Value;
            }

            return result;
        }

        /// <summary>
        /// Used for both the invoice totals and each line's totals. Every amount is mapped
        /// independently through GetAmount, so a summation with only a grand total has the other
        /// seven amounts null.
        /// </summary>
        private static MonetarySummation GetMonetarySummation(
            TradeSettlementMonetarySummationType summation)
        {
            if (summation == null)
            {
                return null;
            }

            return new MonetarySummation
            {
                AllowanceTotalAmount = GetAmount(summation.AllowanceTotalAmount),
                ChargeTotalAmount = GetAmount(summation.ChargeTotalAmount),
                DuePayableAmount = GetAmount(summation.DuePayableAmount),
                GrandTotalAmount = GetAmount(summation.GrandTotalAmount),
                LineTotalAmount = GetAmount(summation.LineTotalAmount),
                TaxBasisTotalAmount = GetAmount(summation.TaxBasisTotalAmount),
                TaxTotalAmount = GetAmount(summation.TaxTotalAmount),
                TotalPrepaidAmount = GetAmount(summation.TotalPrepaidAmount)
            };
        }

        /// <summary>
        /// Copies value and currency ID unchanged; a null input gives null rather than a zero
        /// amount, so absent and zero stay distinguishable.
        /// </summary>
        private static Amount GetAmount(AmountType amountType)
        {
            return amountType != null
                ? new Amount {Value = amountType.Value, Currency = amountType.currencyID}
                : null;
        }

        /// <summary>
        /// Unit code and value are copied unchanged; null input gives null.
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
                Content = quantityType.Value
            };
        }

        /// <summary>
        /// Returns null only for a null price. Charge amount, basis quantity and allowance or
        /// charge are each optional; if anything throws, the error is logged and the price mapped
        /// so far is returned instead of null.
        /// </summary>
        private static TradePrice GetTradePrice(TradePriceType tradePriceType)
        {
            if (tradePriceType == null)
            {
                return null;
            }

            var result = new TradePrice();
            try
            {
                if (tradePriceType.ChargeAmount != null)
                {
                    result.ChargeAmount = new Amount
                    {
                        Currency = tradePriceType.ChargeAmount.currencyID,
                        Value = tradePriceType.ChargeAmount.Value
                    };
                }

                if (tradePriceType.BasisQuantity != null)
                {
                    result.BasisQuantity = new Quantity
                    {
                        Code = tradePriceType.BasisQuantity.unitCode,
                        Content = tradePriceType.BasisQuantity.Value
                    };
                }

                // Only the first allowance or charge is mapped. A missing charge indicator counts
                // as false, so such an entry is treated as an allowance rather than a charge.
                if (tradePriceType.AppliedTradeAllowanceCharge != null &&
                    tradePriceType.AppliedTradeAllowanceCharge.Length > 0)
                {
                    result.AllowanceCharge = new AllowanceCharge
                    {
                        Indicator = tradePriceType.AppliedTradeAllowanceCharge[0].ChargeIndicator?.Item ?? false
                    };

                    if (tradePriceType.AppliedTradeAllowanceCharge[0].Reason != null)
                    {
                        result.AllowanceCharge.Reason = tradePriceType.AppliedTradeAllowanceCharge[0].Reason.Value;
                    }

                    if (tradePriceType.AppliedTradeAllowanceCharge[0].ActualAmount != null)
                    {
                        result.AllowanceCharge.ActualAmount = new Amount
                        {
                            Value = tradePriceType.AppliedTradeAllowanceCharge[0].ActualAmount.Value,
                            Currency =
                                tradePriceType.AppliedTradeAllowanceCharge[0].ActualAmount.currencyID
                        };
                    }
                }
            }
            catch (Exception e)
            {
                Tracer.Error(Namespace.TraceCategory, "Error while getting trade price");
                Tracer.ErrorException(Namespace.TraceCategory, e);
            }
            return result;
        }

        /// <summary>
        /// Only the first tax entry is mapped, both for the invoice and for each line. Returns null
        /// for a null or empty array.
        /// </summary>
        private static TradeTax GetTradeTax(TradeTaxType[] tradeTaxType)
        {
            if (tradeTaxType == null || tradeTaxType.Length < 1)
            {
                return null;
            }

            // An absent percent becomes decimal.MinValue rather than zero, so a real zero-percent
            // rate stays distinguishable from a missing one, and consumers must check for that
            // value before computing with it.
            var tax = new TradeTax
            {
                ApplicablePercent = tradeTaxType[0].ApplicablePercent?.Value ?? decimal.MinValue
            };

            if (tradeTaxType[0].CategoryCode != null)
            {
                tax.CategoryCode = tradeTaxType[0].CategoryCode.Value;
            }

            if (tradeTaxType[0].ExemptionReason != null)
            {
                tax.ExemptionReason = tradeTaxType[0].ExemptionReason.Value;
            }

            if (tradeTaxType[0].CalculatedAmount != null)
            {
                tax.CalculatedAmount = tradeTaxType[0].CalculatedAmount.Value;
            }

            return tax;
        }

        /// <summary>
        /// Dereferences its argument without a null check, so callers must pass a product;
        /// GetLineItem is only reached for items that have one. Each identifier keeps its scheme ID
        /// next to its value.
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
                tradeProduct.GlobalId = new Identifier {Value = tradeProductType.GlobalID.Value, SchemeId = tradeProductType.GlobalID.schemeID};
            }

            if (tradeProductType.BuyerAssignedID != null)
            {
                tradeProduct.BuyerAssignedId = new Identifier
                    {Value = tradeProductType.BuyerAssignedID.Value, SchemeId = tradeProductType.BuyerAssignedID.schemeID};
            }

            if (tradeProductType.SellerAssignedID != null)
            {
                tradeProduct.SellerAssignedId = new Identifier
                    {Value = tradeProductType.SellerAssignedID.Value, SchemeId = tradeProductType.SellerAssignedID.schemeID};
            }

            // Only the first origin country is taken, and only when it carries an ID.
            if (tradeProductType.OriginTradeCountry != null && tradeProductType.OriginTradeCountry.Length > 0 &&
                tradeProductType.OriginTradeCountry[0].ID != null)
            {
                tradeProduct.OriginTradeCountry = tradeProductType.OriginTradeCountry[0].ID.Value;
            }

            return tradeProduct;
        }

        /// <summary>
        /// Maps only the first note and only the first content part of that note; further notes and
        /// parts are ignored. Returns null for a null or empty array, while a note without content
        /// or subject code yields an object with null fields.
        /// </summary>
        private static InvoiceLineItemNote GetNote(NoteType[] noteType)
        {
            if (noteType == null || noteType.Length < 1)
            {
                return null;
            }

            var note = new InvoiceLineItemNote();

            if (noteType[0].Content != null && noteType[0].Content.Length > 0)
            {
                note.Text = noteType[0].Content[0].Value;
            }

            if (noteType[0].SubjectCode != null)
            {
                note.NoteId = noteType[0].SubjectCode.Value;
            }

            return note;
        }

        /// <summary>
        /// Maps one line item in a single try block, so any exception in this method or in a helper
        /// without its own handler makes the whole line null, and GetObject then drops it.
        /// GetTradePrice catches its own errors, so a faulty price gives a partly filled price
        /// instead of losing the line.
        /// </summary>
        private static InvoiceLineItem GetLineItem(SupplyChainTradeLineItemType tradeLine)
        {
            try
            {
                var lineItem = new InvoiceLineItem();
                if (tradeLine.AssociatedDocumentLineDocument != null)
                {
                    // Position is set only when the line ID parses as a whole integer: "10" gives
                    // 10, while "10a" leaves the default.
                    if (tradeLine.AssociatedDocumentLineDocument.LineID != null &&
                        int.TryParse(tradeLine.AssociatedDocumentLineDocument.LineID.Value, out int intValue))
                    {
                        lineItem.Position = intValue;
                    }

                    lineItem.Note = GetNote(tradeLine.AssociatedDocumentLineDocument.IncludedNote);
                }

                if (tradeLine.SpecifiedTradeProduct != null)
                {
                    // The flat product fields use the buyer-assigned ID and the product name; the
                    // full product, with all three identifiers, is mapped again into TradeProduct
                    // at the end.
                    if (tradeLine.SpecifiedTradeProduct.BuyerAssignedID != null)
                    {
                        lineItem.ProductId = tradeLine.SpecifiedTradeProduct.BuyerAssignedID.Value;
                    }

                    if (tradeLine.SpecifiedTradeProduct.Name != null)
                    {
                        lineItem.ProductDescription = tradeLine.SpecifiedTradeProduct.Name.Value;
                    }
                }

                if (tradeLine.SpecifiedSupplyChainTradeAgreement != null)
                {
                    // PricePerUnit is the bare net charge amount without its currency; the same
                    // net price is mapped in full, with currency, quantity and allowance, into
                    // NetPrice below.
                    if (tradeLine.SpecifiedSupplyChainTradeAgreement.NetPriceProductTradePrice != null &&
                        tradeLine.SpecifiedSupplyChainTradeAgreement.NetPriceProductTradePrice.ChargeAmount != null)
                    {
                        lineItem.PricePerUnit = tradeLine.SpecifiedSupplyChainTradeAgreement.NetPriceProductTradePrice
                            .ChargeAmount.Value;
                    }

                    lineItem.GrossPrice =
                        GetTradePrice(tradeLine.SpecifiedSupplyChainTradeAgreement.GrossPriceProductTradePrice);
                    lineItem.NetPrice =
                        GetTradePrice(tradeLine.SpecifiedSupplyChainTradeAgreement.NetPriceProductTradePrice);
                }

                if (tradeLine.SpecifiedSupplyChainTradeDelivery != null)
                {
                    lineItem.BilledQuantity =
                        GetQuantity(tradeLine.SpecifiedSupplyChainTradeDelivery.BilledQuantity);
                }

                if (tradeLine.SpecifiedSupplyChainTradeSettlement != null)
                {
                    // Line tax and line totals use the same helpers as the invoice level, so the
                    // same first-entry-only and null-when-absent rules apply here.
                    lineItem.TradeTax = GetTradeTax(tradeLine.SpecifiedSupplyChainTradeSettlement
                        .ApplicableTradeTax);
                    lineItem.MonetarySummation = GetMonetarySummation(tradeLine
                        .SpecifiedSupplyChainTradeSettlement.SpecifiedTradeSettlementMonetarySummation);
                }

                // Safe to call without a check because GetObject only calls this method for items
                // that have a product; a caller that skips that check sends the line into the
                // catch below and loses it.
                lineItem.TradeProduct = GetTradeProduct(tradeLine.SpecifiedTradeProduct);
                return lineItem;
            }
            catch (Exception e)
            {
                Tracer.Error(Namespace.TraceCategory, "Error while mapping Inovice XML LineItem Data to LineItem of BusinessObject");
                Tracer.ErrorException(Namespace.TraceCategory, e);
                return null;
            }
        }
    }
}
