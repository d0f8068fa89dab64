using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Collections;
using System.Xml.Schema;
using System.ComponentModel;
using System.CodeDom.Compiler;
using System.ComponentModel;
using Torderel.Sdd.BusinessCore.Interfaces.DataObjects;
using Torderel.Sdd.BusinessCore.Interfaces.TypeDescription;
using Torderel.Framework.Dataelements;

namespace PeldeRel.Pea.PlugIn.Sdd.Data.Sdd
{
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.torderel.example/SDD/Browse/v01_2", TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.BrowseGeschaeftspartnerDetail" +
        "")]
    [TypeDescriptionProvider(typeof(Torderel.Sdd.BusinessCore.Interfaces.TypeDescription.SddHyperTypeDescriptionProvider))]
[System.Xml.Serialization.XmlSerializerAssemblyAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
    public class BrowseGeschaeftspartnerDetail : IDataObject, INotifyPropertyChanged {
        
        private string beziehungsArtIdField;
        
        private string beziehungsArtField;
        
        private object itemField;
        
        private System.Guid idField;
        
        private System.Guid firmenIDField;

        [SddFieldInfo(Style = SddFieldStyleEnum.Primary, ShortHandExpression="BEZIEHART", DeId="2757", Description="Datenelement 2757")]
        [Dataelement(2757, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        public string BeziehungsArtId {
            get {
                return this.beziehungsArtIdField;
            }
            set {
                if ((value != this.BeziehungsArtId)) {
                    this.beziehungsArtIdField = value;
                    this.NotifyPropertyChanged("BeziehungsArtId");
                }
            }
        }
        
        [SddFieldInfo(Style = SddFieldStyleEnum.Primary, ShortHandExpression="BEZIEH", DeId="2755", Description="Datenelement 2755")]
        [Dataelement(2755, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        public string BeziehungsArt {
            get {
                return this.beziehungsArtField;
            }
            set {
                if ((value != this.BeziehungsArt)) {
                    this.beziehungsArtField = value;
                    this.NotifyPropertyChanged("BeziehungsArt");
                }
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Kunde", typeof(BrowseKundeDetail))]
        [System.Xml.Serialization.XmlElementAttribute("Lieferant", typeof(BrowseLieferantDetail))]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                if ((value != this.Item)) {
                    this.itemField = value;
                    if (((value != null) && (typeof(BrowseKundeDetail)==value.GetType()))) {
                        ((BrowseKundeDetail)value).Parent = this;
                    }
                    if (((value != null) && (typeof(BrowseLieferantDetail)==value.GetType()))) {
                        ((BrowseLieferantDetail)value).Parent = this;
                    }
                    this.NotifyPropertyChanged("Item");
                }
            }
        }
        [Browsable(false)]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IDSpecified
        {
            
            get {
                return (ID != System.Guid.Empty);
            }
            set {
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [SddFieldInfo(Style = SddFieldStyleEnum.Viewer, ShortHandExpression="GUID", DeId="2358", Description="Datenelement 2358")]
        [Dataelement(2358, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        public System.Guid ID {
            get {
                return this.idField;
            }
            set {
                if ((value != this.ID)) {
                    this.idField = value;
                    this.NotifyPropertyChanged("ID");
                }
                IDSpecified=true;
            }
        }
        [Browsable(false)]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FirmenIDSpecified
        {
            
            get {
                return (FirmenID != System.Guid.Empty);
            }
            set {
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [SddFieldInfo(Style = SddFieldStyleEnum.Viewer, ShortHandExpression="GUID", DeId="2358", Description="Datenelement 2358")]
        [Dataelement(2358, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        public System.Guid FirmenID {
            get {
                return this.firmenIDField;
            }
            set {
                if ((value != this.FirmenID)) {
                    this.firmenIDField = value;
                    this.NotifyPropertyChanged("FirmenID");
                }
                FirmenIDSpecified=true;
            }
        }
        private IDataObject _parent;
        [System.Xml.Serialization.XmlIgnore()]
        [Browsable(false)]
        public virtual IDataObject Parent
        {
            get {
                return _parent;
            }
            set {
                _parent = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public BrowseKundeDetail Kunde {
            get {
                if (((this.Item != null) 
                            && (typeof(BrowseKundeDetail) == this.Item.GetType()))) {
                    return ((BrowseKundeDetail)(this.Item));
                }
                else {
                    return null;
                }
            }
            set {
                this.Item = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public BrowseLieferantDetail Lieferant {
            get {
                if (((this.Item != null) 
                            && (typeof(BrowseLieferantDetail) == this.Item.GetType()))) {
                    return ((BrowseLieferantDetail)(this.Item));
                }
                else {
                    return null;
                }
            }
            set {
                this.Item = value;
            }
        }
        
        public event PropertyChangedEventHandler PropertyChanged;
        
        private Dictionary<string, IList> collectionDictionary = new Dictionary<string, IList>();

        public virtual IList GetCollection(string key)
        {
            return SddHelper.GetCollection(this, collectionDictionary, key);
        }

        public virtual void AddCollection(string key, IList collection)
        {
            if (!collectionDictionary.ContainsKey(key)) {
                collectionDictionary.Add(key, collection);
            }
        }
        
        public virtual void NotifyPropertyChanged(string info)
        {
            if ((this.PropertyChanged != null)) {
                this.PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
    }
}
