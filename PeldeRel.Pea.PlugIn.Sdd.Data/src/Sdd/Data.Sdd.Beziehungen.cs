namespace PeldeRel.Pea.PlugIn.Sdd.Data.Sdd {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.torderel.de/SDD/v01_2", TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.BeziehungTypKind")]
    [System.ComponentModel.TypeDescriptionProviderAttribute(typeof(Torderel.Sdd.BusinessCore.Interfaces.TypeDescription.SddHyperTypeDescriptionProvider))]
    [Torderel.Framework.Validation.ValidationKeyAttribute("PeldeRel.Pea.PlugIn.Sdd.Data.BeziehungTypKind")]
    [XmlSerializerAssemblyAttribute()]
    public class BeziehungTypKind : Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        private string kindschaftsverhaeltnisField;
        
        private System.Guid idField;
        
        private System.Guid elternTeilIDField;
        
        private uint reihenfolgeField;
        
        private System.DateTime aenderungsTimestampField;
        
        private bool aenderungsTimestampFieldSpecified;
        
        private Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject _parent;
        
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(ShortHandExpression = "KINDVERH", DeId = "265", Style = Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Primitive, Description = "Datenelement 265")]
        [Torderel.Framework.Dataelements.DataelementAttribute(265, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [System.ComponentModel.TypeConverterAttribute(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string Kindschaftsverhaeltnis {
            get {
                return this.kindschaftsverhaeltnisField;
            }
            set {
                if ((value != this.Kindschaftsverhaeltnis)) {
                    this.ManageObjectState(AktionArt.Aendern, false);
                    this.kindschaftsverhaeltnisField = value;
                    this.NotifyPropertyChanged("Kindschaftsverhaeltnis");
                }
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.Xml.Serialization.XmlIgnore]
        public bool IDSpecified {
            get {
                return (this.ID != System.Guid.Empty);
            }
            set {
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(ShortHandExpression = "GUID", DeId = "2358", Style = Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Komplex, Description = "Datenelement 2358")]
        [Torderel.Framework.Dataelements.DataelementAttribute(2358, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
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
        
        [System.Xml.Serialization.XmlIgnore]
        public bool IsKindDefined {
            get {
                return (this.ID != System.Guid.Empty);
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.Xml.Serialization.XmlIgnore]
        public bool ElternTeilIDSpecified {
            get {
                return (this.ElternTeilID != System.Guid.Empty);
            }
            set {
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(ShortHandExpression = "GUID", DeId = "2358", Style = Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Komplex, Description = "Datenelement 2358")]
        [Torderel.Framework.Dataelements.DataelementAttribute(2358, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        public System.Guid ElternTeilID {
            get {
                return this.elternTeilIDField;
            }
            set {
                if ((value != this.ElternTeilID)) {
                    this.ManageObjectState(AktionArt.Aendern, false);
                    this.elternTeilIDField = value;
                    this.NotifyPropertyChanged("ElternTeilID");
                }
                this.ElternTeilIDSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnore]
        public bool IsPersonDefined {
            get {
                return (this.ElternTeilID != System.Guid.Empty);
            }
        }
        
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(ShortHandExpression = "IDNR", DeId = "243", Style = Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Komplex, Description = "Datenelement 243")]
        [Torderel.Framework.Dataelements.DataelementAttribute(243, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.TypeConverterAttribute(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public uint Reihenfolge {
            get {
                return this.reihenfolgeField;
            }
            set {
                if ((value != this.Reihenfolge)) {
                    this.ManageObjectState(AktionArt.Aendern, false);
                    this.reihenfolgeField = value;
                    this.NotifyPropertyChanged("Reihenfolge");
                }
            }
        }

        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(ShortHandExpression = "TIME_S", DeId = "692", Style = Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Primitive, Description = "Datenelement 692")]
        [Torderel.Framework.Dataelements.DataelementAttribute(692, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.TypeConverterAttribute(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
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
        
        [System.Xml.Serialization.XmlIgnore]
        public bool AenderungsTimestampSpecified {
            get {
                return this.aenderungsTimestampFieldSpecified;
            }
            set {
                this.aenderungsTimestampFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        [System.ComponentModel.Browsable(false)]
        public virtual Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject Parent {
            get {
                return this._parent;
            }
            set {
                this._parent = value;
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        public PersonTyp GetPersonByID() {
            if ((this.ID == System.Guid.Empty)) {
                return null;
            }
            if ((this.Parent == null)) {
                return null;
            }
            PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.PersonTypCollection temp = ((PersonTypCollection)(this.Parent.GetCollection("PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.PersonTyp")));
            PersonTyp erg = temp.GetByID(this.ID);
            return erg;
        }

        public PersonTyp GetPersonByElternTeilID() {
            if ((this.ElternTeilID == System.Guid.Empty)) {
                return null;
            }
            if ((this.Parent == null)) {
                return null;
            }
            PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.PersonTypCollection temp = ((PersonTypCollection)(this.Parent.GetCollection("PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.PersonTyp")));
            PersonTyp erg = temp.GetByID(this.ElternTeilID);
            return erg;
        }
        
        public virtual System.Collections.IList GetCollection(string key) {
            return Torderel.Sdd.BusinessCore.Interfaces.HelperMethods.SddHelper.GetCollection(this, collectionDictionary, key);
        }
        
        public virtual void AddCollection(string key, System.Collections.IList collection) {
            if ((this.collectionDictionary.ContainsKey(key) != true)) {
                this.collectionDictionary.Add(key, collection);
            }
        }
        
        public virtual void NotifyPropertyChanged(string info) {
            if ((this.PropertyChanged != null)) {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(info));
            }
        }
        
        public virtual void ManageObjectState(AktionArt typ, bool undo) {
            Torderel.Sdd.BusinessCore.Interfaces.HelperMethods.SddHelper.SetAction(typ, undo, this);
        }
        
        private System.Collections.Generic.Dictionary<string, System.Collections.IList> collectionDictionary = new System.Collections.Generic.Dictionary<string, System.Collections.IList>();
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.torderel.de/SDD/v01_2", TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.BeziehungTypIndividuell")]
    [System.ComponentModel.TypeDescriptionProviderAttribute(typeof(Torderel.Sdd.BusinessCore.Interfaces.TypeDescription.SddHyperTypeDescriptionProvider))]
    [Torderel.Framework.Validation.ValidationKeyAttribute("PeldeRel.Pea.PlugIn.Sdd.Data.BeziehungTypIndividuell")]
    [XmlSerializerAssemblyAttribute()]
    public class BeziehungTypIndividuell : Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        private System.Guid istIDField;
        
        private System.Guid hatIDField;
        
        private System.DateTime aenderungsTimestampField;
        
        private bool aenderungsTimestampFieldSpecified;
        
        private Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject _parent;
        
        [System.ComponentModel.Browsable(false)]
        [System.Xml.Serialization.XmlIgnore]
        public bool IstIDSpecified {
            get {
                return (this.IstID != System.Guid.Empty);
            }
            set {
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(ShortHandExpression = "GUID", DeId = "2358", Style = Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Komplex, Description = "Datenelement 2358")]
        [Torderel.Framework.Dataelements.DataelementAttribute(2358, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        public System.Guid IstID {
            get {
                return this.istIDField;
            }
            set {
                if ((value != this.IstID)) {
                    this.ManageObjectState(AktionArt.Aendern, false);
                    this.istIDField = value;
                    this.NotifyPropertyChanged("IstID");
                }
                this.IstIDSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnore]
        public bool IsPersonDefined {
            get {
                return (this.IstID != System.Guid.Empty);
            }
        }
        
        [System.Xml.Serialization.XmlIgnore]
        public bool IsUnternehmenDefined {
            get {
                return (this.IstID != System.Guid.Empty);
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.Xml.Serialization.XmlIgnore]
        public bool HatIDSpecified {
            get {
                return (this.HatID != System.Guid.Empty);
            }
            set {
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(ShortHandExpression = "GUID", DeId = "2358", Style = Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Komplex, Description = "Datenelement 2358")]
        [Torderel.Framework.Dataelements.DataelementAttribute(2358, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        public System.Guid HatID {
            get {
                return this.hatIDField;
            }
            set {
                if ((value != this.HatID)) {
                    this.ManageObjectState(AktionArt.Aendern, false);
                    this.hatIDField = value;
                    this.NotifyPropertyChanged("HatID");
                }
                this.HatIDSpecified = true;
            }
        }

        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(ShortHandExpression = "TIME_S", DeId = "692", Style = Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Primitive, Description = "Datenelement 692")]
        [Torderel.Framework.Dataelements.DataelementAttribute(692, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.TypeConverterAttribute(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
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
        
        [System.Xml.Serialization.XmlIgnore]
        public bool AenderungsTimestampSpecified {
            get {
                return this.aenderungsTimestampFieldSpecified;
            }
            set {
                this.aenderungsTimestampFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        [System.ComponentModel.Browsable(false)]
        public virtual Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject Parent {
            get {
                return this._parent;
            }
            set {
                this._parent = value;
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        public PersonTyp GetPersonByIstID() {
            if ((this.IstID == System.Guid.Empty)) {
                return null;
            }
            if ((this.Parent == null)) {
                return null;
            }
            PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.PersonTypCollection temp = ((PersonTypCollection)(this.Parent.GetCollection("PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.PersonTyp")));
            PersonTyp erg = temp.GetByID(this.IstID);
            return erg;
        }

        public UnternehmenTyp GetUnternehmenByIstID() {
            if ((this.IstID == System.Guid.Empty)) {
                return null;
            }
            if ((this.Parent == null)) {
                return null;
            }
            PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.UnternehmenTypCollection temp = ((UnternehmenTypCollection)(this.Parent.GetCollection("PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.UnternehmenTyp")));
            UnternehmenTyp erg = temp.GetByID(this.IstID);
            return erg;
        }

        public PersonTyp GetPersonByHatID() {
            if ((this.HatID == System.Guid.Empty)) {
                return null;
            }
            if ((this.Parent == null)) {
                return null;
            }
            PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.PersonTypCollection temp = ((PersonTypCollection)(this.Parent.GetCollection("PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.PersonTyp")));
            PersonTyp erg = temp.GetByID(this.HatID);
            return erg;
        }

        public UnternehmenTyp GetUnternehmenByHatID() {
            if ((this.HatID == System.Guid.Empty)) {
                return null;
            }
            if ((this.Parent == null)) {
                return null;
            }
            PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.UnternehmenTypCollection temp = ((UnternehmenTypCollection)(this.Parent.GetCollection("PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.UnternehmenTyp")));
            UnternehmenTyp erg = temp.GetByID(this.HatID);
            return erg;
        }
        
        private System.Collections.Generic.Dictionary<string, System.Collections.IList> collectionDictionary = new System.Collections.Generic.Dictionary<string, System.Collections.IList>();
        
        public virtual System.Collections.IList GetCollection(string key) {
            return Torderel.Sdd.BusinessCore.Interfaces.HelperMethods.SddHelper.GetCollection(this, collectionDictionary, key);
        }
        
        public virtual void AddCollection(string key, System.Collections.IList collection) {
            if ((this.collectionDictionary.ContainsKey(key) != true)) {
                this.collectionDictionary.Add(key, collection);
            }
        }
        
        public virtual void NotifyPropertyChanged(string info) {
            if ((this.PropertyChanged != null)) {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(info));
            }
        }
        
        public virtual void ManageObjectState(AktionArt typ, bool undo) {
            Torderel.Sdd.BusinessCore.Interfaces.HelperMethods.SddHelper.SetAction(typ, undo, this);
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.torderel.de/SDD/v01_2", TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.BeziehungTypGesetzlicherVertreterVertretenesUnt" +
        "ernehmen")]
    [System.ComponentModel.TypeDescriptionProviderAttribute(typeof(Torderel.Sdd.BusinessCore.Interfaces.TypeDescription.SddHyperTypeDescriptionProvider))]
    [Torderel.Framework.Validation.ValidationKeyAttribute("PeldeRel.Pea.PlugIn.Sdd.Data.BeziehungTypGesetzlicherVertreterVertretenesUnternehmen" +
        "")]
    [XmlSerializerAssemblyAttribute()]
    public class BeziehungTypGesetzlicherVertreterVertretenesUnternehmen : Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        private byte anzeigeSteuerformularField;
        
        private byte istProkuristField;
        
        private byte hatBefreiungP181BGBField;

        private System.Nullable<System.DateTime> datumBefreiungP181BGBField;
        
        private bool datumBefreiungP181BGBFieldSpecified;
        
        private string bezeichnungOrganschaftInTextField;
        
        private string bezeichnungOrganschaftInFormularField;
        
        private System.Guid idField;
        
        private uint reihenfolgeField;
        
        private System.DateTime aenderungsTimestampField;
        
        private bool aenderungsTimestampFieldSpecified;
        
        private Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject _parent;
        
        public BeziehungTypGesetzlicherVertreterVertretenesUnternehmen() {
            this.anzeigeSteuerformularField = ((byte)(0));
            this.istProkuristField = ((byte)(0));
            this.hatBefreiungP181BGBField = ((byte)(0));
        }
        
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(ShortHandExpression = "BOOL", DeId = "2328", Style = Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Komplex, Description = "Datenelement 2328")]
        [Torderel.Framework.Dataelements.DataelementAttribute(2328, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.ComponentModel.TypeConverterAttribute(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public byte AnzeigeSteuerformular {
            get {
                return this.anzeigeSteuerformularField;
            }
            set {
                if ((value != this.AnzeigeSteuerformular)) {
                    this.ManageObjectState(AktionArt.Aendern, false);
                    this.anzeigeSteuerformularField = value;
                    this.NotifyPropertyChanged("AnzeigeSteuerformular");
                }
            }
        }
        
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(ShortHandExpression = "BOOL", DeId = "2328", Style = Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Komplex, Description = "Datenelement 2328")]
        [Torderel.Framework.Dataelements.DataelementAttribute(2328, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.ComponentModel.TypeConverterAttribute(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public byte IstProkurist {
            get {
                return this.istProkuristField;
            }
            set {
                if ((value != this.IstProkurist)) {
                    this.ManageObjectState(AktionArt.Aendern, false);
                    this.istProkuristField = value;
                    this.NotifyPropertyChanged("IstProkurist");
                }
            }
        }
        
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(ShortHandExpression = "BOOL", DeId = "2328", Style = Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Komplex, Description = "Datenelement 2328")]
        [Torderel.Framework.Dataelements.DataelementAttribute(2328, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.ComponentModel.TypeConverterAttribute(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public byte HatBefreiungP181BGB {
            get {
                return this.hatBefreiungP181BGBField;
            }
            set {
                if ((value != this.HatBefreiungP181BGB)) {
                    this.ManageObjectState(AktionArt.Aendern, false);
                    this.hatBefreiungP181BGBField = value;
                    this.NotifyPropertyChanged("HatBefreiungP181BGB");
                }
            }
        }

        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(ShortHandExpression = "DAT", DeId = "12", Style = Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Primitive, Description = "Datenelement 12")]
        [Torderel.Framework.Dataelements.DataelementAttribute(12, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", IsNullable=true)]
        [System.ComponentModel.TypeConverterAttribute(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public System.Nullable<System.DateTime> DatumBefreiungP181BGB {
            get {
                return this.datumBefreiungP181BGBField;
            }
            set {
                if ((value != this.DatumBefreiungP181BGB)) {
                    this.ManageObjectState(AktionArt.Aendern, false);
                    this.datumBefreiungP181BGBField = value;
                    this.NotifyPropertyChanged("DatumBefreiungP181BGB");
                }
                this.DatumBefreiungP181BGBSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnore]
        public bool DatumBefreiungP181BGBSpecified {
            get {
                return this.datumBefreiungP181BGBFieldSpecified;
            }
            set {
                this.datumBefreiungP181BGBFieldSpecified = value;
            }
        }
        
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(ShortHandExpression = "ORGTXT", DeId = "2673", Style = Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Primitive, Description = "Datenelement 2673")]
        [Torderel.Framework.Dataelements.DataelementAttribute(2673, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [System.ComponentModel.TypeConverterAttribute(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string BezeichnungOrganschaftInText {
            get {
                return this.bezeichnungOrganschaftInTextField;
            }
            set {
                if ((value != this.BezeichnungOrganschaftInText)) {
                    this.ManageObjectState(AktionArt.Aendern, false);
                    this.bezeichnungOrganschaftInTextField = value;
                    this.NotifyPropertyChanged("BezeichnungOrganschaftInText");
                }
            }
        }
        
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(ShortHandExpression = "ORGFORM", DeId = "2674", Style = Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Primitive, Description = "Datenelement 2674")]
        [Torderel.Framework.Dataelements.DataelementAttribute(2674, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [System.ComponentModel.TypeConverterAttribute(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string BezeichnungOrganschaftInFormular {
            get {
                return this.bezeichnungOrganschaftInFormularField;
            }
            set {
                if ((value != this.BezeichnungOrganschaftInFormular)) {
                    this.ManageObjectState(AktionArt.Aendern, false);
                    this.bezeichnungOrganschaftInFormularField = value;
                    this.NotifyPropertyChanged("BezeichnungOrganschaftInFormular");
                }
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.Xml.Serialization.XmlIgnore]
        public bool IDSpecified {
            get {
                return (this.ID != System.Guid.Empty);
            }
            set {
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(ShortHandExpression = "GUID", DeId = "2358", Style = Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Komplex, Description = "Datenelement 2358")]
        [Torderel.Framework.Dataelements.DataelementAttribute(2358, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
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
        
        [System.Xml.Serialization.XmlIgnore]
        public bool IsVertretenesUnternehmenDefined {
            get {
                return (this.ID != System.Guid.Empty);
            }
        }
        
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(ShortHandExpression = "IDNR", DeId = "243", Style = Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Komplex, Description = "Datenelement 243")]
        [Torderel.Framework.Dataelements.DataelementAttribute(243, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.TypeConverterAttribute(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public uint Reihenfolge {
            get {
                return this.reihenfolgeField;
            }
            set {
                if ((value != this.Reihenfolge)) {
                    this.ManageObjectState(AktionArt.Aendern, false);
                    this.reihenfolgeField = value;
                    this.NotifyPropertyChanged("Reihenfolge");
                }
            }
        }

        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(ShortHandExpression = "TIME_S", DeId = "692", Style = Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Primitive, Description = "Datenelement 692")]
        [Torderel.Framework.Dataelements.DataelementAttribute(692, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.TypeConverterAttribute(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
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
        
        [System.Xml.Serialization.XmlIgnore]
        public bool AenderungsTimestampSpecified {
            get {
                return this.aenderungsTimestampFieldSpecified;
            }
            set {
                this.aenderungsTimestampFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        [System.ComponentModel.Browsable(false)]
        public virtual Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject Parent {
            get {
                return this._parent;
            }
            set {
                this._parent = value;
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        public UnternehmenTyp GetUnternehmenByID() {
            if ((this.ID == System.Guid.Empty)) {
                return null;
            }
            if ((this.Parent == null)) {
                return null;
            }
            PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.UnternehmenTypCollection temp = ((UnternehmenTypCollection)(this.Parent.GetCollection("PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.UnternehmenTyp")));
            UnternehmenTyp erg = temp.GetByID(this.ID);
            return erg;
        }
        
        public virtual System.Collections.IList GetCollection(string key) {
            return Torderel.Sdd.BusinessCore.Interfaces.HelperMethods.SddHelper.GetCollection(this, collectionDictionary, key);
        }
        
        public virtual void AddCollection(string key, System.Collections.IList collection) {
            if ((this.collectionDictionary.ContainsKey(key) != true)) {
                this.collectionDictionary.Add(key, collection);
            }
        }
        
        public virtual void NotifyPropertyChanged(string info) {
            if ((this.PropertyChanged != null)) {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(info));
            }
        }
        
        public virtual void ManageObjectState(AktionArt typ, bool undo) {
            Torderel.Sdd.BusinessCore.Interfaces.HelperMethods.SddHelper.SetAction(typ, undo, this);
        }
        
        private System.Collections.Generic.Dictionary<string, System.Collections.IList> collectionDictionary = new System.Collections.Generic.Dictionary<string, System.Collections.IList>();
    }
}
