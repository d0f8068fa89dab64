#pragma warning disable 1591

namespace PeldeRel.Pea.PlugIn.Sdd.Data.Sdd {
    using System.Xml.Serialization;
    using System;
    using System.CodeDom.Compiler;
    using System.Collections;
    using System.Xml.Schema;

    using Torderel.Framework.Dataelements;
    using Torderel.Sdd.BusinessCore.Interfaces.DataObjects;
    using Torderel.Sdd.BusinessCore.Interfaces.TypeDescription;
    using System.ComponentModel;

    /// <summary>
    ///Klasse zur Aufnahme von 
    ///- BrowseMandantDetails...
    /// </summary>
    [GeneratedCode("XsdGenerator", "1.1.0.1")]
    [Serializable()]
    [DesignerCategory("code")]
    [XmlType(Namespace = @"http://xml.torderel.de/SDD/Browse/v01_2",TypeName = @"PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.BrowseMandantDetail")]
    [TypeDescriptionProvider(typeof(SddHyperTypeDescriptionProvider))]
    [XmlSerializerAssembly()]
    public class BrowseMandantDetail : IDataObject, INotifyPropertyChanged {
        
        private ulong nummerField;
        
        private string nameField;
        
        private byte? typField;

        private bool typFieldSpecified;

        private KontaktDetail kontaktField;
        
        private System.Guid natuerlichePersonIDField;
        
        private System.Guid unternehmenIDField;
        
        private BrowseMandantKanzleiniederlassungCollection niederlassungenField;
        
        private BrowseMandantKanzleisachgebietCollection sachgebieteField;
        
        private System.Guid idField;
        
        private byte statusField;
        
        private byte mandantIstKanzleiField;
        
        private byte istEOMandantField;

        private System.Collections.Generic.Dictionary<string, IList> collectionDictionary = new System.Collections.Generic.Dictionary<string, IList>();

        /// <summary>
        /// Überschreibt Standard-Initialisierung und setzt Enumerationsdefaultwerte
        /// </summary>
        public BrowseMandantDetail() {
            this.statusField = ((byte)(1));
            this.mandantIstKanzleiField = ((byte)(0));
            this.istEOMandantField = ((byte)(1));
        }
        
