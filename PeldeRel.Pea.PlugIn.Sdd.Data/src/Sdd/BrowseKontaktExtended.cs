namespace PeldeRel.Pea.PlugIn.Sdd.Data.Sdd {
    /// <summary>
    /// Dieser Type enthaelt alle Informationen zu einem SDD-Kontakt.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BrowseKontaktInformation))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SchnellInformationenKontakt))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.torderel.de/SDD/Browse/v01_2", TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.BrowseKontaktExtended")]
    [System.ComponentModel.TypeDescriptionProvider(typeof(Torderel.Sdd.BusinessCore.Interfaces.TypeDescription.SddHyperTypeDescriptionProvider))]
    [System.Xml.Serialization.XmlSerializerAssembly()]
    public class BrowseKontaktExtended : BrowseKontaktBasis, System.ComponentModel.INotifyPropertyChanged {
        
        private string uStIdNrField;
        
        private BrowseAnschriftBasisCollection anschriftenField;
        
        private BrowseKommunikationsverbindungBasisCollection kommunikationsverbindungenField;
        
        private BrowsePersonBasis personField;
        
        private BrowseUnternehmenBasis unternehmenField;
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("USt-IdNr")]
        public string UStIdNr {
            get {
                return this.uStIdNrField;
            }
            set {
                if ((value != this.UStIdNr)) {
                    this.uStIdNrField = value;
                    this.NotifyPropertyChanged("UStIdNr");
                }
            }
        }
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("Anschrift", IsNullable=false)]
        public BrowseAnschriftBasisCollection Anschriften {
            get {
                return this.anschriftenField;
            }
            set {
                this.anschriftenField = value;
                if((value != null)) {
                    value.Parent = this;
                }
            }
        }
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("Kommunikationsverbindung", IsNullable=false)]
        public BrowseKommunikationsverbindungBasisCollection Kommunikationsverbindungen {
            get {
                return this.kommunikationsverbindungenField;
            }
            set {
                this.kommunikationsverbindungenField = value;
                if((value != null)) {
                    value.Parent = this;
                }
            }
        }
        /// <remarks/>
        public BrowsePersonBasis Person {
            get {
                return this.personField;
            }
            set {
                this.personField = value;
                if((value != null)) {
                    value.Parent = this;
                }
            }
        }
        /// <remarks/>
        public BrowseUnternehmenBasis Unternehmen {
            get {
                return this.unternehmenField;
            }
            set {
                this.unternehmenField = value;
                if((value != null)) {
                    value.Parent = this;
                }
            }
        }
        /// <remarks>
        /// SDD Datenobjekte haben keinen Parent.
        /// DataSetServices muss aber in der Lage sein auf den Parent zuzugreifen.
        /// </remarks>
        [System.Xml.Serialization.XmlIgnore()]
        [System.ComponentModel.Browsable(false)]
        public override Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject Parent {
            get {
                return base.Parent;
            }
            set {
                base.Parent = value;
            }
        }

        System.Collections.Generic.Dictionary<string, System.Collections.IList> collectionDictionary = new System.Collections.Generic.Dictionary<string, System.Collections.IList>();

        public override System.Collections.IList GetCollection(string key) {
            return SddHelper.GetCollection(this, collectionDictionary, key);
        }

        public override void AddCollection(string key, System.Collections.IList collection) {
            if (collectionDictionary.ContainsKey(key) == false) {
                collectionDictionary.Add(key, collection);
            }
        }

        public override void NotifyPropertyChanged(string info) {
            base.NotifyPropertyChanged(info);
        }
    }
}
