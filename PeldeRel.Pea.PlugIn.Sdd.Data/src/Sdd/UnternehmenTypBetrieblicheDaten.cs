namespace PeldeRel.Pea.PlugIn.Sdd.Data.Sdd {
    using System.Xml.Serialization;
    using System;
    using System.ComponentModel;
    using System.Collections;
    using System.Collections.Generic;
    using Torderel.Sdd.BusinessCore.Interfaces.DataObjects;
    using Torderel.Framework.Collections;
    using Torderel.Framework.Dataelements;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.torderel.de/SDD/v01_2", TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.UnternehmenTypBetrieblicheDaten")]
    [TypeDescriptionProvider(typeof(Torderel.Sdd.BusinessCore.Interfaces.TypeDescription.SddHyperTypeDescriptionProvider))]
    [Torderel.Framework.Validation.ValidationKey("PeldeRel.Pea.PlugIn.Sdd.Data.UnternehmenTypBetrieblicheDaten")]
    [XmlSerializerAssemblyAttribute()]
    public class UnternehmenTypBetrieblicheDaten : ZusatzdatenTyp, INotifyPropertyChanged {
        
        private System.Nullable<System.DateTime> gruendungsdatumField;

        private bool gruendungsdatumFieldSpecified;

        private System.Nullable<System.DateTime> aufloesungdatumField;

        private bool aufloesungdatumFieldSpecified;

        private string bundeslandField;

        private System.Nullable<byte> bundeslandMADField;

        private bool bundeslandMADFieldSpecified;

        private string wirtschaftsjahrField;

        private UnternehmenTypBetrieblicheDatenFirmensitz firmensitzField;

        private UnternehmenTypBetrieblicheDatenBranchen branchenField;

        private UnternehmenTypBetrieblicheDatenBranchen2008 branchen2008Field;

        private UnternehmenTypBetrieblicheDatenRegister registerField;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", IsNullable=true)]
        [SddFieldInfo(Style = SddFieldStyleEnum.Kurzdatum, ShortHandExpression = "DAT", DeId = "12", Description = "Datenelement 12")]
        [Torderel.Framework.Dataelements.Dataelement(12, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.ComponentModel.TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public System.Nullable<System.DateTime> Gruendungsdatum {
            get {
                return this.gruendungsdatumField;
            }
            set {
                System.Nullable<System.DateTime> d = value;
                System.Nullable<System.DateTime> e = this.Gruendungsdatum;
                if ((((d.HasValue == true) 
                            && (e.HasValue == true)) 
                            && (d.Value != e.Value)) 
                            || ((d.HasValue == true) 
                            != (e.HasValue == true))) {
                    ManageObjectState(Torderel.Sdd.BusinessCore.Interfaces.DataObjects.AktionArt.Aendern, false);
                    this.gruendungsdatumField = value;
                    this.NotifyPropertyChanged("Gruendungsdatum");
                }
                this.GruendungsdatumSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GruendungsdatumSpecified {
            get {
                return this.gruendungsdatumFieldSpecified;
            }
            set {
                this.gruendungsdatumFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", IsNullable=true)]
        [SddFieldInfo(Style = SddFieldStyleEnum.Kurzdatum, ShortHandExpression = "DAT", DeId = "12", Description = "Datenelement 12")]
        [Torderel.Framework.Dataelements.Dataelement(12, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.ComponentModel.TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public System.Nullable<System.DateTime> Aufloesungdatum {
            get {
                return this.aufloesungdatumField;
            }
            set {
                System.Nullable<System.DateTime> d = value;
                System.Nullable<System.DateTime> e = this.Aufloesungdatum;
                if ((((d.HasValue == true) 
                            && (e.HasValue == true)) 
                            && (d.Value != e.Value)) 
                            || ((d.HasValue == true) 
                            != (e.HasValue == true))) {
                    ManageObjectState(Torderel.Sdd.BusinessCore.Interfaces.DataObjects.AktionArt.Aendern, false);
                    this.aufloesungdatumField = value;
                    this.NotifyPropertyChanged("Aufloesungdatum");
                }
                this.AufloesungdatumSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AufloesungdatumSpecified {
            get {
                return this.aufloesungdatumFieldSpecified;
            }
            set {
                this.aufloesungdatumFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [SddFieldInfo(Style = SddFieldStyleEnum.Alphanumerisch, ShortHandExpression = "BDLND_IN", DeId = "2336", Description = "Datenelement 2336")]
        [Torderel.Framework.Dataelements.Dataelement(2336, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.ComponentModel.TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string Bundesland {
            get {
                return this.bundeslandField;
            }
            set {
                if ((value != this.Bundesland)) {
                    ManageObjectState(Torderel.Sdd.BusinessCore.Interfaces.DataObjects.AktionArt.Aendern, false);
                    this.bundeslandField = value;
                    this.NotifyPropertyChanged("Bundesland");
                }
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [SddFieldInfo(Style = SddFieldStyleEnum.Alphanumerisch, ShortHandExpression = "BDLANDNA", DeId = "1783", Description = "Datenelement 1783")]
        [Torderel.Framework.Dataelements.Dataelement(1783, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.ComponentModel.TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public System.Nullable<byte> BundeslandMAD {
            get {
                return this.bundeslandMADField;
            }
            set {
                System.Nullable<int> d;
                System.Nullable<int> e;
                d = ((bundeslandMADField.HasValue) ? ((int)(bundeslandMADField.Value)) : default(System.Nullable<int>));
                e = ((value.HasValue) ? ((int)(value.Value)) : default(System.Nullable<int>));
                if ((d.GetValueOrDefault() != e.GetValueOrDefault()) || (d.HasValue != e.HasValue)) {
                    ManageObjectState(Torderel.Sdd.BusinessCore.Interfaces.DataObjects.AktionArt.Aendern, false);
                    this.bundeslandMADField = value;
                    this.NotifyPropertyChanged("BundeslandMAD");
                }
                this.BundeslandMADSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BundeslandMADSpecified {
            get {
                return this.bundeslandMADFieldSpecified;
            }
            set {
                this.bundeslandMADFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [SddFieldInfo(Style = SddFieldStyleEnum.Alphanumerisch, ShortHandExpression = "WIJAHR", DeId = "369", Description = "Datenelement 369")]
        [Torderel.Framework.Dataelements.Dataelement(369, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.ComponentModel.TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string Wirtschaftsjahr {
            get {
                return this.wirtschaftsjahrField;
            }
            set {
                if ((value != this.Wirtschaftsjahr)) {
                    ManageObjectState(Torderel.Sdd.BusinessCore.Interfaces.DataObjects.AktionArt.Aendern, false);
                    this.wirtschaftsjahrField = value;
                    this.NotifyPropertyChanged("Wirtschaftsjahr");
                }
            }
        }
        
        public UnternehmenTypBetrieblicheDatenFirmensitz Firmensitz {
            get {
                return this.firmensitzField;
            }
            set {
                this.firmensitzField = value;
                if ((this.firmensitzField != null)) {
                    ManageObjectState(Torderel.Sdd.BusinessCore.Interfaces.DataObjects.AktionArt.Aendern, false);
                    this.firmensitzField.Parent = this;
                }
            }
        }
        
        public UnternehmenTypBetrieblicheDatenBranchen Branchen {
            get {
                return this.branchenField;
            }
            set {
                this.branchenField = value;
                if ((this.branchenField != null)) {
                    ManageObjectState(Torderel.Sdd.BusinessCore.Interfaces.DataObjects.AktionArt.Aendern, false);
                    this.branchenField.Parent = this;
                }
            }
        }
        
        public UnternehmenTypBetrieblicheDatenBranchen2008 Branchen2008 {
            get {
                return this.branchen2008Field;
            }
            set {
                this.branchen2008Field = value;
                if ((this.branchen2008Field != null)) {
                    ManageObjectState(Torderel.Sdd.BusinessCore.Interfaces.DataObjects.AktionArt.Aendern, false);
                    this.branchen2008Field.Parent = this;
                }
            }
        }
        
        public UnternehmenTypBetrieblicheDatenRegister Register {
            get {
                return this.registerField;
            }
            set {
                this.registerField = value;
                if ((this.registerField != null)) {
                    ManageObjectState(Torderel.Sdd.BusinessCore.Interfaces.DataObjects.AktionArt.Aendern, false);
                    this.registerField.Parent = this;
                }
            }
        }
        
        [XmlIgnore]
        [Browsable(false)]
        public override IDataObject Parent { 
            get { return base.Parent; }
            set { base.Parent = value; }
        }
        
        private Dictionary<string, IList> collectionDictionary = new Dictionary<string, IList>();
        
        public override IList GetCollection(string key) {
            return Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddHelper.GetCollection(this, this.collectionDictionary, key);
        }

        public override void AddCollection(string key, IList collection) {
            if ((collectionDictionary.ContainsKey(key) == false)) {
                this.collectionDictionary.Add(key, collection);
            }
        }
        
        public override void NotifyPropertyChanged(string info) {
            base.NotifyPropertyChanged(info);
        }
        
        public override void ManageObjectState(AktionArt typ, bool undo) {
            Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddHelper.SetAction(typ, undo, this);
        }
    }
}
