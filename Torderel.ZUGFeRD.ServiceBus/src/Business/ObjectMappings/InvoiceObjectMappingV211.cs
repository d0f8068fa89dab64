/*
 * Turns a deserialized cross-industry invoice tree into the application's Invoice business object.
 * GetObject is the only entry point. It walks the document context, the exchanged document and the
 * trade transaction, and hands each sub-tree to a private static helper that maps one generated
 * type onto one business type. The invoice currency from the header settlement is read once and
 * passed down to the amount helpers as the fallback for amounts that carry no currency attribute
 * of their own. Exceptions are caught and logged through Tracer at several levels, so a failure
 * leaves a partly filled object instead of propagating, and no state survives between calls.
 */
using System;
using System.Collections.Generic;
using Torderel.Framework.Diagnostics;
using Torderel.ZUGFeRD.Interface;
using Torderel.ZUGFeRD.Interface.BusinessObjects;
using Torderel.ZUGFeRD.ServiceBus.Business;
using Torderel.ZUGFeRD.v211;
using Amount = Torderel.ZUGFeRD.Interface.BusinessObjects.Amount;

namespace Torderel.ZUGFeRD.ServiceBus.Business.ObjectMappings
{
    /// <summary>
    /// Stateless mapper: every member is static, so nothing is shared between invoices and the
    /// shown code never creates an instance.
    /// </summary>
    internal class InvoiceObjectMappingV211
    {
        /// <summary>
        /// The Invoice is created before the try block, so the caller always gets an object back,
        /// never an exception. If mapping fails partway, every property assigned before the failure
        /// keeps its value. A null deserializedObject throws on the first property access inside
        /// the try, is logged, and yields an empty Invoice.
        /// </summary>
        public static Interface.BusinessObjects.Invoice GetObject(CrossIndustryInvoiceType deserializedObject)
        {
            Invoice invoice = new Invoice();

            try
            {
                // The profile and the number are read before the transaction check, so a document
                // with no trade transaction still carries both.
                invoice.Profile = GetProfile(deserializedObject.ExchangedDocumentContext);

                // The nested checks leave Number at its default when the exchanged document or its
                // ID is absent.
                if (deserializedObject.ExchangedDocument != null)
                    if (deserializedObject.ExchangedDocument.ID != null)
                    {
                        invoice.Number = deserializedObject.ExchangedDocument.ID.Value;
                    }

                // Early exit: without a trade transaction only Profile and Number are set, and the
                // test flag, currency, dates, parties and lines keep their defaults.
                if (deserializedObject.SupplyChainTradeTransaction == null)
                {
                    return invoice;
                }
                else
                {
                    if (deserializedObject.ExchangedDocumentContext != null && deserializedObject.ExchangedDocumentContext.TestIndicator != null)
                    {
                        // Item holds the indicator's value and is copied into the flag as it is.
                        // The flag is only ever set when the context and its TestIndicator both
                        // exist.
                        invoice.IsTestInvoice = deserializedObject.ExchangedDocumentContext.TestIndicator.Item;
                    }

                    SupplyChainTradeTransactionType supplyChainTrade = deserializedObject.SupplyChainTradeTransaction;

                    HeaderTradeSettlementType applicableTradeSettlement = supplyChainTrade.ApplicableHeaderTradeSettlement;
                    // Stays null unless the header settlement has a currency code. Every later
                    // amount mapping gets it as the fallback: with the header code "EUR" and a
                    // total that has no currencyID, the resulting Amount.Currency is "EUR".
                    string globalInvoiceCurreny = null;
                    if (applicableTradeSettlement != null && applicableTradeSettlement.InvoiceCurrencyCode != null)
                    {
                        // The chained assignment fills the invoice property and the local fallback
                        // with the same string form of the code's Value.
                        invoice.Currency = globalInvoiceCurreny = applicableTradeSettlement.InvoiceCurrencyCode.Value.ToString();
                    }

                    if (applicableTradeSettlement != null && applicableTradeSettlement.SpecifiedTradeSettlementHeaderMonetarySummation != null
                        && applicableTradeSettlement.SpecifiedTradeSettlementHeaderMonetarySummation.GrandTotalAmount != null)
                    {
                        // Only the first GrandTotalAmount entry is read, and its own currencyID
                        // takes priority over the header fallback. A non-null but empty array
                        // throws here, and the outer catch ends mapping with only the profile,
                        // number, test flag and currency set.
                        invoice.Amount = new Amount
                        {
                            Value = applicableTradeSettlement.SpecifiedTradeSettlementHeaderMonetarySummation.GrandTotalAmount[0].Value,
                            Currency = applicableTradeSettlement.SpecifiedTradeSettlementHeaderMonetarySummation.GrandTotalAmount[0].currencyID ?? globalInvoiceCurreny
                        };
                    }

                    // One local serves for both the issue date and the delivery date. Each is
                    // assigned to the invoice before the variable is reused.
                    DateTime date;
                    // Item is cast to DateTimeTypeDateTimeString, so an item of any other type
                    // throws and the outer catch stops mapping. A missing issue date becomes
                    // DateTime.MinValue, which is also what GetDate returns for text it cannot
                    // parse, so the two cases look the same afterwards.
                    if (deserializedObject.ExchangedDocument != null
                        && deserializedObject.ExchangedDocument.IssueDateTime != null
                        && deserializedObject.ExchangedDocument.IssueDateTime.Item != null)
                        date = GetDate(((DateTimeTypeDateTimeString)deserializedObject.ExchangedDocument.IssueDateTime.Item).Value);
                    else
                        date = DateTime.MinValue;

                    invoice.InvoiceDate = date;

                    // Only the payment terms array is checked here. GetPaymentTerms itself returns
                    // null for an empty array and reads only the first entry.
                    if (applicableTradeSettlement != null && applicableTradeSettlement.SpecifiedTradePaymentTerms != null)
                    {
                        invoice.PaymentTerms = GetPaymentTerms(applicableTradeSettlement.SpecifiedTradePaymentTerms);
                    }

                    // The delivery date comes from the actual delivery event, with the same cast
                    // and the same DateTime.MinValue fallback as the issue date.
                    if (supplyChainTrade.ApplicableHeaderTradeDelivery != null
                        && supplyChainTrade.ApplicableHeaderTradeDelivery.ActualDeliverySupplyChainEvent != null
                        && supplyChainTrade.ApplicableHeaderTradeDelivery.ActualDeliverySupplyChainEvent.OccurrenceDateTime != null
                        && supplyChainTrade.ApplicableHeaderTradeDelivery.ActualDeliverySupplyChainEvent.OccurrenceDateTime.Item != null)
                        date = GetDate(((DateTimeTypeDateTimeString)deserializedObject.SupplyChainTradeTransaction.ApplicableHeaderTradeDelivery.ActualDeliverySupplyChainEvent.OccurrenceDateTime.Item).Value);
                    else
                        date = DateTime.MinValue;

                    invoice.OccurenceDate = date;

                    // The buyer's IBAN is taken from the payer's debtor account of the first
                    // payment means, not from the trade party itself.
                    if (supplyChainTrade.ApplicableHeaderTradeAgreement != null && supplyChainTrade.ApplicableHeaderTradeAgreement.BuyerTradeParty != null)
                    {
                        invoice.Buyer = GetTradeParty(supplyChainTrade.ApplicableHeaderTradeAgreement.BuyerTradeParty);
                        // GetTradeParty either returns a new object or throws, so this check
                        // passes every time it is reached.
                        if (invoice.Buyer != null)
                        {
                            // applicableTradeSettlement may be null here. In that case
                            // GetBuyerIban hits a NullReferenceException, catches it, logs it at
                            // information level and returns null, so the buyer keeps no IBAN.
                            invoice.Buyer.IBAN = GetBuyerIban(applicableTradeSettlement);
                        }
                    }

                    if (supplyChainTrade.ApplicableHeaderTradeAgreement != null && supplyChainTrade.ApplicableHeaderTradeAgreement.SellerTradeParty != null)
                    {
                        // The seller's IBAN comes from the payee's creditor account of the same
                        // first payment means, the counterpart of the buyer lookup.
                        invoice.Seller = GetTradeParty(supplyChainTrade.ApplicableHeaderTradeAgreement.SellerTradeParty);
                        if (invoice.Seller != null)
                        {
                            invoice.Seller.IBAN = GetSellerIban(applicableTradeSettlement);
                        }

                    }

                    if (deserializedObject.ExchangedDocument != null)
                    {
                        // The document type is mapped only when the exchanged document exists.
                        // GetDocumentType sets TypeId only when the type code reads as an integer.
                        invoice.DocumentType = GetDocumentType(deserializedObject.ExchangedDocument);
                    }

                    if (applicableTradeSettlement != null && applicableTradeSettlement.SpecifiedTradeSettlementHeaderMonetarySummation != null)
                    {
                        // The header currency is passed so that every total without a currencyID
                        // inherits it.
                        invoice.MonetarySummation = GetMonetarySummation(applicableTradeSettlement.SpecifiedTradeSettlementHeaderMonetarySummation, globalInvoiceCurreny);
                    }

                    if (applicableTradeSettlement != null && applicableTradeSettlement.ApplicableTradeTax != null)
                    {
                        // Only the first header tax entry is mapped; further tax breakdowns in the
                        // array are ignored.
                        invoice.TradeTax = GetTradeTax(applicableTradeSettlement.ApplicableTradeTax);
                    }

                    // Lines stays null, not an empty list, when no item has a product, because the
                    // list is created lazily inside the loop.
                    if (supplyChainTrade.IncludedSupplyChainTradeLineItem != null)
                    {
                        foreach (var supplyChainTradeLineItem in supplyChainTrade.IncludedSupplyChainTradeLineItem)
                        {
                            // Items without a SpecifiedTradeProduct are skipped entirely. Only
                            // this guard keeps the unconditional GetTradeProduct call inside
                            // GetLineItem from receiving null.
                            if (supplyChainTradeLineItem.SpecifiedTradeProduct != null)
                            {
                                if (invoice.Lines == null)
                                    invoice.Lines = new List<InvoiceLineItem>();
                                var invoiceLineItem = GetLineItem(supplyChainTradeLineItem, globalInvoiceCurreny);
                                // GetLineItem returns null when its own mapping throws, so a
                                // broken line is dropped and the remaining lines are still mapped.
                                if (invoiceLineItem != null)
                                    invoice.Lines.Add(invoiceLineItem);
                            }
                        }
                    }

                }

            }
            catch (Exception e)
            {
                // A generic message is logged first and the exception second. The invoice is then
                // returned with whatever was assigned before the failure.
                Tracer.Error(Namespace.TraceCategory, "Error while generating business object");
                Tracer.ErrorException(Namespace.TraceCategory, e);
            }
            return invoice;
        }

