namespace PeldeRel.Pea.PlugIn.Sdd.Data.Sdd
{
    /// <remarks/> 
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://xml.torderel.de/SDD/v01_2", TypeName = "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.HistorieBankkonto")]
    [System.ComponentModel.DesignerCategory("code")]
    [global::System.ComponentModel.TypeDescriptionProvider(typeof(global::Torderel.Sdd.BusinessCore.Interfaces.TypeDescription.SddHyperTypeDescriptionProvider))]
    [Torderel.Framework.Validation.ValidationKeyAttribute("PeldeRel.Pea.PlugIn.Sdd.Data.HistorieBankkonto")]
    [global::System.Xml.Serialization.XmlSerializerAssemblyAttribute()]
    public class HistorieBankkonto : HistorieTyp, System.ComponentModel.INotifyPropertyChanged, System.ICloneable, System.ComponentModel.IEditableObject, Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDeleteableObject
    {
        private HistorieBankkontoZusatzdatenKreditlinieCollection zusatzdatenKreditlinieField;

        private HistorieBankkontoZinssaetzeSollzinsCollection zinssaetzeSollzinsField;

        private HistorieBankkontoZinssaetzeHabenzinsCollection zinssaetzeHabenzinsField;

        private HistorieBankkontoZinssaetzeUeberziehungszinsCollection zinssaetzeUeberziehungszinsField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElement("Zusatzdaten.Kreditlinie")]
        public HistorieBankkontoZusatzdatenKreditlinieCollection ZusatzdatenKreditlinie
        {
            get
            {
                return this.zusatzdatenKreditlinieField;
            }
			set
            {
				this.zusatzdatenKreditlinieField = value;
				if (value != null)
				{
					ManageObjectState(AktionArt.Aendern, false);
					value.Parent = this;
				}
			}
        }

		/// <remarks/>
		[System.Xml.Serialization.XmlElement("Zinssaetze.Sollzins")]
        public HistorieBankkontoZinssaetzeSollzinsCollection ZinssaetzeSollzins
        {
            get
            {
                return this.zinssaetzeSollzinsField;
            }
			set
            {
				this.zinssaetzeSollzinsField = value;
				if (value != null)
				{
					ManageObjectState(AktionArt.Aendern, false);
					value.Parent = this;
				}
			}
        }

		/// <remarks/>
		[System.Xml.Serialization.XmlElement("Zinssaetze.Habenzins")]
        public HistorieBankkontoZinssaetzeHabenzinsCollection ZinssaetzeHabenzins
        {
            get
            {
                return this.zinssaetzeHabenzinsField;
            }
			set
            {
				this.zinssaetzeHabenzinsField = value;
				if (value != null)
				{
					ManageObjectState(AktionArt.Aendern, false);
					value.Parent = this;
				}
			}
        }

		/// <remarks/>
		[System.Xml.Serialization.XmlElement("Zinssaetze.Ueberziehungszins")]
        public HistorieBankkontoZinssaetzeUeberziehungszinsCollection ZinssaetzeUeberziehungszins
        {
            get
            {
                return this.zinssaetzeUeberziehungszinsField;
            }
			set
            {
				this.zinssaetzeUeberziehungszinsField = value;
				if (value != null)
				{
					ManageObjectState(AktionArt.Aendern, false);
					value.Parent = this;
				}
			}
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        [System.ComponentModel.Browsable(false)]
        public override Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject Parent
        {
            get
            {
                return base.Parent;
            }
            set
            {
                base.Parent = value;
            }
        }
        
        private System.Collections.Generic.Dictionary<string, System.Collections.IList> collectionDictionary = new System.Collections.Generic.Dictionary<string, System.Collections.IList>();

        public override System.Collections.IList GetCollection(string key)
        {
           return SddHelper.GetCollection(this, collectionDictionary, key);
        }

        public override void AddCollection(string key, System.Collections.IList collection)
        {
            if (!collectionDictionary.ContainsKey(key))
                collectionDictionary.Add(key, collection);
        }

        
        public override void NotifyPropertyChanged(string info)
        {
            base.NotifyPropertyChanged(info);
        }

       private HistorieBankkonto _clone = null;
        public override object Clone()
        {
            if (_clone == null)
                return SddHelper.Clone(this);
            return _clone;
        }
        public override void BeginEdit()
        {
            if (_clone == null)
                _clone = (HistorieBankkonto)Clone();
        }
        
        public override void EndEdit()
        {
            _clone = null;
        }
        
        public override void CancelEdit()
        {
            SddHelper.Copy(_clone, this);
            _clone = null;
            ManageObjectState(AktionArt.Aendern, true);
        }

        public override void ManageObjectState(AktionArt typ, bool undo)
        {
          SddHelper.SetAction(typ,undo,this);
        }

        public override void Delete()
        {
          System.Collections.IList list = GetCollection("PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.HistorieBankkonto");
          if (list != null)
            list.Remove(this);
        }
        
    }
}
