namespace Torderel.PeldeRel.Shared.Base.Data.DataProvider.PFB.Contract.Browse.V1_0
{
	using Torderel.Sdd.BusinessCore.Interfaces.DataObjects;
	using Torderel.Sdd.BusinessCore.Interfaces.TypeDescription; 
    using SCT = Torderel.Sdd.BusinessCore.Interfaces.DataObjects;
    using Torderel.Framework.Dataelements;
    using System.ComponentModel;
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
	[System.SerializableAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.vendor.example/pfb/browse/v01")]
	[TypeDescriptionProvider(typeof(SddHyperTypeDescriptionProvider))]
	public class ContractPeriod : IDataObject, System.ComponentModel.INotifyPropertyChanged
	{
		[SddFieldInfo(
            Style=SddFieldStyleEnum.AlphaNumeric,
            ShortHandExpression="IDENTITY10",
			DeId="1",
			Description="Datenelement 1")]
		[Dataelement(1, "Torderel.PFB.Contract.Browse.V1_0")]
		[System.ComponentModel.TypeConverter(typeof(DataelementValueTypeConverter))]
		public ulong ID
		{
			get
			{
				return this.idField;
			}
			set
			{
				if (value != this.ID)
				{
					this.idField = value;
					NotifyPropertyChanged("ID");
				}
			}
		}
		
		[System.ComponentModel.Browsable(false)]
		[System.Xml.Serialization.XmlIgnore()]
		public bool GUIDSpecified
		{
			get
			{
				return this.GUID != System.Guid.Empty;
			}
			set
			{
			}
		}
		
		[SddFieldInfo(
            Style=SddFieldStyleEnum.AlphaNumeric,
            ShortHandExpression="GUID",
			DeId="3",
			Description="Datenelement 3")]
		[Dataelement(3, "Torderel.PFB.Contract.Browse.V1_0")]
		public System.Guid GUID
		{
			get
			{
				return this.gUIDField;
			}
			set
			{
				if (value != this.GUID)
				{
					this.gUIDField = value;
					NotifyPropertyChanged("GUID");
				}
				this.GUIDSpecified = true;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
		[SddFieldInfo(
            Style=SddFieldStyleEnum.AlphaNumeric,
            ShortHandExpression="ID5",
			DeId="50015",
			Description="Datenelement 50015")]
		[Dataelement(50015, "Torderel.PFB.Contract.Browse.V1_0")]
		[System.ComponentModel.TypeConverter(typeof(DataelementValueTypeConverter))]
		public System.Nullable<uint> CompanyNumber
		{
			get
			{
				return this.companyNumberField;
			}
			set
			{
				System.Nullable<uint> xsdRequired = value;
				System.Nullable<uint> currentValue = this.CompanyNumber;
				if (!((xsdRequired.GetValueOrDefault() == currentValue.GetValueOrDefault()) 
							& (xsdRequired.HasValue == currentValue.HasValue)))
				{
					this.companyNumberField = value;
					NotifyPropertyChanged("CompanyNumber");
				}
			}
		}
		
		[SddFieldInfo(
            Style=SddFieldStyleEnum.AlphaNumeric,
            ShortHandExpression="NAME255",
			DeId="9255",
			Description="Datenelement 9255")]
		[Dataelement(9255, "Torderel.PFB.Contract.Browse.V1_0")]
		[System.ComponentModel.TypeConverter(typeof(DataelementValueTypeConverter))]
		public string CompanyName
		{
			get
			{
				return this.companyNameField;
			}
			set
			{
				if (value != this.CompanyName)
				{
					this.companyNameField = value;
					NotifyPropertyChanged("CompanyName");
				}
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
		[SddFieldInfo(
            Style=SddFieldStyleEnum.AlphaNumeric,
            ShortHandExpression="ID5",
			DeId="50015",
			Description="Datenelement 50015")]
		[Dataelement(50015, "Torderel.PFB.Contract.Browse.V1_0")]
		[System.ComponentModel.TypeConverter(typeof(DataelementValueTypeConverter))]
		public System.Nullable<uint> BranchOfficeNumber
		{
			get
			{
				return this.branchOfficeNumberField;
			}
			set
			{
				System.Nullable<uint> xsdRequired = value;
				System.Nullable<uint> currentValue = this.BranchOfficeNumber;
				if (!((xsdRequired.GetValueOrDefault() == currentValue.GetValueOrDefault()) 
							& (xsdRequired.HasValue == currentValue.HasValue)))
				{
					this.branchOfficeNumberField = value;
					NotifyPropertyChanged("BranchOfficeNumber");
				}
			}
		}
		
		[SddFieldInfo(
            Style=SddFieldStyleEnum.AlphaNumeric,
            ShortHandExpression="NAME255",
			DeId="9255",
			Description="Datenelement 9255")]
		[Dataelement(9255, "Torderel.PFB.Contract.Browse.V1_0")]
		[System.ComponentModel.TypeConverter(typeof(DataelementValueTypeConverter))]
		public string BranchOfficeName
		{
			get
			{
				return this.branchOfficeNameField;
			}
			set
			{
				if (value != this.BranchOfficeName)
				{
					this.branchOfficeNameField = value;
					NotifyPropertyChanged("BranchOfficeName");
				}
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
		[SddFieldInfo(
            Style=SddFieldStyleEnum.AlphaNumeric,
            ShortHandExpression="TAXCLIENTNO",
			DeId="10002",
			Description="Datenelement 10002")]
		[Dataelement(10002, "Torderel.PFB.Contract.Browse.V1_0")]
		[System.ComponentModel.TypeConverter(typeof(DataelementValueTypeConverter))]
		public System.Nullable<uint> ClientNumber
		{
			get
			{
				return this.clientNumberField;
			}
			set
			{
				System.Nullable<uint> xsdRequired = value;
				System.Nullable<uint> currentValue = this.ClientNumber;
				if (!((xsdRequired.GetValueOrDefault() == currentValue.GetValueOrDefault()) 
							& (xsdRequired.HasValue == currentValue.HasValue)))
				{
					this.clientNumberField = value;
					NotifyPropertyChanged("ClientNumber");
				}
			}
		}
		
		[SddFieldInfo(
            Style=SddFieldStyleEnum.AlphaNumeric,
            ShortHandExpression="NAME60",
			DeId="9060",
			Description="Datenelement 9060")]
		[Dataelement(9060, "Torderel.PFB.Contract.Browse.V1_0")]
		[System.ComponentModel.TypeConverter(typeof(DataelementValueTypeConverter))]
		public string ClientName
		{
			get
			{
				return this.clientNameField;
			}
			set
			{
				if (value != this.ClientName)
				{
					this.clientNameField = value;
					NotifyPropertyChanged("ClientName");
				}
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
		[SddFieldInfo(
            Style=SddFieldStyleEnum.AlphaNumeric,
            ShortHandExpression="TAXCLIENTNO",
			DeId="10002",
			Description="Datenelement 10002")]
		[Dataelement(10002, "Torderel.PFB.Contract.Browse.V1_0")]
		[System.ComponentModel.TypeConverter(typeof(DataelementValueTypeConverter))]
		public System.Nullable<uint> ClientNumberHistoric
		{
			get
			{
				return this.clientNumberHistoricField;
			}
			set
			{
				System.Nullable<uint> xsdRequired = value;
				System.Nullable<uint> currentValue = this.ClientNumberHistoric;
				if (!((xsdRequired.GetValueOrDefault() == currentValue.GetValueOrDefault()) 
							& (xsdRequired.HasValue == currentValue.HasValue)))
				{
					this.clientNumberHistoricField = value;
					NotifyPropertyChanged("ClientNumberHistoric");
				}
			}
		}
		
		[SddFieldInfo(
            Style=SddFieldStyleEnum.AlphaNumeric,
            ShortHandExpression="NAME60",
			DeId="9060",
			Description="Datenelement 9060")]
		[Dataelement(9060, "Torderel.PFB.Contract.Browse.V1_0")]
		[System.ComponentModel.TypeConverter(typeof(DataelementValueTypeConverter))]
		public string ClientNameHistoric
		{
			get
			{
				return this.clientNameHistoricField;
			}
			set
			{
				if (value != this.ClientNameHistoric)
				{
					this.clientNameHistoricField = value;
					NotifyPropertyChanged("ClientNameHistoric");
				}
			}
		}
		
		[SddFieldInfo(
            Style=SddFieldStyleEnum.AlphaNumeric,
            ShortHandExpression="IDENTITY10",
			DeId="1",
			Description="Datenelement 1")]
		[Dataelement(1, "Torderel.PFB.Contract.Browse.V1_0")]
		[System.ComponentModel.TypeConverter(typeof(DataelementValueTypeConverter))]
		public ulong PeriodSequentialNumberSystem
		{
			get
			{
				return this.periodSequentialNumberSystemField;
			}
			set
			{
				if (value != this.PeriodSequentialNumberSystem)
				{
					this.periodSequentialNumberSystemField = value;
					NotifyPropertyChanged("PeriodSequentialNumberSystem");
				}
			}
		}
		
		[SddFieldInfo(
            Style=SddFieldStyleEnum.AlphaNumeric,
            ShortHandExpression="DESCRIPTION_MAX",
			DeId="5",
			Description="Datenelement 5")]
		[Dataelement(5, "Torderel.PFB.Contract.Browse.V1_0")]
		[System.ComponentModel.TypeConverter(typeof(DataelementValueTypeConverter))]
		public string Note
		{
			get
			{
				return this.noteField;
			}
			set
			{
				if (value != this.Note)
				{
					this.noteField = value;
					NotifyPropertyChanged("Note");
				}
			}
		}
		
		[System.ComponentModel.Browsable(false)]
		[System.Xml.Serialization.XmlIgnore()]
		public bool ContractIDSpecified
		{
			get
			{
				return this.ContractID != System.Guid.Empty;
			}
			set
			{
			}
		}
		
		[SddFieldInfo(
            Style=SddFieldStyleEnum.AlphaNumeric,
            ShortHandExpression="GUID",
			DeId="3",
			Description="Datenelement 3")]
		[Dataelement(3, "Torderel.PFB.Contract.Browse.V1_0")]
		public System.Guid ContractID
		{
			get
			{
				return this.contractIDField;
			}
			set
			{
				if (value != this.ContractID)
				{
					this.contractIDField = value;
					NotifyPropertyChanged("ContractID");
				}
				this.ContractIDSpecified = true;
			}
		}
		
		[SddFieldInfo(
            Style=SddFieldStyleEnum.AlphaNumeric,
            ShortHandExpression="NAME255",
			DeId="9255",
			Description="Datenelement 9255")]
		[Dataelement(9255, "Torderel.PFB.Contract.Browse.V1_0")]
		[System.ComponentModel.TypeConverter(typeof(DataelementValueTypeConverter))]
		public string ContractName
		{
			get
			{
				return this.contractNameField;
			}
			set
			{
				if (value != this.ContractName)
				{
					this.contractNameField = value;
					NotifyPropertyChanged("ContractName");
				}
			}
		}
		
		[SddFieldInfo(
            Style=SddFieldStyleEnum.AlphaNumeric,
            ShortHandExpression="NAME255",
			DeId="9255",
			Description="Datenelement 9255")]
		[Dataelement(9255, "Torderel.PFB.Contract.Browse.V1_0")]
		[System.ComponentModel.TypeConverter(typeof(DataelementValueTypeConverter))]
		public string ContractParty1
		{
			get
			{
				return this.contractParty1Field;
			}
			set
			{
				if (value != this.ContractParty1)
				{
					this.contractParty1Field = value;
					NotifyPropertyChanged("ContractParty1");
				}
			}
		}
		
		[SddFieldInfo(
            Style=SddFieldStyleEnum.AlphaNumeric,
            ShortHandExpression="NAME255",
			DeId="9255",
			Description="Datenelement 9255")]
		[Dataelement(9255, "Torderel.PFB.Contract.Browse.V1_0")]
		[System.ComponentModel.TypeConverter(typeof(DataelementValueTypeConverter))]
		public string ContractParty2
		{
			get
			{
				return this.contractParty2Field;
			}
			set
			{
				if (value != this.ContractParty2)
				{
					this.contractParty2Field = value;
					NotifyPropertyChanged("ContractParty2");
				}
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
		[SddFieldInfo(
            Style=SddFieldStyleEnum.AlphaNumeric,
            ShortHandExpression="SYSUSERNO",
			DeId="900",
			Description="Datenelement 900")]
		[Dataelement(900, "Torderel.PFB.Contract.Browse.V1_0")]
		[System.ComponentModel.TypeConverter(typeof(DataelementValueTypeConverter))]
		public System.Nullable<uint> ResponsibleEmployeeNumberBookOfPeriod
		{
			get
			{
				return this.responsibleEmployeeNumberBookOfPeriodField;
			}
			set
			{
				System.Nullable<uint> xsdRequired = value;
				System.Nullable<uint> currentValue = this.ResponsibleEmployeeNumberBookOfPeriod;
				if (!((xsdRequired.GetValueOrDefault() == currentValue.GetValueOrDefault()) 
							& (xsdRequired.HasValue == currentValue.HasValue)))
				{
					this.responsibleEmployeeNumberBookOfPeriodField = value;
					NotifyPropertyChanged("ResponsibleEmployeeNumberBookOfPeriod");
				}
			}
		}
		
		[SddFieldInfo(
            Style=SddFieldStyleEnum.AlphaNumeric,
            ShortHandExpression="NAME255",
			DeId="9255",
			Description="Datenelement 9255")]
		[Dataelement(9255, "Torderel.PFB.Contract.Browse.V1_0")]
		[System.ComponentModel.TypeConverter(typeof(DataelementValueTypeConverter))]
		public string ResponsibleEmployeeBookOfPeriod
		{
			get
			{
				return this.responsibleEmployeeBookOfPeriodField;
			}
			set
			{
				if (value != this.ResponsibleEmployeeBookOfPeriod)
				{
					this.responsibleEmployeeBookOfPeriodField = value;
					NotifyPropertyChanged("ResponsibleEmployeeBookOfPeriod");
				}
			}
		}
		
		[SddFieldInfo(
            Style=SddFieldStyleEnum.AlphaNumeric,
            ShortHandExpression="NAME255",
			DeId="9255",
			Description="Datenelement 9255")]
		[Dataelement(9255, "Torderel.PFB.Contract.Browse.V1_0")]
		[System.ComponentModel.TypeConverter(typeof(DataelementValueTypeConverter))]
		public string BookingEmployee
		{
			get
			{
				return this.bookingEmployeeField;
			}
			set
			{
				if (value != this.BookingEmployee)
				{
					this.bookingEmployeeField = value;
					NotifyPropertyChanged("BookingEmployee");
				}
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
		[SddFieldInfo(
            Style=SddFieldStyleEnum.AlphaNumeric,
            ShortHandExpression="DATETIME",
			DeId="6",
			Description="Datenelement 6")]
		[Dataelement(6, "Torderel.PFB.Contract.Browse.V1_0")]
		[System.ComponentModel.TypeConverter(typeof(DataelementValueTypeConverter))]
		public System.Nullable<System.DateTime> BookingDate
		{
			get
			{
				return this.bookingDateField;
			}
			set
			{
				System.Nullable<System.DateTime> xsdRequired = value;
				System.Nullable<System.DateTime> currentValue = this.BookingDate;
				if ((xsdRequired.HasValue != currentValue.HasValue) 
							|| (xsdRequired.HasValue 
							&& (xsdRequired.GetValueOrDefault() != currentValue.GetValueOrDefault())))
				{
					this.bookingDateField = value;
					NotifyPropertyChanged("BookingDate");
				}
			}
		}
		
		[SddFieldInfo(
            Style=SddFieldStyleEnum.AlphaNumeric,
            ShortHandExpression="NAME255",
			DeId="9255",
			Description="Datenelement 9255")]
		[Dataelement(9255, "Torderel.PFB.Contract.Browse.V1_0")]
		[System.ComponentModel.TypeConverter(typeof(DataelementValueTypeConverter))]
		public string CreatedBy
		{
			get
			{
				return this.createdByField;
			}
			set
			{
				if (value != this.CreatedBy)
				{
					this.createdByField = value;
					NotifyPropertyChanged("CreatedBy");
				}
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
		[SddFieldInfo(
            Style=SddFieldStyleEnum.AlphaNumeric,
            ShortHandExpression="DATETIME",
			DeId="6",
			Description="Datenelement 6")]
		[Dataelement(6, "Torderel.PFB.Contract.Browse.V1_0")]
		[System.ComponentModel.TypeConverter(typeof(DataelementValueTypeConverter))]
		public System.Nullable<System.DateTime> CreationDate
		{
			get
			{
				return this.creationDateField;
			}
			set
			{
				System.Nullable<System.DateTime> xsdRequired = value;
				System.Nullable<System.DateTime> currentValue = this.CreationDate;
				if ((xsdRequired.HasValue != currentValue.HasValue) 
							|| (xsdRequired.HasValue 
							&& (xsdRequired.GetValueOrDefault() != currentValue.GetValueOrDefault())))
				{
					this.creationDateField = value;
					NotifyPropertyChanged("CreationDate");
				}
			}
		}
		
		[SddFieldInfo(
            Style=SddFieldStyleEnum.AlphaNumeric,
            ShortHandExpression="NAME255",
			DeId="9255",
			Description="Datenelement 9255")]
		[Dataelement(9255, "Torderel.PFB.Contract.Browse.V1_0")]
		[System.ComponentModel.TypeConverter(typeof(DataelementValueTypeConverter))]
		public string CancelingEmployee
		{
			get
			{
				return this.cancelingEmployeeField;
			}
			set
			{
				if (value != this.CancelingEmployee)
				{
					this.cancelingEmployeeField = value;
					NotifyPropertyChanged("CancelingEmployee");
				}
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
		[SddFieldInfo(
            Style=SddFieldStyleEnum.AlphaNumeric,
            ShortHandExpression="DATETIME",
			DeId="6",
			Description="Datenelement 6")]
		[Dataelement(6, "Torderel.PFB.Contract.Browse.V1_0")]
		[System.ComponentModel.TypeConverter(typeof(DataelementValueTypeConverter))]
		public System.Nullable<System.DateTime> CancelingDate
		{
			get
			{
				return this.cancelingDateField;
			}
			set
			{
				System.Nullable<System.DateTime> xsdRequired = value;
				System.Nullable<System.DateTime> currentValue = this.CancelingDate;
				if ((xsdRequired.HasValue != currentValue.HasValue) 
							|| (xsdRequired.HasValue 
							&& (xsdRequired.GetValueOrDefault() != currentValue.GetValueOrDefault())))
				{
					this.cancelingDateField = value;
					NotifyPropertyChanged("CancelingDate");
				}
			}
		}
		
		[SddFieldInfo(
            Style=SddFieldStyleEnum.AlphaNumeric,
            ShortHandExpression="NAME255",
			DeId="9255",
			Description="Datenelement 9255")]
		[Dataelement(9255, "Torderel.PFB.Contract.Browse.V1_0")]
		[System.ComponentModel.TypeConverter(typeof(DataelementValueTypeConverter))]
		public string DischargingEmployee
		{
			get
			{
				return this.dischargingEmployeeField;
			}
			set
			{
				if (value != this.DischargingEmployee)
				{
					this.dischargingEmployeeField = value;
					NotifyPropertyChanged("DischargingEmployee");
				}
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
		[SddFieldInfo(
            Style=SddFieldStyleEnum.AlphaNumeric,
            ShortHandExpression="DATETIME",
			DeId="6",
			Description="Datenelement 6")]
		[Dataelement(6, "Torderel.PFB.Contract.Browse.V1_0")]
		[System.ComponentModel.TypeConverter(typeof(DataelementValueTypeConverter))]
		public System.Nullable<System.DateTime> DischargingDate
		{
			get
			{
				return this.dischargingDateField;
			}
			set
			{
				System.Nullable<System.DateTime> xsdRequired = value;
				System.Nullable<System.DateTime> currentValue = this.DischargingDate;
				if ((xsdRequired.HasValue != currentValue.HasValue) 
							|| (xsdRequired.HasValue 
							&& (xsdRequired.GetValueOrDefault() != currentValue.GetValueOrDefault())))
				{
					this.dischargingDateField = value;
					NotifyPropertyChanged("DischargingDate");
				}
			}
		}
		
		[SddFieldInfo(
            Style=SddFieldStyleEnum.AlphaNumeric,
            ShortHandExpression="NAME255",
			DeId="9255",
			Description="Datenelement 9255")]
		[Dataelement(9255, "Torderel.PFB.Contract.Browse.V1_0")]
		[System.ComponentModel.TypeConverter(typeof(DataelementValueTypeConverter))]
		public string PeriodState
		{
			get
			{
				return this.periodStateField;
			}
			set
			{
				if (value != this.PeriodState)
				{
					this.periodStateField = value;
					NotifyPropertyChanged("PeriodState");
				}
			}
		}
		
		[SddFieldInfo(
            Style=SddFieldStyleEnum.AlphaNumeric,
            ShortHandExpression="NAME255",
			DeId="9255",
			Description="Datenelement 9255")]
		[Dataelement(9255, "Torderel.PFB.Contract.Browse.V1_0")]
		[System.ComponentModel.TypeConverter(typeof(DataelementValueTypeConverter))]
		public string PeriodTypeShort
		{
			get
			{
				return this.periodTypeShortField;
			}
			set
			{
				if (value != this.PeriodTypeShort)
				{
					this.periodTypeShortField = value;
					NotifyPropertyChanged("PeriodTypeShort");
				}
			}
		}
		
		[SddFieldInfo(
            Style=SddFieldStyleEnum.AlphaNumeric,
            ShortHandExpression="NAME255",
			DeId="9255",
			Description="Datenelement 9255")]
		[Dataelement(9255, "Torderel.PFB.Contract.Browse.V1_0")]
		[System.ComponentModel.TypeConverter(typeof(DataelementValueTypeConverter))]
		public string PeriodType
		{
			get
			{
				return this.periodTypeField;
			}
			set
			{
				if (value != this.PeriodType)
				{
					this.periodTypeField = value;
					NotifyPropertyChanged("PeriodType");
				}
			}
		}
		
		[SddFieldInfo(
            Style=SddFieldStyleEnum.AlphaNumeric,
            ShortHandExpression="NAME255",
			DeId="9255",
			Description="Datenelement 9255")]
		[Dataelement(9255, "Torderel.PFB.Contract.Browse.V1_0")]
		[System.ComponentModel.TypeConverter(typeof(DataelementValueTypeConverter))]
		public string StateOfWork
		{
			get
			{
				return this.stateOfWorkField;
			}
			set
			{
				if (value != this.StateOfWork)
				{
					this.stateOfWorkField = value;
					NotifyPropertyChanged("StateOfWork");
				}
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
		[SddFieldInfo(
            Style=SddFieldStyleEnum.AlphaNumeric,
            ShortHandExpression="DATETIME",
			DeId="6",
			Description="Datenelement 6")]
		[Dataelement(6, "Torderel.PFB.Contract.Browse.V1_0")]
		[System.ComponentModel.TypeConverter(typeof(DataelementValueTypeConverter))]
		public System.Nullable<System.DateTime> EndOfPeriodDate
		{
			get
			{
				return this.endOfPeriodDateField;
			}
			set
			{
				System.Nullable<System.DateTime> xsdRequired = value;
				System.Nullable<System.DateTime> currentValue = this.EndOfPeriodDate;
				if ((xsdRequired.HasValue != currentValue.HasValue) 
							|| (xsdRequired.HasValue 
							&& (xsdRequired.GetValueOrDefault() != currentValue.GetValueOrDefault())))
				{
					this.endOfPeriodDateField = value;
					NotifyPropertyChanged("EndOfPeriodDate");
				}
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
		[SddFieldInfo(
            Style=SddFieldStyleEnum.AlphaNumeric,
            ShortHandExpression="DATETIME",
			DeId="6",
			Description="Datenelement 6")]
		[Dataelement(6, "Torderel.PFB.Contract.Browse.V1_0")]
		[System.ComponentModel.TypeConverter(typeof(DataelementValueTypeConverter))]
		public System.Nullable<System.DateTime> PrePeriodDateFirst
		{
			get
			{
				return this.prePeriodDateFirstField;
			}
			set
			{
				System.Nullable<System.DateTime> xsdRequired = value;
				System.Nullable<System.DateTime> currentValue = this.PrePeriodDateFirst;
				if ((xsdRequired.HasValue != currentValue.HasValue) 
							|| (xsdRequired.HasValue 
							&& (xsdRequired.GetValueOrDefault() != currentValue.GetValueOrDefault())))
				{
					this.prePeriodDateFirstField = value;
					NotifyPropertyChanged("PrePeriodDateFirst");
				}
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
		[SddFieldInfo(
            Style=SddFieldStyleEnum.AlphaNumeric,
            ShortHandExpression="DATETIME",
			DeId="6",
			Description="Datenelement 6")]
		[Dataelement(6, "Torderel.PFB.Contract.Browse.V1_0")]
		[System.ComponentModel.TypeConverter(typeof(DataelementValueTypeConverter))]
		public System.Nullable<System.DateTime> PrePeriodDateSecond
		{
			get
			{
				return this.prePeriodDateSecondField;
			}
			set
			{
				System.Nullable<System.DateTime> xsdRequired = value;
				System.Nullable<System.DateTime> currentValue = this.PrePeriodDateSecond;
				if ((xsdRequired.HasValue != currentValue.HasValue) 
							|| (xsdRequired.HasValue 
							&& (xsdRequired.GetValueOrDefault() != currentValue.GetValueOrDefault())))
				{
					this.prePeriodDateSecondField = value;
					NotifyPropertyChanged("PrePeriodDateSecond");
				}
			}
		}
		
		[SddFieldInfo(
            Style=SddFieldStyleEnum.AlphaNumeric,
            ShortHandExpression="TRUEFALSEFLAG",
			DeId="12",
			Description="Datenelement 12")]
		[Dataelement(12, "Torderel.PFB.Contract.Browse.V1_0")]
		[System.ComponentModel.TypeConverter(typeof(DataelementValueTypeConverter))]
		public byte IsBooked
		{
			get
			{
				return this.isBookedField;
			}
			set
			{
				if (value != this.IsBooked)
				{
					this.isBookedField = value;
					NotifyPropertyChanged("IsBooked");
				}
			}
		}

	    [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.Browsable(false)]
        public virtual IDataObject Parent
        {
            get { return _parent;}
            set { _parent = value; }
        }

		#region local field members
		private ulong idField;
		
		private System.Guid gUIDField;
		
		private System.Nullable<uint> companyNumberField;
		
		private string companyNameField;
		
		private System.Nullable<uint> branchOfficeNumberField;
		
		private string branchOfficeNameField;
		
		private System.Nullable<uint> clientNumberField;
		
		private string clientNameField;
		
		private System.Nullable<uint> clientNumberHistoricField;
		
		private string clientNameHistoricField;
		
		private ulong periodSequentialNumberSystemField;
		
		private string noteField;
		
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
		
		private string dischargingEmployeeField;
		
		private System.Nullable<System.DateTime> dischargingDateField;
		
		private string periodStateField;
		
		private string periodTypeShortField;
		
		private string periodTypeField;
		
		private string stateOfWorkField;
		
		private System.Nullable<System.DateTime> endOfPeriodDateField;
		
		private System.Nullable<System.DateTime> prePeriodDateFirstField;
		
		private System.Nullable<System.DateTime> prePeriodDateSecondField;
		
		private byte isBookedField;
		#endregion
		
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        private IDataObject _parent;

		public virtual System.Collections.IList GetCollection(string key)
		{
            return SddHelper.GetCollection(this, collectionDictionary, key);
		}
		
		public virtual void AddCollection(string key, System.Collections.IList collection)
		{
		     if (!collectionDictionary.ContainsKey(key))
		    {
		        collectionDictionary.Add(key, collection);
		    }
		}
	    private System.Collections.Generic.Dictionary<string,System.Collections.IList> collectionDictionary = new System.Collections.Generic.Dictionary<string, System.Collections.IList>();

		public virtual void NotifyPropertyChanged(string info)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(info));
			}
		}
	}
}
