namespace PeldeRel.Pea.PlugIn.Sdd.Data.Sdd
{
    using System;
    using System.Xml.Serialization;
    using System.Collections;
    using System.Collections.Generic;
    using Torderel.Sdd.BusinessCore.Interfaces.DataObjects;
    using Torderel.Framework.Dataelements;
    using System.ComponentModel;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.torderel.de/SDD/v01_2", TypeName = "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.NiederlassungTyp")]
    [System.ComponentModel.TypeDescriptionProvider(typeof(Torderel.Sdd.BusinessCore.Interfaces.TypeDescription.SddHyperTypeDescriptionProvider))]
    [Torderel.Framework.Validation.ValidationKeyAttribute("PeldeRel.Pea.PlugIn.Sdd.Data.NiederlassungTyp")]
    [System.Xml.Serialization.XmlSerializerAssemblyAttribute()]
    public class NiederlassungTyp : IDataObject, INotifyPropertyChanged, ICloneable, IEditableObject, Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDeleteableObject {
        private ushort nummerField;
        private string bezeichnungField;
        private string kurzbezeichnungField;
        private NiederlassungTypZugeordneterMandantCollection zugeordneteMandantenField;
        private System.Guid idField;
        private uint reihenfolgeField;
        private byte statusField;
        private System.DateTime aenderungsTimestampField;
        private bool aenderungsTimestampFieldSpecified;
        private System.Guid mandantIDderKanzleiField;
        private IDataObject _parent;

        public NiederlassungTyp()
        {
            this.statusField = ((byte)(1));
        }

