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
	public class SiteOfMailAdministration : IDataObject, INotifyPropertyChanged
	{
		private ulong idField;

		private Guid gUIDField;

		private uint numberField;

		private string nameField;

		private string descriptionField;

		private string streetField;

		private string zipcodeField;

		private string cityField;

		private string regionField;

		private string nationField;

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

		[SddFieldInfo(Style = SddFieldStyleEnum.NotNull, ShortHandExpression = "DESCRIPTION_UNL", DeId = "9", Description = "Datenelement 9")]
		[Dataelement(9, "Torderel.PFB.Contract.Browse.V1_0")]
		[TypeConverter(typeof(DataelementValueTypeConverter))]
		public string Street
		{
			get
			{
				return streetField;
			}
			set
			{
				if (value != Street)
				{
					streetField = value;
					NotifyPropertyChanged("Street");
				}
			}
		}

		[SddFieldInfo(Style = SddFieldStyleEnum.NotNull, ShortHandExpression = "ID30", DeId = "8030", Description = "Datenelement 8030")]
		[Dataelement(8030, "Torderel.PFB.Contract.Browse.V1_0")]
		[TypeConverter(typeof(DataelementValueTypeConverter))]
		public string Zipcode
		{
			get
			{
				return zipcodeField;
			}
			set
			{
				if (value != Zipcode)
				{
					zipcodeField = value;
					NotifyPropertyChanged("Zipcode");
				}
			}
		}

		[SddFieldInfo(Style = SddFieldStyleEnum.NotNull, ShortHandExpression = "DESCRIPTION_UNL", DeId = "9", Description = "Datenelement 9")]
		[Dataelement(9, "Torderel.PFB.Contract.Browse.V1_0")]
		[TypeConverter(typeof(DataelementValueTypeConverter))]
		public string City
		{
			get
			{
				return cityField;
			}
			set
			{
				if (value != City)
				{
					cityField = value;
					NotifyPropertyChanged("City");
				}
			}
		}

		[SddFieldInfo(Style = SddFieldStyleEnum.NotNull, ShortHandExpression = "ST_IN_ISO3166-2", DeId = "26", Description = "Datenelement 26")]
		[Dataelement(26, "Torderel.PFB.Contract.Browse.V1_0")]
		[TypeConverter(typeof(DataelementValueTypeConverter))]
		public string Region
		{
			get
			{
				return regionField;
			}
			set
			{
				if (value != Region)
				{
					regionField = value;
					NotifyPropertyChanged("Region");
				}
			}
		}

		[SddFieldInfo(Style = SddFieldStyleEnum.NotNull, ShortHandExpression = "NATION_ISO3166", DeId = "23", Description = "Datenelement 23")]
		[Dataelement(23, "Torderel.PFB.Contract.Browse.V1_0")]
		[TypeConverter(typeof(DataelementValueTypeConverter))]
		public string Nation
		{
			get
			{
				return nationField;
			}
			set
			{
				if (value != Nation)
				{
					nationField = value;
					NotifyPropertyChanged("Nation");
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