        /// <remarks/>
        [SddFieldInfo(Style = SddFieldStyleEnum.Attribute, ShortHandExpression = @"MNRSDD", DeId = "2784", Description = "Datenelement 2784")]
        [Dataelement(2784, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        public ulong Nummer {
            get {
                return this.nummerField;
            }
            set {
                if ((value != this.Nummer)) {
                    this.nummerField = value;
                    this.NotifyPropertyChanged("Nummer");
                    }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [SddFieldInfo(Style = SddFieldStyleEnum.Element, ShortHandExpression = @"NAME_MANDANT", DeId = "2706", Description = "Datenelement 2706")]
        [Dataelement(2706, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                if ((value != this.Name)) {
                    this.nameField = value;
                    this.NotifyPropertyChanged("Name");
                    }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [SddFieldInfo(Style = SddFieldStyleEnum.Element, ShortHandExpression = @"MDTTYP_Z", DeId = "2411", Description = "Datenelement 2411")]
        [Dataelement(2411, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        public byte? Typ {
            get {
                return this.typField;
            }
            set {
                if ((value != this.Typ)) {
                    this.typField = value;
                    this.NotifyPropertyChanged("Typ");
                    }
                this.TypSpecified = true;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TypSpecified {
            get {
                return this.typFieldSpecified;
            }
            set {
                this.typFieldSpecified = value;
            }
        }

        /// <remarks/>
        public KontaktDetail Kontakt {
            get {
                return this.kontaktField;
            }
            set {
                this.kontaktField = value;
                if (value != null)
                    value.Parent = this;
            }
        }
        
        /// <remarks/>
        [System.ComponentModel.BrowsableAttribute(false)]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NatuerlichePersonIDSpecified {
            get {
                return (this.NatuerlichePersonID != System.Guid.Empty);
            }
            set {
            }
        }
        
        /// <remarks/>
        [SddFieldInfo(Style = SddFieldStyleEnum.Element, ShortHandExpression = @"GUID", DeId = "2358", Description = "Datenelement 2358")]
        [Dataelement(2358, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        public System.Guid NatuerlichePersonID {
            get {
                return this.natuerlichePersonIDField;
            }
            set {
                if ((value != this.NatuerlichePersonID)) {
                    this.natuerlichePersonIDField = value;
                    this.NotifyPropertyChanged("NatuerlichePersonID");
                    }
                this.NatuerlichePersonIDSpecified = true;
            }
        }
        
        /// <remarks/>
        [System.ComponentModel.BrowsableAttribute(false)]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UnternehmenIDSpecified {
            get {
                return (this.UnternehmenID != System.Guid.Empty);
            }
            set {
            }
        }
        
        /// <remarks/>
        [SddFieldInfo(Style = SddFieldStyleEnum.Element, ShortHandExpression = @"GUID", DeId = "2358", Description = "Datenelement 2358")]
        [Dataelement(2358, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        public System.Guid UnternehmenID {
            get {
                return this.unternehmenIDField;
            }
            set {
                if ((value != this.UnternehmenID)) {
                    this.unternehmenIDField = value;
                    this.NotifyPropertyChanged("UnternehmenID");
                    }
                this.UnternehmenIDSpecified = true;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("Niederlassung", IsNullable=false)]
        public BrowseMandantKanzleiniederlassungCollection Niederlassungen {
            get {
                return this.niederlassungenField;
            }
            set {
                this.niederlassungenField = value;
                if (value != null)
                    value.Parent = this;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("Sachgebiet", IsNullable=false)]
        public BrowseMandantKanzleisachgebietCollection Sachgebiete {
            get {
                return this.sachgebieteField;
            }
            set {
                this.sachgebieteField = value;
                if (value != null)
                    value.Parent = this;
            }
        }
        
        /// <remarks/>
        [System.ComponentModel.BrowsableAttribute(false)]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IDSpecified {
            get {
                return (this.ID != System.Guid.Empty);
            }
            set {
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [SddFieldInfo(Style = SddFieldStyleEnum.Attribute, ShortHandExpression = @"GUID", DeId = "2358", Description = "Datenelement 2358")]
        [Dataelement(2358, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        public System.Guid ID {
            get {
                return this.idField;
            }
            set {
                if ((value != this.ID)) {
                    this.idField = value;
                    this.NotifyPropertyChanged("ID");
                    }
                this.IDSpecified = true;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [SddFieldInfo(Style = SddFieldStyleEnum.Attribute, ShortHandExpression = @"MDTSTAT", DeId = "2024", Description = "Datenelement 2024")]
        [Dataelement(2024, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        public byte Status {
            get {
                return this.statusField;
            }
            set {
                if ((value != this.Status)) {
                    this.statusField = value;
                    this.NotifyPropertyChanged("Status");
                    }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [SddFieldInfo(Style = SddFieldStyleEnum.Attribute, ShortHandExpression = @"BOOL", DeId = "2328", Description = "Datenelement 2328")]
        [Dataelement(2328, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        public byte MandantIstKanzlei {
            get {
                return this.mandantIstKanzleiField;
            }
            set {
                if ((value != this.MandantIstKanzlei)) {
                    this.mandantIstKanzleiField = value;
                    this.NotifyPropertyChanged("MandantIstKanzlei");
                    }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [SddFieldInfo(Style = SddFieldStyleEnum.Attribute, ShortHandExpression = @"BOOL", DeId = "2328", Description = "Datenelement 2328")]
        [Dataelement(2328, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        public byte IstEOMandant {
            get {
                return this.istEOMandantField;
            }
            set {
                if ((value != this.IstEOMandant)) {
                    this.istEOMandantField = value;
                    this.NotifyPropertyChanged("IstEOMandant");
                    }
            }
        }

        private IDataObject _parent = null;
        /// <summary>
        /// Containerobjekt des Objekts bzw. null
        /// </summary>
        [XmlIgnore()]
        [Browsable(false)]
        public virtual IDataObject Parent {
            get { 
                return this._parent;
            }
            set {
                this._parent = value;
            }
        }

        #region INotifyPropertyChanged Members

        /// <summary>
        /// PropertyChanged interface member.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Standard implementation gives access to child Collections.
        /// </summary>
        public virtual IList GetCollection(string key) {
            return SddHelper.GetCollection(this, collectionDictionary, key);
        }

        /// <summary>
        /// This method can be overloaded to register child collections.
        /// If not called here it is harmless to call it outside to register collections. 
        /// Don't forget to add the empty collection like false.
        /// </summary>
        public virtual void AddCollection(string key, IList collection) {
            if (!this.collectionDictionary.ContainsKey(key)) {
                this.collectionDictionary.Add(key, collection);
            }
        }

        /// <summary>
        /// Call this method in Setter methods to achieve notification.
        /// </summary>
        public virtual void NotifyPropertyChanged(string info) {
            if (PropertyChanged != null) {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        #endregion
    }
}
