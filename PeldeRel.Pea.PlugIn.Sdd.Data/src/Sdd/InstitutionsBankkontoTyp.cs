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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.torderel.de/SDD/v01_2", TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.InstitutionsBankkontoTyp")]
    [TypeDescriptionProviderAttribute(typeof(Torderel.Sdd.BusinessCore.Interfaces.TypeDescription.SddHyperTypeDescriptionProvider))]
    [Torderel.Framework.Validation.ValidationKey("PeldeRel.Pea.PlugIn.Sdd.Data.InstitutionsBankkontoTyp")]
    [XmlSerializerAssemblyAttribute()]
    
    public class InstitutionsBankkontoTyp : Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject, System.ComponentModel.INotifyPropertyChanged, ICloneable, IEditableObject, Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDeleteableObject {
        
        private string kontonummerField;
        
        private InstitutionsBankkontoTypBank bankField;
        
        private System.Guid idField;
        
        private ushort reihenfolgeField;
        
        [NonSerialized()]
        private Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject _parent;
        
        [NonSerializedAttribute()]
        private InstitutionsBankkontoTyp _clone;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Element, ShortHandExpression="BKKTOINT", DeId="2125", Description="Datenelement 2125")]
        [Torderel.Framework.Dataelements.DataelementAttribute(2125, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.ComponentModel.TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string Kontonummer {
            get {
                return this.kontonummerField;
            }
            set {
                if ((value != this.Kontonummer)) {
                    ManageObjectState(Torderel.Sdd.BusinessCore.Interfaces.DataObjects.AktionArt.Aendern, false);
                    this.kontonummerField = value;
                    NotifyPropertyChanged("Kontonummer");
                }
            }
        }
        
        /// <remarks/>
        [SuppressMessageAttribute("Microsoft.Usage","CA2227")]
        public InstitutionsBankkontoTypBank Bank {
            get {
                return this.bankField;
            }
            set {
                this.bankField = value;
                if (value != null) {
                    ManageObjectState(Torderel.Sdd.BusinessCore.Interfaces.DataObjects.AktionArt.Aendern, false);
                    value.Parent = this;
                }
            }
        }
        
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
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Attribute, ShortHandExpression="ID4", DeId="935", Description="Datenelement 935")]
        [Torderel.Framework.Dataelements.DataelementAttribute(935, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.ComponentModel.TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public ushort Reihenfolge {
            get {
                return this.reihenfolgeField;
            }
            set {
                if ((value != this.Reihenfolge)) {
                    ManageObjectState(Torderel.Sdd.BusinessCore.Interfaces.DataObjects.AktionArt.Aendern, false);
                    this.reihenfolgeField = value;
                    NotifyPropertyChanged("Reihenfolge");
                }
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
        
        #region IEditableObject
        
        /// <summary>
        /// The object clone.
        /// </summary>
        /// <returns>SddOject: Clone of the object.</returns>
        public virtual object Clone() {
            if (_clone == null) {
                return SddHelper.Clone(this);
            }
            return _clone;
        }
        
        /// <summary>
        /// This method is used for IEditableObject-Concept in Winforms. It clones if it has not already done during editing.
        /// </summary>
        public virtual void BeginEdit() {
            if (_clone == null) {
                _clone = (InstitutionsBankkontoTyp)this.Clone();
            }
        }
        
        /// <summary>
        /// This method is used for IEditableObject-Concept in Winforms. It resets back to empty.
        /// </summary>
        public virtual void EndEdit() {
            _clone = null;
        }
        
        /// <summary>
        /// This method is used for IEditableObject-Concept in Winforms.
        /// </summary>
        public virtual void CancelEdit() {
            SddHelper.Copy(_clone, this);
            _clone = null;
            ManageObjectState(Torderel.Sdd.BusinessCore.Interfaces.DataObjects.AktionArt.Aendern, true);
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
        
        /// <summary>
        /// Delete the object from its associated collection. 
        /// </summary>
        public virtual void Delete() {
            IList collection = this.GetCollection("PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.InstitutionsBankkontoTyp");
            if (collection != null) {
                collection.Remove(this);
            }
        }
        #endregion

        private System.Collections.Generic.Dictionary<string, IList> collectionDictionary = new System.Collections.Generic.Dictionary<string, IList>();
    }
}
#pragma warning restore 1591
