namespace PeldeRel.Pea.PlugIn.Sdd.Data.Sdd
{
    /// <remarks/> 
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://xml.torderel.de/SDD/v01_2", TypeName = "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.BankkontoTypBank")]
    [System.ComponentModel.DesignerCategory("code")]
    [global::System.ComponentModel.TypeDescriptionProvider(typeof(global::Torderel.Sdd.BusinessCore.Interfaces.TypeDescription.SddHyperTypeDescriptionProvider))]
    [Torderel.Framework.Validation.ValidationKeyAttribute("PeldeRel.Pea.PlugIn.Sdd.Data.BankkontoTypBank")]
    [global::System.Xml.Serialization.XmlSerializerAssemblyAttribute()]
    public class BankkontoTypBank : Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject, System.ComponentModel.INotifyPropertyChanged
    {
        private BankkontoTypBankAT atField;

        private System.Guid idField;

        private System.Guid filialeIDField;

        private Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject _parent;
        /// <remarks/>
        public BankkontoTypBankAT AT
        {
            get
            {
                return this.atField;
            }
			set
            {
				this.atField = value;
				if (value != null)
				{
					ManageObjectState(AktionArt.Aendern, false);
					value.Parent = this;
				}
			}
        }

		[System.Xml.Serialization.XmlIgnore()]
		[System.ComponentModel.Browsable(false)]
		public bool IDSpecified
        {
            get
            {
                return this.ID != System.Guid.Empty;
            }
            set
            {

            }
        }

		/// <remarks/>
		[System.Xml.Serialization.XmlAttribute()]
		[global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style = global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.GuidTyp, ShortHandExpression = "GUID", DeId = "2358", Description = "Datenelement 2358")]
		[global::Torderel.Framework.Dataelements.DataelementAttribute(2358, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
		public System.Guid ID
        {
            get
            {
                return this.idField;
            }
			set
            {
				if (value != ID)
				{
					ManageObjectState(AktionArt.Aendern, false);
					this.idField = value;
					NotifyPropertyChanged("ID");
				}
				IDSpecified = true;
			}
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        public bool IsBankDefined
        {
            get
            {
                return ID != System.Guid.Empty;
            }
        }
                
		[System.Xml.Serialization.XmlIgnore()]
		[System.ComponentModel.Browsable(false)]
		public bool FilialeIDSpecified
        {
            get
            {
                return this.FilialeID != System.Guid.Empty;
            }
            set
            {

            }
        }

		/// <remarks/>
		[System.Xml.Serialization.XmlAttribute()]
		[global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style = global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.StringTyp, ShortHandExpression = "GUID", DeId = "2358", Description = "Datenelement 2358")]
		[global::Torderel.Framework.Dataelements.DataelementAttribute(2358, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
		public System.Guid FilialeID
        {
            get
            {
                return this.filialeIDField;
            }
			set
            {
				if (value != FilialeID)
				{
					ManageObjectState(AktionArt.Aendern, false);
					this.filialeIDField = value;
					NotifyPropertyChanged("FilialeID");
				}
				FilialeIDSpecified = true;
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

        /// <summary>
        /// Liefert den Bank mit der definierten ID. Sollte keine Bank vorhanden sein, wird null geliefert.
        /// </summary>
        /// <returns>Das Bankobjekt, falls die ID eine Bank referenziert, ansonsten null.</returns>
        public BankTyp GetBankByID()
        {
            if (ID == System.Guid.Empty)
                return null;
            if (this.Parent == null)
                return null;
            return ((BankTypCollection)this.Parent.GetCollection("PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.BankTyp")).GetByID(ID); // Hart kodiert, da fuer andere sinnvolle Verwendung in den Schluesseltabellendateien vorgesehen. Achtung bei Aenderungen und Xslt reviewen!
        }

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
