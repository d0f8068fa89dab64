// Schema classes of ZUGFeRD 1.0 (urn:ferd:CrossIndustryDocument:invoice:1p0): only the elements the mapping reads.
using System;
using System.Xml.Serialization;

namespace Torderel.ZUGFeRD.v12
{
    [Serializable]
    [XmlType(Namespace = "urn:ferd:CrossIndustryDocument:invoice:1p0")]
    [XmlRoot("CrossIndustryDocument", Namespace = "urn:ferd:CrossIndustryDocument:invoice:1p0", IsNullable = false)]
    public partial class CrossIndustryDocumentType
    {
        /// <summary>
        /// Each child is matched by name in the root's own ferd namespace, because XmlSerializer
        /// places an element member in its declaring type's XmlType namespace unless the member
        /// names another. Children of the document with no member here are skipped rather than
        /// rejected. A missing child leaves its property null, so code walking this graph has to
        /// null-check at each step.
        /// </summary>
        public ExchangedDocumentContextType SpecifiedExchangedDocumentContext { get; set; }
        public ExchangedDocumentType HeaderExchangedDocument { get; set; }
        public SupplyChainTradeTransactionType SpecifiedSupplyChainTradeTransaction { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:12")]
    public partial class ExchangedDocumentContextType
    {
        /// <summary>
        /// The TestIndicator element is matched in this type's ReusableAggregate namespace, while
        /// the Indicator element inside it takes IndicatorType's UnqualifiedDataType:15 namespace.
        /// If either element is written in another namespace, it is treated as unknown and this
        /// property stays null.
        /// </summary>
        public IndicatorType TestIndicator { get; set; }
        /// <summary>
        /// Only the ID child of the guideline parameter is modelled, so the parameter reaches
        /// callers as IDType text plus its optional schemeID.
        /// </summary>
        public DocumentContextParameterType GuidelineSpecifiedDocumentContextParameter { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:12")]
    public partial class DocumentContextParameterType
    {
        public IDType ID { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:12")]
    public partial class ExchangedDocumentType
    {
        public IDType ID { get; set; }
        public TextType Name { get; set; }
        public DocumentCodeType TypeCode { get; set; }
        /// <summary>
        /// IssueDateTime keeps a raw format code and raw text through DateTimeType. Nothing in
        /// these classes turns it into a DateTime, so the reader must interpret Value according to
        /// format.
        /// </summary>
        public DateTimeType IssueDateTime { get; set; }
        /// <summary>
        /// XmlElement on the array collects every IncludedNote sitting directly under the header,
        /// with no wrapper element, in document order. Each note may itself hold several Content
        /// texts.
        /// </summary>
        [XmlElement("IncludedNote")]
        public NoteType[] IncludedNote { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:12")]
    public partial class SupplyChainTradeTransactionType
    {
        /// <summary>
        /// In this schema the same agreement, delivery and settlement classes serve both this
        /// header and every line item. Header members such as SellerTradeParty and line members
        /// such as NetPriceProductTradePrice therefore share one class, and whichever the document
        /// does not fill stays null.
        /// </summary>
        public SupplyChainTradeAgreementType ApplicableSupplyChainTradeAgreement { get; set; }
        public SupplyChainTradeDeliveryType ApplicableSupplyChainTradeDelivery { get; set; }
        public SupplyChainTradeSettlementType ApplicableSupplyChainTradeSettlement { get; set; }
        /// <summary>
        /// The transaction's repeated IncludedSupplyChainTradeLineItem children are gathered into
        /// one array in the order they appear. Nothing here sorts them by LineID.
        /// </summary>
        [XmlElement("IncludedSupplyChainTradeLineItem")]
        public SupplyChainTradeLineItemType[] IncludedSupplyChainTradeLineItem { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:12")]
    public partial class SupplyChainTradeAgreementType
    {
        public TradePartyType SellerTradeParty { get; set; }
        public TradePartyType BuyerTradeParty { get; set; }
        public TradePriceType GrossPriceProductTradePrice { get; set; }
        public TradePriceType NetPriceProductTradePrice { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:12")]
    public partial class SupplyChainTradeDeliveryType
    {
        public SupplyChainEventType ActualDeliverySupplyChainEvent { get; set; }
        /// <summary>
        /// BilledQuantity holds a decimal amount with its unit in unitCode. It is looked up
        /// wherever this delivery class appears, at header or line level.
        /// </summary>
        public QuantityType BilledQuantity { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:12")]
    public partial class SupplyChainEventType
    {
        public DateTimeType OccurrenceDateTime { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:12")]
    public partial class SupplyChainTradeSettlementType
    {
        /// <summary>
        /// InvoiceCurrencyCode is a CodeType, so the code text and its optional listID are kept as
        /// strings and are not checked against any currency list.
        /// </summary>
        public CodeType InvoiceCurrencyCode { get; set; }
        [XmlElement("SpecifiedTradeSettlementPaymentMeans")]
        public TradeSettlementPaymentMeansType[] SpecifiedTradeSettlementPaymentMeans { get; set; }
        /// <summary>
        /// Each ApplicableTradeTax occurrence becomes one TradeTaxType entry. An invoice that
        /// writes one tax element for 7% and one for 19% yields a two-element array.
        /// </summary>
        [XmlElement("ApplicableTradeTax")]
        public TradeTaxType[] ApplicableTradeTax { get; set; }
        /// <summary>
        /// Payment terms repeat, and within each term Description is an array as well, because this
        /// schema lets a term carry several description texts.
        /// </summary>
        [XmlElement("SpecifiedTradePaymentTerms")]
        public TradePaymentTermsType[] SpecifiedTradePaymentTerms { get; set; }
        /// <summary>
        /// The summation is a single element. Each AmountType inside it is null when its element is
        /// missing, while a present element with non-numeric text makes the whole deserialization
        /// fail.
        /// </summary>
        public TradeSettlementMonetarySummationType SpecifiedTradeSettlementMonetarySummation { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:12")]
    public partial class TradeSettlementPaymentMeansType
    {
        /// <summary>
        /// Payer and payee accounts each keep only IBANID. Any other account data in the document
        /// is dropped when it is read.
        /// </summary>
        public DebtorFinancialAccountType PayerPartyDebtorFinancialAccount { get; set; }
        public CreditorFinancialAccountType PayeePartyCreditorFinancialAccount { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:12")]
    public partial class DebtorFinancialAccountType
    {
        public IDType IBANID { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:12")]
    public partial class CreditorFinancialAccountType
    {
        public IDType IBANID { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:12")]
    public partial class TradePartyType
    {
        public TextType Name { get; set; }
        public TradeAddressType PostalTradeAddress { get; set; }
        /// <summary>
        /// Every SpecifiedTaxRegistration of the party is collected. The only member that tells the
        /// registrations apart is each ID's schemeID attribute, so a reader has to pick by
        /// schemeID, not by position.
        /// </summary>
        [XmlElement("SpecifiedTaxRegistration")]
        public TaxRegistrationType[] SpecifiedTaxRegistration { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:12")]
    public partial class TaxRegistrationType
    {
        public IDType ID { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:12")]
    public partial class TradeAddressType
    {
        public CodeType PostcodeCode { get; set; }
        public TextType LineOne { get; set; }
        public TextType CityName { get; set; }
        /// <summary>
        /// CountryID is a CodeType, so the country code text comes with an optional listID. The
        /// address keeps only a postcode, one street line and a city.
        /// </summary>
        public CodeType CountryID { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:12")]
    public partial class TradeTaxType
    {
        /// <summary>
        /// CalculatedAmount and BasisAmount are parsed under xs:decimal rules. For example, 19.00
        /// reads as 19.00m, while a comma form such as 19,00 makes deserialization throw.
        /// </summary>
        public AmountType CalculatedAmount { get; set; }
        public CodeType TypeCode { get; set; }
        public TextType ExemptionReason { get; set; }
        public AmountType BasisAmount { get; set; }
        public CodeType CategoryCode { get; set; }
        /// <summary>
        /// The percent is matched under the element name ApplicablePercent and taken as written,
        /// with no scaling: 19 stays 19.
        /// </summary>
        public PercentType ApplicablePercent { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:12")]
    public partial class TradePaymentTermsType
    {
        [XmlElement("Description")]
        public TextType[] Description { get; set; }
        public DateTimeType DueDateDateTime { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:12")]
    public partial class TradeSettlementMonetarySummationType
    {
        public AmountType LineTotalAmount { get; set; }
        public AmountType ChargeTotalAmount { get; set; }
        public AmountType AllowanceTotalAmount { get; set; }
        public AmountType TaxBasisTotalAmount { get; set; }
        public AmountType TaxTotalAmount { get; set; }
        public AmountType GrandTotalAmount { get; set; }
        public AmountType TotalPrepaidAmount { get; set; }
        public AmountType DuePayableAmount { get; set; }
        /// <summary>
        /// Because header and line settlements share this class, header totals such as
        /// GrandTotalAmount and line totals such as TotalAllowanceChargeAmount sit side by side.
        /// Whichever the document omits at a given level stays null.
        /// </summary>
        public AmountType TotalAllowanceChargeAmount { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:12")]
    public partial class SupplyChainTradeLineItemType
    {
        /// <summary>
        /// A line reuses the header's agreement, delivery and settlement classes. Line prices are
        /// therefore under SpecifiedSupplyChainTradeAgreement, and the billed quantity is under
        /// SpecifiedSupplyChainTradeDelivery.BilledQuantity.
        /// </summary>
        public DocumentLineDocumentType AssociatedDocumentLineDocument { get; set; }
        public SupplyChainTradeAgreementType SpecifiedSupplyChainTradeAgreement { get; set; }
        public SupplyChainTradeDeliveryType SpecifiedSupplyChainTradeDelivery { get; set; }
        public SupplyChainTradeSettlementType SpecifiedSupplyChainTradeSettlement { get; set; }
        public TradeProductType SpecifiedTradeProduct { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:12")]
    public partial class DocumentLineDocumentType
    {
        public IDType LineID { get; set; }
        [XmlElement("IncludedNote")]
        public NoteType[] IncludedNote { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:12")]
    public partial class NoteType
    {
        /// <summary>
        /// A note's Content element may repeat, so the texts arrive as an array in document order.
        /// Joining them is left to the caller.
        /// </summary>
        [XmlElement("Content")]
        public TextType[] Content { get; set; }
        public CodeType SubjectCode { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:12")]
    public partial class TradeProductType
    {
        public IDType GlobalID { get; set; }
        public IDType SellerAssignedID { get; set; }
        public IDType BuyerAssignedID { get; set; }
        public TextType Name { get; set; }
        public TextType Description { get; set; }
        /// <summary>
        /// OriginTradeCountry repeats, so a product can list several origin countries, each as a
        /// CodeType ID.
        /// </summary>
        [XmlElement("OriginTradeCountry")]
        public TradeCountryType[] OriginTradeCountry { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:12")]
    public partial class TradeCountryType
    {
        public CodeType ID { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:12")]
    public partial class TradePriceType
    {
        public AmountType ChargeAmount { get; set; }
        /// <summary>
        /// BasisQuantity, when present, is the quantity ChargeAmount applies to. For example,
        /// ChargeAmount 12.00 with BasisQuantity 10 comes to 1.20 per unit. When it is absent, the
        /// property is null and no basis is implied here.
        /// </summary>
        public QuantityType BasisQuantity { get; set; }
        /// <summary>
        /// Each AppliedTradeAllowanceCharge is collected in document order. ActualAmount carries no
        /// sign of its own in this class, so whether an entry adds or subtracts must be read from
        /// its ChargeIndicator.
        /// </summary>
        [XmlElement("AppliedTradeAllowanceCharge")]
        public TradeAllowanceChargeType[] AppliedTradeAllowanceCharge { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:12")]
    public partial class TradeAllowanceChargeType
    {
        public IndicatorType ChargeIndicator { get; set; }
        public AmountType ActualAmount { get; set; }
        public TextType Reason { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "urn:un:unece:uncefact:data:standard:UnqualifiedDataType:15")]
    public partial class IndicatorType
    {
        /// <summary>
        /// The boolean lives in a nested Indicator element. XmlSerializer accepts true, false, 1 or
        /// 0 there and throws on any other text. If the Indicator element is missing, Item keeps
        /// its default false.
        /// </summary>
        [XmlElement("Indicator")]
        public bool Item { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "urn:un:unece:uncefact:data:standard:UnqualifiedDataType:15")]
    public partial class DateTimeType
    {
        /// <summary>
        /// DateTimeString is a typed child, so both the date text and its format attribute are kept
        /// unparsed. A missing DateTimeString leaves Item null.
        /// </summary>
        [XmlElement("DateTimeString")]
        public DateTimeTypeDateTimeString Item { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "urn:un:unece:uncefact:data:standard:UnqualifiedDataType:15")]
    public partial class DateTimeTypeDateTimeString
    {
        /// <summary>
        /// format is an unqualified attribute holding the code that says how Value is written. It
        /// is read as plain text.
        /// </summary>
        [XmlAttribute]
        public string format { get; set; }
        [XmlText]
        public string Value { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "urn:un:unece:uncefact:data:standard:UnqualifiedDataType:15")]
    public partial class IDType
    {
        [XmlAttribute]
        public string schemeID { get; set; }
        /// <summary>
        /// The identifier stays a string, so leading zeros survive exactly as written. schemeID is
        /// an unqualified attribute and is null when absent.
        /// </summary>
        [XmlText]
        public string Value { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "urn:un:unece:uncefact:data:standard:UnqualifiedDataType:15")]
    public partial class TextType
    {
        [XmlAttribute]
        public string languageID { get; set; }
        [XmlText]
        public string Value { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "urn:un:unece:uncefact:data:standard:UnqualifiedDataType:15")]
    public partial class CodeType
    {
        [XmlAttribute]
        public string listID { get; set; }
        [XmlText]
        public string Value { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "urn:un:unece:uncefact:data:standard:UnqualifiedDataType:15")]
    public partial class DocumentCodeType
    {
        [XmlText]
        public string Value { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "urn:un:unece:uncefact:data:standard:UnqualifiedDataType:15")]
    public partial class AmountType
    {
        [XmlAttribute]
        public string currencyID { get; set; }
        /// <summary>
        /// Value is parsed as xs:decimal, which accepts only a point as separator. currencyID stays
        /// a separate string, and nothing compares it with InvoiceCurrencyCode.
        /// </summary>
        [XmlText]
        public decimal Value { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "urn:un:unece:uncefact:data:standard:UnqualifiedDataType:15")]
    public partial class QuantityType
    {
        [XmlAttribute]
        public string unitCode { get; set; }
        [XmlText]
        public decimal Value { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "urn:un:unece:uncefact:data:standard:UnqualifiedDataType:15")]
    public partial class PercentType
    {
        [XmlText]
        public decimal Value { get; set; }
    }
}
