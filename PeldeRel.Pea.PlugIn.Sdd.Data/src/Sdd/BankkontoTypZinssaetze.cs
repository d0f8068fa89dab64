namespace PeldeRel.Pea.PlugIn.Sdd.Data.Sdd
{
    /// <remarks/> 
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://xml.torderel.de/SDD/v01_2", TypeName = "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.BankkontoTypZinssaetze")]
    [System.ComponentModel.DesignerCategory("code")]
    [global::System.ComponentModel.TypeDescriptionProvider(typeof(global::Torderel.Sdd.BusinessCore.Interfaces.TypeDescription.SddHyperTypeDescriptionProvider))]
    [Torderel.Framework.Validation.ValidationKeyAttribute("PeldeRel.Pea.PlugIn.Sdd.Data.BankkontoTypZinssaetze")]
    [global::System.Xml.Serialization.XmlSerializerAssemblyAttribute()]
    public class BankkontoTypZinssaetze : Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject, System.ComponentModel.INotifyPropertyChanged
    {
        private decimal? sollzinsField;

        private bool sollzinsFieldSpecified;

        private decimal? habenzinsField;

        private bool habenzinsFieldSpecified;

        private decimal? ueberziehungszinsField;

        private bool ueberziehungszinsFieldSpecified;

        private Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject _parent;
        /// <remarks/>
        [System.Xml.Serialization.XmlElement(IsNullable = true)]
		[global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style = global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.NullableTyp3, ShortHandExpression = "PROZR3_3", DeId = "2789", Description = "Datenelement 2789")]
		[global::Torderel.Framework.Dataelements.DataelementAttribute(2789, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
		[global::System.ComponentModel.TypeConverter(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
		public decimal? Sollzins
        {
            get
            {
                return this.sollzinsField;
            }
			set
            {
				if (value != Sollzins)
				{
					ManageObjectState(AktionArt.Aendern, false);
					this.sollzinsField = value;
					NotifyPropertyChanged("Sollzins");
				}
				SollzinsSpecified = true;
			}
        }

		/// <remarks/>
		[System.Xml.Serialization.XmlIgnore]
        public bool SollzinsSpecified
        {
            get
            {
                return this.sollzinsFieldSpecified;
            }
            set
            {
                this.sollzinsFieldSpecified = value;
            }
        }

		/// <remarks/>
		[System.Xml.Serialization.XmlElement(IsNullable = true)]
		[global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style = global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.NullableTyp3, ShortHandExpression = "PROZR3_3", DeId = "2789", Description = "Datenelement 2789")]
		[global::Torderel.Framework.Dataelements.DataelementAttribute(2789, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
		[global::System.ComponentModel.TypeConverter(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
		public decimal? Habenzins
        {
            get
            {
                return this.habenzinsField;
            }
			set
            {
				if (value != Habenzins)
				{
					ManageObjectState(AktionArt.Aendern, false);
					this.habenzinsField = value;
					NotifyPropertyChanged("Habenzins");
				}
				HabenzinsSpecified = true;
			}
        }

		/// <remarks/>
		[System.Xml.Serialization.XmlIgnore]
        public bool HabenzinsSpecified
        {
            get
            {
                return this.habenzinsFieldSpecified;
            }
            set
            {
                this.habenzinsFieldSpecified = value;
            }
        }

		/// <remarks/>
		[System.Xml.Serialization.XmlElement(IsNullable = true)]
		[global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style = global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.NullableTyp3, ShortHandExpression = "PROZR3_3", DeId = "2789", Description = "Datenelement 2789")]
		[global::Torderel.Framework.Dataelements.DataelementAttribute(2789, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
		[global::System.ComponentModel.TypeConverter(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
		public decimal? Ueberziehungszins
        {
            get
            {
                return this.ueberziehungszinsField;
            }
			set
            {
				if (value != Ueberziehungszins)
				{
					ManageObjectState(AktionArt.Aendern, false);
					this.ueberziehungszinsField = value;
					NotifyPropertyChanged("Ueberziehungszins");
				}
				UeberziehungszinsSpecified = true;
			}
        }

		/// <remarks/>
		[System.Xml.Serialization.XmlIgnore]
        public bool UeberziehungszinsSpecified
        {
            get
            {
                return this.ueberziehungszinsFieldSpecified;
            }
            set
            {
                this.ueberziehungszinsFieldSpecified = value;
            }
        }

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

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        private System.Collections.Generic.Dictionary<string, System.Collections.IList> collectionDictionary = new System.Collections.Generic.Dictionary<string, System.Collections.IList>();

        public virtual System.Collections.IList GetCollection(string key)
        {
           return SddHelper.GetCollection(this, collectionDictionary, key);
        }

        public virtual void AddCollection(string key, System.Collections.IList collection)
        {
            if (!collectionDictionary.ContainsKey(key))
                collectionDictionary.Add(key, collection);
        }

        
        public virtual void NotifyPropertyChanged(string info)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(info));
        }
        
        public virtual void ManageObjectState(AktionArt typ, bool undo)
        {
          SddHelper.SetAction(typ,undo,this);
        }
        
    }
}
