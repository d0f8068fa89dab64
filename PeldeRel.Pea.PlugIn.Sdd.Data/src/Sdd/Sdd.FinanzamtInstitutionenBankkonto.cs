namespace PeldeRel.Pea.PlugIn.Sdd.Data.Sdd {
    using Torderel.Sdd.BusinessCore.Interfaces.DataObjects;
    using Torderel.Sdd.BusinessCore.Interfaces.TypeDescription;
    using Torderel.Framework.Dataelements;
    using System.Xml.Serialization;
    using Torderel.Framework.Validation;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.FinanzamtTyp", Namespace = "http://xml.torderel.de/SDD/v01_2")]
    [System.ComponentModel.TypeDescriptionProvider(typeof(SddHyperTypeDescriptionProvider))]
    [ValidationKey("PeldeRel.Pea.PlugIn.Sdd.Data.FinanzamtTyp")]
    [System.Xml.Serialization.XmlSerializerAssemblyAttribute()]
    public class FinanzamtTyp: IDataObject, System.ComponentModel.INotifyPropertyChanged, System.ICloneable, System.ComponentModel.IEditableObject, IDeleteableObject {
        
        private InstitutionsBankkontoTypCollection institutionsBankkontenField;
        
        private System.Guid idField;

        private ulong nummerField;

        private string landField;
        
        private IDataObject _parent;
        
        private FinanzamtTyp _clone;
        
        [System.Xml.Serialization.XmlArrayItemAttribute("InstitutionsBankkonto", IsNullable=false)]
        public InstitutionsBankkontoTypCollection InstitutionsBankkonten {
            get {
                return this.institutionsBankkontenField;
            }
            set {
                this.institutionsBankkontenField = value;
                if ((value != null)) {
                    this.ManageObjectState(AktionArt.Aendern, false);
                    value.Parent = this;
                }
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.BrowsableAttribute(false)]
        public bool IDSpecified {
            get {
                return (this.ID != System.Guid.Empty);
            }
            set {}
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [SddFieldInfo(Style=SddFieldStyleEnum.IDREF, ShortHandExpression="GUID", DeId="2358", Description="Datenelement 2358")]
        [Dataelement(2358, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        public System.Guid ID {
            get {
                return this.idField;
            }
            set {
                if ((value != this.ID)) {
                    this.ManageObjectState(AktionArt.Aendern, false);
                    this.idField = value;
                    this.NotifyPropertyChanged("ID");
                }
                this.IDSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [SddFieldInfo(Style=SddFieldStyleEnum.IDREF, ShortHandExpression="ID10", DeId="1826", Description="Datenelement 1826")]
        [Dataelement(1826, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.ComponentModel.TypeConverter(typeof(DataelementValueTypeConverter))]
        public ulong Nummer {
            get {
                return this.nummerField;
            }
            set {
                if ((value != this.Nummer)) {
                    this.ManageObjectState(AktionArt.Aendern, false);
                    this.nummerField = value;
                    this.NotifyPropertyChanged("Nummer");
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [SddFieldInfo(Style=SddFieldStyleEnum.IDREF, ShortHandExpression="NATISO", DeId="2119", Description="Datenelement 2119")]
        [Dataelement(2119, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.ComponentModel.TypeConverter(typeof(DataelementValueTypeConverter))]
        public string Land {
            get {
                return this.landField;
            }
            set {
                if ((value != this.Land)) {
                    this.ManageObjectState(AktionArt.Aendern, false);
                    this.landField = value;
                    this.NotifyPropertyChanged("Land");
                }
            }
        }

        /// <summary>Symbolische Referenz auf das übergeordnetes Objekt (z.B. 'Parent')</summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.Browsable(false)]
        public virtual IDataObject Parent {
            get {
                return _parent;
            }
            set {
                _parent = value;
            }
        }

        /// <summary>Tritt ein, nachdem der Wert einer Eigenschaft geändert wurde.</summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        private System.Collections.Generic.Dictionary<string, System.Collections.IList> collectionDictionary = new System.Collections.Generic.Dictionary<string, System.Collections.IList>();

        /// <summary>
        /// Holt eine Collection, die durch den Key zugeordnet wird
        /// </summary>
        public virtual System.Collections.IList GetCollection(string key) {
            return SddHelper.GetCollection(this, collectionDictionary, key);
        }

        /// <summary>
        /// Fügt eine Collection dem Dictionary hinzu, die durch den Key zugeordnet wird
        /// </summary>
        public virtual void AddCollection(string key, System.Collections.IList collection) {
            if (!collectionDictionary.ContainsKey(key)) {
                collectionDictionary.Add(key, collection);
            }
        }

        /// <summary>Triggert das PropertyChanged Event</summary>
        public virtual void NotifyPropertyChanged(string info) {
            if ((this.PropertyChanged != null)) {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(info));
            }
        }

        /// <summary>
        /// Erstellt eine Kopie vom akuellen Objekt
        /// </summary>
        public virtual object Clone() {
            if(_clone==null)
            {
                return SddHelper.Clone(this);
            }
            return _clone;
        }

        /// <summary>Startet eine Transaktion</summary>
        public virtual void BeginEdit() {
            if(_clone==null)
                _clone = (FinanzamtTyp)this.Clone();
        }

        /// <summary>Schließt eine Transaktion ab</summary>
        public virtual void EndEdit() {
            _clone = null;
        }

        /// <summary>Kehrt das Objekt in seinen Status vor der Transaktion zurück</summary>
        public virtual void CancelEdit() {
            SddHelper.Copy(_clone, this);
            _clone = null;
            this.ManageObjectState(AktionArt.Aendern, true);
        }

        /// <summary>Verwaltet den Objektstatus</summary>
        public virtual void ManageObjectState(AktionArt typ, bool undo) {
            SddHelper.SetAction(typ, undo, this);
        }

        /// <summary>Löscht das Objekt</summary>
        public virtual void Delete() {
            System.Collections.IList c = this.GetCollection(typeof(FinanzamtTyp).FullName);
            if ((c != null)) {
                c.Remove(this);
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.InstitutionenTyp", Namespace = "http://xml.torderel.de/SDD/v01_2")]
    [System.ComponentModel.TypeDescriptionProvider(typeof(SddHyperTypeDescriptionProvider))]
    [ValidationKey("PeldeRel.Pea.PlugIn.Sdd.Data.InstitutionenTyp")]
    [System.Xml.Serialization.XmlSerializerAssemblyAttribute()]
    public class InstitutionenTyp: IDataObject, System.ComponentModel.INotifyPropertyChanged, System.ICloneable, System.ComponentModel.IEditableObject, IDeleteableObject {
        
        private FinanzamtTypCollection finanzaemterField;
        
        private BankTypCollection bankenField;
        
        private FilialeTypCollection filialenField;
        
        private GemeindeTypCollection gemeindenField;
        
        private SchadensversicherungsTypCollection schadensversicherungenField;
        
        private IDataObject _parent;
        
        private InstitutionenTyp _clone;
        
        [System.Xml.Serialization.XmlArrayItemAttribute("Finanzamt", IsNullable=false)]
        public FinanzamtTypCollection Finanzaemter {
            get {
                return this.finanzaemterField;
            }
            set {
                this.finanzaemterField = value;
                if ((value != null)) {
                    this.ManageObjectState(AktionArt.Aendern, false);
                    value.Parent = this;
                }
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("Bank", IsNullable=false)]
        public BankTypCollection Banken {
            get {
                return this.bankenField;
            }
            set {
                this.bankenField = value;
                if ((value != null)) {
                    this.ManageObjectState(AktionArt.Aendern, false);
                    value.Parent = this;
                }
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("Filiale", IsNullable=false)]
        public FilialeTypCollection Filialen {
            get {
                return this.filialenField;
            }
            set {
                this.filialenField = value;
                if ((value != null)) {
                    this.ManageObjectState(AktionArt.Aendern, false);
                    value.Parent = this;
                }
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("Gemeinde", IsNullable=false)]
        public GemeindeTypCollection Gemeinden {
            get {
                return this.gemeindenField;
            }
            set {
                this.gemeindenField = value;
                if ((value != null)) {
                    this.ManageObjectState(AktionArt.Aendern, false);
                    value.Parent = this;
                }
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("Schadensversicherung", IsNullable=false)]
        public SchadensversicherungsTypCollection Schadensversicherungen {
            get {
                return this.schadensversicherungenField;
            }
            set {
                this.schadensversicherungenField = value;
                if ((value != null)) {
                    this.ManageObjectState(AktionArt.Aendern, false);
                    value.Parent = this;
                }
            }
        }

        /// <summary>Symbolische Referenz auf das übergeordnetes Objekt (z.B. 'Parent')</summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.Browsable(false)]
        public virtual IDataObject Parent {
            get {
                return _parent;
            }
            set {
                _parent = value;
            }
        }

        /// <summary>Tritt ein, nachdem der Wert einer Eigenschaft geändert wurde.</summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        private System.Collections.Generic.Dictionary<string, System.Collections.IList> collectionDictionary = new System.Collections.Generic.Dictionary<string, System.Collections.IList>();

        /// <summary>
        /// Holt eine Collection, die durch den Key zugeordnet wird
        /// </summary>
        public virtual System.Collections.IList GetCollection(string key) {
            return SddHelper.GetCollection(this, collectionDictionary, key);
        }

        /// <summary>
        /// Fügt eine Collection dem Dictionary hinzu, die durch den Key zugeordnet wird
        /// </summary>
        public virtual void AddCollection(string key, System.Collections.IList collection) {
            if (!collectionDictionary.ContainsKey(key)) {
                collectionDictionary.Add(key, collection);
            }
        }

        /// <summary>Triggert das PropertyChanged Event</summary>
        public virtual void NotifyPropertyChanged(string info) {
            if ((this.PropertyChanged != null)) {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(info));
            }
        }

        /// <summary>
        /// Erstellt eine Kopie vom akuellen Objekt
        /// </summary>
        public virtual object Clone() {
            if(_clone==null)
            {
                return SddHelper.Clone(this);
            }
            return _clone;
        }

        /// <summary>Startet eine Transaktion</summary>
        public virtual void BeginEdit() {
            if(_clone==null)
                _clone = (InstitutionenTyp)this.Clone();
        }

        /// <summary>Schließt eine Transaktion ab</summary>
        public virtual void EndEdit() {
            _clone = null;
        }

        /// <summary>Kehrt das Objekt in seinen Status vor der Transaktion zurück</summary>
        public virtual void CancelEdit() {
            SddHelper.Copy(_clone, this);
            _clone = null;
            this.ManageObjectState(AktionArt.Aendern, true);
        }

        /// <summary>Verwaltet den Objektstatus</summary>
        public virtual void ManageObjectState(AktionArt typ, bool undo) {
            SddHelper.SetAction(typ, undo, this);
        }

        /// <summary>Löscht das Objekt</summary>
        public virtual void Delete() {
            System.Collections.IList c = this.GetCollection(typeof(InstitutionenTyp).FullName);
            if ((c != null)) {
                c.Remove(this);
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.BankkontoTyp", Namespace = "http://xml.torderel.de/SDD/v01_2")]
    [System.ComponentModel.TypeDescriptionProvider(typeof(SddHyperTypeDescriptionProvider))]
    [ValidationKey("PeldeRel.Pea.PlugIn.Sdd.Data.BankkontoTyp")]
    [System.Xml.Serialization.XmlSerializerAssemblyAttribute()]
    public class BankkontoTyp: IDataObject, System.ComponentModel.INotifyPropertyChanged, System.ICloneable, System.ComponentModel.IEditableObject, IDeleteableObject {
        
        private string kontonummerField;
        
        private string iBANField;
        
        private byte iBANkorrektField;

        private string notizField;

        private string bezeichnungField;
        
        private System.Nullable<System.DateTime> datumVonField;
        
        private bool datumVonFieldSpecified;
        
        private System.Nullable<System.DateTime> datumBisField;
        
        private bool datumBisFieldSpecified;
        
        private BankkontoTypZusatzdaten zusatzdatenField;
        
        private BankkontoTypZinssaetze zinssaetzeField;
        
        private BankkontoTypBank bankField;
        
        private HistorieBankkonto historieField;
        
        private System.Guid idField;
        
        private System.DateTime aenderungsTimestampField;
        
        private bool aenderungsTimestampFieldSpecified;
        
        private IDataObject _parent;
        
        private BankkontoTyp _clone;

        public BankkontoTyp() {
            this.iBANkorrektField = ((byte)(0));
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [SddFieldInfo(Style=SddFieldStyleEnum.COMPOSITE, ShortHandExpression="BKKTOINT", DeId="2125", Description="Datenelement 2125")]
        [Dataelement(2125, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.ComponentModel.TypeConverter(typeof(DataelementValueTypeConverter))]
        public string Kontonummer {
            get {
                return this.kontonummerField;
            }
            set {
                if ((value != this.Kontonummer)) {
                    this.ManageObjectState(AktionArt.Aendern, false);
                    this.kontonummerField = value;
                    this.NotifyPropertyChanged("Kontonummer");
                }
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [SddFieldInfo(Style=SddFieldStyleEnum.COMPOSITE, ShortHandExpression="IBAN", DeId="2126", Description="Datenelement 2126")]
        [Dataelement(2126, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.ComponentModel.TypeConverter(typeof(DataelementValueTypeConverter))]
        public string IBAN {
            get {
                return this.iBANField;
            }
            set {
                if ((value != this.IBAN)) {
                    this.ManageObjectState(AktionArt.Aendern, false);
                    this.iBANField = value;
                    this.NotifyPropertyChanged("IBAN");
                }
            }
        }
        
        [SddFieldInfo(Style=SddFieldStyleEnum.COMPOSITE, ShortHandExpression="BOOL", DeId="2328", Description="Datenelement 2328")]
        [Dataelement(2328, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.ComponentModel.TypeConverter(typeof(DataelementValueTypeConverter))]
        public byte IBANkorrekt {
            get {
                return this.iBANkorrektField;
            }
            set {
                if ((value != this.IBANkorrekt)) {
                    this.ManageObjectState(AktionArt.Aendern, false);
                    this.iBANkorrektField = value;
                    this.NotifyPropertyChanged("IBANkorrekt");
                }
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [SddFieldInfo(Style=SddFieldStyleEnum.COMPOSITE, ShortHandExpression="BEM40", DeId="476", Description="Datenelement 476")]
        [Dataelement(476, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.ComponentModel.TypeConverter(typeof(DataelementValueTypeConverter))]
        public string Notiz {
            get {
                return this.notizField;
            }
            set {
                if ((value != this.Notiz)) {
                    this.ManageObjectState(AktionArt.Aendern, false);
                    this.notizField = value;
                    this.NotifyPropertyChanged("Notiz");
                }
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [SddFieldInfo(Style=SddFieldStyleEnum.COMPOSITE, ShortHandExpression="KONTOBEZ", DeId="2752", Description="Datenelement 2752")]
        [Dataelement(2752, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.ComponentModel.TypeConverter(typeof(DataelementValueTypeConverter))]
        public string Bezeichnung {
            get {
                return this.bezeichnungField;
            }
            set {
                if ((value != this.Bezeichnung)) {
                    this.ManageObjectState(AktionArt.Aendern, false);
                    this.bezeichnungField = value;
                    this.NotifyPropertyChanged("Bezeichnung");
                }
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", IsNullable=true)]
        [SddFieldInfo(Style=SddFieldStyleEnum.COMPOSITE, ShortHandExpression="DAT", DeId="12", Description="Datenelement 12")]
        [Dataelement(12, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.ComponentModel.TypeConverter(typeof(DataelementValueTypeConverter))]
        public System.Nullable<System.DateTime> DatumVon {
            get {
                return this.datumVonField;
            }
            set {
                if ((value != this.DatumVon)) {
                    this.ManageObjectState(AktionArt.Aendern, false);
                    this.datumVonField = value;
                    this.NotifyPropertyChanged("DatumVon");
                }
                this.DatumVonSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DatumVonSpecified {
            get {
                return this.datumVonFieldSpecified;
            }
            set {
                this.datumVonFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", IsNullable=true)]
        [SddFieldInfo(Style=SddFieldStyleEnum.COMPOSITE, ShortHandExpression="DAT", DeId="12", Description="Datenelement 12")]
        [Dataelement(12, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.ComponentModel.TypeConverter(typeof(DataelementValueTypeConverter))]
        public System.Nullable<System.DateTime> DatumBis {
            get {
                return this.datumBisField;
            }
            set {
                if ((value != this.DatumBis)) {
                    this.ManageObjectState(AktionArt.Aendern, false);
                    this.datumBisField = value;
                    this.NotifyPropertyChanged("DatumBis");
                }
                this.DatumBisSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DatumBisSpecified {
            get {
                return this.datumBisFieldSpecified;
            }
            set {
                this.datumBisFieldSpecified = value;
            }
        }
        
        public BankkontoTypZusatzdaten Zusatzdaten {
            get {
                return this.zusatzdatenField;
            }
            set {
                this.zusatzdatenField = value;
                if ((value != null)) {
                    this.ManageObjectState(AktionArt.Aendern, false);
                    value.Parent = this;
                }
            }
        }
        
        public BankkontoTypZinssaetze Zinssaetze {
            get {
                return this.zinssaetzeField;
            }
            set {
                this.zinssaetzeField = value;
                if ((value != null)) {
                    this.ManageObjectState(AktionArt.Aendern, false);
                    value.Parent = this;
                }
            }
        }
        
        public BankkontoTypBank Bank {
            get {
                return this.bankField;
            }
            set {
                this.bankField = value;
                if ((value != null)) {
                    this.ManageObjectState(AktionArt.Aendern, false);
                    value.Parent = this;
                }
            }
        }
        
        public HistorieBankkonto Historie {
            get {
                return this.historieField;
            }
            set {
                this.historieField = value;
                if ((value != null)) {
                    this.ManageObjectState(AktionArt.Aendern, false);
                    value.Parent = this;
                }
            }
        }
        
        [System.ComponentModel.BrowsableAttribute(false)]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IDSpecified {
            get {
                return (this.ID != System.Guid.Empty);
            }
            set {}
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [SddFieldInfo(Style=SddFieldStyleEnum.IDREF, ShortHandExpression="GUID", DeId="2358", Description="Datenelement 2358")]
        [Dataelement(2358, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        public System.Guid ID {
            get {
                return this.idField;
            }
            set {
                if ((value != this.ID)) {
                    this.ManageObjectState(AktionArt.Aendern, false);
                    this.idField = value;
                    this.NotifyPropertyChanged("ID");
                }
                this.IDSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [SddFieldInfo(Style=SddFieldStyleEnum.COMPOSITE, ShortHandExpression="TIME_S", DeId="692", Description="Datenelement 692")]
        [Dataelement(692, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.ComponentModel.TypeConverter(typeof(DataelementValueTypeConverter))]
        public System.DateTime AenderungsTimestamp {
            get {
                return this.aenderungsTimestampField;
            }
            set {
                if ((value != this.AenderungsTimestamp)) {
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

        /// <summary>Symbolische Referenz auf das übergeordnetes Objekt (z.B. 'Parent')</summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.Browsable(false)]
        public virtual IDataObject Parent {
            get {
                return _parent;
            }
            set {
                _parent = value;
            }
        }

        /// <summary>Tritt ein, nachdem der Wert einer Eigenschaft geändert wurde.</summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        private System.Collections.Generic.Dictionary<string, System.Collections.IList> collectionDictionary = new System.Collections.Generic.Dictionary<string, System.Collections.IList>();

        /// <summary>
        /// Holt eine Collection, die durch den Key zugeordnet wird
        /// </summary>
        public virtual System.Collections.IList GetCollection(string key){
            return SddHelper.GetCollection(this, collectionDictionary, key);
        }

        /// <summary>
        /// Fügt eine Collection dem Dictionary hinzu, die durch den Key zugeordnet wird
        /// </summary>
        public virtual void AddCollection(string key, System.Collections.IList collection){
            if (!collectionDictionary.ContainsKey(key)) {
                collectionDictionary.Add(key, collection);
            }
        }

        /// <summary>Triggert das PropertyChanged Event</summary>
        public virtual void NotifyPropertyChanged(string info) {
            if ((this.PropertyChanged != null)) {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(info));
            }
        }

        /// <summary>
        /// Erstellt eine Kopie vom akuellen Objekt
        /// </summary>
        public virtual object Clone() {
            if(_clone==null)
            {
                return SddHelper.Clone(this);
            }
            return _clone;
        }

        /// <summary>Startet eine Transaktion</summary>
        public virtual void BeginEdit() {
            if(_clone==null)
                _clone = (BankkontoTyp)this.Clone();
        }

        /// <summary>Schließt eine Transaktion ab</summary>
        public virtual void EndEdit() {
            _clone = null;
        }

        /// <summary>Kehrt das Objekt in seinen Status vor der Transaktion zurück</summary>
        public virtual void CancelEdit() {
            SddHelper.Copy(_clone, this);
            _clone = null;
            this.ManageObjectState(AktionArt.Aendern, true);
        }

        /// <summary>Verwaltet den Objektstatus</summary>
        public virtual void ManageObjectState(AktionArt typ, bool undo) {
            SddHelper.SetAction(typ, undo, this);
        }

        /// <summary>Löscht das Objekt</summary>
        public virtual void Delete() {
            System.Collections.IList c = this.GetCollection(typeof(BankkontoTyp).FullName);
            if ((c != null)) {
                c.Remove(this);
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.BankkontoTypZusatzdaten", Namespace = "http://xml.torderel.de/SDD/v01_2")]
    [System.ComponentModel.TypeDescriptionProvider(typeof(SddHyperTypeDescriptionProvider))]
    [ValidationKey("PeldeRel.Pea.PlugIn.Sdd.Data.BankkontoTypZusatzdaten")]
    [System.Xml.Serialization.XmlSerializerAssemblyAttribute()]
    public class BankkontoTypZusatzdaten: IDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        private string kundenNummerField;
        
        private string waehrungField;
        
        private System.Nullable<decimal> kreditlinieField;
        
        private bool kreditlinieFieldSpecified;
        
        private IDataObject _parent;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [SddFieldInfo(Style=SddFieldStyleEnum.COMPOSITE, ShortHandExpression="KDNRBANK", DeId="2753", Description="Datenelement 2753")]
        [Dataelement(2753, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.ComponentModel.TypeConverter(typeof(DataelementValueTypeConverter))]
        public string KundenNummer {
            get {
                return this.kundenNummerField;
            }
            set {
                if ((value != this.KundenNummer)) {
                    this.ManageObjectState(AktionArt.Aendern, false);
                    this.kundenNummerField = value;
                    this.NotifyPropertyChanged("KundenNummer");
                }
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [SddFieldInfo(Style=SddFieldStyleEnum.COMPOSITE, ShortHandExpression="WAEHRUNG_ISO", DeId="2719", Description="Datenelement 2719")]
        [Dataelement(2719, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.ComponentModel.TypeConverter(typeof(DataelementValueTypeConverter))]
        public string Waehrung {
            get {
                return this.waehrungField;
            }
            set {
                if ((value != this.Waehrung)) {
                    this.ManageObjectState(AktionArt.Aendern, false);
                    this.waehrungField = value;
                    this.NotifyPropertyChanged("Waehrung");
                }
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [SddFieldInfo(Style=SddFieldStyleEnum.FIXDECDIGITS, ShortHandExpression="WERT10_2", DeId="856", Description="Datenelement 856")]
        [Dataelement(856, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.ComponentModel.TypeConverter(typeof(DataelementValueTypeConverter))]
        public System.Nullable<decimal> Kreditlinie {
            get {
                return this.kreditlinieField;
            }
            set {
                if ((value != this.Kreditlinie)) {
                    this.ManageObjectState(AktionArt.Aendern, false);
                    this.kreditlinieField = value;
                    this.NotifyPropertyChanged("Kreditlinie");
                }

                this.KreditlinieSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KreditlinieSpecified {
            get {
                return this.kreditlinieFieldSpecified;
            }
            set {
                this.kreditlinieFieldSpecified = value;
            }
        }

        /// <summary>Symbolische Referenz auf das übergeordnetes Objekt (z.B. 'Parent')</summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.Browsable(false)]
        public virtual IDataObject Parent {
            get {
                return _parent;
            }
            set {
                _parent = value;
            }
        }

        /// <summary>Tritt ein, nachdem der Wert einer Eigenschaft geändert wurde.</summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        private System.Collections.Generic.Dictionary<string, System.Collections.IList> collectionDictionary = new System.Collections.Generic.Dictionary<string, System.Collections.IList>();

        /// <summary>
        /// Holt eine Collection, die durch den Key zugeordnet wird
        /// </summary>
        public virtual System.Collections.IList GetCollection(string key){
            return SddHelper.GetCollection(this, collectionDictionary, key);
        }

        /// <summary>
        /// Fügt eine Collection dem Dictionary hinzu, die durch den Key zugeordnet wird
        /// </summary>
        public virtual void AddCollection(string key, System.Collections.IList collection){
            if (!collectionDictionary.ContainsKey(key)) {
                collectionDictionary.Add(key, collection);
            }
        }

        /// <summary>Triggert das PropertyChanged Event</summary>
        public virtual void NotifyPropertyChanged(string info) {
            if ((this.PropertyChanged != null)) {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(info));
            }
        }

        /// <summary>Verwaltet den Objektstatus</summary>
        public virtual void ManageObjectState(AktionArt typ, bool undo) {
            SddHelper.SetAction(typ, undo, this);
        }
    }
}
