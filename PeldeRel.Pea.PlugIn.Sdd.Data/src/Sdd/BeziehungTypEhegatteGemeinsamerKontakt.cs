namespace PeldeRel.Pea.PlugIn.Sdd.Data.Sdd
{
    using System.Xml.Serialization;
    using Torderel.Sdd.BusinessCore.Interfaces.DataObjects;
    using Torderel.Framework.Dataelements;
    using System;
    using System.Collections;
    using Torderel.Sdd.BusinessCore.Interfaces.TypeDescription;
    using System.ComponentModel;
    using Torderel.Framework.Validation;
    
    
    [System.Xml.Serialization.XmlSerializerAssemblyAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.torderel.de/SDD/v01_2", TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.BeziehungTypEhegatteGemeinsamerKontakt")]
    [System.ComponentModel.TypeDescriptionProviderAttribute(typeof(SddHyperTypeDescriptionProvider))]
    [ValidationKey("PeldeRel.Pea.PlugIn.Sdd.Data.BeziehungTypEhegatteGemeinsamerKontakt")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
    [Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class BeziehungTypEhegatteGemeinsamerKontakt : IDataObject, INotifyPropertyChanged
    {
        
        [NonSerialized()]
        private System.Collections.Generic.Dictionary<string, IList> collectionDictionary = new System.Collections.Generic.Dictionary<string, IList>();
        
        private System.Guid idField;
        
        private IDataObject _parent;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [SddFieldInfoAttribute(Style=SddFieldStyleEnum.Optional, ShortHandExpression="GUID", DeId="2358", Description="Datenelement 2358")]
        [Dataelement(2358, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        public System.Guid ID {
            get {
                return this.idField;
            }
            set {
                if ((this.ID != value)) {
                    this.ManageObjectState(AktionArt.Aendern, false);
                    this.idField = value;
                    this.NotifyPropertyChanged("ID");
                }
                this.IDSpecified = true;
            }
        }
        
   
        [System.ComponentModel.Browsable(false)]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IDSpecified {
            get {
                return (this.ID != Guid.Empty);
            }
            set {}
        }
		
        /// <summary>
        /// Prueft ID auf definitiv Vorhandensein.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsGemeinsamerKontaktDefined {
            get {
                return (this.ID != Guid.Empty);
            }
        }
		
        /// <summary>
        /// Einbindung des Parents
        ///                     keine XML-Serialisierung des Parents, da dieser bereits in
        ///                     Serialisierung einbezogen ist
        ///             </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [Browsable(false)]
        public virtual IDataObject Parent {
            get {
                return this._parent;
            }
            set {
                this._parent = value;
            }
        }
        
        public event PropertyChangedEventHandler PropertyChanged;
        
        public virtual IList GetCollection(string key) {
            return SddHelper.GetCollection(this, this.collectionDictionary, key);
        }
        
        public virtual void AddCollection(string key, IList collection) {
            if ((this.collectionDictionary.ContainsKey(key) == false)) {
                this.collectionDictionary.Add(key, collection);
            }
        }
        
        public virtual void NotifyPropertyChanged(string info) {
            if ((this.PropertyChanged != null)) {
                this.PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
        
        public virtual void ManageObjectState(AktionArt typ, bool undo) {
            SddHelper.SetAction(typ, undo, this);
        }
    }
}
