namespace PeldeRel.Pea.PlugIn.Sdd.Data.Sdd {
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Torderel.Sdd.BusinessCore.Interfaces.DataObjects;
    using Torderel.Sdd.BusinessCore.Interfaces.TypeDescription;
    using System.Collections.Generic;
    using System.CodeDom.Compiler;
    using System.Collections;
    using Torderel.Framework.Dataelements;
    using Torderel.Framework.Validation;
    
    
    /// <summary>
    ///A last name
    ///</summary>
    [Serializable, DesignerCategory("code"), XmlType(AnonymousType=true, Namespace="http://xml.torderel.de/SDD/v01_2", TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.HistoriePersonNachname"), TypeDescriptionProvider(typeof(SddHyperTypeDescriptionProvider))]
    [XmlSerializerAssembly]
    [GeneratedCode("XsdGenerator", "1.1.0.1")]
    [ValidationKey("PeldeRel.Pea.PlugIn.Sdd.Data.HistoriePersonNachname")]
    public class HistoriePersonNachname : IDataObject, INotifyPropertyChanged, ICloneable, IEditableObject, IDeleteableObject {
        private Dictionary<string , IList> collectionDictionary = new Dictionary<string , IList>();
        private System.Nullable<System.DateTime> gueltigVonField;
        private System.Nullable<System.DateTime> gueltigBisField;
        private string wertField;
        private IDataObject _parent;
        private HistoriePersonNachname _clone;
        
        [XmlElement(DataType="date", IsNullable=true)]
        [SddFieldInfo(Style=SddFieldStyleEnum.Classification, ShortHandExpression="DAT", DeId="12", Description="Datenelement 12")]
        [Dataelement(12, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        public System.Nullable<System.DateTime> GueltigVon {
            get {
                return this.gueltigVonField;
            }
            set {
                if ((this.GueltigVon.HasValue != value.HasValue) 
                            || ((this.GueltigVon.HasValue == true) 
                            && (this.GueltigVon.Value != value.Value))) {
                    this.ManageObjectState(AktionArt.Aendern, false);
                    this.gueltigVonField = value;
                    this.NotifyPropertyChanged("GueltigVon");
                }
            }
        }
        
        [XmlElement(DataType="date", IsNullable=true)]
        [SddFieldInfo(Style=SddFieldStyleEnum.Classification, ShortHandExpression="DAT", DeId="12", Description="Datenelement 12")]
        [Dataelement(12, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        public System.Nullable<System.DateTime> GueltigBis {
            get {
                return this.gueltigBisField;
            }
            set {
                if ((this.GueltigBis.HasValue != value.HasValue) 
                            || ((this.GueltigBis.HasValue == true) 
                            && (this.GueltigBis.Value != value.Value))) {
                    this.ManageObjectState(AktionArt.Aendern, false);
                    this.gueltigBisField = value;
                    this.NotifyPropertyChanged("GueltigBis");
                }
            }
        }
        
        [XmlElement(IsNullable=true)]
        [SddFieldInfo(Style=SddFieldStyleEnum.Classification, ShortHandExpression="NNAME_IN", DeId="2331", Description="Datenelement 2331")]
        [Dataelement(2331, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        public string Wert {
            get {
                return this.wertField;
            }
            set {
                if ((value != this.Wert)) {
                    this.ManageObjectState(AktionArt.Aendern, false);
                    this.wertField = value;
                    this.NotifyPropertyChanged("Wert");
                }
            }
        }
        
        [XmlIgnore, Browsable(false)]
        public virtual IDataObject Parent {
            get {
                return this._parent;
            }
            set {
                this._parent = value;
            }
        }
        
        // INotifyPropertyChanged Members
        public event PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Collection enthält übergeordnete Collections. Zur Zeit wird keine Collection gesetzt.
        /// Collection wird aber bei der Serialisierung erzeugt.
        /// Soll eine Collection gesetzt werden, dann bitte mit der Methode AddCollection hinzufügen.
        /// </summary>
        /// <remarks>
        /// Wird benutzt um die richtelinienkonformen Indizies für den Im- & Export der XML zu setzen:
        /// - XML-Element für Firma = 20xxxx (xxxx = Indices der Elemente vom XML-Root aus das diese
        ///                           Firma enthält)
        /// </remarks>
        /// <param name="key">Key für die Collection</param>
        /// <returns>Gefundene Collection, ansonsten null</returns>
        public virtual System.Collections.IList GetCollection(string key) {
            return SddHelper.GetCollection(this, this.collectionDictionary, key);
        }
        
        /// <summary>
        /// Setzt eine Collection am aktuellen Objekt.
        /// </summary>
        /// <param name="key">Key der Collection</param>
        /// <param name="collection">Collection die hinzugefügt werden soll</param>
        public virtual void AddCollection(string key, IList collection) {
            if ((this.collectionDictionary.ContainsKey(key) == false)) {
                this.collectionDictionary.Add(key, collection);
            }
        }
        
        public virtual void NotifyPropertyChanged(string info) {
            if ((this.PropertyChanged != null)) {
                this.PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
        
        public virtual object Clone() {
            if ((this._clone == null)) {
                return SddHelper.Clone(this);
            }
            else {
                return this._clone;
            }
        }
        
        public virtual void BeginEdit() {
            if ((this._clone == null)) {
                this._clone = ((HistoriePersonNachname)(this.Clone()));
            }
        }
        
        public virtual void EndEdit() {
            this._clone = null;
        }
        
        public virtual void CancelEdit() {
            SddHelper.Copy(this._clone, this);
            this._clone = null;
            this.ManageObjectState(AktionArt.Aendern, true);
        }
        
        public virtual void ManageObjectState(AktionArt typ, bool undo) {
            SddHelper.SetAction(typ, undo, this);
        }
        
        public virtual void Delete() {
            IList collection = this.GetCollection("PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.HistoriePersonNachname");
            if ((collection != null)) {
                collection.Remove(this);
            }
        }
    }
}
