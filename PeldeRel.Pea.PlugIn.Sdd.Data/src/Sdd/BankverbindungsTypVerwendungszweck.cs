namespace PeldeRel.Pea.PlugIn.Sdd.Data.Sdd {
    using System.Xml.Serialization;
    using System.Xml;
    using System.Collections.Generic;
    using System.Collections;
    using System;
    using System.ComponentModel;
    using System.Web.Services;
    using System.ComponentModel.Design;
    using System.Diagnostics.CodeAnalysis;
    using Torderel.Sdd.BusinessCore.Interfaces.TypeDescription;
    using Torderel.Sdd.BusinessCore.Interfaces.DataObjects;
    using Torderel.Framework.Dataelements;
    using Torderel.Framework.Validation;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.torderel.de/SDD/v01_2", TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.BankverbindungsTypVerwendungszweck")]
    [TypeDescriptionProvider(typeof(SddHyperTypeDescriptionProvider))]
    [DesignerCategory("code")]
    [ValidationKey("PeldeRel.Pea.PlugIn.Sdd.Data.BankverbindungsTypVerwendungszweck")]
    [System.Xml.Serialization.XmlSerializerAssemblyAttribute()]
    public class BankverbindungsTypVerwendungszweck : IDataObject, INotifyPropertyChanged, ICloneable, IEditableObject, IDeleteableObject {
        
        private System.Nullable<System.DateTime> datumVonField;
        
        private bool datumVonFieldSpecified;
        
        private System.Nullable<System.DateTime> datumBisField;
        
        private bool datumBisFieldSpecified;
        
        private System.Guid idField;
        
        private byte artField;
        
        private System.DateTime aenderungsTimestampField;
        
        private bool aenderungsTimestampFieldSpecified;
        
        private System.Collections.Generic.Dictionary<string, IList> collectionDictionary = new Dictionary<string, IList>();
        
        private IDataObject _parent;
        
        private BankverbindungsTypVerwendungszweck _clone;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", IsNullable=true)]
        [SddFieldInfo(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Element, ShortHandExpression="DAT", DeId="12", Description="Datenelement 12")]
        [DataelementAttribute(12, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        public System.Nullable<System.DateTime> DatumVon {
            get {
                return this.datumVonField;
            }
            set {
                if ((this.datumVonField.HasValue != value.HasValue) || 
                        (this.datumVonField.HasValue && (this.datumVonField.Value != value.Value))) {
                    this.ManageObjectState(AktionArt.Aendern, false);
                    this.datumVonField = value;
                    this.NotifyPropertyChanged("DatumVon");
                }
                this.DatumVonSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DatumVonSpecified {
            get {
                return this.datumVonFieldSpecified;
            }
            set {
                this.datumVonFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", IsNullable=true)]
        [SddFieldInfo(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Element, ShortHandExpression="DAT", DeId="12", Description="Datenelement 12")]
        [DataelementAttribute(12, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        public System.Nullable<System.DateTime> DatumBis {
            get {
                return this.datumBisField;
            }
            set {
                if ((this.datumBisField.HasValue != value.HasValue) || 
                        (this.datumBisField.HasValue && (this.datumBisField.Value != value.Value))) {
                    this.ManageObjectState(AktionArt.Aendern, false);
                    this.datumBisField = value;
                    this.NotifyPropertyChanged("DatumBis");
                }
                this.DatumBisSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DatumBisSpecified {
            get {
                return this.datumBisFieldSpecified;
            }
            set {
                this.datumBisFieldSpecified = value;
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IDSpecified {
            get {
                return (this.ID != Guid.Empty);
            }
            set {
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [SddFieldInfo(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Attribute, ShortHandExpression="GUID", DeId="2358", Description="Datenelement 2358")]
        [DataelementAttribute(2358, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        public System.Guid ID {
            get {
                return this.idField;
            }
            set {
                if ((value != this.ID)) {
                    this.ManageObjectState(AktionArt.Aendern, false);
                    this.idField = value;
                    this.NotifyPropertyChanged("ID");
                }
                this.IDSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [SddFieldInfo(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Attribute, ShortHandExpression="VERWBANKVERB", DeId="2715", Description="Datenelement 2715")]
        [DataelementAttribute(2715, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        public byte Art {
            get {
                return this.artField;
            }
            set {
                if ((value != this.Art)) {
                    this.ManageObjectState(AktionArt.Aendern, false);
                    this.artField = value;
                    this.NotifyPropertyChanged("Art");
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [SddFieldInfo(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Element, ShortHandExpression="TIME_S", DeId="692", Description="Datenelement 692")]
        [DataelementAttribute(692, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        public System.DateTime AenderungsTimestamp {
            get {
                return this.aenderungsTimestampField;
            }
            set {
                if ((value != this.AenderungsTimestamp)) {
                    this.ManageObjectState(AktionArt.Aendern, false);
                    this.aenderungsTimestampField = value;
                    this.NotifyPropertyChanged("AenderungsTimestamp");
                }
                this.AenderungsTimestampSpecified = true;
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
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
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
        
        public virtual System.Collections.IList GetCollection(string key)
        {
            return SddHelper.GetCollection(this, this.collectionDictionary, key);
        }
        
        public virtual void AddCollection(string key, System.Collections.IList collection)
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
                this.PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
        
        public virtual object Clone()
        {
            return SddHelper.Clone(this);
        }
        
        public virtual void BeginEdit()
        {
            if (this._clone == null)
            {
                this._clone = ((BankverbindungsTypVerwendungszweck)(this.Clone()));
            }
        }
        
        public virtual void EndEdit()
        {
            this._clone = null;
        }
        
        public virtual void CancelEdit()
        {
            SddHelper.Copy(this._clone, this);
            this._clone = null;
            this.ManageObjectState(AktionArt.Aendern, true);
        }
        
        public virtual void ManageObjectState(AktionArt typ, bool undo)
        {
            SddHelper.SetAction(typ, undo, this);
        }
        
        public virtual void Delete()
        {
            IList coll = this.GetCollection("PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.BankverbindungsTypVerwendungszweck");
            if ((coll != null))
            {
                coll.Remove(this);
            }
        }
    }
}
