using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Torderel.ZUGFeRD.v6;

[Serializable]
[GeneratedCode("XsdGenerator", "1.1.0.1")]
[DebuggerStepThrough]
[DesignerCategory("code")]
[XmlType(Namespace = "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:12", TypeName = "Torderel.ZUGFeRD.SupplyChainTradeDeliveryType")]
public class SupplyChainTradeDeliveryType
{
    private QuantityType billedQuantityField;

    private QuantityType chargeFreeQuantityField;

    private QuantityType packageQuantityField;

    private LogisticsTransportMovementType[] relatedSupplyChainConsignmentField;

    private TradePartyType shipToTradePartyField;

    private TradePartyType ultimateShipToTradePartyField;

    private TradePartyType shipFromTradePartyField;

    private FormattedDateTimeType[] actualDeliverySupplyChainEventField;

    private ReferencedDocumentType despatchAdviceReferencedDocumentField;

    private ReferencedDocumentType[] receivingAdviceReferencedDocumentField;

    private ReferencedDocumentType deliveryNoteReferencedDocumentField;

    public QuantityType BilledQuantity
    {
        get { return billedQuantityField; }
        set { billedQuantityField = value; }
    }

    public QuantityType ChargeFreeQuantity
    {
        get { return chargeFreeQuantityField; }
        set { chargeFreeQuantityField = value; }
    }

    public QuantityType PackageQuantity
    {
        get { return packageQuantityField; }
        set { packageQuantityField = value; }
    }

    [XmlArrayItem("SpecifiedLogisticsTransportMovement", typeof(LogisticsTransportMovementType), IsNullable = false)]
    public LogisticsTransportMovementType[] RelatedSupplyChainConsignment
    {
        get { return relatedSupplyChainConsignmentField; }
        set { relatedSupplyChainConsignmentField = value; }
    }

    public TradePartyType ShipToTradeParty
    {
        get { return shipToTradePartyField; }
        set { shipToTradePartyField = value; }
    }

    public TradePartyType UltimateShipToTradeParty
    {
        get { return ultimateShipToTradePartyField; }
        set { ultimateShipToTradePartyField = value; }
    }

    public TradePartyType ShipFromTradeParty
    {
        get { return shipFromTradePartyField; }
        set { shipFromTradePartyField = value; }
    }

    [XmlArrayItem("OccurrenceDateTime", IsNullable = false)]
    public FormattedDateTimeType[] ActualDeliverySupplyChainEvent
    {
        get { return actualDeliverySupplyChainEventField; }
        set { actualDeliverySupplyChainEventField = value; }
    }

    public ReferencedDocumentType DespatchAdviceReferencedDocument
    {
        get { return despatchAdviceReferencedDocumentField; }
        set { despatchAdviceReferencedDocumentField = value; }
    }

    [XmlElement("ReceivingAdviceReferencedDocument")]
    public ReferencedDocumentType[] ReceivingAdviceReferencedDocument
    {
        get { return receivingAdviceReferencedDocumentField; }
        set { receivingAdviceReferencedDocumentField = value; }
    }

    public ReferencedDocumentType DeliveryNoteReferencedDocument
    {
        get { return deliveryNoteReferencedDocumentField; }
        set { deliveryNoteReferencedDocumentField = value; }
    }
}

[Serializable]
[GeneratedCode("XsdGenerator", "1.1.0.1")]
[DebuggerStepThrough]
[DesignerCategory("code")]
[XmlType(Namespace = "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:12", TypeName = "Torderel.ZUGFeRD.LogisticsTransportMovementType")]
public class LogisticsTransportMovementType
{
    private TransportModeCodeType modeCodeField;

    private IDType idField;

    public TransportModeCodeType ModeCode
    {
        get { return modeCodeField; }
        set { modeCodeField = value; }
    }

    public IDType ID
    {
        get { return idField; }
        set { idField = value; }
    }
}

[Serializable]
[GeneratedCode("XsdGenerator", "1.1.0.1")]
[DebuggerStepThrough]
[DesignerCategory("code")]
[XmlType(Namespace = "urn:un:unece:uncefact:data:standard:QualifiedDataType:12", TypeName = "Torderel.ZUGFeRD.TransportModeCodeType")]
public class TransportModeCodeType
{
    private string valueField;

