namespace PeldeRel.Pea.PlugIn.Sdd.Data.Sdd
{
	using System.Xml.Serialization;
	using System;
	using System.Collections.Generic;
	using System.Collections;
	using System.ComponentModel;
	using System.Xml.Serialization;

	[System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.torderel.de/SDD/v01_2", TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.KommunikationTyp")]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.ComponentModel.TypeDescriptionProviderAttribute(typeof(Torderel.Sdd.BusinessCore.Interfaces.TypeDescription.SddHyperTypeDescriptionProvider))]
	[Torderel.Framework.Validation.ValidationKeyAttribute(new object[] {
    "PeldeRel.Pea.PlugIn.Sdd.Data.KommunikationTyp"})]
	[System.Xml.Serialization.XmlSerializerAssemblyAttribute()]
	public class KommunikationTyp : Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject, System.ComponentModel.INotifyPropertyChanged, System.ICloneable, System.ComponentModel.IEditableObject, Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDeleteableObject {
		
		private byte mediumField;
		
		private string nummerField;
		
		private string normierteNummerField;
		
		private string notizField;
		
		private System.Nullable<System.DateTime> datumVonField;

		private bool datumVonFieldSpecified;

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool DatumVonSpecified {
			get {
				return this.datumVonFieldSpecified;
			}
			set {
				this.datumVonFieldSpecified = value;
			}
		}

		private System.Nullable<System.DateTime> datumBisField;

		private bool datumBisFieldSpecified;

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool DatumBisSpecified {
			get {
				return this.datumBisFieldSpecified;
			}
			set {
				this.datumBisFieldSpecified = value;
			}
		}

		private System.Guid idField;
		
		private uint reihenfolgeField;
		
		private System.DateTime aenderungsTimestampField;

		private bool aenderungsTimestampFieldSpecified;

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool AenderungsTimestampSpecified {
			get {
				return this.aenderungsTimestampFieldSpecified;
			}
			set {
				this.aenderungsTimestampFieldSpecified = value;
			}
		}

		private Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject _parent;
		
		private KommunikationTyp _clone;
		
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
		
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		
		public KommunikationTyp() {
			this.mediumField = ((byte)(1));
		}
		
		[Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Attribute, ShortHandExpression="KOMED", DeId="2712", Description="Datenelement 2712")]
		[System.ComponentModel.TypeConverterAttribute(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
		[Torderel.Framework.Dataelements.DataelementAttribute(2712, new object[] {
    "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd"})]
		public byte Medium {
			get {
				return this.mediumField;
			}
			set {
				if ((value != this.Medium)) {
					this.ManageObjectState(Torderel.Sdd.BusinessCore.Interfaces.AktionArt.Aendern, false);
					this.mediumField = value;
					this.NotifyPropertyChanged("Medium");
				}
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
		[Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Element, ShortHandExpression="RUFNR", DeId="699", Description="Datenelement 699")]
		[System.ComponentModel.TypeConverterAttribute(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
		[Torderel.Framework.Dataelements.DataelementAttribute(699, new object[] {
    "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd"})]
		public string Nummer {
			get {
				return this.nummerField;
			}
			set {
				if ((value != this.Nummer)) {
					this.ManageObjectState(Torderel.Sdd.BusinessCore.Interfaces.AktionArt.Aendern, false);
					this.nummerField = value;
					this.NotifyPropertyChanged("Nummer");
				}
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
		[Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Element, ShortHandExpression="RUFNR", DeId="699", Description="Datenelement 699")]
		[System.ComponentModel.TypeConverterAttribute(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
		[Torderel.Framework.Dataelements.DataelementAttribute(699, new object[] {
    "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd"})]
		public string NormierteNummer {
			get {
				return this.normierteNummerField;
			}
			set {
				if ((value != this.NormierteNummer)) {
					this.ManageObjectState(Torderel.Sdd.BusinessCore.Interfaces.AktionArt.Aendern, false);
					this.normierteNummerField = value;
					this.NotifyPropertyChanged("NormierteNummer");
				}
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
		[Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Element, ShortHandExpression="BEM40", DeId="476", Description="Datenelement 476")]
		[System.ComponentModel.TypeConverterAttribute(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
		[Torderel.Framework.Dataelements.DataelementAttribute(476, new object[] {
    "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd"})]
		public string Notiz {
			get {
				return this.notizField;
			}
			set {
				if ((value != this.Notiz)) {
					this.ManageObjectState(Torderel.Sdd.BusinessCore.Interfaces.AktionArt.Aendern, false);
					this.notizField = value;
					this.NotifyPropertyChanged("Notiz");
				}
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(DataType="date", IsNullable=true)]
		[Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Element, ShortHandExpression="DAT", DeId="12", Description="Datenelement 12")]
		[System.ComponentModel.TypeConverterAttribute(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
		[Torderel.Framework.Dataelements.DataelementAttribute(12, new object[] {
    "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd"})]
		public System.Nullable<System.DateTime> DatumVon {
			get {
				return this.datumVonField;
			}
			set {
				if ((value.HasValue != this.DatumVon.HasValue || (value.HasValue && value.GetValueOrDefault() != this.DatumVon.GetValueOrDefault()))) {
					this.ManageObjectState(Torderel.Sdd.BusinessCore.Interfaces.AktionArt.Aendern, false);
					this.datumVonField = value;
					this.NotifyPropertyChanged("DatumVon");
				}
				this.DatumVonSpecified = true;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(DataType="date", IsNullable=true)]
		[Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Element, ShortHandExpression="DAT", DeId="12", Description="Datenelement 12")]
		[System.ComponentModel.TypeConverterAttribute(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
		[Torderel.Framework.Dataelements.DataelementAttribute(12, new object[] {
    "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd"})]
		public System.Nullable<System.DateTime> DatumBis {
			get {
				return this.datumBisField;
			}
			set {
				if ((value.HasValue != this.DatumBis.HasValue || (value.HasValue && value.GetValueOrDefault() != this.DatumBis.GetValueOrDefault()))) {
					this.ManageObjectState(Torderel.Sdd.BusinessCore.Interfaces.AktionArt.Aendern, false);
					this.datumBisField = value;
					this.NotifyPropertyChanged("DatumBis");
				}
				this.DatumBisSpecified = true;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		[System.ComponentModel.Browsable(false)]
		public bool IDSpecified {
			get {
				return (this.ID != System.Guid.Empty);
			}
			set {
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		[Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Attribute, ShortHandExpression="GUID", DeId="2358", Description="Datenelement 2358")]
		[Torderel.Framework.Dataelements.DataelementAttribute(2358, new object[] {
    "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd"})]
		public System.Guid ID {
			get {
				return this.idField;
			}
			set {
				if ((value != this.ID)) {
					this.ManageObjectState(Torderel.Sdd.BusinessCore.Interfaces.AktionArt.Aendern, false);
					this.idField = value;
					this.NotifyPropertyChanged("ID");
				}
				this.IDSpecified = true;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		[Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Attribute, ShortHandExpression="IDNR", DeId="243", Description="Datenelement 243")]
		[System.ComponentModel.TypeConverterAttribute(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
		[Torderel.Framework.Dataelements.DataelementAttribute(243, new object[] {
    "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd"})]
		public uint Reihenfolge {
			get {
				return this.reihenfolgeField;
			}
			set {
				if ((value != this.Reihenfolge)) {
					this.ManageObjectState(Torderel.Sdd.BusinessCore.Interfaces.AktionArt.Aendern, false);
					this.reihenfolgeField = value;
					this.NotifyPropertyChanged("Reihenfolge");
				}
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		[Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Element, ShortHandExpression="TIME_S", DeId="692", Description="Datenelement 692")]
		[System.ComponentModel.TypeConverterAttribute(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
		[Torderel.Framework.Dataelements.DataelementAttribute(692, new object[] {
    "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd"})]
		public System.DateTime AenderungsTimestamp {
			get {
				return this.aenderungsTimestampField;
			}
			set {
				if ((value != this.AenderungsTimestamp)) {
					this.ManageObjectState(Torderel.Sdd.BusinessCore.Interfaces.AktionArt.Aendern, false);
					this.aenderungsTimestampField = value;
					this.NotifyPropertyChanged("AenderungsTimestamp");
				}
				this.AenderungsTimestampSpecified = true;
			}
		}
		
		private System.Collections.Generic.Dictionary<string, System.Collections.IList> collectionDictionary = new System.Collections.Generic.Dictionary<string, System.Collections.IList>();
		
		public virtual System.Collections.IList GetCollection(string key) {
			return Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddHelper.GetCollection(this, this.collectionDictionary, key);
		}

		public virtual void AddCollection(string key, System.Collections.IList collection) {
			if ((this.collectionDictionary.ContainsKey(key) == false)) {
				this.collectionDictionary.Add(key, collection);
			}
		}
		
		public virtual void NotifyPropertyChanged(string info) {
			if ((this.PropertyChanged != null)) {
				this.PropertyChanged(this, new PropertyChangedEventArgs(info));
			}
		}
		
		public virtual object Clone() {
			if ((this._clone == null)) {
				return Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddHelper.Clone(this);
			}
			return this._clone;
		}
		
		public virtual void BeginEdit() {
			if ((this._clone == null)) {
				this._clone = ((KommunikationTyp)(this.Clone()));
			}
		}
		
		public virtual void EndEdit() {
			this._clone = null;
		}
		
		public virtual void CancelEdit() {
			Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddHelper.Copy(this._clone, this);
			this._clone = null;
			this.ManageObjectState(Torderel.Sdd.BusinessCore.Interfaces.AktionArt.Aendern, true);
		}
		
		public virtual void ManageObjectState(Torderel.Sdd.BusinessCore.Interfaces.AktionArt typ, bool undo) {
			Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddHelper.SetAction(typ, undo, this);
		}
		
		public virtual void Delete() {
			System.Collections.IList container = this.GetCollection("PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.KommunikationTyp");
			if ((container != null)) {
				container.Remove(this);
			}
		}
	}
}
