namespace PeldeRel.Pea.PlugIn.Sdd.Data.Sdd
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Torderel.Framework.Dataelements;
    using Torderel.Sdd.BusinessCore.Interfaces;
    using Torderel.Sdd.BusinessCore.Interfaces.DataObjects;
    using Torderel.Sdd.BusinessCore.Interfaces.TypeDescription;
    using Torderel.Framework.Validation;


    /// <summary>
    ///<para>Persönliche Daten eines Kontos</para><para><strong>Kurzzeichenausdruck:</strong> PRSODAT</para><para><strong>Dateneinsatz (AAS): </strong>2.101-2.102, 2.104, 2.300, 2.303-2.304, 4.101, 4.200, 5.310</para><para><strong>Beschreibung:</strong></para><para>Zusammengesetzter Datenelement-Bereich mit allen relevanten Merkmalen, die sich auf eine natürliche Personen beziehen, z. B. Geburt, Checklisten, Organisationsmerkmale, Ausprägungen von Einkommensnachweisen  und Legitimationen.</para>
    ///</summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
    [Serializable()]
    [DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://xml.torderel.example/SDD/v01_2", TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.PersonTypPersoenlicheDaten")]
    [ValidationKeyAttribute("PeldeRel.Pea.PlugIn.Sdd.Data.PersonTypPersoenlicheDaten")]
    [XmlSerializerAssembly]
    [TypeDescriptionProvider(typeof(SddHyperTypeDescriptionProvider))]
    public class PersonTypPersoenlicheDaten : ZusatzdatenTyp, INotifyPropertyChanged
    {
        
        private PersonTypPersoenlicheDatenGeburt geburtField;
        private Nullable<System.DateTime> todestagField;
private bool todestagFieldSpecified;
        private string geschlechtField;
        private string religionField;
        private string familienstandField;
        private string staatsangehoerigkeitField;
        private string bundeslandField;
        private string berufField;
        private Nullable<byte> ausbildungsstandField;
private bool ausbildungsstandFieldSpecified;
        private string identifikationsnummerField;
        private string eTINField;
        private PersonTypPersoenlicheDatenRentenversicherung rentenversicherungField;
        private PersonTypPersoenlicheDatenLegitimation legitimationField;
        
        public PersonTypPersoenlicheDatenGeburt Geburt
        {
            get
            {
                return this.geburtField;
            }
            set
            {
                this.geburtField = value;
                if ((value != null))
                {
                    ManageObjectState(AktionArt.Aendern, false);
                    value.Parent = this;
                }
            }
        }
        
        [XmlElement(DataType="date", IsNullable=true)]
		[Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style = Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Mandatory, ShortHandExpression = "DAT", DeId = "12", Description = "Datenelement 12")]
		[Torderel.Framework.Dataelements.Dataelement(12, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
		[TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
		public Nullable<System.DateTime> Todestag
        {
            get
            {
                return this.todestagField;
            }
            set
            {
                if ((value != this.todestagField))
                {
                    ManageObjectState(AktionArt.Aendern, false);
                    this.todestagField = value;
                    NotifyPropertyChanged("Todestag");
                }
                this.TodestagSpecified = true;
            }
        }
        
        [XmlIgnore()]
        public bool TodestagSpecified
        {
            get
            {
                return this.todestagFieldSpecified;
            }
            set
            {
                this.todestagFieldSpecified = value;
            }
        }
        
        [XmlElement(IsNullable=true)]
		[Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style = Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Mandatory, ShortHandExpression = "GESCHL", DeId = "348", Description = "Datenelement 348")]
		[Torderel.Framework.Dataelements.Dataelement(348, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
		[TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
		public string Geschlecht
        {
            get
            {
                return this.geschlechtField;
            }
            set
            {
                if ((value != this.geschlechtField))
                {
                    ManageObjectState(AktionArt.Aendern, false);
                    this.geschlechtField = value;
                    NotifyPropertyChanged("Geschlecht");
                }
            }
        }
        
        [XmlElement(IsNullable=true)]
		[Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style = Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Normal, ShortHandExpression = "RELIGEL", DeId = "1818", Description = "Datenelement 1818")]
		[Torderel.Framework.Dataelements.Dataelement(1818, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
		[TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
		public string Religion
        {
            get
            {
                return this.religionField;
            }
            set
            {
                if ((value != this.religionField))
                {
                    ManageObjectState(AktionArt.Aendern, false);
                    this.religionField = value;
                    NotifyPropertyChanged("Religion");
                }
            }
        }
        
        [XmlElement(IsNullable=true)]
		[Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style = Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Normal, ShortHandExpression = "FAMST_IN", DeId = "2337", Description = "Datenelement 2337")]
		[Torderel.Framework.Dataelements.Dataelement(2337, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
		[TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
		public string Familienstand
        {
            get
            {
                return this.familienstandField;
            }
            set
            {
                if ((value != this.familienstandField))
                {
                    ManageObjectState(AktionArt.Aendern, false);
                    this.familienstandField = value;
                    NotifyPropertyChanged("Familienstand");
                }
            }
        }
        
        [XmlElement(IsNullable=true)]
		[Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style = Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Mandatory, ShortHandExpression = "STAATANG", DeId = "2506", Description = "Datenelement 2506")]
		[Torderel.Framework.Dataelements.Dataelement(2506, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
		[TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
		public string Staatsangehoerigkeit
        {
            get
            {
                return this.staatsangehoerigkeitField;
            }
            set
            {
                if ((value != this.staatsangehoerigkeitField))
                {
                    ManageObjectState(AktionArt.Aendern, false);
                    this.staatsangehoerigkeitField = value;
                    NotifyPropertyChanged("Staatsangehoerigkeit");
                }
            }
        }
        
        [XmlElement(IsNullable=true)]
		[Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style = Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Normal, ShortHandExpression = "BDLND_IN", DeId = "2336", Description = "Datenelement 2336")]
		[Torderel.Framework.Dataelements.Dataelement(2336, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
		[TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
		public string Bundesland
        {
            get
            {
                return this.bundeslandField;
            }
            set
            {
                if ((value != this.bundeslandField))
                {
                    ManageObjectState(AktionArt.Aendern, false);
                    this.bundeslandField = value;
                    NotifyPropertyChanged("Bundesland");
                }
            }
        }
        
        [XmlElement(IsNullable=true)]
		[Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style = Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Normal, ShortHandExpression = "BERUF", DeId = "2760", Description = "Datenelement 2760")]
		[Torderel.Framework.Dataelements.Dataelement(2760, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
		[TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
		public string Beruf
        {
            get
            {
                return this.berufField;
            }
            set
            {
                if ((value != this.berufField))
                {
                    ManageObjectState(AktionArt.Aendern, false);
                    this.berufField = value;
                    NotifyPropertyChanged("Beruf");
                }
            }
        }
        
        [XmlElement(IsNullable=true)]
		[Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style = Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Mandatory, ShortHandExpression = "AUSBIST", DeId = "1744", Description = "Datenelement 1744")]
		[Torderel.Framework.Dataelements.Dataelement(1744, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
		[TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
		public Nullable<byte> Ausbildungsstand
        {
            get
            {
                return this.ausbildungsstandField;
            }
            set
            {
                if ((value != this.ausbildungsstandField))
                {
                    ManageObjectState(AktionArt.Aendern, false);
                    this.ausbildungsstandField = value;
                    NotifyPropertyChanged("Ausbildungsstand");
                }
                this.AusbildungsstandSpecified = true;
            }
        }
        
        [XmlIgnore()]
        public bool AusbildungsstandSpecified
        {
            get
            {
                return this.ausbildungsstandFieldSpecified;
            }
            set
            {
                this.ausbildungsstandFieldSpecified = value;
            }
        }
        
        [XmlElement(IsNullable=true)]
		[Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style = Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Mandatory, ShortHandExpression = "STID", DeId = "2702", Description = "Datenelement 2702")]
		[Torderel.Framework.Dataelements.Dataelement(2702, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
		[TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
		public string Identifikationsnummer
        {
            get
            {
                return this.identifikationsnummerField;
            }
            set
            {
                if ((value != this.identifikationsnummerField))
                {
                    ManageObjectState(AktionArt.Aendern, false);
                    this.identifikationsnummerField = value;
                    NotifyPropertyChanged("Identifikationsnummer");
                }
            }
        }
        
        [XmlElement(IsNullable=true)]
		[Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style = Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Mandatory, ShortHandExpression = "ETIN", DeId = "2759", Description = "Datenelement 2759")]
		[Torderel.Framework.Dataelements.Dataelement(2759, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
		[TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
		public string ETIN
        {
            get
            {
                return this.eTINField;
            }
            set
            {
                if ((value != this.eTINField))
                {
                    ManageObjectState(AktionArt.Aendern, false);
                    this.eTINField = value;
                    NotifyPropertyChanged("ETIN");
                }
            }
        }
        
        public PersonTypPersoenlicheDatenRentenversicherung Rentenversicherung
        {
            get
            {
                return this.rentenversicherungField;
            }
            set
            {
                this.rentenversicherungField = value;
                if ((value != null))
                {
                    ManageObjectState(AktionArt.Aendern, false);
                    value.Parent = this;
                }
            }
        }
        
        public PersonTypPersoenlicheDatenLegitimation Legitimation
        {
            get
            {
                return this.legitimationField;
            }
            set
            {
                this.legitimationField = value;
                if ((value != null))
                {
                    ManageObjectState(AktionArt.Aendern, false);
                    value.Parent = this;
                }
            }
        }
        
        [XmlIgnore()]
        [Browsable(false)]
        public override IDataObject Parent
        {
            get
            {
                return base.Parent;
            }
            set
            {
                base.Parent = value;
            }
        }
		
		private Dictionary<string, IList> collectionDictionary = new Dictionary<string, IList>();
		
		public override IList GetCollection(string key)
		{
			return SddHelper.GetCollection(this, collectionDictionary, key);
		}
		
		public override void AddCollection(string key, IList collection)
		{
			if (collectionDictionary.ContainsKey(key) == false)
				collectionDictionary.Add(key, collection);
		}
		
		public override void NotifyPropertyChanged(string info)
		{
			base.NotifyPropertyChanged(info);
		}

        public override void ManageObjectState(AktionArt typ, bool undo)
        {
            SddHelper.SetAction(typ, undo, this);
        }

    }


    /// <summary>
    ///<para>Persönliche Daten eines Kontos</para><para><strong>Kurzzeichenausdruck:</strong> PRSODAT</para><para><strong>Dateneinsatz (AAS): </strong>2.101-2.102, 2.104, 2.300, 2.303-2.304, 4.101, 4.200, 5.310</para><para><strong>Beschreibung:</strong></para><para>Zusammengesetzter Datenelement-Bereich mit allen relevanten Merkmalen, die sich auf eine natürliche Personen beziehen, z. B. Geburt, Checklisten, Organisationsmerkmale, Ausprägungen von Einkommensnachweisen  und Legitimationen.</para>
    ///</summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
    [Serializable()]
    [DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://xml.torderel.example/SDD/v01_2", TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.PersonTypPersoenlicheDatenGeburt")]
    [ValidationKeyAttribute("PeldeRel.Pea.PlugIn.Sdd.Data.PersonTypPersoenlicheDatenGeburt")]
    [XmlSerializerAssembly]
    [TypeDescriptionProvider(typeof(SddHyperTypeDescriptionProvider))]
    public class PersonTypPersoenlicheDatenGeburt : IDataObject, INotifyPropertyChanged
    {
        
        private string nameField;
        private string ortField;
        private string landField;
        private Nullable<System.DateTime> datumField;
private bool datumFieldSpecified;
        private IDataObject _parent;
        [XmlElement(IsNullable=true)]
		[Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style = Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Mandatory, ShortHandExpression = "NNAME", DeId = "48", Description = "Datenelement 48")]
		[Torderel.Framework.Dataelements.Dataelement(48, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
		[TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
		public string Name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                if ((value != this.nameField))
                {
                    ManageObjectState(AktionArt.Aendern, false);
                    this.nameField = value;
                    NotifyPropertyChanged("Name");
                }
            }
        }
        
        [XmlElement(IsNullable=true)]
		[Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style = Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Mandatory, ShortHandExpression = "ORT", DeId = "46", Description = "Datenelement 46")]
		[Torderel.Framework.Dataelements.Dataelement(46, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
		[TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
		public string Ort
        {
            get
            {
                return this.ortField;
            }
            set
            {
                if ((value != this.ortField))
                {
                    ManageObjectState(AktionArt.Aendern, false);
                    this.ortField = value;
                    NotifyPropertyChanged("Ort");
                }
            }
        }
        
        [XmlElement(IsNullable=true)]
		[Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style = Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Mandatory, ShortHandExpression = "NATISO", DeId = "2119", Description = "Datenelement 2119")]
		[Torderel.Framework.Dataelements.Dataelement(2119, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
		[TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
		public string Land
        {
            get
            {
                return this.landField;
            }
            set
            {
                if ((value != this.landField))
                {
                    ManageObjectState(AktionArt.Aendern, false);
                    this.landField = value;
                    NotifyPropertyChanged("Land");
                }
            }
        }
        
        [XmlElement(DataType="date", IsNullable=true)]
		[Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style = Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Mandatory, ShortHandExpression = "DAT", DeId = "12", Description = "Datenelement 12")]
		[Torderel.Framework.Dataelements.Dataelement(12, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
		[TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
		public Nullable<System.DateTime> Datum
        {
            get
            {
                return this.datumField;
            }
            set
            {
                if ((value != this.datumField))
                {
                    ManageObjectState(AktionArt.Aendern, false);
                    this.datumField = value;
                    NotifyPropertyChanged("Datum");
                }
                this.DatumSpecified = true;
            }
        }
        
        [XmlIgnore()]
        public bool DatumSpecified
        {
            get
            {
                return this.datumFieldSpecified;
            }
            set
            {
                this.datumFieldSpecified = value;
            }
        }
        
        
        [XmlIgnore()]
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
        
        public event PropertyChangedEventHandler PropertyChanged;
		private Dictionary<string, IList> collectionDictionary = new Dictionary<string, IList>();
		
		public virtual IList GetCollection(string key)
		{
			return SddHelper.GetCollection(this, collectionDictionary, key);
		}
		
		public virtual void AddCollection(string key, IList collection)
		{
			if (collectionDictionary.ContainsKey(key) == false)
				collectionDictionary.Add(key, collection);
		}
		public virtual void NotifyPropertyChanged(string info)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        public virtual void ManageObjectState(AktionArt typ, bool undo)
        {
            SddHelper.SetAction(typ, undo, this);
        }
    }


    /// <summary>
    ///<para>Persönliche Daten eines Kontos</para><para><strong>Kurzzeichenausdruck:</strong> PRSODAT</para><para><strong>Dateneinsatz (AAS): </strong>2.101-2.102, 2.104, 2.300, 2.303-2.304, 4.101, 4.200, 5.310</para><para><strong>Beschreibung:</strong></para><para>Zusammengesetzter Datenelement-Bereich mit allen relevanten Merkmalen, die sich auf eine natürliche Personen beziehen, z. B. Geburt, Checklisten, Organisationsmerkmale, Ausprägungen von Einkommensnachweisen  und Legitimationen.</para>
    ///</summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
    [Serializable()]
    [DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://xml.torderel.example/SDD/v01_2", TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.PersonTypPersoenlicheDatenRentenversicherung")]
    [ValidationKeyAttribute("PeldeRel.Pea.PlugIn.Sdd.Data.PersonTypPersoenlicheDatenRentenversicherung")]
    [XmlSerializerAssembly]
    [TypeDescriptionProvider(typeof(SddHyperTypeDescriptionProvider))]
    public class PersonTypPersoenlicheDatenRentenversicherung : IDataObject, INotifyPropertyChanged
    {
        
        private string nummerField;
        private string traegerField;
        private IDataObject _parent;
        
        [XmlElement(IsNullable=true)]
		[Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style = Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Mandatory, ShortHandExpression = "SOZV_IN", DeId = "2352", Description = "Datenelement 2352")]
		[Torderel.Framework.Dataelements.Dataelement(2352, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
		[TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
		public string Nummer
        {
            get
            {
                return this.nummerField;
            }
            set
            {
                if ((value != this.nummerField))
                {
                    ManageObjectState(AktionArt.Aendern, false);
                    this.nummerField = value;
                    NotifyPropertyChanged("Nummer");
                }
            }
        }
        
        [XmlElement(IsNullable=true)]
		[Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style = Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Mandatory, ShortHandExpression = "BEZ20", DeId = "777", Description = "Datenelement 777")]
		[Torderel.Framework.Dataelements.Dataelement(777, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
		[TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
		public string Traeger
        {
            get
            {
                return this.traegerField;
            }
            set
            {
                if ((value != this.traegerField))
                {
                    ManageObjectState(AktionArt.Aendern, false);
                    this.traegerField = value;
                    NotifyPropertyChanged("Traeger");
                }
            }
        }
        
        [XmlIgnore()]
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
        
        public event PropertyChangedEventHandler PropertyChanged;
		private Dictionary<string, IList> collectionDictionary = new Dictionary<string, IList>();
		
		public virtual IList GetCollection(string key)
		{
			return SddHelper.GetCollection(this, collectionDictionary, key);
		}
		
		public virtual void AddCollection(string key, IList collection)
		{
			if (collectionDictionary.ContainsKey(key) == false)
				collectionDictionary.Add(key, collection);
		}
		public virtual void NotifyPropertyChanged(string info)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        public virtual void ManageObjectState(AktionArt typ, bool undo)
        {
            SddHelper.SetAction(typ, undo, this);
        }
    }
}
