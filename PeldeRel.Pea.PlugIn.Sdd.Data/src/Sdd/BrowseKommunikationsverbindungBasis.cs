namespace PeldeRel.Pea.PlugIn.Sdd.Data.Sdd {
    using System;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.torderel.de/SDD/Browse/v01_2", TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.BrowseKommunikationsverbindungBasis")]
    [System.ComponentModel.TypeDescriptionProviderAttribute(typeof(Torderel.Sdd.BusinessCore.Interfaces.TypeDescription.SddHyperTypeDescriptionProvider))]
    [System.Xml.Serialization.XmlSerializerAssemblyAttribute()]
    public class BrowseKommunikationsverbindungBasis : Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject, System.ComponentModel.INotifyPropertyChanged {
        private System.Collections.Generic.Dictionary<string, System.Collections.IList> collectionDictionary = new System.Collections.Generic.Dictionary<string, System.Collections.IList>(); // für IDataObject
        private System.Nullable<System.DateTime> datumVonField;
        private bool datumVonFieldSpecified;
        private System.Nullable<System.DateTime> datumBisField;
        private bool datumBisFieldSpecified;
        private byte mediumField;
        private string nummerField;
        private string normierteNummerField;
        private string notizField;
        private BrowseKommunikationsVerwendungszweckBasisCollection verwendungszweckeField;
        private uint reihenfolgeField;
        private System.DateTime aenderungsTimestampField;
        private Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject _parent;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", IsNullable=true)]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style = Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Element, ShortHandExpression = "DAT", DeId = "12", Description = "Datenelement 12")]
        [Torderel.Framework.Dataelements.DataelementAttribute(12, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public System.Nullable<System.DateTime> DatumVon
        {
            get
            {
                return this.datumVonField;
            }
            set
            {
                if ((this.datumVonField != value))
                {
                    this.datumVonField = value;
                    this.NotifyPropertyChanged("DatumVon");
                }
                this.DatumVonSpecified = true;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DatumVonSpecified
        {
            get
            {
                return this.datumVonFieldSpecified;
            }
            set
            {
                this.datumVonFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", IsNullable=true)]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style = Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Element, ShortHandExpression = "DAT", DeId = "12", Description = "Datenelement 12")]
        [Torderel.Framework.Dataelements.DataelementAttribute(12, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public System.Nullable<System.DateTime> DatumBis
        {
            get
            {
                return this.datumBisField;
            }
            set
            {
                if ((this.datumBisField != value))
                {
                    this.datumBisField = value;
                    this.NotifyPropertyChanged("DatumBis");
                }
                this.DatumBisSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DatumBisSpecified
        {
            get
            {
                return this.datumBisFieldSpecified;
            }
            set
            {
                this.datumBisFieldSpecified = value;
            }
        }
        
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style = Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Required, ShortHandExpression = "KOMED", DeId = "2712", Description = "Datenelement 2712")]
        [Torderel.Framework.Dataelements.DataelementAttribute(2712, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public byte Medium
        {
            get
            {
                return this.mediumField;
            }
            set
            {
                if ((this.mediumField != value))
                {
                    this.mediumField = value;
                    this.NotifyPropertyChanged("Medium");
                }
            }
        }
        
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style = Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Required, ShortHandExpression = "RUFNR", DeId = "699", Description = "Datenelement 699")]
        [Torderel.Framework.Dataelements.DataelementAttribute(699, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string Nummer
        {
            get
            {
                return this.nummerField;
            }
            set
            {
                if ((this.nummerField != value))
                {
                    this.nummerField = value;
                    this.NotifyPropertyChanged("Nummer");
                }
            }
        }
        
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style = Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Required, ShortHandExpression = "RUFNR", DeId = "699", Description = "Datenelement 699")]
        [Torderel.Framework.Dataelements.DataelementAttribute(699, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string NormierteNummer
        {
            get
            {
                return this.normierteNummerField;
            }
            set
            {
                if ((this.normierteNummerField != value))
                {
                    this.normierteNummerField = value;
                    this.NotifyPropertyChanged("NormierteNummer");
                }
            }
        }
        
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style = Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Required, ShortHandExpression = "BEM40", DeId = "476", Description = "Datenelement 476")]
        [Torderel.Framework.Dataelements.DataelementAttribute(476, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string Notiz
        {
            get
            {
                return this.notizField;
            }
            set
            {
                if ((this.notizField != value))
                {
                    this.notizField = value;
                    this.NotifyPropertyChanged("Notiz");
                }
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("Verwendungszweck", IsNullable=false)]
        public BrowseKommunikationsVerwendungszweckBasisCollection Verwendungszwecke
        {
            get
            {
                return this.verwendungszweckeField;
            }
            set
            {
                this.verwendungszweckeField = value;
                if (value != null) value.Parent = this;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style = Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Required, ShortHandExpression = "IDNR", DeId = "243", Description = "Datenelement 243")]
        [Torderel.Framework.Dataelements.DataelementAttribute(243, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public uint Reihenfolge
        {
            get
            {
                return this.reihenfolgeField;
            }
            set
            {
                if ((this.reihenfolgeField != value))
                {
                    this.reihenfolgeField = value;
                    this.NotifyPropertyChanged("Reihenfolge");
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style = Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Required, ShortHandExpression = "TIME_S", DeId = "692", Description = "Datenelement 692")]
        [Torderel.Framework.Dataelements.DataelementAttribute(692, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public System.DateTime AenderungsTimestamp
        {
            get
            {
                return this.aenderungsTimestampField;
            }
            set
            {
                if ((this.aenderungsTimestampField != value))
                {
                    this.aenderungsTimestampField = value;
                    this.NotifyPropertyChanged("AenderungsTimestamp");
                }
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.Browsable(false)]
        public virtual Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject Parent // IDataObject.Parent: Vaterobjekt im Objektbaum
        {
            get {
                return this._parent;
            }
            set {
                this._parent = value;
            }
        }
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        public virtual System.Collections.IList GetCollection(string key) // IDataObject.GetCollection
        { 
            return SddHelper.GetCollection(this, this.collectionDictionary, key);
        } 
        public virtual void AddCollection(string key, System.Collections.IList collection) // IDataObject.AddCollection
        { 
            if (!this.collectionDictionary.ContainsKey(key)) 
                this.collectionDictionary.Add(key, collection);     
        }
        
        public virtual void NotifyPropertyChanged(string info) // IDataObject.NotifyPropertyChanged
        {
            if (this.PropertyChanged != null) this.PropertyChanged(this, new PropertyChangedEventArgs(info));
        }
    }
}
