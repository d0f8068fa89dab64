namespace PeldeRel.Pea.PlugIn.Sdd.Data.Sdd {
    using System.Xml.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.torderel.de/SDD/v01_2", TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.UnternehmenTypBetrieblicheDatenBranchen2008")]
    [System.ComponentModel.TypeDescriptionProvider(typeof(global::Torderel.Sdd.BusinessCore.Interfaces.TypeDescription.SddHyperTypeDescriptionProvider))]
    [Torderel.Framework.Validation.ValidationKeyAttribute(@"PeldeRel.Pea.PlugIn.Sdd.Data.UnternehmenTypBetrieblicheDatenBranchen2008")]
    [System.Xml.Serialization.XmlSerializerAssemblyAttribute()]
    public class UnternehmenTypBetrieblicheDatenBranchen2008 : object, global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        private System.Collections.Generic.Dictionary<string, System.Collections.IList> collectionDictionary = new System.Collections.Generic.Dictionary<string, System.Collections.IList>();
        
        private string bezeichnungField;
        
        private string branchenschluesselField;
        
        private string branchenschluesselMADField;

        private Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject _parent;

        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.StringEmpty, ShortHandExpression="BRANCHBEZ", DeId="2779", Description="Datenelement 2779")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(2779, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.ComponentModel.TypeConverter(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string Bezeichnung {
            get {
                return this.bezeichnungField;
            }
            set {
                if (value != Bezeichnung) {
                    ManageObjectState(global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.AktionArt.Aendern, false);
                    this.bezeichnungField = value;
                    NotifyPropertyChanged("Bezeichnung");
                }
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.StringEmpty, ShortHandExpression="BRANCHENSCHL", DeId="2721", Description="Datenelement 2721")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(2721, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.ComponentModel.TypeConverter(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string Branchenschluessel {
            get {
                return this.branchenschluesselField;
            }
            set {
                if (value != Branchenschluessel) {
                    ManageObjectState(global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.AktionArt.Aendern, false);
                    this.branchenschluesselField = value;
                    NotifyPropertyChanged("Branchenschluessel");
                }
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.StringEmpty, ShortHandExpression="BRSCHLWZ08", DeId="2780", Description="Datenelement 2780")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(2780, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.ComponentModel.TypeConverter(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string BranchenschluesselMAD {
            get {
                return this.branchenschluesselMADField;
            }
            set {
                if (value != BranchenschluesselMAD) {
                    ManageObjectState(global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.AktionArt.Aendern, false);
                    this.branchenschluesselMADField = value;
                    NotifyPropertyChanged("BranchenschluesselMAD");
                }
            }
        }

        [System.Xml.Serialization.XmlIgnore()]
        [System.ComponentModel.BrowsableAttribute(false)]
        public virtual global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject Parent {
            get {
                return _parent;
            }
            set {
                _parent = value;
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        public virtual System.Collections.IList GetCollection(string key) {
            return global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddHelper.GetCollection(this, collectionDictionary, key);
        }

        public virtual void AddCollection(string key, System.Collections.IList collection) {
            if (!collectionDictionary.ContainsKey(key)) {
                collectionDictionary.Add(key, collection);
            }
        }
        
        public virtual void NotifyPropertyChanged(string info) {
            if ((this.PropertyChanged != null)) {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(info));
            }
        }
        
        public virtual void ManageObjectState(global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.AktionArt typ, bool undo) {
            global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddHelper.SetAction(typ, undo, this);
        }
    }
}
namespace PeldeRel.Pea.PlugIn.Sdd.Data.Sdd {
    using System.Xml.Serialization;
    using System.Collections.Generic;
    using System.Collections;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.torderel.de/SDD/v01_2", TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.UnternehmenTypBetrieblicheDatenRegister")]
    [System.ComponentModel.TypeDescriptionProvider(typeof(global::Torderel.Sdd.BusinessCore.Interfaces.TypeDescription.SddHyperTypeDescriptionProvider))]
    [Torderel.Framework.Validation.ValidationKeyAttribute(@"PeldeRel.Pea.PlugIn.Sdd.Data.UnternehmenTypBetrieblicheDatenRegister")]
    [System.Xml.Serialization.XmlSerializerAssemblyAttribute()]
    public class UnternehmenTypBetrieblicheDatenRegister : object, global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        private System.Collections.Generic.Dictionary<string, System.Collections.IList> collectionDictionary = new System.Collections.Generic.Dictionary<string, System.Collections.IList>();
        
        private string eingetragenerFirmennameField;
        
        private string artField;
        
        private System.Nullable<System.DateTime> eintragAmField;
        
        private bool eintragAmFieldSpecified;

        private System.Nullable<System.DateTime> einsichtAmField;
        
        private bool einsichtAmFieldSpecified;
        
        private string gerichtField;
        
        private string gerichtsnummerField;

        private Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject _parent;

        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.StringEmpty, ShortHandExpression="NAMEBTRR", DeId="2785", Description="Datenelement 2785")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(2785, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.ComponentModel.TypeConverter(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string EingetragenerFirmenname {
            get {
                return this.eingetragenerFirmennameField;
            }
            set {
                if (value != EingetragenerFirmenname) {
                    ManageObjectState(global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.AktionArt.Aendern, false);
                    this.eingetragenerFirmennameField = value;
                    NotifyPropertyChanged("EingetragenerFirmenname");
                }
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Empty, ShortHandExpression="REGIS_IN", DeId="2341", Description="Datenelement 2341")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(2341, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.ComponentModel.TypeConverter(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string Art {
            get {
                return this.artField;
            }
            set {
                if (value != Art) {
                    ManageObjectState(global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.AktionArt.Aendern, false);
                    this.artField = value;
                    NotifyPropertyChanged("Art");
                }
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, DataType="date")]
        [global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Empty, ShortHandExpression="DAT", DeId="12", Description="Datenelement 12")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(12, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.ComponentModel.TypeConverter(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public System.Nullable<System.DateTime> EintragAm {
            get {
                return this.eintragAmField;
            }
            set {
                if (value != EintragAm) {
                    ManageObjectState(global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.AktionArt.Aendern, false);
                    this.eintragAmField = value;
                    NotifyPropertyChanged("EintragAm");
                }
                this.EintragAmSpecified = true;
            }
        }
        
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EintragAmSpecified {
            get {
                return this.eintragAmFieldSpecified;
            }
            set {
                this.eintragAmFieldSpecified = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, DataType="date")]
        [global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Empty, ShortHandExpression="DAT", DeId="12", Description="Datenelement 12")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(12, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.ComponentModel.TypeConverter(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public System.Nullable<System.DateTime> EinsichtAm {
            get {
                return this.einsichtAmField;
            }
            set {
                if (value != EinsichtAm) {
                    ManageObjectState(global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.AktionArt.Aendern, false);
                    this.einsichtAmField = value;
                    NotifyPropertyChanged("EinsichtAm");
                }
                this.EinsichtAmSpecified = true;
            }
        }
        
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EinsichtAmSpecified {
            get {
                return this.einsichtAmFieldSpecified;
            }
            set {
                this.einsichtAmFieldSpecified = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Empty, ShortHandExpression="REGB_IN", DeId="2378", Description="Datenelement 2378")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(2378, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.ComponentModel.TypeConverter(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string Gericht {
            get {
                return this.gerichtField;
            }
            set {
                if (value != Gericht) {
                    ManageObjectState(global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.AktionArt.Aendern, false);
                    this.gerichtField = value;
                    NotifyPropertyChanged("Gericht");
                }
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Empty, ShortHandExpression="REGNR_IN", DeId="2365", Description="Datenelement 2365")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(2365, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.ComponentModel.TypeConverter(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string Gerichtsnummer {
            get {
                return this.gerichtsnummerField;
            }
            set {
                if (value != Gerichtsnummer) {
                    ManageObjectState(global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.AktionArt.Aendern, false);
                    this.gerichtsnummerField = value;
                    NotifyPropertyChanged("Gerichtsnummer");
                }
            }
        }

        [System.Xml.Serialization.XmlIgnore()]
        [System.ComponentModel.BrowsableAttribute(false)]
        public virtual global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject Parent {
            get {
                return _parent;
            }
            set {
                _parent = value;
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        public virtual System.Collections.IList GetCollection(string key) {
            return global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddHelper.GetCollection(this, collectionDictionary, key);
        }

        public virtual void AddCollection(string key, System.Collections.IList collection) {
            if (!collectionDictionary.ContainsKey(key)) {
                collectionDictionary.Add(key, collection);
            }
        }
        
        public virtual void NotifyPropertyChanged(string info) {
            if ((this.PropertyChanged != null)) {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(info));
            }
        }
        
        public virtual void ManageObjectState(global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.AktionArt typ, bool undo) {
            global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddHelper.SetAction(typ, undo, this);
        }
    }
}
namespace PeldeRel.Pea.PlugIn.Sdd.Data.Sdd {
    using System.Xml.Serialization;
    using System.ComponentModel;
    using System.Collections.Generic;
    using System.Collections;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.torderel.de/SDD/v01_2", TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.PersonTyp")]
    [System.ComponentModel.TypeDescriptionProvider(typeof(global::Torderel.Sdd.BusinessCore.Interfaces.TypeDescription.SddHyperTypeDescriptionProvider))]
    [Torderel.Framework.Validation.ValidationKeyAttribute(@"PeldeRel.Pea.PlugIn.Sdd.Data.PersonTyp")]
    [System.Xml.Serialization.XmlSerializerAssemblyAttribute()]
    public class PersonTyp : AdressatTyp, global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDeleteableObject, INotifyPropertyChanged, ICloneable, IEditableObject {
        
        private System.Collections.Generic.Dictionary<string, System.Collections.IList> collectionDictionary = new System.Collections.Generic.Dictionary<string, System.Collections.IList>();
        
        private string nachnameField;
        
        private string vornameField;
        
        private string adelstitelField;
        
        private string titelAkademischerGradField;
        
        private string namensvorsatzField;
        
        private PersonTypPersoenlicheDaten persoenlicheDatenField;
        
        private HistoriePerson historieField;

        private PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.PersonTyp _clone;

        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.StringRequired, ShortHandExpression="NNAME_IN", DeId="2331", Description="Datenelement 2331")]
        [Torderel.Framework.Dataelements.DataelementAttribute(2331, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.ComponentModel.TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string Nachname {
            get {
                return this.nachnameField;
            }
            set {
                if (value != Nachname) {
                    ManageObjectState(global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.AktionArt.Aendern, false);
                    this.nachnameField = value;
                    NotifyPropertyChanged("Nachname");
                }
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Empty, ShortHandExpression="VNAME_IN", DeId="2332", Description="Datenelement 2332")]
        [Torderel.Framework.Dataelements.DataelementAttribute(2332, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.ComponentModel.TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string Vorname {
            get {
                return this.vornameField;
            }
            set {
                if (value != Vorname) {
                    ManageObjectState(global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.AktionArt.Aendern, false);
                    this.vornameField = value;
                    NotifyPropertyChanged("Vorname");
                }
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Empty, ShortHandExpression="ADEL", DeId="55", Description="Datenelement 55")]
        [Torderel.Framework.Dataelements.DataelementAttribute(55, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.ComponentModel.TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string Adelstitel {
            get {
                return this.adelstitelField;
            }
            set {
                if (value != Adelstitel) {
                    ManageObjectState(global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.AktionArt.Aendern, false);
                    this.adelstitelField = value;
                    NotifyPropertyChanged("Adelstitel");
                }
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Empty, ShortHandExpression="AKAGRTI", DeId="1391", Description="Datenelement 1391")]
        [Torderel.Framework.Dataelements.DataelementAttribute(1391, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.ComponentModel.TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string TitelAkademischerGrad {
            get {
                return this.titelAkademischerGradField;
            }
            set {
                if (value != TitelAkademischerGrad) {
                    ManageObjectState(global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.AktionArt.Aendern, false);
                    this.titelAkademischerGradField = value;
                    NotifyPropertyChanged("TitelAkademischerGrad");
                }
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Empty, ShortHandExpression="NAMVORS", DeId="1240", Description="Datenelement 1240")]
        [Torderel.Framework.Dataelements.DataelementAttribute(1240, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.ComponentModel.TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string Namensvorsatz {
            get {
                return this.namensvorsatzField;
            }
            set {
                if (value != Namensvorsatz) {
                    ManageObjectState(global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.AktionArt.Aendern, false);
                    this.namensvorsatzField = value;
                    NotifyPropertyChanged("Namensvorsatz");
                }
            }
        }
        
        public PersonTypPersoenlicheDaten PersoenlicheDaten {
            get {
                return this.persoenlicheDatenField;
            }
            set {
                this.persoenlicheDatenField = value;
                if ((value != null)) {
                    ManageObjectState(global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.AktionArt.Aendern, false);
                    value.Parent = this;
                }
            }
        }
        
        public HistoriePerson Historie {
            get {
                return this.historieField;
            }
            set {
                this.historieField = value;
                if ((value != null)) {
                    ManageObjectState(global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.AktionArt.Aendern, false);
                    value.Parent = this;
                }
            }
        }

        [System.Xml.Serialization.XmlIgnore()]
        [System.ComponentModel.BrowsableAttribute(false)]
        public override global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject Parent {
            get {
                return base.Parent;
            }
            set {
                base.Parent = value;
            }
        }
        
        public override System.Collections.IList GetCollection(string key) {
            return global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddHelper.GetCollection(this, collectionDictionary, key);
        }

        public override void AddCollection(string key, System.Collections.IList collection) {
            if (!collectionDictionary.ContainsKey(key)) {
                collectionDictionary.Add(key, collection);
            }
        }
        
        public override void NotifyPropertyChanged(string info) {
            base.NotifyPropertyChanged(info);
        }
        
        public override object Clone() {
            if ((this._clone == null)) {
                return global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddHelper.Clone(this);
            }
            else {
                return _clone;
            }
        }
        
        public override void BeginEdit() {
            if ((this._clone == null)) {
                this._clone = ((PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.PersonTyp)(Clone()));
            }
        }
        
        public override void EndEdit() {
            this._clone = null;
        }
        
        public override void CancelEdit() {
            global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddHelper.Copy(this._clone, this);
            this._clone = null;
            ManageObjectState(global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.AktionArt.Aendern, true);
        }

        public override void ManageObjectState(global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.AktionArt typ, bool undo) {
            global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddHelper.SetAction(typ, undo, this);
        }
        
        public override void Delete() {
            System.Collections.IList list = GetCollection("PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.PersonTyp");
            if ((list != null)) {
                list.Remove(this);
            }
        }
    }
}
