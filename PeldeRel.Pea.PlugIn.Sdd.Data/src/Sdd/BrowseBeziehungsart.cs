namespace PeldeRel.Pea.PlugIn.Sdd.Data.Sdd {
    using System;
    using PeldeRel.Pea.PlugIn.Sdd.Data;
    using Torderel.Sdd.BusinessCore.Interfaces.DataObjects;
    using System.Xml.Serialization;
    using System.ComponentModel;
    using Torderel.Sdd.BusinessCore.Interfaces.TypeDescription;
    using Torderel.Framework.Dataelements;
    
    
    [System.Xml.Serialization.XmlSerializerAssemblyAttribute()]
    [XmlType(Namespace="http://xml.torderel.de/SDD/Browse/v01_2", TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.BrowseBeziehungsart")]
    [System.ComponentModel.TypeDescriptionProviderAttribute(typeof(SddHyperTypeDescriptionProvider))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
    [Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class BrowseBeziehungsart : System.ComponentModel.INotifyPropertyChanged, IDataObject {
        
        private Nullable<byte> typField;
        
        private bool typFieldSpecified;
        
        private string kuerzelField;
        
        private string bezeichnungHatSeiteField;
        
        private string bezeichnungIstSeiteField;
        
        private string bezeichnungNeutralField;
        
        private string beschreibungField;
        
        private string bezeichnungNeuanlageField;
        
        private byte istIndividuellField;
        
        private string idField;
        
        private System.DateTime aenderungsTimestampField;
        
        private IDataObject _parent;
        
        private System.Collections.Generic.Dictionary<string, System.Collections.IList> collectionDictionary = new System.Collections.Generic.Dictionary<string, System.Collections.IList>();

        public BrowseBeziehungsart() {
            this.istIndividuellField = 0;
        }
        
        [SddFieldInfo(ShortHandExpression="BEZIEHTYP", DeId="2774", Description="Datenelement 2774", Style=SddFieldStyleEnum.Default)]
        [Torderel.Framework.Dataelements.DataelementAttribute(2774, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [System.ComponentModel.TypeConverterAttribute(typeof(DataelementValueTypeConverter))]
        public Nullable<byte> Typ {
            get {
                return this.typField;
            }
            set {
                if ((((value.GetValueOrDefault() == this.typField.GetValueOrDefault()) 
                            && (value.HasValue == this.typField.HasValue)) 
                            == false)) {
                    this.typField = value;
                    this.NotifyPropertyChanged("Typ");
                }
                this.TypSpecified = true;
            }
        }
        
        [XmlIgnore()]
        public bool TypSpecified {
            get {
                return this.typFieldSpecified;
            }
            set {
                this.typFieldSpecified = value;
            }
        }
        
        [SddFieldInfo(ShortHandExpression="KBEZ10", DeId="462", Description="Datenelement 462", Style=SddFieldStyleEnum.Default)]
        [Torderel.Framework.Dataelements.DataelementAttribute(462, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [System.ComponentModel.TypeConverterAttribute(typeof(DataelementValueTypeConverter))]
        public string Kuerzel {
            get {
                return this.kuerzelField;
            }
            set {
                if ((value != this.Kuerzel)) {
                    this.kuerzelField = value;
                    this.NotifyPropertyChanged("Kuerzel");
                }
            }
        }
        
        [SddFieldInfo(ShortHandExpression="BEZIEHROL", DeId="2756", Description="Datenelement 2756", Style=SddFieldStyleEnum.Default)]
        [Torderel.Framework.Dataelements.DataelementAttribute(2756, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [System.ComponentModel.TypeConverterAttribute(typeof(DataelementValueTypeConverter))]
        public string BezeichnungHatSeite {
            get {
                return this.bezeichnungHatSeiteField;
            }
            set {
                if ((value != this.BezeichnungHatSeite)) {
                    this.bezeichnungHatSeiteField = value;
                    this.NotifyPropertyChanged("BezeichnungHatSeite");
                }
            }
        }
        
        [SddFieldInfo(ShortHandExpression="BEZIEHROL", DeId="2756", Description="Datenelement 2756", Style=SddFieldStyleEnum.Default)]
        [Torderel.Framework.Dataelements.DataelementAttribute(2756, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [System.ComponentModel.TypeConverterAttribute(typeof(DataelementValueTypeConverter))]
        public string BezeichnungIstSeite {
            get {
                return this.bezeichnungIstSeiteField;
            }
            set {
                if ((value != this.BezeichnungIstSeite)) {
                    this.bezeichnungIstSeiteField = value;
                    this.NotifyPropertyChanged("BezeichnungIstSeite");
                }
            }
        }
        
        [SddFieldInfo(ShortHandExpression="BEZIEH", DeId="2755", Description="Datenelement 2755", Style=SddFieldStyleEnum.Default)]
        [Torderel.Framework.Dataelements.DataelementAttribute(2755, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [System.ComponentModel.TypeConverterAttribute(typeof(DataelementValueTypeConverter))]
        public string BezeichnungNeutral {
            get {
                return this.bezeichnungNeutralField;
            }
            set {
                if ((value != this.BezeichnungNeutral)) {
                    this.bezeichnungNeutralField = value;
                    this.NotifyPropertyChanged("BezeichnungNeutral");
                }
            }
        }
        
        [SddFieldInfo(ShortHandExpression="BEM255", DeId="1022", Description="Datenelement 1022", Style=SddFieldStyleEnum.Default)]
        [Torderel.Framework.Dataelements.DataelementAttribute(1022, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [System.ComponentModel.TypeConverterAttribute(typeof(DataelementValueTypeConverter))]
        public string Beschreibung {
            get {
                return this.beschreibungField;
            }
            set {
                if ((value != this.Beschreibung)) {
                    this.beschreibungField = value;
                    this.NotifyPropertyChanged("Beschreibung");
                }
            }
        }
        
        [SddFieldInfo(ShortHandExpression="BEZIEHROL", DeId="2756", Description="Datenelement 2756", Style=SddFieldStyleEnum.Default)]
        [Torderel.Framework.Dataelements.DataelementAttribute(2756, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [System.ComponentModel.TypeConverterAttribute(typeof(DataelementValueTypeConverter))]
        public string BezeichnungNeuanlage {
            get {
                return this.bezeichnungNeuanlageField;
            }
            set {
                if ((value != this.BezeichnungNeuanlage)) {
                    this.bezeichnungNeuanlageField = value;
                    this.NotifyPropertyChanged("BezeichnungNeuanlage");
                }
            }
        }
        
        [SddFieldInfo(ShortHandExpression="BOOL", DeId="2328", Description="Datenelement 2328", Style=SddFieldStyleEnum.Default)]
        [Torderel.Framework.Dataelements.DataelementAttribute(2328, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.ComponentModel.TypeConverterAttribute(typeof(DataelementValueTypeConverter))]
        public byte IstIndividuell {
            get {
                return this.istIndividuellField;
            }
            set {
                if ((value != this.IstIndividuell)) {
                    this.istIndividuellField = value;
                    this.NotifyPropertyChanged("IstIndividuell");
                }
            }
        }
        
        [SddFieldInfo(ShortHandExpression="BEZIEHART", DeId="2757", Description="Datenelement 2757", Style=SddFieldStyleEnum.Attribute)]
        [Torderel.Framework.Dataelements.DataelementAttribute(2757, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.TypeConverterAttribute(typeof(DataelementValueTypeConverter))]
        public string ID {
            get {
                return this.idField;
            }
            set {
                if ((value != this.ID)) {
                    this.idField = value;
                    this.NotifyPropertyChanged("ID");
                }
            }
        }
        
        [SddFieldInfo(ShortHandExpression="TIME_S", DeId="692", Description="Datenelement 692", Style=SddFieldStyleEnum.Attribute)]
        [Torderel.Framework.Dataelements.DataelementAttribute(692, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.TypeConverterAttribute(typeof(DataelementValueTypeConverter))]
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
        
        [XmlIgnore()]
        [Browsable(false)]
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
            if ((this.PropertyChanged != null)) {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(info));
            }
        }
    }
}
