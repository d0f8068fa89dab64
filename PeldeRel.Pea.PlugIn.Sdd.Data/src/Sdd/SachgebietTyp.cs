using Torderel.Framework.Validation;
using System;
using System.Xml.Serialization;
using System.ComponentModel;
using Torderel.Sdd.BusinessCore.Interfaces.DataObjects;
using System.Collections.Generic;
using System.Collections;
using Torderel.Framework.Dataelements;

namespace PeldeRel.Pea.PlugIn.Sdd.Data.Sdd
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1"), Serializable(), DesignerCategoryAttribute("code"), XmlTypeAttribute(Namespace="http://xml.torderel.de/SDD/v01_2", TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.SachgebietTyp"), System.ComponentModel.TypeDescriptionProvider(typeof(Torderel.Sdd.BusinessCore.Interfaces.TypeDescription.SddHyperTypeDescriptionProvider)), Torderel.Framework.Validation.ValidationKeyAttribute("PeldeRel.Pea.PlugIn.Sdd.Data.SachgebietTyp"), System.Xml.Serialization.XmlSerializerAssembly()]
    public class SachgebietTyp : IDataObject, INotifyPropertyChanged, ICloneable, IEditableObject, IDeleteableObject {
        
        private string bezeichnungField;
        
        private string kurzbezeichnungField;
        
        private SachgebietTypZugeordneterMandantCollection zugeordneteMandantenField;
        
        private System.Guid idField;
        
        private byte statusField;
        
        private System.DateTime aenderungsTimestampField;
        
        private bool aenderungsTimestampFieldSpecified;

        private IDataObject _parent;

        private SachgebietTyp _clone;

        public SachgebietTyp() {
            this.statusField = ((byte)(1));
        }
        
        [XmlElement(IsNullable=true)]
        [SddFieldInfo(Style=SddFieldStyleEnum.Optional, ShortHandExpression="BEZ30", DeId="459", Description="Datenelement 459")]
        [Dataelement(459, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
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
        
        [SddFieldInfo(Style=SddFieldStyleEnum.Optional, ShortHandExpression="KBEZ10", DeId="462", Description="Datenelement 462")]
        [Dataelement(462, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        public string Kurzbezeichnung {
            get {
                return this.kurzbezeichnungField;
            }
            set {
                if ((value != this.Kurzbezeichnung)) {
                    this.ManageObjectState(AktionArt.Aendern, false);
                    this.kurzbezeichnungField = value;
                    this.NotifyPropertyChanged("Kurzbezeichnung");
                }
            }
        }
        
        [XmlArrayItem("ZugeordneterMandant", IsNullable=false)]
        public SachgebietTypZugeordneterMandantCollection ZugeordneteMandanten {
            get {
                return this.zugeordneteMandantenField;
            }
            set {
                this.zugeordneteMandantenField = value;
                if ((value != null)) {
                    this.ManageObjectState(AktionArt.Aendern, false);
                    value.Parent = this;
                }
            }
        }
        
        [XmlIgnore()]
        [Browsable(false)]
        public bool IDSpecified {
            get {
                return ID != Guid.Empty;
            }
            set {}
        }

        [XmlAttribute()]
        [SddFieldInfo(Style=SddFieldStyleEnum.RequiredField, ShortHandExpression="GUID", DeId="2358", Description="Datenelement 2358")]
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
        
        [XmlAttribute()]
        [SddFieldInfo(Style=SddFieldStyleEnum.RequiredField, ShortHandExpression="MDTSTAT", DeId="2024", Description="Datenelement 2024")]
        [Dataelement(2024, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        public byte Status {
            get {
                return this.statusField;
            }
            set {
                if ((value != this.Status)) {
                    this.ManageObjectState(AktionArt.Aendern, false);
                    this.statusField = value;
                    this.NotifyPropertyChanged("Status");
                }
            }
        }
        
        [XmlAttribute()]
        [SddFieldInfo(Style=SddFieldStyleEnum.Optional, ShortHandExpression="TIME_S", DeId="692", Description="Datenelement 692")]
        [Dataelement(692, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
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
        
        [XmlIgnore()]
        public bool AenderungsTimestampSpecified {
            get {
                return this.aenderungsTimestampFieldSpecified;
            }
            set {
                this.aenderungsTimestampFieldSpecified = value;
            }
        }

        [XmlIgnore]
        [Browsable(false)]
        public virtual IDataObject Parent {
            get {
                return _parent;
            }
            set {
                _parent = value;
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

        public virtual object Clone() {
            return SddHelper.Clone(this);
        }
        
        public virtual void BeginEdit() {
            if (_clone == null) {
                _clone = (SachgebietTyp)Clone();
            }
        }

        public virtual void EndEdit() {
            _clone = null;
        }

        public virtual void CancelEdit() {
            SddHelper.Copy(_clone, this);
            _clone = null;
            this.ManageObjectState(AktionArt.Aendern, true);
        }
        
        public virtual void ManageObjectState(AktionArt typ, bool undo) {
            SddHelper.SetAction(typ, undo, this);
        }

        public virtual void Delete() {
            IList collection = GetCollection("PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.SachgebietTyp");
            if (collection != null) {
                collection.Remove(this);
            }
        }

        Dictionary<string, IList> collectionDictionary = new Dictionary<string, IList>();
    }
}
