#pragma warning disable 1591

namespace PeldeRel.Pea.PlugIn.Sdd.Data.Sdd {
    using System.Xml.Serialization;
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Collections.Generic;

    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
    [Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.torderel.de/SDD/v01_2", TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.InstitutionsBankkontoTypBank")]
    [TypeDescriptionProviderAttribute(typeof(Torderel.Sdd.BusinessCore.Interfaces.TypeDescription.SddHyperTypeDescriptionProvider))]
    [Torderel.Framework.Validation.ValidationKey("PeldeRel.Pea.PlugIn.Sdd.Data.InstitutionsBankkontoTypBank")]
    [XmlSerializerAssemblyAttribute()]
    
    public class InstitutionsBankkontoTypBank : Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        private System.Guid idField;
        
        private System.Guid filialeIDField;
        
        [NonSerialized()]
        private Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject _parent;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.Browsable(false)]
        public bool IDSpecified {
            get {
                return (this.ID != System.Guid.Empty);
            }
            set {
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Attribute, ShortHandExpression="GUID", DeId="2358", Description="Datenelement 2358")]
        [Torderel.Framework.Dataelements.DataelementAttribute(2358, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        public System.Guid ID {
            get {
                return this.idField;
            }
            set {
                if ((value != this.ID)) {
                    ManageObjectState(Torderel.Sdd.BusinessCore.Interfaces.DataObjects.AktionArt.Aendern, false);
                    this.idField = value;
                    NotifyPropertyChanged("ID");
                }
                this.IDSpecified = true;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsBankDefined {
            get {
                return (this.ID != System.Guid.Empty);
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.Browsable(false)]
        public bool FilialeIDSpecified {
            get {
                return (this.FilialeID != System.Guid.Empty);
            }
            set {
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Element, ShortHandExpression="GUID", DeId="2358", Description="Datenelement 2358")]
        [Torderel.Framework.Dataelements.DataelementAttribute(2358, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        public System.Guid FilialeID {
            get {
                return this.filialeIDField;
            }
            set {
                if ((value != this.FilialeID)) {
                    ManageObjectState(Torderel.Sdd.BusinessCore.Interfaces.DataObjects.AktionArt.Aendern, false);
                    this.filialeIDField = value;
                    NotifyPropertyChanged("FilialeID");
                }
                this.FilialeIDSpecified = true;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.Browsable(false)]
        [SuppressMessageAttribute("Microsoft.Security","CA2121")]
        public virtual Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject Parent {
            get {
                return _parent;
            }
            set {
                _parent = value;
            }
        }
        
        public BankTyp GetBankByID() {
            if (ID == System.Guid.Empty)
                return null;
            if (Parent == null)
                return null;
            return ((BankTypCollection) Parent.GetCollection("PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.BankTyp")).GetByID(ID);
        }
        #region Notification
        
        public event PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Returns a list of the objects specified by the key.
        /// </summary>
        /// <param name="key"> Key to the collection to look for.</param>
        /// <returns>IList containing the objects or null.</returns>
        public virtual IList GetCollection(string key) {
            return SddHelper.GetCollection(this, collectionDictionary, key);
        }
        
        /// <summary>
        /// Adds a list of objects specified by the key. If there already exists one it is not added again.
        /// </summary>
        /// <param name="key"> The key to the collection.</param>
        /// <param name="collection">List of objects</param>
        public virtual void AddCollection(string key, IList collection) {
            if ( ! collectionDictionary.ContainsKey(key))
                collectionDictionary.Add(key, collection);
        }
        
        /// <summary>
        /// Notify PropertyChangedListener on property change.
        /// </summary>
        /// <param name="info"> The property info to notify for.</param>
        public virtual void NotifyPropertyChanged(String info) {
            if (PropertyChanged != null) {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
        #endregion
        
        #region SddObject methods
        
        /// <summary>
        /// Method to set the actions {Torderel.Sdd.BusinessCore.Interfaces.DataObjects.AktionArt} of the object.
        /// </summary>
        /// <param name="typ">Object action type {Torderel.Sdd.BusinessCore.Interfaces.DataObjects.AktionArt}.</param>
        /// <param name="undo">Indicator whether object state should be undone.</param>
        public virtual void ManageObjectState(Torderel.Sdd.BusinessCore.Interfaces.DataObjects.AktionArt typ, Boolean undo) {
            SddHelper.SetAction(typ, undo, this);
        }
        #endregion

        private System.Collections.Generic.Dictionary<string, IList> collectionDictionary = new System.Collections.Generic.Dictionary<string, IList>();
    }
}
#pragma warning restore 1591
