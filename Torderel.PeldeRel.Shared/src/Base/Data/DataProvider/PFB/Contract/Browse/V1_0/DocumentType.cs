using System;
using System.Collections;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;
using Torderel.Sdd.BusinessCore.Interfaces.DataObjects;
using Torderel.Sdd.BusinessCore.Interfaces.TypeDescription;
using Torderel.Framework.Dataelements;

namespace Torderel.PeldeRel.Shared.Base.Data.DataProvider.PFB.Contract.Browse.V1_0
{
	[GeneratedCode("XsdGenerator", "1.1.0.1")]
	[Serializable]
	[DesignerCategory("code")]
	[XmlType(Namespace = "http://xml.torderel.de/pfb/browse/v01")]
	[TypeDescriptionProvider(typeof(SddHyperTypeDescriptionProvider))]
	public class DocumentType : IDataObject, INotifyPropertyChanged
	{
		private ulong idField;

		private Guid gUIDField;

		private uint numberField;

		private string shortNameField;

		private string nameField;

		private string descriptionField;

		private string taxNoticeMetaTypeField;

		private string taxNoticeSubTypeField;

		private byte inboundUsageEnabledField;

		private byte outboundUsageEnabledField;

		private byte periodEnabledField;

		private byte periodAppealRequiredField;

		private byte assignmentTaxnoticeField;

		private byte declarationField;

		private byte isUsedField;

		private IDataObject _parent;

		private Dictionary<string, IList> collectionDictionary = new Dictionary<string, IList>();

		[SddFieldInfo(Style = SddFieldStyleEnum.NotNull, ShortHandExpression = "IDENTITY10", DeId = "1", Description = "Datenelement 1")]
		[Dataelement(1, "Torderel.PFB.Contract.Browse.V1_0")]
		[TypeConverter(typeof(DataelementValueTypeConverter))]
		public ulong ID
		{
			get
			{
				return idField;
			}
			set
			{
				if (value != ID)
				{
					idField = value;
					NotifyPropertyChanged("ID");
				}
			}
		}

		[XmlIgnore]
		[Browsable(false)]
		public bool GUIDSpecified
		{
			get
			{
				return GUID != Guid.Empty;
			}
			set
			{
			}
		}

		[SddFieldInfo(Style = SddFieldStyleEnum.NotNull, ShortHandExpression = "GUID", DeId = "3", Description = "Datenelement 3")]
		[Dataelement(3, "Torderel.PFB.Contract.Browse.V1_0")]
		public Guid GUID
		{
			get
			{
				return gUIDField;
			}
			set
			{
				if (value != GUID)
				{
					gUIDField = value;
					NotifyPropertyChanged("GUID");
				}
				GUIDSpecified = true;
			}
		}

		[SddFieldInfo(Style = SddFieldStyleEnum.NotNull, ShortHandExpression = "MASTERDATANR", DeId = "100", Description = "Datenelement 100")]
		[Dataelement(100, "Torderel.PFB.Contract.Browse.V1_0")]
		[TypeConverter(typeof(DataelementValueTypeConverter))]
		public uint Number
		{
			get
			{
				return numberField;
			}
			set
			{
				if (value != Number)
				{
					numberField = value;
					NotifyPropertyChanged("Number");
				}
			}
		}

		[SddFieldInfo(Style = SddFieldStyleEnum.NotNull, ShortHandExpression = "MASTERDATASHONA", DeId = "101", Description = "Datenelement 101")]
		[Dataelement(101, "Torderel.PFB.Contract.Browse.V1_0")]
		[TypeConverter(typeof(DataelementValueTypeConverter))]
		public string ShortName
		{
			get
			{
				return shortNameField;
			}
			set
			{
				if (value != ShortName)
				{
					shortNameField = value;
					NotifyPropertyChanged("ShortName");
				}
			}
		}

		[SddFieldInfo(Style = SddFieldStyleEnum.NotNull, ShortHandExpression = "MASTERDATANAME", DeId = "102", Description = "Datenelement 102")]
		[Dataelement(102, "Torderel.PFB.Contract.Browse.V1_0")]
		[TypeConverter(typeof(DataelementValueTypeConverter))]
		public string Name
		{
			get
			{
				return nameField;
			}
			set
			{
				if (value != Name)
				{
					nameField = value;
					NotifyPropertyChanged("Name");
				}
			}
		}

		[SddFieldInfo(Style = SddFieldStyleEnum.NotNull, ShortHandExpression = "MASTERDATADESC", DeId = "105", Description = "Datenelement 105")]
		[Dataelement(105, "Torderel.PFB.Contract.Browse.V1_0")]
		[TypeConverter(typeof(DataelementValueTypeConverter))]
		public string Description
		{
			get
			{
				return descriptionField;
			}
			set
			{
				if (value != Description)
				{
					descriptionField = value;
					NotifyPropertyChanged("Description");
				}
			}
		}

		[SddFieldInfo(Style = SddFieldStyleEnum.NotNull, ShortHandExpression = "BS_METATYPE", DeId = "50000", Description = "Datenelement 50000")]
		[Dataelement(50000, "Torderel.PFB.Contract.Browse.V1_0")]
		[TypeConverter(typeof(DataelementValueTypeConverter))]
		public string TaxNoticeMetaType
		{
			get
			{
				return taxNoticeMetaTypeField;
			}
			set
			{
				if (value != TaxNoticeMetaType)
				{
					taxNoticeMetaTypeField = value;
					NotifyPropertyChanged("TaxNoticeMetaType");
				}
			}
		}

