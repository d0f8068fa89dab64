namespace PeldeRel.Pea.PlugIn.Sdd.Data.Sdd {
    /// <summary>
    /// Dieser Type enthaelt alle Informationen zu einer SDD-Anschrift.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.torderel.de/SDD/Browse/v01_2", TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.BrowseAnschriftBasis")]
    [System.ComponentModel.TypeDescriptionProvider(typeof(Torderel.Sdd.BusinessCore.Interfaces.TypeDescription.SddHyperTypeDescriptionProvider))]
    [System.Xml.Serialization.XmlSerializerAssembly()]
    public class BrowseAnschriftBasis : Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject, System.ComponentModel.INotifyPropertyChanged {
        /// <summary>
        /// Datenobjekt    : Anschrift
        /// Entwicklername : DATUM_VON
        /// Datenelement   : 12
        /// </summary>
        private System.Nullable<System.DateTime> datumVonField;
        
        private bool datumVonFieldSpecified;
        
        /// <summary>
        /// Datenobjekt    : Anschrift
        /// Entwicklername : DATUM_BIS
        /// Datenelement   : 12
        /// </summary>
        private System.Nullable<System.DateTime> datumBisField;
        
        private bool datumBisFieldSpecified;
        
        /// <summary>
        /// Datenobjekt    : Anschrift
        /// Entwicklername : STRASSE
        /// Datenelement   : 2367
        /// </summary>
        private string strasseField;
        
        /// <summary>
        /// Datenobjekt    : Anschrift
        /// Entwicklername : POSTFACH
        /// Datenelement   : 39
        /// </summary>
        private string postfachField;
        
        /// <summary>
        /// Datenobjekt    : Anschrift
        /// Entwicklername : PLZ
        /// Datenelement   : 2711
        /// </summary>
        private string pLZField;
        
        /// <summary>
        /// Datenobjekt    : Anschrift
        /// Entwicklername : ORT
        /// Datenelement   : 2330
        /// </summary>
        private string ortField;
        
        /// <summary>
        /// Datenobjekt    : Anschrift
        /// Entwicklername : LAND
        /// Datenelement   : 2119
        /// </summary>
        private string landField;
        
        /// <summary>
        /// Datenobjekt    : Anschrift
        /// Entwicklername : ADRESSZUSATZ
        /// Datenelement   : 2119
        /// </summary>
        private string adresszusatzField;
        
        /// <summary>
        /// Datenobjekt    : Anschrift
        /// Entwicklername : VERSANDZUSATZ
        /// Datenelement   : 2119
        /// </summary>
        private string versandzusatzField;
        
        /// <summary>
        /// Datenobjekt    : Anschrift
        /// Entwicklername : ABWEICHENDE_ANREDE
        /// Datenelement   : 2119
        /// </summary>
        private string abweichendeAnredeField;
        
        /// <summary>
        /// Datenobjekt    : Anschrift
        /// Entwicklername : ABWEICHENDE_ZUSTELLBEZEICHNUNG1
        /// Datenelement   : 2119
        /// </summary>
        private string abweichendeZustellbezeichnung1Field;
        
        /// <summary>
        /// Datenobjekt    : Anschrift
        /// Entwicklername : ABWEICHENDE_ZUSTELLBEZEICHNUNG2
        /// Datenelement   : 2119
        /// </summary>
        private string abweichendeZustellbezeichnung2Field;
        
        /// <summary>
        /// Datenobjekt    : Anschrift
        /// Entwicklername : AUFBEREITUNG
        /// </summary>
        private BrowseAnschriftBasisAufbereitung aufbereitungField;
        
        /// <summary>
        /// Datenobjekt    : Anschrift
        /// Entwicklername : NOTIZ
        /// Datenelement   : 476
        /// </summary>
        private string notizField;
        
        /// <summary>
        /// Datenobjekt    : Anschrift
        /// Entwicklername : VERWENDUNGSZWECKE
        /// </summary>
        private BrowseAnschriftVerwendungszweckBasisCollection verwendungszweckeField;
        
        /// <summary>
        /// Datenobjekt    : Anschrift
        /// Entwicklername : ART
        /// Datenelement   : 1390
        /// </summary>
        private string artField;
        
        /// <summary>
        /// Datenobjekt    : Anschrift
        /// Entwicklername : REIHENFOLGE
        /// Datenelement   : 243
        /// </summary>
        private uint reihenfolgeField;
        
        /// <summary>
        /// Datenobjekt    : Anschrift
        /// Entwicklername : AENDERUNGS_TIMESTAMP
        /// Datenelement   : 692
        /// </summary>
        private System.DateTime aenderungsTimestampField;
        
        private Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject _parent;
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", IsNullable=true)]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Element, ShortHandExpression="DAT", DeId="12", Description="Datenelement 12")]
        [Torderel.Framework.Dataelements.Dataelement(12, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.ComponentModel.TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public System.Nullable<System.DateTime> DatumVon {
            get {
                return this.datumVonField;
            }
            set {
                if ((value.HasValue != DatumVon.HasValue || (value.HasValue && (value.GetValueOrDefault() != DatumVon.GetValueOrDefault())))) {
                    this.datumVonField = value;
                    this.NotifyPropertyChanged("DatumVon");
                }
                this.DatumVonSpecified = true;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DatumVonSpecified {
            get {
                return this.datumVonFieldSpecified;
            }
            set {
                this.datumVonFieldSpecified = value;
            }
        }
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", IsNullable=true)]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Element, ShortHandExpression="DAT", DeId="12", Description="Datenelement 12")]
        [Torderel.Framework.Dataelements.Dataelement(12, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.ComponentModel.TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public System.Nullable<System.DateTime> DatumBis {
            get {
                return this.datumBisField;
            }
            set {
                if ((value.HasValue != DatumBis.HasValue || (value.HasValue && (value.GetValueOrDefault() != DatumBis.GetValueOrDefault())))) {
                    this.datumBisField = value;
                    this.NotifyPropertyChanged("DatumBis");
                }
                this.DatumBisSpecified = true;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DatumBisSpecified {
            get {
                return this.datumBisFieldSpecified;
            }
            set {
                this.datumBisFieldSpecified = value;
            }
        }
        /// <remarks/>
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Element, ShortHandExpression="STR_IN", DeId="2367", Description="Datenelement 2367")]
        [Torderel.Framework.Dataelements.Dataelement(2367, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.ComponentModel.TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string Strasse {
            get {
                return this.strasseField;
            }
            set {
                if ((value != this.Strasse)) {
                    this.strasseField = value;
                    this.NotifyPropertyChanged("Strasse");
                }
            }
        }
        /// <remarks/>
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Element, ShortHandExpression="PF", DeId="39", Description="Datenelement 39")]
        [Torderel.Framework.Dataelements.Dataelement(39, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.ComponentModel.TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string Postfach {
            get {
                return this.postfachField;
            }
            set {
                if ((value != this.Postfach)) {
                    this.postfachField = value;
                    this.NotifyPropertyChanged("Postfach");
                }
            }
        }
        /// <remarks/>
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Element, ShortHandExpression="PLZ_INT", DeId="2711", Description="Datenelement 2711")]
        [Torderel.Framework.Dataelements.Dataelement(2711, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.ComponentModel.TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string PLZ {
            get {
                return this.pLZField;
            }
            set {
                if ((value != this.PLZ)) {
                    this.pLZField = value;
                    this.NotifyPropertyChanged("PLZ");
                }
            }
        }
        /// <remarks/>
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Element, ShortHandExpression="ORT_IN", DeId="2330", Description="Datenelement 2330")]
        [Torderel.Framework.Dataelements.Dataelement(2330, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.ComponentModel.TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string Ort {
            get {
                return this.ortField;
            }
            set {
                if ((value != this.Ort)) {
                    this.ortField = value;
                    this.NotifyPropertyChanged("Ort");
                }
            }
        }
        /// <remarks/>
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Element, ShortHandExpression="NATISO", DeId="2119", Description="Datenelement 2119")]
        [Torderel.Framework.Dataelements.Dataelement(2119, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.ComponentModel.TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string Land {
            get {
                return this.landField;
            }
            set {
                if ((value != this.Land)) {
                    this.landField = value;
                    this.NotifyPropertyChanged("Land");
                }
            }
        }
        /// <remarks/>
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Element, ShortHandExpression="NATISO", DeId="2119", Description="Datenelement 2119")]
        [Torderel.Framework.Dataelements.Dataelement(2119, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.ComponentModel.TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string Adresszusatz {
            get {
                return this.adresszusatzField;
            }
            set {
                if ((value != this.Adresszusatz)) {
                    this.adresszusatzField = value;
                    this.NotifyPropertyChanged("Adresszusatz");
                }
            }
        }
        /// <remarks/>
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Element, ShortHandExpression="NATISO", DeId="2119", Description="Datenelement 2119")]
        [Torderel.Framework.Dataelements.Dataelement(2119, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.ComponentModel.TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string Versandzusatz {
            get {
                return this.versandzusatzField;
            }
            set {
                if ((value != this.Versandzusatz)) {
                    this.versandzusatzField = value;
                    this.NotifyPropertyChanged("Versandzusatz");
                }
            }
        }
        /// <remarks/>
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Element, ShortHandExpression="NATISO", DeId="2119", Description="Datenelement 2119")]
        [Torderel.Framework.Dataelements.Dataelement(2119, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.ComponentModel.TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string AbweichendeAnrede {
            get {
                return this.abweichendeAnredeField;
            }
            set {
                if ((value != this.AbweichendeAnrede)) {
                    this.abweichendeAnredeField = value;
                    this.NotifyPropertyChanged("AbweichendeAnrede");
                }
            }
        }
        /// <remarks/>
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Element, ShortHandExpression="NATISO", DeId="2119", Description="Datenelement 2119")]
        [Torderel.Framework.Dataelements.Dataelement(2119, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.ComponentModel.TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string AbweichendeZustellbezeichnung1 {
            get {
                return this.abweichendeZustellbezeichnung1Field;
            }
            set {
                if ((value != this.AbweichendeZustellbezeichnung1)) {
                    this.abweichendeZustellbezeichnung1Field = value;
                    this.NotifyPropertyChanged("AbweichendeZustellbezeichnung1");
                }
            }
        }
        /// <remarks/>
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Element, ShortHandExpression="NATISO", DeId="2119", Description="Datenelement 2119")]
        [Torderel.Framework.Dataelements.Dataelement(2119, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.ComponentModel.TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string AbweichendeZustellbezeichnung2 {
            get {
                return this.abweichendeZustellbezeichnung2Field;
            }
            set {
                if ((value != this.AbweichendeZustellbezeichnung2)) {
                    this.abweichendeZustellbezeichnung2Field = value;
                    this.NotifyPropertyChanged("AbweichendeZustellbezeichnung2");
                }
            }
        }
        /// <remarks/>
        public BrowseAnschriftBasisAufbereitung Aufbereitung {
            get {
                return this.aufbereitungField;
            }
            set {
                this.aufbereitungField = value;
                if((value != null)) {
                    value.Parent = this;
                }
            }
        }
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Element, ShortHandExpression="BEM40", DeId="476", Description="Datenelement 476")]
        [Torderel.Framework.Dataelements.Dataelement(476, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.ComponentModel.TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string Notiz {
            get {
                return this.notizField;
            }
            set {
                if ((value != this.Notiz)) {
                    this.notizField = value;
                    this.NotifyPropertyChanged("Notiz");
                }
            }
        }
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("Verwendungszweck", IsNullable=false)]
        public BrowseAnschriftVerwendungszweckBasisCollection Verwendungszwecke {
            get {
                return this.verwendungszweckeField;
            }
            set {
                this.verwendungszweckeField = value;
                if((value != null)) {
                    value.Parent = this;
                }
            }
        }
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Attribute, ShortHandExpression="ADRESSAR", DeId="1390", Description="Datenelement 1390")]
        [Torderel.Framework.Dataelements.Dataelement(1390, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.ComponentModel.TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string Art {
            get {
                return this.artField;
            }
            set {
                if ((value != this.Art)) {
                    this.artField = value;
                    this.NotifyPropertyChanged("Art");
                }
            }
        }
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Attribute, ShortHandExpression="IDNR", DeId="243", Description="Datenelement 243")]
        [Torderel.Framework.Dataelements.Dataelement(243, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.ComponentModel.TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public uint Reihenfolge {
            get {
                return this.reihenfolgeField;
            }
            set {
                if ((value != this.Reihenfolge)) {
                    this.reihenfolgeField = value;
                    this.NotifyPropertyChanged("Reihenfolge");
                }
            }
        }
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Attribute, ShortHandExpression="TIME_S", DeId="692", Description="Datenelement 692")]
        [Torderel.Framework.Dataelements.Dataelement(692, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.ComponentModel.TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public System.DateTime AenderungsTimestamp {
            get {
                return this.aenderungsTimestampField;
            }
            set {
                if ((value != this.AenderungsTimestamp)) {
                    this.aenderungsTimestampField = value;
                    this.NotifyPropertyChanged("AenderungsTimestamp");
                }
            }
        }
        /// <remarks>
        /// SDD Datenobjekte haben keinen Parent.
        /// DataSetServices muss aber in der Lage sein auf den Parent zuzugreifen.
        /// </remarks>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.Browsable(false)]
        public virtual Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject Parent {
            get {
                return this._parent;
            }
            set {
                this._parent = value;
            }
        }
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    
        System.Collections.Generic.Dictionary<string, System.Collections.IList> collectionDictionary = new System.Collections.Generic.Dictionary<string, System.Collections.IList>();

        public virtual System.Collections.IList GetCollection(string key) {
            return SddHelper.GetCollection(this, collectionDictionary, key);
        }

        public virtual void AddCollection(string key, System.Collections.IList collection) {
            if (collectionDictionary.ContainsKey(key) == false) {
                collectionDictionary.Add(key, collection);
            }
        }

        public virtual void NotifyPropertyChanged(string info) {
            if ((this.PropertyChanged != null)) {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(info));
            }
        }
    }
}