    [XmlText(DataType = "token")]
    public string Value
    {
        get { return valueField; }
        set { valueField = value; }
    }
}

[Serializable]
[GeneratedCode("XsdGenerator", "1.1.0.1")]
[DebuggerStepThrough]
[DesignerCategory("code")]
[XmlType(Namespace = "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:12", TypeName = "Torderel.ZUGFeRD.SupplyChainTradeSettlementType")]
public class SupplyChainTradeSettlementType
{
    private TextType paymentReferenceField;

    private CurrencyCodeType invoiceCurrencyCodeField;

    private TradePartyType invoiceeTradePartyField;

    private TradePartyType payeeTradePartyField;

    private TradeSettlementPaymentMeansType[] specifiedTradeSettlementPaymentMeansField;

    private TradeTaxType[] applicableTradeTaxField;

    private SpecifiedPeriodType billingSpecifiedPeriodField;

    private TradeAllowanceChargeType[] specifiedTradeAllowanceChargeField;

    private LogisticsServiceChargeType[] specifiedLogisticsServiceChargeField;

    private TradePaymentTermsType[] specifiedTradePaymentTermsField;

    private TradeAccountingAccountType[] specifiedTradeAccountingAccountField;

    private TradeSettlementMonetarySummationType specifiedTradeSettlementMonetarySummationField;

    private TradeAccountingAccountType receivableSpecifiedTradeAccountingAccountField;

    public TextType PaymentReference
    {
        get { return paymentReferenceField; }
        set { paymentReferenceField = value; }
    }

    public CurrencyCodeType InvoiceCurrencyCode
    {
        get { return invoiceCurrencyCodeField; }
        set { invoiceCurrencyCodeField = value; }
    }

    public TradePartyType InvoiceeTradeParty
    {
        get { return invoiceeTradePartyField; }
        set { invoiceeTradePartyField = value; }
    }

    public TradePartyType PayeeTradeParty
    {
        get { return payeeTradePartyField; }
        set { payeeTradePartyField = value; }
    }

    [XmlElement("SpecifiedTradeSettlementPaymentMeans")]
    public TradeSettlementPaymentMeansType[] SpecifiedTradeSettlementPaymentMeans
    {
        get { return specifiedTradeSettlementPaymentMeansField; }
        set { specifiedTradeSettlementPaymentMeansField = value; }
    }

    [XmlElement("ApplicableTradeTax")]
    public TradeTaxType[] ApplicableTradeTax
    {
        get { return applicableTradeTaxField; }
        set { applicableTradeTaxField = value; }
    }

    public SpecifiedPeriodType BillingSpecifiedPeriod
    {
        get { return billingSpecifiedPeriodField; }
        set { billingSpecifiedPeriodField = value; }
    }

    [XmlElement("SpecifiedTradeAllowanceCharge")]
    public TradeAllowanceChargeType[] SpecifiedTradeAllowanceCharge
    {
        get { return specifiedTradeAllowanceChargeField; }
        set { specifiedTradeAllowanceChargeField = value; }
    }

    [XmlElement("SpecifiedLogisticsServiceCharge")]
    public LogisticsServiceChargeType[] SpecifiedLogisticsServiceCharge
    {
        get { return specifiedLogisticsServiceChargeField; }
        set { specifiedLogisticsServiceChargeField = value; }
    }

    [XmlElement("SpecifiedTradePaymentTerms")]
    public TradePaymentTermsType[] SpecifiedTradePaymentTerms
    {
        get { return specifiedTradePaymentTermsField; }
        set { specifiedTradePaymentTermsField = value; }
    }

    [XmlElement("SpecifiedTradeAccountingAccount")]
    public TradeAccountingAccountType[] SpecifiedTradeAccountingAccount
    {
        get { return specifiedTradeAccountingAccountField; }
        set { specifiedTradeAccountingAccountField = value; }
    }

    public TradeSettlementMonetarySummationType SpecifiedTradeSettlementMonetarySummation
    {
        get { return specifiedTradeSettlementMonetarySummationField; }
        set { specifiedTradeSettlementMonetarySummationField = value; }
    }

    public TradeAccountingAccountType ReceivableSpecifiedTradeAccountingAccount
    {
        get { return receivableSpecifiedTradeAccountingAccountField; }
        set { receivableSpecifiedTradeAccountingAccountField = value; }
    }
}

