namespace Torderel.ZUGFeRD.v5 {
    /// <summary>
    /// Buchhaltungskonto des Rechnungsempfängers.
    /// </summary>
    /// <remarks>
    /// BT-19.
    /// </remarks>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:un:unece:uncefact:data:draft:ReusableAggregateBusinessInformationEntity:1", TypeName="Torderel.ZUGFeRD.TradeAccountingAccountType")]
    public class TradeAccountingAccountType {
        private IDType idField;

        /// <summary>
        /// Buchhaltungskonto-Identifikatoren
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public IDType ID {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
    }
    
    /// <summary>
    /// Supply chain trade transaction
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:un:unece:uncefact:data:draft:ReusableAggregateBusinessInformationEntity:1", TypeName="Torderel.ZUGFeRD.SupplyChainTradeTransactionType")]
    public class SupplyChainTradeTransactionType {
        private SupplyChainTradeAgreementType[] applicableSupplyChainTradeAgreementField;
        private SupplyChainTradeDeliveryType applicableSupplyChainTradeDeliveryField;
        private SupplyChainTradeSettlementType applicableSupplyChainTradeSettlementField;
        private SupplyChainTradeLineItemType[] includedSupplyChainTradeLineItemField;
        
        /// <summary>
        /// Qualifier für die Vertragsebene
        /// </summary>
        /// <remarks>
        /// BG-2
        /// </remarks>
        [System.Xml.Serialization.XmlElementAttribute("ApplicableSupplyChainTradeAgreement", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public SupplyChainTradeAgreementType[] ApplicableSupplyChainTradeAgreement {
            get {
                return this.applicableSupplyChainTradeAgreementField;
            }
            set {
                this.applicableSupplyChainTradeAgreementField = value;
            }
        }
        
        /// <summary>
        /// Qualifier für die Ebene Lieferung und Leistungsdatum
        /// </summary>
        /// <remarks>
        /// BG-13-14-15
        /// </remarks>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public SupplyChainTradeDeliveryType ApplicableSupplyChainTradeDelivery {
            get {
                return this.applicableSupplyChainTradeDeliveryField;
            }
            set {
                this.applicableSupplyChainTradeDeliveryField = value;
            }
        }
        
        /// <summary>
        /// Qualifier für die Ebene Zahlung 
        /// </summary>
        /// <remarks>
        /// BG-16-18-22-23
        /// </remarks>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public SupplyChainTradeSettlementType ApplicableSupplyChainTradeSettlement {
            get {
                return this.applicableSupplyChainTradeSettlementField;
            }
            set {
                this.applicableSupplyChainTradeSettlementField = value;
            }
        }
        
