#pragma warning disable 1591

namespace PeldeRel.Pea.PlugIn.Sdd.Data.Sdd {
    using System;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.torderel.de/SDD/v01_2", TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.BeziehungTypBetriebsstaetteSozialversicherung")]
    [System.ComponentModel.TypeDescriptionProviderAttribute(typeof(Torderel.Sdd.BusinessCore.Interfaces.TypeDescription.SddHyperTypeDescriptionProvider))]
    [Torderel.Framework.Validation.ValidationKeyAttribute("PeldeRel.Pea.PlugIn.Sdd.Data.BeziehungTypBetriebsstaetteSozialversicherung")]
    [System.Xml.Serialization.XmlSerializerAssemblyAttribute()]
    public class BeziehungTypBetriebsstaetteSozialversicherung : Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        private byte betriebsstaetteIstSVrelevantField = 1;
        
        private System.Nullable<uint> betriebsnummerField = null;
        
        private bool betriebsnummerFieldSpecified;
        
        private Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject _parent;

        private System.Collections.Generic.Dictionary<string, System.Collections.IList> collectionDictionary = new System.Collections.Generic.Dictionary<string, System.Collections.IList>();
        
        // CODEGEN: Element 'BetriebsstaetteIstSVrelevant' has been identified as value type
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.TagContentAttribute, ShortHandExpression="BOOL", DeId="2328", Description="Datenelement 2328")]
        [Torderel.Framework.Dataelements.DataelementAttribute(2328, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.ComponentModel.TypeConverterAttribute(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public byte BetriebsstaetteIstSVrelevant {
            get {
                return this.betriebsstaetteIstSVrelevantField;
            }
            set {
                if ((value != this.BetriebsstaetteIstSVrelevant)) {
                    this.ManageObjectState(AktionArt.Aendern, false);
                    this.betriebsstaetteIstSVrelevantField = value;
                    this.NotifyPropertyChanged("BetriebsstaetteIstSVrelevant");
                }
            }
        }
        
        // CODEGEN: Element 'Betriebsnummer' has been identified as value type
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.NoAttribute, ShortHandExpression="BTRNR", DeId="1234", Description="Datenelement 1234")]
        [Torderel.Framework.Dataelements.DataelementAttribute(1234, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.ComponentModel.TypeConverterAttribute(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public System.Nullable<uint> Betriebsnummer {
            get {
                return this.betriebsnummerField;
            }
            set {
                if ((value != this.Betriebsnummer)) {
                    this.ManageObjectState(AktionArt.Aendern, false);
                    this.betriebsnummerField = value;
                    this.NotifyPropertyChanged("Betriebsnummer");
                }
                this.BetriebsnummerSpecified = true;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BetriebsnummerSpecified {
            get {
                return this.betriebsnummerFieldSpecified;
            }
            set {
                this.betriebsnummerFieldSpecified = value;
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
        public virtual System.Collections.IList GetCollection(string key) {
            return SddHelper.GetCollection(this, this.collectionDictionary, key);
        }
        
        /// <remarks/>
        public virtual void AddCollection(string key, System.Collections.IList collection) {
            if ((this.collectionDictionary.ContainsKey(key) == false)) {
                this.collectionDictionary.Add(key, collection);
            }
        }
        
        /// <remarks/>
        public virtual void NotifyPropertyChanged(string info) {
            if ((this.PropertyChanged != null)) {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(info));
            }
        }
        
        /// <remarks/>
        public virtual void ManageObjectState(AktionArt typ, bool undo) {
            SddHelper.SetAction(typ, undo, this);
        }
    }
}

#pragma warning restore 1591