[Serializable]
[GeneratedCode("XsdGenerator", "1.1.0.1")]
[DebuggerStepThrough]
[DesignerCategory("code")]
[XmlType(Namespace = "urn:un:unece:uncefact:data:standard:QualifiedDataType:12", TypeName = "Torderel.ZUGFeRD.CurrencyCodeType")]
public class CurrencyCodeType
{
    private string valueField;

    [XmlText(DataType = "token")]
    public string Value
    {
        get { return valueField; }
        set { valueField = value; }
    }
}

[Serializable]
[GeneratedCode("XsdGenerator", "1.1.0.1")]
[DebuggerStepThrough]
[DesignerCategory("code")]
[XmlType(Namespace = "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:12", TypeName = "Torderel.ZUGFeRD.TradeSettlementPaymentMeansType")]
public class TradeSettlementPaymentMeansType
{
    private PaymentMeansCodeType typeCodeField;

    private TextType[] informationField;

    private IDType idField;

    private DebtorFinancialAccountType payerPartyDebtorFinancialAccountField;

    private CreditorFinancialAccountType payeePartyCreditorFinancialAccountField;

    private DebtorFinancialInstitutionType payerSpecifiedDebtorFinancialInstitutionField;

    private CreditorFinancialInstitutionType payeeSpecifiedCreditorFinancialInstitutionField;

    public PaymentMeansCodeType TypeCode
    {
        get { return typeCodeField; }
        set { typeCodeField = value; }
    }

    [XmlElement("Information")]
    public TextType[] Information
    {
        get { return informationField; }
        set { informationField = value; }
    }

    public IDType ID
    {
        get { return idField; }
        set { idField = value; }
    }

    public DebtorFinancialAccountType PayerPartyDebtorFinancialAccount
    {
        get { return payerPartyDebtorFinancialAccountField; }
        set { payerPartyDebtorFinancialAccountField = value; }
    }

    public CreditorFinancialAccountType PayeePartyCreditorFinancialAccount
    {
        get { return payeePartyCreditorFinancialAccountField; }
        set { payeePartyCreditorFinancialAccountField = value; }
    }

    public DebtorFinancialInstitutionType PayerSpecifiedDebtorFinancialInstitution
    {
        get { return payerSpecifiedDebtorFinancialInstitutionField; }
        set { payerSpecifiedDebtorFinancialInstitutionField = value; }
    }

    public CreditorFinancialInstitutionType PayeeSpecifiedCreditorFinancialInstitution
    {
        get { return payeeSpecifiedCreditorFinancialInstitutionField; }
        set { payeeSpecifiedCreditorFinancialInstitutionField = value; }
    }
}

[Serializable]
[GeneratedCode("XsdGenerator", "1.1.0.1")]
[DebuggerStepThrough]
[DesignerCategory("code")]
[XmlType(Namespace = "urn:un:unece:uncefact:data:standard:QualifiedDataType:12", TypeName = "Torderel.ZUGFeRD.PaymentMeansCodeType")]
public class PaymentMeansCodeType
{
    private string valueField;

    [XmlText(DataType = "token")]
    public string Value
    {
        get { return valueField; }
        set { valueField = value; }
    }
}

[Serializable]
[GeneratedCode("XsdGenerator", "1.1.0.1")]
[DebuggerStepThrough]
[DesignerCategory("code")]
[XmlType(Namespace = "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:12", TypeName = "Torderel.ZUGFeRD.DebtorFinancialAccountType")]
public class DebtorFinancialAccountType
{
    private IDType iBANIDField;

    private IDType proprietaryIDField;

    public IDType IBANID
    {
        get { return iBANIDField; }
        set { iBANIDField = value; }
    }

    public IDType ProprietaryID
    {
        get { return proprietaryIDField; }
        set { proprietaryIDField = value; }
    }
}

[Serializable]
[GeneratedCode("XsdGenerator", "1.1.0.1")]
[DebuggerStepThrough]
[DesignerCategory("code")]
[XmlType(Namespace = "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:12", TypeName = "Torderel.ZUGFeRD.CreditorFinancialAccountType")]
public class CreditorFinancialAccountType
{
    private IDType iBANIDField;

    private TextType accountNameField;

    private IDType proprietaryIDField;

    public IDType IBANID
    {
        get { return iBANIDField; }
        set { iBANIDField = value; }
    }

