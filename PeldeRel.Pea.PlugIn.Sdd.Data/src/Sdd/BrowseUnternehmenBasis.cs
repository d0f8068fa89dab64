namespace PeldeRel.Pea.PlugIn.Sdd.Data.Sdd {
    using System;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.torderel.de/SDD/Browse/v01_2", TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.BrowseUnternehmenBasis")]
    [System.ComponentModel.TypeDescriptionProviderAttribute(typeof(Torderel.Sdd.BusinessCore.Interfaces.TypeDescription.SddHyperTypeDescriptionProvider))]
    [System.Xml.Serialization.XmlSerializerAssemblyAttribute()]
    public class BrowseUnternehmenBasis : Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject, System.ComponentModel.INotifyPropertyChanged {
        private System.Collections.Generic.Dictionary<string, System.Collections.IList> collectionDictionary = new System.Collections.Generic.Dictionary<string, System.Collections.IList>(); // für IDataObject
        private string unternehmensbezeichnungField;
        private string unternehmensgegenstandField;
        private string bundeslandField;
        private Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject _parent;
        
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style = Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Required, ShortHandExpression = "FA_IN", DeId = "2333", Description = "Datenelement 2333")]
        [Torderel.Framework.Dataelements.DataelementAttribute(2333, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string Unternehmensbezeichnung
        {
            get
            {
                return this.unternehmensbezeichnungField;
            }
            set
            {
                if ((this.unternehmensbezeichnungField != value))
                {
                    this.unternehmensbezeichnungField = value;
                    this.NotifyPropertyChanged("Unternehmensbezeichnung");
                }
            }
        }
        
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style = Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Element, ShortHandExpression = "UNTG_IN", DeId = "2374", Description = "Datenelement 2374")]
        [Torderel.Framework.Dataelements.DataelementAttribute(2374, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string Unternehmensgegenstand
        {
            get
            {
                return this.unternehmensgegenstandField;
            }
            set
            {
                if ((this.unternehmensgegenstandField != value))
                {
                    this.unternehmensgegenstandField = value;
                    this.NotifyPropertyChanged("Unternehmensgegenstand");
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
