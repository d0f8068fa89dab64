using System;
using System.CodeDom.Compiler;
using System.Collections;
using System.ComponentModel;
using System.Xml.Serialization;
using Torderel.Framework.Dataelements;
using Torderel.Sdd.BusinessCore.Interfaces.DataObjects;
using Torderel.Sdd.BusinessCore.Interfaces.TypeDescription;

namespace Torderel.PeldeRel.Shared.Base.Data.DataProvider.PFB.Contract.Browse.V1_0
{
    /// <summary>
    /// Diese Klasse kapselt Datenelemente über Bescheide
    /// </summary>
    [GeneratedCode("XsdGenerator", "1.1.0.1")]
    [Serializable]
    [XmlType(Namespace = "http://xml.torderel.de/pfb/browse/v01")]
    [DesignerCategory("code")]
    [TypeDescriptionProvider(typeof(SddHyperTypeDescriptionProvider))]
    public class OfficeOfficialNotice : IDataObject, INotifyPropertyChanged
    {
        private string contractTypeField;
        private ulong? periodIdField;
        private ulong? inboundCommunicationIdField;
        private ulong? officialNoticeIdField;
        private Guid inboundCommunicationIdentifierField;
        private Guid officialNoticeIdentifierField;
        private string inboundSequentialNumberField;
        private uint? clientNumberField;
        private string clientNameField;
        private short? yearOfAssessmentField;
        private string monthOfAssessmentField;
        private ushort? formOfAssessmentValueField;
        private string formOfAssessmentField;
        private string privateOrCommercialScopeField;
        private string registerNumberField;
        private string rubrumField;
        private uint? taxTypeNumberField;
        private string taxTypeField;
        private string taxTypeHostField;
        private uint? documentTypeNumberField;
        private string documentTypeField;
        private string periodTypeField;
        private string stateOfWorkField;
        private string referenceNumberField;
        private string responsibleEmployeeBookOfPeriodFirstNameField;
        private string responsibleEmployeeBookOfPeriodLastNameField;
        private DateTime? officialNoticeDateField;
        private DateTime? dueDateField;
        private string officialNoticeMarkerValueField;
        private string officialNoticeMarkerField;
        private string officialNoticeOriginField;
        private string provisionalField;
        private string reservationField;
        private byte? provisionalValueField;
        private ushort? reservationValueField;
        private sbyte? debitAuthorizationField;
        private DateTime? initialReceiveDateField;
        private DateTime? prePeriodDateFirstField;
        private DateTime? prePeriodDateSecondField;
        private DateTime? endOfPeriodDateField;
        private string competentAuthorityNumberField;
        private string competentAuthorityNameField;
        private string competentAuthorityStreetField;
        private string competentAuthorityZipCodeField;
        private string competentAuthorityCityField;
        private string competentAuthorityNationField;
        private string branchNumberField;
        private string branchNameField;
        private string rentOrLeaseObjectNumberField;
        private string rentOrLeaseObjectNameField;
        private string municipalityNumberField;
        private string municipalityNameField;
        private string chamberOfCommerceAndIndustryNumberField;
        private string chamberOfCommerceAndIndustryNameField;
        private OfficeOfficialNoticePositionCollection officeOfficialNoticePositionsField;
        private IDataObject _parent;

