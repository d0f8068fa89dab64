namespace PeldeRel.Pea.PlugIn.Sdd.Data.Sdd {
    using System;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.torderel.de/SDD/Browse/v01_2", TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.BrowsePersonBasis")]
    [System.ComponentModel.TypeDescriptionProviderAttribute(typeof(Torderel.Sdd.BusinessCore.Interfaces.TypeDescription.SddHyperTypeDescriptionProvider))]
    [System.Xml.Serialization.XmlSerializerAssemblyAttribute()]
    public class BrowsePersonBasis : Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject, System.ComponentModel.INotifyPropertyChanged {
        private System.Collections.Generic.Dictionary<string, System.Collections.IList> collectionDictionary = new System.Collections.Generic.Dictionary<string, System.Collections.IList>(); // für IDataObject
        private string titelAkademischerGradField;
        private string adelstitelField;
        private string nachnameField;
        private string vornameField;
        private string namensvorsatzField;
        private System.Nullable<System.DateTime> geburtsdatumField;
        private bool geburtsdatumFieldSpecified;
        private string religionField;
        private string familienstandField;
        private string identifikationsnummerField;
        private string eTINField;
        private string bundeslandField;
        private Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject _parent;
        
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style = Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Element, ShortHandExpression = "NNAME_IN", DeId = "2331", Description = "Datenelement 2331")]
        [Torderel.Framework.Dataelements.DataelementAttribute(2331, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string TitelAkademischerGrad
        {
            get
            {
                return this.titelAkademischerGradField;
            }
            set
            {
                if ((this.titelAkademischerGradField != value))
                {
                    this.titelAkademischerGradField = value;
                    this.NotifyPropertyChanged("TitelAkademischerGrad");
                }
            }
        }
        
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style = Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Element, ShortHandExpression = "NNAME_IN", DeId = "2331", Description = "Datenelement 2331")]
        [Torderel.Framework.Dataelements.DataelementAttribute(2331, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string Adelstitel
        {
            get
            {
                return this.adelstitelField;
            }
            set
            {
                if ((this.adelstitelField != value))
                {
                    this.adelstitelField = value;
                    this.NotifyPropertyChanged("Adelstitel");
                }
            }
        }
        
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style = Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Required, ShortHandExpression = "NNAME_IN", DeId = "2331", Description = "Datenelement 2331")]
        [Torderel.Framework.Dataelements.DataelementAttribute(2331, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string Nachname
        {
            get
            {
                return this.nachnameField;
            }
            set
            {
                if ((this.nachnameField != value))
                {
                    this.nachnameField = value;
                    this.NotifyPropertyChanged("Nachname");
                }
            }
        }
        
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style = Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Element, ShortHandExpression = "VNAME_IN", DeId = "2332", Description = "Datenelement 2332")]
        [Torderel.Framework.Dataelements.DataelementAttribute(2332, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string Vorname
        {
            get
            {
                return this.vornameField;
            }
            set
            {
                if ((this.vornameField != value))
                {
                    this.vornameField = value;
                    this.NotifyPropertyChanged("Vorname");
                }
            }
        }
        
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style = Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Element, ShortHandExpression = "VNAME_IN", DeId = "2332", Description = "Datenelement 2332")]
        [Torderel.Framework.Dataelements.DataelementAttribute(2332, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string Namensvorsatz
        {
            get
            {
                return this.namensvorsatzField;
            }
            set
            {
                if ((this.namensvorsatzField != value))
                {
                    this.namensvorsatzField = value;
                    this.NotifyPropertyChanged("Namensvorsatz");
                }
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", IsNullable=true)]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style = Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Element, ShortHandExpression = "DAT", DeId = "12", Description = "Datenelement 12")]
        [Torderel.Framework.Dataelements.DataelementAttribute(12, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public System.Nullable<System.DateTime> Geburtsdatum
        {
            get
            {
                return this.geburtsdatumField;
            }
            set
            {
                if ((this.geburtsdatumField != value))
                {
                    this.geburtsdatumField = value;
                    this.NotifyPropertyChanged("Geburtsdatum");
                }
                this.GeburtsdatumSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GeburtsdatumSpecified
        {
            get
            {
                return this.geburtsdatumFieldSpecified;
            }
            set
            {
                this.geburtsdatumFieldSpecified = value;
            }
        }
        
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style = Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Element, ShortHandExpression = "RELIGEL", DeId = "1818", Description = "Datenelement 1818")]
        [Torderel.Framework.Dataelements.DataelementAttribute(1818, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string Religion
        {
            get
            {
                return this.religionField;
            }
            set
            {
                if ((this.religionField != value))
                {
                    this.religionField = value;
                    this.NotifyPropertyChanged("Religion");
                }
            }
        }
        
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style = Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Element, ShortHandExpression = "FAMST_IN", DeId = "2337", Description = "Datenelement 2337")]
        [Torderel.Framework.Dataelements.DataelementAttribute(2337, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string Familienstand
        {
            get
            {
                return this.familienstandField;
            }
            set
            {
                if ((this.familienstandField != value))
                {
                    this.familienstandField = value;
                    this.NotifyPropertyChanged("Familienstand");
                }
            }
        }
        
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style = Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Element, ShortHandExpression = "STID", DeId = "2702", Description = "Datenelement 2702")]
        [Torderel.Framework.Dataelements.DataelementAttribute(2702, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string Identifikationsnummer
        {
            get
            {
                return this.identifikationsnummerField;
            }
            set
            {
                if ((this.identifikationsnummerField != value))
                {
                    this.identifikationsnummerField = value;
                    this.NotifyPropertyChanged("Identifikationsnummer");
                }
            }
        }
        
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style = Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Element, ShortHandExpression = "ETIN", DeId = "2759", Description = "Datenelement 2759")]
        [Torderel.Framework.Dataelements.DataelementAttribute(2759, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string ETIN
        {
            get
            {
                return this.eTINField;
            }
            set
            {
                if ((this.eTINField != value))
                {
                    this.eTINField = value;
                    this.NotifyPropertyChanged("ETIN");
                }
            }
        }
        
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style = Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Element, ShortHandExpression = "BDLND_IN", DeId = "2336", Description = "Datenelement 2336")]
        [Torderel.Framework.Dataelements.DataelementAttribute(2336, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string Bundesland
        {
            get
            {
                return this.bundeslandField;
            }
            set
            {
                if ((this.bundeslandField != value))
                {
                    this.bundeslandField = value;
                    this.NotifyPropertyChanged("Bundesland");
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