    public TextType AccountName
    {
        get { return accountNameField; }
        set { accountNameField = value; }
    }

    public IDType ProprietaryID
    {
        get { return proprietaryIDField; }
        set { proprietaryIDField = value; }
    }
}

[Serializable]
[GeneratedCode("XsdGenerator", "1.1.0.1")]
[DebuggerStepThrough]
[DesignerCategory("code")]
[XmlType(Namespace = "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:12", TypeName = "Torderel.ZUGFeRD.DebtorFinancialInstitutionType")]
public class DebtorFinancialInstitutionType
{
    private IDType bICIDField;

    private IDType germanBankleitzahlIDField;

    private TextType nameField;

    public IDType BICID
    {
        get { return bICIDField; }
        set { bICIDField = value; }
    }

    public IDType GermanBankleitzahlID
    {
        get { return germanBankleitzahlIDField; }
        set { germanBankleitzahlIDField = value; }
    }

    public TextType Name
    {
        get { return nameField; }
        set { nameField = value; }
    }
}

[Serializable]
[GeneratedCode("XsdGenerator", "1.1.0.1")]
[DebuggerStepThrough]
[DesignerCategory("code")]
[XmlType(Namespace = "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:12", TypeName = "Torderel.ZUGFeRD.CreditorFinancialInstitutionType")]
public class CreditorFinancialInstitutionType
{
    private IDType bICIDField;

    private IDType germanBankleitzahlIDField;

    private TextType nameField;

    public IDType BICID
    {
        get { return bICIDField; }
        set { bICIDField = value; }
    }

    public IDType GermanBankleitzahlID
    {
        get { return germanBankleitzahlIDField; }
        set { germanBankleitzahlIDField = value; }
    }

    public TextType Name
    {
        get { return nameField; }
        set { nameField = value; }
    }
}

[Serializable]
[GeneratedCode("XsdGenerator", "1.1.0.1")]
[DebuggerStepThrough]
[DesignerCategory("code")]
[XmlType(Namespace = "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:12", TypeName = "Torderel.ZUGFeRD.SpecifiedPeriodType")]
public class SpecifiedPeriodType
{
    private FormattedDateTimeType startDateTimeField;

    private FormattedDateTimeType endDateTimeField;

    private FormattedDateTimeType completeDateTimeField;

    public FormattedDateTimeType StartDateTime
    {
        get { return startDateTimeField; }
        set { startDateTimeField = value; }
    }

    public FormattedDateTimeType EndDateTime
    {
        get { return endDateTimeField; }
        set { endDateTimeField = value; }
    }

    public FormattedDateTimeType CompleteDateTime
    {
        get { return completeDateTimeField; }
        set { completeDateTimeField = value; }
    }
}

[Serializable]
[GeneratedCode("XsdGenerator", "1.1.0.1")]
[DebuggerStepThrough]
[DesignerCategory("code")]
[XmlType(Namespace = "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:12", TypeName = "Torderel.ZUGFeRD.LogisticsServiceChargeType")]
public class LogisticsServiceChargeType
{
    private TextType[] descriptionField;

    private AmountType appliedAmountField;

    private TradeTaxType[] appliedTradeTaxField;

    [XmlElement("Description")]
    public TextType[] Description
    {
        get { return descriptionField; }
        set { descriptionField = value; }
    }

    public AmountType AppliedAmount
    {
        get { return appliedAmountField; }
        set { appliedAmountField = value; }
    }

    [XmlElement("AppliedTradeTax")]
    public TradeTaxType[] AppliedTradeTax
    {
        get { return appliedTradeTaxField; }
        set { appliedTradeTaxField = value; }
    }
}

[Serializable]
[GeneratedCode("XsdGenerator", "1.1.0.1")]
[DebuggerStepThrough]
[DesignerCategory("code")]
[XmlType(Namespace = "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:12", TypeName = "Torderel.ZUGFeRD.TradePaymentTermsType")]
public class TradePaymentTermsType
{
    private TextType[] descriptionField;

    private FormattedDateTimeType dueDateDateTimeField;

    private AmountType[] partialPaymentAmountField;

    private TradePaymentPenaltyTermsType applicableTradePaymentPenaltyTermsField;

    private TradePaymentDiscountTermsType applicableTradePaymentDiscountTermsField;

    [XmlElement("Description")]
    public TextType[] Description
    {
        get { return descriptionField; }
        set { descriptionField = value; }
    }

