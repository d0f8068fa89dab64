using System;
using System.Collections.Generic;
using System.ComponentModel;
using Torderel.Framework.Dataelements;
using System.Xml.Serialization;
using System.Collections;
using Torderel.Sdd.BusinessCore.Interfaces.DataObjects;

namespace PeldeRel.Pea.PlugIn.Sdd.Data.Sdd
{
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
	[System.SerializableAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.torderel.de/SDD/Browse/v01_2", TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.BrowseKanzleiniederlassung")]
	[TypeDescriptionProvider(typeof(Torderel.Sdd.BusinessCore.Interfaces.TypeDescription.SddHyperTypeDescriptionProvider))]
	[XmlSerializerAssemblyAttribute()]
	public class BrowseKanzleiniederlassung : IDataObject, INotifyPropertyChanged {
		
		private ushort nummerField;
		
		private string bezeichnungField;
		
		private string kurzbezeichnungField;
		
		private BrowseKanzleiniederlassungZugeordneterMandantCollection zugeordneteMandantenField;

		private System.Guid idField;
		
		private uint reihenfolgeField;
		
		private byte statusField;
		
		private System.DateTime aenderungsTimestampField;
		
		private bool aenderungsTimestampFieldSpecified;

		private System.Guid mandantIDderKanzleiField;

		private IDataObject _parent;

		private Dictionary<string, IList> collectionDictionary = new Dictionary<string, IList>();
		
		/// <remarks/>
		public BrowseKanzleiniederlassung() {
			this.statusField = ((byte)(1));
		}
		
		/// <remarks/>
		[Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=SddFieldStyleEnum.Attribute, ShortHandExpression="LFDNUM", DeId="446", Description="Datenelement 446")]
		[Torderel.Framework.Dataelements.Dataelement(446, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
		[System.ComponentModel.TypeConverter(typeof(DataelementValueTypeConverter))]
		public ushort Nummer {
			get {
				return this.nummerField;
			}
			set {
				if ((value != this.Nummer)) {
					this.nummerField = value;
					this.NotifyPropertyChanged("Nummer");
				}
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
		[Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=SddFieldStyleEnum.Element, ShortHandExpression="BEZ30", DeId="459", Description="Datenelement 459")]
		[Torderel.Framework.Dataelements.Dataelement(459, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
		[System.ComponentModel.TypeConverter(typeof(DataelementValueTypeConverter))]
		public string Bezeichnung {
			get {
				return this.bezeichnungField;
			}
			set {
				if ((value != this.Bezeichnung)) {
					this.bezeichnungField = value;
					this.NotifyPropertyChanged("Bezeichnung");
				}
			}
		}
		
		/// <remarks/>
		[Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=SddFieldStyleEnum.Element, ShortHandExpression="KBEZ10", DeId="462", Description="Datenelement 462")]
		[Torderel.Framework.Dataelements.Dataelement(462, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
		[System.ComponentModel.TypeConverter(typeof(DataelementValueTypeConverter))]
		public string Kurzbezeichnung {
			get {
				return this.kurzbezeichnungField;
			}
			set {
				if ((value != this.Kurzbezeichnung)) {
					this.kurzbezeichnungField = value;
					this.NotifyPropertyChanged("Kurzbezeichnung");
				}
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlArrayItemAttribute("ZugeordneterMandant", IsNullable=false)]
		public BrowseKanzleiniederlassungZugeordneterMandantCollection ZugeordneteMandanten {
			get {
				return this.zugeordneteMandantenField;
			}
			set {
				this.zugeordneteMandantenField = value;
				if ((value != null)) {
					value.Parent = this;
				}
			}
		}

		[System.ComponentModel.Browsable(false)]
		[System.Xml.Serialization.XmlIgnore()]
		public bool IDSpecified {
			get { return !this.ID.Equals(System.Guid.Empty); }
			set {  }
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		[Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=SddFieldStyleEnum.Attribute, ShortHandExpression="GUID", DeId="2358", Description="Datenelement 2358")]
		[Torderel.Framework.Dataelements.Dataelement(2358, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
		public System.Guid ID {
			get {
				return this.idField;
			}
			set {
				if ((value != this.ID)) {
					this.idField = value;
					this.NotifyPropertyChanged("ID");
				}
				this.IDSpecified = true;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		[Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=SddFieldStyleEnum.Attribute, ShortHandExpression="IDNR", DeId="243", Description="Datenelement 243")]
		[Torderel.Framework.Dataelements.Dataelement(243, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
		[System.ComponentModel.TypeConverter(typeof(DataelementValueTypeConverter))]
		public uint Reihenfolge {
			get {
				return this.reihenfolgeField;
			}
			set {
				if ((value != this.Reihenfolge)) {
					this.reihenfolgeField = value;
					this.NotifyPropertyChanged("Reihenfolge");
				}
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		[Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=SddFieldStyleEnum.Attribute, ShortHandExpression="MDTSTAT", DeId="2024", Description="Datenelement 2024")]
		[Torderel.Framework.Dataelements.Dataelement(2024, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
		[System.ComponentModel.TypeConverter(typeof(DataelementValueTypeConverter))]
		public byte Status {
			get {
				return this.statusField;
			}
			set {
				if ((value != this.Status)) {
					this.statusField = value;
					this.NotifyPropertyChanged("Status");
				}
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		[Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=SddFieldStyleEnum.Element, ShortHandExpression="TIME_S", DeId="692", Description="Datenelement 692")]
		[Torderel.Framework.Dataelements.Dataelement(692, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
		[System.ComponentModel.TypeConverter(typeof(DataelementValueTypeConverter))]
		public System.DateTime AenderungsTimestamp {
			get {
				return this.aenderungsTimestampField;
			}
			set {
				if ((value != this.AenderungsTimestamp)) {
					this.aenderungsTimestampField = value;
					this.NotifyPropertyChanged("AenderungsTimestamp");
				}
				if (value == DateTime.MinValue || value == DateTime.MaxValue)
				{
					this.AenderungsTimestampSpecified = false;
				}
				else
				{
					this.AenderungsTimestampSpecified = true;
				}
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

		[System.ComponentModel.Browsable(false)]
		[System.Xml.Serialization.XmlIgnore()]
		public bool MandantIDderKanzleiSpecified {
			get { return !this.MandantIDderKanzlei.Equals(System.Guid.Empty); }
			set {  }
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		[Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=SddFieldStyleEnum.Element, ShortHandExpression="GUID", DeId="2358", Description="Datenelement 2358")]
		[Torderel.Framework.Dataelements.Dataelement(2358, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
		public System.Guid MandantIDderKanzlei {
			get {
				return this.mandantIDderKanzleiField;
			}
			set {
				if ((value != this.MandantIDderKanzlei)) {
					this.mandantIDderKanzleiField = value;
					this.NotifyPropertyChanged("MandantIDderKanzlei");
				}
				this.MandantIDderKanzleiSpecified = true;
			}
		}
		[System.Xml.Serialization.XmlIgnore()]
		[Browsable(false)]
		public virtual IDataObject Parent {
			get
			{
				return _parent;
			}
			set
			{
				_parent = value;
			}
		}

		/// <remarks/>
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

		public virtual IList GetCollection(string key)
		{
			return SddHelper.GetCollection(this, this.collectionDictionary, key);
		}

		public virtual void AddCollection(string key, IList collection)
		{
			if(!this.collectionDictionary.ContainsKey(key))
				this.collectionDictionary.Add(key, collection);
		}

		/// <remarks/>
		public virtual void NotifyPropertyChanged(string info) {
			if ((this.PropertyChanged != null)) {
				this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(info));
			}
		}
	}
	
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
	[System.SerializableAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.torderel.de/SDD/Browse/v01_2", TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.BrowseKanzleiniederlassungZugeordneterMandant")]
	[TypeDescriptionProvider(typeof(Torderel.Sdd.BusinessCore.Interfaces.TypeDescription.SddHyperTypeDescriptionProvider))]
	[XmlSerializerAssemblyAttribute()]
	public class BrowseKanzleiniederlassungZugeordneterMandant : IDataObject, INotifyPropertyChanged {
		
		private ulong nummerField;
		
		private string nameField;
		
		private byte? typField;
		
		private bool typFieldSpecified;

		private System.Guid idField;
		
		private byte statusField;
		
		private byte mandantIstKanzleiField;
		
		private byte istEOMandantField;
		
		private System.DateTime aenderungsTimestampField;

		private IDataObject _parent;

		private Dictionary<string, IList> collectionDictionary = new Dictionary<string, IList>();
		
		/// <remarks/>
		public BrowseKanzleiniederlassungZugeordneterMandant() {
			this.statusField = ((byte)(1));
			this.istEOMandantField = ((byte)(1));
		}
		
		/// <remarks/>
		[Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=SddFieldStyleEnum.Attribute, ShortHandExpression="MNRSDD", DeId="2784", Description="Datenelement 2784")]
		[Torderel.Framework.Dataelements.Dataelement(2784, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
		[System.ComponentModel.TypeConverter(typeof(DataelementValueTypeConverter))]
		public ulong Nummer {
			get {
				return this.nummerField;
			}
			set {
				if ((value != this.Nummer)) {
					this.nummerField = value;
					this.NotifyPropertyChanged("Nummer");
				}
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
		[Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=SddFieldStyleEnum.Element, ShortHandExpression="NAME_MANDANT", DeId="2706", Description="Datenelement 2706")]
		[Torderel.Framework.Dataelements.Dataelement(2706, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
		[System.ComponentModel.TypeConverter(typeof(DataelementValueTypeConverter))]
		public string Name {
			get {
				return this.nameField;
			}
			set {
				if ((value != this.Name)) {
					this.nameField = value;
					this.NotifyPropertyChanged("Name");
				}
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
		[Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=SddFieldStyleEnum.Element, ShortHandExpression="MDTTYP_Z", DeId="2411", Description="Datenelement 2411")]
		[Torderel.Framework.Dataelements.Dataelement(2411, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
		[System.ComponentModel.TypeConverter(typeof(DataelementValueTypeConverter))]
		public byte? Typ {
			get {
				return this.typField;
			}
			set {
				if ((value != this.Typ)) {
					this.typField = value;
					this.NotifyPropertyChanged("Typ");
				}
				this.TypSpecified = true;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool TypSpecified {
			get {
				return this.typFieldSpecified;
			}
			set {
				this.typFieldSpecified = value;
			}
		}

		[System.ComponentModel.Browsable(false)]
		[System.Xml.Serialization.XmlIgnore()]
		public bool IDSpecified {
			get { return !this.ID.Equals(System.Guid.Empty); }
			set {  }
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		[Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=SddFieldStyleEnum.Attribute, ShortHandExpression="GUID", DeId="2358", Description="Datenelement 2358")]
		[Torderel.Framework.Dataelements.Dataelement(2358, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
		public System.Guid ID {
			get {
				return this.idField;
			}
			set {
				if ((value != this.ID)) {
					this.idField = value;
					this.NotifyPropertyChanged("ID");
				}
				this.IDSpecified = true;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		[Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=SddFieldStyleEnum.Attribute, ShortHandExpression="MDTSTAT", DeId="2024", Description="Datenelement 2024")]
		[Torderel.Framework.Dataelements.Dataelement(2024, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
		[System.ComponentModel.TypeConverter(typeof(DataelementValueTypeConverter))]
		public byte Status {
			get {
				return this.statusField;
			}
			set {
				if ((value != this.Status)) {
					this.statusField = value;
					this.NotifyPropertyChanged("Status");
				}
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		[Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=SddFieldStyleEnum.Attribute, ShortHandExpression="BOOL", DeId="2328", Description="Datenelement 2328")]
		[Torderel.Framework.Dataelements.Dataelement(2328, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
		[System.ComponentModel.TypeConverter(typeof(DataelementValueTypeConverter))]
		public byte MandantIstKanzlei {
			get {
				return this.mandantIstKanzleiField;
			}
			set {
				if ((value != this.MandantIstKanzlei)) {
					this.mandantIstKanzleiField = value;
					this.NotifyPropertyChanged("MandantIstKanzlei");
				}
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		[Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=SddFieldStyleEnum.Attribute, ShortHandExpression="BOOL", DeId="2328", Description="Datenelement 2328")]
		[Torderel.Framework.Dataelements.Dataelement(2328, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
		[System.ComponentModel.TypeConverter(typeof(DataelementValueTypeConverter))]
		public byte IstEOMandant {
			get {
				return this.istEOMandantField;
			}
			set {
				if ((value != this.IstEOMandant)) {
					this.istEOMandantField = value;
					this.NotifyPropertyChanged("IstEOMandant");
				}
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		[Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=SddFieldStyleEnum.Attribute, ShortHandExpression="TIME_S", DeId="692", Description="Datenelement 692")]
		[Torderel.Framework.Dataelements.Dataelement(692, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
		[System.ComponentModel.TypeConverter(typeof(DataelementValueTypeConverter))]
		public System.DateTime AenderungsTimestamp {
			get {
				return this.aenderungsTimestampField;
			}
			set {
				if ((value != this.AenderungsTimestamp)) {
					this.aenderungsTimestampField = value;
					this.NotifyPropertyChanged("AenderungsTimestamp");
				}
			}
		}
		[System.Xml.Serialization.XmlIgnore()]
		[Browsable(false)]
		public virtual IDataObject Parent {
			get
			{
				return _parent;
			}
			set
			{
				_parent = value;
			}
		}

		/// <remarks/>
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

		public virtual IList GetCollection(string key)
		{
			return SddHelper.GetCollection(this, this.collectionDictionary, key);
		}

		public virtual void AddCollection(string key, IList collection)
		{
			if(!this.collectionDictionary.ContainsKey(key))
				this.collectionDictionary.Add(key, collection);
		}

		/// <remarks/>
		public virtual void NotifyPropertyChanged(string info) {
			if ((this.PropertyChanged != null)) {
				this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(info));
			}
		}
	}
	
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
	[System.SerializableAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.torderel.de/SDD/Browse/v01_2", TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.BrowseKanzleiunternehmen")]
	[TypeDescriptionProvider(typeof(Torderel.Sdd.BusinessCore.Interfaces.TypeDescription.SddHyperTypeDescriptionProvider))]
	[XmlSerializerAssemblyAttribute()]
	public class BrowseKanzleiunternehmen : IDataObject, INotifyPropertyChanged {
		
		private uint nummerField;
		
		private string bezeichnungField;
		
		private BrowseKanzleiniederlassungCollection niederlassungenField;
		
		private BrowseKanzleisachgebietCollection sachgebieteField;

		private System.Guid idField;
		
		private byte statusField;
		
		private System.DateTime aenderungsTimestampField;
		
		private bool aenderungsTimestampFieldSpecified;

		private System.Guid mandantIDderKanzleiField;

		private IDataObject _parent;

		private Dictionary<string, IList> collectionDictionary = new Dictionary<string, IList>();

		/// <remarks/>
		public BrowseKanzleiunternehmen() {
			this.statusField = ((byte)(1));
		}
		
		/// <remarks/>
		[Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=SddFieldStyleEnum.Attribute, ShortHandExpression="IDNR", DeId="243", Description="Datenelement 243")]
		[Torderel.Framework.Dataelements.Dataelement(243, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
		[System.ComponentModel.TypeConverter(typeof(DataelementValueTypeConverter))]
		public uint Nummer {
			get {
				return this.nummerField;
			}
			set {
				if ((value != this.Nummer)) {
					this.nummerField = value;
					this.NotifyPropertyChanged("Nummer");
				}
			}
		}
		
		/// <remarks/>
		[Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=SddFieldStyleEnum.Element, ShortHandExpression="BEZ30", DeId="459", Description="Datenelement 459")]
		[Torderel.Framework.Dataelements.Dataelement(459, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
		[System.ComponentModel.TypeConverter(typeof(DataelementValueTypeConverter))]
		public string Bezeichnung {
			get {
				return this.bezeichnungField;
			}
			set {
				if ((value != this.Bezeichnung)) {
					this.bezeichnungField = value;
					this.NotifyPropertyChanged("Bezeichnung");
				}
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlArrayItemAttribute("Niederlassung", IsNullable=false)]
		public BrowseKanzleiniederlassungCollection Niederlassungen {
			get {
				return this.niederlassungenField;
			}
			set {
				this.niederlassungenField = value;
				if ((value != null)) {
					value.Parent = this;
				}
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlArrayItemAttribute("Sachgebiet", IsNullable=false)]
		public BrowseKanzleisachgebietCollection Sachgebiete {
			get {
				return this.sachgebieteField;
			}
			set {
				this.sachgebieteField = value;
				if ((value != null)) {
					value.Parent = this;
				}
			}
		}

		[System.ComponentModel.Browsable(false)]
		[System.Xml.Serialization.XmlIgnore()]
		public bool IDSpecified {
			get { return !this.ID.Equals(System.Guid.Empty); }
			set {  }
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		[Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=SddFieldStyleEnum.Attribute, ShortHandExpression="GUID", DeId="2358", Description="Datenelement 2358")]
		[Torderel.Framework.Dataelements.Dataelement(2358, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
		public System.Guid ID {
			get {
				return this.idField;
			}
			set {
				if ((value != this.ID)) {
					this.idField = value;
					this.NotifyPropertyChanged("ID");
				}
				this.IDSpecified = true;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		[Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=SddFieldStyleEnum.Attribute, ShortHandExpression="MDTSTAT", DeId="2024", Description="Datenelement 2024")]
		[Torderel.Framework.Dataelements.Dataelement(2024, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
		[System.ComponentModel.TypeConverter(typeof(DataelementValueTypeConverter))]
		public byte Status {
			get {
				return this.statusField;
			}
			set {
				if ((value != this.Status)) {
					this.statusField = value;
					this.NotifyPropertyChanged("Status");
				}
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		[Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=SddFieldStyleEnum.Element, ShortHandExpression="TIME_S", DeId="692", Description="Datenelement 692")]
		[Torderel.Framework.Dataelements.Dataelement(692, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
		[System.ComponentModel.TypeConverter(typeof(DataelementValueTypeConverter))]
		public System.DateTime AenderungsTimestamp {
			get {
				return this.aenderungsTimestampField;
			}
			set {
				if ((value != this.AenderungsTimestamp)) {
					this.aenderungsTimestampField = value;
					this.NotifyPropertyChanged("AenderungsTimestamp");
				}
				if (value == DateTime.MinValue || value == DateTime.MaxValue)
				{
					this.AenderungsTimestampSpecified = false;
				}
				else
				{
					this.AenderungsTimestampSpecified = true;
				}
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

		[System.ComponentModel.Browsable(false)]
		[System.Xml.Serialization.XmlIgnore()]
		public bool MandantIDderKanzleiSpecified {
			get { return !this.MandantIDderKanzlei.Equals(System.Guid.Empty); }
			set {  }
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		[Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=SddFieldStyleEnum.Element, ShortHandExpression="GUID", DeId="2358", Description="Datenelement 2358")]
		[Torderel.Framework.Dataelements.Dataelement(2358, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
		public System.Guid MandantIDderKanzlei {
			get {
				return this.mandantIDderKanzleiField;
			}
			set {
				if ((value != this.MandantIDderKanzlei)) {
					this.mandantIDderKanzleiField = value;
					this.NotifyPropertyChanged("MandantIDderKanzlei");
				}
				this.MandantIDderKanzleiSpecified = true;
			}
		}
		[System.Xml.Serialization.XmlIgnore()]
		[Browsable(false)]
		public virtual IDataObject Parent {
			get
			{
				return _parent;
			}
			set
			{
				_parent = value;
			}
		}

		/// <remarks/>
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

		public virtual IList GetCollection(string key)
		{
			return SddHelper.GetCollection(this, this.collectionDictionary, key);
		}

		public virtual void AddCollection(string key, IList collection)
		{
			if(!this.collectionDictionary.ContainsKey(key))
				this.collectionDictionary.Add(key, collection);
		}

		/// <remarks/>
		public virtual void NotifyPropertyChanged(string info) {
			if ((this.PropertyChanged != null)) {
				this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(info));
			}
		}
	}
}