        /// <summary>
        /// Qualifier für die Ebene Rechnungszeile
        /// </summary>
        /// <remarks>
        /// BG-25
        /// </remarks>
        [System.Xml.Serialization.XmlElementAttribute("IncludedSupplyChainTradeLineItem", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public SupplyChainTradeLineItemType[] IncludedSupplyChainTradeLineItem {
            get {
                return this.includedSupplyChainTradeLineItemField;
            }
            set {
                this.includedSupplyChainTradeLineItemField = value;
            }
        }
    }
    
    /// <summary>
    /// UN/CEFACT Code list for Document name code (DE 1001)
    /// </summary>
    /// <remarks>
    /// Document type code.
    /// BT-3.
    /// </remarks>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:un:unece:uncefact:data:standard:QualifiedDataType:2", TypeName="Torderel.ZUGFeRD.DocumentCodeType")]
    public class DocumentCodeType {
        private string valueField;
        
        [System.Xml.Serialization.XmlTextAttribute(DataType="token")]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
    
    /// <summary>
    /// A business concept for information that applies to a document as a whole.
    /// </summary>
    /// <remarks>
    /// Die Ebene Rechnung enthält die für einen Rechnungsempfänger notwendigen Informationen über die Rechnung.
    /// </remarks>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:un:unece:uncefact:data:draft:ReusableAggregateBusinessInformationEntity:1", TypeName="Torderel.ZUGFeRD.ExchangedDocumentType")]
    public class ExchangedDocumentType {
        private IDType idField;
        private TextType[] nameField;
        private DocumentCodeType typeCodeField;
        private FormattedDateTimeType issueDateTimeField;
        private NoteType[] includedNoteField;
        
        /// <summary>
        /// Vom Aussteller zugewiesene Identifikationsnummer für dieses Dokument.
        /// </summary>
        /// <remarks>
        /// BT-1.
        /// </remarks>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public IDType ID {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        /// <summary>
        /// Der Name oder die Bezeichnung, die für das Dokument zur Identifizierung verwendet wird.
        /// </summary>
        /// <remarks>
        /// BT-2.
        /// </remarks>
        [System.Xml.Serialization.XmlElementAttribute("Name", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public TextType[] Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <summary>
        /// Code, der den Typ dieses Dokuments angibt.
        /// </summary>
        /// <remarks>
        /// BT-3.
        /// </remarks>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public DocumentCodeType TypeCode {
            get {
                return this.typeCodeField;
            }
            set {
                this.typeCodeField = value;
            }
        }
        
        /// <summary>
        /// Ausstellung des Datum dans der Rechnung. Im Format yyyyMMdd.
        /// </summary>
        /// <remarks>
        /// BT-3.
        /// </remarks>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public FormattedDateTimeType IssueDateTime {
            get {
                return this.issueDateTimeField;
            }
            set {
                this.issueDateTimeField = value;
            }
        }
        
        /// <summary>
        /// Ein freies Textfeld für zusätzliche nicht-steuer-relevante Informationen auf der Rechnung.
        /// </summary>
        /// <remarks>
        /// BT-22.
        /// </remarks>
        [System.Xml.Serialization.XmlElementAttribute("IncludedNote", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public NoteType[] IncludedNote {
            get {
                return this.includedNoteField;
            }
            set {
                this.includedNoteField = value;
            }
        }
    }
    
    /// <summary>
    /// Gesamtsummen Ebene der Rechnung.
    /// </summary>
    /// <remarks>
    /// Eine Reihe von Gesamtsummen auf Dokumentenebene. 
    /// BG-22.
    /// </remarks>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:un:unece:uncefact:data:draft:ReusableAggregateBusinessInformationEntity:1", TypeName="Torderel.ZUGFeRD.TradeSettlementMonetarySummationType")]
    public class TradeSettlementMonetarySummationType {
        private AmountType lineTotalAmountField;
        private AmountType chargeTotalAmountField;
        private AmountType allowanceTotalAmountField;
        private AmountType taxBasisTotalAmountField;
        private AmountType taxTotalAmountField;
        private AmountType grandTotalAmountField;
        private AmountType totalPrepaidAmountField;
        private AmountType duePayableAmountField;
        
        /// <summary>
        /// Summe aller Rechnungspositionsnettobeträge.
        /// </summary>
        /// <remarks>
        /// BT-106.
        /// </remarks>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public AmountType LineTotalAmount {
            get {
                return this.lineTotalAmountField;
            }
            set {
                this.lineTotalAmountField = value;
            }
        }
        
        /// <summary>
        /// Summe der Zuschläge auf Dokumentenebene.
        /// </summary>
        /// <remarks>
        /// BT-108.
        /// </remarks>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public AmountType ChargeTotalAmount {
            get {
                return this.chargeTotalAmountField;
            }
            set {
                this.chargeTotalAmountField = value;
            }
        }
        
        /// <summary>
        /// Summe der Abschläge auf Dokumentenebene.
        /// </summary>
        /// <remarks>
        /// BT-107.
        /// </remarks>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public AmountType AllowanceTotalAmount {
            get {
                return this.allowanceTotalAmountField;
            }
            set {
                this.allowanceTotalAmountField = value;
            }
        }
        
        /// <summary>
        /// Summe aller Steuerbemessungsgrundlagen auf Dokumentenebene.
        /// </summary>
        /// <remarks>
        /// BT-109.
        /// </remarks>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public AmountType TaxBasisTotalAmount {
            get {
                return this.taxBasisTotalAmountField;
            }
            set {
                this.taxBasisTotalAmountField = value;
            }
        }
        
        /// <summary>
        /// Info zu Mehrwertsteuer-Gesamtbetrag in der Buchführungswährung oder Mehrwertsteuer-Gesamtbetrag, der in einer anderen Währung ist, gefolgt von Kennung zur Übermittlung der Buchführungswährung.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public AmountType TaxTotalAmount {
            get {
                return this.taxTotalAmountField;
            }
            set {
                this.taxTotalAmountField = value;
            }
        }
        
        /// <summary>
        /// Gesamtbetrag einer Rechnung inkl. Steuern auf Dokumentenebene. Die Summe aus Rechnungspositionsnettobetrag (BT-106) und
        ///                             Steuerbetrag (BT-110), ggf. reduziert um Vorauszahlungsbetrag (BT-113)
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public AmountType GrandTotalAmount {
            get {
                return this.grandTotalAmountField;
            }
            set {
                this.grandTotalAmountField = value;
            }
        }
        
        /// <summary>
        /// Summe aller bereits geleisteten Vorauszahlungsbeträge.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public AmountType TotalPrepaidAmount {
            get {
                return this.totalPrepaidAmountField;
            }
            set {
                this.totalPrepaidAmountField = value;
            }
        }
        
        /// <summary>
        /// Der noch ausstehende Betrag (Debitorensaldo). 
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public AmountType DuePayableAmount {
            get {
                return this.duePayableAmountField;
            }
            set {
                this.duePayableAmountField = value;
            }
        }
    }
}
