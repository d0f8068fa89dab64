/*
 * Maps a deserialized cross-industry invoice object graph onto the application's Invoice business
 * object. GetObject is the only entry point. It walks the header sections in a fixed order
 * (profile, number, currency and grand total, issue date, payment terms, delivery date, buyer,
 * seller, document type, monetary summation, tax, then lines) and hands each section to a private
 * helper that returns a new business object, or null when the source element is absent. The
 * invoice currency read early is passed down as a fallback for amounts that carry no currency of
 * their own. Failures are logged through Tracer rather than thrown, so callers always get an
 * object back, possibly only partly filled.
 */
namespace Torderel.ZUGFeRD.ServiceBus.Business.ObjectMappings
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Torderel.Framework.Diagnostics;
    using Torderel.ZUGFeRD.DCII10;
    using Torderel.ZUGFeRD.Interface.BusinessObjects;

    using Invoice = Torderel.ZUGFeRD.Interface.BusinessObjects.Invoice;
    using PaymentTerms = Torderel.ZUGFeRD.Interface.BusinessObjects.PaymentTerms;

    /// <summary>
    /// Stateless mapper: every member is static and shares no fields, so concurrent calls do not
    /// interfere.
    /// </summary>
    internal class InvoiceObjectMappingDCII10
    {
        /// <summary>
        /// Builds an Invoice from a deserialized CrossIndustryInvoiceType. Every section is
        /// optional, and each is copied only when its source element is present. Any exception
        /// thrown inside the try block stops mapping at that point; it is logged, and the partly
        /// filled invoice is still returned. Callers cannot tell from the result alone whether
        /// mapping finished.
        /// </summary>
        public static Invoice GetObject(CrossIndustryInvoiceType deserializedObject)
        {
            var retObject = new Invoice();
            try
            {
                // GetProfile does its own null checks on the context, so this call runs before any
                // other section is checked.
                retObject.Profile = GetProfile(deserializedObject.ExchangedDocumentContext);

                if (deserializedObject.ExchangedDocument != null && deserializedObject.ExchangedDocument.ID != null)
                {
                    retObject.Number = deserializedObject.ExchangedDocument.ID.Value;
                }

                // Without a trade transaction there is nothing left to map, so the result holds
                // only profile and number. Because this return comes before the test indicator is
                // read, IsTestInvoice is not set in that case.
                if (deserializedObject.SupplyChainTradeTransaction == null)
                {
                    return retObject;
                }

                if (deserializedObject.ExchangedDocumentContext != null && deserializedObject.ExchangedDocumentContext.TestIndicator != null)
                {
                    retObject.IsTestInvoice = deserializedObject.ExchangedDocumentContext.TestIndicator.Item;
                }

                var transaction = deserializedObject.SupplyChainTradeTransaction;
                var settlement = transaction.ApplicableHeaderTradeSettlement;

                // Stays null when the settlement has no invoice currency. In that case amounts
                // without their own currencyID end up with a null Currency.
                string globalCurrencyCode = null;
                if (settlement != null && settlement.InvoiceCurrencyCode != null)
                {
                    // Currency and globalCurrencyCode get the same text form of the currency code
                    // value. globalCurrencyCode is then used as the fallback for header and line
                    // amounts.
                    retObject.Currency = globalCurrencyCode = settlement.InvoiceCurrencyCode.Value.ToString();
                }

                if (settlement != null && settlement.SpecifiedTradeSettlementHeaderMonetarySummation != null &&
                    settlement.SpecifiedTradeSettlementHeaderMonetarySummation.GrandTotalAmount != null)
                {
                    // Only the first GrandTotalAmount entry is read. Its own currencyID wins over
                    // the invoice currency, so an entry tagged with a different currency keeps
                    // that tag.
                    retObject.Amount = new Amount
                    {
                        Value = settlement.SpecifiedTradeSettlementHeaderMonetarySummation.GrandTotalAmount[0].Value,
                        Currency = settlement.SpecifiedTradeSettlementHeaderMonetarySummation.GrandTotalAmount[0].currencyID ?? globalCurrencyCode
                    };
                }

                // The issue date item is cast to DateTimeTypeDateTimeString. An item of any other
                // type raises InvalidCastException, which the outer catch handles.
                // DateTime.MinValue marks a missing date here, just as GetDate uses it for a date
                // it cannot parse.
                var date = deserializedObject.ExchangedDocument != null &&
                           deserializedObject.ExchangedDocument.IssueDateTime != null &&
                           deserializedObject.ExchangedDocument.IssueDateTime.Item != null ? GetDate(((DateTimeTypeDateTimeString)deserializedObject.ExchangedDocument.IssueDateTime.Item).Value) : DateTime.MinValue;

                retObject.InvoiceDate = date;

                if (settlement != null && settlement.SpecifiedTradePaymentTerms != null)
                {
                    retObject.PaymentTerms = GetPaymentTerms(settlement.SpecifiedTradePaymentTerms);
                }

                // The checks go through the transaction variable while the value is read through
                // deserializedObject.SupplyChainTradeTransaction; both refer to the same object. A
                // missing delivery event gives DateTime.MinValue.
                var occurenceDate = transaction.ApplicableHeaderTradeDelivery != null
                                    && transaction.ApplicableHeaderTradeDelivery.ActualDeliverySupplyChainEvent != null
                                    && transaction.ApplicableHeaderTradeDelivery.ActualDeliverySupplyChainEvent.OccurrenceDateTime != null
                                    && transaction.ApplicableHeaderTradeDelivery.ActualDeliverySupplyChainEvent.OccurrenceDateTime.Item != null
                                        ? GetDate(((DateTimeTypeDateTimeString)deserializedObject.SupplyChainTradeTransaction.ApplicableHeaderTradeDelivery.
                                        ActualDeliverySupplyChainEvent.OccurrenceDateTime.Item).Value)
                                        : DateTime.MinValue;

                retObject.OccurenceDate = occurenceDate;

                if (transaction.ApplicableHeaderTradeAgreement != null && transaction.ApplicableHeaderTradeAgreement.BuyerTradeParty != null)
                {
                    // GetTradeParty never returns null, so the check that follows always passes
                    // once this branch is taken.
                    retObject.Buyer = GetTradeParty(transaction.ApplicableHeaderTradeAgreement.BuyerTradeParty);

                    if (retObject.Buyer != null)
                    {
                        // The buyer's IBAN comes from the payer (debtor) account of the first
                        // payment means. settlement may be null here, and GetBuyerIban handles
                        // that case itself.
                        retObject.Buyer.IBAN = GetBuyerIban(settlement);
                    }
                }

                if (transaction.ApplicableHeaderTradeAgreement != null && transaction.ApplicableHeaderTradeAgreement.SellerTradeParty != null)
                {
                    retObject.Seller = GetTradeParty(transaction.ApplicableHeaderTradeAgreement.SellerTradeParty);

                    if (retObject.Seller != null)
                    {
                        // The seller's IBAN comes from the payee (creditor) account of the first
                        // payment means, in the same way as the buyer's.
                        retObject.Seller.IBAN = GetSellerIban(settlement);
                    }
                }

                if (deserializedObject.ExchangedDocument != null)
                {
                    retObject.DocumentType = GetDocumentType(deserializedObject.ExchangedDocument);
                }

                if (settlement != null && settlement.SpecifiedTradeSettlementHeaderMonetarySummation != null)
                {
                    // GetMonetarySummation reads index 0 of GrandTotalAmount, TaxBasisTotalAmount
                    // and TaxTotalAmount. If any of those arrays is null or empty, that total is
                    // left null and mapping goes on with the later sections.
                    retObject.MonetarySummation = GetMonetarySummation(settlement.SpecifiedTradeSettlementHeaderMonetarySummation, globalCurrencyCode);
                }

                if (settlement != null && settlement.ApplicableTradeTax != null)
                {
                    // Only the first header tax entry is mapped; GetTradeTax ignores the rest.
                    retObject.TradeTax = GetTradeTax(settlement.ApplicableTradeTax);
                }

                if (transaction.IncludedSupplyChainTradeLineItem != null)
                {
                    // Line items without a SpecifiedTradeProduct are skipped entirely. GetLineItem
                    // and GetTradeProduct rely on this, because GetTradeProduct dereferences the
                    // product without a null check.
                    foreach (var tradelineItem in transaction.IncludedSupplyChainTradeLineItem)
                    {
                        if (tradelineItem.SpecifiedTradeProduct != null)
                        {
                            // The list is created only when the first qualifying line is found. An
                            // invoice with no product lines therefore leaves Lines null rather
                            // than empty.
                            if (retObject.Lines == null)
                            {
                                retObject.Lines = new List<InvoiceLineItem>();
                            }

                            var genericLine = GetLineItem(tradelineItem, globalCurrencyCode);

                            // GetLineItem returns null when mapping of that line throws. Such a
                            // line is dropped, and the remaining lines are still mapped.
                            if (genericLine != null)
                            {
                                retObject.Lines.Add(genericLine);
                            }
                        }                        
                    }
                }
            }
            catch (Exception e)
            {
                Tracer.Error(Namespace.TraceCategory, "Error while generating business object");
                Tracer.ErrorException(Namespace.TraceCategory, e);
            }

            return retObject;
        }

        /// <summary>
        /// Precondition: tradePartyType is not null, which both callers check first. Address and
        /// TaxRegistrations are left null when the party has no postal address or no usable tax
        /// IDs.
        /// </summary>
        private static TradeParty GetTradeParty(TradePartyType tradePartyType)
        {
            var retObject = new TradeParty();

            if (tradePartyType.Name != null)
            {
                retObject.Name = tradePartyType.Name.Value;
            }

            retObject.Address = GetAddress(tradePartyType.PostalTradeAddress);

            retObject.TaxRegistrations = GetTaxRegistrations(tradePartyType);

            return retObject;
        }

        /// <summary>
        /// Reads characters 0–3 as the year, 4–5 as the month and 6–7 as the day, so an eight-digit
        /// string in YYYYMMDD order becomes midnight of that day. Any characters after position 7
        /// are ignored.
        /// </summary>
        private static DateTime GetDate(string dateString)
        {
            var date = DateTime.MinValue;
            // A string shorter than eight characters, a non-numeric part, or an impossible month
            // or day throws. The exception is logged and DateTime.MinValue is returned. A null
            // string also lands here, through the exception that Substring throws.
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
        /// Returns null for a null or empty array. Otherwise only the first payment terms entry is
        /// used, for the due date and the description.
        /// </summary>
        private static PaymentTerms GetPaymentTerms(TradePaymentTermsType[] specifiedTradePaymentTerms)
        {
            if (specifiedTradePaymentTerms == null ||
                specifiedTradePaymentTerms.Length < 1)
            {
                return null;
            }

            var paymentTerms = new PaymentTerms();

            if (specifiedTradePaymentTerms[0].DueDateDateTime != null &&
                specifiedTradePaymentTerms[0].DueDateDateTime.Item != null)
            {
                // Cast to DateTimeTypeDateTimeString as elsewhere. A different item type throws
                // InvalidCastException, which is caught by the catch in GetObject, not here.
                var dateString = ((DateTimeTypeDateTimeString)specifiedTradePaymentTerms[0].DueDateDateTime.Item).Value;
                if (dateString != null)
                {
                    paymentTerms.PaymentDate = GetDate(dateString);
                }
            }

            if (specifiedTradePaymentTerms[0].Description != null)
            {
                // Uses += on the freshly created PaymentTerms, so the description is appended to
                // whatever PaymentNote holds at this point.
                paymentTerms.PaymentNote += specifiedTradePaymentTerms[0].Description.Value;
            }

            return paymentTerms;
        }

        /// <summary>
        /// Derives the profile from the guideline ID. Missing context, parameter or ID, or a blank
        /// value, all give Profile.Unknown.
        /// </summary>
        private static Profile GetProfile(ExchangedDocumentContextType exchangedDocumentContextType)
        {
            var profile = Profile.Unknown;
            if (exchangedDocumentContextType == null ||
                exchangedDocumentContextType.GuidelineSpecifiedDocumentContextParameter == null ||
                exchangedDocumentContextType.GuidelineSpecifiedDocumentContextParameter.ID == null)
            {
                return profile;
            }

            var profileInformation = exchangedDocumentContextType.GuidelineSpecifiedDocumentContextParameter.ID;
            if (string.IsNullOrWhiteSpace(profileInformation.Value))
            {
                return Profile.Unknown;
            }

            // Only the text after the last colon counts, and it is matched case-insensitively. For
            // example, "a:b:Comfort" gives "comfort" and so Profile.Comfort. A value with no colon
            // is compared as a whole, and any other suffix gives Unknown.
            var parts = profileInformation.Value.Split(':');
            var typeId = parts[parts.Length - 1];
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

            return profile;
        }

        /// <summary>
        /// Returns null when the party has no tax registrations. Otherwise the list holds one entry
        /// per registration that has an ID, so it can be empty when none of them do. The schemeID
        /// becomes Type and is copied without any check.
        /// </summary>
        private static IList<TaxRegistration> GetTaxRegistrations(TradePartyType tradeParty)
        {
            if (tradeParty == null ||
                tradeParty.SpecifiedTaxRegistration == null ||
                tradeParty.SpecifiedTaxRegistration.Length < 1)
            {
                return null;
            }

            var list = new List<TaxRegistration>();
            foreach (var taxRegistrationType in tradeParty.SpecifiedTaxRegistration)
            {
                if (taxRegistrationType.ID != null)
                {
                    var retObject = new TaxRegistration
                    {
                        Type = taxRegistrationType.ID.schemeID,
                        Value = taxRegistrationType.ID.Value
                    };

                    list.Add(retObject);
                }
            }

            return list;
        }

        /// <summary>
        /// When settlement is null, the property access throws NullReferenceException. This is
        /// caught, logged at information level, and null is returned, which lets GetObject call
        /// this without checking settlement first.
        /// </summary>
        private static string GetBuyerIban(HeaderTradeSettlementType settlement)
        {
            try
            {
                if (settlement.SpecifiedTradeSettlementPaymentMeans != null && settlement.SpecifiedTradeSettlementPaymentMeans.Length != 0)
                {
                    // Only the first payment means is searched for the payer's debtor account;
                    // later entries are ignored.
                    var debtorFinancialAccountType = settlement.SpecifiedTradeSettlementPaymentMeans[0].PayerPartyDebtorFinancialAccount;
                    if (debtorFinancialAccountType != null && debtorFinancialAccountType.IBANID != null)
                    {
                        return debtorFinancialAccountType.IBANID.Value;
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
        /// Same shape as GetBuyerIban, but reads the payee's creditor account of the first payment
        /// means. A null settlement is likewise caught and gives null.
        /// </summary>
        private static string GetSellerIban(HeaderTradeSettlementType settlement)
        {
            try
            {
                if (settlement.SpecifiedTradeSettlementPaymentMeans != null && settlement.SpecifiedTradeSettlementPaymentMeans.Length != 0)
                {
                    var creditorFinancialAccountType = settlement.SpecifiedTradeSettlementPaymentMeans[0].PayeePartyCreditorFinancialAccount;
                    if (creditorFinancialAccountType != null && creditorFinancialAccountType.IBANID != null)
                    {
                        return creditorFinancialAccountType.IBANID.Value;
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
        /// Copies street (LineOne only), postcode, city and country. Each field is null when its
        /// source element is missing. The country ID value is turned into text with ToString.
        /// </summary>
        private static Address GetAddress(TradeAddressType addressType)
        {
            if (addressType == null)
            {
                return null;
            }

            return new Address
            {
                Street = addressType.LineOne == null ? null : addressType.LineOne.Value,
                Postcode = addressType.PostcodeCode == null ? null : addressType.PostcodeCode.Value,
                City = addressType.CityName == null ? null : addressType.CityName.Value,
                CountryId = addressType.CountryID == null ? null : addressType.CountryID.Value.ToString()
            };
        }

        /// <summary>
        /// TypeId is set only when the text form of the type code parses as an integer. Otherwise
        /// TypeId keeps its default and no error is logged.
        /// </summary>
        private static DocumentType GetDocumentType(ExchangedDocumentType headerExchangedDocument)
        {
            var retObject = new DocumentType();
            if (headerExchangedDocument.TypeCode != null)
            {
                int typeInt;
                if (int.TryParse(headerExchangedDocument.TypeCode.Value.ToString(), out typeInt))
                {
                    retObject.TypeId = typeInt;
                }
            }

            if (headerExchangedDocument.Name != null)
            {
                retObject.Name = headerExchangedDocument.Name.Value;
            }

            return retObject;
        }

        /// <summary>
        /// Every amount goes through GetAmount, so it falls back to the invoice currency when it
        /// has none. The three array-valued totals use only their first element.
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
                GrandTotalAmount = GetAmount(summation.GrandTotalAmount?.FirstOrDefault(), globalCurrencyCode),
                LineTotalAmount = GetAmount(summation.LineTotalAmount, globalCurrencyCode),
                TaxBasisTotalAmount = GetAmount(summation.TaxBasisTotalAmount?.FirstOrDefault(), globalCurrencyCode),
                TaxTotalAmount = GetAmount(summation.TaxTotalAmount?.FirstOrDefault(), globalCurrencyCode),
                TotalPrepaidAmount = GetAmount(summation.TotalPrepaidAmount, globalCurrencyCode)
            };
        }

        /// <summary>
        /// Line sums carry only the allowance/charge total and the line total. The other
        /// MonetarySummation fields stay unset.
        /// </summary>
        private static MonetarySummation GetLineMonetarySummation(
            TradeSettlementLineMonetarySummationType summation,
            string globalCurrencyCode)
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
        /// Null in, null out. The amount's own currencyID takes precedence over the invoice-level
        /// currency, which may itself be null.
        /// </summary>
        private static Amount GetAmount(AmountType amountType, string globalDefinedCurrency)
        {
            return amountType == null ?
                    null :
                    new Amount
                    {
                        Value = amountType.Value,
                        Currency = amountType.currencyID ?? globalDefinedCurrency
                    };
        }

        /// <summary>
        /// Copies the unit code and numeric value unchanged; a null quantity gives null.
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
        /// Unlike GetAmount, the charge and allowance amounts here keep only their own currencyID,
        /// with no fallback to the invoice currency. They can therefore end up with a null
        /// Currency.
        /// </summary>
        private static TradePrice GetTradePrice(TradePriceType tradePriceType)
        {
            if (tradePriceType == null)
            {
                return null;
            }

            var tradePrice = new TradePrice();

            // Errors while mapping the price are logged here, and the TradePrice filled so far is
            // returned. A bad price therefore does not drop the whole line.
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

                if (tradePriceType.AppliedTradeAllowanceCharge != null &&
                    tradePriceType.AppliedTradeAllowanceCharge.Length != 0)
                {
                    // Only the first allowance/charge entry is mapped. Indicator is false when
                    // ChargeIndicator is missing, so an entry without an indicator is treated the
                    // same as an explicit false.
                    tradePrice.AllowanceCharge = new AllowanceCharge
                    {
                        Indicator = tradePriceType.AppliedTradeAllowanceCharge[0].ChargeIndicator != null &&
                                    tradePriceType.AppliedTradeAllowanceCharge[0].ChargeIndicator.Item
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
            catch (Exception ex)
            {
                Tracer.Error(Namespace.TraceCategory, "Error while getting trade price");
                Tracer.ErrorException(Namespace.TraceCategory, ex);
            }

            return tradePrice;
        }

        /// <summary>
        /// Maps only the first tax entry of the array; used for both header and line taxes.
        /// </summary>
        private static TradeTax GetTradeTax(TradeTaxType[] tradeTaxType)
        {
            if (tradeTaxType == null ||
                tradeTaxType.Length < 1)
            {
                return null;
            }

            // decimal.MinValue stands in for a missing rate, so code that reads ApplicablePercent
            // must tell that value apart from a real zero percent.
            var tax = new TradeTax
            {
                ApplicablePercent = tradeTaxType[0].RateApplicablePercent != null
                    ? tradeTaxType[0].RateApplicablePercent.Value
                    : decimal.MinValue
            };

            if (tradeTaxType[0].CategoryCode != null)
            {
                tax.CategoryCode = tradeTaxType[0].CategoryCode.Value.ToString();
            }

            if (tradeTaxType[0].ExemptionReason != null)
            {
                tax.ExemptionReason = tradeTaxType[0].ExemptionReason.Value;
            }

            if (tradeTaxType[0].CalculatedAmount != null)
            {
                // CalculatedAmount keeps only the numeric value; any currency on the source amount
                // is dropped.
                tax.CalculatedAmount = tradeTaxType[0].CalculatedAmount.Value;
            }

            return tax;
        }

        /// <summary>
        /// Precondition: tradeProductType is not null, because Name is read without a guard.
        /// GetObject only maps lines that have a product, which meets this. Each identifier keeps
        /// its value and schemeID together.
        /// </summary>
        private static TradeProduct GetTradeProduct(TradeProductType tradeProductType)
        {
            var retObject = new TradeProduct();

            if (tradeProductType.Name != null)
            {
                retObject.Name = tradeProductType.Name.Value;
            }

            if (tradeProductType.Description != null)
            {
                retObject.Description = tradeProductType.Description.Value;
            }

            if (tradeProductType.GlobalID != null)
            {
                retObject.GlobalId = new Identifier
                {
                    Value = tradeProductType.GlobalID.Value,
                    SchemeId = tradeProductType.GlobalID.schemeID
                };
            }

            if (tradeProductType.BuyerAssignedID != null)
            {
                retObject.BuyerAssignedId = new Identifier
                {
                    Value = tradeProductType.BuyerAssignedID.Value,
                    SchemeId = tradeProductType.BuyerAssignedID.schemeID
                };
            }

            if (tradeProductType.SellerAssignedID != null)
            {
                retObject.SellerAssignedId = new Identifier
                {
                    Value = tradeProductType.SellerAssignedID.Value,
                    SchemeId = tradeProductType.SellerAssignedID.schemeID
                };
            }

            if (tradeProductType.OriginTradeCountry != null &&
                tradeProductType.OriginTradeCountry.ID != null)
            {
                retObject.OriginTradeCountry = tradeProductType.OriginTradeCountry.ID.Value.ToString();
            }

            return retObject;
        }

        /// <summary>
        /// Returns null for a missing or empty note array. Otherwise only the first note's content
        /// and subject code are taken.
        /// </summary>
        private static InvoiceLineItemNote GetNote(NoteType[] noteType)
        {
            if (noteType == null || noteType.Length < 1)
            {
                return null;
            }

            var retNote = new InvoiceLineItemNote();
            if (noteType[0].Content != null)
            {
                retNote.Text = noteType[0].Content.Value;
            }

            if (noteType[0].SubjectCode != null)
            {
                retNote.NoteId = noteType[0].SubjectCode.Value;
            }

            return retNote;
        }

        /// <summary>
        /// Builds one line item and returns null if anything throws, so the caller can drop the
        /// line and go on. Errors inside GetTradePrice are handled there, so a bad price does not
        /// reach this catch.
        /// </summary>
        private static InvoiceLineItem GetLineItem(SupplyChainTradeLineItemType tradeLine, string globalInvoiceCurreny)
        {
            try
            {
                var lineItem = new InvoiceLineItem();

                if (tradeLine.AssociatedDocumentLineDocument != null)
                {
                    int pos;
                    // Position is set only when LineID is present and parses as an integer. A
                    // non-numeric line ID leaves Position at its default without logging.
                    if (tradeLine.AssociatedDocumentLineDocument.LineID != null &&
                        int.TryParse(tradeLine.AssociatedDocumentLineDocument.LineID.Value, out pos))
                    {
                        lineItem.Position = pos;
                    }

                    lineItem.Note = GetNote(tradeLine.AssociatedDocumentLineDocument.IncludedNote);
                }

                if (tradeLine.SpecifiedTradeProduct != null)
                {
                    if (tradeLine.SpecifiedTradeProduct.BuyerAssignedID != null)
                    {
                        // ProductId takes the buyer-assigned ID, not the seller's or the global
                        // one. All three are also kept in full on TradeProduct further down.
                        lineItem.ProductId = tradeLine.SpecifiedTradeProduct.BuyerAssignedID.Value;
                    }

                    if (tradeLine.SpecifiedTradeProduct.Name != null)
                    {
                        lineItem.ProductDescription = tradeLine.SpecifiedTradeProduct.Name.Value;
                    }
                }

                if (tradeLine.SpecifiedLineTradeAgreement != null)
                {
                    if (tradeLine.SpecifiedLineTradeAgreement.NetPriceProductTradePrice != null &&
                        tradeLine.SpecifiedLineTradeAgreement.NetPriceProductTradePrice.ChargeAmount != null)
                    {
                        // PricePerUnit is the bare net charge amount with no currency. The same
                        // net price is mapped again in full, with currency and allowances, into
                        // NetPrice.
                        lineItem.PricePerUnit = tradeLine.SpecifiedLineTradeAgreement.NetPriceProductTradePrice.ChargeAmount.Value;
                    }

                    lineItem.GrossPrice = GetTradePrice(tradeLine.SpecifiedLineTradeAgreement.GrossPriceProductTradePrice);
                    lineItem.NetPrice = GetTradePrice(tradeLine.SpecifiedLineTradeAgreement.NetPriceProductTradePrice);
                }

                if (tradeLine.SpecifiedLineTradeDelivery != null)
                {
                    // Billed quantity is taken as given; its unit code is not checked.
                    lineItem.BilledQuantity = GetQuantity(tradeLine.SpecifiedLineTradeDelivery.BilledQuantity);
                }

                if (tradeLine.SpecifiedLineTradeSettlement != null)
                {
                    lineItem.TradeTax = GetTradeTax(tradeLine.SpecifiedLineTradeSettlement.ApplicableTradeTax);
                    // Line amounts fall back to the invoice currency passed in from GetObject, as
                    // header amounts do.
                    lineItem.MonetarySummation = GetLineMonetarySummation(
                        tradeLine.SpecifiedLineTradeSettlement.SpecifiedTradeSettlementLineMonetarySummation, globalInvoiceCurreny);
                }

                // Runs outside every null check in this method. It relies on GetObject passing
                // only lines that have a SpecifiedTradeProduct.
                lineItem.TradeProduct = GetTradeProduct(tradeLine.SpecifiedTradeProduct);

                return lineItem;
            }
            catch (Exception e)
            {
                Tracer.Error(Namespace.TraceCategory, "Error while mapping Inovice XML LineItem Data to LineItem of BusinessObject");
                Tracer.ErrorException(Namespace.TraceCategory, e);
            }

            return null;
        }
    }
}