    public FormattedDateTimeType DueDateDateTime
    {
        get { return dueDateDateTimeField; }
        set { dueDateDateTimeField = value; }
    }

    [XmlElement("PartialPaymentAmount")]
    public AmountType[] PartialPaymentAmount
    {
        get { return partialPaymentAmountField; }
        set { partialPaymentAmountField = value; }
    }

    public TradePaymentPenaltyTermsType ApplicableTradePaymentPenaltyTerms
    {
        get { return applicableTradePaymentPenaltyTermsField; }
        set { applicableTradePaymentPenaltyTermsField = value; }
    }

    public TradePaymentDiscountTermsType ApplicableTradePaymentDiscountTerms
    {
        get { return applicableTradePaymentDiscountTermsField; }
        set { applicableTradePaymentDiscountTermsField = value; }
    }
}

[Serializable]
[GeneratedCode("XsdGenerator", "1.1.0.1")]
[DebuggerStepThrough]
[DesignerCategory("code")]
[XmlType(Namespace = "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:12", TypeName = "Torderel.ZUGFeRD.TradePaymentPenaltyTermsType")]
public class TradePaymentPenaltyTermsType
{
    private FormattedDateTimeType basisDateTimeField;

    private MeasureType basisPeriodMeasureField;

    private AmountType basisAmountField;

    private decimal calculationPercentField;

    private bool calculationPercentFieldSpecified;

    private AmountType actualPenaltyAmountField;

    public FormattedDateTimeType BasisDateTime
    {
        get { return basisDateTimeField; }
        set { basisDateTimeField = value; }
    }

    public MeasureType BasisPeriodMeasure
    {
        get { return basisPeriodMeasureField; }
        set { basisPeriodMeasureField = value; }
    }

    public AmountType BasisAmount
    {
        get { return basisAmountField; }
        set { basisAmountField = value; }
    }

    public decimal CalculationPercent
    {
        get { return calculationPercentField; }
        set { calculationPercentField = value; }
    }

    [XmlIgnore]
    public bool CalculationPercentSpecified
    {
        get { return calculationPercentFieldSpecified; }
        set { calculationPercentFieldSpecified = value; }
    }

    public AmountType ActualPenaltyAmount
    {
        get { return actualPenaltyAmountField; }
        set { actualPenaltyAmountField = value; }
    }
}

[Serializable]
[GeneratedCode("XsdGenerator", "1.1.0.1")]
[DebuggerStepThrough]
[DesignerCategory("code")]
[XmlType(Namespace = "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:12", TypeName = "Torderel.ZUGFeRD.TradePaymentDiscountTermsType")]
public class TradePaymentDiscountTermsType
{
    private FormattedDateTimeType basisDateTimeField;

    private MeasureType basisPeriodMeasureField;

    private AmountType basisAmountField;

    private decimal calculationPercentField;

    private bool calculationPercentFieldSpecified;

    private AmountType actualDiscountAmountField;

    public FormattedDateTimeType BasisDateTime
    {
        get { return basisDateTimeField; }
        set { basisDateTimeField = value; }
    }

    public MeasureType BasisPeriodMeasure
    {
        get { return basisPeriodMeasureField; }
        set { basisPeriodMeasureField = value; }
    }

    public AmountType BasisAmount
    {
        get { return basisAmountField; }
        set { basisAmountField = value; }
    }

    public decimal CalculationPercent
    {
        get { return calculationPercentField; }
        set { calculationPercentField = value; }
    }

    [XmlIgnore]
    public bool CalculationPercentSpecified
    {
        get { return calculationPercentFieldSpecified; }
        set { calculationPercentFieldSpecified = value; }
    }

    public AmountType ActualDiscountAmount
    {
        get { return actualDiscountAmountField; }
        set { actualDiscountAmountField = value; }
    }
}

[Serializable]
[GeneratedCode("XsdGenerator", "1.1.0.1")]
[DebuggerStepThrough]
[DesignerCategory("code")]
[XmlType(Namespace = "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:12", TypeName = "Torderel.ZUGFeRD.TradeAccountingAccountType")]
public class TradeAccountingAccountType
{
    private IDType idField;

    public IDType ID
    {
        get { return idField; }
        set { idField = value; }
    }
}

