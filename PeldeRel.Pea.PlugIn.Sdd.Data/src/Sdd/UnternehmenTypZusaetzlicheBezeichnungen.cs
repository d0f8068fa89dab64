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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.torderel.de/SDD/v01_2", TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.UnternehmenTypZusaetzlicheBezeichnungen")]
    [TypeDescriptionProvider(typeof(Torderel.Sdd.BusinessCore.Interfaces.TypeDescription.SddHyperTypeDescriptionProvider))]
    [Torderel.Framework.Validation.ValidationKey("PeldeRel.Pea.PlugIn.Sdd.Data.UnternehmenTypZusaetzlicheBezeichnungen")]
    [XmlSerializerAssemblyAttribute()]
    public class UnternehmenTypZusaetzlicheBezeichnungen : IDataObject, INotifyPropertyChanged {
        
        private string name2zeilig1Field;
        
        private string name2zeilig2Field;
        
        private string name3zeilig1Field;
        
        private string name3zeilig2Field;
        
        private string name3zeilig3Field;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [SddFieldInfo(Style = SddFieldStyleEnum.Alphanumerisch, ShortHandExpression = "NAMEBTR2", DeId = "2766", Description = "Datenelement 2766")]
        [Torderel.Framework.Dataelements.Dataelement(2766, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.ComponentModel.TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string Name2zeilig1 {
            get {
                return this.name2zeilig1Field;
            }
            set {
                if ((value != this.Name2zeilig1)) {
                    ManageObjectState(Torderel.Sdd.BusinessCore.Interfaces.DataObjects.AktionArt.Aendern, false);
                    this.name2zeilig1Field = value;
                    this.NotifyPropertyChanged("Name2zeilig1");
                }
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [SddFieldInfo(Style = SddFieldStyleEnum.Alphanumerisch, ShortHandExpression = "NAMEBTR2", DeId = "2766", Description = "Datenelement 2766")]
        [Torderel.Framework.Dataelements.Dataelement(2766, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.ComponentModel.TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string Name2zeilig2 {
            get {
                return this.name2zeilig2Field;
            }
            set {
                if ((value != this.Name2zeilig2)) {
                    ManageObjectState(Torderel.Sdd.BusinessCore.Interfaces.DataObjects.AktionArt.Aendern, false);
                    this.name2zeilig2Field = value;
                    this.NotifyPropertyChanged("Name2zeilig2");
                }
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [SddFieldInfo(Style = SddFieldStyleEnum.Alphanumerisch, ShortHandExpression = "NAMEBTR3", DeId = "2765", Description = "Datenelement 2765")]
        [Torderel.Framework.Dataelements.Dataelement(2765, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.ComponentModel.TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string Name3zeilig1 {
            get {
                return this.name3zeilig1Field;
            }
            set {
                if ((value != this.Name3zeilig1)) {
                    ManageObjectState(Torderel.Sdd.BusinessCore.Interfaces.DataObjects.AktionArt.Aendern, false);
                    this.name3zeilig1Field = value;
                    this.NotifyPropertyChanged("Name3zeilig1");
                }
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [SddFieldInfo(Style = SddFieldStyleEnum.Alphanumerisch, ShortHandExpression = "NAMEBTR3", DeId = "2765", Description = "Datenelement 2765")]
        [Torderel.Framework.Dataelements.Dataelement(2765, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.ComponentModel.TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string Name3zeilig2 {
            get {
                return this.name3zeilig2Field;
            }
            set {
                if ((value != this.Name3zeilig2)) {
                    ManageObjectState(Torderel.Sdd.BusinessCore.Interfaces.DataObjects.AktionArt.Aendern, false);
                    this.name3zeilig2Field = value;
                    this.NotifyPropertyChanged("Name3zeilig2");
                }
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [SddFieldInfo(Style = SddFieldStyleEnum.Alphanumerisch, ShortHandExpression = "NAMEBTR3", DeId = "2765", Description = "Datenelement 2765")]
        [Torderel.Framework.Dataelements.Dataelement(2765, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.ComponentModel.TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string Name3zeilig3 {
            get {
                return this.name3zeilig3Field;
            }
            set {
                if ((value != this.Name3zeilig3)) {
                    ManageObjectState(Torderel.Sdd.BusinessCore.Interfaces.DataObjects.AktionArt.Aendern, false);
                    this.name3zeilig3Field = value;
                    this.NotifyPropertyChanged("Name3zeilig3");
                }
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
