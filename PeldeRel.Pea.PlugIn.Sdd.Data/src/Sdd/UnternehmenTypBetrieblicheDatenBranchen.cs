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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.torderel.de/SDD/v01_2", TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.UnternehmenTypBetrieblicheDatenBranchen")]
    [TypeDescriptionProvider(typeof(Torderel.Sdd.BusinessCore.Interfaces.TypeDescription.SddHyperTypeDescriptionProvider))]
    [Torderel.Framework.Validation.ValidationKey("PeldeRel.Pea.PlugIn.Sdd.Data.UnternehmenTypBetrieblicheDatenBranchen")]
    [XmlSerializerAssemblyAttribute()]
    public class UnternehmenTypBetrieblicheDatenBranchen : IDataObject, INotifyPropertyChanged {
        
        private string bezeichnungField;

        private string branchenschluesselField;

        private string branchenschluesselMADField;

        private System.Nullable<uint> branchenschluesselAltTORDERELField;

        private bool branchenschluesselAltTORDERELFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [SddFieldInfo(Style = SddFieldStyleEnum.Alphanumerisch, ShortHandExpression = "BRANCHENBEZ", DeId = "2720", Description = "Datenelement 2720")]
        [Torderel.Framework.Dataelements.Dataelement(2720, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.ComponentModel.TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string Bezeichnung {
            get {
                return this.bezeichnungField;
            }
            set {
                if ((value != this.Bezeichnung)) {
                    ManageObjectState(Torderel.Sdd.BusinessCore.Interfaces.DataObjects.AktionArt.Aendern, false);
                    this.bezeichnungField = value;
                    this.NotifyPropertyChanged("Bezeichnung");
                }
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [SddFieldInfo(Style = SddFieldStyleEnum.Alphanumerisch, ShortHandExpression = "BRANCHENSCHL", DeId = "2721", Description = "Datenelement 2721")]
        [Torderel.Framework.Dataelements.Dataelement(2721, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.ComponentModel.TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string Branchenschluessel {
            get {
                return this.branchenschluesselField;
            }
            set {
                if ((value != this.Branchenschluessel)) {
                    ManageObjectState(Torderel.Sdd.BusinessCore.Interfaces.DataObjects.AktionArt.Aendern, false);
                    this.branchenschluesselField = value;
                    this.NotifyPropertyChanged("Branchenschluessel");
                }
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [SddFieldInfo(Style = SddFieldStyleEnum.Alphanumerisch, ShortHandExpression = "BRANCHENSCHLMAD", DeId = "2653", Description = "Datenelement 2653")]
        [Torderel.Framework.Dataelements.Dataelement(2653, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.ComponentModel.TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string BranchenschluesselMAD {
            get {
                return this.branchenschluesselMADField;
            }
            set {
                if ((value != this.BranchenschluesselMAD)) {
                    ManageObjectState(Torderel.Sdd.BusinessCore.Interfaces.DataObjects.AktionArt.Aendern, false);
                    this.branchenschluesselMADField = value;
                    this.NotifyPropertyChanged("BranchenschluesselMAD");
                }
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [SddFieldInfo(Style = SddFieldStyleEnum.Kurzdatum, ShortHandExpression = "BRANCHE", DeId = "230", Description = "Datenelement 230")]
        [Torderel.Framework.Dataelements.Dataelement(230, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.ComponentModel.TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public System.Nullable<uint> BranchenschluesselAltTORDEREL {
            get {
                return this.branchenschluesselAltTORDERELField;
            }
            set {
                if ((value != this.BranchenschluesselAltTORDEREL)) {
                    ManageObjectState(Torderel.Sdd.BusinessCore.Interfaces.DataObjects.AktionArt.Aendern, false);
                    this.branchenschluesselAltTORDERELField = value;
                    this.NotifyPropertyChanged("BranchenschluesselAltTORDEREL");
                }
                this.BranchenschluesselAltTORDERELSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BranchenschluesselAltTORDERELSpecified {
            get {
                return this.branchenschluesselAltTORDERELFieldSpecified;
            }
            set {
                this.branchenschluesselAltTORDERELFieldSpecified = value;
            }
        }
        
        [XmlIgnore]
        [Browsable(false)]
        public virtual IDataObject Parent { get; set; }
        
        public event PropertyChangedEventHandler PropertyChanged;
        
        private Dictionary<string, IList> collectionDictionary = new Dictionary<string, IList>();
        
        public virtual IList GetCollection(string key) {
            return Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddHelper.GetCollection(this, this.collectionDictionary, key);
        }

        public virtual void AddCollection(string key, IList collection) {
            if ((collectionDictionary.ContainsKey(key) == false)) {
                this.collectionDictionary.Add(key, collection);
            }
        }
        
        public virtual void NotifyPropertyChanged(string info) {
            if ((this.PropertyChanged != null)) {
                this.PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
        
        public virtual void ManageObjectState(AktionArt typ, bool undo) {
            Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddHelper.SetAction(typ, undo, this);
        }
    }
}
