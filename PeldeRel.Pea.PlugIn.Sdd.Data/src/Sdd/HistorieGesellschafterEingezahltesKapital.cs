namespace PeldeRel.Pea.PlugIn.Sdd.Data.Sdd {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.torderel.de/SDD/v01_2", TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.HistorieGesellschafterEingezahltesKapital")]
    [System.Xml.Serialization.XmlSerializerAssemblyAttribute()]
    [System.ComponentModel.TypeDescriptionProviderAttribute(typeof(Torderel.Sdd.BusinessCore.Interfaces.TypeDescription.SddHyperTypeDescriptionProvider))]
    [Torderel.Framework.Validation.ValidationKeyAttribute("PeldeRel.Pea.PlugIn.Sdd.Data.HistorieGesellschafterEingezahltesKapital")]
    [System.ComponentModel.DesignerCategory("code")]
    public class HistorieGesellschafterEingezahltesKapital : Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject, System.ComponentModel.INotifyPropertyChanged, System.ICloneable, System.ComponentModel.IEditableObject, Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDeleteableObject {
        
        private System.Nullable<System.DateTime> gueltigVonField;
        
        private System.Nullable<System.DateTime> gueltigBisField;
        
        private System.Nullable<decimal> wertField;

        [System.Xml.Serialization.XmlElementAttribute(DataType="date", IsNullable=true)]
        [Torderel.Framework.Dataelements.DataelementAttribute(12, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.ComponentModel.TypeConverterAttribute(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.ABLEITUNG, ShortHandExpression="DAT", DeId="12", Description="Datenelement 12")]
        public System.Nullable<System.DateTime> GueltigVon {
            get {
                return this.gueltigVonField;
            }
            set {
                if ((this.gueltigVonField.HasValue != value.HasValue)) {
                    this.ManageObjectState(Torderel.Sdd.BusinessCore.Interfaces.DataObjects.AktionArt.Aendern, false);
                    this.gueltigVonField = value;
                    this.NotifyPropertyChanged("GueltigVon");
                }
                else {
                    if ((this.gueltigVonField.HasValue && (this.gueltigVonField.Value != value.GetValueOrDefault()))) {
                        this.ManageObjectState(Torderel.Sdd.BusinessCore.Interfaces.DataObjects.AktionArt.Aendern, false);
                        this.gueltigVonField = value;
                        this.NotifyPropertyChanged("GueltigVon");
                    }
                }
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType="date", IsNullable=true)]
        [Torderel.Framework.Dataelements.DataelementAttribute(12, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.ComponentModel.TypeConverterAttribute(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.ABLEITUNG, ShortHandExpression="DAT", DeId="12", Description="Datenelement 12")]
        public System.Nullable<System.DateTime> GueltigBis {
            get {
                return this.gueltigBisField;
            }
            set {
                if ((this.gueltigBisField.HasValue != value.HasValue)) {
                    this.ManageObjectState(Torderel.Sdd.BusinessCore.Interfaces.DataObjects.AktionArt.Aendern, false);
                    this.gueltigBisField = value;
                    this.NotifyPropertyChanged("GueltigBis");
                }
                else {
                    if ((this.gueltigBisField.HasValue && (this.gueltigBisField.Value != value.GetValueOrDefault()))) {
                        this.ManageObjectState(Torderel.Sdd.BusinessCore.Interfaces.DataObjects.AktionArt.Aendern, false);
                        this.gueltigBisField = value;
                        this.NotifyPropertyChanged("GueltigBis");
                    }
                }
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [Torderel.Framework.Dataelements.DataelementAttribute(856, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.ComponentModel.TypeConverterAttribute(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.ABLEITUNG, ShortHandExpression="WERT10_2", DeId="856", Description="Datenelement 856")]
        public System.Nullable<decimal> Wert {
            get {
                return this.wertField;
            }
            set {
                if ((this.wertField.HasValue != value.HasValue)) {
                    this.ManageObjectState(Torderel.Sdd.BusinessCore.Interfaces.DataObjects.AktionArt.Aendern, false);
                    this.wertField = value;
                    this.NotifyPropertyChanged("Wert");
                }
                else {
                    if ((this.wertField.HasValue && (this.wertField.Value != value.GetValueOrDefault()))) {
                        this.ManageObjectState(Torderel.Sdd.BusinessCore.Interfaces.DataObjects.AktionArt.Aendern, false);
                        this.wertField = value;
                        this.NotifyPropertyChanged("Wert");
                    }
                }
            }
        }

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

        private System.Collections.Generic.Dictionary<string, System.Collections.IList> collectionDictionary = new System.Collections.Generic.Dictionary<string, System.Collections.IList>();

        private Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject _parent;

        private HistorieGesellschafterEingezahltesKapital _clone;

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        public virtual System.Collections.IList GetCollection(string key) {
            return Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddHelper.GetCollection(this, this.collectionDictionary, key);
        }

        public virtual void AddCollection(string key, System.Collections.IList collection) {
            if ((this.collectionDictionary.ContainsKey(key) == false)) {
                this.collectionDictionary.Add(key, collection);
            }
        }
        
        public virtual void NotifyPropertyChanged(string info) {
            if ((this.PropertyChanged != null)) {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(info));
            }
        }

        public virtual object Clone() {
            if ((this._clone == null)) {
                return Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddHelper.Clone(this);
            }
            else {
                return this._clone;
            }
        }

        public virtual void BeginEdit() {
            if ((this._clone == null)) {
                this._clone = ((HistorieGesellschafterEingezahltesKapital)(this.Clone()));
            }
        }

        public virtual void EndEdit() {
            this._clone = null;
        }

        public virtual void CancelEdit() {
            Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddHelper.Copy(this._clone, this);
            this._clone = null;
            this.ManageObjectState(Torderel.Sdd.BusinessCore.Interfaces.DataObjects.AktionArt.Aendern, true);
        }

        public virtual void ManageObjectState(Torderel.Sdd.BusinessCore.Interfaces.DataObjects.AktionArt typ, bool undo) {
            Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddHelper.SetAction(typ, undo, this);
        }

        public virtual void Delete() {
            System.Collections.IList col = this.GetCollection("PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.HistorieGesellschafterEingezahltesKapital");
            if ((col != null)) {
                col.Remove(this);
            }
        }
    }
}
