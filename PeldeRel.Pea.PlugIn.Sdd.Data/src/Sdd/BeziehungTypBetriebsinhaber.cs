namespace PeldeRel.Pea.PlugIn.Sdd.Data.Sdd
{
    using System;
    using System.Xml.Serialization;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using Torderel.Sdd.BusinessCore.Interfaces.TypeDescription;
    using Torderel.Sdd.BusinessCore.Interfaces.DataObjects;
    using Torderel.Framework.Dataelements;
    using Torderel.Framework.Validation;
    
    
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.torderel.de/SDD/v01_2", TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.BeziehungTypBetriebsinhaber")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlSerializerAssembly()]
    [TypeDescriptionProvider(typeof(SddHyperTypeDescriptionProvider))]
    [ValidationKey("PeldeRel.Pea.PlugIn.Sdd.Data." + "BeziehungTypBetriebsinhaber")]
    [Serializable()]
    public class BeziehungTypBetriebsinhaber : IDataObject, INotifyPropertyChanged
    {
        private System.Guid idField;
        
        private System.Guid unternehmenIDField;
        
        private IDataObject _parent;

        private Dictionary<string, IList> collectionDictionary = new System.Collections.Generic.Dictionary<string, System.Collections.IList>();

        [Browsable(false)]
        [XmlIgnore()]
        public bool IDSpecified {
            get {
                return (this.ID != System.Guid.Empty);
            }
            set {
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [SddFieldInfo(Style = SddFieldStyleEnum.Long, ShortHandExpression = "GUID", DeId = "2358", Description = "Datenelement 2358")]
        [Dataelement(2358, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        public System.Guid ID {
            get {
                return this.idField;
            }
            set {
                if (value != this.ID) {
                    ManageObjectState(AktionArt.Aendern, false);
                    this.idField = value;
                    this.NotifyPropertyChanged("ID");
                }
                IDSpecified = true;
            }
        }

        [XmlIgnore()]
        public bool IsBetriebsinhaberDefined {
            get {
                return this.ID != System.Guid.Empty;
            }
        }

        [Browsable(false)]
        [XmlIgnore()]
        public bool UnternehmenIDSpecified {
            get {
                return (this.UnternehmenID != System.Guid.Empty);
            }
            set {
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [SddFieldInfo(Style = SddFieldStyleEnum.Long, ShortHandExpression = "GUID", DeId = "2358", Description = "Datenelement 2358")]
        [Dataelement(2358, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        public System.Guid UnternehmenID {
            get {
                return this.unternehmenIDField;
            }
            set {
                if (value != this.UnternehmenID) {
                    ManageObjectState(AktionArt.Aendern, false);
                    this.unternehmenIDField = value;
                    this.NotifyPropertyChanged("UnternehmenID");
                }
                UnternehmenIDSpecified = true;
            }
        }

        [XmlIgnore()]
        public bool IsUnternehmenDefined {
            get {
                return this.UnternehmenID != System.Guid.Empty;
            }
        }

        [XmlIgnore()]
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
        
        public PersonTyp GetPersonByID() {
            if (this.ID == System.Guid.Empty) {
                return null;
            }
            else {
                if ((this.Parent == null)) {
                    return null;
                }
                else {
                    return ((PersonTypCollection)(this.Parent.GetCollection("PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.PersonTyp"))).GetByID(this.ID);
                }
            }
        }

        public UnternehmenTyp GetUnternehmenByUnternehmenID() {
            if (this.UnternehmenID == System.Guid.Empty) {
                return null;
            }
            else {
                if ((this.Parent == null)) {
                    return null;
                }
                else {
                    return ((UnternehmenTypCollection)(this.Parent.GetCollection("PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.UnternehmenTyp"))).GetByID(this.UnternehmenID);
                }
            }
        }

        public virtual IList GetCollection(string key) {
            return SddHelper.GetCollection(this, collectionDictionary, key);
        }

        public virtual void AddCollection(string key, IList collection) {
            if (!collectionDictionary.ContainsKey(key)) {
                collectionDictionary.Add(key, collection);
            }
        }

        public virtual void NotifyPropertyChanged(string info) {
            if (PropertyChanged != null) {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        public virtual void ManageObjectState(AktionArt typ, bool undo) {
            SddHelper.SetAction(typ, undo, this);
        }
    }
}
