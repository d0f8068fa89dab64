namespace PeldeRel.Pea.PlugIn.Sdd.Data.Sdd
{
    using System;
    using System.Xml.Serialization;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using Torderel.Sdd.BusinessCore.Interfaces.TypeDescription;
    using Torderel.Sdd.BusinessCore.Interfaces.DataObjects;
    using Torderel.Framework.Dataelements;
    using Torderel.Framework.Validation;
    
    
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.torderel.de/SDD/v01_2", TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.BeziehungTypBetriebsstaetteGewerbesteuer")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlSerializerAssembly()]
    [TypeDescriptionProvider(typeof(SddHyperTypeDescriptionProvider))]
    [ValidationKey("PeldeRel.Pea.PlugIn.Sdd.Data." + "BeziehungTypBetriebsstaetteGewerbesteuer")]
    [Serializable()]
    public class BeziehungTypBetriebsstaetteGewerbesteuer : IDataObject, INotifyPropertyChanged
    {
        private byte betriebsstaetteIstGewStrelevantField;
        
        private string hebenummerField;
        
        private IDataObject _parent;

        private Dictionary<string, IList> collectionDictionary = new System.Collections.Generic.Dictionary<string, System.Collections.IList>();

        public BeziehungTypBetriebsstaetteGewerbesteuer()
        {
            this.betriebsstaetteIstGewStrelevantField = 1;
        }
        
        [SddFieldInfo(Style = SddFieldStyleEnum.Long, ShortHandExpression = "BOOL", DeId = "2328", Description = "Datenelement 2328")]
        [Dataelement(2328, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        public byte BetriebsstaetteIstGewStrelevant {
            get {
                return this.betriebsstaetteIstGewStrelevantField;
            }
            set {
                if (value != this.BetriebsstaetteIstGewStrelevant) {
                    ManageObjectState(AktionArt.Aendern, false);
                    this.betriebsstaetteIstGewStrelevantField = value;
                    this.NotifyPropertyChanged("BetriebsstaetteIstGewStrelevant");
                }
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        [SddFieldInfo(Style = SddFieldStyleEnum.Short, ShortHandExpression = "HEBENR", DeId = "2754", Description = "Datenelement 2754")]
        [Dataelement(2754, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        public string Hebenummer {
            get {
                return this.hebenummerField;
            }
            set {
                if (value != this.Hebenummer) {
                    ManageObjectState(AktionArt.Aendern, false);
                    this.hebenummerField = value;
                    this.NotifyPropertyChanged("Hebenummer");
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

        public event PropertyChangedEventHandler PropertyChanged;
        
        public virtual IList GetCollection(string key) {
            return SddHelper.GetCollection(this, collectionDictionary, key);
        }

        public virtual void AddCollection(string key, IList collection) {
            if (!collectionDictionary.ContainsKey(key)) {
                collectionDictionary.Add(key, collection);
            }
        }

        public virtual void NotifyPropertyChanged(string info) {
            if (PropertyChanged != null) {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        public virtual void ManageObjectState(AktionArt typ, bool undo) {
            SddHelper.SetAction(typ, undo, this);
        }
    }
}
