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
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1"), Serializable(), DesignerCategoryAttribute("code"), XmlTypeAttribute(Namespace="http://xml.torderel.de/SDD/v01_2", TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.MandantTyp"), System.ComponentModel.TypeDescriptionProvider(typeof(Torderel.Sdd.BusinessCore.Interfaces.TypeDescription.SddHyperTypeDescriptionProvider)), Torderel.Framework.Validation.ValidationKeyAttribute("PeldeRel.Pea.PlugIn.Sdd.Data.MandantTyp"), System.Xml.Serialization.XmlSerializerAssembly()]
    public class MandantTyp : IDataObject, INotifyPropertyChanged, ICloneable, IEditableObject, IDeleteableObject {
        
        private ulong nummerField;
        
        private string nameField;
        
        private System.Nullable<byte> typField;
        
        private bool typFieldSpecified;
        
        private System.Nullable<System.DateTime> datumVonField;
        
        private bool datumVonFieldSpecified;
        
        private System.Nullable<System.DateTime> datumBisField;
        
        private bool datumBisFieldSpecified;
        
        private string abwNameField;
        
        private MandantTypRZ rzField;
        
        private System.Guid idField;
        
        private byte statusField;
        
        private byte mandantIstKanzleiField;
        
        private byte istEOMandantField;
        
        private System.DateTime aenderungsTimestampField;
        
        private bool aenderungsTimestampFieldSpecified;

        private IDataObject _parent;

        private MandantTyp _clone;

        public MandantTyp() {
            this.statusField = ((byte)(1));
            this.istEOMandantField = ((byte)(1));
        }
        
        [SddFieldInfo(Style=SddFieldStyleEnum.RequiredField, ShortHandExpression="MNRSDD", DeId="2784", Description="Datenelement 2784")]
        [Dataelement(2784, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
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
        
        [SddFieldInfo(Style=SddFieldStyleEnum.RequiredField, ShortHandExpression="NAME_MANDANT", DeId="2706", Description="Datenelement 2706")]
        [Dataelement(2706, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                if ((value != this.Name)) {
                    this.ManageObjectState(AktionArt.Aendern, false);
                    this.nameField = value;
                    this.NotifyPropertyChanged("Name");
                }
            }
        }
        
        [XmlElement(IsNullable=true)]
        [SddFieldInfo(Style=SddFieldStyleEnum.Optional, ShortHandExpression="MDTTYP_Z", DeId="2411", Description="Datenelement 2411")]
        [Dataelement(2411, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        public System.Nullable<byte> Typ {
            get {
                return this.typField;
            }
            set {
                if ((this.Typ.GetValueOrDefault() != value.GetValueOrDefault() || (this.Typ.HasValue != value.HasValue)))
                {
                    this.ManageObjectState(AktionArt.Aendern, false);
                    this.typField = value;
                    this.NotifyPropertyChanged("Typ");
                }
                this.TypSpecified = true;
            }
        }
        
        [XmlIgnore()]
        public bool TypSpecified {
            get {
                return this.typFieldSpecified;
            }
            set {
                this.typFieldSpecified = value;
            }
        }
        
        [XmlElement(DataType="date", IsNullable=true)]
        [SddFieldInfo(Style=SddFieldStyleEnum.Optional, ShortHandExpression="DAT", DeId="12", Description="Datenelement 12")]
        [Dataelement(12, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        public System.Nullable<System.DateTime> DatumVon {
            get {
                return this.datumVonField;
            }
            set {
                if (((((value.HasValue == true) 
                            && (DatumVon.HasValue == true)) 
                            && (value.Value != DatumVon.Value)) 
                            || ((value.HasValue == true) 
                            != (DatumVon.HasValue == true)))) {
                    this.ManageObjectState(AktionArt.Aendern, false);
                    this.datumVonField = value;
                    this.NotifyPropertyChanged("DatumVon");
                }
                this.DatumVonSpecified = true;
            }
        }
        
        [XmlIgnore()]
        public bool DatumVonSpecified {
            get {
                return this.datumVonFieldSpecified;
            }
            set {
                this.datumVonFieldSpecified = value;
            }
        }
        
        [XmlElement(DataType="date", IsNullable=true)]
        [SddFieldInfo(Style=SddFieldStyleEnum.Optional, ShortHandExpression="DAT", DeId="12", Description="Datenelement 12")]
        [Dataelement(12, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        public System.Nullable<System.DateTime> DatumBis {
            get {
                return this.datumBisField;
            }
            set {
                if (((((value.HasValue == true) 
                            && (DatumBis.HasValue == true)) 
                            && (value.Value != DatumBis.Value)) 
                            || ((value.HasValue == true) 
                            != (DatumBis.HasValue == true)))) {
                    this.ManageObjectState(AktionArt.Aendern, false);
                    this.datumBisField = value;
                    this.NotifyPropertyChanged("DatumBis");
                }
                this.DatumBisSpecified = true;
            }
        }
        
        [XmlIgnore()]
        public bool DatumBisSpecified {
            get {
                return this.datumBisFieldSpecified;
            }
            set {
                this.datumBisFieldSpecified = value;
            }
        }
        
        [XmlElement(IsNullable=true)]
        [SddFieldInfo(Style=SddFieldStyleEnum.Optional, ShortHandExpression="NAME_MANDANT", DeId="2706", Description="Datenelement 2706")]
        [Dataelement(2706, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        public string AbwName {
            get {
                return this.abwNameField;
            }
            set {
                if ((value != this.AbwName)) {
                    this.ManageObjectState(AktionArt.Aendern, false);
                    this.abwNameField = value;
                    this.NotifyPropertyChanged("AbwName");
                }
            }
        }
        
        public MandantTypRZ RZ {
            get {
                return this.rzField;
            }
            set {
                this.rzField = value;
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
        [SddFieldInfo(Style=SddFieldStyleEnum.RequiredField, ShortHandExpression="BOOL", DeId="2328", Description="Datenelement 2328")]
        [Dataelement(2328, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        public byte MandantIstKanzlei {
            get {
                return this.mandantIstKanzleiField;
            }
            set {
                if ((value != this.MandantIstKanzlei)) {
                    this.ManageObjectState(AktionArt.Aendern, false);
                    this.mandantIstKanzleiField = value;
                    this.NotifyPropertyChanged("MandantIstKanzlei");
                }
            }
        }
        
        [XmlAttribute()]
        [SddFieldInfo(Style=SddFieldStyleEnum.RequiredField, ShortHandExpression="BOOL", DeId="2328", Description="Datenelement 2328")]
        [Dataelement(2328, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        public byte IstEOMandant {
            get {
                return this.istEOMandantField;
            }
            set {
                if ((value != this.IstEOMandant)) {
                    this.ManageObjectState(AktionArt.Aendern, false);
                    this.istEOMandantField = value;
                    this.NotifyPropertyChanged("IstEOMandant");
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
            if (_clone == null) {
                return SddHelper.Clone(this);
            }
            return _clone;
        }
        
        public virtual void BeginEdit() {
            if (_clone == null) {
                _clone = (MandantTyp)Clone();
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
            IList collection = GetCollection("PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.MandantTyp");
            if (collection != null) {
                collection.Remove(this);
            }
        }

        Dictionary<string, IList> collectionDictionary = new Dictionary<string, IList>();
    }
}
