namespace PeldeRel.Pea.PlugIn.Sdd.Data.Sdd {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Torderel.Framework.Dataelements;
    using Torderel.Sdd.BusinessCore.Interfaces.DataObjects;
    using Torderel.Sdd.BusinessCore.Interfaces.TypeDescription;

    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.torderel.de/SDD/v01_2", TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.KommunikationsVerbindungTypVerwendungszweck" +
        "")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [Torderel.Framework.Validation.ValidationKeyAttribute("PeldeRel.Pea.PlugIn.Sdd.Data.KommunikationsVerbindungTypVerwendungszweck")]
    [System.ComponentModel.TypeDescriptionProviderAttribute(typeof(SddHyperTypeDescriptionProvider))]
    public class KommunikationsVerbindungTypVerwendungszweck : IDataObject, INotifyPropertyChanged, ICloneable, System.ComponentModel.IEditableObject, Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDeleteableObject {
        
        private System.Nullable<System.DateTime> datumVonField;
        
        private bool datumVonFieldSpecified;
        
        private System.Nullable<System.DateTime> datumBisField;
        
        private bool datumBisFieldSpecified;
        
        private System.Guid idField;
        
        private ushort artField;
        
        private System.DateTime aenderungsTimestampField;
        
        private bool aenderungsTimestampFieldSpecified;

        private IDataObject _parent;

        private KommunikationsVerbindungTypVerwendungszweck _clone;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", IsNullable=true)]
        [System.ComponentModel.TypeConverter(typeof(DataelementValueTypeConverter))]
        [Dataelement(12, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd"), SddFieldInfo(Style=SddFieldStyleEnum.None, ShortHandExpression="DAT", DeId="12", Description="Datenelement 12")]
        public System.Nullable<System.DateTime> DatumVon {
            get {
                return this.datumVonField;
            }
            set {
                if ((this.DatumVon.HasValue != value.HasValue) || 
                        (this.DatumVon.HasValue
                            && (this.DatumVon.GetValueOrDefault() != value.GetValueOrDefault()))) {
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
        [System.ComponentModel.TypeConverter(typeof(DataelementValueTypeConverter))]
        [Dataelement(12, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd"), SddFieldInfo(Style=SddFieldStyleEnum.None, ShortHandExpression="DAT", DeId="12", Description="Datenelement 12")]
        public System.Nullable<System.DateTime> DatumBis {
            get {
                return this.datumBisField;
            }
            set {
                if ((this.DatumBis.HasValue != value.HasValue) || 
                        (this.DatumBis.HasValue
                            && (this.DatumBis.GetValueOrDefault() != value.GetValueOrDefault()))) {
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

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.Browsable(false)]
        public bool IDSpecified {
            get {
                return (this.ID != System.Guid.Empty);
            }
            set {}
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [Dataelement(2358, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd"), SddFieldInfo(Style=SddFieldStyleEnum.Attribute, ShortHandExpression="GUID", DeId="2358", Description="Datenelement 2358")]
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
        [System.ComponentModel.TypeConverter(typeof(DataelementValueTypeConverter))]
        [Dataelement(2663, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd"), SddFieldInfo(Style=SddFieldStyleEnum.Attribute, ShortHandExpression="VERWKOM", DeId="2663", Description="Datenelement 2663")]
        public ushort Art {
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
        [System.ComponentModel.TypeConverter(typeof(DataelementValueTypeConverter))]
        [Dataelement(692, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd"), SddFieldInfo(Style=SddFieldStyleEnum.None, ShortHandExpression="TIME_S", DeId="692", Description="Datenelement 692")]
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

        /// <summary>
        /// Übergeordneter Datensatz
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.Browsable(false)]
        public virtual IDataObject Parent {
            get {
                return this._parent;
            }
            set {
                this._parent = value;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private Dictionary<string, IList> collectionDictionary = new Dictionary<string, IList>();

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

        public virtual object Clone() {
            return SddHelper.Clone(this);
        }

        #region IEditableObject

        public virtual void BeginEdit() {
            // Sicherungskopie erstellen
            if (_clone == null) {
                _clone = (KommunikationsVerbindungTypVerwendungszweck)this.Clone();
            }
        }

        public virtual void EndEdit() {
            _clone = null;
        }

        public virtual void CancelEdit() {
            // Sicherungskopie zurückkopieren
            SddHelper.Copy(_clone, this);
            _clone = null;
            this.ManageObjectState(AktionArt.Aendern, true);
        }

        #endregion

        #region ManageObjectState

        /// <summary>
        /// Setzt Änderungsmarker bzw. hebt ihn auf (Undo)
        /// </summary>
        public virtual void ManageObjectState(AktionArt typ, bool undo) {
            Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddHelper.SetAction(typ, undo, this);
        }

        #endregion
        public virtual void Delete() {
            var coll = GetCollection("PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.KommunikationsVerbindungTypVerwendungszweck");
            if (coll != null) {
                coll.Remove(this);
            }
        }
    }
}
