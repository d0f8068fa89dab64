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
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.torderel.de/SDD/v01_2", TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.BeziehungTypVertretungsbevollmaechtigter")]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.ComponentModel.TypeDescriptionProviderAttribute(typeof(Torderel.Sdd.BusinessCore.Interfaces.TypeDescription.SddHyperTypeDescriptionProvider))]
	[Torderel.Framework.Validation.ValidationKeyAttribute(new object[] {
    "PeldeRel.Pea.PlugIn.Sdd.Data.BeziehungTypVertretungsbevollmaechtigter"})]
	[System.Xml.Serialization.XmlSerializerAssemblyAttribute()]
	public class BeziehungTypVertretungsbevollmaechtigter : Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject, System.ComponentModel.INotifyPropertyChanged {
		
		private System.Guid idField;
		
		private System.Guid vollmachtErteilenderIDField;
		
		private Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject _parent;
		
		[System.ComponentModel.Browsable(false)]
		[System.Xml.Serialization.XmlIgnoreAttribute()]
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
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool IsVertretungsbevollmaechtigterDefined {
			get {
				return (this.ID != System.Guid.Empty);
			}
		}
		
		[System.ComponentModel.Browsable(false)]
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool VollmachtErteilenderIDSpecified {
			get {
				return (this.VollmachtErteilenderID != System.Guid.Empty);
			}
			set {
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		[Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Attribute, ShortHandExpression="GUID", DeId="2358", Description="Datenelement 2358")]
		[Torderel.Framework.Dataelements.DataelementAttribute(2358, new object[] {
    "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd"})]
		public System.Guid VollmachtErteilenderID {
			get {
				return this.vollmachtErteilenderIDField;
			}
			set {
				if ((value != this.VollmachtErteilenderID)) {
					this.ManageObjectState(Torderel.Sdd.BusinessCore.Interfaces.AktionArt.Aendern, false);
					this.vollmachtErteilenderIDField = value;
					this.NotifyPropertyChanged("VollmachtErteilenderID");
				}
				this.VollmachtErteilenderIDSpecified = true;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool IsPersonDefined {
			get {
				return (this.VollmachtErteilenderID != System.Guid.Empty);
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool IsUnternehmenDefined {
			get {
				return (this.VollmachtErteilenderID != System.Guid.Empty);
			}
		}
		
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
		
		public PersonTyp GetPersonByID() {
			if ((this.ID == System.Guid.Empty)) {
				return null;
			}
			if ((this.Parent == null)) {
				return null;
			}
			return ((PersonTypCollection)(this.Parent.GetCollection("PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.PersonTyp"))).GetByID(this.ID);
		}
		
		public UnternehmenTyp GetUnternehmenByID() {
			if ((this.ID == System.Guid.Empty)) {
				return null;
			}
			if ((this.Parent == null)) {
				return null;
			}
			return ((UnternehmenTypCollection)(this.Parent.GetCollection("PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.UnternehmenTyp"))).GetByID(this.ID);
		}
		
		public PersonTyp GetPersonByVollmachtErteilenderID() {
			if ((this.VollmachtErteilenderID == System.Guid.Empty)) {
				return null;
			}
			if ((this.Parent == null)) {
				return null;
			}
			return ((PersonTypCollection)(this.Parent.GetCollection("PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.PersonTyp"))).GetByID(this.VollmachtErteilenderID);
		}
		
		public UnternehmenTyp GetUnternehmenByVollmachtErteilenderID() {
			if ((this.VollmachtErteilenderID == System.Guid.Empty)) {
				return null;
			}
			if ((this.Parent == null)) {
				return null;
			}
			return ((UnternehmenTypCollection)(this.Parent.GetCollection("PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.UnternehmenTyp"))).GetByID(this.VollmachtErteilenderID);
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
		
		public virtual void ManageObjectState(Torderel.Sdd.BusinessCore.Interfaces.AktionArt typ, bool undo) {
			Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddHelper.SetAction(typ, undo, this);
		}
	}
}
