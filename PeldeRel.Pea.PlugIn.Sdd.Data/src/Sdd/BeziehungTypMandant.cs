#pragma warning disable 1591

namespace PeldeRel.Pea.PlugIn.Sdd.Data.Sdd {
    using System.Xml.Serialization;
    using System;
    using System.ComponentModel;
    using System.Collections.Generic;
    using Torderel.Sdd.BusinessCore.Interfaces.DataObjects;
    using Torderel.Framework.Serialization;
    using Torderel.Framework.Dataelements;
    using Common = Torderel.Sdd.BusinessCore.Interfaces.DataObjects.Common;
    using Torderel.Framework.Validation;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.torderel.de/SDD/v01_2", TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.BeziehungTypMandant")]
    [System.ComponentModel.DesignerCategory("code")]
    [System.ComponentModel.TypeDescriptionProviderAttribute(typeof(global::Torderel.Sdd.BusinessCore.Interfaces.TypeDescription.SddHyperTypeDescriptionProvider))]
    [global::Torderel.Framework.Validation.ValidationKeyAttribute("PeldeRel.Pea.PlugIn.Sdd.Data.BeziehungTypMandant")]
    [System.Xml.Serialization.XmlSerializerAssemblyAttribute()]
    public class BeziehungTypMandant : IDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        private object itemField;
        
        private System.Guid idField;
        
        private System.DateTime aenderungsTimestampField;
        
        private bool aenderungsTimestampFieldSpecified;
        
        private global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject _parent;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Individuell", typeof(BeziehungTypMandantIndividuell))]
        [System.Xml.Serialization.XmlElementAttribute("KontoinhaberfuerRechnungsschreibung", typeof(BeziehungTypMandantKontoinhaberfuerRechnungsschreibung))]
        [System.Xml.Serialization.XmlElementAttribute("Korrespondenzempfaenger", typeof(BeziehungTypMandantKorrespondenzempfaenger))]
        [System.Xml.Serialization.XmlElementAttribute("NatuerlichePerson", typeof(BeziehungTypMandantNatuerlichePerson))]
        [System.Xml.Serialization.XmlElementAttribute("Rechnungsempfaenger", typeof(BeziehungTypMandantRechnungsempfaenger))]
        [System.Xml.Serialization.XmlElementAttribute("Unternehmen", typeof(BeziehungTypMandantUnternehmen))]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                if ((value != Item)) {
                    this.ManageObjectState(AktionArt.Aendern, false);
                    this.itemField = value;
                    if (((value != null) && (typeof(BeziehungTypMandantIndividuell) == value.GetType()))) {
                        ((BeziehungTypMandantIndividuell)(value)).Parent = this;
                    }
                    if (((value != null) && (typeof(BeziehungTypMandantKontoinhaberfuerRechnungsschreibung) == value.GetType()))) {
                        ((BeziehungTypMandantKontoinhaberfuerRechnungsschreibung)(value)).Parent = this;
                    }
                    if (((value != null) && (typeof(BeziehungTypMandantKorrespondenzempfaenger) == value.GetType()))) {
                        ((BeziehungTypMandantKorrespondenzempfaenger)(value)).Parent = this;
                    }
                    if (((value != null) && (typeof(BeziehungTypMandantNatuerlichePerson) == value.GetType()))) {
                        ((BeziehungTypMandantNatuerlichePerson)(value)).Parent = this;
                    }
                    if (((value != null) && (typeof(BeziehungTypMandantRechnungsempfaenger) == value.GetType()))) {
                        ((BeziehungTypMandantRechnungsempfaenger)(value)).Parent = this;
                    }
                    if (((value != null) && (typeof(BeziehungTypMandantUnternehmen) == value.GetType()))) {
                        ((BeziehungTypMandantUnternehmen)(value)).Parent = this;
                    }
                    this.NotifyPropertyChanged("Item");
                }
            }
        }
        
        /// <remarks/>
        [System.ComponentModel.Browsable(false)]
        [XmlIgnore]
        public bool IDSpecified {
            get {
                return (ID != System.Guid.Empty);
            }
            set {
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style=global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Guid, ShortHandExpression="GUID", DeId="2358", Description="Datenelement 2358")]
        [global::Torderel.Framework.Dataelements.Dataelement(2358, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        public System.Guid ID {
            get {
                return this.idField;
            }
            set {
                if ((value != ID)) {
                    this.ManageObjectState(AktionArt.Aendern, false);
                    this.idField = value;
                    this.NotifyPropertyChanged("ID");
                }
                this.IDSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        public bool IsMandantDefined {
            get {
                return (ID != System.Guid.Empty);
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style=global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.STRING, ShortHandExpression="TIME_S", DeId="692", Description="Datenelement 692")]
        [global::Torderel.Framework.Dataelements.Dataelement(692, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.ComponentModel.TypeConverter(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public System.DateTime AenderungsTimestamp {
            get {
                return this.aenderungsTimestampField;
            }
            set {
                if ((value != AenderungsTimestamp)) {
                    this.ManageObjectState(AktionArt.Aendern, false);
                    this.aenderungsTimestampField = value;
                    this.NotifyPropertyChanged("AenderungsTimestamp");
                }
                this.AenderungsTimestampSpecified = true;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnore()]
        public bool AenderungsTimestampSpecified {
            get {
                return this.aenderungsTimestampFieldSpecified;
            }
            set {
                this.aenderungsTimestampFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnore()]
        public BeziehungTypMandantIndividuell Individuell {
            get {
                if (((this.Item != null) 
                            && (typeof(BeziehungTypMandantIndividuell) == this.Item.GetType()))) {
                    return ((BeziehungTypMandantIndividuell)(this.Item));
                }
                else {
                    return null;
                }
            }
            set {
                this.Item = value;
                if ((value != null)) {
                    this.ManageObjectState(AktionArt.Aendern, false);
                    ((BeziehungTypMandantIndividuell)(value)).Parent = this;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnore()]
        public BeziehungTypMandantKontoinhaberfuerRechnungsschreibung KontoinhaberfuerRechnungsschreibung {
            get {
                if (((this.Item != null) 
                            && (typeof(BeziehungTypMandantKontoinhaberfuerRechnungsschreibung) == this.Item.GetType()))) {
                    return ((BeziehungTypMandantKontoinhaberfuerRechnungsschreibung)(this.Item));
                }
                else {
                    return null;
                }
            }
            set {
                this.Item = value;
                if ((value != null)) {
                    this.ManageObjectState(AktionArt.Aendern, false);
                    ((BeziehungTypMandantKontoinhaberfuerRechnungsschreibung)(value)).Parent = this;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnore()]
        public BeziehungTypMandantKorrespondenzempfaenger Korrespondenzempfaenger {
            get {
                if (((this.Item != null) 
                            && (typeof(BeziehungTypMandantKorrespondenzempfaenger) == this.Item.GetType()))) {
                    return ((BeziehungTypMandantKorrespondenzempfaenger)(this.Item));
                }
                else {
                    return null;
                }
            }
            set {
                this.Item = value;
                if ((value != null)) {
                    this.ManageObjectState(AktionArt.Aendern, false);
                    ((BeziehungTypMandantKorrespondenzempfaenger)(value)).Parent = this;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnore()]
        public BeziehungTypMandantNatuerlichePerson NatuerlichePerson {
            get {
                if (((this.Item != null) 
                            && (typeof(BeziehungTypMandantNatuerlichePerson) == this.Item.GetType()))) {
                    return ((BeziehungTypMandantNatuerlichePerson)(this.Item));
                }
                else {
                    return null;
                }
            }
            set {
                this.Item = value;
                if ((value != null)) {
                    this.ManageObjectState(AktionArt.Aendern, false);
                    ((BeziehungTypMandantNatuerlichePerson)(value)).Parent = this;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnore()]
        public BeziehungTypMandantRechnungsempfaenger Rechnungsempfaenger {
            get {
                if (((this.Item != null) 
                            && (typeof(BeziehungTypMandantRechnungsempfaenger) == this.Item.GetType()))) {
                    return ((BeziehungTypMandantRechnungsempfaenger)(this.Item));
                }
                else {
                    return null;
                }
            }
            set {
                this.Item = value;
                if ((value != null)) {
                    this.ManageObjectState(AktionArt.Aendern, false);
                    ((BeziehungTypMandantRechnungsempfaenger)(value)).Parent = this;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnore()]
        public BeziehungTypMandantUnternehmen Unternehmen {
            get {
                if (((this.Item != null) 
                            && (typeof(BeziehungTypMandantUnternehmen) == this.Item.GetType()))) {
                    return ((BeziehungTypMandantUnternehmen)(this.Item));
                }
                else {
                    return null;
                }
            }
            set {
                this.Item = value;
                if ((value != null)) {
                    this.ManageObjectState(AktionArt.Aendern, false);
                    ((BeziehungTypMandantUnternehmen)(value)).Parent = this;
                }
            }
        }
        
        /// <summary>
        /// This property holds the parent-DataObject for this element in the object model.
        /// The parent-DataObject is for every DataObject beside the RootDataObject always
        /// known and given to the DataObject right after the serializing of the document.
        /// So the access on this property is only available after the document is completly
        /// read. The value of this property will be ignored for outgoing documents.
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public virtual IDataObject Parent {
            get { return _parent; }
            set { _parent = value; }
        }

        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        public MandantTyp GetMandantByID()
        {
			if(ID == Guid.Empty)
				return null;
				
			if (Parent == null)
				return null;
				
			return ((MandantTypCollection)Parent.GetCollection("PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.MandantTyp")).GetByID(ID);
		}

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
        public virtual void NotifyPropertyChanged(String info) 
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        public virtual void ManageObjectState(AktionArt typ, bool undo)
        {
            SddHelper.SetAction(typ, undo, this);
        }
        private Dictionary<string, System.Collections.IList> collectionDictionary = new Dictionary<string, System.Collections.IList>();

	}
}
#pragma warning restore 1591
