namespace Torderel.PeldeRel.Shared.Base.Data.DataProvider.PFB.Contract.Browse.V1_0{
	/// <summary>
	/// Office Official Notice Position
	/// </summary>
	[System.SerializableAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.torderel.de/pfb/browse/v01")]
	[System.ComponentModel.TypeDescriptionProvider(typeof(Torderel.Sdd.BusinessCore.Interfaces.TypeDescription.SddHyperTypeDescriptionProvider))]
	public class OfficeOfficialNoticePosition : Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject, System.ComponentModel.INotifyPropertyChanged {
		
		private ulong idField;
		
		private int taxTextNumberField;
		
		private string taxTextNameField;
		
		private decimal? officialNoticeValueField;
		
		private decimal? declarationValueField;
		
		private string currencyUnitField;
		
		private string currencyUnitShortField;
		
		/// <summary>
		/// ID
		/// </summary>
		[Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.SingleValue, ShortHandExpression="IDENTITY10", DeId="1", Description="Datenelement 1")]
		[Torderel.Framework.Dataelements.DataelementAttribute(1, "Torderel.PFB.Contract.Browse.V1_0")]
		[System.ComponentModel.TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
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
		/// Tax Text Number
		/// </summary>
		[Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.SingleValue, ShortHandExpression="FLDNR8", DeId="50017", Description="Datenelement 50017")]
		[Torderel.Framework.Dataelements.DataelementAttribute(50017, "Torderel.PFB.Contract.Browse.V1_0")]
		[System.ComponentModel.TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
		public int TaxTextNumber {
			get {
				return this.taxTextNumberField;
			}
			set {
				if ((value != this.TaxTextNumber)) {
					this.taxTextNumberField = value;
					this.NotifyPropertyChanged("TaxTextNumber");
				}
			}
		}
		
		/// <summary>
		/// Tax Text Name
		/// </summary>
		[Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.SingleValue, ShortHandExpression="NAME255", DeId="9255", Description="Datenelement 9255")]
		[Torderel.Framework.Dataelements.DataelementAttribute(9255, "Torderel.PFB.Contract.Browse.V1_0")]
		[System.ComponentModel.TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
		public string TaxTextName {
			get {
				return this.taxTextNameField;
			}
			set {
				if ((value != this.TaxTextName)) {
					this.taxTextNameField = value;
					this.NotifyPropertyChanged("TaxTextName");
				}
			}
		}
		
		/// <summary>
		/// Official Notice Value
		/// </summary>
		[Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.SingleValue, ShortHandExpression="MONEY_14.2", DeId="30", Description="Datenelement 30")]
		[Torderel.Framework.Dataelements.DataelementAttribute(30, "Torderel.PFB.Contract.Browse.V1_0")]
		[System.ComponentModel.TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
		[System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
		public decimal? OfficialNoticeValue {
			get {
				return this.officialNoticeValueField;
			}
			set {
				if ((value != this.OfficialNoticeValue)) {
					this.officialNoticeValueField = value;
					this.NotifyPropertyChanged("OfficialNoticeValue");
				}
			}
		}
		
		/// <summary>
		/// Declaration Value
		/// </summary>
		[Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.SingleValue, ShortHandExpression="MONEY_14.2", DeId="30", Description="Datenelement 30")]
		[Torderel.Framework.Dataelements.DataelementAttribute(30, "Torderel.PFB.Contract.Browse.V1_0")]
		[System.ComponentModel.TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
		[System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
		public decimal? DeclarationValue {
			get {
				return this.declarationValueField;
			}
			set {
				if ((value != this.DeclarationValue)) {
					this.declarationValueField = value;
					this.NotifyPropertyChanged("DeclarationValue");
				}
			}
		}
		
		/// <summary>
		/// Currency Unit
		/// </summary>
		[Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.SingleValue, ShortHandExpression="WKZ", DeId="50021", Description="Datenelement 50021")]
		[Torderel.Framework.Dataelements.DataelementAttribute(50021, "Torderel.PFB.Contract.Browse.V1_0")]
		[System.ComponentModel.TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
		[System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
		public string CurrencyUnit {
			get {
				return this.currencyUnitField;
			}
			set {
				if ((value != this.CurrencyUnit)) {
					this.currencyUnitField = value;
					this.NotifyPropertyChanged("CurrencyUnit");
				}
			}
		}
		
		/// <summary>
		/// Currency Unit Short
		/// </summary>
		[Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.SingleValue, ShortHandExpression="WKZ", DeId="50021", Description="Datenelement 50021")]
		[Torderel.Framework.Dataelements.DataelementAttribute(50021, "Torderel.PFB.Contract.Browse.V1_0")]
		[System.ComponentModel.TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
		[System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
		public string CurrencyUnitShort {
			get {
				return this.currencyUnitShortField;
			}
			set {
				if ((value != this.CurrencyUnitShort)) {
					this.currencyUnitShortField = value;
					this.NotifyPropertyChanged("CurrencyUnitShort");
				}
			}
		}
	
#pragma warning disable 67
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
#pragma warning restore 67

        private System.Collections.Generic.Dictionary<string, System.Collections.IList> collectionDictionary = new System.Collections.Generic.Dictionary<string, System.Collections.IList>();
        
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

        
        private Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject _parent;

        [System.Xml.Serialization.XmlIgnore()]
        [System.ComponentModel.Browsable(false)]
        public virtual Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject Parent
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

        public virtual void NotifyPropertyChanged(string info) 
        {
            if ((this.PropertyChanged != null)) {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(info));
            }
        }
    }
}
