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
    [XmlType(Namespace="http://xml.torderel.de/SDD/Browse/v01_2", TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.BrowseUnternehmensform")]
    public class BrowseUnternehmensform : IDataObject, global::System.ComponentModel.INotifyPropertyChanged {
        private string langnameField;
        
        private string kurznameField;
        
        private System.Nullable<byte> unternehmenstypField;
        
        private bool unternehmenstypFieldSpecified;
        
        private string landField;
        
        private string idField;
        
        private ushort statusField;
        
        private System.DateTime aenderungsTimestampField;
        
        private IDataObject _parent;
        
        public BrowseUnternehmensform() {
            this.statusField = 1;
        }
        
        [SddFieldInfoAttribute(Style=SddFieldStyleEnum.Attribute, ShortHandExpression="UNTFORMBEZ", DeId="2763", Description="Datenelement 2763")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(2763, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [global::System.ComponentModel.TypeConverterAttribute(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string Langname {
            get {
                return this.langnameField;
            }
            set {
                if ((value != Langname)) {
                    this.langnameField = value;
                    this.NotifyPropertyChanged("Langname");
                }
            }
        }
        
        [XmlElement(IsNullable=true)]
        [SddFieldInfoAttribute(Style=SddFieldStyleEnum.Element, ShortHandExpression="UNTFORMKURZ", DeId="2764", Description="Datenelement 2764")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(2764, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [global::System.ComponentModel.TypeConverterAttribute(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string Kurzname {
            get {
                return this.kurznameField;
            }
            set {
                if ((value != Kurzname)) {
                    this.kurznameField = value;
                    this.NotifyPropertyChanged("Kurzname");
                }
            }
        }
        
        [XmlElement(IsNullable=true)]
        [SddFieldInfoAttribute(Style=SddFieldStyleEnum.Element, ShortHandExpression="UNTERNEHMTYP", DeId="2703", Description="Datenelement 2703")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(2703, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [global::System.ComponentModel.TypeConverterAttribute(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public System.Nullable<byte> Unternehmenstyp {
            get {
                return this.unternehmenstypField;
            }
            set {
                if ((value != Unternehmenstyp)) {
                    this.unternehmenstypField = value;
                    this.NotifyPropertyChanged("Unternehmenstyp");
                }
                this.UnternehmenstypSpecified = true;
            }
        }
        
        [XmlIgnore()]
        public bool UnternehmenstypSpecified {
            get {
                return this.unternehmenstypFieldSpecified;
            }
            set {
                this.unternehmenstypFieldSpecified = value;
            }
        }
        
        [XmlElement(IsNullable=true)]
        [SddFieldInfoAttribute(Style=SddFieldStyleEnum.Element, ShortHandExpression="NATISO", DeId="2119", Description="Datenelement 2119")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(2119, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [global::System.ComponentModel.TypeConverterAttribute(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string Land {
            get {
                return this.landField;
            }
            set {
                if ((value != Land)) {
                    this.landField = value;
                    this.NotifyPropertyChanged("Land");
                }
            }
        }
        
        [XmlAttribute()]
        [SddFieldInfoAttribute(Style=SddFieldStyleEnum.Attribute, ShortHandExpression="IDMA6", DeId="2107", Description="Datenelement 2107")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(2107, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [global::System.ComponentModel.TypeConverterAttribute(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string ID {
            get {
                return this.idField;
            }
            set {
                if ((value != ID)) {
                    this.idField = value;
                    this.NotifyPropertyChanged("ID");
                }
            }
        }
        
        [XmlAttribute()]
        [SddFieldInfoAttribute(Style=SddFieldStyleEnum.Attribute, ShortHandExpression="ID4", DeId="935", Description="Datenelement 935")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(935, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [global::System.ComponentModel.TypeConverterAttribute(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public ushort Status {
            get {
                return this.statusField;
            }
            set {
                if ((value != Status)) {
                    this.statusField = value;
                    this.NotifyPropertyChanged("Status");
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
        /// Parent bestimmen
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
