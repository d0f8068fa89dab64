namespace Torderel.PeldeRel.Shared.Base.Data.DataProvider.PFB.Contract.Browse.V1_0 {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.torderel.de/pfb/browse/v01")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ComponentModel.TypeDescriptionProviderAttribute(typeof(Torderel.Sdd.BusinessCore.Interfaces.TypeDescription.SddHyperTypeDescriptionProvider))]
    public class OutboundCommunication : Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        private ulong idField;
        
        private System.Guid gUIDField;
        
        private System.Nullable<uint> companyNumberField;
        
        private string companyNameField;
        
        private System.Nullable<uint> branchOfficeNumberField;
        
        private string branchOfficeNameField;
        
        private System.Nullable<System.DateTime> dateOfSentField;
        
        private uint concernTypeField;
        
        private System.Nullable<uint> clientNumberField;
        
        private string clientNameField;
        
        private System.Nullable<uint> clientNumberHistoricField;
        
        private string clientNameHistoricField;
        
        private string registerNumberField;
        
        private string rubrumField;
        
        private System.Nullable<uint> documentTypeNumberField;
        
        private string documentTypeCurrentField;
        
        private string documentTypeHistoricField;
        
        private string documentDescriptionField;
        
        private System.Nullable<uint> outboundCommunicationTypeNumberField;
        
        private string outboundCommunicationTypeCurrentField;
        
        private string outboundCommunicationTypeHistoricField;
        
        private System.Nullable<uint> taxTypeNumberField;
        
        private string taxTypeShortField;
        
        private string taxTypeCurrentField;
        
        private string taxTypeHistoricField;
        
        private System.Nullable<short> yearOfAssessmentField;
        
        private string monthOfAssessmentField;
        
        private string formOfAssessmentField;
        
        private string stateField;
        
        private string outboundSequentialNumberField;
        
        private System.Nullable<ulong> outboundSequentialNumberSystemField;
        
        private System.Nullable<ulong> outboundSequentialNumberSystemPerSiteField;
        
        private string noteField;
        
        private string receiverAddressTypeField;
        
        private string receiverNumberField;
        
        private string receiverNameField;
        
        private string receiverStreetField;
        
        private string receiverZipCodeField;
        
        private string receiverCityField;
        
        private string receiverRegionField;
        
        private string receiverNationField;
        
        private string branchNumberField;
        
        private string branchNameField;
        
        private string chamberOfCommerceAndIndustryNumberField;
        
        private string chamberOfCommerceAndIndustryNameField;
        
        private string municipalityNumberField;
        
        private string municipalityNameField;
        
        private string rentOrLeaseObjectNumberField;
        
        private string rentOrLeaseObjectNameField;
        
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
        
        private decimal postageField;
        
        private string sourceField;
        
        private System.Nullable<uint> concernDocumentNumberField;
        
        private string trackAndTraceNumberField;
        
        private Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject _parent;
        
        /// <summary>
        /// ID (Datenelement 1)
        /// </summary>
        [Torderel.Framework.Dataelements.DataelementAttribute(1, "Torderel.PFB.Contract.Browse.V1_0")]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Normal, ShortHandExpression="IDENTITY10", DeId="1", Description="Datenelement 1")]
        [System.ComponentModel.TypeConverterAttribute(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public ulong ID {
            get {
                return this.idField;
            }
            set {
                if ((value != this.ID)) {
                    this.idField = value;
                  this.NotifyPropertyChanged("ID");
                }
            }
        }
        
        /// <summary>
        /// GUID (Datenelement 3)
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.BrowsableAttribute(false)]
        public bool GUIDSpecified {
            get {
                return (GUID != System.Guid.Empty);
            }
            set {
                // do nothing
            }
        }

        /// <summary>
        /// GUID (Datenelement 3)
        /// </summary>
        [Torderel.Framework.Dataelements.DataelementAttribute(3, "Torderel.PFB.Contract.Browse.V1_0")]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Normal, ShortHandExpression="GUID", DeId="3", Description="Datenelement 3")]
        public System.Guid GUID {
            get {
                return this.gUIDField;
            }
            set {
                if ((value != this.GUID)) {
                    this.gUIDField = value;
                  this.NotifyPropertyChanged("GUID");
                }
                this.GUIDSpecified = true;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [Torderel.Framework.Dataelements.DataelementAttribute(50015, "Torderel.PFB.Contract.Browse.V1_0")]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Normal, ShortHandExpression="ID5", DeId="50015", Description="Datenelement 50015")]
        [System.ComponentModel.TypeConverterAttribute(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public System.Nullable<uint> CompanyNumber {
            get {
                return this.companyNumberField;
            }
            set {
                if ((((value.GetValueOrDefault() == this.CompanyNumber.GetValueOrDefault()) 
                            && (value.HasValue == this.CompanyNumber.HasValue)) 
                            == false)) {
                    this.companyNumberField = value;
                  this.NotifyPropertyChanged("CompanyNumber");
                }
            }
        }
        
        /// <remarks/>
        [Torderel.Framework.Dataelements.DataelementAttribute(9255, "Torderel.PFB.Contract.Browse.V1_0")]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Normal, ShortHandExpression="NAME255", DeId="9255", Description="Datenelement 9255")]
        [System.ComponentModel.TypeConverterAttribute(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string CompanyName {
            get {
                return this.companyNameField;
            }
            set {
                if ((value != this.CompanyName)) {
                    this.companyNameField = value;
                  this.NotifyPropertyChanged("CompanyName");
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [Torderel.Framework.Dataelements.DataelementAttribute(50015, "Torderel.PFB.Contract.Browse.V1_0")]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Normal, ShortHandExpression="ID5", DeId="50015", Description="Datenelement 50015")]
        [System.ComponentModel.TypeConverterAttribute(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public System.Nullable<uint> BranchOfficeNumber {
            get {
                return this.branchOfficeNumberField;
            }
            set {
                if ((((value.GetValueOrDefault() == this.BranchOfficeNumber.GetValueOrDefault()) 
                            && (value.HasValue == this.BranchOfficeNumber.HasValue)) 
                            == false)) {
                    this.branchOfficeNumberField = value;
                  this.NotifyPropertyChanged("BranchOfficeNumber");
                }
            }
        }
        
        /// <remarks/>
        [Torderel.Framework.Dataelements.DataelementAttribute(9255, "Torderel.PFB.Contract.Browse.V1_0")]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Normal, ShortHandExpression="NAME255", DeId="9255", Description="Datenelement 9255")]
        [System.ComponentModel.TypeConverterAttribute(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string BranchOfficeName {
            get {
                return this.branchOfficeNameField;
            }
            set {
                if ((value != this.BranchOfficeName)) {
                    this.branchOfficeNameField = value;
                  this.NotifyPropertyChanged("BranchOfficeName");
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [Torderel.Framework.Dataelements.DataelementAttribute(6, "Torderel.PFB.Contract.Browse.V1_0")]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Normal, ShortHandExpression="DATETIME", DeId="6", Description="Datenelement 6")]
        [System.ComponentModel.TypeConverterAttribute(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public System.Nullable<System.DateTime> DateOfSent {
            get {
                return this.dateOfSentField;
            }
            set {
                if ((((value.HasValue == this.DateOfSent.HasValue) 
                            && ((value.HasValue == false) 
                                || (value.GetValueOrDefault() == this.DateOfSent.GetValueOrDefault()))) 
                            == false)) {
                    this.dateOfSentField = value;
                  this.NotifyPropertyChanged("DateOfSent");
                }
            }
        }
        
        /// <remarks/>
        [Torderel.Framework.Dataelements.DataelementAttribute(1603, "Torderel.PFB.Contract.Browse.V1_0")]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Normal, ShortHandExpression="CONCERNTYPE", DeId="1603", Description="Datenelement 1603")]
        [System.ComponentModel.TypeConverterAttribute(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public uint ConcernType {
            get {
                return this.concernTypeField;
            }
            set {
                if ((value != this.ConcernType)) {
                    this.concernTypeField = value;
                  this.NotifyPropertyChanged("ConcernType");
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [Torderel.Framework.Dataelements.DataelementAttribute(10002, "Torderel.PFB.Contract.Browse.V1_0")]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Normal, ShortHandExpression="TAXCLIENTNO", DeId="10002", Description="Datenelement 10002")]
        [System.ComponentModel.TypeConverterAttribute(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public System.Nullable<uint> ClientNumber {
            get {
                return this.clientNumberField;
            }
            set {
                if ((((value.GetValueOrDefault() == this.ClientNumber.GetValueOrDefault()) 
                            && (value.HasValue == this.ClientNumber.HasValue)) 
                            == false)) {
                    this.clientNumberField = value;
                  this.NotifyPropertyChanged("ClientNumber");
                }
            }
        }
        
        /// <remarks/>
        [Torderel.Framework.Dataelements.DataelementAttribute(9060, "Torderel.PFB.Contract.Browse.V1_0")]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Normal, ShortHandExpression="NAME60", DeId="9060", Description="Datenelement 9060")]
        [System.ComponentModel.TypeConverterAttribute(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string ClientName {
            get {
                return this.clientNameField;
            }
            set {
                if ((value != this.ClientName)) {
                    this.clientNameField = value;
                  this.NotifyPropertyChanged("ClientName");
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [Torderel.Framework.Dataelements.DataelementAttribute(10002, "Torderel.PFB.Contract.Browse.V1_0")]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Normal, ShortHandExpression="TAXCLIENTNO", DeId="10002", Description="Datenelement 10002")]
        [System.ComponentModel.TypeConverterAttribute(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public System.Nullable<uint> ClientNumberHistoric {
            get {
                return this.clientNumberHistoricField;
            }
            set {
                if ((((value.GetValueOrDefault() == this.ClientNumberHistoric.GetValueOrDefault()) 
                            && (value.HasValue == this.ClientNumberHistoric.HasValue)) 
                            == false)) {
                    this.clientNumberHistoricField = value;
                  this.NotifyPropertyChanged("ClientNumberHistoric");
                }
            }
        }
        
        /// <remarks/>
        [Torderel.Framework.Dataelements.DataelementAttribute(9060, "Torderel.PFB.Contract.Browse.V1_0")]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Normal, ShortHandExpression="NAME60", DeId="9060", Description="Datenelement 9060")]
        [System.ComponentModel.TypeConverterAttribute(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string ClientNameHistoric {
            get {
                return this.clientNameHistoricField;
            }
            set {
                if ((value != this.ClientNameHistoric)) {
                    this.clientNameHistoricField = value;
                  this.NotifyPropertyChanged("ClientNameHistoric");
                }
            }
        }
        
        /// <remarks/>
        [Torderel.Framework.Dataelements.DataelementAttribute(11002, "Torderel.PFB.Contract.Browse.V1_0")]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Normal, ShortHandExpression="LAWFILENO", DeId="11002", Description="Datenelement 11002")]
        [System.ComponentModel.TypeConverterAttribute(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string RegisterNumber {
            get {
                return this.registerNumberField;
            }
            set {
                if ((value != this.RegisterNumber)) {
                    this.registerNumberField = value;
                  this.NotifyPropertyChanged("RegisterNumber");
                }
            }
        }
        
        /// <remarks/>
        [Torderel.Framework.Dataelements.DataelementAttribute(11001, "Torderel.PFB.Contract.Browse.V1_0")]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Normal, ShortHandExpression="LAWFILERUBRUM", DeId="11001", Description="Datenelement 11001")]
        [System.ComponentModel.TypeConverterAttribute(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string Rubrum {
            get {
                return this.rubrumField;
            }
            set {
                if ((value != this.Rubrum)) {
                    this.rubrumField = value;
                  this.NotifyPropertyChanged("Rubrum");
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [Torderel.Framework.Dataelements.DataelementAttribute(50015, "Torderel.PFB.Contract.Browse.V1_0")]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Normal, ShortHandExpression="ID5", DeId="50015", Description="Datenelement 50015")]
        [System.ComponentModel.TypeConverterAttribute(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public System.Nullable<uint> DocumentTypeNumber {
            get {
                return this.documentTypeNumberField;
            }
            set {
                if ((((value.GetValueOrDefault() == this.DocumentTypeNumber.GetValueOrDefault()) 
                            && (value.HasValue == this.DocumentTypeNumber.HasValue)) 
                            == false)) {
                    this.documentTypeNumberField = value;
                  this.NotifyPropertyChanged("DocumentTypeNumber");
                }
            }
        }
        
        /// <remarks/>
        [Torderel.Framework.Dataelements.DataelementAttribute(9255, "Torderel.PFB.Contract.Browse.V1_0")]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Normal, ShortHandExpression="NAME255", DeId="9255", Description="Datenelement 9255")]
        [System.ComponentModel.TypeConverterAttribute(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string DocumentTypeCurrent {
            get {
                return this.documentTypeCurrentField;
            }
            set {
                if ((value != this.DocumentTypeCurrent)) {
                    this.documentTypeCurrentField = value;
                  this.NotifyPropertyChanged("DocumentTypeCurrent");
                }
            }
        }
        
        /// <remarks/>
        [Torderel.Framework.Dataelements.DataelementAttribute(9255, "Torderel.PFB.Contract.Browse.V1_0")]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Normal, ShortHandExpression="NAME255", DeId="9255", Description="Datenelement 9255")]
        [System.ComponentModel.TypeConverterAttribute(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string DocumentTypeHistoric {
            get {
                return this.documentTypeHistoricField;
            }
            set {
                if ((value != this.DocumentTypeHistoric)) {
                    this.documentTypeHistoricField = value;
                  this.NotifyPropertyChanged("DocumentTypeHistoric");
                }
            }
        }
        
        /// <remarks/>
        [Torderel.Framework.Dataelements.DataelementAttribute(9255, "Torderel.PFB.Contract.Browse.V1_0")]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Normal, ShortHandExpression="NAME255", DeId="9255", Description="Datenelement 9255")]
        [System.ComponentModel.TypeConverterAttribute(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string DocumentDescription {
            get {
                return this.documentDescriptionField;
            }
            set {
                if ((value != this.DocumentDescription)) {
                    this.documentDescriptionField = value;
                  this.NotifyPropertyChanged("DocumentDescription");
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [Torderel.Framework.Dataelements.DataelementAttribute(50015, "Torderel.PFB.Contract.Browse.V1_0")]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Normal, ShortHandExpression="ID5", DeId="50015", Description="Datenelement 50015")]
        [System.ComponentModel.TypeConverterAttribute(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public System.Nullable<uint> OutboundCommunicationTypeNumber {
            get {
                return this.outboundCommunicationTypeNumberField;
            }
            set {
                if ((((value.GetValueOrDefault() == this.OutboundCommunicationTypeNumber.GetValueOrDefault()) 
                            && (value.HasValue == this.OutboundCommunicationTypeNumber.HasValue)) 
                            == false)) {
                    this.outboundCommunicationTypeNumberField = value;
                  this.NotifyPropertyChanged("OutboundCommunicationTypeNumber");
                }
            }
        }
        
        /// <remarks/>
        [Torderel.Framework.Dataelements.DataelementAttribute(9255, "Torderel.PFB.Contract.Browse.V1_0")]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Normal, ShortHandExpression="NAME255", DeId="9255", Description="Datenelement 9255")]
        [System.ComponentModel.TypeConverterAttribute(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string OutboundCommunicationTypeCurrent {
            get {
                return this.outboundCommunicationTypeCurrentField;
            }
            set {
                if ((value != this.OutboundCommunicationTypeCurrent)) {
                    this.outboundCommunicationTypeCurrentField = value;
                  this.NotifyPropertyChanged("OutboundCommunicationTypeCurrent");
                }
            }
        }
        
        /// <remarks/>
        [Torderel.Framework.Dataelements.DataelementAttribute(9255, "Torderel.PFB.Contract.Browse.V1_0")]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Normal, ShortHandExpression="NAME255", DeId="9255", Description="Datenelement 9255")]
        [System.ComponentModel.TypeConverterAttribute(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string OutboundCommunicationTypeHistoric {
            get {
                return this.outboundCommunicationTypeHistoricField;
            }
            set {
                if ((value != this.OutboundCommunicationTypeHistoric)) {
                    this.outboundCommunicationTypeHistoricField = value;
                  this.NotifyPropertyChanged("OutboundCommunicationTypeHistoric");
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [Torderel.Framework.Dataelements.DataelementAttribute(50015, "Torderel.PFB.Contract.Browse.V1_0")]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Normal, ShortHandExpression="ID5", DeId="50015", Description="Datenelement 50015")]
        [System.ComponentModel.TypeConverterAttribute(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public System.Nullable<uint> TaxTypeNumber {
            get {
                return this.taxTypeNumberField;
            }
            set {
                if ((((value.GetValueOrDefault() == this.TaxTypeNumber.GetValueOrDefault()) 
                            && (value.HasValue == this.TaxTypeNumber.HasValue)) 
                            == false)) {
                    this.taxTypeNumberField = value;
                  this.NotifyPropertyChanged("TaxTypeNumber");
                }
            }
        }
        
        /// <remarks/>
        [Torderel.Framework.Dataelements.DataelementAttribute(50014, "Torderel.PFB.Contract.Browse.V1_0")]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Normal, ShortHandExpression="Bez5", DeId="50014", Description="Datenelement 50014")]
        [System.ComponentModel.TypeConverterAttribute(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string TaxTypeShort {
            get {
                return this.taxTypeShortField;
            }
            set {
                if ((value != this.TaxTypeShort)) {
                    this.taxTypeShortField = value;
                  this.NotifyPropertyChanged("TaxTypeShort");
                }
            }
        }
        
        /// <remarks/>
        [Torderel.Framework.Dataelements.DataelementAttribute(9255, "Torderel.PFB.Contract.Browse.V1_0")]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Normal, ShortHandExpression="NAME255", DeId="9255", Description="Datenelement 9255")]
        [System.ComponentModel.TypeConverterAttribute(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string TaxTypeCurrent {
            get {
                return this.taxTypeCurrentField;
            }
            set {
                if ((value != this.TaxTypeCurrent)) {
                    this.taxTypeCurrentField = value;
                  this.NotifyPropertyChanged("TaxTypeCurrent");
                }
            }
        }
        
        /// <remarks/>
        [Torderel.Framework.Dataelements.DataelementAttribute(9255, "Torderel.PFB.Contract.Browse.V1_0")]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Normal, ShortHandExpression="NAME255", DeId="9255", Description="Datenelement 9255")]
        [System.ComponentModel.TypeConverterAttribute(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string TaxTypeHistoric {
            get {
                return this.taxTypeHistoricField;
            }
            set {
                if ((value != this.TaxTypeHistoric)) {
                    this.taxTypeHistoricField = value;
                  this.NotifyPropertyChanged("TaxTypeHistoric");
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [Torderel.Framework.Dataelements.DataelementAttribute(7, "Torderel.PFB.Contract.Browse.V1_0")]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Normal, ShortHandExpression="YEAR", DeId="7", Description="Datenelement 7")]
        [System.ComponentModel.TypeConverterAttribute(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public System.Nullable<short> YearOfAssessment {
            get {
                return this.yearOfAssessmentField;
            }
            set {
                if ((((value.GetValueOrDefault() == this.YearOfAssessment.GetValueOrDefault()) 
                            && (value.HasValue == this.YearOfAssessment.HasValue)) 
                            == false)) {
                    this.yearOfAssessmentField = value;
                  this.NotifyPropertyChanged("YearOfAssessment");
                }
            }
        }
        
        /// <remarks/>
        [Torderel.Framework.Dataelements.DataelementAttribute(9060, "Torderel.PFB.Contract.Browse.V1_0")]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Normal, ShortHandExpression="NAME60", DeId="9060", Description="Datenelement 9060")]
        [System.ComponentModel.TypeConverterAttribute(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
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
        
        /// <remarks/>
        [Torderel.Framework.Dataelements.DataelementAttribute(9060, "Torderel.PFB.Contract.Browse.V1_0")]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Normal, ShortHandExpression="NAME60", DeId="9060", Description="Datenelement 9060")]
        [System.ComponentModel.TypeConverterAttribute(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string FormOfAssessment {
            get {
                return this.formOfAssessmentField;
            }
            set {
                if ((value != this.FormOfAssessment)) {
                    this.formOfAssessmentField = value;
                  this.NotifyPropertyChanged("FormOfAssessment");
                }
            }
        }
        
        /// <remarks/>
        [Torderel.Framework.Dataelements.DataelementAttribute(9060, "Torderel.PFB.Contract.Browse.V1_0")]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Normal, ShortHandExpression="NAME60", DeId="9060", Description="Datenelement 9060")]
        [System.ComponentModel.TypeConverterAttribute(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string State {
            get {
                return this.stateField;
            }
            set {
                if ((value != this.State)) {
                    this.stateField = value;
                  this.NotifyPropertyChanged("State");
                }
            }
        }
        
        /// <remarks/>
        [Torderel.Framework.Dataelements.DataelementAttribute(50027, "Torderel.PFB.Contract.Browse.V1_0")]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Normal, ShortHandExpression="BEZEICHNUNG_015", DeId="50027", Description="Datenelement 50027")]
        [System.ComponentModel.TypeConverterAttribute(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string OutboundSequentialNumber {
            get {
                return this.outboundSequentialNumberField;
            }
            set {
                if ((value != this.OutboundSequentialNumber)) {
                    this.outboundSequentialNumberField = value;
                  this.NotifyPropertyChanged("OutboundSequentialNumber");
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [Torderel.Framework.Dataelements.DataelementAttribute(1, "Torderel.PFB.Contract.Browse.V1_0")]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Normal, ShortHandExpression="IDENTITY10", DeId="1", Description="Datenelement 1")]
        [System.ComponentModel.TypeConverterAttribute(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public System.Nullable<ulong> OutboundSequentialNumberSystem {
            get {
                return this.outboundSequentialNumberSystemField;
            }
            set {
                if ((((value.GetValueOrDefault() == this.OutboundSequentialNumberSystem.GetValueOrDefault()) 
                            && (value.HasValue == this.OutboundSequentialNumberSystem.HasValue)) 
                            == false)) {
                    this.outboundSequentialNumberSystemField = value;
                  this.NotifyPropertyChanged("OutboundSequentialNumberSystem");
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [Torderel.Framework.Dataelements.DataelementAttribute(1, "Torderel.PFB.Contract.Browse.V1_0")]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Normal, ShortHandExpression="IDENTITY10", DeId="1", Description="Datenelement 1")]
        [System.ComponentModel.TypeConverterAttribute(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public System.Nullable<ulong> OutboundSequentialNumberSystemPerSite {
            get {
                return this.outboundSequentialNumberSystemPerSiteField;
            }
            set {
                if ((((value.GetValueOrDefault() == this.OutboundSequentialNumberSystemPerSite.GetValueOrDefault()) 
                            && (value.HasValue == this.OutboundSequentialNumberSystemPerSite.HasValue)) 
                            == false)) {
                    this.outboundSequentialNumberSystemPerSiteField = value;
                  this.NotifyPropertyChanged("OutboundSequentialNumberSystemPerSite");
                }
            }
        }
        
        /// <remarks/>
        [Torderel.Framework.Dataelements.DataelementAttribute(5, "Torderel.PFB.Contract.Browse.V1_0")]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Normal, ShortHandExpression="DESCRIPTION_MAX", DeId="5", Description="Datenelement 5")]
        [System.ComponentModel.TypeConverterAttribute(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string Note {
            get {
                return this.noteField;
            }
            set {
                if ((value != this.Note)) {
                    this.noteField = value;
                  this.NotifyPropertyChanged("Note");
                }
            }
        }
        
        /// <remarks/>
        [Torderel.Framework.Dataelements.DataelementAttribute(9060, "Torderel.PFB.Contract.Browse.V1_0")]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Normal, ShortHandExpression="NAME60", DeId="9060", Description="Datenelement 9060")]
        [System.ComponentModel.TypeConverterAttribute(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string ReceiverAddressType {
            get {
                return this.receiverAddressTypeField;
            }
            set {
                if ((value != this.ReceiverAddressType)) {
                    this.receiverAddressTypeField = value;
                  this.NotifyPropertyChanged("ReceiverAddressType");
                }
            }
        }
        
        /// <remarks/>
        [Torderel.Framework.Dataelements.DataelementAttribute(50014, "Torderel.PFB.Contract.Browse.V1_0")]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Normal, ShortHandExpression="Bez5", DeId="50014", Description="Datenelement 50014")]
        [System.ComponentModel.TypeConverterAttribute(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string ReceiverNumber {
            get {
                return this.receiverNumberField;
            }
            set {
                if ((value != this.ReceiverNumber)) {
                    this.receiverNumberField = value;
                  this.NotifyPropertyChanged("ReceiverNumber");
                }
            }
        }
        
        /// <remarks/>
        [Torderel.Framework.Dataelements.DataelementAttribute(9255, "Torderel.PFB.Contract.Browse.V1_0")]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Normal, ShortHandExpression="NAME255", DeId="9255", Description="Datenelement 9255")]
        [System.ComponentModel.TypeConverterAttribute(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string ReceiverName {
            get {
                return this.receiverNameField;
            }
            set {
                if ((value != this.ReceiverName)) {
                    this.receiverNameField = value;
                  this.NotifyPropertyChanged("ReceiverName");
                }
            }
        }
        
        /// <remarks/>
        [Torderel.Framework.Dataelements.DataelementAttribute(9255, "Torderel.PFB.Contract.Browse.V1_0")]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Normal, ShortHandExpression="NAME255", DeId="9255", Description="Datenelement 9255")]
        [System.ComponentModel.TypeConverterAttribute(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string ReceiverStreet {
            get {
                return this.receiverStreetField;
            }
            set {
                if ((value != this.ReceiverStreet)) {
                    this.receiverStreetField = value;
                  this.NotifyPropertyChanged("ReceiverStreet");
                }
            }
        }
        
        /// <remarks/>
        [Torderel.Framework.Dataelements.DataelementAttribute(50027, "Torderel.PFB.Contract.Browse.V1_0")]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Normal, ShortHandExpression="BEZEICHNUNG_015", DeId="50027", Description="Datenelement 50027")]
        [System.ComponentModel.TypeConverterAttribute(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string ReceiverZipCode {
            get {
                return this.receiverZipCodeField;
            }
            set {
                if ((value != this.ReceiverZipCode)) {
                    this.receiverZipCodeField = value;
                  this.NotifyPropertyChanged("ReceiverZipCode");
                }
            }
        }
        
        /// <remarks/>
        [Torderel.Framework.Dataelements.DataelementAttribute(9255, "Torderel.PFB.Contract.Browse.V1_0")]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Normal, ShortHandExpression="NAME255", DeId="9255", Description="Datenelement 9255")]
        [System.ComponentModel.TypeConverterAttribute(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string ReceiverCity {
            get {
                return this.receiverCityField;
            }
            set {
                if ((value != this.ReceiverCity)) {
                    this.receiverCityField = value;
                  this.NotifyPropertyChanged("ReceiverCity");
                }
            }
        }
        
        /// <remarks/>
        [Torderel.Framework.Dataelements.DataelementAttribute(9255, "Torderel.PFB.Contract.Browse.V1_0")]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Normal, ShortHandExpression="NAME255", DeId="9255", Description="Datenelement 9255")]
        [System.ComponentModel.TypeConverterAttribute(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string ReceiverRegion {
            get {
                return this.receiverRegionField;
            }
            set {
                if ((value != this.ReceiverRegion)) {
                    this.receiverRegionField = value;
                  this.NotifyPropertyChanged("ReceiverRegion");
                }
            }
        }
        
        /// <remarks/>
        [Torderel.Framework.Dataelements.DataelementAttribute(9255, "Torderel.PFB.Contract.Browse.V1_0")]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Normal, ShortHandExpression="NAME255", DeId="9255", Description="Datenelement 9255")]
        [System.ComponentModel.TypeConverterAttribute(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string ReceiverNation {
            get {
                return this.receiverNationField;
            }
            set {
                if ((value != this.ReceiverNation)) {
                    this.receiverNationField = value;
                  this.NotifyPropertyChanged("ReceiverNation");
                }
            }
        }
        
        /// <remarks/>
        [Torderel.Framework.Dataelements.DataelementAttribute(50027, "Torderel.PFB.Contract.Browse.V1_0")]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Normal, ShortHandExpression="BEZEICHNUNG_015", DeId="50027", Description="Datenelement 50027")]
        [System.ComponentModel.TypeConverterAttribute(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string BranchNumber {
            get {
                return this.branchNumberField;
            }
            set {
                if ((value != this.BranchNumber)) {
                    this.branchNumberField = value;
                  this.NotifyPropertyChanged("BranchNumber");
                }
            }
        }
        
        /// <remarks/>
        [Torderel.Framework.Dataelements.DataelementAttribute(9255, "Torderel.PFB.Contract.Browse.V1_0")]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Normal, ShortHandExpression="NAME255", DeId="9255", Description="Datenelement 9255")]
        [System.ComponentModel.TypeConverterAttribute(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string BranchName {
            get {
                return this.branchNameField;
            }
            set {
                if ((value != this.BranchName)) {
                    this.branchNameField = value;
                  this.NotifyPropertyChanged("BranchName");
                }
            }
        }
        
        /// <remarks/>
        [Torderel.Framework.Dataelements.DataelementAttribute(50027, "Torderel.PFB.Contract.Browse.V1_0")]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Normal, ShortHandExpression="BEZEICHNUNG_015", DeId="50027", Description="Datenelement 50027")]
        [System.ComponentModel.TypeConverterAttribute(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string ChamberOfCommerceAndIndustryNumber {
            get {
                return this.chamberOfCommerceAndIndustryNumberField;
            }
            set {
                if ((value != this.ChamberOfCommerceAndIndustryNumber)) {
                    this.chamberOfCommerceAndIndustryNumberField = value;
                  this.NotifyPropertyChanged("ChamberOfCommerceAndIndustryNumber");
                }
            }
        }
        
        /// <remarks/>
        [Torderel.Framework.Dataelements.DataelementAttribute(9255, "Torderel.PFB.Contract.Browse.V1_0")]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Normal, ShortHandExpression="NAME255", DeId="9255", Description="Datenelement 9255")]
        [System.ComponentModel.TypeConverterAttribute(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string ChamberOfCommerceAndIndustryName {
            get {
                return this.chamberOfCommerceAndIndustryNameField;
            }
            set {
                if ((value != this.ChamberOfCommerceAndIndustryName)) {
                    this.chamberOfCommerceAndIndustryNameField = value;
                  this.NotifyPropertyChanged("ChamberOfCommerceAndIndustryName");
                }
            }
        }
        
        /// <remarks/>
        [Torderel.Framework.Dataelements.DataelementAttribute(50027, "Torderel.PFB.Contract.Browse.V1_0")]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Normal, ShortHandExpression="BEZEICHNUNG_015", DeId="50027", Description="Datenelement 50027")]
        [System.ComponentModel.TypeConverterAttribute(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string MunicipalityNumber {
            get {
                return this.municipalityNumberField;
            }
            set {
                if ((value != this.MunicipalityNumber)) {
                    this.municipalityNumberField = value;
                  this.NotifyPropertyChanged("MunicipalityNumber");
                }
            }
        }
        
        /// <remarks/>
        [Torderel.Framework.Dataelements.DataelementAttribute(9255, "Torderel.PFB.Contract.Browse.V1_0")]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Normal, ShortHandExpression="NAME255", DeId="9255", Description="Datenelement 9255")]
        [System.ComponentModel.TypeConverterAttribute(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string MunicipalityName {
            get {
                return this.municipalityNameField;
            }
            set {
                if ((value != this.MunicipalityName)) {
                    this.municipalityNameField = value;
                  this.NotifyPropertyChanged("MunicipalityName");
                }
            }
        }
        
        /// <remarks/>
        [Torderel.Framework.Dataelements.DataelementAttribute(50027, "Torderel.PFB.Contract.Browse.V1_0")]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Normal, ShortHandExpression="BEZEICHNUNG_015", DeId="50027", Description="Datenelement 50027")]
        [System.ComponentModel.TypeConverterAttribute(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string RentOrLeaseObjectNumber {
            get {
                return this.rentOrLeaseObjectNumberField;
            }
            set {
                if ((value != this.RentOrLeaseObjectNumber)) {
                    this.rentOrLeaseObjectNumberField = value;
                  this.NotifyPropertyChanged("RentOrLeaseObjectNumber");
                }
            }
        }
        
        /// <remarks/>
        [Torderel.Framework.Dataelements.DataelementAttribute(9255, "Torderel.PFB.Contract.Browse.V1_0")]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Normal, ShortHandExpression="NAME255", DeId="9255", Description="Datenelement 9255")]
        [System.ComponentModel.TypeConverterAttribute(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string RentOrLeaseObjectName {
            get {
                return this.rentOrLeaseObjectNameField;
            }
            set {
                if ((value != this.RentOrLeaseObjectName)) {
                    this.rentOrLeaseObjectNameField = value;
                  this.NotifyPropertyChanged("RentOrLeaseObjectName");
                }
            }
        }
        
        /// <remarks/>
        [Torderel.Framework.Dataelements.DataelementAttribute(9255, "Torderel.PFB.Contract.Browse.V1_0")]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Normal, ShortHandExpression="NAME255", DeId="9255", Description="Datenelement 9255")]
        [System.ComponentModel.TypeConverterAttribute(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string CreatedBy {
            get {
                return this.createdByField;
            }
            set {
                if ((value != this.CreatedBy)) {
                    this.createdByField = value;
                  this.NotifyPropertyChanged("CreatedBy");
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [Torderel.Framework.Dataelements.DataelementAttribute(6, "Torderel.PFB.Contract.Browse.V1_0")]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Normal, ShortHandExpression="DATETIME", DeId="6", Description="Datenelement 6")]
        [System.ComponentModel.TypeConverterAttribute(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public System.Nullable<System.DateTime> CreationDate {
            get {
                return this.creationDateField;
            }
            set {
                if ((((value.HasValue == this.CreationDate.HasValue) 
                            && ((value.HasValue == false) 
                                || (value.GetValueOrDefault() == this.CreationDate.GetValueOrDefault()))) 
                            == false)) {
                    this.creationDateField = value;
                  this.NotifyPropertyChanged("CreationDate");
                }
            }
        }
        
        /// <remarks/>
        [Torderel.Framework.Dataelements.DataelementAttribute(9255, "Torderel.PFB.Contract.Browse.V1_0")]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Normal, ShortHandExpression="NAME255", DeId="9255", Description="Datenelement 9255")]
        [System.ComponentModel.TypeConverterAttribute(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string BookingEmployee {
            get {
                return this.bookingEmployeeField;
            }
            set {
                if ((value != this.BookingEmployee)) {
                    this.bookingEmployeeField = value;
                  this.NotifyPropertyChanged("BookingEmployee");
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [Torderel.Framework.Dataelements.DataelementAttribute(6, "Torderel.PFB.Contract.Browse.V1_0")]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Normal, ShortHandExpression="DATETIME", DeId="6", Description="Datenelement 6")]
        [System.ComponentModel.TypeConverterAttribute(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public System.Nullable<System.DateTime> BookingDate {
            get {
                return this.bookingDateField;
            }
            set {
                if ((((value.HasValue == this.BookingDate.HasValue) 
                            && ((value.HasValue == false) 
                                || (value.GetValueOrDefault() == this.BookingDate.GetValueOrDefault()))) 
                            == false)) {
                    this.bookingDateField = value;
                  this.NotifyPropertyChanged("BookingDate");
                }
            }
        }
        
        /// <remarks/>
        [Torderel.Framework.Dataelements.DataelementAttribute(9255, "Torderel.PFB.Contract.Browse.V1_0")]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Normal, ShortHandExpression="NAME255", DeId="9255", Description="Datenelement 9255")]
        [System.ComponentModel.TypeConverterAttribute(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string CancelingEmployee {
            get {
                return this.cancelingEmployeeField;
            }
            set {
                if ((value != this.CancelingEmployee)) {
                    this.cancelingEmployeeField = value;
                  this.NotifyPropertyChanged("CancelingEmployee");
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [Torderel.Framework.Dataelements.DataelementAttribute(6, "Torderel.PFB.Contract.Browse.V1_0")]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Normal, ShortHandExpression="DATETIME", DeId="6", Description="Datenelement 6")]
        [System.ComponentModel.TypeConverterAttribute(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public System.Nullable<System.DateTime> CancelingDate {
            get {
                return this.cancelingDateField;
            }
            set {
                if ((((value.HasValue == this.CancelingDate.HasValue) 
                            && ((value.HasValue == false) 
                                || (value.GetValueOrDefault() == this.CancelingDate.GetValueOrDefault()))) 
                            == false)) {
                    this.cancelingDateField = value;
                  this.NotifyPropertyChanged("CancelingDate");
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [Torderel.Framework.Dataelements.DataelementAttribute(7, "Torderel.PFB.Contract.Browse.V1_0")]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Normal, ShortHandExpression="YEAR", DeId="7", Description="Datenelement 7")]
        [System.ComponentModel.TypeConverterAttribute(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public System.Nullable<short> AssignmentKisYearOfAssignment {
            get {
                return this.assignmentKisYearOfAssignmentField;
            }
            set {
                if ((((value.GetValueOrDefault() == this.AssignmentKisYearOfAssignment.GetValueOrDefault()) 
                            && (value.HasValue == this.AssignmentKisYearOfAssignment.HasValue)) 
                            == false)) {
                    this.assignmentKisYearOfAssignmentField = value;
                  this.NotifyPropertyChanged("AssignmentKisYearOfAssignment");
                }
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [Torderel.Framework.Dataelements.DataelementAttribute(50015, "Torderel.PFB.Contract.Browse.V1_0")]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Normal, ShortHandExpression="ID5", DeId="50015", Description="Datenelement 50015")]
        [System.ComponentModel.TypeConverterAttribute(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public System.Nullable<uint> AssignmentKisNumber {
            get {
                return this.assignmentKisNumberField;
            }
            set {
                if ((((value.GetValueOrDefault() == this.AssignmentKisNumber.GetValueOrDefault()) 
                            && (value.HasValue == this.AssignmentKisNumber.HasValue)) 
                            == false)) {
                    this.assignmentKisNumberField = value;
                  this.NotifyPropertyChanged("AssignmentKisNumber");
                }
            }
        }
        
        /// <remarks/>
        [Torderel.Framework.Dataelements.DataelementAttribute(9255, "Torderel.PFB.Contract.Browse.V1_0")]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Normal, ShortHandExpression="NAME255", DeId="9255", Description="Datenelement 9255")]
        [System.ComponentModel.TypeConverterAttribute(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string AssignmentKisName {
            get {
                return this.assignmentKisNameField;
            }
            set {
                if ((value != this.AssignmentKisName)) {
                    this.assignmentKisNameField = value;
                  this.NotifyPropertyChanged("AssignmentKisName");
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [Torderel.Framework.Dataelements.DataelementAttribute(50018, "Torderel.PFB.Contract.Browse.V1_0")]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Normal, ShortHandExpression="ID4", DeId="50018", Description="Datenelement 50018")]
        [System.ComponentModel.TypeConverterAttribute(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public System.Nullable<ushort> AssignmentAINumber {
            get {
                return this.assignmentAINumberField;
            }
            set {
                if ((((value.GetValueOrDefault() == this.AssignmentAINumber.GetValueOrDefault()) 
                            && (value.HasValue == this.AssignmentAINumber.HasValue)) 
                            == false)) {
                    this.assignmentAINumberField = value;
                  this.NotifyPropertyChanged("AssignmentAINumber");
                }
            }
        }
        
        /// <remarks/>
        [Torderel.Framework.Dataelements.DataelementAttribute(9255, "Torderel.PFB.Contract.Browse.V1_0")]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Normal, ShortHandExpression="NAME255", DeId="9255", Description="Datenelement 9255")]
        [System.ComponentModel.TypeConverterAttribute(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string AssignmentAIName {
            get {
                return this.assignmentAINameField;
            }
            set {
                if ((value != this.AssignmentAIName)) {
                    this.assignmentAINameField = value;
                  this.NotifyPropertyChanged("AssignmentAIName");
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [Torderel.Framework.Dataelements.DataelementAttribute(50018, "Torderel.PFB.Contract.Browse.V1_0")]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Normal, ShortHandExpression="ID4", DeId="50018", Description="Datenelement 50018")]
        [System.ComponentModel.TypeConverterAttribute(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public System.Nullable<ushort> AssignmentAISubNumber {
            get {
                return this.assignmentAISubNumberField;
            }
            set {
                if ((((value.GetValueOrDefault() == this.AssignmentAISubNumber.GetValueOrDefault()) 
                            && (value.HasValue == this.AssignmentAISubNumber.HasValue)) 
                            == false)) {
                    this.assignmentAISubNumberField = value;
                  this.NotifyPropertyChanged("AssignmentAISubNumber");
                }
            }
        }
        
        /// <remarks/>
        [Torderel.Framework.Dataelements.DataelementAttribute(9255, "Torderel.PFB.Contract.Browse.V1_0")]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Normal, ShortHandExpression="NAME255", DeId="9255", Description="Datenelement 9255")]
        [System.ComponentModel.TypeConverterAttribute(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string AssignmentAISubName {
            get {
                return this.assignmentAISubNameField;
            }
            set {
                if ((value != this.AssignmentAISubName)) {
                    this.assignmentAISubNameField = value;
                  this.NotifyPropertyChanged("AssignmentAISubName");
                }
            }
        }
        
        /// <remarks/>
        [Torderel.Framework.Dataelements.DataelementAttribute(12, "Torderel.PFB.Contract.Browse.V1_0")]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Normal, ShortHandExpression="TRUEFALSEFLAG", DeId="12", Description="Datenelement 12")]
        [System.ComponentModel.TypeConverterAttribute(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public byte AssignmentForwardEvents {
            get {
                return this.assignmentForwardEventsField;
            }
            set {
                if ((value != this.AssignmentForwardEvents)) {
                    this.assignmentForwardEventsField = value;
                  this.NotifyPropertyChanged("AssignmentForwardEvents");
                }
            }
        }
        
        /// <remarks/>
        [Torderel.Framework.Dataelements.DataelementAttribute(30, "Torderel.PFB.Contract.Browse.V1_0")]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Normal, ShortHandExpression="MONEY_14.2", DeId="30", Description="Datenelement 30")]
        [System.ComponentModel.TypeConverterAttribute(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public decimal Postage {
            get {
                return this.postageField;
            }
            set {
                if ((value != this.Postage)) {
                    this.postageField = value;
                  this.NotifyPropertyChanged("Postage");
                }
            }
        }
        
        /// <remarks/>
        [Torderel.Framework.Dataelements.DataelementAttribute(50010, "Torderel.PFB.Contract.Browse.V1_0")]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Normal, ShortHandExpression="Bez25", DeId="50010", Description="Datenelement 50010")]
        [System.ComponentModel.TypeConverterAttribute(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string Source {
            get {
                return this.sourceField;
            }
            set {
                if ((value != this.Source)) {
                    this.sourceField = value;
                  this.NotifyPropertyChanged("Source");
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [Torderel.Framework.Dataelements.DataelementAttribute(1614, "Torderel.PFB.Contract.Browse.V1_0")]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Normal, ShortHandExpression="CONCERNDOCNUMBE", DeId="1614", Description="Datenelement 1614")]
        [System.ComponentModel.TypeConverterAttribute(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public System.Nullable<uint> ConcernDocumentNumber {
            get {
                return this.concernDocumentNumberField;
            }
            set {
                if ((((value.GetValueOrDefault() == this.ConcernDocumentNumber.GetValueOrDefault()) 
                            && (value.HasValue == this.ConcernDocumentNumber.HasValue)) 
                            == false)) {
                    this.concernDocumentNumberField = value;
                  this.NotifyPropertyChanged("ConcernDocumentNumber");
                }
            }
        }
        
        /// <remarks/>
        [Torderel.Framework.Dataelements.DataelementAttribute(50010, "Torderel.PFB.Contract.Browse.V1_0")]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Normal, ShortHandExpression="Bez25", DeId="50010", Description="Datenelement 50010")]
        [System.ComponentModel.TypeConverterAttribute(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string TrackAndTraceNumber {
            get {
                return this.trackAndTraceNumberField;
            }
            set {
                if ((value != this.TrackAndTraceNumber)) {
                    this.trackAndTraceNumberField = value;
                  this.NotifyPropertyChanged("TrackAndTraceNumber");
                }
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.BrowsableAttribute(false)]
        public virtual Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject Parent {
            get {
                return this._parent;
            }
            set {
                this._parent = value;
            }
        }
        
        private System.Collections.Generic.Dictionary<string, System.Collections.IList> collectionDictionary = new System.Collections.Generic.Dictionary<string, System.Collections.IList>();
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        public virtual System.Collections.IList GetCollection(string key) {
            return SddHelper.GetCollection(this, collectionDictionary, key);
        }
        
        public virtual void AddCollection(string key, System.Collections.IList collection) {
            if (!collectionDictionary.ContainsKey(key)) {
                collectionDictionary.Add(key, collection);
            }
        }
        
        public virtual void NotifyPropertyChanged(string info) {
            if ((this.PropertyChanged != null)) {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(info));
            }
        }
    }
}
