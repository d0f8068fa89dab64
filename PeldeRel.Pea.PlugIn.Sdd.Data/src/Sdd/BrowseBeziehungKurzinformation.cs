namespace PeldeRel.Pea.PlugIn.Sdd.Data.Sdd {
    using System;
    using PeldeRel.Pea.PlugIn.Sdd.Data;
    using Torderel.Sdd.BusinessCore.Interfaces.DataObjects;
    using System.Xml.Serialization;
    using System.ComponentModel;
    using Torderel.Sdd.BusinessCore.Interfaces.TypeDescription;
    using Torderel.Framework.Dataelements;
    
    
    [System.Xml.Serialization.XmlSerializerAssemblyAttribute()]
    [XmlType(Namespace="http://xml.torderel.de/SDD/Browse/v01_2", TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.BrowseBeziehungKurzinformation")]
    [System.ComponentModel.TypeDescriptionProviderAttribute(typeof(SddHyperTypeDescriptionProvider))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
    [Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class BrowseBeziehungKurzinformation : System.ComponentModel.INotifyPropertyChanged, IDataObject {
        
        private object itemField;
        
        private System.Guid idField;
        
        private string artIDField;
        
        private IDataObject _parent;
        
        private System.Collections.Generic.Dictionary<string, System.Collections.IList> collectionDictionary = new System.Collections.Generic.Dictionary<string, System.Collections.IList>();

        public BrowseBeziehungKurzinformation() {
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Ansprechpartner", typeof(BrowseBeziehungKurzinformationAnsprechpartner))]
        [System.Xml.Serialization.XmlElementAttribute("Betriebsinhaber", typeof(BrowseBeziehungKurzinformationBetriebsinhaber))]
        [System.Xml.Serialization.XmlElementAttribute("Betriebsstaette", typeof(BrowseBeziehungKurzinformationBetriebsstaette))]
        [System.Xml.Serialization.XmlElementAttribute("BevollmaechtigterVermoegensverwalter", typeof(BrowseBeziehungKurzinformationBevollmaechtigterVermoegensverwalter))]
        [System.Xml.Serialization.XmlElementAttribute("EheaehnlicherLebenspartner", typeof(BrowseBeziehungKurzinformationEheaehnlicherLebenspartner))]
        [System.Xml.Serialization.XmlElementAttribute("Ehegatte", typeof(BrowseBeziehungKurzinformationEhegatte))]
        [System.Xml.Serialization.XmlElementAttribute("EingetragenerLebenspartner", typeof(BrowseBeziehungKurzinformationEingetragenerLebenspartner))]
        [System.Xml.Serialization.XmlElementAttribute("Empfangsbevollmaechtigter", typeof(BrowseBeziehungKurzinformationEmpfangsbevollmaechtigter))]
        [System.Xml.Serialization.XmlElementAttribute("GeschaeftsPartner", typeof(BrowseBeziehungKurzinformationGeschaeftsPartner))]
        [System.Xml.Serialization.XmlElementAttribute("Gesellschafter", typeof(BrowseBeziehungKurzinformationGesellschafter))]
        [System.Xml.Serialization.XmlElementAttribute("GesetzlicherVertreter", typeof(BrowseBeziehungKurzinformationGesetzlicherVertreter))]
        [System.Xml.Serialization.XmlElementAttribute("Individuell", typeof(BrowseBeziehungKurzinformationIndividuell))]
        [System.Xml.Serialization.XmlElementAttribute("Kind", typeof(BrowseBeziehungKurzinformationKind))]
        [System.Xml.Serialization.XmlElementAttribute("Mandant", typeof(BrowseBeziehungKurzinformationMandant))]
        [System.Xml.Serialization.XmlElementAttribute("MitwirkungsBevollmaechtigter", typeof(BrowseBeziehungKurzinformationMitwirkungsBevollmaechtigter))]
        [System.Xml.Serialization.XmlElementAttribute("ParteiKraftAmtes", typeof(BrowseBeziehungKurzinformationParteiKraftAmtes))]
        [System.Xml.Serialization.XmlElementAttribute("Rechtsanwalt", typeof(BrowseBeziehungKurzinformationRechtsanwalt))]
        [System.Xml.Serialization.XmlElementAttribute("Vertretungsbevollmaechtigter", typeof(BrowseBeziehungKurzinformationVertretungsbevollmaechtigter))]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                if ((value != this.Item)) {
                    this.itemField = value;
                    if ((value != null)) {
                    if ((typeof(BrowseBeziehungKurzinformationAnsprechpartner) == value.GetType())) {
                        ((BrowseBeziehungKurzinformationAnsprechpartner)(value)).Parent = this;
                    }
                    if ((typeof(BrowseBeziehungKurzinformationBetriebsinhaber) == value.GetType())) {
                        ((BrowseBeziehungKurzinformationBetriebsinhaber)(value)).Parent = this;
                    }
                    if ((typeof(BrowseBeziehungKurzinformationBetriebsstaette) == value.GetType())) {
                        ((BrowseBeziehungKurzinformationBetriebsstaette)(value)).Parent = this;
                    }
                    if ((typeof(BrowseBeziehungKurzinformationBevollmaechtigterVermoegensverwalter) == value.GetType())) {
                        ((BrowseBeziehungKurzinformationBevollmaechtigterVermoegensverwalter)(value)).Parent = this;
                    }
                    if ((typeof(BrowseBeziehungKurzinformationEheaehnlicherLebenspartner) == value.GetType())) {
                        ((BrowseBeziehungKurzinformationEheaehnlicherLebenspartner)(value)).Parent = this;
                    }
                    if ((typeof(BrowseBeziehungKurzinformationEhegatte) == value.GetType())) {
                        ((BrowseBeziehungKurzinformationEhegatte)(value)).Parent = this;
                    }
                    if ((typeof(BrowseBeziehungKurzinformationEingetragenerLebenspartner) == value.GetType())) {
                        ((BrowseBeziehungKurzinformationEingetragenerLebenspartner)(value)).Parent = this;
                    }
                    if ((typeof(BrowseBeziehungKurzinformationEmpfangsbevollmaechtigter) == value.GetType())) {
                        ((BrowseBeziehungKurzinformationEmpfangsbevollmaechtigter)(value)).Parent = this;
                    }
                    if ((typeof(BrowseBeziehungKurzinformationGeschaeftsPartner) == value.GetType())) {
                        ((BrowseBeziehungKurzinformationGeschaeftsPartner)(value)).Parent = this;
                    }
                    if ((typeof(BrowseBeziehungKurzinformationGesellschafter) == value.GetType())) {
                        ((BrowseBeziehungKurzinformationGesellschafter)(value)).Parent = this;
                    }
                    if ((typeof(BrowseBeziehungKurzinformationGesetzlicherVertreter) == value.GetType())) {
                        ((BrowseBeziehungKurzinformationGesetzlicherVertreter)(value)).Parent = this;
                    }
                    if ((typeof(BrowseBeziehungKurzinformationIndividuell) == value.GetType())) {
                        ((BrowseBeziehungKurzinformationIndividuell)(value)).Parent = this;
                    }
                    if ((typeof(BrowseBeziehungKurzinformationKind) == value.GetType())) {
                        ((BrowseBeziehungKurzinformationKind)(value)).Parent = this;
                    }
                    if ((typeof(BrowseBeziehungKurzinformationMandant) == value.GetType())) {
                        ((BrowseBeziehungKurzinformationMandant)(value)).Parent = this;
                    }
                    if ((typeof(BrowseBeziehungKurzinformationMitwirkungsBevollmaechtigter) == value.GetType())) {
                        ((BrowseBeziehungKurzinformationMitwirkungsBevollmaechtigter)(value)).Parent = this;
                    }
                    if ((typeof(BrowseBeziehungKurzinformationParteiKraftAmtes) == value.GetType())) {
                        ((BrowseBeziehungKurzinformationParteiKraftAmtes)(value)).Parent = this;
                    }
                    if ((typeof(BrowseBeziehungKurzinformationRechtsanwalt) == value.GetType())) {
                        ((BrowseBeziehungKurzinformationRechtsanwalt)(value)).Parent = this;
                    }
                    if ((typeof(BrowseBeziehungKurzinformationVertretungsbevollmaechtigter) == value.GetType())) {
                        ((BrowseBeziehungKurzinformationVertretungsbevollmaechtigter)(value)).Parent = this;
                    }
                    }
                    this.NotifyPropertyChanged("Item");
                }
            }
        }
        
        [XmlIgnore()]
        [Browsable(false)]
        public bool IDSpecified {
            get {
                return !(this.ID.Equals(System.Guid.Empty));
            }
            set {
            }
        }
        
        [SddFieldInfo(ShortHandExpression="GUID", DeId="2358", Description="Datenelement 2358", Style=SddFieldStyleEnum.Attribute)]
        [Torderel.Framework.Dataelements.DataelementAttribute(2358, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.Guid ID {
            get {
                return this.idField;
            }
            set {
                if ((value != this.ID)) {
                    this.idField = value;
                    this.NotifyPropertyChanged("ID");
                }
                this.IDSpecified = true;
            }
        }
        
        [SddFieldInfo(ShortHandExpression="BEZIEHART", DeId="2757", Description="Datenelement 2757", Style=SddFieldStyleEnum.Attribute)]
        [Torderel.Framework.Dataelements.DataelementAttribute(2757, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.TypeConverterAttribute(typeof(DataelementValueTypeConverter))]
        public string ArtID {
            get {
                return this.artIDField;
            }
            set {
                if ((value != this.ArtID)) {
                    this.artIDField = value;
                    this.NotifyPropertyChanged("ArtID");
                }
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
        
        [XmlIgnore()]
        public BrowseBeziehungKurzinformationAnsprechpartner Ansprechpartner {
            get {
                if (((this.Item != null) 
                            && (typeof(BrowseBeziehungKurzinformationAnsprechpartner) == this.Item.GetType()))) {
                    return ((BrowseBeziehungKurzinformationAnsprechpartner)(this.Item));
                }
                return null;
            }
            set {
                this.Item = value;
            }
        }
        
        [XmlIgnore()]
        public BrowseBeziehungKurzinformationBetriebsinhaber Betriebsinhaber {
            get {
                if (((this.Item != null) 
                            && (typeof(BrowseBeziehungKurzinformationBetriebsinhaber) == this.Item.GetType()))) {
                    return ((BrowseBeziehungKurzinformationBetriebsinhaber)(this.Item));
                }
                return null;
            }
            set {
                this.Item = value;
            }
        }
        
        [XmlIgnore()]
        public BrowseBeziehungKurzinformationBetriebsstaette Betriebsstaette {
            get {
                if (((this.Item != null) 
                            && (typeof(BrowseBeziehungKurzinformationBetriebsstaette) == this.Item.GetType()))) {
                    return ((BrowseBeziehungKurzinformationBetriebsstaette)(this.Item));
                }
                return null;
            }
            set {
                this.Item = value;
            }
        }
        
        [XmlIgnore()]
        public BrowseBeziehungKurzinformationBevollmaechtigterVermoegensverwalter BevollmaechtigterVermoegensverwalter {
            get {
                if (((this.Item != null) 
                            && (typeof(BrowseBeziehungKurzinformationBevollmaechtigterVermoegensverwalter) == this.Item.GetType()))) {
                    return ((BrowseBeziehungKurzinformationBevollmaechtigterVermoegensverwalter)(this.Item));
                }
                return null;
            }
            set {
                this.Item = value;
            }
        }
        
        [XmlIgnore()]
        public BrowseBeziehungKurzinformationEheaehnlicherLebenspartner EheaehnlicherLebenspartner {
            get {
                if (((this.Item != null) 
                            && (typeof(BrowseBeziehungKurzinformationEheaehnlicherLebenspartner) == this.Item.GetType()))) {
                    return ((BrowseBeziehungKurzinformationEheaehnlicherLebenspartner)(this.Item));
                }
                return null;
            }
            set {
                this.Item = value;
            }
        }
        
        [XmlIgnore()]
        public BrowseBeziehungKurzinformationEhegatte Ehegatte {
            get {
                if (((this.Item != null) 
                            && (typeof(BrowseBeziehungKurzinformationEhegatte) == this.Item.GetType()))) {
                    return ((BrowseBeziehungKurzinformationEhegatte)(this.Item));
                }
                return null;
            }
            set {
                this.Item = value;
            }
        }
        
        [XmlIgnore()]
        public BrowseBeziehungKurzinformationEingetragenerLebenspartner EingetragenerLebenspartner {
            get {
                if (((this.Item != null) 
                            && (typeof(BrowseBeziehungKurzinformationEingetragenerLebenspartner) == this.Item.GetType()))) {
                    return ((BrowseBeziehungKurzinformationEingetragenerLebenspartner)(this.Item));
                }
                return null;
            }
            set {
                this.Item = value;
            }
        }
        
        [XmlIgnore()]
        public BrowseBeziehungKurzinformationEmpfangsbevollmaechtigter Empfangsbevollmaechtigter {
            get {
                if (((this.Item != null) 
                            && (typeof(BrowseBeziehungKurzinformationEmpfangsbevollmaechtigter) == this.Item.GetType()))) {
                    return ((BrowseBeziehungKurzinformationEmpfangsbevollmaechtigter)(this.Item));
                }
                return null;
            }
            set {
                this.Item = value;
            }
        }
        
        [XmlIgnore()]
        public BrowseBeziehungKurzinformationGeschaeftsPartner GeschaeftsPartner {
            get {
                if (((this.Item != null) 
                            && (typeof(BrowseBeziehungKurzinformationGeschaeftsPartner) == this.Item.GetType()))) {
                    return ((BrowseBeziehungKurzinformationGeschaeftsPartner)(this.Item));
                }
                return null;
            }
            set {
                this.Item = value;
            }
        }
        
        [XmlIgnore()]
        public BrowseBeziehungKurzinformationGesellschafter Gesellschafter {
            get {
                if (((this.Item != null) 
                            && (typeof(BrowseBeziehungKurzinformationGesellschafter) == this.Item.GetType()))) {
                    return ((BrowseBeziehungKurzinformationGesellschafter)(this.Item));
                }
                return null;
            }
            set {
                this.Item = value;
            }
        }
        
        [XmlIgnore()]
        public BrowseBeziehungKurzinformationGesetzlicherVertreter GesetzlicherVertreter {
            get {
                if (((this.Item != null) 
                            && (typeof(BrowseBeziehungKurzinformationGesetzlicherVertreter) == this.Item.GetType()))) {
                    return ((BrowseBeziehungKurzinformationGesetzlicherVertreter)(this.Item));
                }
                return null;
            }
            set {
                this.Item = value;
            }
        }
        
        [XmlIgnore()]
        public BrowseBeziehungKurzinformationIndividuell Individuell {
            get {
                if (((this.Item != null) 
                            && (typeof(BrowseBeziehungKurzinformationIndividuell) == this.Item.GetType()))) {
                    return ((BrowseBeziehungKurzinformationIndividuell)(this.Item));
                }
                return null;
            }
            set {
                this.Item = value;
            }
        }
        
        [XmlIgnore()]
        public BrowseBeziehungKurzinformationKind Kind {
            get {
                if (((this.Item != null) 
                            && (typeof(BrowseBeziehungKurzinformationKind) == this.Item.GetType()))) {
                    return ((BrowseBeziehungKurzinformationKind)(this.Item));
                }
                return null;
            }
            set {
                this.Item = value;
            }
        }
        
        [XmlIgnore()]
        public BrowseBeziehungKurzinformationMandant Mandant {
            get {
                if (((this.Item != null) 
                            && (typeof(BrowseBeziehungKurzinformationMandant) == this.Item.GetType()))) {
                    return ((BrowseBeziehungKurzinformationMandant)(this.Item));
                }
                return null;
            }
            set {
                this.Item = value;
            }
        }
        
        [XmlIgnore()]
        public BrowseBeziehungKurzinformationMitwirkungsBevollmaechtigter MitwirkungsBevollmaechtigter {
            get {
                if (((this.Item != null) 
                            && (typeof(BrowseBeziehungKurzinformationMitwirkungsBevollmaechtigter) == this.Item.GetType()))) {
                    return ((BrowseBeziehungKurzinformationMitwirkungsBevollmaechtigter)(this.Item));
                }
                return null;
            }
            set {
                this.Item = value;
            }
        }
        
        [XmlIgnore()]
        public BrowseBeziehungKurzinformationParteiKraftAmtes ParteiKraftAmtes {
            get {
                if (((this.Item != null) 
                            && (typeof(BrowseBeziehungKurzinformationParteiKraftAmtes) == this.Item.GetType()))) {
                    return ((BrowseBeziehungKurzinformationParteiKraftAmtes)(this.Item));
                }
                return null;
            }
            set {
                this.Item = value;
            }
        }
        
        [XmlIgnore()]
        public BrowseBeziehungKurzinformationRechtsanwalt Rechtsanwalt {
            get {
                if (((this.Item != null) 
                            && (typeof(BrowseBeziehungKurzinformationRechtsanwalt) == this.Item.GetType()))) {
                    return ((BrowseBeziehungKurzinformationRechtsanwalt)(this.Item));
                }
                return null;
            }
            set {
                this.Item = value;
            }
        }
        
        [XmlIgnore()]
        public BrowseBeziehungKurzinformationVertretungsbevollmaechtigter Vertretungsbevollmaechtigter {
            get {
                if (((this.Item != null) 
                            && (typeof(BrowseBeziehungKurzinformationVertretungsbevollmaechtigter) == this.Item.GetType()))) {
                    return ((BrowseBeziehungKurzinformationVertretungsbevollmaechtigter)(this.Item));
                }
                return null;
            }
            set {
                this.Item = value;
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        public virtual System.Collections.IList GetCollection(string key) {
            return SddHelper.GetCollection(this, this.collectionDictionary, key);
        }
        
        public virtual void AddCollection(string key, System.Collections.IList collection) {
            if ((this.collectionDictionary.ContainsKey(key) == false)) {
                this.collectionDictionary.Add(key, collection);
            }
        }
        
        public virtual void NotifyPropertyChanged(string info) {
            if ((this.PropertyChanged != null)) {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(info));
            }
        }
    }
}
