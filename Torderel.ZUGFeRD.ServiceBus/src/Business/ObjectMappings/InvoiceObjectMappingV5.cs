/*
 * Maps one deserialized e-invoice document into a new Invoice business object, filling profile,
 * number, dates, totals, currency, buyer and seller, document type, taxes and line items.
 * GetObject is the only entry point and calls the private helpers, each of which turns one source
 * element into one business object and returns null when that element is absent. Only the first
 * element of most repeated source arrays is read, apart from tax registrations and line items,
 * which are read in full. Mapping errors are caught at several levels and traced through Tracer
 * under Namespace.TraceCategory. Because of this, callers may get a partly filled object, or a
 * null for a line item, instead of an exception.
 */
using Torderel.Framework.Diagnostics;
using Torderel.ZUGFeRD.Interface.BusinessObjects;
using Torderel.ZUGFeRD.v5;
using System;
using System.Collections.Generic;
using Address = Torderel.ZUGFeRD.Interface.BusinessObjects.Address;
using Amount = Torderel.ZUGFeRD.Interface.BusinessObjects.Amount;
using Exception = System.Exception;

namespace Torderel.ZUGFeRD.ServiceBus.Business.ObjectMappings
{
    /// <summary>
    /// Stateless: every member is static and shares no fields, so concurrent calls for different
    /// documents do not interact.
    /// </summary>
    class InvoiceObjectMappingV5
    {
        /// <summary>
        /// Never throws for bad content: any exception after the Invoice is created is traced, and
        /// the object filled so far is returned. Missing data shows up as null properties or
        /// DateTime.MinValue rather than as errors.
        /// </summary>
        public static Invoice GetObject(InvoiceType deserializedObject) 
        {
            var invoice = new Invoice();
            try
            {
                // Profile and Number are read before the transaction check, so a document without
                // any trade transaction still carries them.
                invoice.Profile = GetProfile(deserializedObject.SpecifiedExchangedDocumentContext);

                if (deserializedObject.HeaderExchangedDocument != null && deserializedObject.HeaderExchangedDocument.ID != null)
                {
                    invoice.Number = deserializedObject.HeaderExchangedDocument.ID.Value;
                }
                // Early return for a missing or empty transaction array, so IsTestInvoice, dates,
                // parties and lines keep their defaults in that case.
                if (deserializedObject.SpecifiedSupplyChainTradeTransaction == null || deserializedObject.SpecifiedSupplyChainTradeTransaction.Length < 1)
                {
                    return invoice;
                }

                if (deserializedObject.SpecifiedExchangedDocumentContext != null)
                {
                    invoice.IsTestInvoice = deserializedObject.SpecifiedExchangedDocumentContext.TestIndicator;
                }

                // Only the first trade transaction is mapped; any further ones in the array are
                // ignored.
                var tradeTransaction = deserializedObject.SpecifiedSupplyChainTradeTransaction[0];

                SupplyChainTradeSettlementType supplyChainTradeSettlement = tradeTransaction.ApplicableSupplyChainTradeSettlement;
                // Invoice.Amount takes its currency from the grand total's own currencyID, while
                // Invoice.Currency comes separately from InvoiceCurrencyCode below, so the two
                // values are not checked against each other.
                if (supplyChainTradeSettlement != null && supplyChainTradeSettlement.SpecifiedTradeSettlementMonetarySummation != null && supplyChainTradeSettlement.SpecifiedTradeSettlementMonetarySummation.GrandTotalAmount != null)
                {
                    invoice.Amount = new Torderel.ZUGFeRD.Interface.BusinessObjects.Amount
                    {
                        Value = supplyChainTradeSettlement.SpecifiedTradeSettlementMonetarySummation.GrandTotalAmount.Value,
                        Currency = supplyChainTradeSettlement.SpecifiedTradeSettlementMonetarySummation.GrandTotalAmount.currencyID
                    };
                }

                // DateTime.MinValue marks a missing issue date; GetDate also returns MinValue for
                // a value it cannot parse, so the two cases look the same to callers.
                invoice.InvoiceDate = (deserializedObject.HeaderExchangedDocument != null && deserializedObject.HeaderExchangedDocument.IssueDateTime != null) ? GetDate(deserializedObject.HeaderExchangedDocument.IssueDateTime.Value) : DateTime.MinValue;

                if (supplyChainTradeSettlement != null && supplyChainTradeSettlement.SpecifiedTradePaymentTerms != null)
                {
                    invoice.PaymentTerms = GetPaymentTerms(supplyChainTradeSettlement.SpecifiedTradePaymentTerms);
                }

                // The delivery date is taken from the first actual delivery event only; a missing
                // delivery element, an empty event array or a null first event all yield
                // DateTime.MinValue.
                invoice.OccurenceDate = (tradeTransaction.ApplicableSupplyChainTradeDelivery != null && tradeTransaction.ApplicableSupplyChainTradeDelivery.ActualDeliverySupplyChainEvent != null &&
                                        tradeTransaction.ApplicableSupplyChainTradeDelivery.ActualDeliverySupplyChainEvent.Length != 0 && tradeTransaction.ApplicableSupplyChainTradeDelivery.ActualDeliverySupplyChainEvent[0] != null) ?
                                        GetDate(deserializedObject.SpecifiedSupplyChainTradeTransaction[0].ApplicableSupplyChainTradeDelivery
                                        .ActualDeliverySupplyChainEvent[0].Value) : DateTime.MinValue;

                if (tradeTransaction.ApplicableSupplyChainTradeSettlement != null && tradeTransaction.ApplicableSupplyChainTradeSettlement.InvoiceCurrencyCode != null)
                {
                    invoice.Currency = tradeTransaction.ApplicableSupplyChainTradeSettlement.InvoiceCurrencyCode.Value;
                }
                // Buyer and seller both come from the first trade agreement; GetTradeParty returns
                // null when the party element is absent, so IBAN is only set on a party that
                // exists.
                if (tradeTransaction.ApplicableSupplyChainTradeAgreement != null && tradeTransaction.ApplicableSupplyChainTradeAgreement.Length != 0)
                {
                    invoice.Buyer = GetTradeParty(tradeTransaction.ApplicableSupplyChainTradeAgreement[0].BuyerTradeParty);
                    if (invoice.Buyer != null)
                    {
                        // supplyChainTradeSettlement may be null here; GetBuyerIban handles that
                        // case and returns null.
                        invoice.Buyer.IBAN = GetBuyerIban(supplyChainTradeSettlement);
                    }
                }
                if (tradeTransaction.ApplicableSupplyChainTradeAgreement != null && tradeTransaction.ApplicableSupplyChainTradeAgreement.Length != 0)
                {
                    invoice.Seller = GetTradeParty(tradeTransaction.ApplicableSupplyChainTradeAgreement[0].SellerTradeParty);
                    if (invoice.Seller != null)
                    {
                        invoice.Seller.IBAN = GetSellerIban(supplyChainTradeSettlement);
                    }
                }
                // Called even when HeaderExchangedDocument is null, in which case DocumentType
                // becomes null.
                invoice.DocumentType = GetDocumentType(deserializedObject.HeaderExchangedDocument);
                if (tradeTransaction != null && tradeTransaction.ApplicableSupplyChainTradeSettlement != null)
                {
                    invoice.MonetarySummation = GetMonetarySummation(tradeTransaction.ApplicableSupplyChainTradeSettlement.SpecifiedTradeSettlementMonetarySummation);
                }
                if (tradeTransaction.ApplicableSupplyChainTradeSettlement != null)
                {
                    // Only the first header-level tax entry is kept; see GetTradeTax.
                    invoice.TradeTax =
                        GetTradeTax(tradeTransaction.ApplicableSupplyChainTradeSettlement.ApplicableTradeTax);
                }
                // Lines stays null when no line item has a product, and the list is created lazily
                // on the first one that does. A line whose mapping fails returns null from
                // GetLineItem and is left out, so Lines can exist yet hold fewer entries than the
                // source.
                if (tradeTransaction.IncludedSupplyChainTradeLineItem != null)
                {
                    foreach (var lineItem in tradeTransaction.IncludedSupplyChainTradeLineItem)
                    {
                        // Items without SpecifiedTradeProduct are skipped here, which also ensures
                        // GetLineItem never hands a null product to GetTradeProduct.
                        if (lineItem.SpecifiedTradeProduct != null)
                        {
                            if (invoice.Lines == null)
                            {
                                invoice.Lines = new List<InvoiceLineItem>();
                            }
                            var invoiceLineItem = GetLineItem(lineItem);
                            if (invoiceLineItem != null)
                            {
                                invoice.Lines.Add(invoiceLineItem);
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                // Logged twice, as a message and then as the exception, and then the partly built
                // invoice is returned below instead of rethrowing.
                Tracer.Error(Namespace.TraceCategory, "Error while generating business object");
                Tracer.ErrorException(Namespace.TraceCategory, exc);
            }

            return invoice;
        }

        /// <summary>
        /// Returns null for a missing party, otherwise a party whose name, address and tax
        /// registrations may each be null on their own.
        /// </summary>
        private static TradeParty GetTradeParty(TradePartyType tradePartyType)
        {
            if (tradePartyType == null)
            {
                return null;
            }
            var tradeParty = new TradeParty
            {
                Name = tradePartyType.Name == null ? null : tradePartyType.Name.Value,
                Address = GetAddress(tradePartyType.PostalTradeAddress),
                TaxRegistrations = GetTaxRegistrations(tradePartyType)
            };
            return tradeParty;
        }

        /// <summary>
        /// Reads the first eight characters as a four-digit year, a two-digit month and a two-digit
        /// day, at positions 0 to 3, 4 to 5 and 6 to 7. Any characters after the eighth are
        /// ignored.
        /// </summary>
        private static DateTime GetDate(string dateString)
        {
            var dateTime = DateTime.MinValue;
            try
            {
                // A string shorter than eight characters makes Substring throw, non-digits make
                // int.Parse throw, and a month of 13 makes the DateTime constructor throw. A null
                // string throws as well. Each of these is caught below, and DateTime.MinValue is
                // returned.
                dateTime = new DateTime(int.Parse(dateString.Substring(0, 4)), int.Parse(dateString.Substring(4, 2)), int.Parse(dateString.Substring(6, 2)));
            }
            catch (Exception exception)
            {
                Tracer.Error(Namespace.TraceCategory, "Error while parsing date {0}", dateString);
                Tracer.ErrorException(Namespace.TraceCategory, exception);
            }
            return dateTime;
        }

        /// <summary>
        /// Returns null for a null or empty array. Otherwise only the first payment term is mapped,
        /// and its date and note stay unset when the source fields are absent.
        /// </summary>
        private static PaymentTerms GetPaymentTerms(TradePaymentTermsType[] specifiedTradePaymentTerms)
        {
            if (specifiedTradePaymentTerms == null || specifiedTradePaymentTerms.Length < 1)
            {
                return null;
            }
            var paymentTerms = new Interface.BusinessObjects.PaymentTerms();
            if (specifiedTradePaymentTerms[0].DueDateDateTime != null)
            {
                var dueDateString = specifiedTradePaymentTerms[0].DueDateDateTime.Value;
                paymentTerms.PaymentDate = GetDate(dueDateString);
            }
            if (specifiedTradePaymentTerms[0].Description != null)
            {
                paymentTerms.PaymentNote = specifiedTradePaymentTerms[0].Description.Value;
            }

            return paymentTerms;
        }

        /// <summary>
        /// Yields Profile.Unknown unless the first guideline parameter ID has non-blank text whose
        /// last colon-separated segment matches a known profile name.
        /// </summary>
        private static Profile GetProfile(ExchangedDocumentContextType exchangedDocumentContextType)
        {
            Profile profile = Profile.Unknown;

            if (exchangedDocumentContextType != null &&
                exchangedDocumentContextType.GuidelineSpecifiedDocumentContextParameter != null &&
                exchangedDocumentContextType.GuidelineSpecifiedDocumentContextParameter.Length != 0 &&
                exchangedDocumentContextType.GuidelineSpecifiedDocumentContextParameter[0].ID != null)
            {
                var profileIdentifier = exchangedDocumentContextType.GuidelineSpecifiedDocumentContextParameter[0].ID;
                if (!string.IsNullOrWhiteSpace(profileIdentifier.Value))
                {
                    // Only the text after the final colon matters, and case is ignored:
                    // "x:y:Comfort" splits into three parts, the last becomes "comfort", and that
                    // maps to Profile.Comfort. A value without any colon is compared as a whole.
                    var profileRawValue = profileIdentifier.Value.Split(':');
                    switch (profileRawValue[profileRawValue.Length-1].ToLower())
                    {
                        case "basic":
                            profile = Profile.Basic;
                            break;
                        case "comfort":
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
            return profile;
        }

        /// <summary>
        /// Unlike most helpers, this one maps every registration rather than only the first.
        /// Entries without an ID are skipped, so the result can be an empty list, while a missing
        /// or empty source array gives null.
        /// </summary>
        private static IList<TaxRegistration> GetTaxRegistrations(TradePartyType tradeParty)
        {
            if (tradeParty == null || tradeParty.SpecifiedTaxRegistration == null || tradeParty.SpecifiedTaxRegistration.Length < 1)
            {
                return null;
            }
            var taxRegistrations = new List<TaxRegistration>();
            foreach (var specifiedTaxRegistration in tradeParty.SpecifiedTaxRegistration)
            {
                if (specifiedTaxRegistration.ID != null)
                {
                    var taxRegistration = new TaxRegistration
                    {
                        Type = specifiedTaxRegistration.ID.schemeID,
                        Value = specifiedTaxRegistration.ID.Value
                    };
                    taxRegistrations.Add(taxRegistration);
                }
            }
            return taxRegistrations;
        }

        /// <summary>
        /// Reads the IBAN of the payer's debtor account from the first payment means only; returns
        /// null when any link in that chain is missing.
        /// </summary>
        private static string GetBuyerIban(SupplyChainTradeSettlementType settlement)
        {
            if (settlement == null || settlement.SpecifiedTradeSettlementPaymentMeans == null || settlement.SpecifiedTradeSettlementPaymentMeans.Length < 1)
            {
                return null;
            }
            try
            {
                DebtorFinancialAccountType payerPartyDebtorFinancialAccount = settlement.SpecifiedTradeSettlementPaymentMeans[0].PayerPartyDebtorFinancialAccount;
                if (payerPartyDebtorFinancialAccount != null && payerPartyDebtorFinancialAccount.IBANID != null)
                {
                    return payerPartyDebtorFinancialAccount.IBANID.Value;
                }
            }
            catch (NullReferenceException nex)
            {
                // Traced at information level rather than as an error, and the caller simply
                // receives null.
                Tracer.Information(Namespace.TraceCategory, "Error while searching for iban", nex.Message);
            }
            return null;
        }

        /// <summary>
        /// Mirror of GetBuyerIban for the payee side: the creditor account of the first payment
        /// means supplies the seller's IBAN.
        /// </summary>
        private static string GetSellerIban(SupplyChainTradeSettlementType settlement)
        {
            if (settlement == null || settlement.SpecifiedTradeSettlementPaymentMeans == null || settlement.SpecifiedTradeSettlementPaymentMeans.Length < 1)
            {
                return null;
            }
            try
            {
                CreditorFinancialAccountType payerPartyCreditorFinancialAccount = settlement.SpecifiedTradeSettlementPaymentMeans[0].PayeePartyCreditorFinancialAccount;
                if (payerPartyCreditorFinancialAccount != null && payerPartyCreditorFinancialAccount.IBANID != null)
                {
                    return payerPartyCreditorFinancialAccount.IBANID.Value;
                }
            }
            catch (NullReferenceException nex)
            {
                Tracer.Information(Namespace.TraceCategory, "Error while searching for iban", nex.Message);
            }
            return null;
        }

        /// <summary>
        /// Copies only the first address line, postcode, city and country ID; each field is null
        /// when its source element is missing.
        /// </summary>
        private static Address GetAddress(TradeAddressType addressType)
        {
            if (addressType == null)
            {
                return null;
            }
            var addressTemp = new Address
            {
                Street = addressType.LineOne == null ? null : addressType.LineOne.Value,
                Postcode = addressType.PostcodeCode == null ? null : addressType.PostcodeCode.Value,
                City = addressType.CityName == null ? null : addressType.CityName.Value,
                CountryId = addressType.CountryID == null ? null : addressType.CountryID.Value
            };

            return addressTemp;
        }

        /// <summary>
        /// Returns null only when the header is missing; otherwise a DocumentType object is always
        /// returned, even when both of its fields stay unset.
        /// </summary>
        private static DocumentType GetDocumentType(ExchangedDocumentType headerExchangedDocument)
        {
            if (headerExchangedDocument == null)
            {
                return null;
            }
            var documentType = new Interface.BusinessObjects.DocumentType();
            var typeCode = 0;
            if (headerExchangedDocument.TypeCode != null)
            {
                // TypeId is set only for numeric text, so "12" gives 12, while non-numeric text
                // leaves TypeId at its default.
                if (int.TryParse(headerExchangedDocument.TypeCode.Value, out typeCode))
                {
                    documentType.TypeId = typeCode;
                }
            }
            if (headerExchangedDocument.Name != null && headerExchangedDocument.Name.Length != 0)
            {
                // Only the first of possibly several document names is used.
                documentType.Name = headerExchangedDocument.Name[0].Value;
            }
            return documentType;
        }

        /// <summary>
        /// Shared by the invoice header and each line item; every total is mapped through
        /// GetAmount, so any single missing amount becomes null without affecting the others.
        /// </summary>
        private static MonetarySummation GetMonetarySummation(TradeSettlementMonetarySummationType summation)
        {
            if (summation == null)
            {
                return null;
            }
            var monetarySummation = new Interface.BusinessObjects.MonetarySummation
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
            return monetarySummation;
        }

        /// <summary>
        /// Copies value and currency code unchanged; no rounding or currency conversion happens
        /// here.
        /// </summary>
        private static Amount GetAmount(AmountType amountType)
        {
            if (amountType == null)
            {
                return null;
            }
            var amount = new Amount
            {
                Value = amountType.Value,
                Currency = amountType.currencyID
            };
            return amount;
        }

        /// <summary>
        /// Maps unit code and quantity value one to one, and returns null for a missing quantity.
        /// </summary>
        private static Interface.BusinessObjects.Quantity GetQuantity(QuantityType quantityType)
        {
            if (quantityType == null)
            {
                return null;
            }
            var quantity = new Interface.BusinessObjects.Quantity
            {
                Code = quantityType.unitCode,
                Content = quantityType.Value
            };
            return quantity;
        }

        /// <summary>
        /// Shared by the gross and net price of a line. The try block means an error partway
        /// through still returns the TradePrice with the fields filled so far.
        /// </summary>
        private static Interface.BusinessObjects.TradePrice GetTradePrice(TradePriceType tradePriceType)
        {
            if (tradePriceType == null)
            {
                return null;
            }
            var tradePrice = new Interface.BusinessObjects.TradePrice();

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
                    tradePrice.BasisQuantity = new Interface.BusinessObjects.Quantity
                    {
                        Code = tradePriceType.BasisQuantity.unitCode,
                        Content = tradePriceType.BasisQuantity.Value
                    };
                }
                // Only the first allowance or charge on a price is mapped. The charge indicator is
                // always copied, while reason and actual amount stay null when the source omits
                // them.
                if (tradePriceType.AppliedTradeAllowanceCharge != null && tradePriceType.AppliedTradeAllowanceCharge.Length != 0)
                {
                    tradePrice.AllowanceCharge = new Interface.BusinessObjects.AllowanceCharge
                    {
                        Indicator = tradePriceType.AppliedTradeAllowanceCharge[0].ChargeIndicator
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
                            Currency = tradePriceType.AppliedTradeAllowanceCharge[0].ActualAmount.currencyID
                        };
                    }
                }
            }
            catch (Exception exc)
            {
                Tracer.Error(Namespace.TraceCategory, "Error while getting trade price");
                Tracer.ErrorException(Namespace.TraceCategory, exc);
            }
            return tradePrice;

        }

        /// <summary>
        /// Maps only the first entry of the tax array. ApplicablePercent is copied directly, while
        /// category code, exemption reason and calculated amount are copied only when present.
        /// </summary>
        private static Interface.BusinessObjects.TradeTax GetTradeTax(TradeTaxType[] tradeTaxType)
        {
            if (tradeTaxType == null || tradeTaxType.Length < 1)
            {
                return null;
            }
            var tradeTax = new Interface.BusinessObjects.TradeTax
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
        /// Expects a non-null product; GetObject only sends line items whose product is set. Every
        /// identifier keeps its scheme ID together with its value.
        /// </summary>
        private static Interface.BusinessObjects.TradeProduct GetTradeProduct(TradeProductType tradeProductType)
        {
            var tradeProduct = new Interface.BusinessObjects.TradeProduct();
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
                tradeProduct.GlobalId = new Interface.BusinessObjects.Identifier
                {
                    Value = tradeProductType.GlobalID.Value,
                    SchemeId = tradeProductType.GlobalID.schemeID
                };
            }
            if (tradeProductType.BuyerAssignedID != null)
            {
                tradeProduct.BuyerAssignedId = new Interface.BusinessObjects.Identifier
                {
                    Value = tradeProductType.BuyerAssignedID.Value,
                    SchemeId = tradeProductType.BuyerAssignedID.schemeID
                };
            }
            if (tradeProductType.SellerAssignedID != null)
            {
                tradeProduct.SellerAssignedId = new Interface.BusinessObjects.Identifier
                {
                    Value = tradeProductType.SellerAssignedID.Value,
                    SchemeId = tradeProductType.SellerAssignedID.schemeID
                };
            }
            if (tradeProductType.OriginTradeCountry != null && tradeProductType.OriginTradeCountry.Length != 0)
            {
                if (tradeProductType.OriginTradeCountry[0].ID != null)
                {
                    // Only the first origin country's ID is kept.
                    tradeProduct.OriginTradeCountry = tradeProductType.OriginTradeCountry[0].ID.Value;
                }
            }
            return tradeProduct;
        }

        /// <summary>
        /// Only the first note of a line is mapped, as text plus subject code; returns null when
        /// the line has no notes.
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
        /// Builds one line item from its position, note, product, prices, billed quantity, tax and
        /// totals. Any exception is traced and null is returned, and GetObject then drops that
        /// line.
        /// </summary>
        private static InvoiceLineItem GetLineItem(SupplyChainTradeLineItemType tradeLine)
        {
            try
            {
                var lineItem = new InvoiceLineItem();
                if (tradeLine.AssociatedDocumentLineDocument != null)
                {
                    var position = 0;
                    // Position stays at its default when the line ID is missing or not an integer:
                    // "7" gives 7, and "7a" leaves it unset.
                    if (tradeLine.AssociatedDocumentLineDocument.LineID != null &&
                        int.TryParse(tradeLine.AssociatedDocumentLineDocument.LineID.Value, out position))
                    {
                        lineItem.Position = position;
                    }
                    lineItem.Note = GetNote(tradeLine.AssociatedDocumentLineDocument.IncludedNote);
                }
                if (tradeLine.SpecifiedTradeProduct != null)
                {
                    // ProductId comes from the buyer-assigned ID, not the seller's or the global
                    // one; all three are still kept on TradeProduct below.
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
                    if (tradeLine.SpecifiedSupplyChainTradeAgreement.NetPriceProductTradePrice != null &&
                        tradeLine.SpecifiedSupplyChainTradeAgreement.NetPriceProductTradePrice.ChargeAmount != null)                    
                    {
                        // PricePerUnit is a plain copy of the net price charge amount; the full
                        // net and gross prices are mapped again into NetPrice and GrossPrice
                        // below.
                        lineItem.PricePerUnit = tradeLine.SpecifiedSupplyChainTradeAgreement.NetPriceProductTradePrice.ChargeAmount.Value;
                    }

                    lineItem.GrossPrice = GetTradePrice(tradeLine.SpecifiedSupplyChainTradeAgreement.GrossPriceProductTradePrice);
                    lineItem.NetPrice = GetTradePrice(tradeLine.SpecifiedSupplyChainTradeAgreement.NetPriceProductTradePrice);
                }
                if (tradeLine.SpecifiedSupplyChainTradeDelivery != null)
                {
                    lineItem.BilledQuantity = GetQuantity(tradeLine.SpecifiedSupplyChainTradeDelivery.BilledQuantity);
                }
                if (tradeLine.SpecifiedSupplyChainTradeSettlement != null)
                {
                    lineItem.TradeTax =
                        GetTradeTax(tradeLine.SpecifiedSupplyChainTradeSettlement.ApplicableTradeTax);
                    if (tradeLine.SpecifiedSupplyChainTradeSettlement.SpecifiedTradeSettlementMonetarySummation != null)
                    {
                        lineItem.MonetarySummation =
                            GetMonetarySummation(tradeLine.SpecifiedSupplyChainTradeSettlement
                                                    .SpecifiedTradeSettlementMonetarySummation);
                    }
                }
                // Runs outside the SpecifiedTradeProduct check above, so for a line without a
                // product the exception is caught below and the line yields null.
                lineItem.TradeProduct = GetTradeProduct(tradeLine.SpecifiedTradeProduct);

                return lineItem;
            }
            catch (Exception exc)
            {
                Tracer.Error(Namespace.TraceCategory, "Error while mapping Inovice XML LineItem Data to LineItem of BusinessObject");
                Tracer.ErrorException(Namespace.TraceCategory, exc);
                // A null return is the failure signal for the caller, which leaves that line out
                // of the invoice.
                return (null);
            }
        }
    }
}