        /// <summary>
        /// Always builds a new party. Address and TaxRegistrations may come back null, and a null
        /// argument would throw, which both callers rule out by checking first.
        /// </summary>
        private static TradeParty GetTradeParty(TradePartyType tradePartyType)
        {
            TradeParty tradeParty = new TradeParty();
            if (tradePartyType.Name != null)
            {
                tradeParty.Name = tradePartyType.Name.Value;
            }
            tradeParty.Address = GetAddress(tradePartyType.PostalTradeAddress);
            tradeParty.TaxRegistrations = GetTaxRegistrations(tradePartyType);
            return tradeParty;
        }

        /// <summary>
        /// Reads the first eight characters as year (positions 0 to 3), month (4 to 5) and day (6
        /// to 7); anything after them is ignored. Null or shorter text, non-digits or an impossible
        /// day or month throw inside the try. The error is logged and DateTime.MinValue is
        /// returned, so callers never see the exception.
        /// </summary>
        private static DateTime GetDate(string dateString)
        {
            DateTime date = DateTime.MinValue;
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

        /// <summary>
        /// Returns null for a missing or empty array; otherwise only the first term is mapped.
        /// </summary>
        private static PaymentTerms GetPaymentTerms(TradePaymentTermsType[] specifiedTradePaymentTerms)
        {
            if (specifiedTradePaymentTerms == null || specifiedTradePaymentTerms.Length < 1)
            {
                return null;
            }
            var paymentTerms = new PaymentTerms();
            if (specifiedTradePaymentTerms[0].DueDateDateTime != null)
            {
                if (specifiedTradePaymentTerms[0].DueDateDateTime.Item != null)
                {
                    // The due date item is cast to DateTimeTypeDateTimeString, so another item
                    // type throws to the caller's catch. PaymentDate is set only when the text is
                    // non-null.
                    var dateString = ((DateTimeTypeDateTimeString)specifiedTradePaymentTerms[0].DueDateDateTime.Item).Value;
                    if (dateString != null)
                    {
                        paymentTerms.PaymentDate = GetDate(dateString);
                    }
                }
            }

            if (specifiedTradePaymentTerms[0].Description != null)
            {
                // The first term's description is appended to PaymentNote on the fresh object
                // rather than assigned to it.
                paymentTerms.PaymentNote += specifiedTradePaymentTerms[0].Description.Value;
            }
            return paymentTerms;
        }

        /// <summary>
        /// Takes the text after the last colon of the guideline ID and matches it without regard to
        /// case. For example, "a:b:Comfort" splits into three parts, the last is "Comfort", its
        /// lowercase "comfort" gives Profile.Comfort. A value with no colon is matched whole, and
        /// anything missing, blank or unrecognized gives Profile.Unknown.
        /// </summary>
        private static Profile GetProfile(ExchangedDocumentContextType exchangedDocumentContextType)
        {
            Profile profile = Profile.Unknown;
            if (exchangedDocumentContextType != null)
            {
                if (exchangedDocumentContextType.GuidelineSpecifiedDocumentContextParameter != null)
                {
                    if (exchangedDocumentContextType.GuidelineSpecifiedDocumentContextParameter.ID != null)
                    {
                        IDType guidelineParameter = exchangedDocumentContextType.GuidelineSpecifiedDocumentContextParameter.ID;
                        if (!string.IsNullOrWhiteSpace(guidelineParameter.Value))
                        {
                            var parts = guidelineParameter.Value.Split(':');
                            string typeId = parts[parts.Length - 1];
                            switch (typeId.ToLower())
                            {
                                case "basic":
                                    profile = Profile.Basic;
                                    break;
                                case "comfort":
                                case "2017":
                                    profile = Profile.Comfort;
                                    break;
                                case "extended":
                                    profile = Profile.Extended;
                                    break;
                                default:
                                    profile = Profile.Unknown;
                                    break;
                            }
                        }
                    }
                }
            }
            return profile;
        }

        /// <summary>
        /// Returns null for a null party or a missing or empty array. If entries exist but none has
        /// an ID, the result is an empty list rather than null. The scheme ID becomes Type and the
        /// ID text becomes Value, in the order given.
        /// </summary>
        private static IList<TaxRegistration> GetTaxRegistrations(TradePartyType tradeParty)
        {
            if (tradeParty == null)
                return null;
            if (tradeParty.SpecifiedTaxRegistration == null)
                return null;
            if (tradeParty.SpecifiedTaxRegistration.Length < 1)
                return null;

            var taxRegistrations = new List<TaxRegistration>();
            foreach (var taxReg in tradeParty.SpecifiedTaxRegistration)
            {
                if (taxReg.ID != null)
                {
                    var taxRegistration = new TaxRegistration
                    {
                        Type = taxReg.ID.schemeID,
                        Value = taxReg.ID.Value
                    };
                    taxRegistrations.Add(taxRegistration);
                }
            }
            return taxRegistrations;
        }

        /// <summary>
        /// Looks only at the first payment means. A null settlement raises a
        /// NullReferenceException, which is caught and logged at information level, and the method
        /// returns null, as it does for any missing link.
        /// </summary>
        private static string GetBuyerIban(HeaderTradeSettlementType settlement)
        {
            try
            {
                if (settlement.SpecifiedTradeSettlementPaymentMeans != null)
                {
                    if (settlement.SpecifiedTradeSettlementPaymentMeans.Length > 0)
                    {
                        var account = settlement.SpecifiedTradeSettlementPaymentMeans[0].PayerPartyDebtorFinancialAccount;
                        if (account != null)
                        {
                            if (account.IBANID != null)
                            {
                                return account.IBANID.Value;
                            }
                        }
                    }
                }
            }
            catch (NullReferenceException e)
            {
                Tracer.Information(Namespace.TraceCategory, "Error while searching for iban", e.Message);
            }
            return null;
        }

        /// <summary>
        /// Same path as GetBuyerIban, except that it reads the payee's creditor account instead of
        /// the payer's debtor account.
        /// </summary>
        private static string GetSellerIban(HeaderTradeSettlementType settlement)
        {
            try
            {
                if (settlement.SpecifiedTradeSettlementPaymentMeans != null)
                {
                    if (settlement.SpecifiedTradeSettlementPaymentMeans.Length > 0)
                    {
                        var account = settlement.SpecifiedTradeSettlementPaymentMeans[0].PayeePartyCreditorFinancialAccount;
                        if (account != null)
                        {
                            if (account.IBANID != null)
                            {
                                return account.IBANID.Value;
                            }
                        }
                    }
                }
            }
            catch (NullReferenceException e)
            {
                Tracer.Information(Namespace.TraceCategory, "Error while searching for iban", e.Message);
            }
            return null;
        }

        /// <summary>
        /// Only LineOne is used as the street; further address lines are not mapped. CountryID is
        /// kept as the string form of its Value.
        /// </summary>
        private static Interface.BusinessObjects.Address GetAddress(TradeAddressType addressType)
        {
            if (addressType == null)
            {
                return null;
            }
            return new Interface.BusinessObjects.Address
            {
                Street = addressType.LineOne == null ? null : addressType.LineOne.Value,
                Postcode = addressType.PostcodeCode == null ? null : addressType.PostcodeCode.Value,
                City = addressType.CityName == null ? null : addressType.CityName.Value,
                CountryId = addressType.CountryID == null ? null : addressType.CountryID.Value.ToString()
            };
        }

        /// <summary>
        /// TypeId is set only when the string form of the type code's Value parses as an integer,
        /// so "12" becomes 12 and any non-numeric form leaves the default. Name is copied as it is
        /// when present.
        /// </summary>
        private static DocumentType GetDocumentType(ExchangedDocumentType headerExchangedDocument)
        {
            var documentType = new DocumentType();
            if (headerExchangedDocument.TypeCode != null)
            {
                int id;
                if (int.TryParse(headerExchangedDocument.TypeCode.Value.ToString(), out id))
                {
                    documentType.TypeId = id;
                }
            }
            if (headerExchangedDocument.Name != null)
            {
                documentType.Name = headerExchangedDocument.Name.Value;
            }
            return documentType;
        }

        /// <summary>
        /// GrandTotalAmount, TaxBasisTotalAmount and TaxTotalAmount are arrays, and only their
        /// first element is read, so an empty one throws to the caller. The other totals are single
        /// values passed straight to GetAmount, which turns a missing one into null.
        /// </summary>
        private static MonetarySummation GetMonetarySummation(TradeSettlementHeaderMonetarySummationType summation, string globalCurrencyCode)
        {
            if (summation == null)
            {
                return null;
            }
            return new MonetarySummation
            {
                AllowanceTotalAmount = GetAmount(summation.AllowanceTotalAmount, globalCurrencyCode),
                ChargeTotalAmount = GetAmount(summation.ChargeTotalAmount, globalCurrencyCode),
                DuePayableAmount = GetAmount(summation.DuePayableAmount, globalCurrencyCode),
                GrandTotalAmount = GetAmount(summation.GrandTotalAmount[0], globalCurrencyCode),
                LineTotalAmount = GetAmount(summation.LineTotalAmount, globalCurrencyCode),
                TaxBasisTotalAmount = GetAmount(summation.TaxBasisTotalAmount?[0], globalCurrencyCode),
                TaxTotalAmount = GetAmount(summation.TaxTotalAmount?[0], globalCurrencyCode),
                TotalPrepaidAmount = GetAmount(summation.TotalPrepaidAmount, globalCurrencyCode)
            };
        }

        /// <summary>
        /// Line totals fill only two fields. The line's TotalAllowanceChargeAmount goes into
        /// AllowanceTotalAmount, and every other summation field stays unset.
        /// </summary>
        private static MonetarySummation GetLineMonetarySummation(TradeSettlementLineMonetarySummationType summation, string globalCurrencyCode)
        {
            if (summation == null)
            {
                return null;
            }
            return new MonetarySummation
            {
                AllowanceTotalAmount = GetAmount(summation.TotalAllowanceChargeAmount, globalCurrencyCode),
                LineTotalAmount = GetAmount(summation.LineTotalAmount, globalCurrencyCode)
            };
        }

        /// <summary>
        /// The amount's own currencyID wins over the fallback. If both are null, the Amount has a
        /// null Currency, and a null amountType gives null instead of an empty Amount.
        /// </summary>
        private static Amount GetAmount(AmountType amountType, string globalDefinedCurrency)
        {
            return amountType == null ? null : new Amount() { Value = amountType.Value, Currency = amountType.currencyID ?? globalDefinedCurrency };
        }

        /// <summary>
        /// Copies the unit code and the numeric content, or returns null when no quantity is given.
        /// </summary>
        private static Quantity GetQuantity(QuantityType quantityType)
        {
            return quantityType == null ? null : new Quantity() { Code = quantityType.unitCode, Content = quantityType.Value };
        }

        /// <summary>
        /// Unlike GetAmount, the currencies here are taken only from each amount's own currencyID,
        /// with no fallback to the invoice currency. Only the first allowance or charge is mapped.
        /// Errors are logged inside, so a partly filled price is returned rather than null.
        /// </summary>
        private static TradePrice GetTradePrice(TradePriceType tradePriceType)
        {
            if (tradePriceType == null)
                return null;

            TradePrice tradePrice = new TradePrice();
            try
            {
                if (tradePriceType.ChargeAmount != null)
                {
                    tradePrice.ChargeAmount = new Amount
                    {
                        Currency = tradePriceType.ChargeAmount.currencyID,
                        Value = tradePriceType.ChargeAmount.Value
                    };
                }

                if (tradePriceType.BasisQuantity != null)
                {
                    tradePrice.BasisQuantity = new Quantity
                    {
                        Code = tradePriceType.BasisQuantity.unitCode,
                        Content = tradePriceType.BasisQuantity.Value
                    };
                }

                if (tradePriceType.AppliedTradeAllowanceCharge != null && tradePriceType.AppliedTradeAllowanceCharge.Length > 0)
                {
                    // Indicator is false whenever ChargeIndicator is missing; otherwise its Item
                    // value is copied.
                    tradePrice.AllowanceCharge = new AllowanceCharge { Indicator = tradePriceType.AppliedTradeAllowanceCharge[0].ChargeIndicator != null && tradePriceType.AppliedTradeAllowanceCharge[0].ChargeIndicator.Item };

                    if (tradePriceType.AppliedTradeAllowanceCharge[0].Reason != null)
                        tradePrice.AllowanceCharge.Reason = tradePriceType.AppliedTradeAllowanceCharge[0].Reason.Value;

                    if (tradePriceType.AppliedTradeAllowanceCharge[0].ActualAmount != null)
                    {
                        tradePrice.AllowanceCharge.ActualAmount = new Amount
                        {
                            Value = tradePriceType.AppliedTradeAllowanceCharge[0].ActualAmount.Value,
                            Currency = tradePriceType.AppliedTradeAllowanceCharge[0].ActualAmount.currencyID
                        };
                    }
                }
            }
            catch (Exception ex)
            {
                Tracer.Error(Namespace.TraceCategory, "Error while getting trade price");
                Tracer.ErrorException(Namespace.TraceCategory, ex);
            }

            return tradePrice;
        }

        private static TradeTax GetTradeTax(TradeTaxType[] tradeTaxType)
        {
            if (tradeTaxType == null || tradeTaxType.Length < 1)
                return null;
            // Only the first tax entry is read, and CalculatedAmount is stored as a bare value
            // without a currency.
            TradeTax tradeTax = new TradeTax
            {
                // Default when ApplicablePercent is null.
                ApplicablePercent = tradeTaxType[0].RateApplicablePercent != null ? tradeTaxType[0].RateApplicablePercent.Value : -1M
            };
            if (tradeTaxType[0].CategoryCode != null)
            {
                tradeTax.CategoryCode = tradeTaxType[0].CategoryCode.Value.ToString();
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
        /// Copies the name, the description, the three identifiers with their scheme IDs, and the
        /// origin country as the string form of its ID value. A null argument throws to the caller.
        /// </summary>
        private static TradeProduct GetTradeProduct(TradeProductType tradeProductType)
        {
            TradeProduct tradeProduct = new TradeProduct();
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
                    SchemeId = tradeProductType.GlobalID.schemeID
                };
            }
            if (tradeProductType.BuyerAssignedID != null)
            {
                tradeProduct.BuyerAssignedId = new Identifier
                {
                    Value = tradeProductType.BuyerAssignedID.Value,
                    SchemeId = tradeProductType.BuyerAssignedID.schemeID
                };
            }

            if (tradeProductType.SellerAssignedID != null)
            {
                tradeProduct.SellerAssignedId = new Identifier
                {
                    Value = tradeProductType.SellerAssignedID.Value,
                    SchemeId = tradeProductType.SellerAssignedID.schemeID
                };
            }

            if (tradeProductType.OriginTradeCountry != null && tradeProductType.OriginTradeCountry.ID != null)
            {
                tradeProduct.OriginTradeCountry = tradeProductType.OriginTradeCountry.ID.Value.ToString();
            }
            return tradeProduct;
        }

        /// <summary>
        /// Returns null for a missing or empty array. Only the first note's content and subject
        /// code are mapped.
        /// </summary>
        private static InvoiceLineItemNote GetNote(NoteType[] noteType)
        {
            if (noteType == null || noteType.Length < 1)
                return null;

            InvoiceLineItemNote invoiceLineItemNote = new InvoiceLineItemNote();
            if (noteType[0].Content != null)
            {
                invoiceLineItemNote.Text = noteType[0].Content.Value;
            }
            if (noteType[0].SubjectCode != null)
            {
                invoiceLineItemNote.NoteId = noteType[0].SubjectCode.Value;
            }
            return invoiceLineItemNote;
        }

        /// <summary>
        /// Returns null instead of throwing when any part of the line fails, so GetObject can skip
        /// that line. ProductId and ProductDescription repeat the buyer-assigned ID and the name,
        /// which GetTradeProduct also copies into TradeProduct.
        /// </summary>
        private static InvoiceLineItem GetLineItem(SupplyChainTradeLineItemType tradeLine, string globalInvoiceCurreny)
        {
            try
            {
                InvoiceLineItem lineItem = new InvoiceLineItem();

                if (tradeLine.AssociatedDocumentLineDocument != null)
                {
                    if (tradeLine.AssociatedDocumentLineDocument.LineID != null)
                    {
                        int position;
                        // Position is set only when LineID parses as an integer, so "3" becomes 3
                        // and a value like "3a" leaves the default.
                        if (int.TryParse(tradeLine.AssociatedDocumentLineDocument.LineID.Value, out position))
                        {
                            lineItem.Position = position;
                        }
                    }

                    lineItem.Note = GetNote(tradeLine.AssociatedDocumentLineDocument.IncludedNote);
                }

                if (tradeLine.SpecifiedTradeProduct != null)
                {
                    if (tradeLine.SpecifiedTradeProduct.BuyerAssignedID != null)
                    {
                        lineItem.ProductId = tradeLine.SpecifiedTradeProduct.BuyerAssignedID.Value;
                    }
                    if (tradeLine.SpecifiedTradeProduct.Name != null)
                    {
                        lineItem.ProductDescription = tradeLine.SpecifiedTradeProduct.Name.Value;
                    }
                }

                if (tradeLine.SpecifiedLineTradeAgreement != null)
                {
                    // PricePerUnit is the bare net charge value with no currency. The full net
                    // price, including its basis quantity and allowance, is mapped separately into
                    // NetPrice below.
                    if (tradeLine.SpecifiedLineTradeAgreement.NetPriceProductTradePrice != null && tradeLine.SpecifiedLineTradeAgreement.NetPriceProductTradePrice.ChargeAmount != null)
                        lineItem.PricePerUnit = tradeLine.SpecifiedLineTradeAgreement.NetPriceProductTradePrice.ChargeAmount.Value;

                    lineItem.GrossPrice = GetTradePrice(tradeLine.SpecifiedLineTradeAgreement.GrossPriceProductTradePrice);
                    lineItem.NetPrice = GetTradePrice(tradeLine.SpecifiedLineTradeAgreement.NetPriceProductTradePrice);
                }

                if (tradeLine.SpecifiedLineTradeDelivery != null)
                {
                    lineItem.BilledQuantity = GetQuantity(tradeLine.SpecifiedLineTradeDelivery.BilledQuantity);
                }

                if (tradeLine.SpecifiedLineTradeSettlement != null)
                {
                    lineItem.TradeTax = GetTradeTax(tradeLine.SpecifiedLineTradeSettlement.ApplicableTradeTax);
                    lineItem.MonetarySummation = GetLineMonetarySummation(tradeLine.SpecifiedLineTradeSettlement.SpecifiedTradeSettlementLineMonetarySummation, globalInvoiceCurreny);
                }

                // Called without a null check. Lines reached from GetObject always have a product;
                // for any other caller a null product throws, and the catch below turns that into
                // a null line.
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
