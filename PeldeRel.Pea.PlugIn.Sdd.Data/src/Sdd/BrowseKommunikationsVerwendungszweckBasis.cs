namespace PeldeRel.Pea.PlugIn.Sdd.Data.Sdd {
    using System;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.torderel.de/SDD/Browse/v01_2", TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.BrowseKommunikationsVerwendungszweckBasis")]
    [System.ComponentModel.TypeDescriptionProviderAttribute(typeof(Torderel.Sdd.BusinessCore.Interfaces.TypeDescription.SddHyperTypeDescriptionProvider))]
    [System.Xml.Serialization.XmlSerializerAssemblyAttribute()]
    public class BrowseKommunikationsVerwendungszweckBasis : Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject, System.ComponentModel.INotifyPropertyChanged {
        private System.Collections.Generic.Dictionary<string, System.Collections.IList> collectionDictionary = new System.Collections.Generic.Dictionary<string, System.Collections.IList>(); // für IDataObject
        private ushort artField;
        private System.DateTime aenderungsTimestampField;
        private Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject _parent;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style = Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Required, ShortHandExpression = "VERWKOM", DeId = "2663", Description = "Datenelement 2663")]
        [Torderel.Framework.Dataelements.DataelementAttribute(2663, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public ushort Art
        {
            get
            {
                return this.artField;
            }
            set
            {
                if ((this.artField != value))
                {
                    this.artField = value;
                    this.NotifyPropertyChanged("Art");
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
