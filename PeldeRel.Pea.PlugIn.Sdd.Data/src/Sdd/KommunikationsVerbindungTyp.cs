namespace PeldeRel.Pea.PlugIn.Sdd.Data.Sdd {
    using System.Xml.Serialization;
    using System.Xml;
    using System.Collections.Generic;
    using System.Collections;
    using System;
    using System.ComponentModel;
    using System.Web.Services;
    using Torderel.Sdd.BusinessCore.Interfaces.TypeDescription;
    using Torderel.Sdd.BusinessCore.Interfaces.DataObjects;
    using Torderel.Framework.Dataelements;
    using Torderel.Framework.Validation;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.torderel.de/SDD/v01_2", TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.KommunikationsVerbindungTyp")]
    [TypeDescriptionProvider(typeof(SddHyperTypeDescriptionProvider))]
    [DesignerCategory("code")]
    [ValidationKey("PeldeRel.Pea.PlugIn.Sdd.Data.KommunikationsVerbindungTyp")]
    [System.Xml.Serialization.XmlSerializerAssemblyAttribute()]
    public class KommunikationsVerbindungTyp : IDataObject, INotifyPropertyChanged, ICloneable, IEditableObject, IDeleteableObject {
        
        private KommunikationsVerbindungTypBeziehungsVerwendungCollection beziehungsVerwendungenField;
        
        private KommunikationsVerbindungTypVerwendungszweckCollection verwendungszweckeField;
        
        private System.Guid kommunikationIDField;
        
        private System.Collections.Generic.Dictionary<string, IList> collectionDictionary = new Dictionary<string, IList>();
        
        private IDataObject _parent;
        
        private KommunikationsVerbindungTyp _clone;
        
        [System.Xml.Serialization.XmlArrayItemAttribute("BeziehungsVerwendung", IsNullable=false)]
        public KommunikationsVerbindungTypBeziehungsVerwendungCollection BeziehungsVerwendungen {
            get {
                return this.beziehungsVerwendungenField;
            }
            set {
                this.beziehungsVerwendungenField = value;
                if ((value != null)) {
                    this.ManageObjectState(AktionArt.Aendern, false);
                    value.Parent = this;
                }
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("Verwendungszweck", IsNullable=false)]
        public KommunikationsVerbindungTypVerwendungszweckCollection Verwendungszwecke {
            get {
                return this.verwendungszweckeField;
            }
            set {
                this.verwendungszweckeField = value;
                if ((value != null)) {
                    this.ManageObjectState(AktionArt.Aendern, false);
                    value.Parent = this;
                }
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KommunikationIDSpecified {
            get {
                return (this.KommunikationID != Guid.Empty);
            }
            set {
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [SddFieldInfo(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Attribute, ShortHandExpression="GUID", DeId="2358", Description="Datenelement 2358")]
        [DataelementAttribute(2358, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        public System.Guid KommunikationID {
            get {
                return this.kommunikationIDField;
            }
            set {
                if ((value != this.KommunikationID)) {
                    this.ManageObjectState(AktionArt.Aendern, false);
                    this.kommunikationIDField = value;
                    this.NotifyPropertyChanged("KommunikationID");
                }
                this.KommunikationIDSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsKommunikationDefined {
            get {
                return (this.KommunikationID != Guid.Empty);
            }
        }
        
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
        
        public KommunikationTyp GetKommunikationByKommunikationID() {
            if ((this.KommunikationID == Guid.Empty)) {
                return null;
            }
            if ((this.Parent == null)) {
                return null;
            }
            return ((KommunikationTypCollection)(this.Parent.GetCollection("PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.KommunikationTyp"))).GetByID(this.KommunikationID);
        }
        
        public virtual System.Collections.IList GetCollection(string key)
        {
            return SddHelper.GetCollection(this, this.collectionDictionary, key);
        }
        
        public virtual void AddCollection(string key, System.Collections.IList collection)
        {
            if (!this.collectionDictionary.ContainsKey(key))
            {
                this.collectionDictionary.Add(key, collection);
            }
        }
        
        public virtual void NotifyPropertyChanged(string info)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
        
        public virtual object Clone()
        {
            if (this._clone == null)
            {
                return SddHelper.Clone(this);
            }
            return this._clone;
        }
        
        public virtual void BeginEdit()
        {
            if (this._clone == null)
            {
                this._clone = ((KommunikationsVerbindungTyp)(this.Clone()));
            }
        }
        
        public virtual void EndEdit()
        {
            this._clone = null;
        }
        
        public virtual void CancelEdit()
        {
            SddHelper.Copy(this._clone, this);
            this._clone = null;
            this.ManageObjectState(AktionArt.Aendern, true);
        }
        
        public virtual void ManageObjectState(AktionArt typ, bool undo)
        {
            SddHelper.SetAction(typ, undo, this);
        }
        
        public virtual void Delete()
        {
            IList coll = this.GetCollection("PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.KommunikationsVerbindungTyp");
            if ((coll != null))
            {
                coll.Remove(this);
            }
        }
    }
}
