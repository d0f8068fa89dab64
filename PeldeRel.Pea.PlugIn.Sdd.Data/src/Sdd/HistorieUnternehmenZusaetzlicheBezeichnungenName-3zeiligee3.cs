namespace PeldeRel.Pea.PlugIn.Sdd.Data.Sdd {
    using System;
    using System.Xml.Serialization;
    using System.ComponentModel;
    using System.Collections.Generic;
    using System.Collections;
    using Torderel.Sdd.BusinessCore.Interfaces;
    using Torderel.Sdd.BusinessCore.Interfaces.DataObjects;
    using Torderel.Sdd.BusinessCore.Interfaces.TypeDescription;
    using System.CodeDom.Compiler;
    using Torderel.Framework.Validation;
    
    
    [GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
    [SerializableAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.torderel.de/SDD/v01_2", TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.HistorieUnternehmenZusaetzlicheBezeichnungenName3zeilig3")]
    [TypeDescriptionProvider(typeof(SddHyperTypeDescriptionProvider))]
    [ValidationKey("PeldeRel.Pea.PlugIn.Sdd.Data.HistorieUnternehmenZusaetzlicheBezeichnungenName3zeili" +
        "g3")]
    [XmlSerializerAssembly()]
    public class HistorieUnternehmenZusaetzlicheBezeichnungenName3zeilig3 : IDataObject, INotifyPropertyChanged, ICloneable, IEditableObject, IDeleteableObject {
        
        private System.Nullable<System.DateTime> gueltigVonField;
        
        private System.Nullable<System.DateTime> gueltigBisField;
        
        private string wertField;
        
        private IDataObject _parent;
        
        private HistorieUnternehmenZusaetzlicheBezeichnungenName3zeilig3 _clone = null;
        
        private System.Collections.Generic.Dictionary<string, System.Collections.IList> collectionDictionary = new System.Collections.Generic.Dictionary<string, System.Collections.IList>();
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", IsNullable=true)]
        public System.Nullable<System.DateTime> GueltigVon {
            get {
                return this.gueltigVonField;
            }
            set {
                if ((value != this.GueltigVon)) {
                    this.ManageObjectState(Torderel.Sdd.BusinessCore.Interfaces.DataObjects.AktionArt.Aendern, false);
                    this.gueltigVonField = value;
                    this.NotifyPropertyChanged("GueltigVon");
                }
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", IsNullable=true)]
        public System.Nullable<System.DateTime> GueltigBis {
            get {
                return this.gueltigBisField;
            }
            set {
                if ((value != this.GueltigBis)) {
                    this.ManageObjectState(Torderel.Sdd.BusinessCore.Interfaces.DataObjects.AktionArt.Aendern, false);
                    this.gueltigBisField = value;
                    this.NotifyPropertyChanged("GueltigBis");
                }
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Wert {
            get {
                return this.wertField;
            }
            set {
                if ((value != this.Wert)) {
                    this.ManageObjectState(Torderel.Sdd.BusinessCore.Interfaces.DataObjects.AktionArt.Aendern, false);
                    this.wertField = value;
                    this.NotifyPropertyChanged("Wert");
                }
            }
        }
        
        [XmlIgnoreAttribute()]
        [BrowsableAttribute(false)]
        public virtual IDataObject Parent {
            get {
                return this._parent;
            }
            set {
                this._parent = value;
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        public virtual System.Collections.IList GetCollection(string key) {
            return SddHelper.GetCollection(this, this.collectionDictionary, key);
        }
        
        public virtual void AddCollection(string key, System.Collections.IList collection) {
            if ((this.collectionDictionary.ContainsKey(key) == false)) {
                this.collectionDictionary.Add(key, collection);
            }
        }
        
        public virtual void NotifyPropertyChanged(string info) {
            System.ComponentModel.PropertyChangedEventHandler evt = this.PropertyChanged;
            if ((evt != null)) {
                evt(this, new System.ComponentModel.PropertyChangedEventArgs(info));
            }
        }
        
        public virtual object Clone() {
            if ((_clone == null)) {
                return SddHelper.Clone(this);
            }
            else {
                return _clone;
            }
        }
        
        public virtual void BeginEdit() {
            if ((_clone == null)) {
                _clone = ((HistorieUnternehmenZusaetzlicheBezeichnungenName3zeilig3)(this.Clone()));
            }
        }
        
        public virtual void EndEdit() {
            this._clone = null;
        }
        
        public virtual void CancelEdit() {
            SddHelper.Copy(_clone, this);
            this._clone = null;
            this.ManageObjectState(Torderel.Sdd.BusinessCore.Interfaces.DataObjects.AktionArt.Aendern, true);
        }
        
        public virtual void ManageObjectState(Torderel.Sdd.BusinessCore.Interfaces.DataObjects.AktionArt typ, bool undo) {
            SddHelper.SetAction(typ, undo, this);
        }
        
        public virtual void Delete() {
            System.Collections.IList intern = GetCollection("PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.HistorieUnternehmenZusaetzlicheBezeichnungenName" +
                    "3zeilig3");
            if ((intern != null)) {
                intern.Remove(this);
            }
        }
    }
    
    [GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
    [SerializableAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.torderel.de/SDD/v01_2", TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.HistorieUnternehmenBetrieblicheDatenBranchenBezeichnung")]
    [TypeDescriptionProvider(typeof(SddHyperTypeDescriptionProvider))]
    [ValidationKey("PeldeRel.Pea.PlugIn.Sdd.Data.HistorieUnternehmenBetrieblicheDatenBranchenBezeichn" +
        "ung")]
    [XmlSerializerAssembly()]
    public class HistorieUnternehmenBetrieblicheDatenBranchenBezeichnung : IDataObject, INotifyPropertyChanged, ICloneable, IEditableObject, IDeleteableObject {
        
        private System.Nullable<System.DateTime> gueltigVonField;
        
        private System.Nullable<System.DateTime> gueltigBisField;
        
        private string wertField;
        
        private IDataObject _parent;
        
        private HistorieUnternehmenBetrieblicheDatenBranchenBezeichnung _clone = null;
        
        private System.Collections.Generic.Dictionary<string, System.Collections.IList> collectionDictionary = new System.Collections.Generic.Dictionary<string, System.Collections.IList>();
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", IsNullable=true)]
        public System.Nullable<System.DateTime> GueltigVon {
            get {
                return this.gueltigVonField;
            }
            set {
                if ((value != this.GueltigVon)) {
                    this.ManageObjectState(Torderel.Sdd.BusinessCore.Interfaces.DataObjects.AktionArt.Aendern, false);
                    this.gueltigVonField = value;
                    this.NotifyPropertyChanged("GueltigVon");
                }
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", IsNullable=true)]
        public System.Nullable<System.DateTime> GueltigBis {
            get {
                return this.gueltigBisField;
            }
            set {
                if ((value != this.GueltigBis)) {
                    this.ManageObjectState(Torderel.Sdd.BusinessCore.Interfaces.DataObjects.AktionArt.Aendern, false);
                    this.gueltigBisField = value;
                    this.NotifyPropertyChanged("GueltigBis");
                }
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Wert {
            get {
                return this.wertField;
            }
            set {
                if ((value != this.Wert)) {
                    this.ManageObjectState(Torderel.Sdd.BusinessCore.Interfaces.DataObjects.AktionArt.Aendern, false);
                    this.wertField = value;
                    this.NotifyPropertyChanged("Wert");
                }
            }
        }
        
        [XmlIgnoreAttribute()]
        [BrowsableAttribute(false)]
        public virtual IDataObject Parent {
            get {
                return this._parent;
            }
            set {
                this._parent = value;
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        public virtual System.Collections.IList GetCollection(string key) {
            return SddHelper.GetCollection(this, this.collectionDictionary, key);
        }
        
        public virtual void AddCollection(string key, System.Collections.IList collection) {
            if ((this.collectionDictionary.ContainsKey(key) == false)) {
                this.collectionDictionary.Add(key, collection);
            }
        }
        
        public virtual void NotifyPropertyChanged(string info) {
            System.ComponentModel.PropertyChangedEventHandler evt = this.PropertyChanged;
            if ((evt != null)) {
                evt(this, new System.ComponentModel.PropertyChangedEventArgs(info));
            }
        }
        
        public virtual object Clone() {
            if ((_clone == null)) {
                return SddHelper.Clone(this);
            }
            else {
                return _clone;
            }
        }
        
        public virtual void BeginEdit() {
            if ((_clone == null)) {
                _clone = ((HistorieUnternehmenBetrieblicheDatenBranchenBezeichnung)(this.Clone()));
            }
        }
        
        public virtual void EndEdit() {
            this._clone = null;
        }
        
        public virtual void CancelEdit() {
            SddHelper.Copy(_clone, this);
            this._clone = null;
            this.ManageObjectState(Torderel.Sdd.BusinessCore.Interfaces.DataObjects.AktionArt.Aendern, true);
        }
        
        public virtual void ManageObjectState(Torderel.Sdd.BusinessCore.Interfaces.DataObjects.AktionArt typ, bool undo) {
            SddHelper.SetAction(typ, undo, this);
        }
        
        public virtual void Delete() {
            System.Collections.IList intern = GetCollection("PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.HistorieUnternehmenBetrieblicheDatenBranchenBez" +
                    "eichnung");
            if ((intern != null)) {
                intern.Remove(this);
            }
        }
    }
    
    [GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
    [SerializableAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.torderel.de/SDD/v01_2", TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.HistorieUnternehmenBetrieblicheDatenBranchenBranchenschluessel")]
    [TypeDescriptionProvider(typeof(SddHyperTypeDescriptionProvider))]
    [ValidationKey("PeldeRel.Pea.PlugIn.Sdd.Data.HistorieUnternehmenBetrieblicheDatenBranchenBranchen" +
        "schluessel")]
    [XmlSerializerAssembly()]
    public class HistorieUnternehmenBetrieblicheDatenBranchenBranchenschluessel : IDataObject, INotifyPropertyChanged, ICloneable, IEditableObject, IDeleteableObject {
        
        private System.Nullable<System.DateTime> gueltigVonField;
        
        private System.Nullable<System.DateTime> gueltigBisField;
        
        private string wertField;
        
        private IDataObject _parent;
        
        private HistorieUnternehmenBetrieblicheDatenBranchenBranchenschluessel _clone = null;
        
        private System.Collections.Generic.Dictionary<string, System.Collections.IList> collectionDictionary = new System.Collections.Generic.Dictionary<string, System.Collections.IList>();
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", IsNullable=true)]
        public System.Nullable<System.DateTime> GueltigVon {
            get {
                return this.gueltigVonField;
            }
            set {
                if ((value != this.GueltigVon)) {
                    this.ManageObjectState(Torderel.Sdd.BusinessCore.Interfaces.DataObjects.AktionArt.Aendern, false);
                    this.gueltigVonField = value;
                    this.NotifyPropertyChanged("GueltigVon");
                }
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", IsNullable=true)]
        public System.Nullable<System.DateTime> GueltigBis {
            get {
                return this.gueltigBisField;
            }
            set {
                if ((value != this.GueltigBis)) {
                    this.ManageObjectState(Torderel.Sdd.BusinessCore.Interfaces.DataObjects.AktionArt.Aendern, false);
                    this.gueltigBisField = value;
                    this.NotifyPropertyChanged("GueltigBis");
                }
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Wert {
            get {
                return this.wertField;
            }
            set {
                if ((value != this.Wert)) {
                    this.ManageObjectState(Torderel.Sdd.BusinessCore.Interfaces.DataObjects.AktionArt.Aendern, false);
                    this.wertField = value;
                    this.NotifyPropertyChanged("Wert");
                }
            }
        }
        
        [XmlIgnoreAttribute()]
        [BrowsableAttribute(false)]
        public virtual IDataObject Parent {
            get {
                return this._parent;
            }
            set {
                this._parent = value;
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        public virtual System.Collections.IList GetCollection(string key) {
            return SddHelper.GetCollection(this, this.collectionDictionary, key);
        }
        
        public virtual void AddCollection(string key, System.Collections.IList collection) {
            if ((this.collectionDictionary.ContainsKey(key) == false)) {
                this.collectionDictionary.Add(key, collection);
            }
        }
        
        public virtual void NotifyPropertyChanged(string info) {
            System.ComponentModel.PropertyChangedEventHandler evt = this.PropertyChanged;
            if ((evt != null)) {
                evt(this, new System.ComponentModel.PropertyChangedEventArgs(info));
            }
        }
        
        public virtual object Clone() {
            if ((_clone == null)) {
                return SddHelper.Clone(this);
            }
            else {
                return _clone;
            }
        }
        
        public virtual void BeginEdit() {
            if ((_clone == null)) {
                _clone = ((HistorieUnternehmenBetrieblicheDatenBranchenBranchenschluessel)(this.Clone()));
            }
        }
        
        public virtual void EndEdit() {
            this._clone = null;
        }
        
        public virtual void CancelEdit() {
            SddHelper.Copy(_clone, this);
            this._clone = null;
            this.ManageObjectState(Torderel.Sdd.BusinessCore.Interfaces.DataObjects.AktionArt.Aendern, true);
        }
        
        public virtual void ManageObjectState(Torderel.Sdd.BusinessCore.Interfaces.DataObjects.AktionArt typ, bool undo) {
            SddHelper.SetAction(typ, undo, this);
        }
        
        public virtual void Delete() {
            System.Collections.IList intern = GetCollection("PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.HistorieUnternehmenBetrieblicheDatenBranchenBra" +
                    "nchenschluessel");
            if ((intern != null)) {
                intern.Remove(this);
            }
        }
    }
    
    [GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
    [SerializableAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.torderel.de/SDD/v01_2", TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.HistorieUnternehmenBetrieblicheDatenBranchenBranchenschluesselMAD")]
    [TypeDescriptionProvider(typeof(SddHyperTypeDescriptionProvider))]
    [ValidationKey("PeldeRel.Pea.PlugIn.Sdd.Data.HistorieUnternehmenBetrieblicheDatenBranchenBranchen" +
        "schluesselMAD")]
    [XmlSerializerAssembly()]
    public class HistorieUnternehmenBetrieblicheDatenBranchenBranchenschluesselMAD : IDataObject, INotifyPropertyChanged, ICloneable, IEditableObject, IDeleteableObject {
        
        private System.Nullable<System.DateTime> gueltigVonField;
        
        private System.Nullable<System.DateTime> gueltigBisField;
        
        private string wertField;
        
        private IDataObject _parent;
        
        private HistorieUnternehmenBetrieblicheDatenBranchenBranchenschluesselMAD _clone = null;
        
        private System.Collections.Generic.Dictionary<string, System.Collections.IList> collectionDictionary = new System.Collections.Generic.Dictionary<string, System.Collections.IList>();
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", IsNullable=true)]
        public System.Nullable<System.DateTime> GueltigVon {
            get {
                return this.gueltigVonField;
            }
            set {
                if ((value != this.GueltigVon)) {
                    this.ManageObjectState(Torderel.Sdd.BusinessCore.Interfaces.DataObjects.AktionArt.Aendern, false);
                    this.gueltigVonField = value;
                    this.NotifyPropertyChanged("GueltigVon");
                }
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", IsNullable=true)]
        public System.Nullable<System.DateTime> GueltigBis {
            get {
                return this.gueltigBisField;
            }
            set {
                if ((value != this.GueltigBis)) {
                    this.ManageObjectState(Torderel.Sdd.BusinessCore.Interfaces.DataObjects.AktionArt.Aendern, false);
                    this.gueltigBisField = value;
                    this.NotifyPropertyChanged("GueltigBis");
                }
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Wert {
            get {
                return this.wertField;
            }
            set {
                if ((value != this.Wert)) {
                    this.ManageObjectState(Torderel.Sdd.BusinessCore.Interfaces.DataObjects.AktionArt.Aendern, false);
                    this.wertField = value;
                    this.NotifyPropertyChanged("Wert");
                }
            }
        }
        
        [XmlIgnoreAttribute()]
        [BrowsableAttribute(false)]
        public virtual IDataObject Parent {
            get {
                return this._parent;
            }
            set {
                this._parent = value;
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        public virtual System.Collections.IList GetCollection(string key) {
            return SddHelper.GetCollection(this, this.collectionDictionary, key);
        }
        
        public virtual void AddCollection(string key, System.Collections.IList collection) {
            if ((this.collectionDictionary.ContainsKey(key) == false)) {
                this.collectionDictionary.Add(key, collection);
            }
        }
        
        public virtual void NotifyPropertyChanged(string info) {
            System.ComponentModel.PropertyChangedEventHandler evt = this.PropertyChanged;
            if ((evt != null)) {
                evt(this, new System.ComponentModel.PropertyChangedEventArgs(info));
            }
        }
        
        public virtual object Clone() {
            if ((_clone == null)) {
                return SddHelper.Clone(this);
            }
            else {
                return _clone;
            }
        }
        
        public virtual void BeginEdit() {
            if ((_clone == null)) {
                _clone = ((HistorieUnternehmenBetrieblicheDatenBranchenBranchenschluesselMAD)(this.Clone()));
            }
        }
        
        public virtual void EndEdit() {
            this._clone = null;
        }
        
        public virtual void CancelEdit() {
            SddHelper.Copy(_clone, this);
            this._clone = null;
            this.ManageObjectState(Torderel.Sdd.BusinessCore.Interfaces.DataObjects.AktionArt.Aendern, true);
        }
        
        public virtual void ManageObjectState(Torderel.Sdd.BusinessCore.Interfaces.DataObjects.AktionArt typ, bool undo) {
            SddHelper.SetAction(typ, undo, this);
        }
        
        public virtual void Delete() {
            System.Collections.IList intern = GetCollection("PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.HistorieUnternehmenBetrieblicheDatenBranchenBra" +
                    "nchenschluesselMAD");
            if ((intern != null)) {
                intern.Remove(this);
            }
        }
    }
    
    [GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
    [SerializableAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.torderel.de/SDD/v01_2", TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.HistorieUnternehmenBetrieblicheDatenBranchen2008Bezeichnung")]
    [TypeDescriptionProvider(typeof(SddHyperTypeDescriptionProvider))]
    [ValidationKey("PeldeRel.Pea.PlugIn.Sdd.Data.HistorieUnternehmenBetrieblicheDatenBranchen2008Bezei" +
        "chnung")]
    [XmlSerializerAssembly()]
    public class HistorieUnternehmenBetrieblicheDatenBranchen2008Bezeichnung : IDataObject, INotifyPropertyChanged, ICloneable, IEditableObject, IDeleteableObject {
        
        private System.Nullable<System.DateTime> gueltigVonField;
        
        private System.Nullable<System.DateTime> gueltigBisField;
        
        private string wertField;
        
        private IDataObject _parent;
        
        private HistorieUnternehmenBetrieblicheDatenBranchen2008Bezeichnung _clone = null;
        
        private System.Collections.Generic.Dictionary<string, System.Collections.IList> collectionDictionary = new System.Collections.Generic.Dictionary<string, System.Collections.IList>();
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", IsNullable=true)]
        public System.Nullable<System.DateTime> GueltigVon {
            get {
                return this.gueltigVonField;
            }
            set {
                if ((value != this.GueltigVon)) {
                    this.ManageObjectState(Torderel.Sdd.BusinessCore.Interfaces.DataObjects.AktionArt.Aendern, false);
                    this.gueltigVonField = value;
                    this.NotifyPropertyChanged("GueltigVon");
                }
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", IsNullable=true)]
        public System.Nullable<System.DateTime> GueltigBis {
            get {
                return this.gueltigBisField;
            }
            set {
                if ((value != this.GueltigBis)) {
                    this.ManageObjectState(Torderel.Sdd.BusinessCore.Interfaces.DataObjects.AktionArt.Aendern, false);
                    this.gueltigBisField = value;
                    this.NotifyPropertyChanged("GueltigBis");
                }
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Wert {
            get {
                return this.wertField;
            }
            set {
                if ((value != this.Wert)) {
                    this.ManageObjectState(Torderel.Sdd.BusinessCore.Interfaces.DataObjects.AktionArt.Aendern, false);
                    this.wertField = value;
                    this.NotifyPropertyChanged("Wert");
                }
            }
        }
        
        [XmlIgnoreAttribute()]
        [BrowsableAttribute(false)]
        public virtual IDataObject Parent {
            get {
                return this._parent;
            }
            set {
                this._parent = value;
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        public virtual System.Collections.IList GetCollection(string key) {
            return SddHelper.GetCollection(this, this.collectionDictionary, key);
        }
        
        public virtual void AddCollection(string key, System.Collections.IList collection) {
            if ((this.collectionDictionary.ContainsKey(key) == false)) {
                this.collectionDictionary.Add(key, collection);
            }
        }
        
        public virtual void NotifyPropertyChanged(string info) {
            System.ComponentModel.PropertyChangedEventHandler evt = this.PropertyChanged;
            if ((evt != null)) {
                evt(this, new System.ComponentModel.PropertyChangedEventArgs(info));
            }
        }
        
        public virtual object Clone() {
            if ((_clone == null)) {
                return SddHelper.Clone(this);
            }
            else {
                return _clone;
            }
        }
        
        public virtual void BeginEdit() {
            if ((_clone == null)) {
                _clone = ((HistorieUnternehmenBetrieblicheDatenBranchen2008Bezeichnung)(this.Clone()));
            }
        }
        
        public virtual void EndEdit() {
            this._clone = null;
        }
        
        public virtual void CancelEdit() {
            SddHelper.Copy(_clone, this);
            this._clone = null;
            this.ManageObjectState(Torderel.Sdd.BusinessCore.Interfaces.DataObjects.AktionArt.Aendern, true);
        }
        
        public virtual void ManageObjectState(Torderel.Sdd.BusinessCore.Interfaces.DataObjects.AktionArt typ, bool undo) {
            SddHelper.SetAction(typ, undo, this);
        }
        
        public virtual void Delete() {
            System.Collections.IList intern = GetCollection("PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.HistorieUnternehmenBetrieblicheDatenBranchen200" +
                    "8Bezeichnung");
            if ((intern != null)) {
                intern.Remove(this);
            }
        }
    }
    
    [GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
    [SerializableAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.torderel.de/SDD/v01_2", TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.HistorieUnternehmenBetrieblicheDatenBranchen2008Branchenschluessel")]
    [TypeDescriptionProvider(typeof(SddHyperTypeDescriptionProvider))]
    [ValidationKey("PeldeRel.Pea.PlugIn.Sdd.Data.HistorieUnternehmenBetrieblicheDatenBranchen2008Bran" +
        "chenschluessel")]
    [XmlSerializerAssembly()]
    public class HistorieUnternehmenBetrieblicheDatenBranchen2008Branchenschluessel : IDataObject, INotifyPropertyChanged, ICloneable, IEditableObject, IDeleteableObject {
        
        private System.Nullable<System.DateTime> gueltigVonField;
        
        private System.Nullable<System.DateTime> gueltigBisField;
        
        private string wertField;
        
        private IDataObject _parent;
        
        private HistorieUnternehmenBetrieblicheDatenBranchen2008Branchenschluessel _clone = null;
        
        private System.Collections.Generic.Dictionary<string, System.Collections.IList> collectionDictionary = new System.Collections.Generic.Dictionary<string, System.Collections.IList>();
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", IsNullable=true)]
        public System.Nullable<System.DateTime> GueltigVon {
            get {
                return this.gueltigVonField;
            }
            set {
                if ((value != this.GueltigVon)) {
                    this.ManageObjectState(Torderel.Sdd.BusinessCore.Interfaces.DataObjects.AktionArt.Aendern, false);
                    this.gueltigVonField = value;
                    this.NotifyPropertyChanged("GueltigVon");
                }
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", IsNullable=true)]
        public System.Nullable<System.DateTime> GueltigBis {
            get {
                return this.gueltigBisField;
            }
            set {
                if ((value != this.GueltigBis)) {
                    this.ManageObjectState(Torderel.Sdd.BusinessCore.Interfaces.DataObjects.AktionArt.Aendern, false);
                    this.gueltigBisField = value;
                    this.NotifyPropertyChanged("GueltigBis");
                }
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Wert {
            get {
                return this.wertField;
            }
            set {
                if ((value != this.Wert)) {
                    this.ManageObjectState(Torderel.Sdd.BusinessCore.Interfaces.DataObjects.AktionArt.Aendern, false);
                    this.wertField = value;
                    this.NotifyPropertyChanged("Wert");
                }
            }
        }
        
        [XmlIgnoreAttribute()]
        [BrowsableAttribute(false)]
        public virtual IDataObject Parent {
            get {
                return this._parent;
            }
            set {
                this._parent = value;
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        public virtual System.Collections.IList GetCollection(string key) {
            return SddHelper.GetCollection(this, this.collectionDictionary, key);
        }
        
        public virtual void AddCollection(string key, System.Collections.IList collection) {
            if ((this.collectionDictionary.ContainsKey(key) == false)) {
                this.collectionDictionary.Add(key, collection);
            }
        }
        
        public virtual void NotifyPropertyChanged(string info) {
            System.ComponentModel.PropertyChangedEventHandler evt = this.PropertyChanged;
            if ((evt != null)) {
                evt(this, new System.ComponentModel.PropertyChangedEventArgs(info));
            }
        }
        
        public virtual object Clone() {
            if ((_clone == null)) {
                return SddHelper.Clone(this);
            }
            else {
                return _clone;
            }
        }
        
        public virtual void BeginEdit() {
            if ((_clone == null)) {
                _clone = ((HistorieUnternehmenBetrieblicheDatenBranchen2008Branchenschluessel)(this.Clone()));
            }
        }
        
        public virtual void EndEdit() {
            this._clone = null;
        }
        
        public virtual void CancelEdit() {
            SddHelper.Copy(_clone, this);
            this._clone = null;
            this.ManageObjectState(Torderel.Sdd.BusinessCore.Interfaces.DataObjects.AktionArt.Aendern, true);
        }
        
        public virtual void ManageObjectState(Torderel.Sdd.BusinessCore.Interfaces.DataObjects.AktionArt typ, bool undo) {
            SddHelper.SetAction(typ, undo, this);
        }
        
        public virtual void Delete() {
            System.Collections.IList intern = GetCollection("PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.HistorieUnternehmenBetrieblicheDatenBranchen2008Bran" +
                    "chenschluessel");
            if ((intern != null)) {
                intern.Remove(this);
            }
        }
    }
}
