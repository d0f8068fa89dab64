namespace Torderel.PeldeRel.Shared.Base.Data.DataProvider.PFB.Contract.Browse.V1_0
{
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://xml.torderel.de/pfb/browse/v01")]
    [System.ComponentModel.TypeDescriptionProviderAttribute(typeof(Torderel.Sdd.BusinessCore.Interfaces.TypeDescription.SddHyperTypeDescriptionProvider))]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class AddresseeType : Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject, System.ComponentModel.INotifyPropertyChanged
    {
        private System.Collections.Generic.Dictionary<string, System.Collections.IList> collectionDictionary = new System.Collections.Generic.Dictionary<string, System.Collections.IList>();

        private ulong idField;

        private System.Guid gUIDField;

        private uint numberField;

        private string nameField;

        private Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject _parent;

        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.ElementStyle, ShortHandExpression="IDENTITY10", DeId="1", Description="Datenelement 1")]
        [Torderel.Framework.Dataelements.DataelementAttribute(1, "Torderel.PFB.Contract.Browse.V1_0")]
        [System.ComponentModel.TypeConverterAttribute(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
		public ulong ID
        {
            get
            {
                return this.idField;
            }
            set
            {
                if (value != this.idField )
                {
                    this.idField = value;
                    this.NotifyPropertyChanged("ID");
                }
            }
        }

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		[System.ComponentModel.Browsable(false)]
		public bool GUIDSpecified {
			get {
				return this.GUID != System.Guid.Empty;
			}
			set {
			}
		}

        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style = Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.ElementStyle, ShortHandExpression="GUID", DeId="3", Description="Datenelement 3")]
        [Torderel.Framework.Dataelements.DataelementAttribute(3, "Torderel.PFB.Contract.Browse.V1_0")]
		public System.Guid GUID
        {
            get
            {
                return this.gUIDField;
            }
            set
            {
                if (value != this.gUIDField )
                {
                    this.gUIDField = value;
                    this.NotifyPropertyChanged("GUID");
                }
				this.GUIDSpecified = true;
			}
        }

        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.ElementStyle, ShortHandExpression="MASTERDATANR", DeId="100", Description="Datenelement 100")]
        [Torderel.Framework.Dataelements.DataelementAttribute(100, "Torderel.PFB.Contract.Browse.V1_0")]
        [System.ComponentModel.TypeConverterAttribute(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
		public uint Number
        {
            get
            {
                return this.numberField;
            }
            set
            {
                if (value != this.numberField )
                {
                    this.numberField = value;
                    this.NotifyPropertyChanged("Number");
                }
            }
        }

        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.ElementStyle, ShortHandExpression="MASTERDATANAME", DeId="102", Description="Datenelement 102")]
        [Torderel.Framework.Dataelements.DataelementAttribute(102, "Torderel.PFB.Contract.Browse.V1_0")]
        [System.ComponentModel.TypeConverterAttribute(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
		public string Name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                if (value != this.nameField )
                {
                    this.nameField = value;
                    this.NotifyPropertyChanged("Name");
                }
            }
        }

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		[System.ComponentModel.Browsable(false)]
		public virtual Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject Parent {
			get {
				return _parent;
			}
			set {
				this._parent = value;
			}
		}

		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        public virtual System.Collections.IList GetCollection(string key)
        {
            return SddHelper.GetCollection(this, this.collectionDictionary, key);
        }
		
		public virtual void AddCollection(string key, System.Collections.IList collection)
		{
			if (!this.collectionDictionary.ContainsKey(key))
			{
				this.collectionDictionary.Add(key, collection);
			}
		}
        
        public virtual void NotifyPropertyChanged(string info)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(info));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://xml.torderel.de/pfb/browse/v01")]
    [System.ComponentModel.TypeDescriptionProviderAttribute(typeof(Torderel.Sdd.BusinessCore.Interfaces.TypeDescription.SddHyperTypeDescriptionProvider))]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Territory : Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject, System.ComponentModel.INotifyPropertyChanged
    {
        private System.Collections.Generic.Dictionary<string, System.Collections.IList> collectionDictionary = new System.Collections.Generic.Dictionary<string, System.Collections.IList>();

        private byte isSelectedField;

        private string nameField;

        private TerritoryCollection territoriesField;

        private Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject _parent;

        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.ElementStyle, ShortHandExpression="TRUEFALSEFLAG", DeId="12", Description="Datenelement 12")]
        [Torderel.Framework.Dataelements.DataelementAttribute(12, "Torderel.PFB.Contract.Browse.V1_0")]
        [System.ComponentModel.TypeConverterAttribute(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
		public byte IsSelected
        {
            get
            {
                return this.isSelectedField;
            }
            set
            {
                if (value != this.isSelectedField )
                {
                    this.isSelectedField = value;
                    this.NotifyPropertyChanged("IsSelected");
                }
            }
        }

        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.ElementStyle, ShortHandExpression="TERRITORYCODE", DeId="21", Description="Datenelement 21")]
        [Torderel.Framework.Dataelements.DataelementAttribute(21, "Torderel.PFB.Contract.Browse.V1_0")]
        [System.ComponentModel.TypeConverterAttribute(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
		public string Name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                if (value != this.nameField )
                {
                    this.nameField = value;
                    this.NotifyPropertyChanged("Name");
                }
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable = false)]
        public TerritoryCollection Territories
        {
            get
            {
                return this.territoriesField;
            }
            set
            {
                this.territoriesField = value;
                if ((value != null))
                {
                    value.Parent = this;
                }
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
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

        public virtual System.Collections.IList GetCollection(string key)
        {
            return SddHelper.GetCollection(this, this.collectionDictionary, key);
        }

        public virtual void AddCollection(string key, System.Collections.IList collection)
        {
            if (!this.collectionDictionary.ContainsKey(key))
            {
                this.collectionDictionary.Add(key, collection);
            }
        }

        public virtual void NotifyPropertyChanged(string info)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(info));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://xml.torderel.de/pfb/browse/v01")]
    [System.ComponentModel.TypeDescriptionProviderAttribute(typeof(Torderel.Sdd.BusinessCore.Interfaces.TypeDescription.SddHyperTypeDescriptionProvider))]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Holiday : Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject, System.ComponentModel.INotifyPropertyChanged
    {
        private System.Collections.Generic.Dictionary<string, System.Collections.IList> collectionDictionary = new System.Collections.Generic.Dictionary<string, System.Collections.IList>();

        private ulong idField;

        private System.Guid gUIDField;

        private uint numberField;

        private string shortNameField;

        private string nameField;

        private System.Nullable<System.DateTime> dateField;

        private sbyte typeField;

        private System.Nullable<byte> skipWeekendField;

        private System.Nullable<sbyte> specifiedMonthField;

        private System.Nullable<sbyte> specifiedDayField;

        private System.Nullable<short> specifiedOffsetField;

        private string specifiedOffsetUnitField;

        private DateTimeCollection manualDatesField;

        private TerritoryCollection territoriesField;

        private Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject _parent;

        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.ElementStyle, ShortHandExpression="IDENTITY10", DeId="1", Description="Datenelement 1")]
        [Torderel.Framework.Dataelements.DataelementAttribute(1, "Torderel.PFB.Contract.Browse.V1_0")]
        [System.ComponentModel.TypeConverterAttribute(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
		public ulong ID
        {
            get
            {
                return this.idField;
            }
            set
            {
                if (value != this.idField )
                {
                    this.idField = value;
                    this.NotifyPropertyChanged("ID");
                }
            }
        }

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		[System.ComponentModel.Browsable(false)]
		public bool GUIDSpecified {
			get {
				return this.GUID != System.Guid.Empty;
			}
			set {
			}
		}

        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style = Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.ElementStyle, ShortHandExpression="GUID", DeId="3", Description="Datenelement 3")]
        [Torderel.Framework.Dataelements.DataelementAttribute(3, "Torderel.PFB.Contract.Browse.V1_0")]
		public System.Guid GUID
        {
            get
            {
                return this.gUIDField;
            }
            set
            {
                if (value != this.gUIDField )
                {
                    this.gUIDField = value;
                    this.NotifyPropertyChanged("GUID");
                }
				this.GUIDSpecified = true;
			}
        }

        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.ElementStyle, ShortHandExpression="MASTERDATANR", DeId="100", Description="Datenelement 100")]
        [Torderel.Framework.Dataelements.DataelementAttribute(100, "Torderel.PFB.Contract.Browse.V1_0")]
        [System.ComponentModel.TypeConverterAttribute(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
		public uint Number
        {
            get
            {
                return this.numberField;
            }
            set
            {
                if (value != this.numberField )
                {
                    this.numberField = value;
                    this.NotifyPropertyChanged("Number");
                }
            }
        }

        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.ElementStyle, ShortHandExpression="MASTERDATASHONA", DeId="101", Description="Datenelement 101")]
        [Torderel.Framework.Dataelements.DataelementAttribute(101, "Torderel.PFB.Contract.Browse.V1_0")]
        [System.ComponentModel.TypeConverterAttribute(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
		public string ShortName
        {
            get
            {
                return this.shortNameField;
            }
            set
            {
                if (value != this.shortNameField )
                {
                    this.shortNameField = value;
                    this.NotifyPropertyChanged("ShortName");
                }
            }
        }

        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.ElementStyle, ShortHandExpression="MASTERDATANAME", DeId="102", Description="Datenelement 102")]
        [Torderel.Framework.Dataelements.DataelementAttribute(102, "Torderel.PFB.Contract.Browse.V1_0")]
        [System.ComponentModel.TypeConverterAttribute(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
		public string Name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                if (value != this.nameField )
                {
                    this.nameField = value;
                    this.NotifyPropertyChanged("Name");
                }
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.ElementStyle, ShortHandExpression="DATETIME", DeId="6", Description="Datenelement 6")]
        [Torderel.Framework.Dataelements.DataelementAttribute(6, "Torderel.PFB.Contract.Browse.V1_0")]
        [System.ComponentModel.TypeConverterAttribute(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
		public System.Nullable<System.DateTime> Date
        {
            get
            {
                return this.dateField;
            }
            set
            {
                if (value != this.dateField)
                {
                    this.dateField = value;
                    this.NotifyPropertyChanged("Date");
                }
            }
        }

        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.ElementStyle, ShortHandExpression="HOLYDAYSPECTYPE", DeId="75", Description="Datenelement 75")]
        [Torderel.Framework.Dataelements.DataelementAttribute(75, "Torderel.PFB.Contract.Browse.V1_0")]
        [System.ComponentModel.TypeConverterAttribute(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
		public sbyte Type
        {
            get
            {
                return this.typeField;
            }
            set
            {
                if (value != this.typeField )
                {
                    this.typeField = value;
                    this.NotifyPropertyChanged("Type");
                }
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.ElementStyle, ShortHandExpression="TRUEFALSEFLAG", DeId="12", Description="Datenelement 12")]
        [Torderel.Framework.Dataelements.DataelementAttribute(12, "Torderel.PFB.Contract.Browse.V1_0")]
        [System.ComponentModel.TypeConverterAttribute(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
		public System.Nullable<byte> SkipWeekend
        {
            get
            {
                return this.skipWeekendField;
            }
            set
            {
                if ((value.Equals(this.skipWeekendField) != true))
                {
                    this.skipWeekendField = value;
                    this.NotifyPropertyChanged("SkipWeekend");
                }
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.ElementStyle, ShortHandExpression="MONTHOFYEAR", DeId="15", Description="Datenelement 15")]
        [Torderel.Framework.Dataelements.DataelementAttribute(15, "Torderel.PFB.Contract.Browse.V1_0")]
        [System.ComponentModel.TypeConverterAttribute(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
		public System.Nullable<sbyte> SpecifiedMonth
        {
            get
            {
                return this.specifiedMonthField;
            }
            set
            {
                if ((value.Equals(this.specifiedMonthField) != true))
                {
                    this.specifiedMonthField = value;
                    this.NotifyPropertyChanged("SpecifiedMonth");
                }
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.ElementStyle, ShortHandExpression="DAYOFMONTH", DeId="14", Description="Datenelement 14")]
        [Torderel.Framework.Dataelements.DataelementAttribute(14, "Torderel.PFB.Contract.Browse.V1_0")]
        [System.ComponentModel.TypeConverterAttribute(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
		public System.Nullable<sbyte> SpecifiedDay
        {
            get
            {
                return this.specifiedDayField;
            }
            set
            {
                if ((value.Equals(this.specifiedDayField) != true))
                {
                    this.specifiedDayField = value;
                    this.NotifyPropertyChanged("SpecifiedDay");
                }
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.ElementStyle, ShortHandExpression="CNT3DIG", DeId="20", Description="Datenelement 20")]
        [Torderel.Framework.Dataelements.DataelementAttribute(20, "Torderel.PFB.Contract.Browse.V1_0")]
        [System.ComponentModel.TypeConverterAttribute(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
		public System.Nullable<short> SpecifiedOffset
        {
            get
            {
                return this.specifiedOffsetField;
            }
            set
            {
                if ((value.Equals(this.specifiedOffsetField) != true))
                {
                    this.specifiedOffsetField = value;
                    this.NotifyPropertyChanged("SpecifiedOffset");
                }
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.ElementStyle, ShortHandExpression="TIMEINTERVALDAY", DeId="13", Description="Datenelement 13")]
        [Torderel.Framework.Dataelements.DataelementAttribute(13, "Torderel.PFB.Contract.Browse.V1_0")]
        [System.ComponentModel.TypeConverterAttribute(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
		public string SpecifiedOffsetUnit
        {
            get
            {
                return this.specifiedOffsetUnitField;
            }
            set
            {
                if (value != this.specifiedOffsetUnitField )
                {
                    this.specifiedOffsetUnitField = value;
                    this.NotifyPropertyChanged("SpecifiedOffsetUnit");
                }
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("ManualDate", IsNullable = false)]
        public DateTimeCollection ManualDates
        {
            get
            {
                return this.manualDatesField;
            }
            set
            {
                this.manualDatesField = value;
                if ((value != null))
                {
                    value.Parent = this;
                }
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable = false)]
        public TerritoryCollection Territories
        {
            get
            {
                return this.territoriesField;
            }
            set
            {
                this.territoriesField = value;
                if ((value != null))
                {
                    value.Parent = this;
                }
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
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

        public virtual System.Collections.IList GetCollection(string key)
        {
            return SddHelper.GetCollection(this, this.collectionDictionary, key);
        }

        public virtual void AddCollection(string key, System.Collections.IList collection)
        {
            if (!this.collectionDictionary.ContainsKey(key))
            {
                this.collectionDictionary.Add(key, collection);
            }
        }

        public virtual void NotifyPropertyChanged(string info)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(info));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://xml.torderel.de/pfb/browse/v01")]
    [System.ComponentModel.TypeDescriptionProviderAttribute(typeof(Torderel.Sdd.BusinessCore.Interfaces.TypeDescription.SddHyperTypeDescriptionProvider))]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class StateOfWork : Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject, System.ComponentModel.INotifyPropertyChanged
    {
        private System.Collections.Generic.Dictionary<string, System.Collections.IList> collectionDictionary = new System.Collections.Generic.Dictionary<string, System.Collections.IList>();

        private ulong idField;

        private System.Guid gUIDField;

        private uint numberField;

        private string nameField;

        private string descriptionField;

        private byte isUsedField;

        private Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject _parent;

        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style = Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.ElementStyle, ShortHandExpression="IDENTITY10", DeId = "1", Description = "Datenelement 1")]
        [Torderel.Framework.Dataelements.DataelementAttribute(1, "Torderel.PFB.Contract.Browse.V1_0")]
        [System.ComponentModel.TypeConverterAttribute(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
		public ulong ID
        {
            get
            {
                return this.idField;
            }
            set
            {
                if (value != this.idField)
                {
                    this.idField = value;
                    this.NotifyPropertyChanged("ID");
                }
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.Browsable(false)]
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

        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style = Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.ElementStyle, ShortHandExpression="GUID", DeId = "3", Description = "Datenelement 3")]
        [Torderel.Framework.Dataelements.DataelementAttribute(3, "Torderel.PFB.Contract.Browse.V1_0")]
        public System.Guid GUID
        {
            get
            {
                return this.gUIDField;
            }
            set
            {
                if (value != this.gUIDField)
                {
                    this.gUIDField = value;
                    this.NotifyPropertyChanged("GUID");
                }
                this.GUIDSpecified = true;
            }
        }

        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.ElementStyle, ShortHandExpression="MASTERDATANR", DeId="100", Description="Datenelement 100")]
        [Torderel.Framework.Dataelements.DataelementAttribute(100, "Torderel.PFB.Contract.Browse.V1_0")]
        [System.ComponentModel.TypeConverterAttribute(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
		public uint Number
        {
            get
            {
                return this.numberField;
            }
            set
            {
                if (value != this.numberField)
                {
                    this.numberField = value;
                    this.NotifyPropertyChanged("Number");
                }
            }
        }

        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.ElementStyle, ShortHandExpression="MASTERDATANAME", DeId="102", Description="Datenelement 102")]
        [Torderel.Framework.Dataelements.DataelementAttribute(102, "Torderel.PFB.Contract.Browse.V1_0")]
        [System.ComponentModel.TypeConverterAttribute(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
		public string Name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                if (value != this.nameField)
                {
                    this.nameField = value;
                    this.NotifyPropertyChanged("Name");
                }
            }
        }

        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.ElementStyle, ShortHandExpression="MASTERDATADESC", DeId="105", Description="Datenelement 105")]
        [Torderel.Framework.Dataelements.DataelementAttribute(105, "Torderel.PFB.Contract.Browse.V1_0")]
        [System.ComponentModel.TypeConverterAttribute(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
		public string Description
        {
            get
            {
                return this.descriptionField;
            }
            set
            {
                if (value != this.descriptionField)
                {
                    this.descriptionField = value;
                    this.NotifyPropertyChanged("Description");
                }
            }
        }

        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.ElementStyle, ShortHandExpression="TRUEFALSEFLAG", DeId="12", Description="Datenelement 12")]
        [Torderel.Framework.Dataelements.DataelementAttribute(12, "Torderel.PFB.Contract.Browse.V1_0")]
        [System.ComponentModel.TypeConverterAttribute(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
		public byte IsUsed
        {
            get
            {
                return this.isUsedField;
            }
            set
            {
                if (value != this.isUsedField)
                {
                    this.isUsedField = value;
                    this.NotifyPropertyChanged("IsUsed");
                }
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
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

        public virtual System.Collections.IList GetCollection(string key)
        {
            return SddHelper.GetCollection(this, this.collectionDictionary, key);
        }

        public virtual void AddCollection(string key, System.Collections.IList collection)
        {
            if (!this.collectionDictionary.ContainsKey(key))
            {
                this.collectionDictionary.Add(key, collection);
            }
        }

        public virtual void NotifyPropertyChanged(string info)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(info));
            }
        }
    }
}
