namespace PeldeRel.Pea.PlugIn.Sdd.Data.Sdd {
    using System;
    using System.Xml.Serialization;
    using System.Collections.Generic;
    using Torderel.Framework.Dataelements;
    using Torderel.Framework.Validation;
    using Torderel.Sdd.BusinessCore.Interfaces.TypeDescription;
    using Torderel.Sdd.BusinessCore.Interfaces.DataObjects;
    using System.ComponentModel;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
    [XmlInclude(typeof(AdressatTyp))]
    [XmlInclude(typeof(UnternehmenTyp))]
    [XmlInclude(typeof(PersonTyp))]
    [XmlInclude(typeof(KontaktTyp))]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlType(Namespace="http://xml.torderel.de/SDD/v01_2", TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.BasisAdressatTyp")]
    [TypeDescriptionProvider(typeof(SddHyperTypeDescriptionProvider))]
    [ValidationKey("PeldeRel.Pea.PlugIn.Sdd.Data.BasisAdressatTyp")]
    [XmlSerializerAssemblyAttribute()]
    public abstract class BasisAdressatTyp : IDataObject, INotifyPropertyChanged, ICloneable, IEditableObject, IDeleteableObject {
        private string kurznameField;
        private string aliasnameField;
        private byte typField;
        private byte[] logoField;
        private string anredeField;
        private string briefanredeField;
        private string grussformelField;
        private string notizField;
        private System.Nullable<System.DateTime> datumVonField;
        private bool datumVonFieldSpecified;
        private System.Nullable<System.DateTime> datumBisField;
        private bool datumBisFieldSpecified;
        private string nationalesRechtField;
        private AnschriftTypCollection anschriftenField;
        private KommunikationsVerbindungTypCollection kommunikationsverbindungenField;
        private BankverbindungsTypCollection bankverbindungenField;
        private Guid idField;
        private byte statusField;
        private byte istEhekontaktField;
        private System.DateTime aenderungsTimestampField;
        private bool aenderungsTimestampFieldSpecified;
        private Dictionary<string, System.Collections.IList> collectionDictionary = new Dictionary<string, System.Collections.IList>();
        
        [XmlElement(IsNullable=true)]
        [DataelementAttribute(((uint)(1044)), "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        [SddFieldInfo(Style=SddFieldStyleEnum.LongHand, ShortHandExpression="MDTKURZB", DeId="1044", Description="Datenelement 1044")]
        public string Kurzname {
            get {
                return this.kurznameField;
            }
            set {
                if ((value != this.Kurzname)) {
                    ManageObjectState(AktionArt.Aendern, false);
                    this.kurznameField = value;
                    NotifyPropertyChanged("Kurzname");
                }
            }
        }
        
        /// <remarks/>
        [XmlElement(IsNullable=true)]
        [DataelementAttribute(((uint)(2750)), "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        [SddFieldInfo(Style=SddFieldStyleEnum.ShortHand, ShortHandExpression="NAME", DeId="2750", Description="Datenelement 2750")]
        public string Aliasname {
            get {
                return this.aliasnameField;
            }
            set {
                if ((value != this.Aliasname)) {
                    ManageObjectState(AktionArt.Aendern, false);
                    this.aliasnameField = value;
                    NotifyPropertyChanged("Aliasname");
                }
            }
        }
        
        /// <remarks/>
        [DataelementAttribute(((uint)(2709)), "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        [SddFieldInfo(Style=SddFieldStyleEnum.Id, ShortHandExpression="ADRTYPSDD", DeId="2709", Description="Datenelement 2709")]
        public byte Typ {
            get {
                return this.typField;
            }
            set {
                if ((value != this.Typ)) {
                    ManageObjectState(AktionArt.Aendern, false);
                    this.typField = value;
                    NotifyPropertyChanged("Typ");
                }
            }
        }
        
        /// <remarks/>
        [XmlElement(DataType="base64Binary", IsNullable=true)]
        [DataelementAttribute(((uint)(2708)), "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        [SddFieldInfo(Style=SddFieldStyleEnum.ShortHand, ShortHandExpression="LOGO", DeId="2708", Description="Datenelement 2708")]
        public byte[] Logo {
            get {
                return this.logoField;
            }
            set {
                if ((value != this.Logo)) {
                    ManageObjectState(AktionArt.Aendern, false);
                    this.logoField = value;
                    NotifyPropertyChanged("Logo");
                }
            }
        }
        
        /// <remarks/>
        [XmlElement(IsNullable=true)]
        [DataelementAttribute(((uint)(1759)), "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        [SddFieldInfo(Style=SddFieldStyleEnum.ShortHand, ShortHandExpression="ANREDEC", DeId="1759", Description="Datenelement 1759")]
        public string Anrede {
            get {
                return this.anredeField;
            }
            set {
                if ((value != this.Anrede)) {
                    ManageObjectState(AktionArt.Aendern, false);
                    this.anredeField = value;
                    NotifyPropertyChanged("Anrede");
                }
            }
        }
        
        /// <remarks/>
        [XmlElement(IsNullable=true)]
        [DataelementAttribute(((uint)(910)), "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        [SddFieldInfo(Style=SddFieldStyleEnum.ShortHand, ShortHandExpression="ANRELANG", DeId="910", Description="Datenelement 910")]
        public string Briefanrede {
            get {
                return this.briefanredeField;
            }
            set {
                if ((value != this.Briefanrede)) {
                    ManageObjectState(AktionArt.Aendern, false);
                    this.briefanredeField = value;
                    NotifyPropertyChanged("Briefanrede");
                }
            }
        }
        
        /// <remarks/>
        [XmlElement(IsNullable=true)]
        [DataelementAttribute(((uint)(911)), "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        [SddFieldInfo(Style=SddFieldStyleEnum.ShortHand, ShortHandExpression="GRUSS", DeId="911", Description="Datenelement 911")]
        public string Grussformel {
            get {
                return this.grussformelField;
            }
            set {
                if ((value != this.Grussformel)) {
                    ManageObjectState(AktionArt.Aendern, false);
                    this.grussformelField = value;
                    NotifyPropertyChanged("Grussformel");
                }
            }
        }
        
        /// <remarks/>
        [XmlElement(IsNullable=true)]
        [DataelementAttribute(((uint)(882)), "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        [SddFieldInfo(Style=SddFieldStyleEnum.ShortHand, ShortHandExpression="BESBEL", DeId="882", Description="Datenelement 882")]
        public string Notiz {
            get {
                return this.notizField;
            }
            set {
                if ((value != this.Notiz)) {
                    ManageObjectState(AktionArt.Aendern, false);
                    this.notizField = value;
                    NotifyPropertyChanged("Notiz");
                }
            }
        }
        
        /// <remarks/>
        [XmlElement(DataType="date", IsNullable=true)]
        [DataelementAttribute(((uint)(12)), "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        [SddFieldInfo(Style=SddFieldStyleEnum.ShortHand, ShortHandExpression="DAT", DeId="12", Description="Datenelement 12")]
        public System.Nullable<System.DateTime> DatumVon {
            get {
                return this.datumVonField;
            }
            set {
                if ((value != this.DatumVon)) {
                    ManageObjectState(AktionArt.Aendern, false);
                    this.datumVonField = value;
                    NotifyPropertyChanged("DatumVon");
                }
                this.DatumVonSpecified = true;
            }
        }
        
        /// <remarks/>
        [XmlIgnore()]
        public bool DatumVonSpecified {
            get {
                return this.datumVonFieldSpecified;
            }
            set {
                this.datumVonFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [XmlElement(DataType="date", IsNullable=true)]
        [DataelementAttribute(((uint)(12)), "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        [SddFieldInfo(Style=SddFieldStyleEnum.ShortHand, ShortHandExpression="DAT", DeId="12", Description="Datenelement 12")]
        public System.Nullable<System.DateTime> DatumBis {
            get {
                return this.datumBisField;
            }
            set {
                if ((value != this.DatumBis)) {
                    ManageObjectState(AktionArt.Aendern, false);
                    this.datumBisField = value;
                    NotifyPropertyChanged("DatumBis");
                }
                this.DatumBisSpecified = true;
            }
        }
        
        /// <remarks/>
        [XmlIgnore()]
        public bool DatumBisSpecified {
            get {
                return this.datumBisFieldSpecified;
            }
            set {
                this.datumBisFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [XmlElement(IsNullable=true)]
        [DataelementAttribute(((uint)(2788)), "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        [SddFieldInfo(Style=SddFieldStyleEnum.ShortHand, ShortHandExpression="NAT_RECHT", DeId="2788", Description="Datenelement 2788")]
        public string NationalesRecht {
            get {
                return this.nationalesRechtField;
            }
            set {
                if ((value != this.NationalesRecht)) {
                    ManageObjectState(AktionArt.Aendern, false);
                    this.nationalesRechtField = value;
                    NotifyPropertyChanged("NationalesRecht");
                }
            }
        }
        
        /// <remarks/>
        [XmlArrayItem("Anschrift", IsNullable=false)]
        public AnschriftTypCollection Anschriften {
            get {
                return this.anschriftenField;
            }
            set {
                this.anschriftenField = value;
                if ((value != null)) {
                    ManageObjectState(AktionArt.Aendern, false);
value.Parent = this;                }
            }
        }
        
        /// <remarks/>
        [XmlArrayItem("Kommunikationsverbindung", IsNullable=false)]
        public KommunikationsVerbindungTypCollection Kommunikationsverbindungen {
            get {
                return this.kommunikationsverbindungenField;
            }
            set {
                this.kommunikationsverbindungenField = value;
                if ((value != null)) {
                    ManageObjectState(AktionArt.Aendern, false);
value.Parent = this;                }
            }
        }
        
        /// <remarks/>
        [XmlArrayItem("Bankverbindung", IsNullable=false)]
        public BankverbindungsTypCollection Bankverbindungen {
            get {
                return this.bankverbindungenField;
            }
            set {
                this.bankverbindungenField = value;
                if ((value != null)) {
                    ManageObjectState(AktionArt.Aendern, false);
value.Parent = this;                }
            }
        }
        
        [XmlIgnore()]
        [Browsable(false)]
        public bool IDSpecified {
            get {
                return ID != Guid.Empty;
            }
            set {}
        }
        
        /// <remarks/>
        [XmlAttribute()]
        [DataelementAttribute(((uint)(2358)), "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [SddFieldInfo(Style=SddFieldStyleEnum.Id, ShortHandExpression="GUID", DeId="2358", Description="Datenelement 2358")]
        public Guid ID {
            get {
                return this.idField;
            }
            set {
                if ((value != this.ID)) {
                    ManageObjectState(AktionArt.Aendern, false);
                    this.idField = value;
                    NotifyPropertyChanged("ID");
                }
                this.IDSpecified = true;
            }
        }
        
        /// <remarks/>
        [XmlAttribute()]
        [DataelementAttribute(((uint)(2024)), "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        [SddFieldInfo(Style=SddFieldStyleEnum.Id, ShortHandExpression="MDTSTAT", DeId="2024", Description="Datenelement 2024")]
        public byte Status {
            get {
                return this.statusField;
            }
            set {
                if ((value != this.Status)) {
                    ManageObjectState(AktionArt.Aendern, false);
                    this.statusField = value;
                    NotifyPropertyChanged("Status");
                }
            }
        }
        
        /// <remarks/>
        [XmlAttribute()]
        [DataelementAttribute(((uint)(2328)), "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        [SddFieldInfo(Style=SddFieldStyleEnum.Id, ShortHandExpression="BOOL", DeId="2328", Description="Datenelement 2328")]
        public byte IstEhekontakt {
            get {
                return this.istEhekontaktField;
            }
            set {
                if ((value != this.IstEhekontakt)) {
                    ManageObjectState(AktionArt.Aendern, false);
                    this.istEhekontaktField = value;
                    NotifyPropertyChanged("IstEhekontakt");
                }
            }
        }
        
        /// <remarks/>
        [XmlAttribute()]
        [DataelementAttribute(((uint)(692)), "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        [SddFieldInfo(Style=SddFieldStyleEnum.ShortHand, ShortHandExpression="TIME_S", DeId="692", Description="Datenelement 692")]
        public System.DateTime AenderungsTimestamp {
            get {
                return this.aenderungsTimestampField;
            }
            set {
                if ((value != this.AenderungsTimestamp)) {
                    ManageObjectState(AktionArt.Aendern, false);
                    this.aenderungsTimestampField = value;
                    NotifyPropertyChanged("AenderungsTimestamp");
                }
                this.AenderungsTimestampSpecified = true;
            }
        }
        
        /// <remarks/>
        [XmlIgnore()]
        public bool AenderungsTimestampSpecified {
            get {
                return this.aenderungsTimestampFieldSpecified;
            }
            set {
                this.aenderungsTimestampFieldSpecified = value;
            }
        }
        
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

        private IDataObject _parent;
        private BasisAdressatTyp _clone = null;
        
        public event PropertyChangedEventHandler PropertyChanged;
        
        public BasisAdressatTyp() {
            this.statusField = ((byte)(1));
            this.istEhekontaktField = ((byte)(0));
        }
        
        public virtual System.Collections.IList GetCollection(string key) {
            return SddHelper.GetCollection(this, collectionDictionary, key);            
        }
        
        public virtual void AddCollection(string key, System.Collections.IList collection) {
            if ((collectionDictionary.ContainsKey(key) == false)) {
                collectionDictionary.Add(key, collection);
            }
        }
        
        public virtual void NotifyPropertyChanged(string info) {
            if ((this.PropertyChanged != null)) {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(info));
            }
        }
        
        public virtual object Clone() {
            if((_clone == null))  {
                return SddHelper.Clone(this);
            }
            return _clone;
        }
        
        public virtual void BeginEdit() {
            if((_clone == null))  {
                _clone = (BasisAdressatTyp)Clone();
            } 
        }
        
        public virtual void EndEdit() {
            _clone = null;
        }
        
        public virtual void CancelEdit() {
            SddHelper.Copy(_clone, this);
            _clone = null;
            ManageObjectState(AktionArt.Aendern, true);
        }
        
        public virtual void ManageObjectState(AktionArt typ, bool undo) {
            SddHelper.SetAction(typ, undo, this);
        }
        
        public virtual void Delete() {
            System.Collections.IList coll = (System.Collections.IList)(this.GetCollection("PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.BasisAdressatTyp"));
            if ((coll != null)) {
                coll.Remove(this);
            }
        }
    }
}