[Serializable]
[GeneratedCode("XsdGenerator", "1.1.0.1")]
[DebuggerStepThrough]
[DesignerCategory("code")]
[XmlType(Namespace = "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:12", TypeName = "Torderel.ZUGFeRD.TradeSettlementMonetarySummationType")]
public class TradeSettlementMonetarySummationType
{
    private AmountType lineTotalAmountField;

    private AmountType chargeTotalAmountField;

    private AmountType allowanceTotalAmountField;

    private AmountType taxBasisTotalAmountField;

    private AmountType taxTotalAmountField;

    private AmountType grandTotalAmountField;

    private AmountType totalPrepaidAmountField;

    private AmountType totalAllowanceChargeAmountField;

    private AmountType duePayableAmountField;

    public AmountType LineTotalAmount
    {
        get { return lineTotalAmountField; }
        set { lineTotalAmountField = value; }
    }

    public AmountType ChargeTotalAmount
    {
        get { return chargeTotalAmountField; }
        set { chargeTotalAmountField = value; }
    }

    public AmountType AllowanceTotalAmount
    {
        get { return allowanceTotalAmountField; }
        set { allowanceTotalAmountField = value; }
    }

    public AmountType TaxBasisTotalAmount
    {
        get { return taxBasisTotalAmountField; }
        set { taxBasisTotalAmountField = value; }
    }

    public AmountType TaxTotalAmount
    {
        get { return taxTotalAmountField; }
        set { taxTotalAmountField = value; }
    }

    public AmountType GrandTotalAmount
    {
        get { return grandTotalAmountField; }
        set { grandTotalAmountField = value; }
    }

    public AmountType TotalPrepaidAmount
    {
        get { return totalPrepaidAmountField; }
        set { totalPrepaidAmountField = value; }
    }

    public AmountType TotalAllowanceChargeAmount
    {
        get { return totalAllowanceChargeAmountField; }
        set { totalAllowanceChargeAmountField = value; }
    }

    public AmountType DuePayableAmount
    {
        get { return duePayableAmountField; }
        set { duePayableAmountField = value; }
    }
}

[Serializable]
[GeneratedCode("XsdGenerator", "1.1.0.1")]
[DebuggerStepThrough]
[DesignerCategory("code")]
[XmlType(Namespace = "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:12", TypeName = "Torderel.ZUGFeRD.SupplyChainTradeTransactionType")]
public class SupplyChainTradeTransactionType
{
    private SupplyChainTradeAgreementType[] applicableSupplyChainTradeAgreementField;

    private SupplyChainTradeDeliveryType applicableSupplyChainTradeDeliveryField;

    private SupplyChainTradeSettlementType applicableSupplyChainTradeSettlementField;

    private SupplyChainTradeLineItemType[] includedSupplyChainTradeLineItemField;

    [XmlElement("ApplicableSupplyChainTradeAgreement")]
    public SupplyChainTradeAgreementType[] ApplicableSupplyChainTradeAgreement
    {
        get { return applicableSupplyChainTradeAgreementField; }
        set { applicableSupplyChainTradeAgreementField = value; }
    }

    public SupplyChainTradeDeliveryType ApplicableSupplyChainTradeDelivery
    {
        get { return applicableSupplyChainTradeDeliveryField; }
        set { applicableSupplyChainTradeDeliveryField = value; }
    }

    public SupplyChainTradeSettlementType ApplicableSupplyChainTradeSettlement
    {
        get { return applicableSupplyChainTradeSettlementField; }
        set { applicableSupplyChainTradeSettlementField = value; }
    }

    [XmlElement("IncludedSupplyChainTradeLineItem")]
    public SupplyChainTradeLineItemType[] IncludedSupplyChainTradeLineItem
    {
        get { return includedSupplyChainTradeLineItemField; }
        set { includedSupplyChainTradeLineItemField = value; }
    }
}

[Serializable]
[GeneratedCode("XsdGenerator", "1.1.0.1")]
[DebuggerStepThrough]
[DesignerCategory("code")]
[XmlType(Namespace = "urn:un:unece:uncefact:data:standard:QualifiedDataType:12", TypeName = "Torderel.ZUGFeRD.LanguageIDType")]
public class LanguageIDType
{
    private string valueField;

    [XmlText(DataType = "token")]
    public string Value
    {
        get { return valueField; }
        set { valueField = value; }
    }
}
