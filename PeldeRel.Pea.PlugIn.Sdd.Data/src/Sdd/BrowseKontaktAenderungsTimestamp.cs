using System;
using System.ComponentModel;

namespace PeldeRel.Pea.PlugIn.Sdd.Data.Sdd
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BrowseGeschaeftspartnerAenderungsTimestamp))]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.torderel.de/SDD/Browse/v01_2", TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.BrowseKontaktAenderungsTimestamp")]
    [global::System.ComponentModel.TypeDescriptionProviderAttribute(typeof(global::Torderel.Sdd.BusinessCore.Interfaces.TypeDescription.SddHyperTypeDescriptionProvider))]
    [global::System.Xml.Serialization.XmlSerializerAssemblyAttribute()]
    public class BrowseKontaktAenderungsTimestamp : global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        private System.DateTime kontaktAenderungsTimestampField;
        private System.DateTime anschriftAenderungsTimestampField;
        private System.DateTime kommunikationsverbindungenAenderungsTimestampField;
        private System.DateTime bankverbindungenAenderungsTimestampField;
        private System.DateTime aggregatedAenderungsTimestampField;
        private bool aggregatedAenderungsTimestampFieldSpecified;
        private System.Guid kontaktIDField;
        private global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject _parent;
        
        /// <remarks/>
        [global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Attribute, ShortHandExpression="TIME_S", DeId="692", Description="Datenelement 692")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(692, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [global::System.ComponentModel.TypeConverterAttribute(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public System.DateTime KontaktAenderungsTimestamp {
            get {
                return this.kontaktAenderungsTimestampField;
            }
            set {
                if ((value != this.KontaktAenderungsTimestamp)) {
                    this.kontaktAenderungsTimestampField = value;
                    this.NotifyPropertyChanged("KontaktAenderungsTimestamp");
                }
            }
        }
        
        /// <remarks/>
        [global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Attribute, ShortHandExpression="TIME_S", DeId="692", Description="Datenelement 692")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(692, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [global::System.ComponentModel.TypeConverterAttribute(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public System.DateTime AnschriftAenderungsTimestamp {
            get {
                return this.anschriftAenderungsTimestampField;
            }
            set {
                if ((value != this.AnschriftAenderungsTimestamp)) {
                    this.anschriftAenderungsTimestampField = value;
                    this.NotifyPropertyChanged("AnschriftAenderungsTimestamp");
                }
            }
        }
        
        /// <remarks/>
        [global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Attribute, ShortHandExpression="TIME_S", DeId="692", Description="Datenelement 692")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(692, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [global::System.ComponentModel.TypeConverterAttribute(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public System.DateTime KommunikationsverbindungenAenderungsTimestamp {
            get {
                return this.kommunikationsverbindungenAenderungsTimestampField;
            }
            set {
                if ((value != this.KommunikationsverbindungenAenderungsTimestamp)) {
                    this.kommunikationsverbindungenAenderungsTimestampField = value;
                    this.NotifyPropertyChanged("KommunikationsverbindungenAenderungsTimestamp");
                }
            }
        }
        
        /// <remarks/>
        [global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Attribute, ShortHandExpression="TIME_S", DeId="692", Description="Datenelement 692")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(692, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [global::System.ComponentModel.TypeConverterAttribute(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public System.DateTime BankverbindungenAenderungsTimestamp {
            get {
                return this.bankverbindungenAenderungsTimestampField;
            }
            set {
                if ((value != this.BankverbindungenAenderungsTimestamp)) {
                    this.bankverbindungenAenderungsTimestampField = value;
                    this.NotifyPropertyChanged("BankverbindungenAenderungsTimestamp");
                }
            }
        }
        
        /// <remarks/>
        [global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.ElementValue, ShortHandExpression="TIME_S", DeId="692", Description="Datenelement 692")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(692, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [global::System.ComponentModel.TypeConverterAttribute(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime AggregatedAenderungsTimestamp {
            get {
                return this.aggregatedAenderungsTimestampField;
            }
            set {
                if ((value != this.AggregatedAenderungsTimestamp)) {
                    this.aggregatedAenderungsTimestampField = value;
                    this.NotifyPropertyChanged("AggregatedAenderungsTimestamp");
                }
                if (((value == DateTime.MinValue) 
                            || (value == DateTime.MaxValue))) {
                    this.AggregatedAenderungsTimestampSpecified = false;
                }
                else {
                    this.AggregatedAenderungsTimestampSpecified = true;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AggregatedAenderungsTimestampSpecified {
            get {
                return this.aggregatedAenderungsTimestampFieldSpecified;
            }
            set {
                this.aggregatedAenderungsTimestampFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [BrowsableAttribute(false)]
        public bool KontaktIDSpecified {
            get {
                return this.KontaktID != System.Guid.Empty;
            }
            set {
            }
        }
        
        /// <remarks/>
        [global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Attribute, ShortHandExpression="GUID", DeId="2358", Description="Datenelement 2358")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(2358, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.Guid KontaktID {
            get {
                return this.kontaktIDField;
            }
            set {
                if ((value != this.KontaktID)) {
                    this.kontaktIDField = value;
                    this.NotifyPropertyChanged("KontaktID");
                }
                this.KontaktIDSpecified = true;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [BrowsableAttribute(false)]
        public virtual global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject Parent {
            get {
                return this._parent;
            }
            set {
                this._parent = value;
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        public virtual System.Collections.IList GetCollection(string key)
        {
            return SddHelper.GetCollection(this, collectionDictionary, key);
        }

        public virtual void AddCollection(string key, System.Collections.IList collection)
        {
            if (!collectionDictionary.ContainsKey(key))
            {
                collectionDictionary.Add(key, collection);
            }
        }

        public virtual void NotifyPropertyChanged(string info)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(info));
            }
        }

        private System.Collections.Generic.Dictionary<string, System.Collections.IList> collectionDictionary = new System.Collections.Generic.Dictionary<string, System.Collections.IList>();
    }
}