        /// <summary>
        /// Dieses Feld speichert den Vertragstyp
        /// </summary>
        [SddFieldInfo(Style = SddFieldStyleEnum.Public, ShortHandExpression = "NAME60", DeId = "9060", Description = "Datenelement 9060")]
        [Dataelement(9060, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        public string ContractType
        {
            get
            {
                return contractTypeField;
            }
            set
            {
                if (value != ContractType)
                {
                    contractTypeField = value;
                    NotifyPropertyChanged("ContractType");
                }
            }
        }

        /// <summary>
        /// Dieses Feld speichert die Zeitraum ID
        /// </summary>
        [SddFieldInfo(Style = SddFieldStyleEnum.Public, ShortHandExpression = "IDENTITY10", DeId = "1", Description = "Datenelement 1")]
        [XmlElement(IsNullable = true)]
        [Dataelement(1, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        public ulong? PeriodId
        {
            get
            {
                return periodIdField;
            }
            set
            {
                if (value != PeriodId)
                {
                    periodIdField = value;
                    NotifyPropertyChanged("PeriodId");
                }
            }
        }

        /// <summary>
        /// Dieses Feld speichert die Eingehende Kommunikation Id
        /// </summary>
        [SddFieldInfo(Style = SddFieldStyleEnum.Public, ShortHandExpression = "IDENTITY10", DeId = "1", Description = "Datenelement 1")]
        [Dataelement(1, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        [XmlElement(IsNullable = true)]
        public ulong? InboundCommunicationId
        {
            get
            {
                return inboundCommunicationIdField;
            }
            set
            {
                if (value != InboundCommunicationId)
                {
                    inboundCommunicationIdField = value;
                    NotifyPropertyChanged("InboundCommunicationId");
                }
            }
        }

        /// <summary>
        /// Dieses Feld speichert die Bescheid Id
        /// </summary>
        [SddFieldInfo(Style = SddFieldStyleEnum.Public, ShortHandExpression = "IDENTITY10", DeId = "1", Description = "Datenelement 1")]
        [Dataelement(1, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        [XmlElement(IsNullable = true)]
        public ulong? OfficialNoticeId
        {
            get
            {
                return officialNoticeIdField;
            }
            set
            {
                if (value != OfficialNoticeId)
                {
                    officialNoticeIdField = value;
                    NotifyPropertyChanged("OfficialNoticeId");
                }
            }
        }

        /// <remarks/>
        [Browsable(false)]
        [XmlIgnore]
        public bool InboundCommunicationIdentifierSpecified
        {
            get
            {
                return InboundCommunicationIdentifier != Guid.Empty;
            }
            set
            { }
        }

        /// <summary>
        /// Dieses Feld speichert die Eingehende Kommunikation Identifikator
        /// </summary>
        [SddFieldInfo(Style = SddFieldStyleEnum.Public, ShortHandExpression = "GUID", DeId = "3", Description = "Datenelement 3")]
        [Dataelement(3, "Torderel.PFB.Contract.Browse.V1_0")]
        public Guid InboundCommunicationIdentifier
        {
            get
            {
                return inboundCommunicationIdentifierField;
            }
            set
            {
                if (value != InboundCommunicationIdentifier)
                {
                    inboundCommunicationIdentifierField = value;
                    NotifyPropertyChanged("InboundCommunicationIdentifier");
                }

                InboundCommunicationIdentifierSpecified = true;
            }
        }

        /// <remarks/>
        [Browsable(false)]
        [XmlIgnore]
        public bool OfficialNoticeIdentifierSpecified
        {
            get
            {
                return OfficialNoticeIdentifier != Guid.Empty;
            }
            set
            { }
        }

        /// <summary>
        /// Dieses Feld speichert die Bescheid Identifikator
        /// </summary>
        [SddFieldInfo(Style = SddFieldStyleEnum.Public, ShortHandExpression = "GUID", DeId = "3", Description = "Datenelement 3")]
        [Dataelement(3, "Torderel.PFB.Contract.Browse.V1_0")]
        public Guid OfficialNoticeIdentifier
        {
            get
            {
                return officialNoticeIdentifierField;
            }
            set
            {
                if (value != OfficialNoticeIdentifier)
                {
                    officialNoticeIdentifierField = value;
                    NotifyPropertyChanged("OfficialNoticeIdentifier");
                }

                OfficialNoticeIdentifierSpecified = true;
            }
        }
            
        /// <summary>
        /// Dieses Feld speichert die Posteingangsfortlaufende Nummer
        /// </summary>
        [SddFieldInfo(Style = SddFieldStyleEnum.Public, ShortHandExpression = "BEZEICHNUNG_015", DeId = "50027", Description = "Datenelement 50027")]
        [Dataelement(50027, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        public string InboundSequentialNumber
        {
            get
            {
                return inboundSequentialNumberField;
            }
            set
            {
                if (value != InboundSequentialNumber)
                {
                    inboundSequentialNumberField = value;
                    NotifyPropertyChanged("InboundSequentialNumber");
                }
            }
        }

        /// <summary>
        /// Dieses Feld speichert die Mandantennummer
        /// </summary>
        [SddFieldInfo(Style = SddFieldStyleEnum.Public, ShortHandExpression = "TAXCLIENTNO", DeId = "10002", Description = "Datenelement 10002")]
        [Dataelement(10002, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        [XmlElement(IsNullable = true)]
        public uint? ClientNumber
        {
            get
            {
                return clientNumberField;
            }
            set
            {
                if (value != ClientNumber)
                {
                    clientNumberField = value;
                    NotifyPropertyChanged("ClientNumber");
                }
            }
        }

        /// <summary>
        /// Dieses Feld speichert den Mandantenname
        /// </summary>
        [SddFieldInfo(Style = SddFieldStyleEnum.Public, ShortHandExpression = "NAME60", DeId = "9060", Description = "Datenelement 9060")]
        [Dataelement(9060, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        public string ClientName
        {
            get
            {
                return clientNameField;
            }
            set
            {
                if (value != ClientName)
                {
                    clientNameField = value;
                    NotifyPropertyChanged("ClientName");
                }
            }
        }

        /// <summary>
        /// Dieses Feld speichert die Jahr
        /// </summary>
        [SddFieldInfo(Style = SddFieldStyleEnum.Public, ShortHandExpression = "YEAR", DeId = "7", Description = "Datenelement 7")]
        [Dataelement(7, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        [XmlElement(IsNullable = true)]
        public short? YearOfAssessment
        {
            get
            {
                return yearOfAssessmentField;
            }
            set
            {
                if ((int?)value != (int?)YearOfAssessment)
                {
                    yearOfAssessmentField = value;
                    NotifyPropertyChanged("YearOfAssessment");
                }
            }
        }

        /// <summary>
        /// Dieses Feld speichert das Monat
        /// </summary>
        [SddFieldInfo(Style = SddFieldStyleEnum.Public, ShortHandExpression = "NAME60", DeId = "9060", Description = "Datenelement 9060")]
        [Dataelement(9060, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        public string MonthOfAssessment
        {
            get
            {
                return monthOfAssessmentField;
            }
            set
            {
                if (value != MonthOfAssessment)
                {
                    monthOfAssessmentField = value;
                    NotifyPropertyChanged("MonthOfAssessment");
                }
            }
        }

        /// <summary>
        /// Dieses Feld speichert die Veranlagungsform Wert
        /// </summary>
        [SddFieldInfo(Style = SddFieldStyleEnum.Public, ShortHandExpression = "VeranlForm", DeId = "50031", Description = "Datenelement 50031")]
        [Dataelement(50031, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        [XmlElement(IsNullable = true)]
        public ushort? FormOfAssessmentValue
        {
            get
            {
                return formOfAssessmentValueField;
            }
            set
            {
                if (value != FormOfAssessmentValue)
                {
                    formOfAssessmentValueField = value;
                    NotifyPropertyChanged("FormOfAssessmentValue");
                }
            }
        }
            
        /// <summary>
        /// Dieses Feld speichert die Veranlagungsform
        /// </summary>
        [SddFieldInfo(Style = SddFieldStyleEnum.Public, ShortHandExpression = "NAME60", DeId = "9060", Description = "Datenelement 9060")]
        [Dataelement(9060, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        public string FormOfAssessment
        {
            get
            {
                return formOfAssessmentField;
            }
            set
            {
                if (value != FormOfAssessment)
                {
                    formOfAssessmentField = value;
                    NotifyPropertyChanged("FormOfAssessment");
                }
            }
        }

        /// <summary>
        /// Dieses Feld speichert den Privat oder Gewerbeumfang
        /// </summary>
        [SddFieldInfo(Style = SddFieldStyleEnum.Public, ShortHandExpression = "SCOPE_PRIV_COM", DeId = "10003", Description = "Datenelement 10003")]
        [Dataelement(10003, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        [XmlElement(IsNullable = true)]
        public string PrivateOrCommercialScope
        {
            get
            {
                return privateOrCommercialScopeField;
            }
            set
            {
                if (value != PrivateOrCommercialScope)
                {
                    privateOrCommercialScopeField = value;
                    NotifyPropertyChanged("PrivateOrCommercialScope");
                }
            }
        }

        /// <summary>
        /// Dieses Feld speichert die Registernummer
        /// </summary>
        [SddFieldInfo(Style = SddFieldStyleEnum.Public, ShortHandExpression = "LAWFILENO", DeId = "11002", Description = "Datenelement 11002")]
        [Dataelement(11002, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        public string RegisterNumber
        {
            get
            {
                return registerNumberField;
            }
            set
            {
                if (value != RegisterNumber)
                {
                    registerNumberField = value;
                    NotifyPropertyChanged("RegisterNumber");
                }
            }
        }

        /// <summary>
        /// Dieses Feld speichert das Rubrum
        /// </summary>
        [SddFieldInfo(Style = SddFieldStyleEnum.Public, ShortHandExpression = "LAWFILERUBRUM", DeId = "11001", Description = "Datenelement 11001")]
        [Dataelement(11001, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        public string Rubrum
        {
            get
            {
                return rubrumField;
            }
            set
            {
                if (value != Rubrum)
                {
                    rubrumField = value;
                    NotifyPropertyChanged("Rubrum");
                }
            }
        }

        /// <summary>
        /// Dieses Feld speichert die Steuerart
        /// </summary>
        [SddFieldInfo(Style = SddFieldStyleEnum.Public, ShortHandExpression = "MASTERDATANR", DeId = "100", Description = "Datenelement 100")]
        [Dataelement(100, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        [XmlElement(IsNullable = true)]
        public uint? TaxTypeNumber
        {
            get
            {
                return taxTypeNumberField;
            }
            set
            {
                if (value != TaxTypeNumber)
                {
                    taxTypeNumberField = value;
                    NotifyPropertyChanged("TaxTypeNumber");
                }
            }
        }

        /// <summary>
        /// Dieses Feld speichert die Steuerartname
        /// </summary>
        [SddFieldInfo(Style = SddFieldStyleEnum.Public, ShortHandExpression = "NAME255", DeId = "9255", Description = "Datenelement 9255")]
        [Dataelement(9255, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        public string TaxType
        {
            get
            {
                return taxTypeField;
            }
            set
            {
                if (value != TaxType)
                {
                    taxTypeField = value;
                    NotifyPropertyChanged("TaxType");
                }
            }
        }

        /// <summary>
        /// Dieses Feld speichert die Host-ID der Steuerart
        /// </summary>
        [SddFieldInfo(Style = SddFieldStyleEnum.Public, ShortHandExpression = "TAXTYPEHOSTID", DeId = "403", Description = "Datenelement 403")]
        [Dataelement(403, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        public string TaxTypeHost
        {
            get
            {
                return taxTypeHostField;
            }
            set
            {
                if (value != TaxTypeHost)
                {
                    taxTypeHostField = value;
                    NotifyPropertyChanged("TaxTypeHost");
                }
            }
        }

        /// <summary>
        /// Dieses Feld speichert die Datenart
        /// </summary>
        [SddFieldInfo(Style = SddFieldStyleEnum.Public, ShortHandExpression = "MASTERDATANR", DeId = "100", Description = "Datenelement 100")]
        [Dataelement(100, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        [XmlElement(IsNullable = true)]
        public uint? DocumentTypeNumber
        {
            get
            {
                return documentTypeNumberField;
            }
            set
            {
                if (value != DocumentTypeNumber)
                {
                    documentTypeNumberField = value;
                    NotifyPropertyChanged("DocumentTypeNumber");
                }
            }
        }

        /// <summary>
        /// Dieses Feld speichert die Datenartsname
        /// </summary>
        [SddFieldInfo(Style = SddFieldStyleEnum.Public, ShortHandExpression = "NAME255", DeId = "9255", Description = "Datenelement 9255")]
        [Dataelement(9255, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        public string DocumentType
        {
            get
            {
                return documentTypeField;
            }
            set
            {
                if (value != DocumentType)
                {
                    documentTypeField = value;
                    NotifyPropertyChanged("DocumentType");
                }
            }
        }

        /// <summary>
        /// Dieses Feld speichert die Zeitraum Art
        /// </summary>
        [SddFieldInfo(Style = SddFieldStyleEnum.Public, ShortHandExpression = "NAME255", DeId = "9255", Description = "Datenelement 9255")]
        [Dataelement(9255, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        public string PeriodType
        {
            get
            {
                return periodTypeField;
            }
            set
            {
                if (value != PeriodType)
                {
                    periodTypeField = value;
                    NotifyPropertyChanged("PeriodType");
                }
            }
        }

        /// <summary>
        /// Dieses Feld speichert den Arbeitsstand des Zeitraums
        /// </summary>
        [SddFieldInfo(Style = SddFieldStyleEnum.Public, ShortHandExpression = "NAME255", DeId = "9255", Description = "Datenelement 9255")]
        [Dataelement(9255, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        public string StateOfWork
        {
            get
            {
                return stateOfWorkField;
            }
            set
            {
                if (value != StateOfWork)
                {
                    stateOfWorkField = value;
                    NotifyPropertyChanged("StateOfWork");
                }
            }
        }

        /// <summary>
        /// Dieses Feld speichert das Geschäftszeichen (Externes Aktenzeichen)
        /// </summary>
        [SddFieldInfo(Style = SddFieldStyleEnum.Public, ShortHandExpression = "NAME60", DeId = "9060", Description = "Datenelement 9060")]
        [Dataelement(9060, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        public string ReferenceNumber
        {
            get
            {
                return referenceNumberField;
            }
            set
            {
                if (value != ReferenceNumber)
                {
                    referenceNumberField = value;
                    NotifyPropertyChanged("ReferenceNumber");
                }
            }
        }

        /// <summary>
        /// Dieses Feld speichert die Vorname des Bearbeiters
        /// </summary>
        [SddFieldInfo(Style = SddFieldStyleEnum.Public, ShortHandExpression = "NAME255", DeId = "9255", Description = "Datenelement 9255")]
        [Dataelement(9255, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        public string ResponsibleEmployeeBookOfPeriodFirstName
        {
            get
            {
                return responsibleEmployeeBookOfPeriodFirstNameField;
            }
            set
            {
                if (value != ResponsibleEmployeeBookOfPeriodFirstName)
                {
                    responsibleEmployeeBookOfPeriodFirstNameField = value;
                    NotifyPropertyChanged("ResponsibleEmployeeBookOfPeriodFirstName");
                }
            }
        }

        /// <summary>
        /// Dieses Feld speichert der Nachname des Bearbeiters
        /// </summary>
        [SddFieldInfo(Style = SddFieldStyleEnum.Public, ShortHandExpression = "NAME255", DeId = "9255", Description = "Datenelement 9255")]
        [Dataelement(9255, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        public string ResponsibleEmployeeBookOfPeriodLastName
        {
            get
            {
                return responsibleEmployeeBookOfPeriodLastNameField;
            }
            set
            {
                if (value != ResponsibleEmployeeBookOfPeriodLastName)
                {
                    responsibleEmployeeBookOfPeriodLastNameField = value;
                    NotifyPropertyChanged("ResponsibleEmployeeBookOfPeriodLastName");
                }
            }
        }

        /// <summary>
        /// Dieses Feld speichert den Bescheiddatum
        /// </summary>
        [SddFieldInfo(Style = SddFieldStyleEnum.Public, ShortHandExpression = "DATETIME", DeId = "6", Description = "Datenelement 6")]
        [Dataelement(6, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        [XmlElement(IsNullable = true)]
        public DateTime? OfficialNoticeDate
        {
            get
            {
                return officialNoticeDateField;
            }
            set
            {
                if (value != OfficialNoticeDate)
                {
                    officialNoticeDateField = value;
                    NotifyPropertyChanged("OfficialNoticeDate");
                }
            }
        }

        /// <summary>
        /// Dieses Feld speichert die Fälligkeit
        /// </summary>
        [SddFieldInfo(Style = SddFieldStyleEnum.Public, ShortHandExpression = "DATETIME", DeId = "6", Description = "Datenelement 6")]
        [Dataelement(6, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        [XmlElement(IsNullable = true)]
        public DateTime? DueDate
        {
            get
            {
                return dueDateField;
            }
            set
            {
                if (value != DueDate)
                {
                    dueDateField = value;
                    NotifyPropertyChanged("DueDate");
                }
            }
        }

        /// <summary>
        /// Dieses Feld speichert die Bescheidkennung Wert
        /// </summary>
        [SddFieldInfo(Style = SddFieldStyleEnum.Public, ShortHandExpression = "BS_KENNUNG", DeId = "50001", Description = "Datenelement 50001")]
        [Dataelement(50001, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        [XmlElement(IsNullable = true)]
        public string OfficialNoticeMarkerValue
        {
            get
            {
                return officialNoticeMarkerValueField;
            }
            set
            {
                if (value != OfficialNoticeMarkerValue)
                {
                    officialNoticeMarkerValueField = value;
                    NotifyPropertyChanged("OfficialNoticeMarkerValue");
                }
            }
        }

        /// <summary>
        /// Dieses Feld speichert die Bescheidkennung
        /// </summary>
        [SddFieldInfo(Style = SddFieldStyleEnum.Public, ShortHandExpression = "NAME60", DeId = "9060", Description = "Datenelement 9060")]
        [Dataelement(9060, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        [XmlElement(IsNullable = true)]
        public string OfficialNoticeMarker
        {
            get
            {
                return officialNoticeMarkerField;
            }
            set
            {
                if (value != OfficialNoticeMarker)
                {
                    officialNoticeMarkerField = value;
                    NotifyPropertyChanged("OfficialNoticeMarker");
                }
            }
        }

        /// <summary>
        /// Dieses Feld speichert die Bescheidherkunft
        /// </summary>
        [SddFieldInfo(Style = SddFieldStyleEnum.Public, ShortHandExpression = "BS_HERKUNFT", DeId = "50006", Description = "Datenelement 50006")]
        [Dataelement(50006, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        [XmlElement(IsNullable = true)]
        public string OfficialNoticeOrigin
        {
            get
            {
                return officialNoticeOriginField;
            }
            set
            {
                if (value != OfficialNoticeOrigin)
                {
                    officialNoticeOriginField = value;
                    NotifyPropertyChanged("OfficialNoticeOrigin");
                }
            }
        }

        /// <summary>
        /// Dieses Feld speichert die Vorläufigkeit
        /// </summary>
        [SddFieldInfo(Style = SddFieldStyleEnum.Public, ShortHandExpression = "NAME60", DeId = "9060", Description = "Datenelement 9060")]
        [Dataelement(9060, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        [XmlElement(IsNullable = true)]
        public string Provisional
        {
            get
            {
                return provisionalField;
            }
            set
            {
                if (value != Provisional)
                {
                    provisionalField = value;
                    NotifyPropertyChanged("Provisional");
                }
            }
        }

        /// <summary>
        /// Dieses Feld speichert den Vorbehalt
        /// </summary>
        [SddFieldInfo(Style = SddFieldStyleEnum.Public, ShortHandExpression = "NAME60", DeId = "9060", Description = "Datenelement 9060")]
        [Dataelement(9060, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        [XmlElement(IsNullable = true)]
        public string Reservation
        {
            get
            {
                return reservationField;
            }
            set
            {
                if (value != Reservation)
                {
                    reservationField = value;
                    NotifyPropertyChanged("Reservation");
                }
            }
        }

        /// <summary>
        /// Dieses Feld speichert die Vorläufigkeit Wert
        /// </summary>
        [SddFieldInfo(Style = SddFieldStyleEnum.Public, ShortHandExpression = "TRUEFALSEFLAG", DeId = "12", Description = "Datenelement 12")]
        [Dataelement(12, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        [XmlElement(IsNullable = true)]
        public byte? ProvisionalValue
        {
            get
            {
                return provisionalValueField;
            }
            set
            {
                if (value != ProvisionalValue)
                {
                    provisionalValueField = value;
                    NotifyPropertyChanged("ProvisionalValue");
                }
            }
        }

        /// <summary>
        /// Dieses Feld speichert den Vorbehalt Wert
        /// </summary>
        [SddFieldInfo(Style = SddFieldStyleEnum.Public, ShortHandExpression = "ID4", DeId = "50018", Description = "Datenelement 50018")]
        [Dataelement(50018, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        [XmlElement(IsNullable = true)]
        public ushort? ReservationValue
        {
            get
            {
                return reservationValueField;
            }
            set
            {
                if (value != ReservationValue)
                {
                    reservationValueField = value;
                    NotifyPropertyChanged("ReservationValue");
                }
            }
        }

        /// <summary>
        /// Dieses Feld speichert die Einzelermächtigung mit Wiederruf Wert
        /// </summary>
        [SddFieldInfo(Style = SddFieldStyleEnum.Public, ShortHandExpression = "EinzVollm", DeId = "50007", Description = "Datenelement 50007")]
        [Dataelement(50007, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        [XmlElement(IsNullable = true)]
        public sbyte? DebitAuthorization
        {
            get
            {
                return debitAuthorizationField;
            }
            set
            {
                if (value != DebitAuthorization)
                {
                    debitAuthorizationField = value;
                    NotifyPropertyChanged("DebitAuthorization");
                }
            }
        }

        /// <summary>
        /// Dieses Feld speichert das Datum des Ersteingangs
        /// </summary>
        [SddFieldInfo(Style = SddFieldStyleEnum.Public, ShortHandExpression = "DATETIME", DeId = "6", Description = "Datenelement 6")]
        [Dataelement(6, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        [XmlElement(IsNullable = true)]
        public DateTime? InitialReceiveDate
        {
            get
            {
                return initialReceiveDateField;
            }
            set
            {
                if (value != InitialReceiveDate)
                {
                    initialReceiveDateField = value;
                    NotifyPropertyChanged("InitialReceiveDate");
                }
            }
        }

        /// <summary>
        /// Dieses Feld speichert die Vorlaufzeit 1
        /// </summary>
        [SddFieldInfo(Style = SddFieldStyleEnum.Public, ShortHandExpression = "DATETIME", DeId = "6", Description = "Datenelement 6")]
        [Dataelement(6, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        [XmlElement(IsNullable = true)]
        public DateTime? PrePeriodDateFirst
        {
            get
            {
                return prePeriodDateFirstField;
            }
            set
            {
                if (value != PrePeriodDateFirst)
                {
                    prePeriodDateFirstField = value;
                    NotifyPropertyChanged("PrePeriodDateFirst");
                }
            }
        }

        /// <summary>
        /// Dieses Feld speichert die Vorlaufzeit 2
        /// </summary>
        [SddFieldInfo(Style = SddFieldStyleEnum.Public, ShortHandExpression = "DATETIME", DeId = "6", Description = "Datenelement 6")]
        [Dataelement(6, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        [XmlElement(IsNullable = true)]
        public DateTime? PrePeriodDateSecond
        {
            get
            {
                return prePeriodDateSecondField;
            }
            set
            {
                if (value != PrePeriodDateSecond)
                {
                    prePeriodDateSecondField = value;
                    NotifyPropertyChanged("PrePeriodDateSecond");
                }
            }
        }

        /// <summary>
        /// Dieses Feld speichert die Zeitraum Ende
        /// </summary>
        [SddFieldInfo(Style = SddFieldStyleEnum.Public, ShortHandExpression = "DATETIME", DeId = "6", Description = "Datenelement 6")]
        [Dataelement(6, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        [XmlElement(IsNullable = true)]
        public DateTime? EndOfPeriodDate
        {
            get
            {
                return endOfPeriodDateField;
            }
            set
            {
                if (value != EndOfPeriodDate)
                {
                    endOfPeriodDateField = value;
                    NotifyPropertyChanged("EndOfPeriodDate");
                }
            }
        }

        /// <summary>
        /// Dieses Feld speichert die Behördennummer
        /// </summary>
        [SddFieldInfo(Style = SddFieldStyleEnum.Public, ShortHandExpression = "ID30", DeId = "8030", Description = "Datenelement 8030")]
        [Dataelement(8030, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        [XmlElement(IsNullable = true)]
        public string CompetentAuthorityNumber
        {
            get
            {
                return competentAuthorityNumberField;
            }
            set
            {
                if (value != CompetentAuthorityNumber)
                {
                    competentAuthorityNumberField = value;
                    NotifyPropertyChanged("CompetentAuthorityNumber");
                }
            }
        }

        /// <summary>
        /// Dieses Feld speichert die Behördenname
        /// </summary>
        [SddFieldInfo(Style = SddFieldStyleEnum.Public, ShortHandExpression = "NAME60", DeId = "9060", Description = "Datenelement 9060")]
        [Dataelement(9060, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        [XmlElement(IsNullable = true)]
        public string CompetentAuthorityName
        {
            get
            {
                return competentAuthorityNameField;
            }
            set
            {
                if (value != CompetentAuthorityName)
                {
                    competentAuthorityNameField = value;
                    NotifyPropertyChanged("CompetentAuthorityName");
                }
            }
        }

        /// <summary>
        /// Dieses Feld speichert die Behörde Straße
        /// </summary>
        [SddFieldInfo(Style = SddFieldStyleEnum.Public, ShortHandExpression = "NAME255", DeId = "9255", Description = "Datenelement 9255")]
        [Dataelement(9255, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        [XmlElement(IsNullable = true)]
        public string CompetentAuthorityStreet
        {
            get
            {
                return competentAuthorityStreetField;
            }
            set
            {
                if (value != CompetentAuthorityStreet)
                {
                    competentAuthorityStreetField = value;
                    NotifyPropertyChanged("CompetentAuthorityStreet");
                }
            }
        }

        /// <summary>
        /// Dieses Feld speichert die Behörde PLZ
        /// </summary>
        [SddFieldInfo(Style = SddFieldStyleEnum.Public, ShortHandExpression = "ID30", DeId = "8030", Description = "Datenelement 8030")]
        [Dataelement(8030, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        [XmlElement(IsNullable = true)]
        public string CompetentAuthorityZipCode
        {
            get
            {
                return competentAuthorityZipCodeField;
            }
            set
            {
                if (value != CompetentAuthorityZipCode)
                {
                    competentAuthorityZipCodeField = value;
                    NotifyPropertyChanged("CompetentAuthorityZipCode");
                }
            }
        }

        /// <summary>
        /// Dieses Feld speichert die Behörde Ort
        /// </summary>
        [SddFieldInfo(Style = SddFieldStyleEnum.Public, ShortHandExpression = "NAME255", DeId = "9255", Description = "Datenelement 9255")]
        [Dataelement(9255, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        [XmlElement(IsNullable = true)]
        public string CompetentAuthorityCity
        {
            get
            {
                return competentAuthorityCityField;
            }
            set
            {
                if (value != CompetentAuthorityCity)
                {
                    competentAuthorityCityField = value;
                    NotifyPropertyChanged("CompetentAuthorityCity");
                }
            }
        }

        /// <summary>
        /// Dieses Feld speichert die Behörde Staat
        /// </summary>
        [SddFieldInfo(Style = SddFieldStyleEnum.Public, ShortHandExpression = "NATION_ISO3166", DeId = "23", Description = "Datenelement 23")]
        [Dataelement(23, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        [XmlElement(IsNullable = true)]
        public string CompetentAuthorityNation
        {
            get
            {
                return competentAuthorityNationField;
            }
            set
            {
                if (value != CompetentAuthorityNation)
                {
                    competentAuthorityNationField = value;
                    NotifyPropertyChanged("CompetentAuthorityNation");
                }
            }
        }

        /// <summary>
        /// Dieses Feld speichert die Betriebsstätten-Finanzamt
        /// </summary>
        [SddFieldInfo(Style = SddFieldStyleEnum.Public, ShortHandExpression = "BEZEICHNUNG_015", DeId = "50027", Description = "Datenelement 50027")]
        [Dataelement(50027, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        public string BranchNumber
        {
            get
            {
                return branchNumberField;
            }
            set
            {
                if (value != BranchNumber)
                {
                    branchNumberField = value;
                    NotifyPropertyChanged("BranchNumber");
                }
            }
        }

        /// <summary>
        /// Dieses Feld speichert der Betriebsstätten-Finanzamt Name
        /// </summary>
        [SddFieldInfo(Style = SddFieldStyleEnum.Public, ShortHandExpression = "NAME255", DeId = "9255", Description = "Datenelement 9255")]
        [Dataelement(9255, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        public string BranchName
        {
            get
            {
                return branchNameField;
            }
            set
            {
                if (value != BranchName)
                {
                    branchNameField = value;
                    NotifyPropertyChanged("BranchName");
                }
            }
        }

        /// <summary>
        /// Dieses Feld speichert die Belegenheitsbezirk
        /// </summary>
        [SddFieldInfo(Style = SddFieldStyleEnum.Public, ShortHandExpression = "BEZEICHNUNG_015", DeId = "50027", Description = "Datenelement 50027")]
        [Dataelement(50027, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        public string RentOrLeaseObjectNumber
        {
            get
            {
                return rentOrLeaseObjectNumberField;
            }
            set
            {
                if (value != RentOrLeaseObjectNumber)
                {
                    rentOrLeaseObjectNumberField = value;
                    NotifyPropertyChanged("RentOrLeaseObjectNumber");
                }
            }
        }

        /// <summary>
        /// Dieses Feld speichert der Belegenheitsbezirk Name
        /// </summary>
        [SddFieldInfo(Style = SddFieldStyleEnum.Public, ShortHandExpression = "NAME255", DeId = "9255", Description = "Datenelement 9255")]
        [Dataelement(9255, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        public string RentOrLeaseObjectName
        {
            get
            {
                return rentOrLeaseObjectNameField;
            }
            set
            {
                if (value != RentOrLeaseObjectName)
                {
                    rentOrLeaseObjectNameField = value;
                    NotifyPropertyChanged("RentOrLeaseObjectName");
                }
            }
        }

        /// <summary>
        /// Dieses Feld speichert die Gemeinde
        /// </summary>
        [SddFieldInfo(Style = SddFieldStyleEnum.Public, ShortHandExpression = "BEZEICHNUNG_015", DeId = "50027", Description = "Datenelement 50027")]
        [Dataelement(50027, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        public string MunicipalityNumber
        {
            get
            {
                return municipalityNumberField;
            }
            set
            {
                if (value != MunicipalityNumber)
                {
                    municipalityNumberField = value;
                    NotifyPropertyChanged("MunicipalityNumber");
                }
            }
        }

        /// <summary>
        /// Dieses Feld speichert die Gemeinde Name
        /// </summary>
        [SddFieldInfo(Style = SddFieldStyleEnum.Public, ShortHandExpression = "NAME255", DeId = "9255", Description = "Datenelement 9255")]
        [Dataelement(9255, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        public string MunicipalityName
        {
            get
            {
                return municipalityNameField;
            }
            set
            {
                if (value != MunicipalityName)
                {
                    municipalityNameField = value;
                    NotifyPropertyChanged("MunicipalityName");
                }
            }
        }

        /// <summary>
        /// Dieses Feld speichert die IHK Stammnummer
        /// </summary>
        [SddFieldInfo(Style = SddFieldStyleEnum.Public, ShortHandExpression = "BEZEICHNUNG_015", DeId = "50027", Description = "Datenelement 50027")]
        [Dataelement(50027, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        public string ChamberOfCommerceAndIndustryNumber
        {
            get
            {
                return chamberOfCommerceAndIndustryNumberField;
            }
            set
            {
                if (value != ChamberOfCommerceAndIndustryNumber)
                {
                    chamberOfCommerceAndIndustryNumberField = value;
                    NotifyPropertyChanged("ChamberOfCommerceAndIndustryNumber");
                }
            }
        }

        /// <summary>
        /// Dieses Feld speichert die IHK Name
        /// </summary>
        [SddFieldInfo(Style = SddFieldStyleEnum.Public, ShortHandExpression = "NAME255", DeId = "9255", Description = "Datenelement 9255")]
        [Dataelement(9255, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        public string ChamberOfCommerceAndIndustryName
        {
            get
            {
                return chamberOfCommerceAndIndustryNameField;
            }
            set
            {
                if (value != ChamberOfCommerceAndIndustryName)
                {
                    chamberOfCommerceAndIndustryNameField = value;
                    NotifyPropertyChanged("ChamberOfCommerceAndIndustryName");
                }
            }
        }

        /// <remarks/>
        [XmlArrayItem(IsNullable = false)]
        public OfficeOfficialNoticePositionCollection OfficeOfficialNoticePositions
        {
            get
            {
                return officeOfficialNoticePositionsField;
            }
            set
            {
                officeOfficialNoticePositionsField = value;
                if (value != null)
                {
                    value.Parent = this;
                }
            }
        }

        /// <remarks/>
        [XmlIgnore]
        [Browsable(false)]
        public virtual IDataObject Parent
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

        public event PropertyChangedEventHandler PropertyChanged;

        /// <remarks/>
        public virtual IList GetCollection(string key)
        {
            return SddHelper.GetCollection(this, collectionDictionary, key);
        }

        /// <remarks/>
        public virtual void AddCollection(string key, IList collection)
        {
            if (!collectionDictionary.ContainsKey(key))
            {
                collectionDictionary.Add(key, collection);
            }
        }

        /// <remarks/>
        public virtual void NotifyPropertyChanged(string info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        private System.Collections.Generic.Dictionary<string, IList> collectionDictionary = new System.Collections.Generic.Dictionary<string, IList>();
    }
}
