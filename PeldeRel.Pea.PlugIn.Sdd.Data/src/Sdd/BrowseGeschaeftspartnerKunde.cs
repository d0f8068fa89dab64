namespace PeldeRel.Pea.PlugIn.Sdd.Data.Sdd {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.torderel.de/SDD/Browse/v01_2", TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.BrowseGeschaeftspartnerKunde")]
    [System.ComponentModel.TypeDescriptionProviderAttribute(typeof(Torderel.Sdd.BusinessCore.Interfaces.TypeDescription.SddHyperTypeDescriptionProvider))]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlSerializerAssemblyAttribute()]
    public class BrowseGeschaeftspartnerKunde : global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        private string nummerField;
        
        private byte typField;
        
        private bool typFieldSpecified;
        
        private string fremdLieferantnummerField;
        
        private System.Nullable<uint> debitorKontonummerField;
        
        private string notizField;
        
        private global::PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.BrowseKontaktExtended kontaktField;
        
        private System.Guid idField;
        
        private System.Guid firmenIDField;
        
        private byte statusField;
        
        private System.DateTime aenderungsTimestampField;
        
        private global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject _parent;
        
        private global::System.Collections.Generic.Dictionary<string, global::System.Collections.IList> collectionDictionary =
            new global::System.Collections.Generic.Dictionary<string, global::System.Collections.IList>();
        [global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(DeId = "1675" , ShortHandExpression = "KUNDENNR" , Style = global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Content, Description = "Datenelement 1675")]
        [global::System.ComponentModel.TypeConverter(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        [global::Torderel.Framework.Dataelements.Dataelement(1675, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        public string Nummer {
            get {
                return this.nummerField;
            }
            set {
                if (!(string.Equals((value), (this.Nummer)))) {
                    this.nummerField = value;
                    this.NotifyPropertyChanged("Nummer");
                }
            }
        }
        
        [global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(DeId = "2771" , ShortHandExpression = "KUNDETYP" , Style = global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Content, Description = "Datenelement 2771")]
        [global::System.ComponentModel.TypeConverter(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        [global::Torderel.Framework.Dataelements.Dataelement(2771, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        public byte Typ {
            get {
                return this.typField;
            }
            set {
                if (!(byte.Equals((value), (this.Typ)))) {
                    this.typField = value;
                    this.NotifyPropertyChanged("Typ");
                }
                this.TypSpecified = true;
            }
        }
        
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TypSpecified {
            get {
                return this.typFieldSpecified;
            }
            set {
                this.typFieldSpecified = value;
            }
        }
        
        [global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(DeId = "1675" , ShortHandExpression = "KUNDENNR" , Style = global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Attribute, Description = "Datenelement 1675")]
        [global::System.ComponentModel.TypeConverter(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        [global::Torderel.Framework.Dataelements.Dataelement(1675, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string FremdLieferantnummer {
            get {
                return this.fremdLieferantnummerField;
            }
            set {
                if (!(string.Equals((value), (this.FremdLieferantnummer)))) {
                    this.fremdLieferantnummerField = value;
                    this.NotifyPropertyChanged("FremdLieferantnummer");
                }
            }
        }
        
        [global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(DeId = "262" , ShortHandExpression = "KONTONR" , Style = global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Attribute, Description = "Datenelement 262")]
        [global::System.ComponentModel.TypeConverter(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        [global::Torderel.Framework.Dataelements.Dataelement(262, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<uint> DebitorKontonummer {
            get {
                return this.debitorKontonummerField;
            }
            set {
                if (!((value)
                            .Equals(this.DebitorKontonummer))) {
                    this.debitorKontonummerField = value;
                    this.NotifyPropertyChanged("DebitorKontonummer");
                }
            }
        }
        
        [global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(DeId = "1022" , ShortHandExpression = "BEM255" , Style = global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Attribute, Description = "Datenelement 1022")]
        [global::System.ComponentModel.TypeConverter(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        [global::Torderel.Framework.Dataelements.Dataelement(1022, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string Notiz {
            get {
                return this.notizField;
            }
            set {
                if (!(string.Equals((value), (this.Notiz)))) {
                    this.notizField = value;
                    this.NotifyPropertyChanged("Notiz");
                }
            }
        }
        
        public global::PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.BrowseKontaktExtended Kontakt {
            get {
                return this.kontaktField;
            }
            set {
                this.kontaktField = value;
                if ((value != null)) {value.Parent = this;}
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IDSpecified {
            get {
                return (this.ID != System.Guid.Empty);
            }
            set {
            }
        }
        
        [global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(DeId = "2358" , ShortHandExpression = "GUID" , Style = global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Attribute, Description = "Datenelement 2358")]
        [global::Torderel.Framework.Dataelements.Dataelement(2358, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public System.Guid ID {
            get {
                return this.idField;
            }
            set {
                if (!((value).Equals(this.ID))) {
                    this.idField = value;
                    this.NotifyPropertyChanged("ID");
                }
                this.IDSpecified = true;
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FirmenIDSpecified {
            get {
                return (this.FirmenID != System.Guid.Empty);
            }
            set {
            }
        }
        
        [global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(DeId = "2358" , ShortHandExpression = "GUID" , Style = global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Attribute, Description = "Datenelement 2358")]
        [global::Torderel.Framework.Dataelements.Dataelement(2358, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public System.Guid FirmenID {
            get {
                return this.firmenIDField;
            }
            set {
                if (!((value).Equals(this.FirmenID))) {
                    this.firmenIDField = value;
                    this.NotifyPropertyChanged("FirmenID");
                }
                this.FirmenIDSpecified = true;
            }
        }
        
        [global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(DeId = "2024" , ShortHandExpression = "MDTSTAT" , Style = global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Attribute, Description = "Datenelement 2024")]
        [global::System.ComponentModel.TypeConverter(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        [global::Torderel.Framework.Dataelements.Dataelement(2024, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public byte Status {
            get {
                return this.statusField;
            }
            set {
                if (!(byte.Equals((value), (this.Status)))) {
                    this.statusField = value;
                    this.NotifyPropertyChanged("Status");
                }
            }
        }
        
        [global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(DeId = "692" , ShortHandExpression = "TIME_S" , Style = global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Attribute, Description = "Datenelement 692")]
        [global::System.ComponentModel.TypeConverter(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        [global::Torderel.Framework.Dataelements.Dataelement(692, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime AenderungsTimestamp {
            get {
                return this.aenderungsTimestampField;
            }
            set {
                if (!((value)
                            .Equals(this.AenderungsTimestamp))) {
                    this.aenderungsTimestampField = value;
                    this.NotifyPropertyChanged("AenderungsTimestamp");
                }
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public virtual global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject Parent {
            get {
                return this._parent;
            }
            set {
                this._parent = value;
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        public virtual global::System.Collections.IList GetCollection(string key)
        {
            return SddHelper.GetCollection(this, this.collectionDictionary, key);
        }
        
        public virtual void AddCollection(string key, global::System.Collections.IList collection)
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
