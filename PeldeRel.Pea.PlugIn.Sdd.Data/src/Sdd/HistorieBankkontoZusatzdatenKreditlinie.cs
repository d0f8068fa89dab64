namespace PeldeRel.Pea.PlugIn.Sdd.Data.Sdd
{
    /// <remarks/> 
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://xml.torderel.de/SDD/v01_2", TypeName = "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.HistorieBankkontoZusatzdatenKreditlinie")]
    [System.ComponentModel.DesignerCategory("code")]
    [global::System.ComponentModel.TypeDescriptionProvider(typeof(global::Torderel.Sdd.BusinessCore.Interfaces.TypeDescription.SddHyperTypeDescriptionProvider))]
    [Torderel.Framework.Validation.ValidationKeyAttribute("PeldeRel.Pea.PlugIn.Sdd.Data.HistorieBankkontoZusatzdatenKreditlinie")]
    [global::System.Xml.Serialization.XmlSerializerAssemblyAttribute()]
    public class HistorieBankkontoZusatzdatenKreditlinie : Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject, System.ComponentModel.INotifyPropertyChanged, System.ICloneable, System.ComponentModel.IEditableObject, Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDeleteableObject
    {
        private System.Nullable<System.DateTime> gueltigVonField;

        private System.Nullable<System.DateTime> gueltigBisField;

        private decimal? wertField;

        private Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject _parent;
        /// <remarks/>
        [System.Xml.Serialization.XmlElement(DataType = "date", IsNullable = true)]
        public System.Nullable<System.DateTime> GueltigVon
        {
            get
            {
                return this.gueltigVonField;
            }
			set
            {
				if(value != GueltigVon)
				{
					ManageObjectState(AktionArt.Aendern, false);
					this.gueltigVonField = value;
					NotifyPropertyChanged("GueltigVon");
					
				}
			}
        }

		/// <remarks/>
		[System.Xml.Serialization.XmlElement(DataType = "date", IsNullable = true)]
        public System.Nullable<System.DateTime> GueltigBis
        {
            get
            {
                return this.gueltigBisField;
            }
			set
            {
				if(value != GueltigBis)
				{
					ManageObjectState(AktionArt.Aendern, false);
					this.gueltigBisField = value;
					NotifyPropertyChanged("GueltigBis");
					
				}
			}
        }

		/// <remarks/>
		[System.Xml.Serialization.XmlElement(IsNullable = true)]
        public decimal? Wert
        {
            get
            {
                return this.wertField;
            }
			set
            {
				if(value != Wert)
				{
					ManageObjectState(AktionArt.Aendern, false);
					this.wertField = value;
					NotifyPropertyChanged("Wert");
					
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

       private HistorieBankkontoZusatzdatenKreditlinie _clone = null;
        public virtual object Clone()
        {
            return SddHelper.Clone(this);
        }
        public virtual void BeginEdit()
        {
            if (_clone == null)
                _clone = (HistorieBankkontoZusatzdatenKreditlinie)Clone();
        }
        
        public virtual void EndEdit()
        {
            _clone = null;
        }
        
        public virtual void CancelEdit()
        {
            SddHelper.Copy(_clone, this);
            _clone = null;
            ManageObjectState(AktionArt.Aendern, true);
        }

        public virtual void ManageObjectState(AktionArt typ, bool undo)
        {
          SddHelper.SetAction(typ,undo,this);
        }

        public virtual void Delete()
        {
          System.Collections.IList list = GetCollection("PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.HistorieBankkontoZusatzdatenKreditlinie");
          if (list != null)
            list.Remove(this);
        }
        
    }
}
