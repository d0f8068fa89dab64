namespace PeldeRel.Pea.PlugIn.Sdd.Data.Sdd {
    using System.Xml.Serialization;
    using Torderel.Sdd.BusinessCore.Interfaces.DataObjects;
    using System.Collections.Generic;
    using System.ComponentModel;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.torderel.de/SDD/Browse/v01_2", TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.Browse")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.torderel.de/SDD/Browse/v01_2", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ComponentModel.TypeDescriptionProviderAttribute(typeof(Torderel.Sdd.BusinessCore.Interfaces.TypeDescription.SddHyperTypeDescriptionProvider))]
    [System.Xml.Serialization.XmlSerializerAssemblyAttribute()]
    public class Browse : Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        private BrowseMandantCollection mandantenField;
        
        private BrowseKontaktCollection kontakteField;
        
        private BrowseKontaktDetailCollection kontaktDetailsField;
        
        private BrowseMandantDetailCollection mandantenDetailsField;
        
        private BrowseUnternehmensformCollection unternehmensformenField;
        
        private BrowseBeziehungCollection beziehungenField;
        
        private SchnellInformationenKontaktCollection schnellInformationenField;
        
        private BrowseGeschaeftspartnerKundeCollection geschaeftspartnerKundenField;
        
        private BrowseGeschaeftspartnerLieferantCollection geschaeftspartnerLieferantenField;
        
        private BrowseGeschaeftspartnerDetailCollection geschaeftspartnerDetailsField;
        
        private BrowseKanzleiunternehmenCollection kanzleistrukturenField;
        
        private BrowseRedundanzEintragCollection redundanzListeField;
        
        private BrowseKollisionpruefungCollection kollisionspruefungenField;
        
        private BrowseBeziehungsartCollection beziehungsartenField;
        
        private BrowseAenderungsTimestamps aenderungsTimestampsField;
        
        private System.Collections.Generic.Dictionary<string, System.Collections.IList> collectionDictionary = new System.Collections.Generic.Dictionary<string, System.Collections.IList>();
        
        private Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject _parent;
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        [System.Xml.Serialization.XmlArrayItemAttribute("Mandant", IsNullable=false)]
        public BrowseMandantCollection Mandanten {
            get {
                return this.mandantenField;
            }
            set {
                this.mandantenField = value;
                if ((value != null)) {
                    value.Parent = this;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("Kontakt", IsNullable=false)]
        public BrowseKontaktCollection Kontakte {
            get {
                return this.kontakteField;
            }
            set {
                this.kontakteField = value;
                if ((value != null)) {
                    value.Parent = this;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("KontaktDetail", IsNullable=false)]
        public BrowseKontaktDetailCollection KontaktDetails {
            get {
                return this.kontaktDetailsField;
            }
            set {
                this.kontaktDetailsField = value;
                if ((value != null)) {
                    value.Parent = this;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("MandantenDetail", IsNullable=false)]
        public BrowseMandantDetailCollection MandantenDetails {
            get {
                return this.mandantenDetailsField;
            }
            set {
                this.mandantenDetailsField = value;
                if ((value != null)) {
                    value.Parent = this;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("Unternehmensform", IsNullable=false)]
        public BrowseUnternehmensformCollection Unternehmensformen {
            get {
                return this.unternehmensformenField;
            }
            set {
                this.unternehmensformenField = value;
                if ((value != null)) {
                    value.Parent = this;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("Beziehung", IsNullable=false)]
        public BrowseBeziehungCollection Beziehungen {
            get {
                return this.beziehungenField;
            }
            set {
                this.beziehungenField = value;
                if ((value != null)) {
                    value.Parent = this;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("SchnellInformation", IsNullable=false)]
        public SchnellInformationenKontaktCollection SchnellInformationen {
            get {
                return this.schnellInformationenField;
            }
            set {
                this.schnellInformationenField = value;
                if ((value != null)) {
                    value.Parent = this;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("GeschaeftspartnerKunde", IsNullable=false)]
        public BrowseGeschaeftspartnerKundeCollection GeschaeftspartnerKunden {
            get {
                return this.geschaeftspartnerKundenField;
            }
            set {
                this.geschaeftspartnerKundenField = value;
                if ((value != null)) {
                    value.Parent = this;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("GeschaeftspartnerLieferant", IsNullable=false)]
        public BrowseGeschaeftspartnerLieferantCollection GeschaeftspartnerLieferanten {
            get {
                return this.geschaeftspartnerLieferantenField;
            }
            set {
                this.geschaeftspartnerLieferantenField = value;
                if ((value != null)) {
                    value.Parent = this;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("GeschaeftspartnerDetail", IsNullable=false)]
        public BrowseGeschaeftspartnerDetailCollection GeschaeftspartnerDetails {
            get {
                return this.geschaeftspartnerDetailsField;
            }
            set {
                this.geschaeftspartnerDetailsField = value;
                if ((value != null)) {
                    value.Parent = this;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("Kanzleiunternehmen", IsNullable=false)]
        public BrowseKanzleiunternehmenCollection Kanzleistrukturen {
            get {
                return this.kanzleistrukturenField;
            }
            set {
                this.kanzleistrukturenField = value;
                if ((value != null)) {
                    value.Parent = this;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("RedundanzEintrag", IsNullable=false)]
        public BrowseRedundanzEintragCollection RedundanzListe {
            get {
                return this.redundanzListeField;
            }
            set {
                this.redundanzListeField = value;
                if ((value != null)) {
                    value.Parent = this;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("Kollisionspruefung", IsNullable=false)]
        public BrowseKollisionpruefungCollection Kollisionspruefungen {
            get {
                return this.kollisionspruefungenField;
            }
            set {
                this.kollisionspruefungenField = value;
                if ((value != null)) {
                    value.Parent = this;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("Beziehungsart", IsNullable=false)]
        public BrowseBeziehungsartCollection Beziehungsarten {
            get {
                return this.beziehungsartenField;
            }
            set {
                this.beziehungsartenField = value;
                if ((value != null)) {
                    value.Parent = this;
                }
            }
        }
        
        /// <remarks/>
        public BrowseAenderungsTimestamps AenderungsTimestamps {
            get {
                return this.aenderungsTimestampsField;
            }
            set {
                this.aenderungsTimestampsField = value;
                if ((value != null)) {
                    value.Parent = this;
                }
            }
        }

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

        /// <summary>
        /// Get collection by key
        /// </summary>
        public virtual System.Collections.IList GetCollection(string key) {
            return SddHelper.GetCollection(this, this.collectionDictionary, key);
        }

        /// <summary>
        /// Add collection, duplicated keys are skipped!
        /// </summary>
        public virtual void AddCollection(string key, System.Collections.IList collection) {
            if (!(this.collectionDictionary.ContainsKey(key))) {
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
