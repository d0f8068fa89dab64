namespace PeldeRel.Pea.PlugIn.Sdd.Data.Sdd
{
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.torderel.de/SDD/v01_2", TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.BeziehungTypGeschaeftsPartnerLieferant")]
    [System.ComponentModel.TypeDescriptionProviderAttribute(typeof(Torderel.Sdd.BusinessCore.Interfaces.TypeDescription.SddHyperTypeDescriptionProvider))]
    [Torderel.Framework.Validation.ValidationKeyAttribute(@"PeldeRel.Pea.PlugIn.Sdd.Data.BeziehungTypGeschaeftsPartnerLieferant")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlSerializerAssembly()]
    public class BeziehungTypGeschaeftsPartnerLieferant : Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject, System.ComponentModel.INotifyPropertyChanged
    {
        private System.Nullable<byte> typField;

        private string nummerField;

        private string fremdKundennummerField;

        private System.Nullable<uint> kreditorKontonummerField;

        private string notizField;

        private System.Guid idField;

        private byte statusField;

        private System.DateTime aenderungsTimestampField;

        private bool aenderungsTimestampFieldSpecified;

        private System.Collections.Generic.Dictionary<string, System.Collections.IList> collectionDictionary = new System.Collections.Generic.Dictionary<string, System.Collections.IList>();

        private Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject _parent;

        public BeziehungTypGeschaeftsPartnerLieferant()
        {
            this.statusField = ((byte)(1));
        }

        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Relationship, ShortHandExpression="LIEFERANTTYP", DeId="2772", Description="Datenelement 2772")]
        [Torderel.Framework.Dataelements.DataelementAttribute(2772, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.ComponentModel.TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public byte? Typ
        {
            get
            {
                return this.typField;
            }
            set
            {
                if ((int?)value != (int?)Typ)
                {
                    ManageObjectState(Torderel.Sdd.BusinessCore.Interfaces.AktionArt.Aendern, false);
                    this.typField = value;
                    NotifyPropertyChanged("Typ");
                }
            }
        }

        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Relationship, ShortHandExpression="KUNDENNR", DeId="1675", Description="Datenelement 1675")]
        [Torderel.Framework.Dataelements.DataelementAttribute(1675, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.ComponentModel.TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Nummer
        {
            get
            {
                return this.nummerField;
            }
            set
            {
                if ((value != Nummer))
                {
                    this.ManageObjectState(Torderel.Sdd.BusinessCore.Interfaces.AktionArt.Aendern, false);
                    this.nummerField = value;
                    this.NotifyPropertyChanged("Nummer");
                }
            }
        }

        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Relationship, ShortHandExpression="KUNDENNR", DeId="1675", Description="Datenelement 1675")]
        [Torderel.Framework.Dataelements.DataelementAttribute(1675, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.ComponentModel.TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FremdKundennummer
        {
            get
            {
                return this.fremdKundennummerField;
            }
            set
            {
                if ((value != FremdKundennummer))
                {
                    this.ManageObjectState(Torderel.Sdd.BusinessCore.Interfaces.AktionArt.Aendern, false);
                    this.fremdKundennummerField = value;
                    this.NotifyPropertyChanged("FremdKundennummer");
                }
            }
        }

        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Relationship, ShortHandExpression="KONTONR", DeId="262", Description="Datenelement 262")]
        [Torderel.Framework.Dataelements.DataelementAttribute(262, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.ComponentModel.TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<uint> KreditorKontonummer
        {
            get
            {
                return this.kreditorKontonummerField;
            }
            set
            {
                if ((value != KreditorKontonummer))
                {
                    this.ManageObjectState(Torderel.Sdd.BusinessCore.Interfaces.AktionArt.Aendern, false);
                    this.kreditorKontonummerField = value;
                    this.NotifyPropertyChanged("KreditorKontonummer");
                }
            }
        }

        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Relationship, ShortHandExpression="BEM255", DeId="1022", Description="Datenelement 1022")]
        [Torderel.Framework.Dataelements.DataelementAttribute(1022, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.ComponentModel.TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Notiz
        {
            get
            {
                return this.notizField;
            }
            set
            {
                if ((value != Notiz))
                {
                    this.ManageObjectState(Torderel.Sdd.BusinessCore.Interfaces.AktionArt.Aendern, false);
                    this.notizField = value;
                    this.NotifyPropertyChanged("Notiz");
                }
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.Browsable(false)]
        public bool IDSpecified
        {
            get
            {
                return (this.ID != System.Guid.Empty);
            }
            set
            {
            }
        }

        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Relationship, ShortHandExpression="GUID", DeId="2358", Description="Datenelement 2358")]
        [Torderel.Framework.Dataelements.DataelementAttribute(2358, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.Guid ID
        {
            get
            {
                return this.idField;
            }
            set
            {
                if ((value != ID))
                {
                    this.ManageObjectState(Torderel.Sdd.BusinessCore.Interfaces.AktionArt.Aendern, false);
                    this.idField = value;
                    this.NotifyPropertyChanged("ID");
                }
                this.IDSpecified = true;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsLieferantDefined
        {
            get
            {
                return this.ID != System.Guid.Empty;
            }
        }

        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Relationship, ShortHandExpression="MDTSTAT", DeId="2024", Description="Datenelement 2024")]
        [Torderel.Framework.Dataelements.DataelementAttribute(2024, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.ComponentModel.TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public byte Status
        {
            get
            {
                return this.statusField;
            }
            set
            {
                if ((value != Status))
                {
                    this.ManageObjectState(Torderel.Sdd.BusinessCore.Interfaces.AktionArt.Aendern, false);
                    this.statusField = value;
                    this.NotifyPropertyChanged("Status");
                }
            }
        }

        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Base, ShortHandExpression="TIME_S", DeId="692", Description="Datenelement 692")]
        [Torderel.Framework.Dataelements.DataelementAttribute(692, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.ComponentModel.TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime AenderungsTimestamp
        {
            get
            {
                return this.aenderungsTimestampField;
            }
            set
            {
                if ((value != AenderungsTimestamp))
                {
                    this.ManageObjectState(Torderel.Sdd.BusinessCore.Interfaces.AktionArt.Aendern, false);
                    this.aenderungsTimestampField = value;
                    this.NotifyPropertyChanged("AenderungsTimestamp");
                }
                this.AenderungsTimestampSpecified = true;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AenderungsTimestampSpecified
        {
            get
            {
                return this.aenderungsTimestampFieldSpecified;
            }
            set
            {
                this.aenderungsTimestampFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.Browsable(false)]
        public virtual Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject Parent
        {
            get
            {
                return this._parent;
            }
            set
            {
                this._parent = value;
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        public PersonTyp GetPersonByID()
        {
            if (this.ID == System.Guid.Empty)
            {
                return null;
            }
            if (this.Parent == null)
            {
                return null;
            }
            return ((PersonTypCollection)(this.Parent.GetCollection("PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.PersonTyp"))).GetByID(this.ID);
        }

        public UnternehmenTyp GetUnternehmenByID()
        {
            if (this.ID == System.Guid.Empty)
            {
                return null;
            }
            if (this.Parent == null)
            {
                return null;
            }
            return ((UnternehmenTypCollection)(this.Parent.GetCollection("PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.UnternehmenTyp"))).GetByID(this.ID);
        }

        public virtual System.Collections.IList GetCollection(string key)
        {
            return Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddHelper.GetCollection(this, collectionDictionary, key);
        }

        public virtual void AddCollection(string key, System.Collections.IList collection)
        {
            if (!(this.collectionDictionary.ContainsKey(key)))
            {
                this.collectionDictionary.Add(key, collection);
            }
        }

        public virtual void NotifyPropertyChanged(string info)
        {
            if ((PropertyChanged != null))
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(info));
            }
        }

        public virtual void ManageObjectState(Torderel.Sdd.BusinessCore.Interfaces.AktionArt typ, bool undo)
        {
            Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddHelper.SetAction(typ, undo, this);
        }
    }
}
