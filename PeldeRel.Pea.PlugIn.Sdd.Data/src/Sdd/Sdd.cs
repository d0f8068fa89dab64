namespace PeldeRel.Pea.PlugIn.Sdd.Data.Sdd
{
    using System.Xml.Serialization;
    using Torderel.Framework.Dataelements;
    using Torderel.Framework.Validation;
    using Torderel.Sdd.BusinessCore.Interfaces;
    using Torderel.Sdd.BusinessCore.Interfaces.Common;
    using Torderel.Sdd.BusinessCore.Interfaces.DataObjects;
    using Torderel.Sdd.BusinessCore.Interfaces.TypeDescription;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;


#pragma warning disable 1591

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
    [System.SerializableAttribute]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://xml.stammdaten.example/SDD/v01_2", TypeName = "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.SDD")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://xml.stammdaten.example/SDD/v01_2", IsNullable = false)]
    [System.ComponentModel.TypeDescriptionProvider(typeof(SddHyperTypeDescriptionProvider))]
    [ValidationKey("PeldeRel.Pea.PlugIn.Sdd.Data.SDD")]
    [System.Xml.Serialization.XmlSerializerAssemblyAttribute]
    public class SDD : IDataObject, INotifyPropertyChanged, IDataModificationManagement
    {

        private KanzleiunternehmenTypCollection kanzleistrukturenField;

        private MandantTypCollection mandantenField;

        private KategorieTypCollection kategorienField;

        private KontaktTypCollection kontakteField;

        private PersonTypCollection personenField;

        private UnternehmenTypCollection unternehmenVereinigungenField;

        private AdresseTypCollection adressenField;

        private KommunikationTypCollection kommunikationenField;

        private BeziehungTypCollection beziehungenField;

        private BankkontoTypCollection bankkontenField;

        private InstitutionenTyp institutionenField;

        private AktionTypCollection aktionenField;

        private IDataObject _parent;

        private Dictionary<string, System.Collections.IList> collectionDictionary = new Dictionary<string, System.Collections.IList>();

        public SDD()
        {
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("Kanzleiunternehmen", IsNullable = false)]
        public KanzleiunternehmenTypCollection Kanzleistrukturen
        {
            get
            {
                return this.kanzleistrukturenField;
            }
            set
            {
                this.kanzleistrukturenField = value;
                if (value != null) value.Parent = this;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("Mandant", IsNullable = false)]
        public MandantTypCollection Mandanten
        {
            get
            {
                return this.mandantenField;
            }
            set
            {
                this.mandantenField = value;
                if (value != null) value.Parent = this;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("Kategorie", IsNullable = false)]
        public KategorieTypCollection Kategorien
        {
            get
            {
                return this.kategorienField;
            }
            set
            {
                this.kategorienField = value;
                if (value != null) value.Parent = this;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("Kontakt", IsNullable = false)]
        public KontaktTypCollection Kontakte
        {
            get
            {
                return this.kontakteField;
            }
            set
            {
                this.kontakteField = value;
                if (value != null) value.Parent = this;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("Person", IsNullable = false)]
        public PersonTypCollection Personen
        {
            get
            {
                return this.personenField;
            }
            set
            {
                this.personenField = value;
                if (value != null) value.Parent = this;
            }
        }

        [System.Xml.Serialization.XmlArray("Unternehmen-Vereinigungen")]
        [System.Xml.Serialization.XmlArrayItemAttribute("Unternehmen", IsNullable = false)]
        public UnternehmenTypCollection UnternehmenVereinigungen
        {
            get
            {
                return this.unternehmenVereinigungenField;
            }
            set
            {
                this.unternehmenVereinigungenField = value;
                if (value != null) value.Parent = this;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("Adresse", IsNullable = false)]
        public AdresseTypCollection Adressen
        {
            get
            {
                return this.adressenField;
            }
            set
            {
                this.adressenField = value;
                if (value != null) value.Parent = this;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("Kommunikation", IsNullable = false)]
        public KommunikationTypCollection Kommunikationen
        {
            get
            {
                return this.kommunikationenField;
            }
            set
            {
                this.kommunikationenField = value;
                if (value != null) value.Parent = this;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("Beziehung", IsNullable = false)]
        public BeziehungTypCollection Beziehungen
        {
            get
            {
                return this.beziehungenField;
            }
            set
            {
                this.beziehungenField = value;
                if (value != null) value.Parent = this;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("Bankkonto", IsNullable = false)]
        public BankkontoTypCollection Bankkonten
        {
            get
            {
                return this.bankkontenField;
            }
            set
            {
                this.bankkontenField = value;
                if (value != null) value.Parent = this;
            }
        }

        public InstitutionenTyp Institutionen
        {
            get
            {
                return this.institutionenField;
            }
            set
            {
                this.institutionenField = value;
                if (value != null) value.Parent = this;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("Aktion", IsNullable = false)]
        public AktionTypCollection Aktionen
        {
            get
            {
                return this.aktionenField;
            }
            set
            {
                this.aktionenField = value;
                if (value != null) value.Parent = this;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute]
        [Browsable(false)]
        public virtual IDataObject Parent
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

        [System.Xml.Serialization.XmlIgnore]
        public AcceptChanges AcceptChanges
        {
            get
            {
                if (Aktionen != null)
                    return Aktionen.AcceptChanges;
                return Torderel.Sdd.BusinessCore.Interfaces.DataObjects.AcceptChanges.Reject;
            }
            set
            {
                if (Aktionen == null)
                    Aktionen = new AktionTypCollection();
                if (Aktionen != null)
                    Aktionen.AcceptChanges = value;
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        public virtual System.Collections.IList GetCollection(string key)
        {
            return SddHelper.GetCollection(this, this.collectionDictionary, key);
        }

        public virtual void AddCollection(string key, System.Collections.IList collection)
        {
            if (!this.collectionDictionary.ContainsKey(key))
                this.collectionDictionary.Add(key, collection);
        }

        public virtual void NotifyPropertyChanged(string info)
        {
            if ((PropertyChanged != null))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        public void ResetAcceptedChanges()
        {
            if ((this.Aktionen != null))
            {
                this.Aktionen.ResetActions();
            }
        }

        public bool HasChanges()
        {
            return ((Aktionen != null)
                        && (Aktionen.Count > 0));
        }

        public bool HasChanges(object Object)
        {
            return SddHelper.ActionExists(Object);
        }
    }


    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
    [System.SerializableAttribute]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://xml.stammdaten.example/SDD/v01_2", TypeName = "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.KanzleiunternehmenTyp")]
    [System.ComponentModel.TypeDescriptionProvider(typeof(SddHyperTypeDescriptionProvider))]
    [ValidationKey("PeldeRel.Pea.PlugIn.Sdd.Data.KanzleiunternehmenTyp")]
    [System.Xml.Serialization.XmlSerializerAssemblyAttribute]
    public class KanzleiunternehmenTyp : IDataObject, INotifyPropertyChanged, ICloneable, IEditableObject, IDeleteableObject
    {
       
        private uint nummerField;

        private string bezeichnungField;

        private NiederlassungTypCollection niederlassungenField;

        private SachgebietTypCollection sachgebieteField;

        private System.Guid idField;

        private byte statusField;

        private System.DateTime aenderungsTimestampField;

        private bool aenderungsTimestampFieldSpecified;

        private System.Guid mandantIDderKanzleiField;

        private IDataObject _parent;

        private KanzleiunternehmenTyp _clone;

        private Dictionary<string, System.Collections.IList> collectionDictionary = new Dictionary<string, System.Collections.IList>();

        public KanzleiunternehmenTyp()
        {
            this.statusField = ((byte)(1));
        }

        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style = Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Both, ShortHandExpression = "IDNR", DeId = "243", Description = "Datenelement 243")]
        [Torderel.Framework.Dataelements.Dataelement(243, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.ComponentModel.TypeConverterAttribute(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public uint Nummer
        {
            get
            {
                return this.nummerField;
            }
            set
            {
                if ((value
                            != this.Nummer))
                {
                    ManageObjectState(Torderel.Sdd.BusinessCore.Interfaces.DataObjects.AktionArt.Aendern, false);
                    this.nummerField = value;
                    this.NotifyPropertyChanged("Nummer");
                }
            }
        }

        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style = Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.XmlSerialized, ShortHandExpression = "BEZ30", DeId = "459", Description = "Datenelement 459")]
        [Torderel.Framework.Dataelements.Dataelement(459, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.ComponentModel.TypeConverterAttribute(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string Bezeichnung
        {
            get
            {
                return this.bezeichnungField;
            }
            set
            {
                if ((value
                            != this.Bezeichnung))
                {
                    ManageObjectState(Torderel.Sdd.BusinessCore.Interfaces.DataObjects.AktionArt.Aendern, false);
                    this.bezeichnungField = value;
                    this.NotifyPropertyChanged("Bezeichnung");
                }
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("Niederlassung", IsNullable = false)]
        public NiederlassungTypCollection Niederlassungen
        {
            get
            {
                return this.niederlassungenField;
            }
            set
            {
                this.niederlassungenField = value;
                if ((value != null))
                {
                    ManageObjectState(Torderel.Sdd.BusinessCore.Interfaces.DataObjects.AktionArt.Aendern, false);
                    value.Parent = this;
                }
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("Sachgebiet", IsNullable = false)]
        public SachgebietTypCollection Sachgebiete
        {
            get
            {
                return this.sachgebieteField;
            }
            set
            {
                this.sachgebieteField = value;
                if ((value != null))
                {
                    ManageObjectState(Torderel.Sdd.BusinessCore.Interfaces.DataObjects.AktionArt.Aendern, false);
                    value.Parent = this;
                }
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute]
        [Browsable(false)]
        public bool IDSpecified
        {
            get
            {
                return (ID != System.Guid.Empty);
            }
            set
            {
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style = Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Both, ShortHandExpression = "GUID", DeId = "2358", Description = "Datenelement 2358")]
        [Torderel.Framework.Dataelements.Dataelement(2358, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        public System.Guid ID
        {
            get
            {
                return this.idField;
            }
            set
            {
                if ((value
                            != this.ID))
                {
                    ManageObjectState(Torderel.Sdd.BusinessCore.Interfaces.DataObjects.AktionArt.Aendern, false);
                    this.idField = value;
                    this.NotifyPropertyChanged("ID");
                }
                this.IDSpecified = true;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style = Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Both, ShortHandExpression = "MDTSTAT", DeId = "2024", Description = "Datenelement 2024")]
        [Torderel.Framework.Dataelements.Dataelement(2024, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.ComponentModel.TypeConverterAttribute(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public byte Status
        {
            get
            {
                return this.statusField;
            }
            set
            {
                if ((value
                            != this.Status))
                {
                    ManageObjectState(Torderel.Sdd.BusinessCore.Interfaces.DataObjects.AktionArt.Aendern, false);
                    this.statusField = value;
                    this.NotifyPropertyChanged("Status");
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style = Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.XmlSerialized, ShortHandExpression = "TIME_S", DeId = "692", Description = "Datenelement 692")]
        [Torderel.Framework.Dataelements.Dataelement(692, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.ComponentModel.TypeConverterAttribute(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public System.DateTime AenderungsTimestamp
        {
            get
            {
                return this.aenderungsTimestampField;
            }
            set
            {
                if ((value
                            != this.AenderungsTimestamp))
                {
                    ManageObjectState(Torderel.Sdd.BusinessCore.Interfaces.DataObjects.AktionArt.Aendern, false);
                    this.aenderungsTimestampField = value;
                    this.NotifyPropertyChanged("AenderungsTimestamp");
                }
                this.AenderungsTimestampSpecified = true;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute]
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

        [System.Xml.Serialization.XmlIgnoreAttribute]
        [Browsable(false)]
        public bool MandantIDderKanzleiSpecified
        {
            get
            {
                return (MandantIDderKanzlei != System.Guid.Empty);
            }
            set
            {
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style = Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.XmlSerialized, ShortHandExpression = "GUID", DeId = "2358", Description = "Datenelement 2358")]
        [Torderel.Framework.Dataelements.Dataelement(2358, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        public System.Guid MandantIDderKanzlei
        {
            get
            {
                return this.mandantIDderKanzleiField;
            }
            set
            {
                if ((value
                            != this.MandantIDderKanzlei))
                {
                    ManageObjectState(Torderel.Sdd.BusinessCore.Interfaces.DataObjects.AktionArt.Aendern, false);
                    this.mandantIDderKanzleiField = value;
                    this.NotifyPropertyChanged("MandantIDderKanzlei");
                }
                this.MandantIDderKanzleiSpecified = true;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute]
        [Browsable(false)]
        public virtual IDataObject Parent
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

        public virtual System.Collections.IList GetCollection(string key)
        {
            return SddHelper.GetCollection(this, this.collectionDictionary, key);
        }

        public virtual void AddCollection(string key, System.Collections.IList collection)
        {
            if (!this.collectionDictionary.ContainsKey(key))
                this.collectionDictionary.Add(key, collection);
        }

        public virtual void NotifyPropertyChanged(string info)
        {
            if ((PropertyChanged != null))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        public virtual object Clone()
        {
            return _clone ?? SddHelper.Clone(this);
        }

        public virtual void BeginEdit()
        {
            if (_clone == null)
            {
                _clone = (KanzleiunternehmenTyp)Clone();
            }
        }

        public virtual void EndEdit()
        {
            _clone = null;
        }

        public virtual void CancelEdit()
        {
            SddHelper.Copy(_clone, this);
            _clone = null;
            ManageObjectState(AktionArt.Aendern, true);
        }

        public virtual void ManageObjectState(Torderel.Sdd.BusinessCore.Interfaces.DataObjects.AktionArt typ, bool undo)
        {
            SddHelper.SetAction(typ, undo, this);
        }

        public virtual void Delete()
        {
            System.Collections.IList col = this.GetCollection("PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.KanzleiunternehmenTyp");
            if ((col != null))
                col.Remove(this);
        }
    }


#pragma warning restore 1591
}
