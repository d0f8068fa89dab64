namespace PeldeRel.Pea.PlugIn.Sdd.Data.Inst
{
   
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")] 
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlSerializerAssemblyAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.torderel.de/inst/v01", TypeName="Torderel.Inst.Contract.V1_0.Institutionen")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.torderel.de/inst/v01", IsNullable=false)]
    [System.ComponentModel.TypeDescriptionProviderAttribute(typeof(Torderel.Sdd.BusinessCore.Interfaces.TypeDescription.SddHyperTypeDescriptionProvider))]
    [Torderel.Framework.Validation.ValidationKey("Torderel.Inst.Contract.Institutionen")]
    public class Institutionen : System.ComponentModel.INotifyPropertyChanged, Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject
    {
        private RequestedInstitutionCollection requestedField;
        
        private EnvironmentInfoCollection environmentField;
        
        private AnsprechpartnerCollection ansprechpartnerListeField;
        
        private AnnehmendeStelleCollection annehmendeStellenField;
        
        private ArbeitsagenturCollection arbeitsagenturenField;
        
        private FirmenbuchgerichtCollection firmenbuchgerichteField;
        
        private KreditinstitutCollection kreditinstituteField;
        
        private KreditinstitutfilialeCollection kreditinstitutsfilialenField;
        
        private BerufsgenossenschaftCollection berufsgenossenschaftenField;
        
        private BerufsgenossenschaftNiederlassungCollection berufsgenossenschaftNiederlassungenField;
        
        private BerufsstaendischeOrganisationCollection berufsstaendischeOrganisationenField;
        
        private FachgerichtCollection fachgerichteField;
        
        private OrdentlichesGerichtCollection ordentlicheGerichteField;
        
        private GerichtCollection gerichteField;
        
        private FinanzamtCollection finanzaemterField;
        
        private GemeindeCollection gemeindenField;
        
        private IhkCollection iHKsField;
        
        private IndividuelleAnschriftCollection individuelleAnschriftenField;
        
        private KrankenkasseCollection krankenkassenField;
        
        private KrankenkassegeschaeftsstelleCollection krankenkassegeschaeftsstellenField;
        
        private LandesverbandCollection landesverbaendeField;
        
        private OberfinanzdirektionCollection oberfinanzdirektionenField;
        
        private StaatsanwaltschaftCollection staatsanwaltschaftenField;
        
        private SchadensversicherungCollection schadensversicherungenField;
        
        private SchadensversicherungNiederlassungCollection schadensversicherungNiederlassungenField;
        
        private VersorgungswerkCollection versorgungswerkeField;
        
        private ZusatzversorgungskasseCollection zusatzversorgungskassenField;
        
        private SepaBankCollection sepaBankenField;

        private Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject _parent;

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItem("Institution", IsNullable=false)]
        public RequestedInstitutionCollection Requested {
            get {
                return this.requestedField;
            }
            set {
                this.requestedField = value;
                if ((value != null))
                {
                    value.Parent = this;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItem("EnvironmentInfo", IsNullable=false)]
        public EnvironmentInfoCollection Environment {
            get {
                return this.environmentField;
            }
            set {
                this.environmentField = value;
                if ((value != null))
                {
                    value.Parent = this;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItem("Ansprechpartner", IsNullable=false)]
        public AnsprechpartnerCollection AnsprechpartnerListe {
            get {
                return this.ansprechpartnerListeField;
            }
            set {
                this.ansprechpartnerListeField = value;
                if ((value != null))
                {
                    value.Parent = this;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItem("AnnehmendeStelle", IsNullable=false)]
        public AnnehmendeStelleCollection AnnehmendeStellen {
            get {
                return this.annehmendeStellenField;
            }
            set {
                this.annehmendeStellenField = value;
                if ((value != null))
                {
                    value.Parent = this;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItem("Arbeitsagentur", IsNullable=false)]
        public ArbeitsagenturCollection Arbeitsagenturen {
            get {
                return this.arbeitsagenturenField;
            }
            set {
                this.arbeitsagenturenField = value;
                if ((value != null))
                {
                    value.Parent = this;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItem("Firmenbuchgericht", IsNullable=false)]
        public FirmenbuchgerichtCollection Firmenbuchgerichte {
            get {
                return this.firmenbuchgerichteField;
            }
            set {
                this.firmenbuchgerichteField = value;
                if ((value != null))
                {
                    value.Parent = this;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItem("Kreditinstitut", IsNullable=false)]
        public KreditinstitutCollection Kreditinstitute {
            get {
                return this.kreditinstituteField;
            }
            set {
                this.kreditinstituteField = value;
                if ((value != null))
                {
                    value.Parent = this;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItem("Kreditinstitutsfiliale", IsNullable=false)]
        public KreditinstitutfilialeCollection Kreditinstitutsfilialen {
            get {
                return this.kreditinstitutsfilialenField;
            }
            set {
                this.kreditinstitutsfilialenField = value;
                if ((value != null))
                {
                    value.Parent = this;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItem("Berufsgenossenschaft", IsNullable=false)]
        public BerufsgenossenschaftCollection Berufsgenossenschaften {
            get {
                return this.berufsgenossenschaftenField;
            }
            set {
                this.berufsgenossenschaftenField = value;
                if ((value != null))
                {
                    value.Parent = this;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItem("BerufsgenossenschaftNiederlassung", IsNullable=false)]
        public BerufsgenossenschaftNiederlassungCollection BerufsgenossenschaftNiederlassungen {
            get {
                return this.berufsgenossenschaftNiederlassungenField;
            }
            set {
                this.berufsgenossenschaftNiederlassungenField = value;
                if ((value != null))
                {
                    value.Parent = this;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItem("BerufsstaendischeOrganisation", IsNullable=false)]
        public BerufsstaendischeOrganisationCollection BerufsstaendischeOrganisationen {
            get {
                return this.berufsstaendischeOrganisationenField;
            }
            set {
                this.berufsstaendischeOrganisationenField = value;
                if ((value != null))
                {
                    value.Parent = this;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItem("Fachgericht", IsNullable=false)]
        public FachgerichtCollection Fachgerichte {
            get {
                return this.fachgerichteField;
            }
            set {
                this.fachgerichteField = value;
                if ((value != null))
                {
                    value.Parent = this;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItem("OrdentlichesGericht", IsNullable=false)]
        public OrdentlichesGerichtCollection OrdentlicheGerichte {
            get {
                return this.ordentlicheGerichteField;
            }
            set {
                this.ordentlicheGerichteField = value;
                if ((value != null))
                {
                    value.Parent = this;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItem("Gericht", IsNullable=false)]
        public GerichtCollection Gerichte {
            get {
                return this.gerichteField;
            }
            set {
                this.gerichteField = value;
                if ((value != null))
                {
                    value.Parent = this;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItem("Finanzamt", IsNullable=false)]
        public FinanzamtCollection Finanzaemter {
            get {
                return this.finanzaemterField;
            }
            set {
                this.finanzaemterField = value;
                if ((value != null))
                {
                    value.Parent = this;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItem("Gemeinde", IsNullable=false)]
        public GemeindeCollection Gemeinden {
            get {
                return this.gemeindenField;
            }
            set {
                this.gemeindenField = value;
                if ((value != null))
                {
                    value.Parent = this;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItem("IHK", IsNullable=false)]
        public IhkCollection IHKs {
            get {
                return this.iHKsField;
            }
            set {
                this.iHKsField = value;
                if ((value != null))
                {
                    value.Parent = this;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItem("IndividuelleAnschrift", IsNullable=false)]
        public IndividuelleAnschriftCollection IndividuelleAnschriften {
            get {
                return this.individuelleAnschriftenField;
            }
            set {
                this.individuelleAnschriftenField = value;
                if ((value != null))
                {
                    value.Parent = this;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItem("Krankenkasse", IsNullable=false)]
        public KrankenkasseCollection Krankenkassen {
            get {
                return this.krankenkassenField;
            }
            set {
                this.krankenkassenField = value;
                if ((value != null))
                {
                    value.Parent = this;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItem("Krankenkassegeschaeftsstelle", IsNullable=false)]
        public KrankenkassegeschaeftsstelleCollection Krankenkassegeschaeftsstellen {
            get {
                return this.krankenkassegeschaeftsstellenField;
            }
            set {
                this.krankenkassegeschaeftsstellenField = value;
                if ((value != null))
                {
                    value.Parent = this;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItem("Landesverband", IsNullable=false)]
        public LandesverbandCollection Landesverbaende {
            get {
                return this.landesverbaendeField;
            }
            set {
                this.landesverbaendeField = value;
                if ((value != null))
                {
                    value.Parent = this;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItem("Oberfinanzdirektion", IsNullable=false)]
        public OberfinanzdirektionCollection Oberfinanzdirektionen {
            get {
                return this.oberfinanzdirektionenField;
            }
            set {
                this.oberfinanzdirektionenField = value;
                if ((value != null))
                {
                    value.Parent = this;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItem("Staatsanwaltschaft", IsNullable=false)]
        public StaatsanwaltschaftCollection Staatsanwaltschaften {
            get {
                return this.staatsanwaltschaftenField;
            }
            set {
                this.staatsanwaltschaftenField = value;
                if ((value != null))
                {
                    value.Parent = this;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItem("Schadensversicherung", IsNullable=false)]
        public SchadensversicherungCollection Schadensversicherungen {
            get {
                return this.schadensversicherungenField;
            }
            set {
                this.schadensversicherungenField = value;
                if ((value != null))
                {
                    value.Parent = this;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItem("SchadensversicherungNiederlassung", IsNullable=false)]
        public SchadensversicherungNiederlassungCollection SchadensversicherungNiederlassungen {
            get {
                return this.schadensversicherungNiederlassungenField;
            }
            set {
                this.schadensversicherungNiederlassungenField = value;
                if ((value != null))
                {
                    value.Parent = this;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItem("Versorgungswerk", IsNullable=false)]
        public VersorgungswerkCollection Versorgungswerke {
            get {
                return this.versorgungswerkeField;
            }
            set {
                this.versorgungswerkeField = value;
                if ((value != null))
                {
                    value.Parent = this;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItem("Zusatzversorgungskasse", IsNullable=false)]
        public ZusatzversorgungskasseCollection Zusatzversorgungskassen {
            get {
                return this.zusatzversorgungskassenField;
            }
            set {
                this.zusatzversorgungskassenField = value;
                if ((value != null))
                {
                    value.Parent = this;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItem("SepaBank", IsNullable=false)]
        public SepaBankCollection SepaBanken {
            get {
                return this.sepaBankenField;
            }
            set {
                this.sepaBankenField = value;
                if ((value != null))
                {
                    value.Parent = this;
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
    }
}
