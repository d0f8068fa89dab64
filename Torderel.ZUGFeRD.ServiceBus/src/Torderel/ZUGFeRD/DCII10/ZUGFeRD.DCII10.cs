// Schema classes of the internal CII (DCII 1.0, the EN 16931 CII syntax, UN/CEFACT D16B namespaces): only the elements the mapping reads.
using System;
using System.Xml.Serialization;

namespace Torderel.ZUGFeRD.DCII10
{
    [Serializable]
    [XmlType(Namespace = "urn:un:unece:uncefact:data:standard:CrossIndustryInvoice:100")]
    [XmlRoot("CrossIndustryInvoice", Namespace = "urn:un:unece:uncefact:data:standard:CrossIndustryInvoice:100", IsNullable = false)]
    public partial class CrossIndustryInvoiceType
    {
        /// <summary>
        /// The three children of the CrossIndustryInvoice root. Because XmlRoot fixes both the name
        /// and the namespace of the document element, XmlSerializer.Deserialize throws
        /// InvalidOperationException for a document whose root differs in either one; it does not
        /// return an empty object. A child that is missing from the XML leaves its property null,
        /// so readers must check each level before they go deeper.
        /// </summary>
        public ExchangedDocumentContextType ExchangedDocumentContext { get; set; }
        public ExchangedDocumentType ExchangedDocument { get; set; }
        public SupplyChainTradeTransactionType SupplyChainTradeTransaction { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:100")]
    public partial class ExchangedDocumentContextType
    {
        /// <summary>
        /// A member element is read in the namespace of its declaring class's XmlType. So
        /// TestIndicator is expected in the ReusableAggregateBusinessInformationEntity namespace,
        /// while the root's children are expected in the CrossIndustryInvoice namespace. An element
        /// in any other namespace counts as unknown and is skipped, which leaves the property null.
        /// </summary>
        public IndicatorType TestIndicator { get; set; }
        /// <summary>
        /// Both context parameters carry only an ID. Its text stays unparsed in IDType.Value, so
        /// any comparison against a known process or guideline identifier is an exact string match.
        /// </summary>
        public DocumentContextParameterType BusinessProcessSpecifiedDocumentContextParameter { get; set; }
        public DocumentContextParameterType GuidelineSpecifiedDocumentContextParameter { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:100")]
    public partial class DocumentContextParameterType
    {
        /// <summary>
        /// When the schemeID attribute is missing, IDType.schemeID stays null; only Value gets the
        /// element text.
        /// </summary>
        public IDType ID { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:100")]
    public partial class ExchangedDocumentType
    {
        /// <summary>
        /// ID, Name and TypeCode are kept as raw text. IssueDateTime stays a DateTimeType holding
        /// the date string, and nothing here turns it into a DateTime.
        /// </summary>
        public IDType ID { get; set; }
        public TextType Name { get; set; }
        public DocumentCodeType TypeCode { get; set; }
        public DateTimeType IssueDateTime { get; set; }
        /// <summary>
        /// Without XmlElement, an array maps to a wrapper element named after the property, with
        /// one child per item. With it, each IncludedNote sibling is read directly in document
        /// order, so two notes give a two-item array.
        /// </summary>
        [XmlElement("IncludedNote")]
        public NoteType[] IncludedNote { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:100")]
    public partial class SupplyChainTradeTransactionType
    {
        /// <summary>
        /// The same flat-array pattern applies here: each IncludedSupplyChainTradeLineItem element
        /// becomes one entry, so an invoice with three line items yields three entries in document
        /// order.
        /// </summary>
        [XmlElement("IncludedSupplyChainTradeLineItem")]
        public SupplyChainTradeLineItemType[] IncludedSupplyChainTradeLineItem { get; set; }
        /// <summary>
        /// The header agreement, delivery and settlement each occur once. Whichever one is absent
        /// stays null independently of the others.
        /// </summary>
        public HeaderTradeAgreementType ApplicableHeaderTradeAgreement { get; set; }
        public HeaderTradeDeliveryType ApplicableHeaderTradeDelivery { get; set; }
        public HeaderTradeSettlementType ApplicableHeaderTradeSettlement { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:100")]
    public partial class HeaderTradeAgreementType
    {
        /// <summary>
        /// BuyerReference is a TextType, so an optional languageID attribute is kept beside the
        /// text.
        /// </summary>
        public TextType BuyerReference { get; set; }
        public TradePartyType SellerTradeParty { get; set; }
        public TradePartyType BuyerTradeParty { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:100")]
    public partial class HeaderTradeDeliveryType
    {
        /// <summary>
        /// Only the actual delivery event is read, and its date only as the unparsed DateTimeType
        /// string.
        /// </summary>
        public SupplyChainEventType ActualDeliverySupplyChainEvent { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:100")]
    public partial class SupplyChainEventType
    {
        public DateTimeType OccurrenceDateTime { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:100")]
    public partial class HeaderTradeSettlementType
    {
        /// <summary>
        /// The payment reference and the invoice currency are single text values. The repeated
        /// settlement children below use flat arrays.
        /// </summary>
        public TextType PaymentReference { get; set; }
        public CurrencyCodeType InvoiceCurrencyCode { get; set; }
        [XmlElement("SpecifiedTradeSettlementPaymentMeans")]
        public TradeSettlementPaymentMeansType[] SpecifiedTradeSettlementPaymentMeans { get; set; }
        /// <summary>
        /// This is the header-level tax breakdown. LineTradeSettlementType holds its own
        /// ApplicableTradeTax array of the same TradeTaxType, so both levels give identical objects
        /// and are told apart only by where they hang.
        /// </summary>
        [XmlElement("ApplicableTradeTax")]
        public TradeTaxType[] ApplicableTradeTax { get; set; }
        [XmlElement("SpecifiedTradePaymentTerms")]
        public TradePaymentTermsType[] SpecifiedTradePaymentTerms { get; set; }
        /// <summary>
        /// The summation occurs once per header, but three of its totals can repeat; see the arrays
        /// below.
        /// </summary>
        public TradeSettlementHeaderMonetarySummationType SpecifiedTradeSettlementHeaderMonetarySummation { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:100")]
    public partial class TradeSettlementPaymentMeansType
    {
        /// <summary>
        /// TypeCode is raw text. The payer side reads only an IBAN, and the payee side adds
        /// AccountName.
        /// </summary>
        public PaymentMeansCodeType TypeCode { get; set; }
        public DebtorFinancialAccountType PayerPartyDebtorFinancialAccount { get; set; }
        public CreditorFinancialAccountType PayeePartyCreditorFinancialAccount { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:100")]
    public partial class DebtorFinancialAccountType
    {
        public IDType IBANID { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:100")]
    public partial class CreditorFinancialAccountType
    {
        /// <summary>
        /// IBANID keeps the element text exactly as written, including any spaces; nothing here
        /// validates or normalises it.
        /// </summary>
        public IDType IBANID { get; set; }
        public TextType AccountName { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:100")]
    public partial class TradePartyType
    {
        /// <summary>
        /// ID and GlobalID can repeat per party. Each occurrence keeps its own schemeID, so a party
        /// with two GlobalIDs gives a two-item array whose entries are told apart only by that
        /// attribute.
        /// </summary>
        [XmlElement("ID")]
        public IDType[] ID { get; set; }
        [XmlElement("GlobalID")]
        public IDType[] GlobalID { get; set; }
        public TextType Name { get; set; }
        /// <summary>
        /// A single postal address. When it is absent the property is null rather than an empty
        /// address.
        /// </summary>
        public TradeAddressType PostalTradeAddress { get; set; }
        /// <summary>
        /// Tax registrations form a flat array. Each entry's ID carries the registration number as
        /// text and the kind of registration in schemeID.
        /// </summary>
        [XmlElement("SpecifiedTaxRegistration")]
        public TaxRegistrationType[] SpecifiedTaxRegistration { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:100")]
    public partial class TaxRegistrationType
    {
        public IDType ID { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:100")]
    public partial class TradeAddressType
    {
        /// <summary>
        /// PostcodeCode is a CodeType, so its listID attribute is kept; CountryID is bare text.
        /// </summary>
        public CodeType PostcodeCode { get; set; }
        public TextType LineOne { get; set; }
        public TextType LineTwo { get; set; }
        public TextType CityName { get; set; }
        public CountryIDType CountryID { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:100")]
    public partial class TradeTaxType
    {
        /// <summary>
        /// The amounts and the rate are parsed as decimals. The two codes and ExemptionReason stay
        /// text, so a missing CategoryCode shows up as null, not as an empty code.
        /// </summary>
        public AmountType CalculatedAmount { get; set; }
        public TaxTypeCodeType TypeCode { get; set; }
        public TextType ExemptionReason { get; set; }
        public AmountType BasisAmount { get; set; }
        public TaxCategoryCodeType CategoryCode { get; set; }
        public PercentType RateApplicablePercent { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:100")]
    public partial class TradePaymentTermsType
    {
        /// <summary>
        /// The description and the due date both stay unparsed; the due date is a DateTimeType
        /// string.
        /// </summary>
        public TextType Description { get; set; }
        public DateTimeType DueDateDateTime { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:100")]
    public partial class TradeSettlementHeaderMonetarySummationType
    {
        public AmountType LineTotalAmount { get; set; }
        public AmountType ChargeTotalAmount { get; set; }
        public AmountType AllowanceTotalAmount { get; set; }
        /// <summary>
        /// TaxBasisTotalAmount, TaxTotalAmount and GrandTotalAmount are flat arrays. Each
        /// occurrence lands in document order with its own currencyID, while the remaining totals
        /// keep at most one value.
        /// </summary>
        [XmlElement("TaxBasisTotalAmount")]
        public AmountType[] TaxBasisTotalAmount { get; set; }
        [XmlElement("TaxTotalAmount")]
        public AmountType[] TaxTotalAmount { get; set; }
        [XmlElement("GrandTotalAmount")]
        public AmountType[] GrandTotalAmount { get; set; }
        public AmountType TotalPrepaidAmount { get; set; }
        public AmountType DuePayableAmount { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:100")]
    public partial class SupplyChainTradeLineItemType
    {
        /// <summary>
        /// A line item's document line, product, agreement, delivery and settlement each occur at
        /// most once per line.
        /// </summary>
        public DocumentLineDocumentType AssociatedDocumentLineDocument { get; set; }
        public TradeProductType SpecifiedTradeProduct { get; set; }
        public LineTradeAgreementType SpecifiedLineTradeAgreement { get; set; }
        public LineTradeDeliveryType SpecifiedLineTradeDelivery { get; set; }
        public LineTradeSettlementType SpecifiedLineTradeSettlement { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:100")]
    public partial class DocumentLineDocumentType
    {
        /// <summary>
        /// LineID stays text, so a value like "10" sorts as a string unless a reader converts it.
        /// </summary>
        public IDType LineID { get; set; }
        [XmlElement("IncludedNote")]
        public NoteType[] IncludedNote { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:100")]
    public partial class LineTradeAgreementType
    {
        /// <summary>
        /// The gross price and the net price share TradePriceType. Either one may be absent on its
        /// own.
        /// </summary>
        public TradePriceType GrossPriceProductTradePrice { get; set; }
        public TradePriceType NetPriceProductTradePrice { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:100")]
    public partial class LineTradeDeliveryType
    {
        /// <summary>
        /// BilledQuantity keeps its unit in the unitCode attribute, separate from the decimal
        /// value.
        /// </summary>
        public QuantityType BilledQuantity { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:100")]
    public partial class LineTradeSettlementType
    {
        [XmlElement("ApplicableTradeTax")]
        public TradeTaxType[] ApplicableTradeTax { get; set; }
        /// <summary>
        /// This is the line-level summation. Its LineTotalAmount is a different object from the
        /// header's LineTotalAmount, even though both have the same name.
        /// </summary>
        public TradeSettlementLineMonetarySummationType SpecifiedTradeSettlementLineMonetarySummation { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:100")]
    public partial class TradeSettlementLineMonetarySummationType
    {
        public AmountType LineTotalAmount { get; set; }
        public AmountType TotalAllowanceChargeAmount { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:100")]
    public partial class NoteType
    {
        /// <summary>
        /// Note text sits in Content. SubjectCode, when present, keeps a listID like other codes.
        /// </summary>
        public TextType Content { get; set; }
        public CodeType SubjectCode { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:100")]
    public partial class TradeProductType
    {
        /// <summary>
        /// Unlike TradePartyType, a product declares GlobalID as a single IDType rather than an
        /// array.
        /// </summary>
        public IDType GlobalID { get; set; }
        public IDType SellerAssignedID { get; set; }
        public IDType BuyerAssignedID { get; set; }
        public TextType Name { get; set; }
        public TextType Description { get; set; }
        public TradeCountryType OriginTradeCountry { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:100")]
    public partial class TradeCountryType
    {
        /// <summary>
        /// The country of origin wraps a CountryIDType, so its text is reached through
        /// OriginTradeCountry.ID.Value.
        /// </summary>
        public CountryIDType ID { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:100")]
    public partial class TradePriceType
    {
        public AmountType ChargeAmount { get; set; }
        public QuantityType BasisQuantity { get; set; }
        /// <summary>
        /// Allowances and charges on a price are read as a flat array of
        /// AppliedTradeAllowanceCharge elements.
        /// </summary>
        [XmlElement("AppliedTradeAllowanceCharge")]
        public TradeAllowanceChargeType[] AppliedTradeAllowanceCharge { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:100")]
    public partial class TradeAllowanceChargeType
    {
        /// <summary>
        /// ChargeIndicator tells a charge from an allowance through IndicatorType.Item. If the
        /// Indicator child is missing, Item stays false, which reads as an allowance.
        /// </summary>
        public IndicatorType ChargeIndicator { get; set; }
        public AmountType ActualAmount { get; set; }
        public TextType Reason { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "urn:un:unece:uncefact:data:standard:UnqualifiedDataType:100")]
    public partial class IndicatorType
    {
        /// <summary>
        /// XmlConvert parses the Indicator text, accepting "true", "false", "1" and "0". Any other
        /// text makes Deserialize throw, and an absent element leaves the default false.
        /// </summary>
        [XmlElement("Indicator")]
        public bool Item { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "urn:un:unece:uncefact:data:standard:UnqualifiedDataType:100")]
    public partial class DateTimeType
    {
        /// <summary>
        /// Item is typed object, but the only declared choice is DateTimeString, so after
        /// deserialization it holds a DateTimeTypeDateTimeString instance or null. Callers cast it
        /// before they read format or Value.
        /// </summary>
        [XmlElement("DateTimeString", typeof(DateTimeTypeDateTimeString))]
        public object Item { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "urn:un:unece:uncefact:data:standard:UnqualifiedDataType:100")]
    public partial class DateTimeTypeDateTimeString
    {
        /// <summary>
        /// The format attribute and the date text both stay strings; interpreting the text
        /// according to format is left to whoever reads it.
        /// </summary>
        [XmlAttribute]
        public string format { get; set; }
        [XmlText]
        public string Value { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "urn:un:unece:uncefact:data:standard:UnqualifiedDataType:100")]
    public partial class IDType
    {
        /// <summary>
        /// This attribute-plus-text layout repeats in TextType, CodeType, AmountType and
        /// QuantityType: the attribute holds the qualifier and the element text holds the value.
        /// </summary>
        [XmlAttribute]
        public string schemeID { get; set; }
        [XmlText]
        public string Value { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "urn:un:unece:uncefact:data:standard:UnqualifiedDataType:100")]
    public partial class TextType
    {
        [XmlAttribute]
        public string languageID { get; set; }
        [XmlText]
        public string Value { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "urn:un:unece:uncefact:data:standard:UnqualifiedDataType:100")]
    public partial class CodeType
    {
        [XmlAttribute]
        public string listID { get; set; }
        [XmlText]
        public string Value { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "urn:un:unece:uncefact:data:standard:UnqualifiedDataType:100")]
    public partial class AmountType
    {
        /// <summary>
        /// The text is parsed invariantly as a decimal. For example, "119.00" gives 119.00m, while
        /// "119,00" or empty text makes Deserialize throw InvalidOperationException. A missing
        /// currencyID stays null.
        /// </summary>
        [XmlAttribute]
        public string currencyID { get; set; }
        [XmlText]
        public decimal Value { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "urn:un:unece:uncefact:data:standard:UnqualifiedDataType:100")]
    public partial class QuantityType
    {
        /// <summary>
        /// Quantities parse the same way as amounts, so "2.5" with unitCode set gives 2.5m and
        /// keeps the unit alongside.
        /// </summary>
        [XmlAttribute]
        public string unitCode { get; set; }
        [XmlText]
        public decimal Value { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "urn:un:unece:uncefact:data:standard:UnqualifiedDataType:100")]
    public partial class PercentType
    {
        /// <summary>
        /// PercentType has no attribute. "19.00" becomes 19.00m, which stays a percentage and is
        /// never scaled to a fraction here.
        /// </summary>
        [XmlText]
        public decimal Value { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "urn:un:unece:uncefact:data:standard:QualifiedDataType:100")]
    public partial class DocumentCodeType
    {
        /// <summary>
        /// The qualified data types from here down are text-only wrappers in the QualifiedDataType
        /// namespace. Each keeps its code exactly as written, without checking it against any code
        /// list.
        /// </summary>
        [XmlText]
        public string Value { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "urn:un:unece:uncefact:data:standard:QualifiedDataType:100")]
    public partial class CurrencyCodeType
    {
        [XmlText]
        public string Value { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "urn:un:unece:uncefact:data:standard:QualifiedDataType:100")]
    public partial class CountryIDType
    {
        [XmlText]
        public string Value { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "urn:un:unece:uncefact:data:standard:QualifiedDataType:100")]
    public partial class PaymentMeansCodeType
    {
        [XmlText]
        public string Value { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "urn:un:unece:uncefact:data:standard:QualifiedDataType:100")]
    public partial class TaxTypeCodeType
    {
        [XmlText]
        public string Value { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "urn:un:unece:uncefact:data:standard:QualifiedDataType:100")]
    public partial class TaxCategoryCodeType
    {
        [XmlText]
        public string Value { get; set; }
    }
}