		[SddFieldInfo(Style = SddFieldStyleEnum.NotNull, ShortHandExpression = "BS_KENNUNG", DeId = "50001", Description = "Datenelement 50001")]
		[Dataelement(50001, "Torderel.PFB.Contract.Browse.V1_0")]
		[TypeConverter(typeof(DataelementValueTypeConverter))]
		public string TaxNoticeSubType
		{
			get
			{
				return taxNoticeSubTypeField;
			}
			set
			{
				if (value != TaxNoticeSubType)
				{
					taxNoticeSubTypeField = value;
					NotifyPropertyChanged("TaxNoticeSubType");
				}
			}
		}

		[SddFieldInfo(Style = SddFieldStyleEnum.NotNull, ShortHandExpression = "TRUEFALSEFLAG", DeId = "12", Description = "Datenelement 12")]
		[Dataelement(12, "Torderel.PFB.Contract.Browse.V1_0")]
		[TypeConverter(typeof(DataelementValueTypeConverter))]
		public byte InboundUsageEnabled
		{
			get
			{
				return inboundUsageEnabledField;
			}
			set
			{
				if (value != InboundUsageEnabled)
				{
					inboundUsageEnabledField = value;
					NotifyPropertyChanged("InboundUsageEnabled");
				}
			}
		}

		[SddFieldInfo(Style = SddFieldStyleEnum.NotNull, ShortHandExpression = "TRUEFALSEFLAG", DeId = "12", Description = "Datenelement 12")]
		[Dataelement(12, "Torderel.PFB.Contract.Browse.V1_0")]
		[TypeConverter(typeof(DataelementValueTypeConverter))]
		public byte OutboundUsageEnabled
		{
			get
			{
				return outboundUsageEnabledField;
			}
			set
			{
				if (value != OutboundUsageEnabled)
				{
					outboundUsageEnabledField = value;
					NotifyPropertyChanged("OutboundUsageEnabled");
				}
			}
		}

		[SddFieldInfo(Style = SddFieldStyleEnum.NotNull, ShortHandExpression = "TRUEFALSEFLAG", DeId = "12", Description = "Datenelement 12")]
		[Dataelement(12, "Torderel.PFB.Contract.Browse.V1_0")]
		[TypeConverter(typeof(DataelementValueTypeConverter))]
		public byte PeriodEnabled
		{
			get
			{
				return periodEnabledField;
			}
			set
			{
				if (value != PeriodEnabled)
				{
					periodEnabledField = value;
					NotifyPropertyChanged("PeriodEnabled");
				}
			}
		}

		[SddFieldInfo(Style = SddFieldStyleEnum.NotNull, ShortHandExpression = "TRUEFALSEFLAG", DeId = "12", Description = "Datenelement 12")]
		[Dataelement(12, "Torderel.PFB.Contract.Browse.V1_0")]
		[TypeConverter(typeof(DataelementValueTypeConverter))]
		public byte PeriodAppealRequired
		{
			get
			{
				return periodAppealRequiredField;
			}
			set
			{
				if (value != PeriodAppealRequired)
				{
					periodAppealRequiredField = value;
					NotifyPropertyChanged("PeriodAppealRequired");
				}
			}
		}

		[SddFieldInfo(Style = SddFieldStyleEnum.NotNull, ShortHandExpression = "TRUEFALSEFLAG", DeId = "12", Description = "Datenelement 12")]
		[Dataelement(12, "Torderel.PFB.Contract.Browse.V1_0")]
		[TypeConverter(typeof(DataelementValueTypeConverter))]
		public byte AssignmentTaxnotice
		{
			get
			{
				return assignmentTaxnoticeField;
			}
			set
			{
				if (value != AssignmentTaxnotice)
				{
					assignmentTaxnoticeField = value;
					NotifyPropertyChanged("AssignmentTaxnotice");
				}
			}
		}

		[SddFieldInfo(Style = SddFieldStyleEnum.NotNull, ShortHandExpression = "TRUEFALSEFLAG", DeId = "12", Description = "Datenelement 12")]
		[Dataelement(12, "Torderel.PFB.Contract.Browse.V1_0")]
		[TypeConverter(typeof(DataelementValueTypeConverter))]
		public byte Declaration
		{
			get
			{
				return declarationField;
			}
			set
			{
				if (value != Declaration)
				{
					declarationField = value;
					NotifyPropertyChanged("Declaration");
				}
			}
		}

		[SddFieldInfo(Style = SddFieldStyleEnum.NotNull, ShortHandExpression = "TRUEFALSEFLAG", DeId = "12", Description = "Datenelement 12")]
		[Dataelement(12, "Torderel.PFB.Contract.Browse.V1_0")]
		[TypeConverter(typeof(DataelementValueTypeConverter))]
		public byte IsUsed
		{
			get
			{
				return isUsedField;
			}
			set
			{
				if (value != IsUsed)
				{
					isUsedField = value;
					NotifyPropertyChanged("IsUsed");
				}
			}
		}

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

		public virtual IList GetCollection(string key)
		{
			return SddHelper.GetCollection(this, collectionDictionary, key);
		}

		public virtual void AddCollection(string key, IList collection)
		{
			if (!collectionDictionary.ContainsKey(key))
			{
				collectionDictionary.Add(key, collection);
			}
		}

		public virtual void NotifyPropertyChanged(string info)
		{
			if (this.PropertyChanged != null)
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(info));
			}
		}
	}
}
