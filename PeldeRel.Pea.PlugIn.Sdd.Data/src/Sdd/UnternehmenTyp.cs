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
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlType(Namespace="http://xml.torderel.de/SDD/v01_2", TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.UnternehmenTyp")]
    [TypeDescriptionProvider(typeof(SddHyperTypeDescriptionProvider))]
    [ValidationKey("PeldeRel.Pea.PlugIn.Sdd.Data.UnternehmenTyp")]
    [XmlSerializerAssemblyAttribute()]
    public class UnternehmenTyp : AdressatTyp, INotifyPropertyChanged, ICloneable, IEditableObject, IDeleteableObject {
        private string unternehmensformField;
        private string unternehmensbezeichnungField;
        private string unternehmensgegenstandField;
        private UnternehmenTypZusaetzlicheBezeichnungen zusaetzlicheBezeichnungenField;
        private UnternehmenTypBetrieblicheDaten betrieblicheDatenField;
        private HistorieUnternehmen historieField;
        private UnternehmenTyp _clone = null;
        private Dictionary<string, System.Collections.IList> collectionDictionary = new Dictionary<string, System.Collections.IList>();

        /// <remarks/>
        [XmlElement(IsNullable=true)]
        [DataelementAttribute(((uint)(2107)), "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        [SddFieldInfo(Style=SddFieldStyleEnum.LongHand, ShortHandExpression="IDMA6", DeId="2107", Description="Datenelement 2107")]
        public string Unternehmensform {
            get {
                return this.unternehmensformField;
            }
            set {
                if ((value != this.Unternehmensform)) {
                    ManageObjectState(AktionArt.Aendern, false);
                    this.unternehmensformField = value;
                    NotifyPropertyChanged("Unternehmensform");
                }
            }
        }
        
        /// <remarks/>
        [DataelementAttribute(((uint)(2333)), "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        [SddFieldInfo(Style=SddFieldStyleEnum.CrossLanguage, ShortHandExpression="FA_IN", DeId="2333", Description="Datenelement 2333")]
        public string Unternehmensbezeichnung {
            get {
                return this.unternehmensbezeichnungField;
            }
            set {
                if ((value != this.Unternehmensbezeichnung)) {
                    ManageObjectState(AktionArt.Aendern, false);
                    this.unternehmensbezeichnungField = value;
                    NotifyPropertyChanged("Unternehmensbezeichnung");
                }
            }
        }
        
        /// <remarks/>
        [XmlElement(IsNullable=true)]
        [DataelementAttribute(((uint)(2374)), "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        [SddFieldInfo(Style=SddFieldStyleEnum.LongHand, ShortHandExpression="UNTG_IN", DeId="2374", Description="Datenelement 2374")]
        public string Unternehmensgegenstand {
            get {
                return this.unternehmensgegenstandField;
            }
            set {
                if ((value != this.Unternehmensgegenstand)) {
                    ManageObjectState(AktionArt.Aendern, false);
                    this.unternehmensgegenstandField = value;
                    NotifyPropertyChanged("Unternehmensgegenstand");
                }
            }
        }
        
        /// <remarks/>
        public UnternehmenTypZusaetzlicheBezeichnungen ZusaetzlicheBezeichnungen {
            get {
                return this.zusaetzlicheBezeichnungenField;
            }
            set {
                this.zusaetzlicheBezeichnungenField = value;
                if ((value != null)) {
                    ManageObjectState(AktionArt.Aendern, false);
value.Parent = this;                }
            }
        }
        
        /// <remarks/>
        public UnternehmenTypBetrieblicheDaten BetrieblicheDaten {
            get {
                return this.betrieblicheDatenField;
            }
            set {
                this.betrieblicheDatenField = value;
                if ((value != null)) {
                    ManageObjectState(AktionArt.Aendern, false);
value.Parent = this;                }
            }
        }
        
        /// <remarks/>
        public HistorieUnternehmen Historie {
            get {
                return this.historieField;
            }
            set {
                this.historieField = value;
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
            return SddHelper.Clone(this);
        }
        
        public override void BeginEdit() {
            if((_clone == null))  {
                _clone = (UnternehmenTyp)Clone();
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
            System.Collections.IList coll = (System.Collections.IList)(this.GetCollection("PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.UnternehmenTyp"));
            if ((coll != null)) {
                coll.Remove(this);
            }
        }
    }
}
