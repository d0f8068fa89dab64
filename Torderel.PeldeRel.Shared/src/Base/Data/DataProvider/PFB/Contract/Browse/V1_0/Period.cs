namespace Torderel.PeldeRel.Shared.Base.Data.DataProvider.PFB.Contract.Browse.V1_0
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Torderel.Sdd.BusinessCore.Interfaces.DataObjects;
    using Torderel.Sdd.BusinessCore.Interfaces.TypeDescription;

    [GeneratedCode("XsdGenerator", "1.1.0.1")]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://xml.torderel.de/pfb/browse/v01")]
    [TypeDescriptionProvider(typeof(SddHyperTypeDescriptionProvider))]
    [Serializable]
    public class Period : IDataObject, INotifyPropertyChanged
    {
        private ulong idField;
        
        private System.Guid gUIDField;

        private System.Guid gUIDBookOfInboundCommunicationField;
        
        private System.Nullable<uint> companyNumberField;
        
        private string companyNameField;
        
        private System.Nullable<uint> branchOfficeNumberField;
        
        private string branchOfficeNameField;
        
        private uint concernTypeField;
        
        private System.Nullable<uint> clientNumberField;
        
        private string clientNameField;
        
        private System.Nullable<uint> clientNumberHistoricField;
        
        private string clientNameHistoricField;
        
        private string registerNumberField;
        
        private string rubrumField;
        
        private System.Nullable<uint> documentTypeNumberField;
        
        private string documentTypeCurrentField;
        
        private string documentDescriptionField;
        
        private System.Nullable<uint> taxTypeNumberField;
        
        private string taxTypeShortField;
        
        private string taxTypeCurrentField;
        
        private System.Nullable<short> yearOfAssessmentField;
        
        private string monthOfAssessmentField;
        
        private string formOfAssessmentField;
        
        private ulong periodSequentialNumberSystemField;
        
        private string inboundSequentialNumberField;
        
        private System.Nullable<ulong> inboundSequentialNumberSystemField;
        
        private System.Nullable<ulong> inboundSequentialNumberSystemPerSiteField;
        
        private string noteField;
        
        private string senderAddressTypeField;
        
        private string senderNumberField;
        
        private string senderNameField;
        
        private string branchNumberField;
        
        private string branchNameField;
        
        private string chamberOfCommerceAndIndustryNumberField;
        
        private string chamberOfCommerceAndIndustryNameField;
        
        private string municipalityNumberField;
        
        private string municipalityNameField;
        
        private string rentOrLeaseObjectNumberField;
        
        private string rentOrLeaseObjectNameField;

        private System.Guid contractIDField;
        
        private string contractNameField;
        
        private string contractParty1Field;
        
        private string contractParty2Field;
        
        private System.Nullable<uint> responsibleEmployeeNumberBookOfPeriodField;
        
        private string responsibleEmployeeBookOfPeriodField;
        
        private string bookingEmployeeField;
        
        private System.Nullable<System.DateTime> bookingDateField;
        
        private string createdByField;
        
        private System.Nullable<System.DateTime> creationDateField;
        
        private string cancelingEmployeeField;
        
        private System.Nullable<System.DateTime> cancelingDateField;
        
        private string confirmingEmployeeField;
        
        private System.Nullable<System.DateTime> confirmingDateField;
        
        private string markAsDoneEmployeeField;
        
        private System.Nullable<System.DateTime> markAsDoneDateField;
        
        private string dischargingEmployeeField;
        
        private System.Nullable<System.DateTime> dischargingDateField;
        
        private string periodStateField;
        
        private string periodTypeShortField;
        
        private string periodTypeField;
        
        private string stateOfWorkField;
        
        private System.Nullable<System.DateTime> documentDateField;
        
        private System.Nullable<System.DateTime> endOfPeriodDateField;
        
        private System.Nullable<System.DateTime> startOfPeriodDateField;
        
        private System.Nullable<System.DateTime> dateOfAnnouncementField;
        
        private System.Nullable<System.DateTime> inboundDateOfReceiptField;
        
        private System.Nullable<System.DateTime> endOfPossibleReinstatementDateField;
        
        private System.Nullable<System.DateTime> prePeriodDateFirstField;
        
        private System.Nullable<System.DateTime> prePeriodDateSecondField;
        
        private System.Nullable<System.DateTime> initialReceiveDateField;
        
        private byte peremptoryPeriodField;
        
        private byte isBookedField;
        
        private System.Nullable<short> assignmentKisYearOfAssignmentField;
        
        private System.Nullable<uint> assignmentKisNumberField;
        
        private string assignmentKisNameField;
        
        private System.Nullable<ushort> assignmentAINumberField;
        
        private string assignmentAINameField;
        
        private System.Nullable<ushort> assignmentAISubNumberField;
        
        private string assignmentAISubNameField;
        
        private byte assignmentForwardEventsField;
        
        private System.Nullable<System.DateTime> dueDateField;
        
        private System.Nullable<System.DateTime> transferDateField;
        
        private System.Nullable<System.DateTime> officialNoticeDateField;
        
        private byte hasPrepaymentsField;
        
        private byte hasDifferencesField;
        
        private string originField;
        
        private string declarationEmployeeNumberField;
        
        private string declarationEmployeeField;
        
        private string officialNoticeMarkerField;
        
        private string reservationField;
        
        private string taxpayerIdentificationField;
        
        private string spouseIdentificationField;
        
        private IDataObject _parent;

        [SddFieldInfo(Style=SddFieldStyleEnum.Normal, ShortHandExpression="IDENTITY10", DeId="1", Description="Datenelement 1")]
        [Torderel.Framework.Dataelements.Dataelement(1, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public ulong ID
        {
            get
            {
                return this.idField;
            }
            set
            {
                if ((value != this.ID))
                {
                    this.idField = value;
                    this.NotifyPropertyChanged("ID");
                }
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.Xml.Serialization.XmlIgnore]
        public bool GUIDSpecified
        {
            get
            {
                return (this.GUID != Guid.Empty);
            }
            set
            {
            }
        }

        [SddFieldInfo(Style=SddFieldStyleEnum.Normal, ShortHandExpression="GUID", DeId="3", Description="Datenelement 3")]
        [Torderel.Framework.Dataelements.Dataelement(3, "Torderel.PFB.Contract.Browse.V1_0")]
        public System.Guid GUID
        {
            get
            {
                return this.gUIDField;
            }
            set
            {
                if ((value != this.GUID))
                {
                    this.gUIDField = value;
                    this.NotifyPropertyChanged("GUID");
                }
                this.GUIDSpecified = true;
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.Xml.Serialization.XmlIgnore]
        public bool GUIDBookOfInboundCommunicationSpecified
        {
            get
            {
                return (this.GUIDBookOfInboundCommunication != Guid.Empty);
            }
            set
            {
            }
        }

        [SddFieldInfo(Style=SddFieldStyleEnum.Normal, ShortHandExpression="GUID", DeId="3", Description="Datenelement 3")]
        [Torderel.Framework.Dataelements.Dataelement(3, "Torderel.PFB.Contract.Browse.V1_0")]
        public System.Guid GUIDBookOfInboundCommunication
        {
            get
            {
                return this.gUIDBookOfInboundCommunicationField;
            }
            set
            {
                if ((value != this.GUIDBookOfInboundCommunication))
                {
                    this.gUIDBookOfInboundCommunicationField = value;
                    this.NotifyPropertyChanged("GUIDBookOfInboundCommunication");
                }
                this.GUIDBookOfInboundCommunicationSpecified = true;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [SddFieldInfo(Style=SddFieldStyleEnum.Normal, ShortHandExpression="ID5", DeId="50015", Description="Datenelement 50015")]
        [Torderel.Framework.Dataelements.Dataelement(50015, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public System.Nullable<uint> CompanyNumber
        {
            get
            {
                return this.companyNumberField;
            }
            set
            {
                if ((value.GetValueOrDefault() != CompanyNumber.GetValueOrDefault()
                            || (value.HasValue != CompanyNumber.HasValue)))
                {
                    this.companyNumberField = value;
                    this.NotifyPropertyChanged("CompanyNumber");
                }
            }
        }

        [SddFieldInfo(Style=SddFieldStyleEnum.Normal, ShortHandExpression="NAME255", DeId="9255", Description="Datenelement 9255")]
        [Torderel.Framework.Dataelements.Dataelement(9255, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string CompanyName
        {
            get
            {
                return this.companyNameField;
            }
            set
            {
                if ((value != this.CompanyName))
                {
                    this.companyNameField = value;
                    this.NotifyPropertyChanged("CompanyName");
                }
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [SddFieldInfo(Style=SddFieldStyleEnum.Normal, ShortHandExpression="ID5", DeId="50015", Description="Datenelement 50015")]
        [Torderel.Framework.Dataelements.Dataelement(50015, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public System.Nullable<uint> BranchOfficeNumber
        {
            get
            {
                return this.branchOfficeNumberField;
            }
            set
            {
                if ((value.GetValueOrDefault() != BranchOfficeNumber.GetValueOrDefault()
                            || (value.HasValue != BranchOfficeNumber.HasValue)))
                {
                    this.branchOfficeNumberField = value;
                    this.NotifyPropertyChanged("BranchOfficeNumber");
                }
            }
        }

        [SddFieldInfo(Style=SddFieldStyleEnum.Normal, ShortHandExpression="NAME255", DeId="9255", Description="Datenelement 9255")]
        [Torderel.Framework.Dataelements.Dataelement(9255, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string BranchOfficeName
        {
            get
            {
                return this.branchOfficeNameField;
            }
            set
            {
                if ((value != this.BranchOfficeName))
                {
                    this.branchOfficeNameField = value;
                    this.NotifyPropertyChanged("BranchOfficeName");
                }
            }
        }

        [SddFieldInfo(Style=SddFieldStyleEnum.Normal, ShortHandExpression="CONCERNTYPE", DeId="1603", Description="Datenelement 1603")]
        [Torderel.Framework.Dataelements.Dataelement(1603, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public uint ConcernType
        {
            get
            {
                return this.concernTypeField;
            }
            set
            {
                if ((value != this.ConcernType))
                {
                    this.concernTypeField = value;
                    this.NotifyPropertyChanged("ConcernType");
                }
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [SddFieldInfo(Style=SddFieldStyleEnum.Normal, ShortHandExpression="TAXCLIENTNO", DeId="10002", Description="Datenelement 10002")]
        [Torderel.Framework.Dataelements.Dataelement(10002, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public System.Nullable<uint> ClientNumber
        {
            get
            {
                return this.clientNumberField;
            }
            set
            {
                if ((value.GetValueOrDefault() != ClientNumber.GetValueOrDefault()
                            || (value.HasValue != ClientNumber.HasValue)))
                {
                    this.clientNumberField = value;
                    this.NotifyPropertyChanged("ClientNumber");
                }
            }
        }

        [SddFieldInfo(Style=SddFieldStyleEnum.Normal, ShortHandExpression="NAME60", DeId="9060", Description="Datenelement 9060")]
        [Torderel.Framework.Dataelements.Dataelement(9060, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string ClientName
        {
            get
            {
                return this.clientNameField;
            }
            set
            {
                if ((value != this.ClientName))
                {
                    this.clientNameField = value;
                    this.NotifyPropertyChanged("ClientName");
                }
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [SddFieldInfo(Style=SddFieldStyleEnum.Normal, ShortHandExpression="TAXCLIENTNO", DeId="10002", Description="Datenelement 10002")]
        [Torderel.Framework.Dataelements.Dataelement(10002, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public System.Nullable<uint> ClientNumberHistoric
        {
            get
            {
                return this.clientNumberHistoricField;
            }
            set
            {
                if ((value.GetValueOrDefault() != ClientNumberHistoric.GetValueOrDefault()
                            || (value.HasValue != ClientNumberHistoric.HasValue)))
                {
                    this.clientNumberHistoricField = value;
                    this.NotifyPropertyChanged("ClientNumberHistoric");
                }
            }
        }

        [SddFieldInfo(Style=SddFieldStyleEnum.Normal, ShortHandExpression="NAME60", DeId="9060", Description="Datenelement 9060")]
        [Torderel.Framework.Dataelements.Dataelement(9060, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string ClientNameHistoric
        {
            get
            {
                return this.clientNameHistoricField;
            }
            set
            {
                if ((value != this.ClientNameHistoric))
                {
                    this.clientNameHistoricField = value;
                    this.NotifyPropertyChanged("ClientNameHistoric");
                }
            }
        }

        [SddFieldInfo(Style=SddFieldStyleEnum.Normal, ShortHandExpression="LAWFILENO", DeId="11002", Description="Datenelement 11002")]
        [Torderel.Framework.Dataelements.Dataelement(11002, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string RegisterNumber
        {
            get
            {
                return this.registerNumberField;
            }
            set
            {
                if ((value != this.RegisterNumber))
                {
                    this.registerNumberField = value;
                    this.NotifyPropertyChanged("RegisterNumber");
                }
            }
        }

        [SddFieldInfo(Style=SddFieldStyleEnum.Normal, ShortHandExpression="LAWFILERUBRUM", DeId="11001", Description="Datenelement 11001")]
        [Torderel.Framework.Dataelements.Dataelement(11001, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string Rubrum
        {
            get
            {
                return this.rubrumField;
            }
            set
            {
                if ((value != this.Rubrum))
                {
                    this.rubrumField = value;
                    this.NotifyPropertyChanged("Rubrum");
                }
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [SddFieldInfo(Style=SddFieldStyleEnum.Normal, ShortHandExpression="ID5", DeId="50015", Description="Datenelement 50015")]
        [Torderel.Framework.Dataelements.Dataelement(50015, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public System.Nullable<uint> DocumentTypeNumber
        {
            get
            {
                return this.documentTypeNumberField;
            }
            set
            {
                if ((value.GetValueOrDefault() != DocumentTypeNumber.GetValueOrDefault()
                            || (value.HasValue != DocumentTypeNumber.HasValue)))
                {
                    this.documentTypeNumberField = value;
                    this.NotifyPropertyChanged("DocumentTypeNumber");
                }
            }
        }

        [SddFieldInfo(Style=SddFieldStyleEnum.Normal, ShortHandExpression="NAME255", DeId="9255", Description="Datenelement 9255")]
        [Torderel.Framework.Dataelements.Dataelement(9255, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string DocumentTypeCurrent
        {
            get
            {
                return this.documentTypeCurrentField;
            }
            set
            {
                if ((value != this.DocumentTypeCurrent))
                {
                    this.documentTypeCurrentField = value;
                    this.NotifyPropertyChanged("DocumentTypeCurrent");
                }
            }
        }

        [SddFieldInfo(Style=SddFieldStyleEnum.Normal, ShortHandExpression="NAME255", DeId="9255", Description="Datenelement 9255")]
        [Torderel.Framework.Dataelements.Dataelement(9255, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string DocumentDescription
        {
            get
            {
                return this.documentDescriptionField;
            }
            set
            {
                if ((value != this.DocumentDescription))
                {
                    this.documentDescriptionField = value;
                    this.NotifyPropertyChanged("DocumentDescription");
                }
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [SddFieldInfo(Style=SddFieldStyleEnum.Normal, ShortHandExpression="ID5", DeId="50015", Description="Datenelement 50015")]
        [Torderel.Framework.Dataelements.Dataelement(50015, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public System.Nullable<uint> TaxTypeNumber
        {
            get
            {
                return this.taxTypeNumberField;
            }
            set
            {
                if ((value.GetValueOrDefault() != TaxTypeNumber.GetValueOrDefault()
                            || (value.HasValue != TaxTypeNumber.HasValue)))
                {
                    this.taxTypeNumberField = value;
                    this.NotifyPropertyChanged("TaxTypeNumber");
                }
            }
        }

        [SddFieldInfo(Style=SddFieldStyleEnum.Normal, ShortHandExpression="Bez5", DeId="50014", Description="Datenelement 50014")]
        [Torderel.Framework.Dataelements.Dataelement(50014, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string TaxTypeShort
        {
            get
            {
                return this.taxTypeShortField;
            }
            set
            {
                if ((value != this.TaxTypeShort))
                {
                    this.taxTypeShortField = value;
                    this.NotifyPropertyChanged("TaxTypeShort");
                }
            }
        }

        [SddFieldInfo(Style=SddFieldStyleEnum.Normal, ShortHandExpression="NAME255", DeId="9255", Description="Datenelement 9255")]
        [Torderel.Framework.Dataelements.Dataelement(9255, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string TaxTypeCurrent
        {
            get
            {
                return this.taxTypeCurrentField;
            }
            set
            {
                if ((value != this.TaxTypeCurrent))
                {
                    this.taxTypeCurrentField = value;
                    this.NotifyPropertyChanged("TaxTypeCurrent");
                }
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [SddFieldInfo(Style=SddFieldStyleEnum.Normal, ShortHandExpression="YEAR", DeId="7", Description="Datenelement 7")]
        [Torderel.Framework.Dataelements.Dataelement(7, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public System.Nullable<short> YearOfAssessment
        {
            get
            {
                return this.yearOfAssessmentField;
            }
            set
            {
                if ((value.GetValueOrDefault() != YearOfAssessment.GetValueOrDefault()
                            || (value.HasValue != YearOfAssessment.HasValue)))
                {
                    this.yearOfAssessmentField = value;
                    this.NotifyPropertyChanged("YearOfAssessment");
                }
            }
        }

        [SddFieldInfo(Style=SddFieldStyleEnum.Normal, ShortHandExpression="NAME60", DeId="9060", Description="Datenelement 9060")]
        [Torderel.Framework.Dataelements.Dataelement(9060, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string MonthOfAssessment
        {
            get
            {
                return this.monthOfAssessmentField;
            }
            set
            {
                if ((value != this.MonthOfAssessment))
                {
                    this.monthOfAssessmentField = value;
                    this.NotifyPropertyChanged("MonthOfAssessment");
                }
            }
        }

        [SddFieldInfo(Style=SddFieldStyleEnum.Normal, ShortHandExpression="NAME60", DeId="9060", Description="Datenelement 9060")]
        [Torderel.Framework.Dataelements.Dataelement(9060, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string FormOfAssessment
        {
            get
            {
                return this.formOfAssessmentField;
            }
            set
            {
                if ((value != this.FormOfAssessment))
                {
                    this.formOfAssessmentField = value;
                    this.NotifyPropertyChanged("FormOfAssessment");
                }
            }
        }

        [SddFieldInfo(Style=SddFieldStyleEnum.Normal, ShortHandExpression="IDENTITY10", DeId="1", Description="Datenelement 1")]
        [Torderel.Framework.Dataelements.Dataelement(1, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public ulong PeriodSequentialNumberSystem
        {
            get
            {
                return this.periodSequentialNumberSystemField;
            }
            set
            {
                if ((value != this.PeriodSequentialNumberSystem))
                {
                    this.periodSequentialNumberSystemField = value;
                    this.NotifyPropertyChanged("PeriodSequentialNumberSystem");
                }
            }
        }

        [SddFieldInfo(Style=SddFieldStyleEnum.Normal, ShortHandExpression="BEZEICHNUNG_015", DeId="50027", Description="Datenelement 50027")]
        [Torderel.Framework.Dataelements.Dataelement(50027, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string InboundSequentialNumber
        {
            get
            {
                return this.inboundSequentialNumberField;
            }
            set
            {
                if ((value != this.InboundSequentialNumber))
                {
                    this.inboundSequentialNumberField = value;
                    this.NotifyPropertyChanged("InboundSequentialNumber");
                }
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [SddFieldInfo(Style=SddFieldStyleEnum.Normal, ShortHandExpression="IDENTITY10", DeId="1", Description="Datenelement 1")]
        [Torderel.Framework.Dataelements.Dataelement(1, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public System.Nullable<ulong> InboundSequentialNumberSystem
        {
            get
            {
                return this.inboundSequentialNumberSystemField;
            }
            set
            {
                if ((value.GetValueOrDefault() != InboundSequentialNumberSystem.GetValueOrDefault()
                            || (value.HasValue != InboundSequentialNumberSystem.HasValue)))
                {
                    this.inboundSequentialNumberSystemField = value;
                    this.NotifyPropertyChanged("InboundSequentialNumberSystem");
                }
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [SddFieldInfo(Style=SddFieldStyleEnum.Normal, ShortHandExpression="IDENTITY10", DeId="1", Description="Datenelement 1")]
        [Torderel.Framework.Dataelements.Dataelement(1, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public System.Nullable<ulong> InboundSequentialNumberSystemPerSite
        {
            get
            {
                return this.inboundSequentialNumberSystemPerSiteField;
            }
            set
            {
                if ((value.GetValueOrDefault() != InboundSequentialNumberSystemPerSite.GetValueOrDefault()
                            || (value.HasValue != InboundSequentialNumberSystemPerSite.HasValue)))
                {
                    this.inboundSequentialNumberSystemPerSiteField = value;
                    this.NotifyPropertyChanged("InboundSequentialNumberSystemPerSite");
                }
            }
        }

        [SddFieldInfo(Style=SddFieldStyleEnum.Normal, ShortHandExpression="DESCRIPTION_MAX", DeId="5", Description="Datenelement 5")]
        [Torderel.Framework.Dataelements.Dataelement(5, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string Note
        {
            get
            {
                return this.noteField;
            }
            set
            {
                if ((value != this.Note))
                {
                    this.noteField = value;
                    this.NotifyPropertyChanged("Note");
                }
            }
        }

        [SddFieldInfo(Style=SddFieldStyleEnum.Normal, ShortHandExpression="NAME60", DeId="9060", Description="Datenelement 9060")]
        [Torderel.Framework.Dataelements.Dataelement(9060, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string SenderAddressType
        {
            get
            {
                return this.senderAddressTypeField;
            }
            set
            {
                if ((value != this.SenderAddressType))
                {
                    this.senderAddressTypeField = value;
                    this.NotifyPropertyChanged("SenderAddressType");
                }
            }
        }

        [SddFieldInfo(Style=SddFieldStyleEnum.Normal, ShortHandExpression="Bez5", DeId="50014", Description="Datenelement 50014")]
        [Torderel.Framework.Dataelements.Dataelement(50014, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string SenderNumber
        {
            get
            {
                return this.senderNumberField;
            }
            set
            {
                if ((value != this.SenderNumber))
                {
                    this.senderNumberField = value;
                    this.NotifyPropertyChanged("SenderNumber");
                }
            }
        }

        [SddFieldInfo(Style=SddFieldStyleEnum.Normal, ShortHandExpression="NAME255", DeId="9255", Description="Datenelement 9255")]
        [Torderel.Framework.Dataelements.Dataelement(9255, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string SenderName
        {
            get
            {
                return this.senderNameField;
            }
            set
            {
                if ((value != this.SenderName))
                {
                    this.senderNameField = value;
                    this.NotifyPropertyChanged("SenderName");
                }
            }
        }

        [SddFieldInfo(Style=SddFieldStyleEnum.Normal, ShortHandExpression="BEZEICHNUNG_015", DeId="50027", Description="Datenelement 50027")]
        [Torderel.Framework.Dataelements.Dataelement(50027, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string BranchNumber
        {
            get
            {
                return this.branchNumberField;
            }
            set
            {
                if ((value != this.BranchNumber))
                {
                    this.branchNumberField = value;
                    this.NotifyPropertyChanged("BranchNumber");
                }
            }
        }

        [SddFieldInfo(Style=SddFieldStyleEnum.Normal, ShortHandExpression="NAME255", DeId="9255", Description="Datenelement 9255")]
        [Torderel.Framework.Dataelements.Dataelement(9255, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string BranchName
        {
            get
            {
                return this.branchNameField;
            }
            set
            {
                if ((value != this.BranchName))
                {
                    this.branchNameField = value;
                    this.NotifyPropertyChanged("BranchName");
                }
            }
        }

        [SddFieldInfo(Style=SddFieldStyleEnum.Normal, ShortHandExpression="BEZEICHNUNG_015", DeId="50027", Description="Datenelement 50027")]
        [Torderel.Framework.Dataelements.Dataelement(50027, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string ChamberOfCommerceAndIndustryNumber
        {
            get
            {
                return this.chamberOfCommerceAndIndustryNumberField;
            }
            set
            {
                if ((value != this.ChamberOfCommerceAndIndustryNumber))
                {
                    this.chamberOfCommerceAndIndustryNumberField = value;
                    this.NotifyPropertyChanged("ChamberOfCommerceAndIndustryNumber");
                }
            }
        }

        [SddFieldInfo(Style=SddFieldStyleEnum.Normal, ShortHandExpression="NAME255", DeId="9255", Description="Datenelement 9255")]
        [Torderel.Framework.Dataelements.Dataelement(9255, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string ChamberOfCommerceAndIndustryName
        {
            get
            {
                return this.chamberOfCommerceAndIndustryNameField;
            }
            set
            {
                if ((value != this.ChamberOfCommerceAndIndustryName))
                {
                    this.chamberOfCommerceAndIndustryNameField = value;
                    this.NotifyPropertyChanged("ChamberOfCommerceAndIndustryName");
                }
            }
        }

        [SddFieldInfo(Style=SddFieldStyleEnum.Normal, ShortHandExpression="BEZEICHNUNG_015", DeId="50027", Description="Datenelement 50027")]
        [Torderel.Framework.Dataelements.Dataelement(50027, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string MunicipalityNumber
        {
            get
            {
                return this.municipalityNumberField;
            }
            set
            {
                if ((value != this.MunicipalityNumber))
                {
                    this.municipalityNumberField = value;
                    this.NotifyPropertyChanged("MunicipalityNumber");
                }
            }
        }

        [SddFieldInfo(Style=SddFieldStyleEnum.Normal, ShortHandExpression="NAME255", DeId="9255", Description="Datenelement 9255")]
        [Torderel.Framework.Dataelements.Dataelement(9255, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string MunicipalityName
        {
            get
            {
                return this.municipalityNameField;
            }
            set
            {
                if ((value != this.MunicipalityName))
                {
                    this.municipalityNameField = value;
                    this.NotifyPropertyChanged("MunicipalityName");
                }
            }
        }

        [SddFieldInfo(Style=SddFieldStyleEnum.Normal, ShortHandExpression="BEZEICHNUNG_015", DeId="50027", Description="Datenelement 50027")]
        [Torderel.Framework.Dataelements.Dataelement(50027, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string RentOrLeaseObjectNumber
        {
            get
            {
                return this.rentOrLeaseObjectNumberField;
            }
            set
            {
                if ((value != this.RentOrLeaseObjectNumber))
                {
                    this.rentOrLeaseObjectNumberField = value;
                    this.NotifyPropertyChanged("RentOrLeaseObjectNumber");
                }
            }
        }

        [SddFieldInfo(Style=SddFieldStyleEnum.Normal, ShortHandExpression="NAME255", DeId="9255", Description="Datenelement 9255")]
        [Torderel.Framework.Dataelements.Dataelement(9255, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string RentOrLeaseObjectName
        {
            get
            {
                return this.rentOrLeaseObjectNameField;
            }
            set
            {
                if ((value != this.RentOrLeaseObjectName))
                {
                    this.rentOrLeaseObjectNameField = value;
                    this.NotifyPropertyChanged("RentOrLeaseObjectName");
                }
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.Xml.Serialization.XmlIgnore]
        public bool ContractIDSpecified
        {
            get
            {
                return (this.ContractID != Guid.Empty);
            }
            set
            {
            }
        }

        [SddFieldInfo(Style=SddFieldStyleEnum.Normal, ShortHandExpression="GUID", DeId="3", Description="Datenelement 3")]
        [Torderel.Framework.Dataelements.Dataelement(3, "Torderel.PFB.Contract.Browse.V1_0")]
        public System.Guid ContractID
        {
            get
            {
                return this.contractIDField;
            }
            set
            {
                if ((value != this.ContractID))
                {
                    this.contractIDField = value;
                    this.NotifyPropertyChanged("ContractID");
                }
                this.ContractIDSpecified = true;
            }
        }

        [SddFieldInfo(Style=SddFieldStyleEnum.Normal, ShortHandExpression="NAME255", DeId="9255", Description="Datenelement 9255")]
        [Torderel.Framework.Dataelements.Dataelement(9255, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string ContractName
        {
            get
            {
                return this.contractNameField;
            }
            set
            {
                if ((value != this.ContractName))
                {
                    this.contractNameField = value;
                    this.NotifyPropertyChanged("ContractName");
                }
            }
        }

        [SddFieldInfo(Style=SddFieldStyleEnum.Normal, ShortHandExpression="NAME255", DeId="9255", Description="Datenelement 9255")]
        [Torderel.Framework.Dataelements.Dataelement(9255, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string ContractParty1
        {
            get
            {
                return this.contractParty1Field;
            }
            set
            {
                if ((value != this.ContractParty1))
                {
                    this.contractParty1Field = value;
                    this.NotifyPropertyChanged("ContractParty1");
                }
            }
        }

        [SddFieldInfo(Style=SddFieldStyleEnum.Normal, ShortHandExpression="NAME255", DeId="9255", Description="Datenelement 9255")]
        [Torderel.Framework.Dataelements.Dataelement(9255, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string ContractParty2
        {
            get
            {
                return this.contractParty2Field;
            }
            set
            {
                if ((value != this.ContractParty2))
                {
                    this.contractParty2Field = value;
                    this.NotifyPropertyChanged("ContractParty2");
                }
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [SddFieldInfo(Style=SddFieldStyleEnum.Normal, ShortHandExpression="SYSUSERNO", DeId="900", Description="Datenelement 900")]
        [Torderel.Framework.Dataelements.Dataelement(900, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public System.Nullable<uint> ResponsibleEmployeeNumberBookOfPeriod
        {
            get
            {
                return this.responsibleEmployeeNumberBookOfPeriodField;
            }
            set
            {
                if ((value.GetValueOrDefault() != ResponsibleEmployeeNumberBookOfPeriod.GetValueOrDefault()
                            || (value.HasValue != ResponsibleEmployeeNumberBookOfPeriod.HasValue)))
                {
                    this.responsibleEmployeeNumberBookOfPeriodField = value;
                    this.NotifyPropertyChanged("ResponsibleEmployeeNumberBookOfPeriod");
                }
            }
        }

        [SddFieldInfo(Style=SddFieldStyleEnum.Normal, ShortHandExpression="NAME255", DeId="9255", Description="Datenelement 9255")]
        [Torderel.Framework.Dataelements.Dataelement(9255, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string ResponsibleEmployeeBookOfPeriod
        {
            get
            {
                return this.responsibleEmployeeBookOfPeriodField;
            }
            set
            {
                if ((value != this.ResponsibleEmployeeBookOfPeriod))
                {
                    this.responsibleEmployeeBookOfPeriodField = value;
                    this.NotifyPropertyChanged("ResponsibleEmployeeBookOfPeriod");
                }
            }
        }

        [SddFieldInfo(Style=SddFieldStyleEnum.Normal, ShortHandExpression="NAME255", DeId="9255", Description="Datenelement 9255")]
        [Torderel.Framework.Dataelements.Dataelement(9255, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string BookingEmployee
        {
            get
            {
                return this.bookingEmployeeField;
            }
            set
            {
                if ((value != this.BookingEmployee))
                {
                    this.bookingEmployeeField = value;
                    this.NotifyPropertyChanged("BookingEmployee");
                }
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [SddFieldInfo(Style=SddFieldStyleEnum.Normal, ShortHandExpression="DATETIME", DeId="6", Description="Datenelement 6")]
        [Torderel.Framework.Dataelements.Dataelement(6, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public System.Nullable<System.DateTime> BookingDate
        {
            get
            {
                return this.bookingDateField;
            }
            set
            {
                if (((value.HasValue != BookingDate.HasValue) 
                            || ((value.HasValue 
                                        && (value.GetValueOrDefault() != BookingDate.GetValueOrDefault())))))
                {
                    this.bookingDateField = value;
                    this.NotifyPropertyChanged("BookingDate");
                }
            }
        }

        [SddFieldInfo(Style=SddFieldStyleEnum.Normal, ShortHandExpression="NAME255", DeId="9255", Description="Datenelement 9255")]
        [Torderel.Framework.Dataelements.Dataelement(9255, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string CreatedBy
        {
            get
            {
                return this.createdByField;
            }
            set
            {
                if ((value != this.CreatedBy))
                {
                    this.createdByField = value;
                    this.NotifyPropertyChanged("CreatedBy");
                }
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [SddFieldInfo(Style=SddFieldStyleEnum.Normal, ShortHandExpression="DATETIME", DeId="6", Description="Datenelement 6")]
        [Torderel.Framework.Dataelements.Dataelement(6, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public System.Nullable<System.DateTime> CreationDate
        {
            get
            {
                return this.creationDateField;
            }
            set
            {
                if (((value.HasValue != CreationDate.HasValue) 
                            || ((value.HasValue 
                                        && (value.GetValueOrDefault() != CreationDate.GetValueOrDefault())))))
                {
                    this.creationDateField = value;
                    this.NotifyPropertyChanged("CreationDate");
                }
            }
        }

        [SddFieldInfo(Style=SddFieldStyleEnum.Normal, ShortHandExpression="NAME255", DeId="9255", Description="Datenelement 9255")]
        [Torderel.Framework.Dataelements.Dataelement(9255, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string CancelingEmployee
        {
            get
            {
                return this.cancelingEmployeeField;
            }
            set
            {
                if ((value != this.CancelingEmployee))
                {
                    this.cancelingEmployeeField = value;
                    this.NotifyPropertyChanged("CancelingEmployee");
                }
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [SddFieldInfo(Style=SddFieldStyleEnum.Normal, ShortHandExpression="DATETIME", DeId="6", Description="Datenelement 6")]
        [Torderel.Framework.Dataelements.Dataelement(6, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public System.Nullable<System.DateTime> CancelingDate
        {
            get
            {
                return this.cancelingDateField;
            }
            set
            {
                if (((value.HasValue != CancelingDate.HasValue) 
                            || ((value.HasValue 
                                        && (value.GetValueOrDefault() != CancelingDate.GetValueOrDefault())))))
                {
                    this.cancelingDateField = value;
                    this.NotifyPropertyChanged("CancelingDate");
                }
            }
        }

        [SddFieldInfo(Style=SddFieldStyleEnum.Normal, ShortHandExpression="NAME255", DeId="9255", Description="Datenelement 9255")]
        [Torderel.Framework.Dataelements.Dataelement(9255, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string ConfirmingEmployee
        {
            get
            {
                return this.confirmingEmployeeField;
            }
            set
            {
                if ((value != this.ConfirmingEmployee))
                {
                    this.confirmingEmployeeField = value;
                    this.NotifyPropertyChanged("ConfirmingEmployee");
                }
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [SddFieldInfo(Style=SddFieldStyleEnum.Normal, ShortHandExpression="DATETIME", DeId="6", Description="Datenelement 6")]
        [Torderel.Framework.Dataelements.Dataelement(6, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public System.Nullable<System.DateTime> ConfirmingDate
        {
            get
            {
                return this.confirmingDateField;
            }
            set
            {
                if (((value.HasValue != ConfirmingDate.HasValue) 
                            || ((value.HasValue 
                                        && (value.GetValueOrDefault() != ConfirmingDate.GetValueOrDefault())))))
                {
                    this.confirmingDateField = value;
                    this.NotifyPropertyChanged("ConfirmingDate");
                }
            }
        }

        [SddFieldInfo(Style=SddFieldStyleEnum.Normal, ShortHandExpression="NAME255", DeId="9255", Description="Datenelement 9255")]
        [Torderel.Framework.Dataelements.Dataelement(9255, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string MarkAsDoneEmployee
        {
            get
            {
                return this.markAsDoneEmployeeField;
            }
            set
            {
                if ((value != this.MarkAsDoneEmployee))
                {
                    this.markAsDoneEmployeeField = value;
                    this.NotifyPropertyChanged("MarkAsDoneEmployee");
                }
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [SddFieldInfo(Style=SddFieldStyleEnum.Normal, ShortHandExpression="DATETIME", DeId="6", Description="Datenelement 6")]
        [Torderel.Framework.Dataelements.Dataelement(6, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public System.Nullable<System.DateTime> MarkAsDoneDate
        {
            get
            {
                return this.markAsDoneDateField;
            }
            set
            {
                if (((value.HasValue != MarkAsDoneDate.HasValue) 
                            || ((value.HasValue 
                                        && (value.GetValueOrDefault() != MarkAsDoneDate.GetValueOrDefault())))))
                {
                    this.markAsDoneDateField = value;
                    this.NotifyPropertyChanged("MarkAsDoneDate");
                }
            }
        }

        [SddFieldInfo(Style=SddFieldStyleEnum.Normal, ShortHandExpression="NAME255", DeId="9255", Description="Datenelement 9255")]
        [Torderel.Framework.Dataelements.Dataelement(9255, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string DischargingEmployee
        {
            get
            {
                return this.dischargingEmployeeField;
            }
            set
            {
                if ((value != this.DischargingEmployee))
                {
                    this.dischargingEmployeeField = value;
                    this.NotifyPropertyChanged("DischargingEmployee");
                }
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [SddFieldInfo(Style=SddFieldStyleEnum.Normal, ShortHandExpression="DATETIME", DeId="6", Description="Datenelement 6")]
        [Torderel.Framework.Dataelements.Dataelement(6, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public System.Nullable<System.DateTime> DischargingDate
        {
            get
            {
                return this.dischargingDateField;
            }
            set
            {
                if (((value.HasValue != DischargingDate.HasValue) 
                            || ((value.HasValue 
                                        && (value.GetValueOrDefault() != DischargingDate.GetValueOrDefault())))))
                {
                    this.dischargingDateField = value;
                    this.NotifyPropertyChanged("DischargingDate");
                }
            }
        }

        [SddFieldInfo(Style=SddFieldStyleEnum.Normal, ShortHandExpression="NAME255", DeId="9255", Description="Datenelement 9255")]
        [Torderel.Framework.Dataelements.Dataelement(9255, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string PeriodState
        {
            get
            {
                return this.periodStateField;
            }
            set
            {
                if ((value != this.PeriodState))
                {
                    this.periodStateField = value;
                    this.NotifyPropertyChanged("PeriodState");
                }
            }
        }

        [SddFieldInfo(Style=SddFieldStyleEnum.Normal, ShortHandExpression="NAME255", DeId="9255", Description="Datenelement 9255")]
        [Torderel.Framework.Dataelements.Dataelement(9255, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string PeriodTypeShort
        {
            get
            {
                return this.periodTypeShortField;
            }
            set
            {
                if ((value != this.PeriodTypeShort))
                {
                    this.periodTypeShortField = value;
                    this.NotifyPropertyChanged("PeriodTypeShort");
                }
            }
        }

        [SddFieldInfo(Style=SddFieldStyleEnum.Normal, ShortHandExpression="NAME255", DeId="9255", Description="Datenelement 9255")]
        [Torderel.Framework.Dataelements.Dataelement(9255, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string PeriodType
        {
            get
            {
                return this.periodTypeField;
            }
            set
            {
                if ((value != this.PeriodType))
                {
                    this.periodTypeField = value;
                    this.NotifyPropertyChanged("PeriodType");
                }
            }
        }

        [SddFieldInfo(Style=SddFieldStyleEnum.Normal, ShortHandExpression="NAME255", DeId="9255", Description="Datenelement 9255")]
        [Torderel.Framework.Dataelements.Dataelement(9255, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string StateOfWork
        {
            get
            {
                return this.stateOfWorkField;
            }
            set
            {
                if ((value != this.StateOfWork))
                {
                    this.stateOfWorkField = value;
                    this.NotifyPropertyChanged("StateOfWork");
                }
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [SddFieldInfo(Style=SddFieldStyleEnum.Normal, ShortHandExpression="DATETIME", DeId="6", Description="Datenelement 6")]
        [Torderel.Framework.Dataelements.Dataelement(6, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public System.Nullable<System.DateTime> DocumentDate
        {
            get
            {
                return this.documentDateField;
            }
            set
            {
                if (((value.HasValue != DocumentDate.HasValue) 
                            || ((value.HasValue 
                                        && (value.GetValueOrDefault() != DocumentDate.GetValueOrDefault())))))
                {
                    this.documentDateField = value;
                    this.NotifyPropertyChanged("DocumentDate");
                }
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [SddFieldInfo(Style=SddFieldStyleEnum.Normal, ShortHandExpression="DATETIME", DeId="6", Description="Datenelement 6")]
        [Torderel.Framework.Dataelements.Dataelement(6, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public System.Nullable<System.DateTime> EndOfPeriodDate
        {
            get
            {
                return this.endOfPeriodDateField;
            }
            set
            {
                if (((value.HasValue != EndOfPeriodDate.HasValue) 
                            || ((value.HasValue 
                                        && (value.GetValueOrDefault() != EndOfPeriodDate.GetValueOrDefault())))))
                {
                    this.endOfPeriodDateField = value;
                    this.NotifyPropertyChanged("EndOfPeriodDate");
                }
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [SddFieldInfo(Style=SddFieldStyleEnum.Normal, ShortHandExpression="DATETIME", DeId="6", Description="Datenelement 6")]
        [Torderel.Framework.Dataelements.Dataelement(6, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public System.Nullable<System.DateTime> StartOfPeriodDate
        {
            get
            {
                return this.startOfPeriodDateField;
            }
            set
            {
                if (((value.HasValue != StartOfPeriodDate.HasValue) 
                            || ((value.HasValue 
                                        && (value.GetValueOrDefault() != StartOfPeriodDate.GetValueOrDefault())))))
                {
                    this.startOfPeriodDateField = value;
                    this.NotifyPropertyChanged("StartOfPeriodDate");
                }
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [SddFieldInfo(Style=SddFieldStyleEnum.Normal, ShortHandExpression="DATETIME", DeId="6", Description="Datenelement 6")]
        [Torderel.Framework.Dataelements.Dataelement(6, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public System.Nullable<System.DateTime> DateOfAnnouncement
        {
            get
            {
                return this.dateOfAnnouncementField;
            }
            set
            {
                if (((value.HasValue != DateOfAnnouncement.HasValue) 
                            || ((value.HasValue 
                                        && (value.GetValueOrDefault() != DateOfAnnouncement.GetValueOrDefault())))))
                {
                    this.dateOfAnnouncementField = value;
                    this.NotifyPropertyChanged("DateOfAnnouncement");
                }
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [SddFieldInfo(Style=SddFieldStyleEnum.Normal, ShortHandExpression="DATETIME", DeId="6", Description="Datenelement 6")]
        [Torderel.Framework.Dataelements.Dataelement(6, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public System.Nullable<System.DateTime> InboundDateOfReceipt
        {
            get
            {
                return this.inboundDateOfReceiptField;
            }
            set
            {
                if (((value.HasValue != InboundDateOfReceipt.HasValue) 
                            || ((value.HasValue 
                                        && (value.GetValueOrDefault() != InboundDateOfReceipt.GetValueOrDefault())))))
                {
                    this.inboundDateOfReceiptField = value;
                    this.NotifyPropertyChanged("InboundDateOfReceipt");
                }
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [SddFieldInfo(Style=SddFieldStyleEnum.Normal, ShortHandExpression="DATETIME", DeId="6", Description="Datenelement 6")]
        [Torderel.Framework.Dataelements.Dataelement(6, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public System.Nullable<System.DateTime> EndOfPossibleReinstatementDate
        {
            get
            {
                return this.endOfPossibleReinstatementDateField;
            }
            set
            {
                if (((value.HasValue != EndOfPossibleReinstatementDate.HasValue) 
                            || ((value.HasValue 
                                        && (value.GetValueOrDefault() != EndOfPossibleReinstatementDate.GetValueOrDefault())))))
                {
                    this.endOfPossibleReinstatementDateField = value;
                    this.NotifyPropertyChanged("EndOfPossibleReinstatementDate");
                }
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [SddFieldInfo(Style=SddFieldStyleEnum.Normal, ShortHandExpression="DATETIME", DeId="6", Description="Datenelement 6")]
        [Torderel.Framework.Dataelements.Dataelement(6, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public System.Nullable<System.DateTime> PrePeriodDateFirst
        {
            get
            {
                return this.prePeriodDateFirstField;
            }
            set
            {
                if (((value.HasValue != PrePeriodDateFirst.HasValue) 
                            || ((value.HasValue 
                                        && (value.GetValueOrDefault() != PrePeriodDateFirst.GetValueOrDefault())))))
                {
                    this.prePeriodDateFirstField = value;
                    this.NotifyPropertyChanged("PrePeriodDateFirst");
                }
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [SddFieldInfo(Style=SddFieldStyleEnum.Normal, ShortHandExpression="DATETIME", DeId="6", Description="Datenelement 6")]
        [Torderel.Framework.Dataelements.Dataelement(6, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public System.Nullable<System.DateTime> PrePeriodDateSecond
        {
            get
            {
                return this.prePeriodDateSecondField;
            }
            set
            {
                if (((value.HasValue != PrePeriodDateSecond.HasValue) 
                            || ((value.HasValue 
                                        && (value.GetValueOrDefault() != PrePeriodDateSecond.GetValueOrDefault())))))
                {
                    this.prePeriodDateSecondField = value;
                    this.NotifyPropertyChanged("PrePeriodDateSecond");
                }
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [SddFieldInfo(Style=SddFieldStyleEnum.Normal, ShortHandExpression="DATETIME", DeId="6", Description="Datenelement 6")]
        [Torderel.Framework.Dataelements.Dataelement(6, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public System.Nullable<System.DateTime> InitialReceiveDate
        {
            get
            {
                return this.initialReceiveDateField;
            }
            set
            {
                if (((value.HasValue != InitialReceiveDate.HasValue) 
                            || ((value.HasValue 
                                        && (value.GetValueOrDefault() != InitialReceiveDate.GetValueOrDefault())))))
                {
                    this.initialReceiveDateField = value;
                    this.NotifyPropertyChanged("InitialReceiveDate");
                }
            }
        }

        [SddFieldInfo(Style=SddFieldStyleEnum.Normal, ShortHandExpression="TRUEFALSEFLAG", DeId="12", Description="Datenelement 12")]
        [Torderel.Framework.Dataelements.Dataelement(12, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public byte PeremptoryPeriod
        {
            get
            {
                return this.peremptoryPeriodField;
            }
            set
            {
                if ((value != this.PeremptoryPeriod))
                {
                    this.peremptoryPeriodField = value;
                    this.NotifyPropertyChanged("PeremptoryPeriod");
                }
            }
        }

        [SddFieldInfo(Style=SddFieldStyleEnum.Normal, ShortHandExpression="TRUEFALSEFLAG", DeId="12", Description="Datenelement 12")]
        [Torderel.Framework.Dataelements.Dataelement(12, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public byte IsBooked
        {
            get
            {
                return this.isBookedField;
            }
            set
            {
                if ((value != this.IsBooked))
                {
                    this.isBookedField = value;
                    this.NotifyPropertyChanged("IsBooked");
                }
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [SddFieldInfo(Style=SddFieldStyleEnum.Normal, ShortHandExpression="YEAR", DeId="7", Description="Datenelement 7")]
        [Torderel.Framework.Dataelements.Dataelement(7, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public System.Nullable<short> AssignmentKisYearOfAssignment
        {
            get
            {
                return this.assignmentKisYearOfAssignmentField;
            }
            set
            {
                if ((value.GetValueOrDefault() != AssignmentKisYearOfAssignment.GetValueOrDefault()
                            || (value.HasValue != AssignmentKisYearOfAssignment.HasValue)))
                {
                    this.assignmentKisYearOfAssignmentField = value;
                    this.NotifyPropertyChanged("AssignmentKisYearOfAssignment");
                }
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [SddFieldInfo(Style=SddFieldStyleEnum.Normal, ShortHandExpression="ID5", DeId="50015", Description="Datenelement 50015")]
        [Torderel.Framework.Dataelements.Dataelement(50015, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public System.Nullable<uint> AssignmentKisNumber
        {
            get
            {
                return this.assignmentKisNumberField;
            }
            set
            {
                if ((value.GetValueOrDefault() != AssignmentKisNumber.GetValueOrDefault()
                            || (value.HasValue != AssignmentKisNumber.HasValue)))
                {
                    this.assignmentKisNumberField = value;
                    this.NotifyPropertyChanged("AssignmentKisNumber");
                }
            }
        }

        [SddFieldInfo(Style=SddFieldStyleEnum.Normal, ShortHandExpression="NAME255", DeId="9255", Description="Datenelement 9255")]
        [Torderel.Framework.Dataelements.Dataelement(9255, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string AssignmentKisName
        {
            get
            {
                return this.assignmentKisNameField;
            }
            set
            {
                if ((value != this.AssignmentKisName))
                {
                    this.assignmentKisNameField = value;
                    this.NotifyPropertyChanged("AssignmentKisName");
                }
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [SddFieldInfo(Style=SddFieldStyleEnum.Normal, ShortHandExpression="ID4", DeId="50018", Description="Datenelement 50018")]
        [Torderel.Framework.Dataelements.Dataelement(50018, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public System.Nullable<ushort> AssignmentAINumber
        {
            get
            {
                return this.assignmentAINumberField;
            }
            set
            {
                if ((value.GetValueOrDefault() != AssignmentAINumber.GetValueOrDefault()
                            || (value.HasValue != AssignmentAINumber.HasValue)))
                {
                    this.assignmentAINumberField = value;
                    this.NotifyPropertyChanged("AssignmentAINumber");
                }
            }
        }

        [SddFieldInfo(Style=SddFieldStyleEnum.Normal, ShortHandExpression="NAME255", DeId="9255", Description="Datenelement 9255")]
        [Torderel.Framework.Dataelements.Dataelement(9255, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string AssignmentAIName
        {
            get
            {
                return this.assignmentAINameField;
            }
            set
            {
                if ((value != this.AssignmentAIName))
                {
                    this.assignmentAINameField = value;
                    this.NotifyPropertyChanged("AssignmentAIName");
                }
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [SddFieldInfo(Style=SddFieldStyleEnum.Normal, ShortHandExpression="ID4", DeId="50018", Description="Datenelement 50018")]
        [Torderel.Framework.Dataelements.Dataelement(50018, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public System.Nullable<ushort> AssignmentAISubNumber
        {
            get
            {
                return this.assignmentAISubNumberField;
            }
            set
            {
                if ((value.GetValueOrDefault() != AssignmentAISubNumber.GetValueOrDefault()
                            || (value.HasValue != AssignmentAISubNumber.HasValue)))
                {
                    this.assignmentAISubNumberField = value;
                    this.NotifyPropertyChanged("AssignmentAISubNumber");
                }
            }
        }

        [SddFieldInfo(Style=SddFieldStyleEnum.Normal, ShortHandExpression="NAME255", DeId="9255", Description="Datenelement 9255")]
        [Torderel.Framework.Dataelements.Dataelement(9255, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string AssignmentAISubName
        {
            get
            {
                return this.assignmentAISubNameField;
            }
            set
            {
                if ((value != this.AssignmentAISubName))
                {
                    this.assignmentAISubNameField = value;
                    this.NotifyPropertyChanged("AssignmentAISubName");
                }
            }
        }

        [SddFieldInfo(Style=SddFieldStyleEnum.Normal, ShortHandExpression="TRUEFALSEFLAG", DeId="12", Description="Datenelement 12")]
        [Torderel.Framework.Dataelements.Dataelement(12, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public byte AssignmentForwardEvents
        {
            get
            {
                return this.assignmentForwardEventsField;
            }
            set
            {
                if ((value != this.AssignmentForwardEvents))
                {
                    this.assignmentForwardEventsField = value;
                    this.NotifyPropertyChanged("AssignmentForwardEvents");
                }
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [SddFieldInfo(Style=SddFieldStyleEnum.Normal, ShortHandExpression="DATETIME", DeId="6", Description="Datenelement 6")]
        [Torderel.Framework.Dataelements.Dataelement(6, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public System.Nullable<System.DateTime> DueDate
        {
            get
            {
                return this.dueDateField;
            }
            set
            {
                if (((value.HasValue != DueDate.HasValue) 
                            || ((value.HasValue 
                                        && (value.GetValueOrDefault() != DueDate.GetValueOrDefault())))))
                {
                    this.dueDateField = value;
                    this.NotifyPropertyChanged("DueDate");
                }
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [SddFieldInfo(Style=SddFieldStyleEnum.Normal, ShortHandExpression="DATETIME", DeId="6", Description="Datenelement 6")]
        [Torderel.Framework.Dataelements.Dataelement(6, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public System.Nullable<System.DateTime> TransferDate
        {
            get
            {
                return this.transferDateField;
            }
            set
            {
                if (((value.HasValue != TransferDate.HasValue) 
                            || ((value.HasValue 
                                        && (value.GetValueOrDefault() != TransferDate.GetValueOrDefault())))))
                {
                    this.transferDateField = value;
                    this.NotifyPropertyChanged("TransferDate");
                }
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [SddFieldInfo(Style=SddFieldStyleEnum.Normal, ShortHandExpression="DATETIME", DeId="6", Description="Datenelement 6")]
        [Torderel.Framework.Dataelements.Dataelement(6, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public System.Nullable<System.DateTime> OfficialNoticeDate
        {
            get
            {
                return this.officialNoticeDateField;
            }
            set
            {
                if (((value.HasValue != OfficialNoticeDate.HasValue) 
                            || ((value.HasValue 
                                        && (value.GetValueOrDefault() != OfficialNoticeDate.GetValueOrDefault())))))
                {
                    this.officialNoticeDateField = value;
                    this.NotifyPropertyChanged("OfficialNoticeDate");
                }
            }
        }

        [SddFieldInfo(Style=SddFieldStyleEnum.Normal, ShortHandExpression="TRUEFALSEFLAG", DeId="12", Description="Datenelement 12")]
        [Torderel.Framework.Dataelements.Dataelement(12, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public byte HasPrepayments
        {
            get
            {
                return this.hasPrepaymentsField;
            }
            set
            {
                if ((value != this.HasPrepayments))
                {
                    this.hasPrepaymentsField = value;
                    this.NotifyPropertyChanged("HasPrepayments");
                }
            }
        }

        [SddFieldInfo(Style=SddFieldStyleEnum.Normal, ShortHandExpression="TRUEFALSEFLAG", DeId="12", Description="Datenelement 12")]
        [Torderel.Framework.Dataelements.Dataelement(12, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public byte HasDifferences
        {
            get
            {
                return this.hasDifferencesField;
            }
            set
            {
                if ((value != this.HasDifferences))
                {
                    this.hasDifferencesField = value;
                    this.NotifyPropertyChanged("HasDifferences");
                }
            }
        }

        [SddFieldInfo(Style=SddFieldStyleEnum.Normal, ShortHandExpression="BEZEICHNUNG_015", DeId="50027", Description="Datenelement 50027")]
        [Torderel.Framework.Dataelements.Dataelement(50027, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string Origin
        {
            get
            {
                return this.originField;
            }
            set
            {
                if ((value != this.Origin))
                {
                    this.originField = value;
                    this.NotifyPropertyChanged("Origin");
                }
            }
        }

        [SddFieldInfo(Style=SddFieldStyleEnum.Normal, ShortHandExpression="BEZEICHNUNG_015", DeId="50027", Description="Datenelement 50027")]
        [Torderel.Framework.Dataelements.Dataelement(50027, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string DeclarationEmployeeNumber
        {
            get
            {
                return this.declarationEmployeeNumberField;
            }
            set
            {
                if ((value != this.DeclarationEmployeeNumber))
                {
                    this.declarationEmployeeNumberField = value;
                    this.NotifyPropertyChanged("DeclarationEmployeeNumber");
                }
            }
        }

        [SddFieldInfo(Style=SddFieldStyleEnum.Normal, ShortHandExpression="NAME255", DeId="9255", Description="Datenelement 9255")]
        [Torderel.Framework.Dataelements.Dataelement(9255, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string DeclarationEmployee
        {
            get
            {
                return this.declarationEmployeeField;
            }
            set
            {
                if ((value != this.DeclarationEmployee))
                {
                    this.declarationEmployeeField = value;
                    this.NotifyPropertyChanged("DeclarationEmployee");
                }
            }
        }

        [SddFieldInfo(Style=SddFieldStyleEnum.Normal, ShortHandExpression="BEZ30", DeId="50022", Description="Datenelement 50022")]
        [Torderel.Framework.Dataelements.Dataelement(50022, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string OfficialNoticeMarker
        {
            get
            {
                return this.officialNoticeMarkerField;
            }
            set
            {
                if ((value != this.OfficialNoticeMarker))
                {
                    this.officialNoticeMarkerField = value;
                    this.NotifyPropertyChanged("OfficialNoticeMarker");
                }
            }
        }

        [SddFieldInfo(Style=SddFieldStyleEnum.Normal, ShortHandExpression="BEZ30", DeId="50022", Description="Datenelement 50022")]
        [Torderel.Framework.Dataelements.Dataelement(50022, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string Reservation
        {
            get
            {
                return this.reservationField;
            }
            set
            {
                if ((value != this.Reservation))
                {
                    this.reservationField = value;
                    this.NotifyPropertyChanged("Reservation");
                }
            }
        }

        [SddFieldInfo(Style=SddFieldStyleEnum.Normal, ShortHandExpression="BEZ30", DeId="50022", Description="Datenelement 50022")]
        [Torderel.Framework.Dataelements.Dataelement(50022, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string TaxpayerIdentification
        {
            get
            {
                return this.taxpayerIdentificationField;
            }
            set
            {
                if ((value != this.TaxpayerIdentification))
                {
                    this.taxpayerIdentificationField = value;
                    this.NotifyPropertyChanged("TaxpayerIdentification");
                }
            }
        }

        [SddFieldInfo(Style=SddFieldStyleEnum.Normal, ShortHandExpression="BEZ30", DeId="50022", Description="Datenelement 50022")]
        [Torderel.Framework.Dataelements.Dataelement(50022, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string SpouseIdentification
        {
            get
            {
                return this.spouseIdentificationField;
            }
            set
            {
                if ((value != this.SpouseIdentification))
                {
                    this.spouseIdentificationField = value;
                    this.NotifyPropertyChanged("SpouseIdentification");
                }
            }
        }

        [System.Xml.Serialization.XmlIgnore()]
        [System.ComponentModel.Browsable(false)]
        public virtual Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject Parent
        {
            get
            {
                return _parent;
            }
            set
            {
                _parent = value;
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        private Dictionary<string, IList> collectionDictionary = new Dictionary<string, IList>();

        /// <summary>Liefert eine Liste, die einem im IDataObject implementierten Key zugeordnet ist, oder
        /// eine neue leere Liste, wenn fuer den angegebenen Key noch keine Liste vorhanden ist.</summary>
        /// <param name='key'>Schluessel unter dem im IDataObject nach einer Liste gesucht werden soll.</param>
        /// <returns>In einem IDataObject verankerte Liste oder eine neue leere Liste, wenn fuer den angegebenen Key noch keine Liste vorhanden ist.</returns>
        public virtual IList GetCollection(string key)
        {
            return SddHelper.GetCollection(this, this.collectionDictionary, key);
        }

        /// <summary>Verankert eine Liste in einem IDataObject unter einem angegebenen Schluessel</summary>
        /// <param name='key'>Schluessel mit dem die Liste im IDataObject verankert werden soll.</param>
        /// <param name='collection'>Czu ankernde Liste</param>
        public virtual void AddCollection(string key, IList collection)
        {
            if (!this.collectionDictionary.ContainsKey(key))
            {
                this.collectionDictionary.Add(key, collection);
            }
        }

        /// <summary>Sendet das PropertyChangedEvent mit einer angegebenen Information, wenn
        /// die Anwendung dieses Event aufgreift.</summary>
        /// <param name='info'>Der von der Anwendung lesbare Name der geaenderten Eigenschaft</param>
        public virtual void NotifyPropertyChanged(string info)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
    }
}