        /// <remarks/>
        [SddFieldInfo(Style=SddFieldStyleEnum.NotNull, ShortHandExpression="LFDNUM", DeId="446", Description="Datenelement 446")]
        [Torderel.Framework.Dataelements.Dataelement(446, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.ComponentModel.TypeConverter(typeof(DataelementValueTypeConverter))]
        public ushort Nummer {
            get {
                return this.nummerField;
            }
            set {
                if ((value != this.Nummer))
                {
                    this.ManageObjectState(AktionArt.Aendern, false);
                    this.nummerField = value;
                    this.NotifyPropertyChanged("Nummer");
                }
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [SddFieldInfo(Style=SddFieldStyleEnum.Text, ShortHandExpression="BEZ30", DeId="459", Description="Datenelement 459")]
        [Torderel.Framework.Dataelements.Dataelement(459, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.ComponentModel.TypeConverter(typeof(DataelementValueTypeConverter))]
        public string Bezeichnung {
            get {
                return this.bezeichnungField;
            }
            set {
                if ((value != this.Bezeichnung))
                {
                    this.ManageObjectState(AktionArt.Aendern, false);
                    this.bezeichnungField = value;
                    this.NotifyPropertyChanged("Bezeichnung");
                }
            }
        }

        /// <remarks/>
        [SddFieldInfo(Style=SddFieldStyleEnum.Text, ShortHandExpression="KBEZ10", DeId="462", Description="Datenelement 462")]
        [Torderel.Framework.Dataelements.Dataelement(462, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.ComponentModel.TypeConverter(typeof(DataelementValueTypeConverter))]
        public string Kurzbezeichnung {
            get {
                return this.kurzbezeichnungField;
            }
            set {
                if ((value != this.Kurzbezeichnung))
                {
                    this.ManageObjectState(AktionArt.Aendern, false);
                    this.kurzbezeichnungField = value;
                    this.NotifyPropertyChanged("Kurzbezeichnung");
                }
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("ZugeordneterMandant", IsNullable=false)]
        public NiederlassungTypZugeordneterMandantCollection ZugeordneteMandanten {
            get {
                return this.zugeordneteMandantenField;
            }
            set {
                this.zugeordneteMandantenField = value;
                if (value != null)
                {
                    this.ManageObjectState(AktionArt.Aendern, false);
                    value.Parent = this;
                }
                
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [Browsable(false)]
        public bool IDSpecified {
            get {
                return ID != Guid.Empty;
            }
            set {
                
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [SddFieldInfo(Style=SddFieldStyleEnum.NotNull, ShortHandExpression="GUID", DeId="2358", Description="Datenelement 2358")]
        [Torderel.Framework.Dataelements.Dataelement(2358, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        public System.Guid ID {
            get {
                return this.idField;
            }
            set {
                if ((value != this.ID))
                {
                    this.ManageObjectState(AktionArt.Aendern, false);
                    this.idField = value;
                    this.NotifyPropertyChanged("ID");
                }
                this.IDSpecified = true;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [SddFieldInfo(Style=SddFieldStyleEnum.NotNull, ShortHandExpression="IDNR", DeId="243", Description="Datenelement 243")]
        [Torderel.Framework.Dataelements.Dataelement(243, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.ComponentModel.TypeConverter(typeof(DataelementValueTypeConverter))]
        public uint Reihenfolge {
            get {
                return this.reihenfolgeField;
            }
            set {
                if ((value != this.Reihenfolge))
                {
                    this.ManageObjectState(AktionArt.Aendern, false);
                    this.reihenfolgeField = value;
                    this.NotifyPropertyChanged("Reihenfolge");
                }
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [SddFieldInfo(Style=SddFieldStyleEnum.NotNull, ShortHandExpression="MDTSTAT", DeId="2024", Description="Datenelement 2024")]
        [Torderel.Framework.Dataelements.Dataelement(2024, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.ComponentModel.TypeConverter(typeof(DataelementValueTypeConverter))]
        public byte Status {
            get {
                return this.statusField;
            }
            set {
                if ((value != this.Status))
                {
                    this.ManageObjectState(AktionArt.Aendern, false);
                    this.statusField = value;
                    this.NotifyPropertyChanged("Status");
                }
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [SddFieldInfo(Style=SddFieldStyleEnum.Text, ShortHandExpression="TIME_S", DeId="692", Description="Datenelement 692")]
        [Torderel.Framework.Dataelements.Dataelement(692, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.ComponentModel.TypeConverter(typeof(DataelementValueTypeConverter))]
        public System.DateTime AenderungsTimestamp {
            get {
                return this.aenderungsTimestampField;
            }
            set {
                if ((value != this.AenderungsTimestamp))
                {
                    this.ManageObjectState(AktionArt.Aendern, false);
                    this.aenderungsTimestampField = value;
                    this.NotifyPropertyChanged("AenderungsTimestamp");
                }
                this.AenderungsTimestampSpecified = true;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AenderungsTimestampSpecified {
            get {
                return this.aenderungsTimestampFieldSpecified;
            }
            set {
                this.aenderungsTimestampFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [SddFieldInfo(Style=SddFieldStyleEnum.Text, ShortHandExpression="GUID", DeId="2358", Description="Datenelement 2358")]
        [Torderel.Framework.Dataelements.Dataelement(2358, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        public System.Guid MandantIDderKanzlei {
            get {
                return this.mandantIDderKanzleiField;
            }
            set {
                if ((value != this.MandantIDderKanzlei))
                {
                    this.ManageObjectState(AktionArt.Aendern, false);
                    this.mandantIDderKanzleiField = value;
                    this.NotifyPropertyChanged("MandantIDderKanzlei");
                }
                this.MandantIDderKanzleiSpecified = true;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [Browsable(false)]
        public bool MandantIDderKanzleiSpecified {
            get {
                return this.MandantIDderKanzlei != Guid.Empty;
            }
            set {

            }
        }

        #region IDataObject Members

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [Browsable(false)]
        public virtual IDataObject Parent {
            get {
                return this._parent;
            }
            set {
                this._parent = value;
            }
        }

        #endregion

        #region INotifyPropertyChanged Member

        /// <remarks/>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <remarks/>
        public virtual IList GetCollection(string key)
        {
            return SddHelper.GetCollection(this, this.collectionDictionary, key);
        }

        /// <remarks/>
        public virtual void AddCollection(string key, IList collection)
        {
            if (!this.collectionDictionary.ContainsKey(key))
            {
                this.collectionDictionary.Add(key, collection);
            }
        }

        /// <remarks/>
        public virtual void NotifyPropertyChanged(string info)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(info));
            }
        }  
        #endregion

        #region ICloneable Members

        /// <remarks/>
        public virtual object Clone()
        {
            if (this._clone == null)
            {
                return SddHelper.Clone(this);
            }
            else
            {
                return this._clone;
            }
        }

        #endregion

        #region IEditableObject Members

        NiederlassungTyp _clone;

        /// <remarks/>
        public virtual void BeginEdit()
        {
            if (this._clone == null)
            {
                this._clone = (NiederlassungTyp)this.Clone();
            }
        }

        /// <remarks/>
        public virtual void EndEdit()
        {
            this._clone = null;
        }

        /// <remarks/>
        public virtual void CancelEdit()
        {
            SddHelper.Copy(this._clone, this);
            this._clone = null;
            this.ManageObjectState(AktionArt.Aendern, true);
        }

        #endregion

        #region MyRegion

        Dictionary<string, IList> collectionDictionary = new Dictionary<string, IList>();

        #endregion


        public virtual void ManageObjectState(AktionArt typ, bool undo)
        {
            SddHelper.SetAction(typ, undo, this);
        }

        /// <remarks/>
        public virtual void Delete()
        {
            IList oPar = GetCollection("PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.NiederlassungTyp");
            if (oPar != null)
            {
                oPar.Remove(this);
            }
        }
    }
}
