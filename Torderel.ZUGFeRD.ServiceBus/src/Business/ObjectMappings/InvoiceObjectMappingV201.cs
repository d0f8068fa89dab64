/*
 * Converts a deserialized cross-industry invoice tree into the application's invoice business
 * objects, copying header data, parties, totals, tax and line items. GetObject is the single entry
 * point: it walks the header sections in a fixed order and hands each subtree to a private helper.
 * Each helper returns null, or a partly filled object, when its input is missing. The invoice
 * currency, read early from the header settlement, is passed down as the fallback for every amount
 * that has no currency of its own. Errors are written to the tracer, and the partly built result
 * is returned instead of an exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Torderel.Framework.Diagnostics;
using Torderel.ZUGFeRD.Interface.BusinessObjects;
using Torderel.ZUGFeRD.v201;
using Address = Torderel.ZUGFeRD.Interface.BusinessObjects.Address;
using Amount = Torderel.ZUGFeRD.Interface.BusinessObjects.Amount;
using Invoice = Torderel.ZUGFeRD.Interface.BusinessObjects.Invoice;
using InvoiceLineItem = Torderel.ZUGFeRD.Interface.BusinessObjects.InvoiceLineItem;
using InvoiceLineItemNote = Torderel.ZUGFeRD.Interface.BusinessObjects.InvoiceLineItemNote;
using MonetarySummation = Torderel.ZUGFeRD.Interface.BusinessObjects.MonetarySummation;
using PaymentTerms = Torderel.ZUGFeRD.Interface.BusinessObjects.PaymentTerms;
using Quantity = Torderel.ZUGFeRD.Interface.BusinessObjects.Quantity;
using TaxRegistration = Torderel.ZUGFeRD.Interface.BusinessObjects.TaxRegistration;
using TradeAllowanceCharge = Torderel.ZUGFeRD.Interface.BusinessObjects.AllowanceCharge;
using TradeParty = Torderel.ZUGFeRD.Interface.BusinessObjects.TradeParty;
using TradePrice = Torderel.ZUGFeRD.Interface.BusinessObjects.TradePrice;
using TradeProduct = Torderel.ZUGFeRD.Interface.BusinessObjects.TradeProduct;

namespace Torderel.ZUGFeRD.ServiceBus.Business.ObjectMappings
{
    /// <summary>
    /// Keeps no fields: every member is static and builds new objects only from its arguments.
    /// </summary>
    internal class InvoiceObjectMappingV201
    {
        #region Public Methods

        /// <summary>
        /// Get generated Invoice
        /// </summary>
        /// <param name="deserializedObject">CrossIndustryInvoice</param>
        /// <returns>Completed Invoice</returns>
        public static Invoice GetObject(CrossIndustryInvoiceType deserializedObject)
        {
            // The invoice is created before the try block so that whatever was filled in before an
            // exception is still returned. An exception anywhere stops the remaining steps, so
            // fields mapped later stay at their defaults.
            var invoice = new Invoice();

            try
            {
                // Profile is read first and does not depend on the trade transaction, so it is set
                // even for documents that return early below.
                invoice.Profile = GetProfile(deserializedObject.ExchangedDocumentContext);

                if (deserializedObject.ExchangedDocument?.ID != null)
                {
                    invoice.Number = deserializedObject.ExchangedDocument.ID.Value;
                }

                // Without a trade transaction only profile and number are filled. Test flag,
                // dates, currency, parties and lines keep their defaults.
                if (deserializedObject.SupplyChainTradeTransaction == null)
                {
                    return invoice;
                }

                if (deserializedObject.ExchangedDocumentContext?.TestIndicator != null)
                {
                    invoice.IsTestInvoice = deserializedObject.ExchangedDocumentContext.TestIndicator.Item;
                }

                var supplyChainTradeTransaction = deserializedObject.SupplyChainTradeTransaction;

                var headerTradeSettlement = supplyChainTradeTransaction.ApplicableHeaderTradeSettlement;

                // Stays null when the header has no currency code; amounts without their own
                // currency attribute then also get a null currency. It must be set before the
                // totals and line items are mapped, because they receive it as their fallback.
                string globalInvoiceCurreny = null;

                if (headerTradeSettlement?.InvoiceCurrencyCode != null)
                {
                    invoice.Currency = globalInvoiceCurreny = headerTradeSettlement.InvoiceCurrencyCode.Value.ToString();
                }

                // Only the first grand total entry is used, and its own currency attribute wins
                // over the invoice currency.
                if (headerTradeSettlement?.SpecifiedTradeSettlementHeaderMonetarySummation?.GrandTotalAmount != null)
                {
                    invoice.Amount = new Amount
                    {
                        Value = headerTradeSettlement.SpecifiedTradeSettlementHeaderMonetarySummation.GrandTotalAmount[0].Value,
                        Currency = headerTradeSettlement.SpecifiedTradeSettlementHeaderMonetarySummation.GrandTotalAmount[0].currencyID ?? globalInvoiceCurreny
                    };
                }

                // The issue date item is read as a date-time string and parsed by GetDate.
                // DateTime.MinValue marks a missing date, and GetDate also returns MinValue when
                // parsing fails, so both cases look the same afterwards.
                invoice.InvoiceDate = deserializedObject.ExchangedDocument?.IssueDateTime?.Item != null ? GetDate(((DateTimeTypeDateTimeString)deserializedObject.ExchangedDocument.IssueDateTime.Item).Value) : DateTime.MinValue;

                if (headerTradeSettlement?.SpecifiedTradePaymentTerms != null)
                {
                    invoice.PaymentTerms = GetPaymentTerms(headerTradeSettlement.SpecifiedTradePaymentTerms);
                }

                // Same pattern for the actual delivery event date: MinValue when any element on
                // the path is absent.
                invoice.OccurenceDate = supplyChainTradeTransaction.ApplicableHeaderTradeDelivery?.ActualDeliverySupplyChainEvent?.OccurrenceDateTime?.Item != null ? GetDate(((DateTimeTypeDateTimeString)deserializedObject.SupplyChainTradeTransaction.ApplicableHeaderTradeDelivery.ActualDeliverySupplyChainEvent.OccurrenceDateTime.Item).Value) : DateTime.MinValue;

                // This check guarantees the non-null party that GetTradeParty needs. The buyer's
                // IBAN comes from the payer debtor account of the first payment means in the
                // settlement, not from the party element.
                if (supplyChainTradeTransaction.ApplicableHeaderTradeAgreement?.BuyerTradeParty != null)
                {
                    invoice.Buyer = GetTradeParty(supplyChainTradeTransaction.ApplicableHeaderTradeAgreement.BuyerTradeParty);
                    if (invoice.Buyer != null)
                    {
                        invoice.Buyer.IBAN = GetBuyerIban(headerTradeSettlement);
                    }
                }

                // The seller's IBAN is taken from the payee creditor account of the same first
                // payment means.
                if (supplyChainTradeTransaction.ApplicableHeaderTradeAgreement?.SellerTradeParty != null)
                {
                    invoice.Seller = GetTradeParty(supplyChainTradeTransaction.ApplicableHeaderTradeAgreement.SellerTradeParty);
                    if (invoice.Seller != null)
                    {
                        invoice.Seller.IBAN = GetSellerIban(headerTradeSettlement);
                    }
                }

                if (deserializedObject.ExchangedDocument != null)
                {
                    invoice.DocumentType = GetDocumentType(deserializedObject.ExchangedDocument);
                }

                // The header totals are mapped again here as a full summation; the Amount set
                // above holds only the grand total.
                if (headerTradeSettlement?.SpecifiedTradeSettlementHeaderMonetarySummation != null)
                {
                    invoice.MonetarySummation = GetMonetarySummation(headerTradeSettlement.SpecifiedTradeSettlementHeaderMonetarySummation, globalInvoiceCurreny);
                }

                // Only the first tax entry of the header is mapped; see GetTradeTax.
                if (headerTradeSettlement?.ApplicableTradeTax != null)
                {
                    invoice.TradeTax = GetTradeTax(headerTradeSettlement.ApplicableTradeTax);
                }

                // Line items without a product are skipped. The list is created on the first item
                // that has a product, so Lines stays null only when no item has one. It can still
                // end up empty when every such item fails, because GetLineItem then returns null
                // and nothing is added.
                if (supplyChainTradeTransaction.IncludedSupplyChainTradeLineItem != null)
                {
                    foreach (var item in supplyChainTradeTransaction.IncludedSupplyChainTradeLineItem)
                    {
                        if (item.SpecifiedTradeProduct == null) continue;
                        if (invoice.Lines == null)
                        {
                            invoice.Lines = new List<InvoiceLineItem>();
                        }
                        var lineItem = GetLineItem(item, globalInvoiceCurreny);
                        if (lineItem != null) invoice.Lines.Add(lineItem);
                    }
                }
            }
            catch (Exception ex)
            {
                // Logs both a message and the exception; the method then still returns the invoice
                // as filled so far.
                Tracer.Error(Namespace.TraceCategory, "Error while generating business object");
                Tracer.ErrorException(Namespace.TraceCategory, ex);
            }

            return invoice;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Precondition: tradePartyType must not be null, which both callers check. Address and tax
        /// registrations come back null when the party has none.
        /// </summary>
        private static Torderel.ZUGFeRD.Interface.BusinessObjects.TradeParty GetTradeParty(TradePartyType tradePartyType)
        {
            var tradeParty = new Torderel.ZUGFeRD.Interface.BusinessObjects.TradeParty
            {
                Name = tradePartyType.Name?.Value,
                Address = GetAddress(tradePartyType.PostalTradeAddress),
                TaxRegistrations = GetTaxRegistrations(tradePartyType)
            };

            return tradeParty;
        }

        /// <summary>
        /// Expects the date as a digit string in YYYYMMDD layout: characters 0–3 give the year, 4–5
        /// the month and 6–7 the day. Anything after the eighth character is ignored.
        /// </summary>
        private static DateTime GetDate(string dateString)
        {
            DateTime ret = DateTime.MinValue;

            try
            {
                // A null string, one shorter than eight characters, non-digit text, or an
                // impossible month or day throws here. The catch logs it and DateTime.MinValue is
                // returned, the same value callers use for a missing date.
                ret = new DateTime(Int32.Parse(dateString.Substring(0, 4)), Int32.Parse(dateString.Substring(4, 2)), Int32.Parse(dateString.Substring(6, 2)));
            }
            catch (Exception ex)
            {
                Tracer.Error(Namespace.TraceCategory, "Error while parsing date {0}", dateString);
                Tracer.ErrorException(Namespace.TraceCategory, ex);
            }

            return ret;
        }

        /// <summary>
        /// Only the first payment terms entry is read, for both due date and description; any
        /// further entries are ignored.
        /// </summary>
        private static PaymentTerms GetPaymentTerms(TradePaymentTermsType[] specifiedTradePaymentTerms)
        {
            if (specifiedTradePaymentTerms == null ||
                specifiedTradePaymentTerms.Length < 1)
            {
                return null;
            }

            var term = new PaymentTerms();

            if (specifiedTradePaymentTerms[0].DueDateDateTime?.Item != null)
            {
                var dateTime = ((DateTimeTypeDateTimeString)specifiedTradePaymentTerms[0].DueDateDateTime.Item).Value;

                // The string value may be null even when the item exists; the payment date then
                // keeps its default.
                if (dateTime != null)
                    term.PaymentDate = GetDate(dateTime);
            }

            if (specifiedTradePaymentTerms[0].Description != null)
            {
                term.PaymentNote += specifiedTradePaymentTerms[0].Description.Value;
            }

            return term;
        }

        /// <summary>
        /// The profile is chosen from the last colon-separated segment of the guideline ID, lowered
        /// before comparison. For example, an ID ending in ":Extended" has last segment "Extended",
        /// which lowers to "extended" and yields Extended. An ID without colons is compared as a
        /// whole, and any other value, or a missing or blank ID, leaves Unknown.
        /// </summary>
        private static Torderel.ZUGFeRD.Interface.BusinessObjects.Profile GetProfile(ExchangedDocumentContextType exchangedDocumentContextType)
        {
            Torderel.ZUGFeRD.Interface.BusinessObjects.Profile profile = Torderel.ZUGFeRD.Interface.BusinessObjects.Profile.Unknown;

            if (exchangedDocumentContextType?.GuidelineSpecifiedDocumentContextParameter?.ID != null)
            {
                var id = exchangedDocumentContextType.GuidelineSpecifiedDocumentContextParameter.ID;

                if (!string.IsNullOrWhiteSpace(id.Value))
                {
                    var guideline = id.Value.Split(':');
                    switch (guideline[guideline.Length - 1].ToLower())
                    {
                        case "basic":
                            profile = Torderel.ZUGFeRD.Interface.BusinessObjects.Profile.Basic;
                            break;

                        case "comfort":
                        case "2017":
                            profile = Torderel.ZUGFeRD.Interface.BusinessObjects.Profile.Comfort;
                            break;

                        case "extended":
                            profile = Torderel.ZUGFeRD.Interface.BusinessObjects.Profile.Extended;
                            break;

                        default:
                            profile = Torderel.ZUGFeRD.Interface.BusinessObjects.Profile.Unknown;
                            break;
                    }
                }
            }

            return profile;
        }

        /// <summary>
        /// Returns null when the party has no registrations, and an empty list when none of them
        /// carries an ID. Each ID's scheme attribute becomes the registration type.
        /// </summary>
        private static IList<TaxRegistration> GetTaxRegistrations(TradePartyType tradeParty)
        {
            if (tradeParty == null || tradeParty.SpecifiedTaxRegistration == null || tradeParty.SpecifiedTaxRegistration.Length < 1)
            {
                return null;
            }

            var taxRegistrations = new List<TaxRegistration>();

            foreach (var taxRegistrationType in tradeParty.SpecifiedTaxRegistration)
            {
                if (taxRegistrationType.ID != null)
                {
                    var taxRegistration = new TaxRegistration
                    {
                        Type = taxRegistrationType.ID.schemeID,
                        Value = taxRegistrationType.ID.Value
                    };

                    taxRegistrations.Add(taxRegistration);
                }
            }

            return taxRegistrations;
        }

        /// <summary>
        /// Reads only the first payment means. A null settlement makes the first check throw a
        /// NullReferenceException, which is traced at information level, and null is returned just
        /// as for an absent account.
        /// </summary>
        private static string GetBuyerIban(HeaderTradeSettlementType settlement)
        {
            try
            {
                if (settlement.SpecifiedTradeSettlementPaymentMeans != null && settlement.SpecifiedTradeSettlementPaymentMeans.Length != 0)
                {
                    var account = settlement.SpecifiedTradeSettlementPaymentMeans[0].PayerPartyDebtorFinancialAccount;

                    if (account != null && account.IBANID != null)
                    {
                        return account.IBANID.Value;
                    }
                }
            }
            catch (NullReferenceException ex)
            {
                Tracer.Information(Namespace.TraceCategory, "Error while searching for iban", ex.Message);
            }

            return null;
        }

        /// <summary>
        /// Mirrors GetBuyerIban but reads the payee creditor account, so one payment means entry
        /// can give both parties an IBAN.
        /// </summary>
        private static string GetSellerIban(HeaderTradeSettlementType settlement)
        {
            try
            {
                if (settlement.SpecifiedTradeSettlementPaymentMeans != null && settlement.SpecifiedTradeSettlementPaymentMeans.Length != 0)
                {
                    var account = settlement.SpecifiedTradeSettlementPaymentMeans[0].PayeePartyCreditorFinancialAccount;

                    if (account != null && account.IBANID != null)
                    {
                        return account.IBANID.Value;
                    }
                }
            }
            catch (NullReferenceException ex)
            {
                Tracer.Information(Namespace.TraceCategory, "Error while searching for iban", ex.Message);
            }

            return null;
        }

        /// <summary>
        /// Only the first address line, postcode, city and country are copied. A missing country
        /// element leaves CountryId null, because the null-conditional chain stops before ToString.
        /// </summary>
        private static Address GetAddress(TradeAddressType addressType)
        {
            if (addressType == null)
            {
                return null;
            }

            var address = new Address
            {
                Street = addressType.LineOne?.Value,
                Postcode = addressType.PostcodeCode?.Value,
                City = addressType.CityName?.Value,
                CountryId = addressType.CountryID?.Value.ToString()
            };

            return address;
        }

        /// <summary>
        /// Always returns an object, even when both type code and name are absent.
        /// </summary>
        private static Torderel.ZUGFeRD.Interface.BusinessObjects.DocumentType GetDocumentType(ExchangedDocumentType headerExchangedDocument)
        {
            var documentType = new Torderel.ZUGFeRD.Interface.BusinessObjects.DocumentType();

            if (headerExchangedDocument.TypeCode != null)
            {
                var typeId = 0;

                // The type code's value is turned to text and parsed as an integer; if that text
                // is not numeric, TypeId keeps its default.
                if (Int32.TryParse(headerExchangedDocument.TypeCode.Value.ToString(), out typeId))
                {
                    documentType.TypeId = typeId;
                }
            }

            if (headerExchangedDocument.Name != null)
            {
                documentType.Name = headerExchangedDocument.Name.Value;
            }

            return documentType;
        }

        /// <summary>
        /// Each total goes through GetAmount, so an absent total stays null and a total without its
        /// own currency gets the invoice currency. Grand, tax basis and tax totals are arrays in
        /// the source: only the first of each is taken, and FirstOrDefault gives null for an empty
        /// array.
        /// </summary>
        private static MonetarySummation GetMonetarySummation(TradeSettlementHeaderMonetarySummationType summation, string globalCurrencyCode)
        {
            if (summation == null)
            {
                return null;
            }

            var monetarySummation = new MonetarySummation
                                    {
                                        AllowanceTotalAmount = GetAmount(summation.AllowanceTotalAmount, globalCurrencyCode),
                                        ChargeTotalAmount = GetAmount(summation.ChargeTotalAmount, globalCurrencyCode),
                                        DuePayableAmount = GetAmount(summation.DuePayableAmount, globalCurrencyCode),
                                        GrandTotalAmount = GetAmount(summation.GrandTotalAmount?.FirstOrDefault(), globalCurrencyCode),
                                        LineTotalAmount = GetAmount(summation.LineTotalAmount, globalCurrencyCode),
                                        TaxBasisTotalAmount = GetAmount(summation.TaxBasisTotalAmount?.FirstOrDefault(), globalCurrencyCode),
                                        TaxTotalAmount = GetAmount(summation.TaxTotalAmount?.FirstOrDefault(), globalCurrencyCode),
                                        TotalPrepaidAmount = GetAmount(summation.TotalPrepaidAmount, globalCurrencyCode)
                                    };

            return monetarySummation;
        }

        /// <summary>
        /// Line totals fill only two fields of the shared summation type. The line's total
        /// allowance or charge amount is stored as AllowanceTotalAmount, and the other totals stay
        /// unset.
        /// </summary>
        private static MonetarySummation GetLineMonetarySummation(TradeSettlementLineMonetarySummationType summation, string globalCurrencyCode)
        {
            if (summation == null)
            {
                return null;
            }

            var monetarySummation = new MonetarySummation
                                    {
                                        AllowanceTotalAmount = GetAmount(summation.TotalAllowanceChargeAmount, globalCurrencyCode),
                                        LineTotalAmount = GetAmount(summation.LineTotalAmount, globalCurrencyCode)
                                    };

            return monetarySummation;
        }

        /// <summary>
        /// Applies the currency fallback used by all summations: an amount with a currency
        /// attribute keeps it, and one without gets the passed default, which may itself be null.
        /// </summary>
        private static Amount GetAmount(AmountType amountType, string globalDefinedCurrency)
        {
            Amount retAmount;

            if (amountType != null)
            {
                retAmount = new Amount
                            {
                                Value = amountType.Value,
                                Currency = amountType.currencyID ?? globalDefinedCurrency
                            };
            }
            else
            {
                retAmount = null;
            }

            return retAmount;
        }

        /// <summary>
        /// Copies the unit code and quantity value as they stand, without conversion.
        /// </summary>
        private static Torderel.ZUGFeRD.Interface.BusinessObjects.Quantity GetQuantity(QuantityType quantityType)
        {
            if (quantityType == null)
            {
                return null;
            }

            var quant = new Quantity
            {
                Code = quantityType.unitCode,
                Content = quantityType.Value
            };

            return quant;
        }

        /// <summary>
        /// Unlike the summation amounts, price and allowance amounts carry only their own currency
        /// attribute and get no invoice currency fallback.
        /// </summary>
        private static TradePrice GetTradePrice(TradePriceType tradePriceType)
        {
            if (tradePriceType == null)
            {
                return null;
            }

            var price = new TradePrice();

            // An exception part-way through is logged, and the partly filled price is still
            // returned.
            try
            {
                if (tradePriceType.ChargeAmount != null)
                {
                    price.ChargeAmount = new Amount
                    {
                        Currency = tradePriceType.ChargeAmount.currencyID,
                        Value = tradePriceType.ChargeAmount.Value
                    };
                }

                if (tradePriceType.BasisQuantity != null)
                {
                    price.BasisQuantity = new Quantity
                    {
                        Code = tradePriceType.BasisQuantity.unitCode,
                        Content = tradePriceType.BasisQuantity.Value
                    };
                }

                // Only the first allowance or charge on the price is mapped. A missing charge
                // indicator is read as false.
                if (tradePriceType.AppliedTradeAllowanceCharge != null && tradePriceType.AppliedTradeAllowanceCharge.Length != 0)
                {
                    price.AllowanceCharge = new TradeAllowanceCharge
                    {
                        Indicator = tradePriceType.AppliedTradeAllowanceCharge[0].ChargeIndicator?.Item ?? false
                    };

                    if (tradePriceType.AppliedTradeAllowanceCharge[0].Reason != null)
                    {
                        price.AllowanceCharge.Reason = tradePriceType.AppliedTradeAllowanceCharge[0].Reason.Value;
                    }

                    if (tradePriceType.AppliedTradeAllowanceCharge[0].ActualAmount != null)
                    {
                        price.AllowanceCharge.ActualAmount = new Amount {
                            Value = tradePriceType.AppliedTradeAllowanceCharge[0].ActualAmount.Value,
                            Currency = tradePriceType.AppliedTradeAllowanceCharge[0].ActualAmount.currencyID
                        };
                    }
                }
            }
            catch(Exception ex)
            {
                Tracer.Error(Namespace.TraceCategory, "Error while getting trade price");
                Tracer.ErrorException(Namespace.TraceCategory, ex);
            }

            return price;
        }

        /// <summary>
        /// Reads only the first tax entry. A missing rate is stored as -1, which differs from a
        /// real rate of zero. Category code, exemption reason and calculated amount stay unset when
        /// absent.
        /// </summary>
        private static Torderel.ZUGFeRD.Interface.BusinessObjects.TradeTax GetTradeTax(TradeTaxType[] tradeTaxType)
        {
            if (tradeTaxType == null ||
                tradeTaxType.Length < 1)
            {
                return null;
            }

            var tradeTax = new Interface.BusinessObjects.TradeTax
            {
                ApplicablePercent = tradeTaxType[0].RateApplicablePercent != null ? tradeTaxType[0].RateApplicablePercent.Value : -1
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
        /// Precondition: tradeProductType must not be null. GetLineItem relies on GetObject having
        /// skipped lines without a product. Each identifier keeps its scheme attribute.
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
                tradeProduct.GlobalId = new Torderel.ZUGFeRD.Interface.BusinessObjects.Identifier
                {
                    Value = tradeProductType.GlobalID.Value,
                    SchemeId = tradeProductType.GlobalID.schemeID
                };
            }

            if (tradeProductType.BuyerAssignedID != null)
            {
                tradeProduct.BuyerAssignedId = new Torderel.ZUGFeRD.Interface.BusinessObjects.Identifier
                {
                    Value = tradeProductType.BuyerAssignedID.Value,
                    SchemeId = tradeProductType.BuyerAssignedID.schemeID
                };
            }

            if (tradeProductType.SellerAssignedID != null)
            {
                tradeProduct.SellerAssignedId = new Torderel.ZUGFeRD.Interface.BusinessObjects.Identifier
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
        /// Only the first note of the line is mapped, and its subject code becomes the note ID.
        /// </summary>
        private static InvoiceLineItemNote GetNote(NoteType[] noteType)
        {
            if (noteType == null || noteType.Length < 1)
            {
                return null;
            }

            var note = new InvoiceLineItemNote();

            if (noteType[0].Content != null)
            {
                note.Text = noteType[0].Content.Value;
            }

            if (noteType[0].SubjectCode != null)
            {
                note.NoteId = noteType[0].SubjectCode.Value;
            }

            return note;
        }

        /// <summary>
        /// Any exception while mapping a line is logged and turns into null, so one failing line
        /// drops only that line and GetObject continues with the rest.
        /// </summary>
        private static Interface.BusinessObjects.InvoiceLineItem GetLineItem(SupplyChainTradeLineItemType tradeLine, string globalInvoiceCurreny)
        {
            try
            {
                var item = new Interface.BusinessObjects.InvoiceLineItem();

                if (tradeLine.AssociatedDocumentLineDocument != null)
                {
                    int position;
                    // A line ID that is not an integer leaves Position at its default instead of
                    // failing the line.
                    if (tradeLine.AssociatedDocumentLineDocument.LineID != null && Int32.TryParse(tradeLine.AssociatedDocumentLineDocument.LineID.Value, out position))
                    {
                        item.Position = position;
                    }

                    item.Note = GetNote(tradeLine.AssociatedDocumentLineDocument.IncludedNote);
                }

                if (tradeLine.SpecifiedTradeProduct != null)
                {
                    // The buyer-assigned ID becomes ProductId, not the seller's or the global one.
                    // All three are also kept in TradeProduct below.
                    if (tradeLine.SpecifiedTradeProduct.BuyerAssignedID != null)
                    {
                        item.ProductId = tradeLine.SpecifiedTradeProduct.BuyerAssignedID.Value;
                    }

                    if (tradeLine.SpecifiedTradeProduct.Name != null)
                    {
                        item.ProductDescription = tradeLine.SpecifiedTradeProduct.Name.Value;
                    }
                }

                if (tradeLine.SpecifiedLineTradeAgreement != null)
                {
                    // PricePerUnit takes the bare net charge amount. The full net and gross
                    // prices, with basis quantity and allowance, are mapped separately below.
                    if (tradeLine.SpecifiedLineTradeAgreement.NetPriceProductTradePrice != null &&
                        tradeLine.SpecifiedLineTradeAgreement.NetPriceProductTradePrice.ChargeAmount != null)
                    {
                        item.PricePerUnit = tradeLine.SpecifiedLineTradeAgreement.NetPriceProductTradePrice.ChargeAmount.Value;
                    }

                    item.GrossPrice = GetTradePrice(tradeLine.SpecifiedLineTradeAgreement.GrossPriceProductTradePrice);
                    item.NetPrice = GetTradePrice(tradeLine.SpecifiedLineTradeAgreement.NetPriceProductTradePrice);
                }

                if (tradeLine.SpecifiedLineTradeDelivery != null)
                {
                    item.BilledQuantity = GetQuantity(tradeLine.SpecifiedLineTradeDelivery.BilledQuantity);
                }

                if (tradeLine.SpecifiedLineTradeSettlement != null)
                {
                    item.TradeTax = GetTradeTax(tradeLine.SpecifiedLineTradeSettlement.ApplicableTradeTax);
                    item.MonetarySummation = GetLineMonetarySummation(tradeLine.SpecifiedLineTradeSettlement.SpecifiedTradeSettlementLineMonetarySummation, globalInvoiceCurreny);
                }

                // GetTradeProduct is called outside the null check above, so it depends on the
                // product being present.
                item.TradeProduct = GetTradeProduct(tradeLine.SpecifiedTradeProduct);

                return item;
            }
            catch (Exception ex)
            {
                Tracer.Error(Namespace.TraceCategory, "Error while mapping Inovice XML LineItem Data to LineItem of BusinessObject");
                Tracer.ErrorException(Namespace.TraceCategory, ex);
                return null;
            }
        }

        #endregion

    }
}
