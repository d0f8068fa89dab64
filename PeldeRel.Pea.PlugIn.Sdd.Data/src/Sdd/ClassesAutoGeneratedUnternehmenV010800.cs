namespace PeldeRel.Pea.PlugIn.Sdd.Data.Sdd
{
    using System.Xml.Serialization;
    using System.Xml;
    using Torderel.Sdd.BusinessCore.Interfaces.DataObjects;
    using Torderel.Framework.Dataelements;
    using System;
    using System.Collections;
    using Torderel.Sdd.BusinessCore.Interfaces.TypeDescription;
    using System.ComponentModel;
    using Torderel.Framework.Validation;
    
    
    /// <summary>
    /// Aus der Bezeihung Empfangsbevollmächtigter referenziert der Empfangsbevollmächtigter auf die Person.
    ///             </summary>
    [System.Xml.Serialization.XmlSerializerAssemblyAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.torderel.de/SDD/v01_2", TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.BeziehungTypEmpfangsbevollmaechtigter")]
    [System.ComponentModel.TypeDescriptionProviderAttribute(typeof(SddHyperTypeDescriptionProvider))]
    [ValidationKey("PeldeRel.Pea.PlugIn.Sdd.Data.BeziehungTypEmpfangsbevollmaechtigter")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
    [Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class BeziehungTypEmpfangsbevollmaechtigter : IDataObject, INotifyPropertyChanged
    {
        
        [NonSerialized()]
        private System.Collections.Generic.Dictionary<string, IList> collectionDictionary = new System.Collections.Generic.Dictionary<string, IList>();
        
        private System.Guid idField;
        
        private System.Guid vollmachtErteilenderIDField;
        
        private IDataObject _parent;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [SddFieldInfoAttribute(Style=SddFieldStyleEnum.Required, ShortHandExpression="GUID", DeId="2358", Description="Datenelement 2358")]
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
		
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [SddFieldInfoAttribute(Style=SddFieldStyleEnum.Required, ShortHandExpression="GUID", DeId="2358", Description="Datenelement 2358")]
        [Dataelement(2358, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        public System.Guid VollmachtErteilenderID {
            get {
                return this.vollmachtErteilenderIDField;
            }
            set {
                if ((this.VollmachtErteilenderID != value)) {
                    this.ManageObjectState(AktionArt.Aendern, false);
                    this.vollmachtErteilenderIDField = value;
                    this.NotifyPropertyChanged("VollmachtErteilenderID");
                }
                this.VollmachtErteilenderIDSpecified = true;
            }
        }
        
   
        [System.ComponentModel.Browsable(false)]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VollmachtErteilenderIDSpecified {
            get {
                return (this.VollmachtErteilenderID != Guid.Empty);
            }
            set {}
        }
		
        /// <summary>
        /// Prueft ID auf definitiv Vorhandensein.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsEmpfangsbevollmaechtigterDefined {
            get {
                return (this.ID != Guid.Empty);
            }
        }
		
        /// <summary>
        /// Prueft VollmachtErteilenderID auf definitiv Vorhandensein.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsPersonDefined {
            get {
                return (this.VollmachtErteilenderID != Guid.Empty);
            }
        }
		
        /// <summary>
        /// Prueft VollmachtErteilenderID auf definitiv Vorhandensein.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsUnternehmenDefined {
            get {
                return (this.VollmachtErteilenderID != Guid.Empty);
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
        
        /// <summary>
        /// 
        ///                     
        ///                         Diese Methode ermittelt die mit der  des Objektes uebereinstimmende ID  Objects anhand
        ///                     der des uebergeordneten Objekts.
        ///                 </summary>
        public PersonTyp GetPersonByID() {
            if ((this.ID == Guid.Empty)) {
                return null;
            }
            if ((this.Parent == null)) {
                return null;
            }
            return ((PersonTypCollection)(this.Parent.GetCollection("PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.PersonTyp"))).GetByID(this.ID);
        }
        
        /// <summary>
        /// 
        ///                     
        ///                         Diese Methode ermittelt die mit der  des Objektes uebereinstimmende ID  Objects anhand
        ///                     der des uebergeordneten Objekts.
        ///                 </summary>
        public UnternehmenTyp GetUnternehmenByID() {
            if ((this.ID == Guid.Empty)) {
                return null;
            }
            if ((this.Parent == null)) {
                return null;
            }
            return ((UnternehmenTypCollection)(this.Parent.GetCollection("PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.UnternehmenTyp"))).GetByID(this.ID);
        }
        
        /// <summary>
        /// 
        ///                     
        ///                         Diese Methode ermittelt die mit der  des Objektes uebereinstimmende VollmachtErteilenderID  Objects anhand
        ///                     der des uebergeordneten Objekts.
        ///                 </summary>
        public PersonTyp GetPersonByVollmachtErteilenderID() {
            if ((this.VollmachtErteilenderID == Guid.Empty)) {
                return null;
            }
            if ((this.Parent == null)) {
                return null;
            }
            return ((PersonTypCollection)(this.Parent.GetCollection("PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.PersonTyp"))).GetByID(this.VollmachtErteilenderID);
        }
        
        /// <summary>
        /// 
        ///                     
        ///                         Diese Methode ermittelt die mit der  des Objektes uebereinstimmende VollmachtErteilenderID  Objects anhand
        ///                     der des uebergeordneten Objekts.
        ///                 </summary>
        public UnternehmenTyp GetUnternehmenByVollmachtErteilenderID() {
            if ((this.VollmachtErteilenderID == Guid.Empty)) {
                return null;
            }
            if ((this.Parent == null)) {
                return null;
            }
            return ((UnternehmenTypCollection)(this.Parent.GetCollection("PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.UnternehmenTyp"))).GetByID(this.VollmachtErteilenderID);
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
    
    [System.Xml.Serialization.XmlSerializerAssemblyAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.torderel.de/SDD/v01_2", TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.BeziehungTypGeschaeftsPartner")]
    [System.ComponentModel.TypeDescriptionProviderAttribute(typeof(SddHyperTypeDescriptionProvider))]
    [ValidationKey("PeldeRel.Pea.PlugIn.Sdd.Data.BeziehungTypGeschaeftsPartner")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
    [Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class BeziehungTypGeschaeftsPartner : IDataObject, INotifyPropertyChanged
    {
        
        [NonSerialized()]
        private System.Collections.Generic.Dictionary<string, IList> collectionDictionary = new System.Collections.Generic.Dictionary<string, IList>();
        
        private object itemField;
        
        private System.Guid firmenIDField;
        
        private System.DateTime aenderungsTimestampField;
        
        private bool aenderungsTimestampFieldSpecified;
        
        private IDataObject _parent;
        
        [System.Xml.Serialization.XmlElementAttribute("Kunde", typeof(BeziehungTypGeschaeftsPartnerKunde))]
        [System.Xml.Serialization.XmlElementAttribute("Lieferant", typeof(BeziehungTypGeschaeftsPartnerLieferant))]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                if ((this.Item != value)) {
                    this.ManageObjectState(AktionArt.Aendern, false);
                    this.itemField = value;
                    if (((value != null) && (typeof(BeziehungTypGeschaeftsPartnerKunde) == value.GetType()))) {
                        ((BeziehungTypGeschaeftsPartnerKunde)(value)).Parent = this;
                    }
                    if (((value != null) && (typeof(BeziehungTypGeschaeftsPartnerLieferant) == value.GetType()))) {
                        ((BeziehungTypGeschaeftsPartnerLieferant)(value)).Parent = this;
                    }
                    this.NotifyPropertyChanged("Item");
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [SddFieldInfoAttribute(Style=SddFieldStyleEnum.Required, ShortHandExpression="GUID", DeId="2358", Description="Datenelement 2358")]
        [Dataelement(2358, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        public System.Guid FirmenID {
            get {
                return this.firmenIDField;
            }
            set {
                if ((this.FirmenID != value)) {
                    this.ManageObjectState(AktionArt.Aendern, false);
                    this.firmenIDField = value;
                    this.NotifyPropertyChanged("FirmenID");
                }
                this.FirmenIDSpecified = true;
            }
        }
        
   
        [System.ComponentModel.Browsable(false)]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FirmenIDSpecified {
            get {
                return (this.FirmenID != Guid.Empty);
            }
            set {}
        }
		
        /// <summary>
        /// Prueft FirmenID auf definitiv Vorhandensein.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsMandantDefined {
            get {
                return (this.FirmenID != Guid.Empty);
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [SddFieldInfoAttribute(Style=SddFieldStyleEnum.Optional, ShortHandExpression="TIME_S", DeId="692", Description="Datenelement 692")]
        [Dataelement(692, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.ComponentModel.TypeConverterAttribute(typeof(DataelementValueTypeConverter))]
        public System.DateTime AenderungsTimestamp {
            get {
                return this.aenderungsTimestampField;
            }
            set {
                if ((this.AenderungsTimestamp != value)) {
                    this.ManageObjectState(AktionArt.Aendern, false);
                    this.aenderungsTimestampField = value;
                    this.NotifyPropertyChanged("AenderungsTimestamp");
                }
                this.AenderungsTimestampSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AenderungsTimestampSpecified {
            get {
                return this.aenderungsTimestampFieldSpecified;
            }
            set {
                this.aenderungsTimestampFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public BeziehungTypGeschaeftsPartnerKunde Kunde {
            get {
                if (((this.Item != null) && (typeof(BeziehungTypGeschaeftsPartnerKunde) == this.Item.GetType()))) {
                    return ((BeziehungTypGeschaeftsPartnerKunde)(this.Item));
                }
                return null;
            }
            set {
                this.Item = value;
                if ((value != null)) {
                    this.ManageObjectState(AktionArt.Aendern, false);
                    value.Parent = this;
                }
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public BeziehungTypGeschaeftsPartnerLieferant Lieferant {
            get {
                if (((this.Item != null) && (typeof(BeziehungTypGeschaeftsPartnerLieferant) == this.Item.GetType()))) {
                    return ((BeziehungTypGeschaeftsPartnerLieferant)(this.Item));
                }
                return null;
            }
            set {
                this.Item = value;
                if ((value != null)) {
                    this.ManageObjectState(AktionArt.Aendern, false);
                    value.Parent = this;
                }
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
