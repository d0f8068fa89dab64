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
    
    
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.torderel.de/SDD/v01_2", TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.BeziehungTypBetriebsstaette")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlSerializerAssembly()]
    [TypeDescriptionProvider(typeof(SddHyperTypeDescriptionProvider))]
    [ValidationKey("PeldeRel.Pea.PlugIn.Sdd.Data." + "BeziehungTypBetriebsstaette")]
    [Serializable()]
    public class BeziehungTypBetriebsstaette : IDataObject, INotifyPropertyChanged
    {
        private byte hatGroessteWirtschaftlicheBedeutungField;
        
        private byte istGeschaeftsleitungssitzField;
        
        private BeziehungTypBetriebsstaetteGewerbesteuer gewerbesteuerField;
        
        private BeziehungTypBetriebsstaetteSozialversicherung sozialversicherungField;
        
        private BeziehungTypBetriebsstaetteGemeinde gemeindeField;
        
        private System.Guid idField;
        
        private System.Guid unternehmenIDField;
        
        private uint reihenfolgeField;
        
        private System.DateTime aenderungsTimestampField;
        
        private bool aenderungsTimestampFieldSpecified;
        
        private IDataObject _parent;

        private Dictionary<string, IList> collectionDictionary = new System.Collections.Generic.Dictionary<string, System.Collections.IList>();

        public BeziehungTypBetriebsstaette()
        {
            this.hatGroessteWirtschaftlicheBedeutungField = 0;
            this.istGeschaeftsleitungssitzField = 0;
        }
        
        [SddFieldInfo(Style = SddFieldStyleEnum.Long, ShortHandExpression = "BOOL", DeId = "2328", Description = "Datenelement 2328")]
        [Dataelement(2328, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        public byte HatGroessteWirtschaftlicheBedeutung {
            get {
                return this.hatGroessteWirtschaftlicheBedeutungField;
            }
            set {
                if (value != this.HatGroessteWirtschaftlicheBedeutung) {
                    ManageObjectState(AktionArt.Aendern, false);
                    this.hatGroessteWirtschaftlicheBedeutungField = value;
                    this.NotifyPropertyChanged("HatGroessteWirtschaftlicheBedeutung");
                }
            }
        }
        
        [SddFieldInfo(Style = SddFieldStyleEnum.Long, ShortHandExpression = "BOOL", DeId = "2328", Description = "Datenelement 2328")]
        [Dataelement(2328, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        public byte IstGeschaeftsleitungssitz {
            get {
                return this.istGeschaeftsleitungssitzField;
            }
            set {
                if (value != this.IstGeschaeftsleitungssitz) {
                    ManageObjectState(AktionArt.Aendern, false);
                    this.istGeschaeftsleitungssitzField = value;
                    this.NotifyPropertyChanged("IstGeschaeftsleitungssitz");
                }
            }
        }
        
        public BeziehungTypBetriebsstaetteGewerbesteuer Gewerbesteuer {
            get {
                return this.gewerbesteuerField;
            }
            set {
                this.gewerbesteuerField = value;
                if (value != null) {
                    ManageObjectState(AktionArt.Aendern, false);
                    value.Parent = this;
                }
            }
        }
        
        public BeziehungTypBetriebsstaetteSozialversicherung Sozialversicherung {
            get {
                return this.sozialversicherungField;
            }
            set {
                this.sozialversicherungField = value;
                if (value != null) {
                    ManageObjectState(AktionArt.Aendern, false);
                    value.Parent = this;
                }
            }
        }
        
        public BeziehungTypBetriebsstaetteGemeinde Gemeinde {
            get {
                return this.gemeindeField;
            }
            set {
                this.gemeindeField = value;
                if (value != null) {
                    ManageObjectState(AktionArt.Aendern, false);
                    value.Parent = this;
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

        [Browsable(false)]
        [XmlIgnore()]
        public bool UnternehmenIDSpecified {
            get {
                return (this.UnternehmenID != System.Guid.Empty);
            }
            set {
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [SddFieldInfo(Style = SddFieldStyleEnum.Long, ShortHandExpression = "GUID", DeId = "2358", Description = "Datenelement 2358")]
        [Dataelement(2358, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        public System.Guid UnternehmenID {
            get {
                return this.unternehmenIDField;
            }
            set {
                if (value != this.UnternehmenID) {
                    ManageObjectState(AktionArt.Aendern, false);
                    this.unternehmenIDField = value;
                    this.NotifyPropertyChanged("UnternehmenID");
                }
                UnternehmenIDSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [SddFieldInfo(Style = SddFieldStyleEnum.Long, ShortHandExpression = "IDNR", DeId = "243", Description = "Datenelement 243")]
        [Dataelement(243, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        public uint Reihenfolge {
            get {
                return this.reihenfolgeField;
            }
            set {
                if (value != this.Reihenfolge) {
                    ManageObjectState(AktionArt.Aendern, false);
                    this.reihenfolgeField = value;
                    this.NotifyPropertyChanged("Reihenfolge");
                }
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
