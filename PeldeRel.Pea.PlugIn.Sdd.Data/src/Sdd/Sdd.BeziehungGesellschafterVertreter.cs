namespace PeldeRel.Pea.PlugIn.Sdd.Data.Sdd {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.torderel.de/SDD/v01_2", TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.BeziehungTypGesellschafter")]
    [System.ComponentModel.TypeDescriptionProviderAttribute(typeof(Torderel.Sdd.BusinessCore.Interfaces.TypeDescription.SddHyperTypeDescriptionProvider))]
    [Torderel.Framework.Validation.ValidationKeyAttribute("PeldeRel.Pea.PlugIn.Sdd.Data.BeziehungTypGesellschafter")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlSerializerAssemblyAttribute()]
    public class BeziehungTypGesellschafter : Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        private string besitzdauerField;
        
        private string beteiligungArtField;
        
        private System.Nullable<decimal> beteiligungProzentField;
        
        private bool beteiligungProzentFieldSpecified;
        
        private System.Nullable<decimal> beteiligungBetragField;
        
        private bool beteiligungBetragFieldSpecified;
        
        private System.Nullable<decimal> eingezahltesKapitalField;
        
        private bool eingezahltesKapitalFieldSpecified;
        
        private byte istGesetzlicherVertreterField;
        
        private System.Nullable<decimal> proVertLiquidationserloesField;
        
        private bool proVertLiquidationserloesFieldSpecified;
        
        private string zeichnernummerField;
        
        private HistorieGesellschafter historieField;
        
        private System.Guid idField;
        
        private System.Guid gesellschaftIDField;
        
        private uint reihenfolgeField;
        
        private System.DateTime aenderungsTimestampField;
        
        private bool aenderungsTimestampFieldSpecified;

        private Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject _parent;

        private System.Collections.Generic.Dictionary<string, System.Collections.IList> collectionDictionary = new System.Collections.Generic.Dictionary<string, System.Collections.IList>();

        public BeziehungTypGesellschafter() {
            this.istGesetzlicherVertreterField = ((byte)(0));
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.AlphaNum, ShortHandExpression="WIJAHR", DeId="369", Description="Datenelement 369")]
        [Torderel.Framework.Dataelements.DataelementAttribute(369, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.ComponentModel.TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string Besitzdauer {
            get {
                return this.besitzdauerField;
            }
            set {
                if (value != Besitzdauer) {
                    ManageObjectState(AktionArt.Aendern, false);
                    this.besitzdauerField = value;
                    NotifyPropertyChanged("Besitzdauer");
                }
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.CodeInt, ShortHandExpression="BETART", DeId="2348", Description="Datenelement 2348")]
        [Torderel.Framework.Dataelements.DataelementAttribute(2348, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.ComponentModel.TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string BeteiligungArt {
            get {
                return this.beteiligungArtField;
            }
            set {
                if (value != BeteiligungArt) {
                    ManageObjectState(AktionArt.Aendern, false);
                    this.beteiligungArtField = value;
                    NotifyPropertyChanged("BeteiligungArt");
                }
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.CodeInt, ShortHandExpression="PROZR3_6", DeId="2770", Description="Datenelement 2770")]
        [Torderel.Framework.Dataelements.DataelementAttribute(2770, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.ComponentModel.TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public System.Nullable<decimal> BeteiligungProzent {
            get {
                return this.beteiligungProzentField;
            }
            set {
                if ((System.Nullable<decimal>.Equals(value, BeteiligungProzent) == false)) {
                    ManageObjectState(AktionArt.Aendern, false);
                    this.beteiligungProzentField = value;
                    NotifyPropertyChanged("BeteiligungProzent");
                }
                this.BeteiligungProzentSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BeteiligungProzentSpecified {
            get {
                return this.beteiligungProzentFieldSpecified;
            }
            set {
                this.beteiligungProzentFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.CodeInt, ShortHandExpression="WERT10_2", DeId="856", Description="Datenelement 856")]
        [Torderel.Framework.Dataelements.DataelementAttribute(856, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.ComponentModel.TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public System.Nullable<decimal> BeteiligungBetrag {
            get {
                return this.beteiligungBetragField;
            }
            set {
                if ((System.Nullable<decimal>.Equals(value, BeteiligungBetrag) == false)) {
                    ManageObjectState(AktionArt.Aendern, false);
                    this.beteiligungBetragField = value;
                    NotifyPropertyChanged("BeteiligungBetrag");
                }
                this.BeteiligungBetragSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BeteiligungBetragSpecified {
            get {
                return this.beteiligungBetragFieldSpecified;
            }
            set {
                this.beteiligungBetragFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.CodeInt, ShortHandExpression="WERT10_2", DeId="856", Description="Datenelement 856")]
        [Torderel.Framework.Dataelements.DataelementAttribute(856, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.ComponentModel.TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public System.Nullable<decimal> EingezahltesKapital {
            get {
                return this.eingezahltesKapitalField;
            }
            set {
                if ((System.Nullable<decimal>.Equals(value, EingezahltesKapital) == false)) {
                    ManageObjectState(AktionArt.Aendern, false);
                    this.eingezahltesKapitalField = value;
                    NotifyPropertyChanged("EingezahltesKapital");
                }
                this.EingezahltesKapitalSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EingezahltesKapitalSpecified {
            get {
                return this.eingezahltesKapitalFieldSpecified;
            }
            set {
                this.eingezahltesKapitalFieldSpecified = value;
            }
        }
        
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.CodeText, ShortHandExpression="BOOL", DeId="2328", Description="Datenelement 2328")]
        [Torderel.Framework.Dataelements.DataelementAttribute(2328, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.ComponentModel.TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public byte IstGesetzlicherVertreter {
            get {
                return this.istGesetzlicherVertreterField;
            }
            set {
                if ((value != IstGesetzlicherVertreter)) {
                    ManageObjectState(AktionArt.Aendern, false);
                    this.istGesetzlicherVertreterField = value;
                    NotifyPropertyChanged("IstGesetzlicherVertreter");
                }
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.CodeInt, ShortHandExpression="PROZR3_4", DeId="854", Description="Datenelement 854")]
        [Torderel.Framework.Dataelements.DataelementAttribute(854, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.ComponentModel.TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public System.Nullable<decimal> ProVertLiquidationserloes {
            get {
                return this.proVertLiquidationserloesField;
            }
            set {
                if ((System.Nullable<decimal>.Equals(value, ProVertLiquidationserloes) == false)) {
                    ManageObjectState(AktionArt.Aendern, false);
                    this.proVertLiquidationserloesField = value;
                    NotifyPropertyChanged("ProVertLiquidationserloes");
                }
                this.ProVertLiquidationserloesSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ProVertLiquidationserloesSpecified {
            get {
                return this.proVertLiquidationserloesFieldSpecified;
            }
            set {
                this.proVertLiquidationserloesFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.AlphaNum, ShortHandExpression="VERTNR", DeId="1198", Description="Datenelement 1198")]
        [Torderel.Framework.Dataelements.DataelementAttribute(1198, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.ComponentModel.TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string Zeichnernummer {
            get {
                return this.zeichnernummerField;
            }
            set {
                if (value != Zeichnernummer) {
                    ManageObjectState(AktionArt.Aendern, false);
                    this.zeichnernummerField = value;
                    NotifyPropertyChanged("Zeichnernummer");
                }
            }
        }
        
        public HistorieGesellschafter Historie {
            get {
                return this.historieField;
            }
            set {
                this.historieField = value;
                if (value!=null) {
                    ManageObjectState(AktionArt.Aendern, false);
                    value.Parent = this;
                }
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IDSpecified {
            get {
                return (ID != System.Guid.Empty);
            }
            set {
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.CodeText, ShortHandExpression="GUID", DeId="2358", Description="Datenelement 2358")]
        [Torderel.Framework.Dataelements.DataelementAttribute(2358, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        public System.Guid ID {
            get {
                return this.idField;
            }
            set {
                if ((value != ID)) {
                    ManageObjectState(AktionArt.Aendern, false);
                    this.idField = value;
                    NotifyPropertyChanged("ID");
                }
                IDSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsGesellschafterDefined {
            get {
                return ID != System.Guid.Empty;
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GesellschaftIDSpecified {
            get {
                return (GesellschaftID != System.Guid.Empty);
            }
            set {
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.CodeText, ShortHandExpression="GUID", DeId="2358", Description="Datenelement 2358")]
        [Torderel.Framework.Dataelements.DataelementAttribute(2358, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        public System.Guid GesellschaftID {
            get {
                return this.gesellschaftIDField;
            }
            set {
                if ((value != GesellschaftID)) {
                    ManageObjectState(AktionArt.Aendern, false);
                    this.gesellschaftIDField = value;
                    NotifyPropertyChanged("GesellschaftID");
                }
                GesellschaftIDSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsUnternehmenDefined {
            get {
                return GesellschaftID != System.Guid.Empty;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.CodeText, ShortHandExpression="IDNR", DeId="243", Description="Datenelement 243")]
        [Torderel.Framework.Dataelements.DataelementAttribute(243, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.ComponentModel.TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public uint Reihenfolge {
            get {
                return this.reihenfolgeField;
            }
            set {
                if ((value != Reihenfolge)) {
                    ManageObjectState(AktionArt.Aendern, false);
                    this.reihenfolgeField = value;
                    NotifyPropertyChanged("Reihenfolge");
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.AlphaNum, ShortHandExpression="TIME_S", DeId="692", Description="Datenelement 692")]
        [Torderel.Framework.Dataelements.DataelementAttribute(692, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.ComponentModel.TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public System.DateTime AenderungsTimestamp {
            get {
                return this.aenderungsTimestampField;
            }
            set {
                if ((value != AenderungsTimestamp)) {
                    ManageObjectState(AktionArt.Aendern, false);
                    this.aenderungsTimestampField = value;
                    NotifyPropertyChanged("AenderungsTimestamp");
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
        
        [System.Xml.Serialization.XmlIgnore()]
        [System.ComponentModel.Browsable(false)]
        public virtual Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject Parent {
            get {
                return _parent;
            }
            set {
                _parent = value;
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        public PersonTyp GetPersonByID(){
            if (ID == System.Guid.Empty){
                return null;
            }
            if (Parent == null) {
                return null;
            }
            return ((PersonTypCollection)Parent.GetCollection("PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.PersonTyp")).GetByID(ID);
        }
        
        public UnternehmenTyp GetUnternehmenByID(){
            if (ID == System.Guid.Empty){
                return null;
            }
            if (Parent == null) {
                return null;
            }
            return ((UnternehmenTypCollection)Parent.GetCollection("PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.UnternehmenTyp")).GetByID(ID);
        }
        
        public UnternehmenTyp GetUnternehmenByGesellschaftID(){
            if (GesellschaftID == System.Guid.Empty){
                return null;
            }
            if (Parent == null) {
                return null;
            }
            return ((UnternehmenTypCollection)Parent.GetCollection("PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.UnternehmenTyp")).GetByID(GesellschaftID);
        }
        
        public virtual System.Collections.IList GetCollection(string key)
        {
            return SddHelper.GetCollection(this, collectionDictionary, key);
        }

        public virtual void AddCollection(string key, System.Collections.IList collection)
        {
            if (!collectionDictionary.ContainsKey(key))
                collectionDictionary.Add(key, collection);
        }

        public virtual void NotifyPropertyChanged(string info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(info));
            }
        }

        public virtual void ManageObjectState(AktionArt typ, bool undo)
        {
            SddHelper.SetAction(typ, undo, this);
        }
        
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.torderel.de/SDD/v01_2", TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.BeziehungTypGesetzlicherVertreter")]
    [System.ComponentModel.TypeDescriptionProviderAttribute(typeof(Torderel.Sdd.BusinessCore.Interfaces.TypeDescription.SddHyperTypeDescriptionProvider))]
    [Torderel.Framework.Validation.ValidationKeyAttribute("PeldeRel.Pea.PlugIn.Sdd.Data.BeziehungTypGesetzlicherVertreter")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlSerializerAssemblyAttribute()]
    public class BeziehungTypGesetzlicherVertreter : Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject, System.ComponentModel.INotifyPropertyChanged {

        private object itemField;

        private System.Guid idField;

        private Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject _parent;

        private System.Collections.Generic.Dictionary<string, System.Collections.IList> collectionDictionary = new System.Collections.Generic.Dictionary<string, System.Collections.IList>();

        public BeziehungTypGesetzlicherVertreter() {
        }

        [System.Xml.Serialization.XmlElementAttribute("VertreteneNatuerlichePerson", typeof(BeziehungTypGesetzlicherVertreterVertreteneNatuerlichePerson))]
        [System.Xml.Serialization.XmlElementAttribute("VertretenesUnternehmen", typeof(BeziehungTypGesetzlicherVertreterVertretenesUnternehmen))]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                if (value != Item) {
                    ManageObjectState(AktionArt.Aendern, false);
                    this.itemField = value;
                    if (value != null && typeof(BeziehungTypGesetzlicherVertreterVertreteneNatuerlichePerson) == value.GetType()) {                        
                        ((BeziehungTypGesetzlicherVertreterVertreteneNatuerlichePerson)value).Parent = this;
                    }
                    if (value != null && typeof(BeziehungTypGesetzlicherVertreterVertretenesUnternehmen) == value.GetType()) {                        
                        ((BeziehungTypGesetzlicherVertreterVertretenesUnternehmen)value).Parent = this;
                    }
                    NotifyPropertyChanged("Item");
                }
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IDSpecified {
            get {
                return (ID != System.Guid.Empty);
            }
            set {
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.CodeText, ShortHandExpression="GUID", DeId="2358", Description="Datenelement 2358")]
        [Torderel.Framework.Dataelements.DataelementAttribute(2358, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        public System.Guid ID {
            get {
                return this.idField;
            }
            set {
                if ((value != ID)) {
                    ManageObjectState(AktionArt.Aendern, false);
                    this.idField = value;
                    NotifyPropertyChanged("ID");
                }
                IDSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsGesetzlicherVertreterDefined {
            get {
                return ID != System.Guid.Empty;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public BeziehungTypGesetzlicherVertreterVertreteneNatuerlichePerson VertreteneNatuerlichePerson {
            get {
                if(Item != null && typeof(BeziehungTypGesetzlicherVertreterVertreteneNatuerlichePerson) == Item.GetType()){
                    return (BeziehungTypGesetzlicherVertreterVertreteneNatuerlichePerson)Item;
                }
                return null;
            }
            set {
                Item = value;
                if (value!=null) {
                    ManageObjectState(AktionArt.Aendern, false);
                    value.Parent = this;
                }
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public BeziehungTypGesetzlicherVertreterVertretenesUnternehmen VertretenesUnternehmen {
            get {
                if(Item != null && typeof(BeziehungTypGesetzlicherVertreterVertretenesUnternehmen) == Item.GetType()){
                    return (BeziehungTypGesetzlicherVertreterVertretenesUnternehmen)Item;
                }
                return null;
            }
            set {
                Item = value;
                if (value!=null) {
                    ManageObjectState(AktionArt.Aendern, false);
                    value.Parent = this;
                }
            }
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        [System.ComponentModel.Browsable(false)]
        public virtual Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject Parent {
            get {
                return _parent;
            }
            set {
                _parent = value;
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        public PersonTyp GetPersonByID(){
            if (ID == System.Guid.Empty){
                return null;
            }
            if (Parent == null) {
                return null;
            }
            return ((PersonTypCollection)Parent.GetCollection("PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.PersonTyp")).GetByID(ID);
        }
        
        public UnternehmenTyp GetUnternehmenByID(){
            if (ID == System.Guid.Empty){
                return null;
            }
            if (Parent == null) {
                return null;
            }
            return ((UnternehmenTypCollection)Parent.GetCollection("PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.UnternehmenTyp")).GetByID(ID);
        }
        
        public virtual System.Collections.IList GetCollection(string key)
        {
            return SddHelper.GetCollection(this, collectionDictionary, key);
        }

        public virtual void AddCollection(string key, System.Collections.IList collection)
        {
            if (!collectionDictionary.ContainsKey(key))
                collectionDictionary.Add(key, collection);
        }

        public virtual void NotifyPropertyChanged(string info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(info));
            }
        }

        public virtual void ManageObjectState(AktionArt typ, bool undo)
        {
            SddHelper.SetAction(typ, undo, this);
        }        
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.torderel.de/SDD/v01_2", TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.BeziehungTypGesetzlicherVertreterVertreteneNatuerlichePe" +
        "rson")]
    [System.ComponentModel.TypeDescriptionProviderAttribute(typeof(Torderel.Sdd.BusinessCore.Interfaces.TypeDescription.SddHyperTypeDescriptionProvider))]
    [Torderel.Framework.Validation.ValidationKeyAttribute("PeldeRel.Pea.PlugIn.Sdd.Data.BeziehungTypGesetzlicherVertreterVertreteneNatuerlich" +
        "ePerson")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlSerializerAssemblyAttribute()]
    public class BeziehungTypGesetzlicherVertreterVertreteneNatuerlichePerson : Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject, System.ComponentModel.INotifyPropertyChanged {

        private System.Guid idField;

        private Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject _parent;

        private System.Collections.Generic.Dictionary<string, System.Collections.IList> collectionDictionary = new System.Collections.Generic.Dictionary<string, System.Collections.IList>();

        public BeziehungTypGesetzlicherVertreterVertreteneNatuerlichePerson() {
        }

        [System.ComponentModel.Browsable(false)]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IDSpecified {
            get {
                return (ID != System.Guid.Empty);
            }
            set {
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.CodeText, ShortHandExpression="GUID", DeId="2358", Description="Datenelement 2358")]
        [Torderel.Framework.Dataelements.DataelementAttribute(2358, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        public System.Guid ID {
            get {
                return this.idField;
            }
            set {
                if ((value != ID)) {
                    ManageObjectState(AktionArt.Aendern, false);
                    this.idField = value;
                    NotifyPropertyChanged("ID");
                }
                IDSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsVertreteneNatuerlichePersonDefined {
            get {
                return ID != System.Guid.Empty;
            }
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        [System.ComponentModel.Browsable(false)]
        public virtual Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject Parent {
            get {
                return _parent;
            }
            set {
                _parent = value;
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        public PersonTyp GetPersonByID(){
            if (ID == System.Guid.Empty){
                return null;
            }
            if (Parent == null) {
                return null;
            }
            return ((PersonTypCollection)Parent.GetCollection("PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.PersonTyp")).GetByID(ID);
        }
        
        public virtual System.Collections.IList GetCollection(string key)
        {
            return SddHelper.GetCollection(this, collectionDictionary, key);
        }

        public virtual void AddCollection(string key, System.Collections.IList collection)
        {
            if (!collectionDictionary.ContainsKey(key))
                collectionDictionary.Add(key, collection);
        }

        public virtual void NotifyPropertyChanged(string info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(info));
            }
        }

        public virtual void ManageObjectState(AktionArt typ, bool undo)
        {
            SddHelper.SetAction(typ, undo, this);
        }        
    }
}
