namespace PeldeRel.Pea.PlugIn.Sdd.Data.Sdd
{
    using System;
    using System.Xml.Serialization;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using Torderel.Sdd.BusinessCore.Interfaces.TypeDescription;
    using Torderel.Sdd.BusinessCore.Interfaces.DataObjects;
    using Torderel.Framework.Dataelements;
    using Torderel.Framework.Validation;
    
    
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.torderel.de/SDD/v01_2", TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.BeziehungTypAnsprechpartner")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlSerializerAssembly()]
    [TypeDescriptionProvider(typeof(SddHyperTypeDescriptionProvider))]
    [ValidationKey("PeldeRel.Pea.PlugIn.Sdd.Data." + "BeziehungTypAnsprechpartner")]
    [Serializable()]
    public class BeziehungTypAnsprechpartner : IDataObject, INotifyPropertyChanged
    {
        private string abteilungField;
        
        private string funktionField;
        
        private string notizField;
        
        private System.Guid idField;
        
        private System.Guid ansprechenderIDField;
        
        private System.DateTime aenderungsTimestampField;
        
        private bool aenderungsTimestampFieldSpecified;
        
        private IDataObject _parent;

        private Dictionary<string, IList> collectionDictionary = new System.Collections.Generic.Dictionary<string, System.Collections.IList>();

        public BeziehungTypAnsprechpartner()
        {
            this.abteilungField = "0";
            this.funktionField = "0";
            this.notizField = "0";
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        [SddFieldInfo(Style = SddFieldStyleEnum.Long, ShortHandExpression = "BEZ30", DeId = "459", Description = "Datenelement 459")]
        [Dataelement(459, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        public string Abteilung {
            get {
                return this.abteilungField;
            }
            set {
                if (value != this.Abteilung) {
                    ManageObjectState(AktionArt.Aendern, false);
                    this.abteilungField = value;
                    this.NotifyPropertyChanged("Abteilung");
                }
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        [SddFieldInfo(Style = SddFieldStyleEnum.Long, ShortHandExpression = "BEZ30", DeId = "459", Description = "Datenelement 459")]
        [Dataelement(459, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        public string Funktion {
            get {
                return this.funktionField;
            }
            set {
                if (value != this.Funktion) {
                    ManageObjectState(AktionArt.Aendern, false);
                    this.funktionField = value;
                    this.NotifyPropertyChanged("Funktion");
                }
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        [SddFieldInfo(Style = SddFieldStyleEnum.Long, ShortHandExpression = "BEM255", DeId = "1022", Description = "Datenelement 1022")]
        [Dataelement(1022, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        public string Notiz {
            get {
                return this.notizField;
            }
            set {
                if (value != this.Notiz) {
                    ManageObjectState(AktionArt.Aendern, false);
                    this.notizField = value;
                    this.NotifyPropertyChanged("Notiz");
                }
            }
        }

        [Browsable(false)]
        [XmlIgnore()]
        public bool IDSpecified {
            get {
                return (this.ID != System.Guid.Empty);
            }
            set {
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [SddFieldInfo(Style = SddFieldStyleEnum.Long, ShortHandExpression = "GUID", DeId = "2358", Description = "Datenelement 2358")]
        [Dataelement(2358, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        public System.Guid ID {
            get {
                return this.idField;
            }
            set {
                if (value != this.ID) {
                    ManageObjectState(AktionArt.Aendern, false);
                    this.idField = value;
                    this.NotifyPropertyChanged("ID");
                }
                IDSpecified = true;
            }
        }

        [XmlIgnore()]
        public bool IsAnsprechpartnerDefined {
            get {
                return this.ID != System.Guid.Empty;
            }
        }

        [Browsable(false)]
        [XmlIgnore()]
        public bool AnsprechenderIDSpecified {
            get {
                return (this.AnsprechenderID != System.Guid.Empty);
            }
            set {
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [SddFieldInfo(Style = SddFieldStyleEnum.Long, ShortHandExpression = "GUID", DeId = "2358", Description = "Datenelement 2358")]
        [Dataelement(2358, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        public System.Guid AnsprechenderID {
            get {
                return this.ansprechenderIDField;
            }
            set {
                if (value != this.AnsprechenderID) {
                    ManageObjectState(AktionArt.Aendern, false);
                    this.ansprechenderIDField = value;
                    this.NotifyPropertyChanged("AnsprechenderID");
                }
                AnsprechenderIDSpecified = true;
            }
        }

        [XmlIgnore()]
        public bool IsPersonDefined {
            get {
                return this.AnsprechenderID != System.Guid.Empty;
            }
        }

        [XmlIgnore()]
        public bool IsUnternehmenDefined {
            get {
                return this.AnsprechenderID != System.Guid.Empty;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [SddFieldInfo(Style = SddFieldStyleEnum.Short, ShortHandExpression = "TIME_S", DeId = "692", Description = "Datenelement 692")]
        [Dataelement(692, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        public System.DateTime AenderungsTimestamp {
            get {
                return this.aenderungsTimestampField;
            }
            set {
                if (value != this.AenderungsTimestamp) {
                    ManageObjectState(AktionArt.Aendern, false);
                    this.aenderungsTimestampField = value;
                    this.NotifyPropertyChanged("AenderungsTimestamp");
                }
                AenderungsTimestampSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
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

        public event PropertyChangedEventHandler PropertyChanged;
        
        public PersonTyp GetPersonByID() {
            if (this.ID == System.Guid.Empty) {
                return null;
            }
            else {
                if ((this.Parent == null)) {
                    return null;
                }
                else {
                    return ((PersonTypCollection)(this.Parent.GetCollection("PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.PersonTyp"))).GetByID(this.ID);
                }
            }
        }

        public PersonTyp GetPersonByAnsprechenderID() {
            if (this.AnsprechenderID == System.Guid.Empty) {
                return null;
            }
            else {
                if ((this.Parent == null)) {
                    return null;
                }
                else {
                    return ((PersonTypCollection)(this.Parent.GetCollection("PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.PersonTyp"))).GetByID(this.AnsprechenderID);
                }
            }
        }

        public UnternehmenTyp GetUnternehmenByAnsprechenderID() {
            if (this.AnsprechenderID == System.Guid.Empty) {
                return null;
            }
            else {
                if ((this.Parent == null)) {
                    return null;
                }
                else {
                    return ((UnternehmenTypCollection)(this.Parent.GetCollection("PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.UnternehmenTyp"))).GetByID(this.AnsprechenderID);
                }
            }
        }

        public virtual IList GetCollection(string key) {
            return SddHelper.GetCollection(this, collectionDictionary, key);
        }

        public virtual void AddCollection(string key, IList collection) {
            if (!collectionDictionary.ContainsKey(key)) {
                collectionDictionary.Add(key, collection);
            }
        }

        public virtual void NotifyPropertyChanged(string info) {
            if (PropertyChanged != null) {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        public virtual void ManageObjectState(AktionArt typ, bool undo) {
            SddHelper.SetAction(typ, undo, this);
        }
    }
}
