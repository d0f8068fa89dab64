using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using Torderel.Framework.Dataelements;
using Torderel.Framework.Interface;
using Torderel.Sdd.BusinessCore.Interfaces.DataObjects;
using Torderel.Sdd.BusinessCore.Interfaces.TypeDescription;

namespace PeldeRel.Pea.PlugIn.Sdd.Data.Sdd
{
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.torderel.de/SDD/Browse/v01_2", TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.BrowseBeziehungKurzinformationGesetzlicherVertreterVertreteneNatuerlichePerson")]
    [TypeDescriptionProvider(typeof(SddHyperTypeDescriptionProvider))]
    [System.Xml.Serialization.XmlSerializerAssemblyAttribute()]
    public class BrowseBeziehungKurzinformationGesetzlicherVertreterVertreteneNatuerlichePerson : System.ComponentModel.INotifyPropertyChanged, IDataObject
    {
        private System.Guid idField;

        [System.ComponentModel.Browsable(false)]
        [System.Xml.Serialization.XmlIgnore]
        public bool IDSpecified {
            get {
                return this.ID != Guid.Empty;
            }
            set {
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [SddFieldInfo(Style=SddFieldStyleEnum.Guid, ShortHandExpression="GUID", DeId = "2358", Description = "Datenelement 2358")]
        [DataelementAttribute(2358, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        public System.Guid ID {
            get {
                return this.idField;
            }
            set {
                if ((value != this.ID)) {
                    idField = value;
                    this.NotifyPropertyChanged("ID");
                }
                this.IDSpecified = true;
            }
        }


        /// <summary>
        /// Übergeordnete Klasse
        /// </summary>
        [System.Xml.Serialization.XmlIgnore, Browsable(false)]
        public virtual IDataObject Parent {
            get {
                return this._parent;
            }
            set {
                this._parent = value;
            }
        }
        
        private Dictionary<string, IList > collectionDictionary = new Dictionary<string, IList >();
        private IDataObject _parent;

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Property zum Zugriff auf eine der untergeordneten Auflistungen
        /// </summary>
        public virtual System.Collections.IList GetCollection(string key) {
            return SddHelper.GetCollection(this, this.collectionDictionary, key);
        }
        
        /// <summary>
        /// Fügt eine untergeordnete Auflistung hinzu
        /// </summary>
        public virtual void AddCollection(string key, System.Collections.IList collection) {
            if ((this.collectionDictionary.ContainsKey(key) == false)) {
                this.collectionDictionary.Add(key, collection);
            }
        }
        
        /// <summary>
        /// Notifiziert den Eventhandler PropertyChanged
        /// </summary>
        public virtual void NotifyPropertyChanged(string info) {
            if ((this.PropertyChanged != null)) {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(info));
            }
        }
    }
    
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.torderel.de/SDD/Browse/v01_2", TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.BrowseBeziehungKurzinformationGesetzlicherVertreterVertretenesUnternehmen")]
    [TypeDescriptionProvider(typeof(SddHyperTypeDescriptionProvider))]
    [System.Xml.Serialization.XmlSerializerAssemblyAttribute()]
    public class BrowseBeziehungKurzinformationGesetzlicherVertreterVertretenesUnternehmen : System.ComponentModel.INotifyPropertyChanged, IDataObject
    {
        private System.Guid idField;

        [System.ComponentModel.Browsable(false)]
        [System.Xml.Serialization.XmlIgnore]
        public bool IDSpecified {
            get {
                return this.ID != Guid.Empty;
            }
            set {
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [SddFieldInfo(Style=SddFieldStyleEnum.Guid, ShortHandExpression="GUID", DeId = "2358", Description = "Datenelement 2358")]
        [DataelementAttribute(2358, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        public System.Guid ID {
            get {
                return this.idField;
            }
            set {
                if ((value != this.ID)) {
                    idField = value;
                    this.NotifyPropertyChanged("ID");
                }
                this.IDSpecified = true;
            }
        }


        /// <summary>
        /// Übergeordnete Klasse
        /// </summary>
        [System.Xml.Serialization.XmlIgnore, Browsable(false)]
        public virtual IDataObject Parent {
            get {
                return this._parent;
            }
            set {
                this._parent = value;
            }
        }
        
        private Dictionary<string, IList > collectionDictionary = new Dictionary<string, IList >();
        private IDataObject _parent;

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Property zum Zugriff auf eine der untergeordneten Auflistungen
        /// </summary>
        public virtual System.Collections.IList GetCollection(string key) {
            return SddHelper.GetCollection(this, this.collectionDictionary, key);
        }
        
        /// <summary>
        /// Fügt eine untergeordnete Auflistung hinzu
        /// </summary>
        public virtual void AddCollection(string key, System.Collections.IList collection) {
            if ((this.collectionDictionary.ContainsKey(key) == false)) {
                this.collectionDictionary.Add(key, collection);
            }
        }
        
        /// <summary>
        /// Notifiziert den Eventhandler PropertyChanged
        /// </summary>
        public virtual void NotifyPropertyChanged(string info) {
            if ((this.PropertyChanged != null)) {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(info));
            }
        }
    }
    
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.torderel.de/SDD/Browse/v01_2", TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.BrowseBeziehungKurzinformationIndividuell")]
    [TypeDescriptionProvider(typeof(SddHyperTypeDescriptionProvider))]
    [System.Xml.Serialization.XmlSerializerAssemblyAttribute()]
    public class BrowseBeziehungKurzinformationIndividuell : System.ComponentModel.INotifyPropertyChanged, IDataObject
    {
        private System.Guid istIDField;

        private System.Guid hatIDField;
        
        [System.ComponentModel.Browsable(false)]
        [System.Xml.Serialization.XmlIgnore]
        public bool IstIDSpecified {
            get {
                return this.IstID != Guid.Empty;
            }
            set {
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [SddFieldInfo(Style=SddFieldStyleEnum.Guid, ShortHandExpression="GUID", DeId = "2358", Description = "Datenelement 2358")]
        [DataelementAttribute(2358, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        public System.Guid IstID {
            get {
                return this.istIDField;
            }
            set {
                if ((value != this.IstID)) {
                    istIDField = value;
                    this.NotifyPropertyChanged("IstID");
                }
                this.IstIDSpecified = true;
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.Xml.Serialization.XmlIgnore]
        public bool HatIDSpecified {
            get {
                return this.HatID != Guid.Empty;
            }
            set {
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [SddFieldInfo(Style=SddFieldStyleEnum.Guid, ShortHandExpression="GUID", DeId = "2358", Description = "Datenelement 2358")]
        [DataelementAttribute(2358, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        public System.Guid HatID {
            get {
                return this.hatIDField;
            }
            set {
                if ((value != this.HatID)) {
                    hatIDField = value;
                    this.NotifyPropertyChanged("HatID");
                }
                this.HatIDSpecified = true;
            }
        }


        /// <summary>
        /// Übergeordnete Klasse
        /// </summary>
        [System.Xml.Serialization.XmlIgnore, Browsable(false)]
        public virtual IDataObject Parent {
            get {
                return this._parent;
            }
            set {
                this._parent = value;
            }
        }
        
        private Dictionary<string, IList > collectionDictionary = new Dictionary<string, IList >();
        private IDataObject _parent;

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Property zum Zugriff auf eine der untergeordneten Auflistungen
        /// </summary>
        public virtual System.Collections.IList GetCollection(string key) {
            return SddHelper.GetCollection(this, this.collectionDictionary, key);
        }
        
        /// <summary>
        /// Fügt eine untergeordnete Auflistung hinzu
        /// </summary>
        public virtual void AddCollection(string key, System.Collections.IList collection) {
            if ((this.collectionDictionary.ContainsKey(key) == false)) {
                this.collectionDictionary.Add(key, collection);
            }
        }
        
        /// <summary>
        /// Notifiziert den Eventhandler PropertyChanged
        /// </summary>
        public virtual void NotifyPropertyChanged(string info) {
            if ((this.PropertyChanged != null)) {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(info));
            }
        }
    }
    
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.torderel.de/SDD/Browse/v01_2", TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.BrowseBeziehungKurzinformationKind")]
    [TypeDescriptionProvider(typeof(SddHyperTypeDescriptionProvider))]
    [System.Xml.Serialization.XmlSerializerAssemblyAttribute()]
    public class BrowseBeziehungKurzinformationKind : System.ComponentModel.INotifyPropertyChanged, IDataObject
    {
        private System.Guid idField;

        private System.Guid elternTeilIDField;
        
        [System.ComponentModel.Browsable(false)]
        [System.Xml.Serialization.XmlIgnore]
        public bool IDSpecified {
            get {
                return this.ID != Guid.Empty;
            }
            set {
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [SddFieldInfo(Style=SddFieldStyleEnum.Guid, ShortHandExpression="GUID", DeId = "2358", Description = "Datenelement 2358")]
        [DataelementAttribute(2358, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        public System.Guid ID {
            get {
                return this.idField;
            }
            set {
                if ((value != this.ID)) {
                    idField = value;
                    this.NotifyPropertyChanged("ID");
                }
                this.IDSpecified = true;
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.Xml.Serialization.XmlIgnore]
        public bool ElternTeilIDSpecified {
            get {
                return this.ElternTeilID != Guid.Empty;
            }
            set {
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [SddFieldInfo(Style=SddFieldStyleEnum.Guid, ShortHandExpression="GUID", DeId = "2358", Description = "Datenelement 2358")]
        [DataelementAttribute(2358, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        public System.Guid ElternTeilID {
            get {
                return this.elternTeilIDField;
            }
            set {
                if ((value != this.ElternTeilID)) {
                    elternTeilIDField = value;
                    this.NotifyPropertyChanged("ElternTeilID");
                }
                this.ElternTeilIDSpecified = true;
            }
        }


        /// <summary>
        /// Übergeordnete Klasse
        /// </summary>
        [System.Xml.Serialization.XmlIgnore, Browsable(false)]
        public virtual IDataObject Parent {
            get {
                return this._parent;
            }
            set {
                this._parent = value;
            }
        }
        
        private Dictionary<string, IList > collectionDictionary = new Dictionary<string, IList >();
        private IDataObject _parent;

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Property zum Zugriff auf eine der untergeordneten Auflistungen
        /// </summary>
        public virtual System.Collections.IList GetCollection(string key) {
            return SddHelper.GetCollection(this, this.collectionDictionary, key);
        }
        
        /// <summary>
        /// Fügt eine untergeordnete Auflistung hinzu
        /// </summary>
        public virtual void AddCollection(string key, System.Collections.IList collection) {
            if ((this.collectionDictionary.ContainsKey(key) == false)) {
                this.collectionDictionary.Add(key, collection);
            }
        }
        
        /// <summary>
        /// Notifiziert den Eventhandler PropertyChanged
        /// </summary>
        public virtual void NotifyPropertyChanged(string info) {
            if ((this.PropertyChanged != null)) {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(info));
            }
        }
    }
    
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.torderel.de/SDD/Browse/v01_2", TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.BrowseBeziehungKurzinformationMandant")]
    [TypeDescriptionProvider(typeof(SddHyperTypeDescriptionProvider))]
    [System.Xml.Serialization.XmlSerializerAssemblyAttribute()]
    public class BrowseBeziehungKurzinformationMandant : System.ComponentModel.INotifyPropertyChanged, IDataObject
    {
        private object itemField;

        private System.Guid idField;

        [System.Xml.Serialization.XmlElementAttribute("Individuell", typeof(BrowseBeziehungKurzinformationMandantIndividuell))]
        [System.Xml.Serialization.XmlElementAttribute("KontoinhaberfuerRechnungsschreibung", typeof(BrowseBeziehungKurzinformationMandantKontoinhaberfuerRechnungsschreibung))]
        [System.Xml.Serialization.XmlElementAttribute("Korrespondenzempfaenger", typeof(BrowseBeziehungKurzinformationMandantKorrespondenzempfaenger))]
        [System.Xml.Serialization.XmlElementAttribute("NatuerlichePerson", typeof(BrowseBeziehungKurzinformationMandantNatuerlichePerson))]
        [System.Xml.Serialization.XmlElementAttribute("Rechnungsempfaenger", typeof(BrowseBeziehungKurzinformationMandantRechnungsempfaenger))]
        [System.Xml.Serialization.XmlElementAttribute("Unternehmen", typeof(BrowseBeziehungKurzinformationMandantUnternehmen))]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                if ((value != this.Item)) {
                    itemField = value;
                    if (value != null && typeof(BrowseBeziehungKurzinformationMandantIndividuell) == value.GetType()) {
                        ((BrowseBeziehungKurzinformationMandantIndividuell)value).Parent = this;
                    }
                    if (value != null && typeof(BrowseBeziehungKurzinformationMandantKontoinhaberfuerRechnungsschreibung) == value.GetType()) {
                        ((BrowseBeziehungKurzinformationMandantKontoinhaberfuerRechnungsschreibung)value).Parent = this;
                    }
                    if (value != null && typeof(BrowseBeziehungKurzinformationMandantKorrespondenzempfaenger) == value.GetType()) {
                        ((BrowseBeziehungKurzinformationMandantKorrespondenzempfaenger)value).Parent = this;
                    }
                    if (value != null && typeof(BrowseBeziehungKurzinformationMandantNatuerlichePerson) == value.GetType()) {
                        ((BrowseBeziehungKurzinformationMandantNatuerlichePerson)value).Parent = this;
                    }
                    if (value != null && typeof(BrowseBeziehungKurzinformationMandantRechnungsempfaenger) == value.GetType()) {
                        ((BrowseBeziehungKurzinformationMandantRechnungsempfaenger)value).Parent = this;
                    }
                    if (value != null && typeof(BrowseBeziehungKurzinformationMandantUnternehmen) == value.GetType()) {
                        ((BrowseBeziehungKurzinformationMandantUnternehmen)value).Parent = this;
                    }
                    this.NotifyPropertyChanged("Item");
                }
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.Xml.Serialization.XmlIgnore]
        public bool IDSpecified {
            get {
                return this.ID != Guid.Empty;
            }
            set {
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [SddFieldInfo(Style=SddFieldStyleEnum.Guid, ShortHandExpression="GUID", DeId = "2358", Description = "Datenelement 2358")]
        [DataelementAttribute(2358, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        public System.Guid ID {
            get {
                return this.idField;
            }
            set {
                if ((value != this.ID)) {
                    idField = value;
                    this.NotifyPropertyChanged("ID");
                }
                this.IDSpecified = true;
            }
        }


        /// <summary>
        /// Übergeordnete Klasse
        /// </summary>
        [System.Xml.Serialization.XmlIgnore, Browsable(false)]
        public virtual IDataObject Parent {
            get {
                return this._parent;
            }
            set {
                this._parent = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        public BrowseBeziehungKurzinformationMandantIndividuell Individuell {
            get {
                if (this.Item != null && typeof(BrowseBeziehungKurzinformationMandantIndividuell) == this.Item.GetType()) {
                    return ((BrowseBeziehungKurzinformationMandantIndividuell)(this.Item));
                }
                return null;
            }
            set {
                this.Item = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        public BrowseBeziehungKurzinformationMandantKontoinhaberfuerRechnungsschreibung KontoinhaberfuerRechnungsschreibung {
            get {
                if (this.Item != null && typeof(BrowseBeziehungKurzinformationMandantKontoinhaberfuerRechnungsschreibung) == this.Item.GetType()) {
                    return ((BrowseBeziehungKurzinformationMandantKontoinhaberfuerRechnungsschreibung)(this.Item));
                }
                return null;
            }
            set {
                this.Item = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        public BrowseBeziehungKurzinformationMandantKorrespondenzempfaenger Korrespondenzempfaenger {
            get {
                if (this.Item != null && typeof(BrowseBeziehungKurzinformationMandantKorrespondenzempfaenger) == this.Item.GetType()) {
                    return ((BrowseBeziehungKurzinformationMandantKorrespondenzempfaenger)(this.Item));
                }
                return null;
            }
            set {
                this.Item = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        public BrowseBeziehungKurzinformationMandantNatuerlichePerson NatuerlichePerson {
            get {
                if (this.Item != null && typeof(BrowseBeziehungKurzinformationMandantNatuerlichePerson) == this.Item.GetType()) {
                    return ((BrowseBeziehungKurzinformationMandantNatuerlichePerson)(this.Item));
                }
                return null;
            }
            set {
                this.Item = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        public BrowseBeziehungKurzinformationMandantRechnungsempfaenger Rechnungsempfaenger {
            get {
                if (this.Item != null && typeof(BrowseBeziehungKurzinformationMandantRechnungsempfaenger) == this.Item.GetType()) {
                    return ((BrowseBeziehungKurzinformationMandantRechnungsempfaenger)(this.Item));
                }
                return null;
            }
            set {
                this.Item = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        public BrowseBeziehungKurzinformationMandantUnternehmen Unternehmen {
            get {
                if (this.Item != null && typeof(BrowseBeziehungKurzinformationMandantUnternehmen) == this.Item.GetType()) {
                    return ((BrowseBeziehungKurzinformationMandantUnternehmen)(this.Item));
                }
                return null;
            }
            set {
                this.Item = value;
            }
        }
        
        private Dictionary<string, IList > collectionDictionary = new Dictionary<string, IList >();
        private IDataObject _parent;

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Property zum Zugriff auf eine der untergeordneten Auflistungen
        /// </summary>
        public virtual System.Collections.IList GetCollection(string key) {
            return SddHelper.GetCollection(this, this.collectionDictionary, key);
        }
        
        /// <summary>
        /// Fügt eine untergeordnete Auflistung hinzu
        /// </summary>
        public virtual void AddCollection(string key, System.Collections.IList collection) {
            if ((this.collectionDictionary.ContainsKey(key) == false)) {
                this.collectionDictionary.Add(key, collection);
            }
        }
        
        /// <summary>
        /// Notifiziert den Eventhandler PropertyChanged
        /// </summary>
        public virtual void NotifyPropertyChanged(string info) {
            if ((this.PropertyChanged != null)) {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(info));
            }
        }
    }
    
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.torderel.de/SDD/Browse/v01_2", TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.BrowseBeziehungKurzinformationMandantIndividuell")]
    [TypeDescriptionProvider(typeof(SddHyperTypeDescriptionProvider))]
    [System.Xml.Serialization.XmlSerializerAssemblyAttribute()]
    public class BrowseBeziehungKurzinformationMandantIndividuell : System.ComponentModel.INotifyPropertyChanged, IDataObject
    {
        private System.Guid idField;

        [System.ComponentModel.Browsable(false)]
        [System.Xml.Serialization.XmlIgnore]
        public bool IDSpecified {
            get {
                return this.ID != Guid.Empty;
            }
            set {
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [SddFieldInfo(Style=SddFieldStyleEnum.Guid, ShortHandExpression="GUID", DeId = "2358", Description = "Datenelement 2358")]
        [DataelementAttribute(2358, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        public System.Guid ID {
            get {
                return this.idField;
            }
            set {
                if ((value != this.ID)) {
                    idField = value;
                    this.NotifyPropertyChanged("ID");
                }
                this.IDSpecified = true;
            }
        }


        /// <summary>
        /// Übergeordnete Klasse
        /// </summary>
        [System.Xml.Serialization.XmlIgnore, Browsable(false)]
        public virtual IDataObject Parent {
            get {
                return this._parent;
            }
            set {
                this._parent = value;
            }
        }
        
        private Dictionary<string, IList > collectionDictionary = new Dictionary<string, IList >();
        private IDataObject _parent;

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Property zum Zugriff auf eine der untergeordneten Auflistungen
        /// </summary>
        public virtual System.Collections.IList GetCollection(string key) {
            return SddHelper.GetCollection(this, this.collectionDictionary, key);
        }
        
        /// <summary>
        /// Fügt eine untergeordnete Auflistung hinzu
        /// </summary>
        public virtual void AddCollection(string key, System.Collections.IList collection) {
            if ((this.collectionDictionary.ContainsKey(key) == false)) {
                this.collectionDictionary.Add(key, collection);
            }
        }
        
        /// <summary>
        /// Notifiziert den Eventhandler PropertyChanged
        /// </summary>
        public virtual void NotifyPropertyChanged(string info) {
            if ((this.PropertyChanged != null)) {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(info));
            }
        }
    }
    
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.torderel.de/SDD/Browse/v01_2", TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.BrowseBeziehungKurzinformationMandantKontoinhaberfuerRechnungsschreibung")]
    [TypeDescriptionProvider(typeof(SddHyperTypeDescriptionProvider))]
    [System.Xml.Serialization.XmlSerializerAssemblyAttribute()]
    public class BrowseBeziehungKurzinformationMandantKontoinhaberfuerRechnungsschreibung : System.ComponentModel.INotifyPropertyChanged, IDataObject
    {
        private System.Guid idField;

        [System.ComponentModel.Browsable(false)]
        [System.Xml.Serialization.XmlIgnore]
        public bool IDSpecified {
            get {
                return this.ID != Guid.Empty;
            }
            set {
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [SddFieldInfo(Style=SddFieldStyleEnum.Guid, ShortHandExpression="GUID", DeId = "2358", Description = "Datenelement 2358")]
        [DataelementAttribute(2358, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        public System.Guid ID {
            get {
                return this.idField;
            }
            set {
                if ((value != this.ID)) {
                    idField = value;
                    this.NotifyPropertyChanged("ID");
                }
                this.IDSpecified = true;
            }
        }


        /// <summary>
        /// Übergeordnete Klasse
        /// </summary>
        [System.Xml.Serialization.XmlIgnore, Browsable(false)]
        public virtual IDataObject Parent {
            get {
                return this._parent;
            }
            set {
                this._parent = value;
            }
        }
        
        private Dictionary<string, IList > collectionDictionary = new Dictionary<string, IList >();
        private IDataObject _parent;

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Property zum Zugriff auf eine der untergeordneten Auflistungen
        /// </summary>
        public virtual System.Collections.IList GetCollection(string key) {
            return SddHelper.GetCollection(this, this.collectionDictionary, key);
        }
        
        /// <summary>
        /// Fügt eine untergeordnete Auflistung hinzu
        /// </summary>
        public virtual void AddCollection(string key, System.Collections.IList collection) {
            if ((this.collectionDictionary.ContainsKey(key) == false)) {
                this.collectionDictionary.Add(key, collection);
            }
        }
        
        /// <summary>
        /// Notifiziert den Eventhandler PropertyChanged
        /// </summary>
        public virtual void NotifyPropertyChanged(string info) {
            if ((this.PropertyChanged != null)) {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(info));
            }
        }
    }
}
