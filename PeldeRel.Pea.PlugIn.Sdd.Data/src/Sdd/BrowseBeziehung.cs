#pragma warning disable 1591

namespace PeldeRel.Pea.PlugIn.Sdd.Data.Sdd {
    using System.Xml.Serialization;
    using Torderel.Sdd.BusinessCore.Interfaces.DataObjects;
    using Torderel.Sdd.BusinessCore.Interfaces.TypeDescription;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
    [System.SerializableAttribute()]
    [System.ComponentModel.TypeDescriptionProviderAttribute(typeof(SddHyperTypeDescriptionProvider))]
    [System.Xml.Serialization.XmlSerializerAssemblyAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlType(Namespace="http://xml.torderel.de/SDD/Browse/v01_2", TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.BrowseBeziehung")]
    public class BrowseBeziehung : IDataObject, global::System.ComponentModel.INotifyPropertyChanged {
        private System.Nullable<System.DateTime> datumVonField;
        
        private bool datumVonFieldSpecified;
        
        private System.Nullable<System.DateTime> datumBisField;
        
        private bool datumBisFieldSpecified;
        
        private System.Guid istAdressatIDField;
        
        private System.Guid hatAdressatIDField;
        
        private System.Guid mandantenIDField;
        
        private string erlaeuterungField;
        
        private string notizField;
        
        private System.Guid idField;
        
        private string artIDField;
        
        private string bezeichnungField;
        
        private System.DateTime aenderungsTimestampField;
        
        private IDataObject _parent;
        
        [XmlElement(DataType="date", IsNullable=true)]
        [SddFieldInfoAttribute(Style=SddFieldStyleEnum.Element, ShortHandExpression="DAT", DeId="12", Description="Datenelement 12")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(12, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [global::System.ComponentModel.TypeConverterAttribute(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public System.Nullable<System.DateTime> DatumVon {
            get {
                return this.datumVonField;
            }
            set {
                if ((this.datumVonField.HasValue != value.HasValue) ||
                    (this.datumVonField.HasValue && (this.datumVonField.Value != value.Value))) {
                    this.datumVonField = value;
                    this.NotifyPropertyChanged("DatumVon");
                }
                this.DatumVonSpecified = true;
            }
        }
        
        [XmlIgnore()]
        public bool DatumVonSpecified {
            get {
                return this.datumVonFieldSpecified;
            }
            set {
                this.datumVonFieldSpecified = value;
            }
        }
        
        [XmlElement(DataType="date", IsNullable=true)]
        [SddFieldInfoAttribute(Style=SddFieldStyleEnum.Element, ShortHandExpression="DAT", DeId="12", Description="Datenelement 12")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(12, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [global::System.ComponentModel.TypeConverterAttribute(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public System.Nullable<System.DateTime> DatumBis {
            get {
                return this.datumBisField;
            }
            set {
                if ((this.datumBisField.HasValue != value.HasValue) ||
                    (this.datumBisField.HasValue && (this.datumBisField.Value != value.Value))) {
                    this.datumBisField = value;
                    this.NotifyPropertyChanged("DatumBis");
                }
                this.DatumBisSpecified = true;
            }
        }
        
        [XmlIgnore()]
        public bool DatumBisSpecified {
            get {
                return this.datumBisFieldSpecified;
            }
            set {
                this.datumBisFieldSpecified = value;
            }
        }
        
        /// <summary>
        /// Tag um Wertebestimmung IstAdressatID zu kapseln:&lt;br/&gt;
        /// Berechneten Wert Gleich IstAdressatID.Empty? ausgeben
        ///     &lt;br/&gt;IstAdressatID; { set; get; }
        /// </summary>
        [XmlIgnore()]
        [global::System.ComponentModel.Browsable(false)]
        public bool IstAdressatIDSpecified {
            get {
                return (IstAdressatID != System.Guid.Empty);
            }
            set {
            }
        }
        
        [SddFieldInfoAttribute(Style=SddFieldStyleEnum.Attribute, ShortHandExpression="GUID", DeId="2358", Description="Datenelement 2358")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(2358, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        public System.Guid IstAdressatID {
            get {
                return this.istAdressatIDField;
            }
            set {
                if ((value != IstAdressatID)) {
                    this.istAdressatIDField = value;
                    this.NotifyPropertyChanged("IstAdressatID");
                }
                this.IstAdressatIDSpecified = true;
            }
        }
        
        /// <summary>
        /// Tag um Wertebestimmung HatAdressatID zu kapseln:&lt;br/&gt;
        /// Berechneten Wert Gleich HatAdressatID.Empty? ausgeben
        ///     &lt;br/&gt;HatAdressatID; { set; get; }
        /// </summary>
        [XmlIgnore()]
        [global::System.ComponentModel.Browsable(false)]
        public bool HatAdressatIDSpecified {
            get {
                return (HatAdressatID != System.Guid.Empty);
            }
            set {
            }
        }
        
        [SddFieldInfoAttribute(Style=SddFieldStyleEnum.Element, ShortHandExpression="GUID", DeId="2358", Description="Datenelement 2358")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(2358, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        public System.Guid HatAdressatID {
            get {
                return this.hatAdressatIDField;
            }
            set {
                if ((value != HatAdressatID)) {
                    this.hatAdressatIDField = value;
                    this.NotifyPropertyChanged("HatAdressatID");
                }
                this.HatAdressatIDSpecified = true;
            }
        }
        
        /// <summary>
        /// Tag um Wertebestimmung MandantenID zu kapseln:&lt;br/&gt;
        /// Berechneten Wert Gleich MandantenID.Empty? ausgeben
        ///     &lt;br/&gt;MandantenID; { set; get; }
        /// </summary>
        [XmlIgnore()]
        [global::System.ComponentModel.Browsable(false)]
        public bool MandantenIDSpecified {
            get {
                return (MandantenID != System.Guid.Empty);
            }
            set {
            }
        }
        
        [SddFieldInfoAttribute(Style=SddFieldStyleEnum.Element, ShortHandExpression="GUID", DeId="2358", Description="Datenelement 2358")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(2358, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        public System.Guid MandantenID {
            get {
                return this.mandantenIDField;
            }
            set {
                if ((value != MandantenID)) {
                    this.mandantenIDField = value;
                    this.NotifyPropertyChanged("MandantenID");
                }
                this.MandantenIDSpecified = true;
            }
        }
        
        [XmlElement(IsNullable=true)]
        [SddFieldInfoAttribute(Style=SddFieldStyleEnum.Element, ShortHandExpression="BEZUNTART", DeId="2781", Description="Datenelement 2781")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(2781, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [global::System.ComponentModel.TypeConverterAttribute(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string Erlaeuterung {
            get {
                return this.erlaeuterungField;
            }
            set {
                if ((value != Erlaeuterung)) {
                    this.erlaeuterungField = value;
                    this.NotifyPropertyChanged("Erlaeuterung");
                }
            }
        }
        
        [XmlElement(IsNullable=true)]
        [SddFieldInfoAttribute(Style=SddFieldStyleEnum.Element, ShortHandExpression="BEZ250", DeId="1422", Description="Datenelement 1422")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(1422, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [global::System.ComponentModel.TypeConverterAttribute(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string Notiz {
            get {
                return this.notizField;
            }
            set {
                if ((value != Notiz)) {
                    this.notizField = value;
                    this.NotifyPropertyChanged("Notiz");
                }
            }
        }
        
        /// <summary>
        /// Tag um Wertebestimmung ID zu kapseln:&lt;br/&gt;
        /// Berechneten Wert Gleich ID.Empty? ausgeben
        ///     &lt;br/&gt;ID; { set; get; }
        /// </summary>
        [XmlIgnore()]
        [global::System.ComponentModel.Browsable(false)]
        public bool IDSpecified {
            get {
                return (ID != System.Guid.Empty);
            }
            set {
            }
        }
        
        [XmlAttribute()]
        [SddFieldInfoAttribute(Style=SddFieldStyleEnum.Attribute, ShortHandExpression="GUID", DeId="2358", Description="Datenelement 2358")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(2358, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        public System.Guid ID {
            get {
                return this.idField;
            }
            set {
                if ((value != ID)) {
                    this.idField = value;
                    this.NotifyPropertyChanged("ID");
                }
                this.IDSpecified = true;
            }
        }
        
        [XmlAttribute()]
        [SddFieldInfoAttribute(Style=SddFieldStyleEnum.Attribute, ShortHandExpression="BEZIEHART", DeId="2757", Description="Datenelement 2757")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(2757, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [global::System.ComponentModel.TypeConverterAttribute(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string ArtID {
            get {
                return this.artIDField;
            }
            set {
                if ((value != ArtID)) {
                    this.artIDField = value;
                    this.NotifyPropertyChanged("ArtID");
                }
            }
        }
        
        [XmlAttribute()]
        [SddFieldInfoAttribute(Style=SddFieldStyleEnum.Element, ShortHandExpression="BEZIEH", DeId="2755", Description="Datenelement 2755")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(2755, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [global::System.ComponentModel.TypeConverterAttribute(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string Bezeichnung {
            get {
                return this.bezeichnungField;
            }
            set {
                if ((value != Bezeichnung)) {
                    this.bezeichnungField = value;
                    this.NotifyPropertyChanged("Bezeichnung");
                }
            }
        }
        
        [XmlAttribute()]
        [SddFieldInfoAttribute(Style=SddFieldStyleEnum.Attribute, ShortHandExpression="TIME_S", DeId="692", Description="Datenelement 692")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(692, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [global::System.ComponentModel.TypeConverterAttribute(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public System.DateTime AenderungsTimestamp {
            get {
                return this.aenderungsTimestampField;
            }
            set {
                if ((value != AenderungsTimestamp)) {
                    this.aenderungsTimestampField = value;
                    this.NotifyPropertyChanged("AenderungsTimestamp");
                }
            }
        }
        
        /// <summary>
        /// Parent ausgeben
        /// </summary>
        [XmlIgnore()]
        [global::System.ComponentModel.Browsable(false)]
        public virtual IDataObject Parent {
            get {
                return _parent;
            }
            set {
                _parent = value;
            }
        }
        
        /// <summary>
        /// PropertyChangedEventHandler Dekl
        /// </summary>
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        private global::System.Collections.Generic.Dictionary<string, global::System.Collections.IList> collectionDictionary = new global::System.Collections.Generic.Dictionary<string, global::System.Collections.IList>();
        
        /// <summary>
        /// Sammlung aus eingegebenem Dict fuer key bestimmen
        /// </summary>
        /// <param name="key"> key </param>
        /// <returns> Sammlung </returns>
        public virtual global::System.Collections.IList GetCollection(string key) {
            return SddHelper.GetCollection(this, collectionDictionary, key);
        }
        
        /// <summary>
        /// Sammlung AddCollection in Dict hinterlegen
        /// </summary>
        /// <param name="key"> key </param>
        /// <param name="collection"> AddCollection </param>
        public virtual void AddCollection(string key, global::System.Collections.IList collection) {
            if ((collectionDictionary.ContainsKey(key) == false)) {
                collectionDictionary.Add(key, collection);
            }
        }
        
        /// <summary>
        /// PropertyChanged mit Info aufrufen, liefert PropertyChangedEventre
        /// </summary>
        /// <param name="info">
        /// Info Typ string
        /// </param>
        public virtual void NotifyPropertyChanged(string info) {
            if ((this.PropertyChanged != null)) {
                this.PropertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(info));
            }
        }
    }
}

#pragma warning restore 1591
