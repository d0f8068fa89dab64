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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.torderel.de/SDD/v01_2", TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.BeziehungTypMandantIndividuell")]
    [System.ComponentModel.DesignerCategory("code")]
    [System.ComponentModel.TypeDescriptionProviderAttribute(typeof(global::Torderel.Sdd.BusinessCore.Interfaces.TypeDescription.SddHyperTypeDescriptionProvider))]
    [global::Torderel.Framework.Validation.ValidationKeyAttribute("PeldeRel.Pea.PlugIn.Sdd.Data.BeziehungTypMandantIndividuell")]
    [System.Xml.Serialization.XmlSerializerAssemblyAttribute()]
    public class BeziehungTypMandantIndividuell : IDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        private System.Guid idField;
        
        private global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject _parent;
        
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
        public bool IsIndividuellDefined
        {
            get
            {
                return (ID != System.Guid.Empty);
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

        public PersonTyp GetPersonByID()
        {
			if(ID == Guid.Empty)
				return null;
				
			if (Parent == null)
				return null;
				
			return ((PersonTypCollection)Parent.GetCollection("PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.PersonTyp")).GetByID(ID);
		}

        public KontaktTyp GetKontaktByID()
        {
			if(ID == Guid.Empty)
				return null;
				
			if (Parent == null)
				return null;
				
			return ((KontaktTypCollection)Parent.GetCollection("PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.KontaktTyp")).GetByID(ID);
		}

        public UnternehmenTyp GetUnternehmenByID()
        {
			if(ID == Guid.Empty)
				return null;
				
			if (Parent == null)
				return null;
				
			return ((UnternehmenTypCollection)Parent.GetCollection("PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.UnternehmenTyp")).GetByID(ID);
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
