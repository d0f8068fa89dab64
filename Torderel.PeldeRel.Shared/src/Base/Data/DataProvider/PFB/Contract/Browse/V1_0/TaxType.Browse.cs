namespace Torderel.PeldeRel.Shared.Base.Data.DataProvider.PFB.Contract.Browse.V1_0 {
    using System;
    using System.Xml.Serialization;
    using System.ComponentModel;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Collections;
    using Torderel.Sdd.BusinessCore.Interfaces.DataObjects;
    using Torderel.Sdd.BusinessCore.Interfaces.TypeDescription;
    using Torderel.Framework.Dataelements;

    [Serializable()]
    [GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
    [DesignerCategoryAttribute("code")]
    [TypeDescriptionProvider(typeof(SddHyperTypeDescriptionProvider))]
    [XmlTypeAttribute(Namespace="http://xml.torderel.de/pfb/browse/v01")]
    public class TaxType : IDataObject, INotifyPropertyChanged {
        
        private ulong idField;
        
        private System.Guid gUIDField;
        
        private uint numberField;
        
        private string shortNameField;
        
        private string nameField;
        
        private string descriptionField;
        
        private string taxTypeHostField;
        
        private UInt16Collection prepaymentTypesField;
        
        private byte isUsedField;
        
        private IDataObject _parent;
        
        [SddFieldInfoAttribute(Style=SddFieldStyleEnum.Attribute, ShortHandExpression="IDENTITY10", DeId="1", Description="Datenelement 1")]
        [DataelementAttribute(1, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        public ulong ID {
            get {
                return this.idField;
            }
            set {
                if ((value != this.ID)) {
                    this.idField = value;
                    NotifyPropertyChanged("ID");
                }
            }
        }
        
        [Browsable(false)]
        [XmlIgnoreAttribute()]
        public bool GUIDSpecified
        {
            get {
                return (this.GUID != System.Guid.Empty);
            }
            set {}
        }

        [SddFieldInfoAttribute(Style=SddFieldStyleEnum.Attribute, ShortHandExpression="GUID", DeId="3", Description="Datenelement 3")]
        [DataelementAttribute(3, "Torderel.PFB.Contract.Browse.V1_0")]
        public System.Guid GUID {
            get {
                return this.gUIDField;
            }
            set {
                if ((value != this.GUID)) {
                    this.gUIDField = value;
                    NotifyPropertyChanged("GUID");
                }
                
                this.GUIDSpecified = true;
            }
        }
        
        [SddFieldInfoAttribute(Style=SddFieldStyleEnum.Element, ShortHandExpression="MASTERDATANR", DeId="100", Description="Datenelement 100")]
        [DataelementAttribute(100, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        public uint Number {
            get {
                return this.numberField;
            }
            set {
                if ((value != this.Number)) {
                    this.numberField = value;
                    NotifyPropertyChanged("Number");
                }
            }
        }
        
        [SddFieldInfoAttribute(Style=SddFieldStyleEnum.Element, ShortHandExpression="MASTERDATASHONA", DeId="101", Description="Datenelement 101")]
        [DataelementAttribute(101, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        public string ShortName {
            get {
                return this.shortNameField;
            }
            set {
                if ((value != this.ShortName)) {
                    this.shortNameField = value;
                    NotifyPropertyChanged("ShortName");
                }
            }
        }
        
        [SddFieldInfoAttribute(Style=SddFieldStyleEnum.Element, ShortHandExpression="MASTERDATANAME", DeId="102", Description="Datenelement 102")]
        [DataelementAttribute(102, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                if ((value != this.Name)) {
                    this.nameField = value;
                    NotifyPropertyChanged("Name");
                }
            }
        }
        
        [SddFieldInfoAttribute(Style=SddFieldStyleEnum.Element, ShortHandExpression="MASTERDATADESC", DeId="105", Description="Datenelement 105")]
        [DataelementAttribute(105, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                if ((value != this.Description)) {
                    this.descriptionField = value;
                    NotifyPropertyChanged("Description");
                }
            }
        }
        
        [SddFieldInfoAttribute(Style=SddFieldStyleEnum.Element, ShortHandExpression="TAXTYPEHOSTID", DeId="403", Description="Datenelement 403")]
        [DataelementAttribute(403, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        public string TaxTypeHost {
            get {
                return this.taxTypeHostField;
            }
            set {
                if ((value != this.TaxTypeHost)) {
                    this.taxTypeHostField = value;
                    NotifyPropertyChanged("TaxTypeHost");
                }
            }
        }
        
        [XmlArrayItemAttribute("PrepaymentType", IsNullable=false)]
        public UInt16Collection PrepaymentTypes {
            get {
                return this.prepaymentTypesField;
            }
            set {
                this.prepaymentTypesField = value;
                if (value != null) {
                    value.Parent = this;
                }
            }
        }
        
        [SddFieldInfoAttribute(Style=SddFieldStyleEnum.Element, ShortHandExpression="TRUEFALSEFLAG", DeId="12", Description="Datenelement 12")]
        [DataelementAttribute(12, "Torderel.PFB.Contract.Browse.V1_0")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        public byte IsUsed {
            get {
                return this.isUsedField;
            }
            set {
                if ((value != this.IsUsed)) {
                    this.isUsedField = value;
                    NotifyPropertyChanged("IsUsed");
                }
            }
        }
        
        [XmlIgnoreAttribute()]
        [Browsable(false)]
        public virtual IDataObject Parent {
            get {
                return this._parent;
            }
            set {
                _parent = value;
            }
        }

        public virtual System.Collections.IList GetCollection(string key) {
            return SddHelper.GetCollection(this, collectionDictionary, key);
        }
        
        public virtual void AddCollection(string key, System.Collections.IList collection) {
            if (!(collectionDictionary.ContainsKey(key))) {
                collectionDictionary.Add(key, collection);
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        public virtual void NotifyPropertyChanged(string info) {
            if ((this.PropertyChanged != null)) {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(info));
            }
        }

        private System.Collections.Generic.Dictionary<string, System.Collections.IList> collectionDictionary = new System.Collections.Generic.Dictionary<string, System.Collections.IList>();
    }
}
