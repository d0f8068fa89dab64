namespace PeldeRel.Pea.PlugIn.Sdd.Data.Sdd
{
    /// <remarks/> 
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://xml.torderel.de/SDD/v01_2", TypeName = "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.BankkontoTypBankAT")]
    [System.ComponentModel.DesignerCategory("code")]
    [global::System.ComponentModel.TypeDescriptionProvider(typeof(global::Torderel.Sdd.BusinessCore.Interfaces.TypeDescription.SddHyperTypeDescriptionProvider))]
    [Torderel.Framework.Validation.ValidationKeyAttribute("PeldeRel.Pea.PlugIn.Sdd.Data.BankkontoTypBankAT")]
    [global::System.Xml.Serialization.XmlSerializerAssemblyAttribute()]
    public class BankkontoTypBankAT : Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject, System.ComponentModel.INotifyPropertyChanged
    {
        private string bankkennungField;

        private string absenderkennungField;

        private Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject _parent;
        /// <remarks/>
        [System.Xml.Serialization.XmlElement(IsNullable = true)]
		[global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style = global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.StringTyp, ShortHandExpression = "BEZ35", DeId = "805", Description = "Datenelement 805")]
		[global::Torderel.Framework.Dataelements.DataelementAttribute(805, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
		[global::System.ComponentModel.TypeConverter(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
		public string Bankkennung
        {
            get
            {
                return this.bankkennungField;
            }
			set
            {
				if (value != Bankkennung)
				{
					ManageObjectState(AktionArt.Aendern, false);
					this.bankkennungField = value;
					NotifyPropertyChanged("Bankkennung");
				}
			}
        }

		/// <remarks/>
		[System.Xml.Serialization.XmlElement(IsNullable = true)]
		[global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style = global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.StringTyp, ShortHandExpression = "BEZ35", DeId = "805", Description = "Datenelement 805")]
		[global::Torderel.Framework.Dataelements.DataelementAttribute(805, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
		[global::System.ComponentModel.TypeConverter(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
		public string Absenderkennung
        {
            get
            {
                return this.absenderkennungField;
            }
			set
            {
				if (value != Absenderkennung)
				{
					ManageObjectState(AktionArt.Aendern, false);
					this.absenderkennungField = value;
					NotifyPropertyChanged("Absenderkennung");
				}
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
