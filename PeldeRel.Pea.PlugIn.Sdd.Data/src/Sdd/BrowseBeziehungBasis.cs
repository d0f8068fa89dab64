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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.torderel.example/SDD/Browse/v01_2", TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.BrowseBeziehungBasis")]
    [TypeDescriptionProvider(typeof(Torderel.Sdd.BusinessCore.Interfaces.TypeDescription.SddHyperTypeDescriptionProvider))]
[System.Xml.Serialization.XmlSerializerAssemblyAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
    public class BrowseBeziehungBasis : IDataObject, INotifyPropertyChanged {
        
        private BrowseBeziehungBasisCollection beziehungenField;
        
        private System.Guid partnerIdField;
        
        private string rolleField;
        
        private string nameField;
        
        private string artIdField;
        
        private string artField;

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
        [Browsable(false)]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PartnerIdSpecified
        {
            
            get {
                return (PartnerId != System.Guid.Empty);
            }
            set {
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [SddFieldInfo(Style = SddFieldStyleEnum.Viewer, ShortHandExpression="GUID", DeId="2358", Description="Datenelement 2358")]
        [Dataelement(2358, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        public System.Guid PartnerId {
            get {
                return this.partnerIdField;
            }
            set {
                if ((value != this.PartnerId)) {
                    this.partnerIdField = value;
                    this.NotifyPropertyChanged("PartnerId");
                }
                PartnerIdSpecified=true;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [SddFieldInfo(Style = SddFieldStyleEnum.Viewer, ShortHandExpression="BEZIEHROL", DeId="2756", Description="Datenelement 2756")]
        [Dataelement(2756, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        public string Rolle {
            get {
                return this.rolleField;
            }
            set {
                if ((value != this.Rolle)) {
                    this.rolleField = value;
                    this.NotifyPropertyChanged("Rolle");
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [SddFieldInfo(Style = SddFieldStyleEnum.Viewer, ShortHandExpression="NAME", DeId="2750", Description="Datenelement 2750")]
        [Dataelement(2750, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                if ((value != this.Name)) {
                    this.nameField = value;
                    this.NotifyPropertyChanged("Name");
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [SddFieldInfo(Style = SddFieldStyleEnum.Viewer, ShortHandExpression="BEZIEHART", DeId="2757", Description="Datenelement 2757")]
        [Dataelement(2757, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        public string ArtId {
            get {
                return this.artIdField;
            }
            set {
                if ((value != this.ArtId)) {
                    this.artIdField = value;
                    this.NotifyPropertyChanged("ArtId");
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [SddFieldInfo(Style = SddFieldStyleEnum.Viewer, ShortHandExpression="BEZIEH", DeId="2755", Description="Datenelement 2755")]
        [Dataelement(2755, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        public string Art {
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
