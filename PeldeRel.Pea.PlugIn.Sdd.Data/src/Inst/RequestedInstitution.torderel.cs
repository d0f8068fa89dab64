namespace PeldeRel.Pea.PlugIn.Sdd.Data.Inst
{
   
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")] 
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlSerializerAssemblyAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.torderel.de/inst/v01", TypeName="Torderel.Inst.Contract.V1_0.RequestedInstitution")]
    [System.ComponentModel.TypeDescriptionProviderAttribute(typeof(Torderel.Sdd.BusinessCore.Interfaces.TypeDescription.SddHyperTypeDescriptionProvider))]
    [Torderel.Framework.Validation.ValidationKey("Torderel.Inst.Contract.RequestedInstitution")]
    public class RequestedInstitution : System.ComponentModel.INotifyPropertyChanged, Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject, System.ICloneable, System.ComponentModel.IEditableObject
    {
        private string artField;

        private string keyField;

        private Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject _parent;

        private RequestedInstitution _clone;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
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
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Key {
            get {
                return this.keyField;
            }
            set {
                if ((value != this.Key)) {
                    this.keyField = value;
                    this.NotifyPropertyChanged("Key");
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.Browsable(false)]
        public virtual Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject Parent {
            get {
                return this._parent;
            }
            set {
                this._parent = value;
            }
        }
        
        /// <remarks/>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <remarks/>
        public virtual void NotifyPropertyChanged(string info) {
            if ((this.PropertyChanged != null)) {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(info));
            }
        }

        private System.Collections.Generic.Dictionary<string, System.Collections.IList> collectionDictionary = new System.Collections.Generic.Dictionary<string, System.Collections.IList>();
        
        /// <remarks/>
        public virtual System.Collections.IList GetCollection(string key) {
            return PeldeRel.Pea.PlugIn.Sdd.Data.SddHelper.GetCollection(this, this.collectionDictionary, key);
        }
        
        /// <remarks/>
        public virtual void AddCollection(string key, System.Collections.IList collection) {
            if ((this.collectionDictionary.ContainsKey(key) == false)) {
                this.collectionDictionary.Add(key, collection);
            }
        }
        
        /// <remarks/>
        public virtual object Clone() {
            return PeldeRel.Pea.PlugIn.Sdd.Data.SddHelper.Clone(this);
        }
        
        /// <remarks/>
        public virtual void BeginEdit() {
            if ((this._clone == null)) {
                this._clone = ((RequestedInstitution)(this.Clone()));
            }
        }
        
        /// <remarks/>
        public virtual void EndEdit() {
            this._clone = null;
        }
        
        /// <remarks/>
        public virtual void CancelEdit() {
            PeldeRel.Pea.PlugIn.Sdd.Data.SddHelper.Copy(this._clone, this);
            this._clone = null;
        }
    }
}
