namespace PeldeRel.Pea.PlugIn.Sdd.Data.Sdd {
    using System;
    using System.Xml.Serialization;
    using System.Collections.Generic;
    using Torderel.Framework.Dataelements;
    using Torderel.Framework.Validation;
    using Torderel.Sdd.BusinessCore.Interfaces.TypeDescription;
    using Torderel.Sdd.BusinessCore.Interfaces.DataObjects;
    using System.ComponentModel;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
    [XmlInclude(typeof(UnternehmenTyp))]
    [XmlInclude(typeof(PersonTyp))]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlType(Namespace="http://xml.torderel.de/SDD/v01_2", TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.AdressatTyp")]
    [TypeDescriptionProvider(typeof(SddHyperTypeDescriptionProvider))]
    [ValidationKey("PeldeRel.Pea.PlugIn.Sdd.Data.AdressatTyp")]
    [XmlSerializerAssemblyAttribute()]
    public abstract class AdressatTyp : BasisAdressatTyp, INotifyPropertyChanged, ICloneable, IEditableObject, IDeleteableObject {
        private FinanzamtsbeziehungTypCollection finanzamtsbeziehungenField;
        private VersicherungsTypCollection versicherungenField;
        private AdressatTyp _clone = null;
        private Dictionary<string, System.Collections.IList> collectionDictionary = new Dictionary<string, System.Collections.IList>();
        
        /// <remarks/>
        [XmlArrayItem("Finanzamtsbeziehung", IsNullable=false)]
        public FinanzamtsbeziehungTypCollection Finanzamtsbeziehungen {
            get {
                return this.finanzamtsbeziehungenField;
            }
            set {
                this.finanzamtsbeziehungenField = value;
                if ((value != null)) {
                    ManageObjectState(AktionArt.Aendern, false);
value.Parent = this;                }
            }
        }
        
        /// <remarks/>
        [XmlArrayItem("Versicherung", IsNullable=false)]
        public VersicherungsTypCollection Versicherungen {
            get {
                return this.versicherungenField;
            }
            set {
                this.versicherungenField = value;
                if ((value != null)) {
                    ManageObjectState(AktionArt.Aendern, false);
value.Parent = this;                }
            }
        }
        
        [XmlIgnore()]
        [Browsable(false)]
        public override IDataObject Parent {
            get {
                return base.Parent;
            }
            set {
                base.Parent = value;
            }
        }

        public override System.Collections.IList GetCollection(string key) {
            return SddHelper.GetCollection(this, collectionDictionary, key);            
        }
        
        public override void AddCollection(string key, System.Collections.IList collection) {
            if ((collectionDictionary.ContainsKey(key) == false)) {
                collectionDictionary.Add(key, collection);
            }
        }
        
        public override void NotifyPropertyChanged(string info) {
            base.NotifyPropertyChanged(info);
        }
        
        public override object Clone() {
            if((_clone == null))  {
                return SddHelper.Clone(this);
            }
            return _clone;
        }
        
        public override void BeginEdit() {
            if((_clone == null))  {
                _clone = (AdressatTyp)Clone();
            } 
        }
        
        public override void EndEdit() {
            _clone = null;
        }
        
        public override void CancelEdit() {
            SddHelper.Copy(_clone, this);
            _clone = null;
            ManageObjectState(AktionArt.Aendern, true);
        }
        
        public override void ManageObjectState(AktionArt typ, bool undo) {
            SddHelper.SetAction(typ, undo, this);
        }
        
        public override void Delete() {
            System.Collections.IList coll = (System.Collections.IList)(this.GetCollection("PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.AdressatTyp"));
            if ((coll != null)) {
                coll.Remove(this);
            }
        }
    }
}
