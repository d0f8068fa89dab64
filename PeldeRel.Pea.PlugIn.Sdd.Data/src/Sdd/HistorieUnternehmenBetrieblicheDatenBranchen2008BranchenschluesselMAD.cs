namespace PeldeRel.Pea.PlugIn.Sdd.Data.Sdd {
    using System;
    using System.Xml.Serialization;
    using System.Collections;
    using System.Xml.Schema;
    using System.ComponentModel;
    using System.Collections.Generic;
    using Torderel.Sdd.BusinessCore.Interfaces.TypeDescription;
    using Torderel.Sdd.BusinessCore.Interfaces.DataObjects;
    using Torderel.Framework.Validation;
    
    
    /// <summary>
    /// Definition des Historientyps 'Unternehmen
    ///
    /// Betriebliche Daten
    ///
    /// Letzter Branchenschlüssel - MAD'.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
    [Serializable()]
    [XmlSerializerAssemblyAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.HistorieUnternehmenBetrieblicheDatenBranchen2008Branche" +
        "nschluesselMAD", AnonymousType=true, Namespace="http://xml.vendor.example/SDD/v01_2")]
    [TypeDescriptionProviderAttribute(typeof(SddHyperTypeDescriptionProvider))]
    [ValidationKey("PeldeRel.Pea.PlugIn.Sdd.Data.HistorieUnternehmenBetrieblicheDatenBranchen20" +
        "08BranchenschluesselMAD")]
    public class HistorieUnternehmenBetrieblicheDatenBranchen2008BranchenschluesselMAD : IDataObject, INotifyPropertyChanged, ICloneable, IEditableObject, IDeleteableObject {
        private Nullable<System.DateTime> gueltigVonField;
		
		private Nullable<System.DateTime> gueltigBisField;
		
		private string wertField;
		
		private IDataObject _parent;
		
		private HistorieUnternehmenBetrieblicheDatenBranchen2008BranchenschluesselMAD _clone;
		
		[XmlElementAttribute(DataType="date", IsNullable=true)]
		public Nullable<System.DateTime> GueltigVon {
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
		
		[XmlElementAttribute(DataType="date", IsNullable=true)]
		public Nullable<System.DateTime> GueltigBis {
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
		
		[XmlElementAttribute(IsNullable=true)]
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
        [Browsable(false)]
        public virtual Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject Parent {
            get {
                return this._parent;
            }
            set {
                this._parent = value;
            }
        }
        
        /// <summary>
        /// occurs when property is changed
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        
        private Dictionary<string, IList> collectionDictionary = new Dictionary<string, IList>();
        
        /// <summary>
        /// used to get a reference on a special collection 
        /// </summary>
        public virtual IList GetCollection(string key) {
            return SddHelper.GetCollection(this, collectionDictionary, key);
        }
        
        /// <summary>
        /// used to create collection list for the given key 
        /// </summary>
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
        
        /// <summary>
        /// clone deep
        /// </summary>
        public virtual object Clone() {
            if ((this._clone == null)) {
                return SddHelper.Clone(this);
            }
            else {
                return this._clone;
            }
        }
        
        /// <summary>
        /// remember clone of this object 
        /// </summary>
        public virtual void BeginEdit() {
            if ((this._clone == null)) {
                this._clone = ((HistorieUnternehmenBetrieblicheDatenBranchen2008BranchenschluesselMAD)(this.Clone()));
            }
        }
        
        public virtual void EndEdit() {
            this._clone = null;
        }
        
        /// <summary>
        /// restore clone to this object
        /// </summary>
        public virtual void CancelEdit() {
            // restore
            SddHelper.Copy(_clone, this);
            // commit
            this._clone = null;
            // undo mark as changed
            this.ManageObjectState(AktionArt.Aendern, true);
        }
        
        public virtual void ManageObjectState(AktionArt typ, bool undo) {
            SddHelper.SetAction(typ, undo, this);
        }
        
        public virtual void Delete() {
            IList collection = this.GetCollection("PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.HistorieUnternehmenBetrieblicheDatenBranc" +
                    "hen2008BranchenschluesselMAD");
            if ((collection != null)) {
                collection.Remove(this);
            }
        }
    }
    
    /// <summary>
    /// Definition des Historientyps 'Unternehmen
    ///
    /// Betriebliche Daten
    ///
    /// Wirtschaftsjahr'.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
    [Serializable()]
    [XmlSerializerAssemblyAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.HistorieUnternehmenBetrieblicheDatenWirtschaftsjahr", AnonymousType=true, Namespace="http://xml.vendor.example/SDD/v01_2")]
    [TypeDescriptionProviderAttribute(typeof(SddHyperTypeDescriptionProvider))]
    [ValidationKey("PeldeRel.Pea.PlugIn.Sdd.Data.HistorieUnternehmenBetrieblicheDatenWirtschaft" +
        "sjahr")]
    public class HistorieUnternehmenBetrieblicheDatenWirtschaftsjahr : IDataObject, INotifyPropertyChanged, ICloneable, IEditableObject, IDeleteableObject {
        private Nullable<System.DateTime> gueltigVonField;
		
		private Nullable<System.DateTime> gueltigBisField;
		
		private string wertField;
		
		private IDataObject _parent;
		
		private HistorieUnternehmenBetrieblicheDatenWirtschaftsjahr _clone;
		
		[XmlElementAttribute(DataType="date", IsNullable=true)]
		public Nullable<System.DateTime> GueltigVon {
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
		
		[XmlElementAttribute(DataType="date", IsNullable=true)]
		public Nullable<System.DateTime> GueltigBis {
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
		
		[XmlElementAttribute(IsNullable=true)]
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
        [Browsable(false)]
        public virtual Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject Parent {
            get {
                return this._parent;
            }
            set {
                this._parent = value;
            }
        }
        
        /// <summary>
        /// occurs when property is changed
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        
        private Dictionary<string, IList> collectionDictionary = new Dictionary<string, IList>();
        
        /// <summary>
        /// used to get a reference on a special collection 
        /// </summary>
        public virtual IList GetCollection(string key) {
            return SddHelper.GetCollection(this, collectionDictionary, key);
        }
        
        /// <summary>
        /// used to create collection list for the given key 
        /// </summary>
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
        
        /// <summary>
        /// clone deep
        /// </summary>
        public virtual object Clone() {
            if ((this._clone == null)) {
                return SddHelper.Clone(this);
            }
            else {
                return this._clone;
            }
        }
        
        /// <summary>
        /// remember clone of this object 
        /// </summary>
        public virtual void BeginEdit() {
            if ((this._clone == null)) {
                this._clone = ((HistorieUnternehmenBetrieblicheDatenWirtschaftsjahr)(this.Clone()));
            }
        }
        
        public virtual void EndEdit() {
            this._clone = null;
        }
        
        /// <summary>
        /// restore clone to this object
        /// </summary>
        public virtual void CancelEdit() {
            // restore
            SddHelper.Copy(_clone, this);
            // commit
            this._clone = null;
            // undo mark as changed
            this.ManageObjectState(AktionArt.Aendern, true);
        }
        
        public virtual void ManageObjectState(AktionArt typ, bool undo) {
            SddHelper.SetAction(typ, undo, this);
        }
        
        public virtual void Delete() {
            IList collection = this.GetCollection("PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.HistorieUnternehmenBetrieblicheDatenWirtschaftsjahr");
            if ((collection != null)) {
                collection.Remove(this);
            }
        }
    }
    
    /// <summary>
    /// Definition des Historientyps 'Unternehmen
    ///
    /// Betriebliche Daten
    ///
    /// Bundesland'.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
    [Serializable()]
    [XmlSerializerAssemblyAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.HistorieUnternehmenBetrieblicheDatenBundesland", AnonymousType=true, Namespace="http://xml.vendor.example/SDD/v01_2")]
    [TypeDescriptionProviderAttribute(typeof(SddHyperTypeDescriptionProvider))]
    [ValidationKey("PeldeRel.Pea.PlugIn.Sdd.Data.HistorieUnternehmenBetrieblicheDatenBundesland" +
        "")]
    public class HistorieUnternehmenBetrieblicheDatenBundesland : IDataObject, INotifyPropertyChanged, ICloneable, IEditableObject, IDeleteableObject {
        private Nullable<System.DateTime> gueltigVonField;
		
		private Nullable<System.DateTime> gueltigBisField;
		
		private string wertField;
		
		private IDataObject _parent;
		
		private HistorieUnternehmenBetrieblicheDatenBundesland _clone;
		
		[XmlElementAttribute(DataType="date", IsNullable=true)]
		public Nullable<System.DateTime> GueltigVon {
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
		
		[XmlElementAttribute(DataType="date", IsNullable=true)]
		public Nullable<System.DateTime> GueltigBis {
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
		
		[XmlElementAttribute(IsNullable=true)]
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
        [Browsable(false)]
        public virtual Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject Parent {
            get {
                return this._parent;
            }
            set {
                this._parent = value;
            }
        }
        
        /// <summary>
        /// occurs when property is changed
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        
        private Dictionary<string, IList> collectionDictionary = new Dictionary<string, IList>();
        
        /// <summary>
        /// used to get a reference on a special collection 
        /// </summary>
        public virtual IList GetCollection(string key) {
            return SddHelper.GetCollection(this, collectionDictionary, key);
        }
        
        /// <summary>
        /// used to create collection list for the given key 
        /// </summary>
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
        
        /// <summary>
        /// clone deep
        /// </summary>
        public virtual object Clone() {
            if ((this._clone == null)) {
                return SddHelper.Clone(this);
            }
            else {
                return this._clone;
            }
        }
        
        /// <summary>
        /// remember clone of this object 
        /// </summary>
        public virtual void BeginEdit() {
            if ((this._clone == null)) {
                this._clone = ((HistorieUnternehmenBetrieblicheDatenBundesland)(this.Clone()));
            }
        }
        
        public virtual void EndEdit() {
            this._clone = null;
        }
        
        /// <summary>
        /// restore clone to this object
        /// </summary>
        public virtual void CancelEdit() {
            // restore
            SddHelper.Copy(_clone, this);
            // commit
            this._clone = null;
            // undo mark as changed
            this.ManageObjectState(AktionArt.Aendern, true);
        }
        
        public virtual void ManageObjectState(AktionArt typ, bool undo) {
            SddHelper.SetAction(typ, undo, this);
        }

        public virtual void Delete()
        {
            IList collection = this.GetCollection("PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.HistorieUnternehmenBetrieblicheDatenBundesland");
            if ((collection != null))
            {
                collection.Remove(this);
            }
        }
    }
    
    /// <summary>
    /// Definition des Historientyps 'Unternehmen
    ///
    /// Betriebliche Daten
    ///
    /// Bundesland - MAD'.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
    [Serializable()]
    [XmlSerializerAssemblyAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.HistorieUnternehmenBetrieblicheDatenBundeslandMAD", AnonymousType=true, Namespace="http://xml.vendor.example/SDD/v01_2")]
    [TypeDescriptionProviderAttribute(typeof(SddHyperTypeDescriptionProvider))]
    [ValidationKey("PeldeRel.Pea.PlugIn.Sdd.Data.HistorieUnternehmenBetrieblicheDatenBundesland" +
        "MAD")]
    public class HistorieUnternehmenBetrieblicheDatenBundeslandMAD : IDataObject, INotifyPropertyChanged, ICloneable, IEditableObject, IDeleteableObject {
        private Nullable<System.DateTime> gueltigVonField;
		
		private Nullable<System.DateTime> gueltigBisField;
		
		private Nullable<byte> wertField;
		
		private IDataObject _parent;
		
		private HistorieUnternehmenBetrieblicheDatenBundeslandMAD _clone;
		
		[XmlElementAttribute(DataType="date", IsNullable=true)]
		public Nullable<System.DateTime> GueltigVon {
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
		
		[XmlElementAttribute(DataType="date", IsNullable=true)]
		public Nullable<System.DateTime> GueltigBis {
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
		
		[XmlElementAttribute(IsNullable=true)]
		public Nullable<byte> Wert {
			get {
				return this.wertField;
			}
			set {
                if ((value.GetValueOrDefault() != this.Wert.GetValueOrDefault() || value.HasValue != this.Wert.HasValue)) {
                    this.ManageObjectState(Torderel.Sdd.BusinessCore.Interfaces.DataObjects.AktionArt.Aendern, false);
					this.wertField = value;
					this.NotifyPropertyChanged("Wert");
				}
			}
		}
        
        [XmlIgnoreAttribute()]
        [Browsable(false)]
        public virtual Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject Parent {
            get {
                return this._parent;
            }
            set {
                this._parent = value;
            }
        }
        
        /// <summary>
        /// occurs when property is changed
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        
        private Dictionary<string, IList> collectionDictionary = new Dictionary<string, IList>();
        
        /// <summary>
        /// used to get a reference on a special collection 
        /// </summary>
        public virtual IList GetCollection(string key) {
            return SddHelper.GetCollection(this, collectionDictionary, key);
        }
        
        /// <summary>
        /// used to create collection list for the given key 
        /// </summary>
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
        
        /// <summary>
        /// clone deep
        /// </summary>
        public virtual object Clone() {
            if ((this._clone == null)) {
                return SddHelper.Clone(this);
            }
            else {
                return this._clone;
            }
        }
        
        /// <summary>
        /// remember clone of this object 
        /// </summary>
        public virtual void BeginEdit() {
            if ((this._clone == null)) {
                this._clone = ((HistorieUnternehmenBetrieblicheDatenBundeslandMAD)(this.Clone()));
            }
        }
        
        public virtual void EndEdit() {
            this._clone = null;
        }
        
        /// <summary>
        /// restore clone to this object
        /// </summary>
        public virtual void CancelEdit() {
            // restore
            SddHelper.Copy(_clone, this);
            // commit
            this._clone = null;
            // undo mark as changed
            this.ManageObjectState(AktionArt.Aendern, true);
        }
        
        public virtual void ManageObjectState(AktionArt typ, bool undo) {
            SddHelper.SetAction(typ, undo, this);
        }
        
        public virtual void Delete() {
            IList collection = this.GetCollection("PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.HistorieUnternehmenBetrieblicheDatenBundeslandMAD");
            if ((collection != null)) {
                collection.Remove(this);
            }
        }
    }
    
    /// <summary>
    /// Definition des Historientyps 'Unternehmen
    ///
    /// Register
    ///
    /// Eingetragener Firmenname'.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
    [Serializable()]
    [XmlSerializerAssemblyAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.HistorieUnternehmenBetrieblicheDatenRegisterEingetragenerFirmenname", AnonymousType=true, Namespace="http://xml.vendor.example/SDD/v01_2")]
    [TypeDescriptionProviderAttribute(typeof(SddHyperTypeDescriptionProvider))]
    [ValidationKey("PeldeRel.Pea.PlugIn.Sdd.Data.HistorieUnternehmenBetrieblicheDatenRegisterEingetragenerFir" +
        "menname")]
    public class HistorieUnternehmenBetrieblicheDatenRegisterEingetragenerFirmenname : IDataObject, INotifyPropertyChanged, ICloneable, IEditableObject, IDeleteableObject {
        private Nullable<System.DateTime> gueltigVonField;
		
		private Nullable<System.DateTime> gueltigBisField;
		
		private string wertField;
		
		private IDataObject _parent;
		
		private HistorieUnternehmenBetrieblicheDatenRegisterEingetragenerFirmenname _clone;
		
		[XmlElementAttribute(DataType="date", IsNullable=true)]
		public Nullable<System.DateTime> GueltigVon {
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
		
		[XmlElementAttribute(DataType="date", IsNullable=true)]
		public Nullable<System.DateTime> GueltigBis {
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

        [XmlElementAttribute(IsNullable=true)]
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
        [Browsable(false)]
        public virtual Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject Parent {
            get {
                return this._parent;
            }
            set {
                this._parent = value;
            }
        }
        
        /// <summary>
        /// occurs when property is changed
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        
        private Dictionary<string, IList> collectionDictionary = new Dictionary<string, IList>();
        
        /// <summary>
        /// used to get a reference on a special collection 
        /// </summary>
        public virtual IList GetCollection(string key) {
            return SddHelper.GetCollection(this, collectionDictionary, key);
        }
        
        /// <summary>
        /// used to create collection list for the given key 
        /// </summary>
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
        
        /// <summary>
        /// clone deep
        /// </summary>
        public virtual object Clone() {
            if ((this._clone == null)) {
                return SddHelper.Clone(this);
            }
            else {
                return this._clone;
            }
        }
        
        /// <summary>
        /// remember clone of this object 
        /// </summary>
        public virtual void BeginEdit() {
            if ((this._clone == null)) {
                this._clone = ((HistorieUnternehmenBetrieblicheDatenRegisterEingetragenerFirmenname)(this.Clone()));
            }
        }
        
        public virtual void EndEdit() {
            this._clone = null;
        }
        
        /// <summary>
        /// restore clone to this object
        /// </summary>
        public virtual void CancelEdit() {
            // restore
            SddHelper.Copy(_clone, this);
            // commit
            this._clone = null;
            // undo mark as changed
            this.ManageObjectState(AktionArt.Aendern, true);
        }
        
        public virtual void ManageObjectState(AktionArt typ, bool undo) {
            SddHelper.SetAction(typ, undo, this);
        }
        
        public virtual void Delete() {
            IList collection = this.GetCollection("PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.HistorieUnternehmenBetrieblicheDatenRegisterEingetragenerFirmenname");
            if ((collection != null)) {
                collection.Remove(this);
            }
        }
    }
}
