namespace Torderel.PeldeRel.Shared.Base.Data.DataProvider.PFB.Contract.Browse.V1_0 {
    using Torderel.Sdd.BusinessCore.Interfaces.DataObjects;
    using Torderel.Sdd.BusinessCore.Interfaces.TypeDescription;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Xml.Serialization;
    
    
    [XmlType(Namespace="http://xml.torderel.de/pfb/browse/v01")]
    [DesignerCategoryAttribute("code")]
    [GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
    [TypeDescriptionProvider(typeof(SddHyperTypeDescriptionProvider))]
    [Serializable]
    public class InboundCommunication : IDataObject, INotifyPropertyChanged {
        
        private ulong idField;
        
        private System.Guid gUIDField;
        
        private System.Guid gUIDBookOfPeriodField;
        
        private uint? companyNumberField;
        
        private string companyNameField;
        
        private uint? branchOfficeNumberField;
        
        private string branchOfficeNameField;
        
        private System.DateTime? dateOfReceiptField;
        
        private uint concernTypeField;
        
        private uint? clientNumberField;
        
        private string clientNameField;
        
        private uint? clientNumberHistoricField;
        
        private string clientNameHistoricField;
        
        private string registerNumberField;
        
        private string rubrumField;
        
        private uint? documentTypeNumberField;
        
        private string documentTypeCurrentField;
        
        private string documentTypeHistoricField;
        
        private string documentDescriptionField;
        
        private uint? inboundCommunicationTypeNumberField;
        
        private string inboundCommunicationTypeCurrentField;
        
        private string inboundCommunicationTypeHistoricField;
        
        private uint? taxTypeNumberField;
        
        private string taxTypeShortField;
        
        private string taxTypeCurrentField;
        
        private string taxTypeHistoricField;
        
        private short? yearOfAssessmentField;
        
        private string monthOfAssessmentField;
        
        private string formOfAssessmentField;
        
        private string stateField;
        
        private string inboundSequentialNumberField;
        
        private System.Nullable<ulong> inboundSequentialNumberSystemField;
        
        private System.Nullable<ulong> inboundSequentialNumberSystemPerSiteField;
        
        private string noteField;
        
        private string senderAddressTypeField;
        
        private string senderNumberField;
        
        private string senderNameField;
        
        private string senderStreetField;
        
        private string senderZipCodeField;
        
        private string senderCityField;
        
        private string senderRegionField;
        
        private string senderNationField;
        
        private string branchNumberField;
        
        private string branchNameField;
        
        private string chamberOfCommerceAndIndustryNumberField;
        
        private string chamberOfCommerceAndIndustryNameField;
        
        private string municipalityNumberField;
        
        private string municipalityNameField;
        
        private string rentOrLeaseObjectNumberField;
        
        private string rentOrLeaseObjectNameField;
        
        private string responsibleEmployeeField;
        
        private string responsibleEmployeeBookOfPeriodField;
        
        private string createdByField;
        
        private System.Nullable<System.DateTime> creationDateField;
        
        private string bookingEmployeeField;
        
        private System.Nullable<System.DateTime> bookingDateField;
        
        private string cancelingEmployeeField;
        
        private System.Nullable<System.DateTime> cancelingDateField;
        
        private System.Nullable<short> assignmentKisYearOfAssignmentField;
        
        private System.Nullable<uint> assignmentKisNumberField;
        
        private string assignmentKisNameField;
        
        private System.Nullable<ushort> assignmentAINumberField;
        
        private string assignmentAINameField;
        
        private System.Nullable<ushort> assignmentAISubNumberField;
        
        private string assignmentAISubNameField;
        
        private byte assignmentForwardEventsField;

        private IDataObject _parent;

        private System.Collections.Generic.Dictionary<string, System.Collections.IList> collectionDictionary = new System.Collections.Generic.Dictionary<string, System.Collections.IList>();
        
        [SddFieldInfoAttribute(Style=SddFieldStyleEnum.HashValue, ShortHandExpression="IDENTITY10", DeId="1", Description="Datenelement 1")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(1, "Torderel.PFB.Contract.Browse.V1_0")]
        [System.ComponentModel.TypeConverterAttribute(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public ulong ID {
            get {
                return this.idField;
            }
            set {
                if ((value != ID)) {
                    this.idField = value;
                    this.NotifyPropertyChanged("ID");
                }
            }
        }
        
        [XmlIgnoreAttribute()]
        [Browsable(false)]
        public bool GUIDSpecified {
            get {
                return GUID != Guid.Empty;
            }
            set {  }
        }
        
        [SddFieldInfoAttribute(Style=SddFieldStyleEnum.HashValue, ShortHandExpression="GUID", DeId="3", Description="Datenelement 3")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(3, "Torderel.PFB.Contract.Browse.V1_0")]
        public System.Guid GUID {
            get {
                return this.gUIDField;
            }
            set {
                if ((value != GUID)) {
                    this.gUIDField = value;
                    this.NotifyPropertyChanged("GUID");
                }
                GUIDSpecified = true;
            }
        }
        
        [XmlIgnoreAttribute()]
        [Browsable(false)]
        public bool GUIDBookOfPeriodSpecified {
            get {
                return GUIDBookOfPeriod != Guid.Empty;
            }
            set {  }
        }
        
        [SddFieldInfoAttribute(Style=SddFieldStyleEnum.HashValue, ShortHandExpression="GUID", DeId="3", Description="Datenelement 3")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(3, "Torderel.PFB.Contract.Browse.V1_0")]
        public System.Guid GUIDBookOfPeriod {
            get {
                return this.gUIDBookOfPeriodField;
            }
            set {
                if ((value != GUIDBookOfPeriod)) {
                    this.gUIDBookOfPeriodField = value;
                    this.NotifyPropertyChanged("GUIDBookOfPeriod");
                }
                GUIDBookOfPeriodSpecified = true;
            }
        }
        
        [XmlElementAttribute(IsNullable=true)]
        [SddFieldInfoAttribute(Style=SddFieldStyleEnum.HashValue, ShortHandExpression="ID5", DeId="50015", Description="Datenelement 50015")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(50015, "Torderel.PFB.Contract.Browse.V1_0")]
        [System.ComponentModel.TypeConverterAttribute(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public uint? CompanyNumber {
            get {
                return this.companyNumberField;
            }
            set {
                if ((value != CompanyNumber)) {
                    this.companyNumberField = value;
                    this.NotifyPropertyChanged("CompanyNumber");
                }
            }
        }
        
        [SddFieldInfoAttribute(Style=SddFieldStyleEnum.HashValue, ShortHandExpression="NAME255", DeId="9255", Description="Datenelement 9255")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(9255, "Torderel.PFB.Contract.Browse.V1_0")]
        [System.ComponentModel.TypeConverterAttribute(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string CompanyName {
            get {
                return this.companyNameField;
            }
            set {
                if ((value != CompanyName)) {
                    this.companyNameField = value;
                    this.NotifyPropertyChanged("CompanyName");
                }
            }
        }
        
        [XmlElementAttribute(IsNullable=true)]
        [SddFieldInfoAttribute(Style=SddFieldStyleEnum.HashValue, ShortHandExpression="ID5", DeId="50015", Description="Datenelement 50015")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(50015, "Torderel.PFB.Contract.Browse.V1_0")]
        [System.ComponentModel.TypeConverterAttribute(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public uint? BranchOfficeNumber {
            get {
                return this.branchOfficeNumberField;
            }
            set {
                if ((value != BranchOfficeNumber)) {
                    this.branchOfficeNumberField = value;
                    this.NotifyPropertyChanged("BranchOfficeNumber");
                }
            }
        }
        
        [SddFieldInfoAttribute(Style=SddFieldStyleEnum.HashValue, ShortHandExpression="NAME255", DeId="9255", Description="Datenelement 9255")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(9255, "Torderel.PFB.Contract.Browse.V1_0")]
        [System.ComponentModel.TypeConverterAttribute(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string BranchOfficeName {
            get {
                return this.branchOfficeNameField;
            }
            set {
                if ((value != BranchOfficeName)) {
                    this.branchOfficeNameField = value;
                    this.NotifyPropertyChanged("BranchOfficeName");
                }
            }
        }
        
        [XmlElementAttribute(IsNullable=true)]
        [SddFieldInfoAttribute(Style=SddFieldStyleEnum.HashValue, ShortHandExpression="DATETIME", DeId="6", Description="Datenelement 6")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(6, "Torderel.PFB.Contract.Browse.V1_0")]
        [System.ComponentModel.TypeConverterAttribute(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public System.DateTime? DateOfReceipt {
            get {
                return this.dateOfReceiptField;
            }
            set {
                if ((value != DateOfReceipt)) {
                    this.dateOfReceiptField = value;
                    this.NotifyPropertyChanged("DateOfReceipt");
                }
            }
        }
        
        [SddFieldInfoAttribute(Style=SddFieldStyleEnum.HashValue, ShortHandExpression="CONCERNTYPE", DeId="1603", Description="Datenelement 1603")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(1603, "Torderel.PFB.Contract.Browse.V1_0")]
        [System.ComponentModel.TypeConverterAttribute(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public uint ConcernType {
            get {
                return this.concernTypeField;
            }
            set {
                if ((value != ConcernType)) {
                    this.concernTypeField = value;
                    this.NotifyPropertyChanged("ConcernType");
                }
            }
        }
        
        [XmlElementAttribute(IsNullable=true)]
        [SddFieldInfoAttribute(Style=SddFieldStyleEnum.HashValue, ShortHandExpression="TAXCLIENTNO", DeId="10002", Description="Datenelement 10002")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(10002, "Torderel.PFB.Contract.Browse.V1_0")]
        [System.ComponentModel.TypeConverterAttribute(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public uint? ClientNumber {
            get {
                return this.clientNumberField;
            }
            set {
                if ((value != ClientNumber)) {
                    this.clientNumberField = value;
                    this.NotifyPropertyChanged("ClientNumber");
                }
            }
        }
        
        [SddFieldInfoAttribute(Style=SddFieldStyleEnum.HashValue, ShortHandExpression="NAME60", DeId="9060", Description="Datenelement 9060")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(9060, "Torderel.PFB.Contract.Browse.V1_0")]
        [System.ComponentModel.TypeConverterAttribute(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string ClientName {
            get {
                return this.clientNameField;
            }
            set {
                if ((value != ClientName)) {
                    this.clientNameField = value;
                    this.NotifyPropertyChanged("ClientName");
                }
            }
        }
        
        [XmlElementAttribute(IsNullable=true)]
        [SddFieldInfoAttribute(Style=SddFieldStyleEnum.HashValue, ShortHandExpression="TAXCLIENTNO", DeId="10002", Description="Datenelement 10002")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(10002, "Torderel.PFB.Contract.Browse.V1_0")]
        [System.ComponentModel.TypeConverterAttribute(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public uint? ClientNumberHistoric {
            get {
                return this.clientNumberHistoricField;
            }
            set {
                if ((value != ClientNumberHistoric)) {
                    this.clientNumberHistoricField = value;
                    this.NotifyPropertyChanged("ClientNumberHistoric");
                }
            }
        }
        
        [SddFieldInfoAttribute(Style=SddFieldStyleEnum.HashValue, ShortHandExpression="NAME60", DeId="9060", Description="Datenelement 9060")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(9060, "Torderel.PFB.Contract.Browse.V1_0")]
        [System.ComponentModel.TypeConverterAttribute(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string ClientNameHistoric {
            get {
                return this.clientNameHistoricField;
            }
            set {
                if ((value != ClientNameHistoric)) {
                    this.clientNameHistoricField = value;
                    this.NotifyPropertyChanged("ClientNameHistoric");
                }
            }
        }
        
        [SddFieldInfoAttribute(Style=SddFieldStyleEnum.HashValue, ShortHandExpression="LAWFILENO", DeId="11002", Description="Datenelement 11002")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(11002, "Torderel.PFB.Contract.Browse.V1_0")]
        [System.ComponentModel.TypeConverterAttribute(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string RegisterNumber {
            get {
                return this.registerNumberField;
            }
            set {
                if ((value != RegisterNumber)) {
                    this.registerNumberField = value;
                    this.NotifyPropertyChanged("RegisterNumber");
                }
            }
        }
        
        [SddFieldInfoAttribute(Style=SddFieldStyleEnum.HashValue, ShortHandExpression="LAWFILERUBRUM", DeId="11001", Description="Datenelement 11001")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(11001, "Torderel.PFB.Contract.Browse.V1_0")]
        [System.ComponentModel.TypeConverterAttribute(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string Rubrum {
            get {
                return this.rubrumField;
            }
            set {
                if ((value != Rubrum)) {
                    this.rubrumField = value;
                    this.NotifyPropertyChanged("Rubrum");
                }
            }
        }
        
        [XmlElementAttribute(IsNullable=true)]
        [SddFieldInfoAttribute(Style=SddFieldStyleEnum.HashValue, ShortHandExpression="ID5", DeId="50015", Description="Datenelement 50015")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(50015, "Torderel.PFB.Contract.Browse.V1_0")]
        [System.ComponentModel.TypeConverterAttribute(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public uint? DocumentTypeNumber {
            get {
                return this.documentTypeNumberField;
            }
            set {
                if ((value != DocumentTypeNumber)) {
                    this.documentTypeNumberField = value;
                    this.NotifyPropertyChanged("DocumentTypeNumber");
                }
            }
        }
        
        [SddFieldInfoAttribute(Style=SddFieldStyleEnum.HashValue, ShortHandExpression="NAME255", DeId="9255", Description="Datenelement 9255")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(9255, "Torderel.PFB.Contract.Browse.V1_0")]
        [System.ComponentModel.TypeConverterAttribute(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string DocumentTypeCurrent {
            get {
                return this.documentTypeCurrentField;
            }
            set {
                if ((value != DocumentTypeCurrent)) {
                    this.documentTypeCurrentField = value;
                    this.NotifyPropertyChanged("DocumentTypeCurrent");
                }
            }
        }
        
        [SddFieldInfoAttribute(Style=SddFieldStyleEnum.HashValue, ShortHandExpression="NAME255", DeId="9255", Description="Datenelement 9255")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(9255, "Torderel.PFB.Contract.Browse.V1_0")]
        [System.ComponentModel.TypeConverterAttribute(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string DocumentTypeHistoric {
            get {
                return this.documentTypeHistoricField;
            }
            set {
                if ((value != DocumentTypeHistoric)) {
                    this.documentTypeHistoricField = value;
                    this.NotifyPropertyChanged("DocumentTypeHistoric");
                }
            }
        }
        
        [SddFieldInfoAttribute(Style=SddFieldStyleEnum.HashValue, ShortHandExpression="NAME255", DeId="9255", Description="Datenelement 9255")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(9255, "Torderel.PFB.Contract.Browse.V1_0")]
        [System.ComponentModel.TypeConverterAttribute(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string DocumentDescription {
            get {
                return this.documentDescriptionField;
            }
            set {
                if ((value != DocumentDescription)) {
                    this.documentDescriptionField = value;
                    this.NotifyPropertyChanged("DocumentDescription");
                }
            }
        }
        
        [XmlElementAttribute(IsNullable=true)]
        [SddFieldInfoAttribute(Style=SddFieldStyleEnum.HashValue, ShortHandExpression="ID5", DeId="50015", Description="Datenelement 50015")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(50015, "Torderel.PFB.Contract.Browse.V1_0")]
        [System.ComponentModel.TypeConverterAttribute(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public uint? InboundCommunicationTypeNumber {
            get {
                return this.inboundCommunicationTypeNumberField;
            }
            set {
                if ((value != InboundCommunicationTypeNumber)) {
                    this.inboundCommunicationTypeNumberField = value;
                    this.NotifyPropertyChanged("InboundCommunicationTypeNumber");
                }
            }
        }
        
        [SddFieldInfoAttribute(Style=SddFieldStyleEnum.HashValue, ShortHandExpression="NAME255", DeId="9255", Description="Datenelement 9255")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(9255, "Torderel.PFB.Contract.Browse.V1_0")]
        [System.ComponentModel.TypeConverterAttribute(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string InboundCommunicationTypeCurrent {
            get {
                return this.inboundCommunicationTypeCurrentField;
            }
            set {
                if ((value != InboundCommunicationTypeCurrent)) {
                    this.inboundCommunicationTypeCurrentField = value;
                    this.NotifyPropertyChanged("InboundCommunicationTypeCurrent");
                }
            }
        }
        
        [SddFieldInfoAttribute(Style=SddFieldStyleEnum.HashValue, ShortHandExpression="NAME255", DeId="9255", Description="Datenelement 9255")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(9255, "Torderel.PFB.Contract.Browse.V1_0")]
        [System.ComponentModel.TypeConverterAttribute(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string InboundCommunicationTypeHistoric {
            get {
                return this.inboundCommunicationTypeHistoricField;
            }
            set {
                if ((value != InboundCommunicationTypeHistoric)) {
                    this.inboundCommunicationTypeHistoricField = value;
                    this.NotifyPropertyChanged("InboundCommunicationTypeHistoric");
                }
            }
        }
        
        [XmlElementAttribute(IsNullable=true)]
        [SddFieldInfoAttribute(Style=SddFieldStyleEnum.HashValue, ShortHandExpression="ID5", DeId="50015", Description="Datenelement 50015")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(50015, "Torderel.PFB.Contract.Browse.V1_0")]
        [System.ComponentModel.TypeConverterAttribute(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public uint? TaxTypeNumber {
            get {
                return this.taxTypeNumberField;
            }
            set {
                if ((value != TaxTypeNumber)) {
                    this.taxTypeNumberField = value;
                    this.NotifyPropertyChanged("TaxTypeNumber");
                }
            }
        }
        
        [SddFieldInfoAttribute(Style=SddFieldStyleEnum.HashValue, ShortHandExpression="Bez5", DeId="50014", Description="Datenelement 50014")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(50014, "Torderel.PFB.Contract.Browse.V1_0")]
        [System.ComponentModel.TypeConverterAttribute(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string TaxTypeShort {
            get {
                return this.taxTypeShortField;
            }
            set {
                if ((value != TaxTypeShort)) {
                    this.taxTypeShortField = value;
                    this.NotifyPropertyChanged("TaxTypeShort");
                }
            }
        }
        
        [SddFieldInfoAttribute(Style=SddFieldStyleEnum.HashValue, ShortHandExpression="NAME255", DeId="9255", Description="Datenelement 9255")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(9255, "Torderel.PFB.Contract.Browse.V1_0")]
        [System.ComponentModel.TypeConverterAttribute(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string TaxTypeCurrent {
            get {
                return this.taxTypeCurrentField;
            }
            set {
                if ((value != TaxTypeCurrent)) {
                    this.taxTypeCurrentField = value;
                    this.NotifyPropertyChanged("TaxTypeCurrent");
                }
            }
        }
        
        [SddFieldInfoAttribute(Style=SddFieldStyleEnum.HashValue, ShortHandExpression="NAME255", DeId="9255", Description="Datenelement 9255")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(9255, "Torderel.PFB.Contract.Browse.V1_0")]
        [System.ComponentModel.TypeConverterAttribute(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string TaxTypeHistoric {
            get {
                return this.taxTypeHistoricField;
            }
            set {
                if ((value != TaxTypeHistoric)) {
                    this.taxTypeHistoricField = value;
                    this.NotifyPropertyChanged("TaxTypeHistoric");
                }
            }
        }
        
        [XmlElementAttribute(IsNullable=true)]
        [SddFieldInfoAttribute(Style=SddFieldStyleEnum.HashValue, ShortHandExpression="YEAR", DeId="7", Description="Datenelement 7")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(7, "Torderel.PFB.Contract.Browse.V1_0")]
        [System.ComponentModel.TypeConverterAttribute(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public short? YearOfAssessment {
            get {
                return this.yearOfAssessmentField;
            }
            set {
                if ((value != YearOfAssessment)) {
                    this.yearOfAssessmentField = value;
                    this.NotifyPropertyChanged("YearOfAssessment");
                }
            }
        }
        
        [SddFieldInfoAttribute(Style=SddFieldStyleEnum.HashValue, ShortHandExpression="NAME60", DeId="9060", Description="Datenelement 9060")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(9060, "Torderel.PFB.Contract.Browse.V1_0")]
        [System.ComponentModel.TypeConverterAttribute(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string MonthOfAssessment {
            get {
                return this.monthOfAssessmentField;
            }
            set {
                if ((value != this.MonthOfAssessment)) {
                    this.monthOfAssessmentField = value;
                    this.NotifyPropertyChanged("MonthOfAssessment");
                }
            }
        }
        
        [SddFieldInfoAttribute(Style=SddFieldStyleEnum.HashValue, ShortHandExpression="NAME60", DeId="9060", Description="Datenelement 9060")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(9060, "Torderel.PFB.Contract.Browse.V1_0")]
        [System.ComponentModel.TypeConverterAttribute(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string FormOfAssessment {
            get {
                return this.formOfAssessmentField;
            }
            set {
                if ((value != FormOfAssessment)) {
                    this.formOfAssessmentField = value;
                    this.NotifyPropertyChanged("FormOfAssessment");
                }
            }
        }
        
        [SddFieldInfoAttribute(Style=SddFieldStyleEnum.HashValue, ShortHandExpression="NAME60", DeId="9060", Description="Datenelement 9060")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(9060, "Torderel.PFB.Contract.Browse.V1_0")]
        [System.ComponentModel.TypeConverterAttribute(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string State {
            get {
                return this.stateField;
            }
            set {
                if ((value != State)) {
                    this.stateField = value;
                    this.NotifyPropertyChanged("State");
                }
            }
        }
        
        [SddFieldInfoAttribute(Style=SddFieldStyleEnum.HashValue, ShortHandExpression="BEZEICHNUNG_015", DeId="50027", Description="Datenelement 50027")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(50027, "Torderel.PFB.Contract.Browse.V1_0")]
        [System.ComponentModel.TypeConverterAttribute(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string InboundSequentialNumber {
            get {
                return this.inboundSequentialNumberField;
            }
            set {
                if ((value != InboundSequentialNumber)) {
                    this.inboundSequentialNumberField = value;
                    this.NotifyPropertyChanged("InboundSequentialNumber");
                }
            }
        }
        
        [XmlElementAttribute(IsNullable=true)]
        [SddFieldInfoAttribute(Style=SddFieldStyleEnum.HashValue, ShortHandExpression="IDENTITY10", DeId="1", Description="Datenelement 1")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(1, "Torderel.PFB.Contract.Browse.V1_0")]
        [System.ComponentModel.TypeConverterAttribute(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public System.Nullable<ulong> InboundSequentialNumberSystem {
            get {
                return this.inboundSequentialNumberSystemField;
            }
            set {
                if ((value != InboundSequentialNumberSystem)) {
                    this.inboundSequentialNumberSystemField = value;
                    this.NotifyPropertyChanged("InboundSequentialNumberSystem");
                }
            }
        }
        
        [XmlElementAttribute(IsNullable=true)]
        [SddFieldInfoAttribute(Style=SddFieldStyleEnum.HashValue, ShortHandExpression="IDENTITY10", DeId="1", Description="Datenelement 1")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(1, "Torderel.PFB.Contract.Browse.V1_0")]
        [System.ComponentModel.TypeConverterAttribute(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public System.Nullable<ulong> InboundSequentialNumberSystemPerSite {
            get {
                return this.inboundSequentialNumberSystemPerSiteField;
            }
            set {
                if ((value != InboundSequentialNumberSystemPerSite)) {
                    this.inboundSequentialNumberSystemPerSiteField = value;
                    this.NotifyPropertyChanged("InboundSequentialNumberSystemPerSite");
                }
            }
        }
        
        [SddFieldInfoAttribute(Style=SddFieldStyleEnum.HashValue, ShortHandExpression="DESCRIPTION_MAX", DeId="5", Description="Datenelement 5")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(5, "Torderel.PFB.Contract.Browse.V1_0")]
        [System.ComponentModel.TypeConverterAttribute(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string Note {
            get {
                return this.noteField;
            }
            set {
                if ((value != Note)) {
                    this.noteField = value;
                    this.NotifyPropertyChanged("Note");
                }
            }
        }
        
        [SddFieldInfoAttribute(Style=SddFieldStyleEnum.HashValue, ShortHandExpression="NAME60", DeId="9060", Description="Datenelement 9060")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(9060, "Torderel.PFB.Contract.Browse.V1_0")]
        [System.ComponentModel.TypeConverterAttribute(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string SenderAddressType {
            get {
                return this.senderAddressTypeField;
            }
            set {
                if ((value != SenderAddressType)) {
                    this.senderAddressTypeField = value;
                    this.NotifyPropertyChanged("SenderAddressType");
                }
            }
        }
        
        [SddFieldInfoAttribute(Style=SddFieldStyleEnum.HashValue, ShortHandExpression="Bez5", DeId="50014", Description="Datenelement 50014")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(50014, "Torderel.PFB.Contract.Browse.V1_0")]
        [System.ComponentModel.TypeConverterAttribute(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string SenderNumber {
            get {
                return this.senderNumberField;
            }
            set {
                if ((value != SenderNumber)) {
                    this.senderNumberField = value;
                    this.NotifyPropertyChanged("SenderNumber");
                }
            }
        }
        
        [SddFieldInfoAttribute(Style=SddFieldStyleEnum.HashValue, ShortHandExpression="NAME255", DeId="9255", Description="Datenelement 9255")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(9255, "Torderel.PFB.Contract.Browse.V1_0")]
        [System.ComponentModel.TypeConverterAttribute(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string SenderName {
            get {
                return this.senderNameField;
            }
            set {
                if ((value != SenderName)) {
                    this.senderNameField = value;
                    this.NotifyPropertyChanged("SenderName");
                }
            }
        }
        
        [SddFieldInfoAttribute(Style=SddFieldStyleEnum.HashValue, ShortHandExpression="NAME255", DeId="9255", Description="Datenelement 9255")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(9255, "Torderel.PFB.Contract.Browse.V1_0")]
        [System.ComponentModel.TypeConverterAttribute(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string SenderStreet {
            get {
                return this.senderStreetField;
            }
            set {
                if ((value != SenderStreet)) {
                    this.senderStreetField = value;
                    this.NotifyPropertyChanged("SenderStreet");
                }
            }
        }
        
        [SddFieldInfoAttribute(Style=SddFieldStyleEnum.HashValue, ShortHandExpression="BEZEICHNUNG_015", DeId="50027", Description="Datenelement 50027")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(50027, "Torderel.PFB.Contract.Browse.V1_0")]
        [System.ComponentModel.TypeConverterAttribute(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string SenderZipCode {
            get {
                return this.senderZipCodeField;
            }
            set {
                if ((value != SenderZipCode)) {
                    this.senderZipCodeField = value;
                    this.NotifyPropertyChanged("SenderZipCode");
                }
            }
        }
        
        [SddFieldInfoAttribute(Style=SddFieldStyleEnum.HashValue, ShortHandExpression="NAME255", DeId="9255", Description="Datenelement 9255")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(9255, "Torderel.PFB.Contract.Browse.V1_0")]
        [System.ComponentModel.TypeConverterAttribute(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string SenderCity {
            get {
                return this.senderCityField;
            }
            set {
                if ((value != SenderCity)) {
                    this.senderCityField = value;
                    this.NotifyPropertyChanged("SenderCity");
                }
            }
        }
        
        [SddFieldInfoAttribute(Style=SddFieldStyleEnum.HashValue, ShortHandExpression="NAME255", DeId="9255", Description="Datenelement 9255")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(9255, "Torderel.PFB.Contract.Browse.V1_0")]
        [System.ComponentModel.TypeConverterAttribute(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string SenderRegion {
            get {
                return this.senderRegionField;
            }
            set {
                if ((value != SenderRegion)) {
                    this.senderRegionField = value;
                    this.NotifyPropertyChanged("SenderRegion");
                }
            }
        }
        
        [SddFieldInfoAttribute(Style=SddFieldStyleEnum.HashValue, ShortHandExpression="NAME255", DeId="9255", Description="Datenelement 9255")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(9255, "Torderel.PFB.Contract.Browse.V1_0")]
        [System.ComponentModel.TypeConverterAttribute(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string SenderNation {
            get {
                return this.senderNationField;
            }
            set {
                if ((value != SenderNation)) {
                    this.senderNationField = value;
                    this.NotifyPropertyChanged("SenderNation");
                }
            }
        }
        
        [SddFieldInfoAttribute(Style=SddFieldStyleEnum.HashValue, ShortHandExpression="BEZEICHNUNG_015", DeId="50027", Description="Datenelement 50027")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(50027, "Torderel.PFB.Contract.Browse.V1_0")]
        [System.ComponentModel.TypeConverterAttribute(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string BranchNumber {
            get {
                return this.branchNumberField;
            }
            set {
                if ((value != BranchNumber)) {
                    this.branchNumberField = value;
                    this.NotifyPropertyChanged("BranchNumber");
                }
            }
        }
        
        [SddFieldInfoAttribute(Style=SddFieldStyleEnum.HashValue, ShortHandExpression="NAME255", DeId="9255", Description="Datenelement 9255")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(9255, "Torderel.PFB.Contract.Browse.V1_0")]
        [System.ComponentModel.TypeConverterAttribute(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string BranchName {
            get {
                return this.branchNameField;
            }
            set {
                if ((value != BranchName)) {
                    this.branchNameField = value;
                    this.NotifyPropertyChanged("BranchName");
                }
            }
        }
        
        [SddFieldInfoAttribute(Style=SddFieldStyleEnum.HashValue, ShortHandExpression="BEZEICHNUNG_015", DeId="50027", Description="Datenelement 50027")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(50027, "Torderel.PFB.Contract.Browse.V1_0")]
        [System.ComponentModel.TypeConverterAttribute(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string ChamberOfCommerceAndIndustryNumber {
            get {
                return this.chamberOfCommerceAndIndustryNumberField;
            }
            set {
                if ((value != ChamberOfCommerceAndIndustryNumber)) {
                    this.chamberOfCommerceAndIndustryNumberField = value;
                    this.NotifyPropertyChanged("ChamberOfCommerceAndIndustryNumber");
                }
            }
        }
        
        [SddFieldInfoAttribute(Style=SddFieldStyleEnum.HashValue, ShortHandExpression="NAME255", DeId="9255", Description="Datenelement 9255")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(9255, "Torderel.PFB.Contract.Browse.V1_0")]
        [System.ComponentModel.TypeConverterAttribute(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string ChamberOfCommerceAndIndustryName {
            get {
                return this.chamberOfCommerceAndIndustryNameField;
            }
            set {
                if ((value != ChamberOfCommerceAndIndustryName)) {
                    this.chamberOfCommerceAndIndustryNameField = value;
                    this.NotifyPropertyChanged("ChamberOfCommerceAndIndustryName");
                }
            }
        }
        
        [SddFieldInfoAttribute(Style=SddFieldStyleEnum.HashValue, ShortHandExpression="BEZEICHNUNG_015", DeId="50027", Description="Datenelement 50027")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(50027, "Torderel.PFB.Contract.Browse.V1_0")]
        [System.ComponentModel.TypeConverterAttribute(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string MunicipalityNumber {
            get {
                return this.municipalityNumberField;
            }
            set {
                if ((value != MunicipalityNumber)) {
                    this.municipalityNumberField = value;
                    this.NotifyPropertyChanged("MunicipalityNumber");
                }
            }
        }
        
        [SddFieldInfoAttribute(Style=SddFieldStyleEnum.HashValue, ShortHandExpression="NAME255", DeId="9255", Description="Datenelement 9255")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(9255, "Torderel.PFB.Contract.Browse.V1_0")]
        [System.ComponentModel.TypeConverterAttribute(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string MunicipalityName {
            get {
                return this.municipalityNameField;
            }
            set {
                if ((value != MunicipalityName)) {
                    this.municipalityNameField = value;
                    this.NotifyPropertyChanged("MunicipalityName");
                }
            }
        }
        
        [SddFieldInfoAttribute(Style=SddFieldStyleEnum.HashValue, ShortHandExpression="BEZEICHNUNG_015", DeId="50027", Description="Datenelement 50027")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(50027, "Torderel.PFB.Contract.Browse.V1_0")]
        [System.ComponentModel.TypeConverterAttribute(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string RentOrLeaseObjectNumber {
            get {
                return this.rentOrLeaseObjectNumberField;
            }
            set {
                if ((value != RentOrLeaseObjectNumber)) {
                    this.rentOrLeaseObjectNumberField = value;
                    this.NotifyPropertyChanged("RentOrLeaseObjectNumber");
                }
            }
        }
        
        [SddFieldInfoAttribute(Style=SddFieldStyleEnum.HashValue, ShortHandExpression="NAME255", DeId="9255", Description="Datenelement 9255")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(9255, "Torderel.PFB.Contract.Browse.V1_0")]
        [System.ComponentModel.TypeConverterAttribute(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string RentOrLeaseObjectName {
            get {
                return this.rentOrLeaseObjectNameField;
            }
            set {
                if ((value != RentOrLeaseObjectName)) {
                    this.rentOrLeaseObjectNameField = value;
                    this.NotifyPropertyChanged("RentOrLeaseObjectName");
                }
            }
        }
        
        [SddFieldInfoAttribute(Style=SddFieldStyleEnum.HashValue, ShortHandExpression="NAME255", DeId="9255", Description="Datenelement 9255")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(9255, "Torderel.PFB.Contract.Browse.V1_0")]
        [System.ComponentModel.TypeConverterAttribute(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string ResponsibleEmployee {
            get {
                return this.responsibleEmployeeField;
            }
            set {
                if ((value != ResponsibleEmployee)) {
                    this.responsibleEmployeeField = value;
                    this.NotifyPropertyChanged("ResponsibleEmployee");
                }
            }
        }
        
        [SddFieldInfoAttribute(Style=SddFieldStyleEnum.HashValue, ShortHandExpression="NAME255", DeId="9255", Description="Datenelement 9255")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(9255, "Torderel.PFB.Contract.Browse.V1_0")]
        [System.ComponentModel.TypeConverterAttribute(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string ResponsibleEmployeeBookOfPeriod {
            get {
                return this.responsibleEmployeeBookOfPeriodField;
            }
            set {
                if ((value != ResponsibleEmployeeBookOfPeriod)) {
                    this.responsibleEmployeeBookOfPeriodField = value;
                    this.NotifyPropertyChanged("ResponsibleEmployeeBookOfPeriod");
                }
            }
        }
        
        [SddFieldInfoAttribute(Style=SddFieldStyleEnum.HashValue, ShortHandExpression="NAME255", DeId="9255", Description="Datenelement 9255")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(9255, "Torderel.PFB.Contract.Browse.V1_0")]
        [System.ComponentModel.TypeConverterAttribute(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string CreatedBy {
            get {
                return this.createdByField;
            }
            set {
                if ((value != CreatedBy)) {
                    this.createdByField = value;
                    this.NotifyPropertyChanged("CreatedBy");
                }
            }
        }
        
        [XmlElementAttribute(IsNullable=true)]
        [SddFieldInfoAttribute(Style=SddFieldStyleEnum.HashValue, ShortHandExpression="DATETIME", DeId="6", Description="Datenelement 6")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(6, "Torderel.PFB.Contract.Browse.V1_0")]
        [System.ComponentModel.TypeConverterAttribute(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public System.Nullable<System.DateTime> CreationDate {
            get {
                return this.creationDateField;
            }
            set {
                if ((value != CreationDate)) {
                    this.creationDateField = value;
                    this.NotifyPropertyChanged("CreationDate");
                }
            }
        }
        
        [SddFieldInfoAttribute(Style=SddFieldStyleEnum.HashValue, ShortHandExpression="NAME255", DeId="9255", Description="Datenelement 9255")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(9255, "Torderel.PFB.Contract.Browse.V1_0")]
        [System.ComponentModel.TypeConverterAttribute(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string BookingEmployee {
            get {
                return this.bookingEmployeeField;
            }
            set {
                if ((value != BookingEmployee)) {
                    this.bookingEmployeeField = value;
                    this.NotifyPropertyChanged("BookingEmployee");
                }
            }
        }
        
        [XmlElementAttribute(IsNullable=true)]
        [SddFieldInfoAttribute(Style=SddFieldStyleEnum.HashValue, ShortHandExpression="DATETIME", DeId="6", Description="Datenelement 6")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(6, "Torderel.PFB.Contract.Browse.V1_0")]
        [System.ComponentModel.TypeConverterAttribute(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public System.Nullable<System.DateTime> BookingDate {
            get {
                return this.bookingDateField;
            }
            set {
                if ((value != BookingDate)) {
                    this.bookingDateField = value;
                    this.NotifyPropertyChanged("BookingDate");
                }
            }
        }
        
        [SddFieldInfoAttribute(Style=SddFieldStyleEnum.HashValue, ShortHandExpression="NAME255", DeId="9255", Description="Datenelement 9255")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(9255, "Torderel.PFB.Contract.Browse.V1_0")]
        [System.ComponentModel.TypeConverterAttribute(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string CancelingEmployee {
            get {
                return this.cancelingEmployeeField;
            }
            set {
                if ((value != CancelingEmployee)) {
                    this.cancelingEmployeeField = value;
                    this.NotifyPropertyChanged("CancelingEmployee");
                }
            }
        }
        
        [XmlElementAttribute(IsNullable=true)]
        [SddFieldInfoAttribute(Style=SddFieldStyleEnum.HashValue, ShortHandExpression="DATETIME", DeId="6", Description="Datenelement 6")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(6, "Torderel.PFB.Contract.Browse.V1_0")]
        [System.ComponentModel.TypeConverterAttribute(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public System.Nullable<System.DateTime> CancelingDate {
            get {
                return this.cancelingDateField;
            }
            set {
                if ((value != CancelingDate)) {
                    this.cancelingDateField = value;
                    this.NotifyPropertyChanged("CancelingDate");
                }
            }
        }
        
        [XmlElementAttribute(IsNullable=true)]
        [SddFieldInfoAttribute(Style=SddFieldStyleEnum.HashValue, ShortHandExpression="YEAR", DeId="7", Description="Datenelement 7")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(7, "Torderel.PFB.Contract.Browse.V1_0")]
        [System.ComponentModel.TypeConverterAttribute(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public short? AssignmentKisYearOfAssignment {
            get {
                return this.assignmentKisYearOfAssignmentField;
            }
            set {
                if ((value != AssignmentKisYearOfAssignment)) {
                    this.assignmentKisYearOfAssignmentField = value;
                    this.NotifyPropertyChanged("AssignmentKisYearOfAssignment");
                }
            }
        }
        
        [XmlElementAttribute(IsNullable=true)]
        [SddFieldInfoAttribute(Style=SddFieldStyleEnum.HashValue, ShortHandExpression="ID5", DeId="50015", Description="Datenelement 50015")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(50015, "Torderel.PFB.Contract.Browse.V1_0")]
        [System.ComponentModel.TypeConverterAttribute(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public uint? AssignmentKisNumber {
            get {
                return this.assignmentKisNumberField;
            }
            set {
                if ((value != AssignmentKisNumber)) {
                    this.assignmentKisNumberField = value;
                    this.NotifyPropertyChanged("AssignmentKisNumber");
                }
            }
        }
        
        [SddFieldInfoAttribute(Style=SddFieldStyleEnum.HashValue, ShortHandExpression="NAME255", DeId="9255", Description="Datenelement 9255")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(9255, "Torderel.PFB.Contract.Browse.V1_0")]
        [System.ComponentModel.TypeConverterAttribute(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string AssignmentKisName {
            get {
                return this.assignmentKisNameField;
            }
            set {
                if ((value != AssignmentKisName)) {
                    this.assignmentKisNameField = value;
                    this.NotifyPropertyChanged("AssignmentKisName");
                }
            }
        }
        
        [XmlElementAttribute(IsNullable=true)]
        [SddFieldInfoAttribute(Style=SddFieldStyleEnum.HashValue, ShortHandExpression="ID4", DeId="50018", Description="Datenelement 50018")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(50018, "Torderel.PFB.Contract.Browse.V1_0")]
        [System.ComponentModel.TypeConverterAttribute(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public ushort? AssignmentAINumber {
            get {
                return this.assignmentAINumberField;
            }
            set {
                if ((value != AssignmentAINumber)) {
                    this.assignmentAINumberField = value;
                    this.NotifyPropertyChanged("AssignmentAINumber");
                }
            }
        }
        
        [SddFieldInfoAttribute(Style=SddFieldStyleEnum.HashValue, ShortHandExpression="NAME255", DeId="9255", Description="Datenelement 9255")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(9255, "Torderel.PFB.Contract.Browse.V1_0")]
        [System.ComponentModel.TypeConverterAttribute(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string AssignmentAIName {
            get {
                return this.assignmentAINameField;
            }
            set {
                if ((value != AssignmentAIName)) {
                    this.assignmentAINameField = value;
                    this.NotifyPropertyChanged("AssignmentAIName");
                }
            }
        }
        
        [XmlElementAttribute(IsNullable=true)]
        [SddFieldInfoAttribute(Style=SddFieldStyleEnum.HashValue, ShortHandExpression="ID4", DeId="50018", Description="Datenelement 50018")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(50018, "Torderel.PFB.Contract.Browse.V1_0")]
        [System.ComponentModel.TypeConverterAttribute(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public ushort? AssignmentAISubNumber {
            get {
                return this.assignmentAISubNumberField;
            }
            set {
                if ((value != AssignmentAISubNumber)) {
                    this.assignmentAISubNumberField = value;
                    this.NotifyPropertyChanged("AssignmentAISubNumber");
                }
            }
        }
        
        [SddFieldInfoAttribute(Style=SddFieldStyleEnum.HashValue, ShortHandExpression="NAME255", DeId="9255", Description="Datenelement 9255")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(9255, "Torderel.PFB.Contract.Browse.V1_0")]
        [System.ComponentModel.TypeConverterAttribute(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string AssignmentAISubName {
            get {
                return this.assignmentAISubNameField;
            }
            set {
                if ((value != AssignmentAISubName)) {
                    this.assignmentAISubNameField = value;
                    this.NotifyPropertyChanged("AssignmentAISubName");
                }
            }
        }
        
        [SddFieldInfoAttribute(Style=SddFieldStyleEnum.HashValue, ShortHandExpression="TRUEFALSEFLAG", DeId="12", Description="Datenelement 12")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(12, "Torderel.PFB.Contract.Browse.V1_0")]
        [System.ComponentModel.TypeConverterAttribute(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public byte AssignmentForwardEvents {
            get {
                return this.assignmentForwardEventsField;
            }
            set {
                if ((value != AssignmentForwardEvents)) {
                    this.assignmentForwardEventsField = value;
                    this.NotifyPropertyChanged("AssignmentForwardEvents");
                }
            }
        }

        [XmlIgnoreAttribute()]
        [Browsable(false)]
        public virtual IDataObject Parent
        {
            get
            {
                return this._parent;
            }
            set
            {
                this._parent = value;
            }
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region IDataObject Members

        public virtual IList GetCollection(string key)
        {
            return SddHelper.GetCollection(this, this.collectionDictionary, key);
        }

        public virtual void AddCollection(string key, IList collection)
        {
            if (!this.collectionDictionary.ContainsKey(key))
                this.collectionDictionary.Add(key, collection);
        }

        #endregion

        #region info helpers
        public virtual void NotifyPropertyChanged(string info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        #endregion

    }
}
