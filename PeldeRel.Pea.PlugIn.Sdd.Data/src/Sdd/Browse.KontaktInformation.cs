namespace PeldeRel.Pea.PlugIn.Sdd.Data.Sdd {
    using System.ComponentModel;
    using System.Xml.Serialization;
    using System.Collections;
    using System.Collections.Generic;
    using System;
    using Torderel.Sdd.BusinessCore.Interfaces.DataObjects;
    using Torderel.Sdd.BusinessCore.Interfaces.TypeDescription;
    using Torderel.Framework.Dataelements;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.torderel.de/SDD/Browse/v01_2", TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.BrowseKontaktInformation")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SchnellInformationenKontakt))]
    [TypeDescriptionProvider(typeof(SddHyperTypeDescriptionProvider))]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlSerializerAssemblyAttribute()]
    public class BrowseKontaktInformation : BrowseKontaktExtended, System.ComponentModel.INotifyPropertyChanged {
        
        private BrowseFinanzamtsbeziehungBasisCollection finanzamtsbeziehungenField;
        
        private BrowseBankverbindungBasisCollection bankverbindungenField;
        
        private BrowseBeziehungBasisCollection beziehungenField;
        
        Dictionary<string, IList> collectionDictionary = new Dictionary<string, IList>();
        
        [System.Xml.Serialization.XmlArrayItemAttribute("Finanzamtsbeziehung", IsNullable=false)]
        public BrowseFinanzamtsbeziehungBasisCollection Finanzamtsbeziehungen {
            get {
                return this.finanzamtsbeziehungenField;
            }
            set {
                this.finanzamtsbeziehungenField = value;
                if ((value != null)) {
                    value.Parent = this;
                }
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("Bankverbindung", IsNullable=false)]
        public BrowseBankverbindungBasisCollection Bankverbindungen {
            get {
                return this.bankverbindungenField;
            }
            set {
                this.bankverbindungenField = value;
                if ((value != null)) {
                    value.Parent = this;
                }
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("Beziehung", IsNullable=false)]
        public BrowseBeziehungBasisCollection Beziehungen {
            get {
                return this.beziehungenField;
            }
            set {
                this.beziehungenField = value;
                if ((value != null)) {
                    value.Parent = this;
                }
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.BrowsableAttribute(false)]
        public override Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject Parent {
            get {
                return base.Parent;
            }
            set {
                base.Parent = value;
            }
        }
        
        public override IList GetCollection(string key) {
            return SddHelper.GetCollection(this, collectionDictionary, key);
        }
        
        public override void AddCollection(string key, IList collection) {
            if ((collectionDictionary.ContainsKey(key) == false)) {
                collectionDictionary.Add(key, collection);
            }
        }
        
        public override void NotifyPropertyChanged(string info) {
            base.NotifyPropertyChanged(info);
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.torderel.de/SDD/Browse/v01_2", TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.BrowseFinanzamtsbeziehungBasis")]
    [TypeDescriptionProvider(typeof(SddHyperTypeDescriptionProvider))]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlSerializerAssemblyAttribute()]
    public class BrowseFinanzamtsbeziehungBasis : IDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        private BrowseFinanzamtBasis finanzamtField;
        
        private string steuernummerField;
        
        private string normierteSteuernummerField;
        
        private string notizField;
        
        private BrowseFinanzamtsbeziehungVerwendungszweckBasisCollection verwendungszweckeField;
        
        private uint reihenfolgeField;
        
        private System.DateTime aenderungsTimestampField;
        
        private IDataObject _parent;
        
        Dictionary<string, IList> collectionDictionary = new Dictionary<string, IList>();
        
        public BrowseFinanzamtBasis Finanzamt {
            get {
                return this.finanzamtField;
            }
            set {
                this.finanzamtField = value;
                if ((value != null)) {
                    value.Parent = this;
                }
            }
        }
        
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.SubData, ShortHandExpression="STEUERNR", DeId="261", Description="Datenelement 261")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        [Dataelement(261, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        public string Steuernummer {
            get {
                return this.steuernummerField;
            }
            set {
                if ((value != this.Steuernummer)) {
                    this.steuernummerField = value;
                    this.NotifyPropertyChanged("Steuernummer");
                }
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.SubData, ShortHandExpression="STEUERNR_DE", DeId="2713", Description="Datenelement 2713")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        [Dataelement(2713, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        public string NormierteSteuernummer {
            get {
                return this.normierteSteuernummerField;
            }
            set {
                if ((value != this.NormierteSteuernummer)) {
                    this.normierteSteuernummerField = value;
                    this.NotifyPropertyChanged("NormierteSteuernummer");
                }
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.SubData, ShortHandExpression="BEM40", DeId="476", Description="Datenelement 476")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        [Dataelement(476, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        public string Notiz {
            get {
                return this.notizField;
            }
            set {
                if ((value != this.Notiz)) {
                    this.notizField = value;
                    this.NotifyPropertyChanged("Notiz");
                }
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("Verwendungszweck", IsNullable=false)]
        public BrowseFinanzamtsbeziehungVerwendungszweckBasisCollection Verwendungszwecke {
            get {
                return this.verwendungszweckeField;
            }
            set {
                this.verwendungszweckeField = value;
                if ((value != null)) {
                    value.Parent = this;
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Property, ShortHandExpression="IDNR", DeId="243", Description="Datenelement 243")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        [Dataelement(243, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        public uint Reihenfolge {
            get {
                return this.reihenfolgeField;
            }
            set {
                if ((value != this.Reihenfolge)) {
                    this.reihenfolgeField = value;
                    this.NotifyPropertyChanged("Reihenfolge");
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Property, ShortHandExpression="TIME_S", DeId="692", Description="Datenelement 692")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        [Dataelement(692, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        public System.DateTime AenderungsTimestamp {
            get {
                return this.aenderungsTimestampField;
            }
            set {
                if ((value != this.AenderungsTimestamp)) {
                    this.aenderungsTimestampField = value;
                    this.NotifyPropertyChanged("AenderungsTimestamp");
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
        
        public virtual IList GetCollection(string key) {
            return SddHelper.GetCollection(this, collectionDictionary, key);
        }
        
        public virtual void AddCollection(string key, IList collection) {
            if ((collectionDictionary.ContainsKey(key) == false)) {
                collectionDictionary.Add(key, collection);
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public virtual void NotifyPropertyChanged(string info) {
            if ((this.PropertyChanged != null)) {
                this.PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.torderel.de/SDD/Browse/v01_2", TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.BrowseFinanzamtBasis")]
    [TypeDescriptionProvider(typeof(SddHyperTypeDescriptionProvider))]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlSerializerAssemblyAttribute()]
    public class BrowseFinanzamtBasis : IDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        private ulong nummerField;
        
        private string landField;
        
        private IDataObject _parent;

        Dictionary<string, IList> collectionDictionary = new Dictionary<string, IList>();
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Property, ShortHandExpression="ID10", DeId="1826", Description="Datenelement 1826")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        [Dataelement(1826, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        public ulong Nummer {
            get {
                return this.nummerField;
            }
            set {
                if ((value != this.Nummer)) {
                    this.nummerField = value;
                    this.NotifyPropertyChanged("Nummer");
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Property, ShortHandExpression="NATISO", DeId="2119", Description="Datenelement 2119")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        [Dataelement(2119, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        public string Land {
            get {
                return this.landField;
            }
            set {
                if ((value != this.Land)) {
                    this.landField = value;
                    this.NotifyPropertyChanged("Land");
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
        
        public virtual IList GetCollection(string key) {
            return SddHelper.GetCollection(this, collectionDictionary, key);
        }
        
        public virtual void AddCollection(string key, IList collection) {
            if ((collectionDictionary.ContainsKey(key) == false)) {
                collectionDictionary.Add(key, collection);
            }
        }
        
        public event PropertyChangedEventHandler PropertyChanged;

        public virtual void NotifyPropertyChanged(string info) {
            if ((this.PropertyChanged != null)) {
                this.PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.torderel.de/SDD/Browse/v01_2", TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.BrowseFinanzamtsbeziehungVerwendungszweckBasis")]
    [TypeDescriptionProvider(typeof(SddHyperTypeDescriptionProvider))]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlSerializerAssemblyAttribute()]
    public class BrowseFinanzamtsbeziehungVerwendungszweckBasis : IDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        private byte artField;
        
        private System.DateTime aenderungsTimestampField;
        
        private IDataObject _parent;
        
        Dictionary<string, IList> collectionDictionary = new Dictionary<string, IList>();
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Property, ShortHandExpression="VERWFINVERB", DeId="2714", Description="Datenelement 2714")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        [Dataelement(2714, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        public byte Art {
            get {
                return this.artField;
            }
            set {
                if ((value != this.Art)) {
                    this.artField = value;
                    this.NotifyPropertyChanged("Art");
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Property, ShortHandExpression="TIME_S", DeId="692", Description="Datenelement 692")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        [Dataelement(692, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        public System.DateTime AenderungsTimestamp {
            get {
                return this.aenderungsTimestampField;
            }
            set {
                if ((value != this.AenderungsTimestamp)) {
                    this.aenderungsTimestampField = value;
                    this.NotifyPropertyChanged("AenderungsTimestamp");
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
        
        public virtual IList GetCollection(string key) {
            return SddHelper.GetCollection(this, collectionDictionary, key);
        }
        
        public virtual void AddCollection(string key, IList collection) {
            if ((collectionDictionary.ContainsKey(key) == false)) {
                collectionDictionary.Add(key, collection);
            }
        }
        
        public event PropertyChangedEventHandler PropertyChanged;

        public virtual void NotifyPropertyChanged(string info) {
            if ((this.PropertyChanged != null)) {
                this.PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.torderel.de/SDD/Browse/v01_2", TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.BrowseBankverbindungBasis")]
    [TypeDescriptionProvider(typeof(SddHyperTypeDescriptionProvider))]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlSerializerAssemblyAttribute()]
    public class BrowseBankverbindungBasis : IDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        private BrowseBankkontoBasis bankkontoField;
        
        private object abwKontoinhaberField;
        
        private string notizField;
        
        private BrowseBankverbindungVerwendungszweckBasisCollection verwendungszweckeField;
        
        private uint reihenfolgeField;
        
        private System.DateTime aenderungsTimestampField;
        
        private IDataObject _parent;
        
        Dictionary<string, IList> collectionDictionary = new Dictionary<string, IList>();
        
        public BrowseBankkontoBasis Bankkonto {
            get {
                return this.bankkontoField;
            }
            set {
                this.bankkontoField = value;
                if ((value != null)) {
                    value.Parent = this;
                }
            }
        }
        
        public object AbwKontoinhaber {
            get {
                return this.abwKontoinhaberField;
            }
            set {
                if ((value != this.AbwKontoinhaber)) {
                    this.abwKontoinhaberField = value;
                    this.NotifyPropertyChanged("AbwKontoinhaber");
                }
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.SubData, ShortHandExpression="BEM40", DeId="476", Description="Datenelement 476")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        [Dataelement(476, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        public string Notiz {
            get {
                return this.notizField;
            }
            set {
                if ((value != this.Notiz)) {
                    this.notizField = value;
                    this.NotifyPropertyChanged("Notiz");
                }
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("Verwendungszweck", IsNullable=false)]
        public BrowseBankverbindungVerwendungszweckBasisCollection Verwendungszwecke {
            get {
                return this.verwendungszweckeField;
            }
            set {
                this.verwendungszweckeField = value;
                if ((value != null)) {
                    value.Parent = this;
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Property, ShortHandExpression="IDNR", DeId="243", Description="Datenelement 243")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        [Dataelement(243, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        public uint Reihenfolge {
            get {
                return this.reihenfolgeField;
            }
            set {
                if ((value != this.Reihenfolge)) {
                    this.reihenfolgeField = value;
                    this.NotifyPropertyChanged("Reihenfolge");
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Property, ShortHandExpression="TIME_S", DeId="692", Description="Datenelement 692")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        [Dataelement(692, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        public System.DateTime AenderungsTimestamp {
            get {
                return this.aenderungsTimestampField;
            }
            set {
                if ((value != this.AenderungsTimestamp)) {
                    this.aenderungsTimestampField = value;
                    this.NotifyPropertyChanged("AenderungsTimestamp");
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
        
        public virtual IList GetCollection(string key) {
            return SddHelper.GetCollection(this, collectionDictionary, key);
        }
        
        public virtual void AddCollection(string key, IList collection) {
            if ((collectionDictionary.ContainsKey(key) == false)) {
                collectionDictionary.Add(key, collection);
            }
        }
        
        public event PropertyChangedEventHandler PropertyChanged;

        public virtual void NotifyPropertyChanged(string info) {
            if ((this.PropertyChanged != null)) {
                this.PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.torderel.de/SDD/Browse/v01_2", TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.BrowseBankkontoBasis")]
    [TypeDescriptionProvider(typeof(SddHyperTypeDescriptionProvider))]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlSerializerAssemblyAttribute()]
    public class BrowseBankkontoBasis : IDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        private string iBANField;
        
        private BrowseBankBasis bankField;
        
        private string kontonummerField;
        
        private System.DateTime aenderungsTimestampField;
        
        private IDataObject _parent;

        Dictionary<string, IList> collectionDictionary = new Dictionary<string, IList>();
        
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.SubData, ShortHandExpression="IBAN", DeId="2126", Description="Datenelement 2126")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        [Dataelement(2126, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        public string IBAN {
            get {
                return this.iBANField;
            }
            set {
                if ((value != this.IBAN)) {
                    this.iBANField = value;
                    this.NotifyPropertyChanged("IBAN");
                }
            }
        }
        
        public BrowseBankBasis Bank {
            get {
                return this.bankField;
            }
            set {
                this.bankField = value;
                if ((value != null)) {
                    value.Parent = this;
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Property, ShortHandExpression="BKKTOINT", DeId="2125", Description="Datenelement 2125")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        [Dataelement(2125, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        public string Kontonummer {
            get {
                return this.kontonummerField;
            }
            set {
                if ((value != this.Kontonummer)) {
                    this.kontonummerField = value;
                    this.NotifyPropertyChanged("Kontonummer");
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Property, ShortHandExpression="TIME_S", DeId="692", Description="Datenelement 692")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        [Dataelement(692, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        public System.DateTime AenderungsTimestamp {
            get {
                return this.aenderungsTimestampField;
            }
            set {
                if ((value != this.AenderungsTimestamp)) {
                    this.aenderungsTimestampField = value;
                    this.NotifyPropertyChanged("AenderungsTimestamp");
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
        
        public virtual IList GetCollection(string key) {
            return SddHelper.GetCollection(this, collectionDictionary, key);
        }
        
        public virtual void AddCollection(string key, IList collection) {
            if ((collectionDictionary.ContainsKey(key) == false)) {
                collectionDictionary.Add(key, collection);
            }
        }
        
        public event PropertyChangedEventHandler PropertyChanged;

        public virtual void NotifyPropertyChanged(string info) {
            if ((this.PropertyChanged != null)) {
                this.PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
    }
}
