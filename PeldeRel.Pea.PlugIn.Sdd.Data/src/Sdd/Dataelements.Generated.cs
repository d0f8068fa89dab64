namespace PeldeRel.Pea.PlugIn.Sdd.Data.Sdd
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Xml;
	using System.Xml.Serialization;

	using Torderel.Sdd.BusinessCore.Interfaces.DataObjects;
	using Torderel.Sdd.BusinessCore.Interfaces.TypeDescription;
	

	#pragma warning disable 1591
	
		[System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
		[System.SerializableAttribute()]
		[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.torderel.de/SDD/v01_2", TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.PersonTypPersoenlicheDatenLegitimation")]
		[System.Xml.Serialization.XmlSerializerAssemblyAttribute()]
		[System.ComponentModel.DesignerCategoryAttribute("code")]
		[System.ComponentModel.TypeDescriptionProviderAttribute(typeof(Torderel.Sdd.BusinessCore.Interfaces.TypeDescription.SddHyperTypeDescriptionProvider))]
		[Torderel.Framework.Validation.ValidationKeyAttribute("PeldeRel.Pea.PlugIn.Sdd.Data.PersonTypPersoenlicheDatenLegitimation")]
		public class PersonTypPersoenlicheDatenLegitimation : Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject, System.ComponentModel.INotifyPropertyChanged {
			
			private Dictionary<string, System.Collections.IList> collectionDictionary = new Dictionary<string, System.Collections.IList>();
		
			private System.Nullable<System.DateTime> ausgestelltAmField;
			
			private bool ausgestelltAmFieldSpecified;
			
			private string ausstellungsOrtField;
			
			private string ausstellendeBehoerdeField;
			
			private string ausweisnummerField;
			
			private System.Nullable<System.DateTime> gueltigBisField;
			
			private bool gueltigBisFieldSpecified;
			
			private string artField;
			
			[System.Xml.Serialization.XmlElementAttribute(DataType="date", IsNullable=true)]
			[Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Element, ShortHandExpression="DAT", DeId="12", Description="Datenelement 12")]
			[Torderel.Framework.Dataelements.DataelementAttribute(12, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
			[System.ComponentModel.TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
			public System.Nullable<System.DateTime> AusgestelltAm {
				get { return this.ausgestelltAmField; }
				set {
					System.Nullable<System.DateTime> valueAsDate = value;
					var oldValue = this.AusgestelltAm;
					if((valueAsDate.HasValue != oldValue.HasValue) || (valueAsDate.HasValue && (valueAsDate.GetValueOrDefault() != oldValue.GetValueOrDefault())))
					{
						ManageObjectState(AktionArt.Aendern, false);		
						this.ausgestelltAmField = value;
						NotifyPropertyChanged("AusgestelltAm");
					}
					this.AusgestelltAmSpecified = true;
				}
			}
			
			[System.Xml.Serialization.XmlIgnoreAttribute()]
			public bool AusgestelltAmSpecified {
				get { return this.ausgestelltAmFieldSpecified; }
				set { this.ausgestelltAmFieldSpecified = value; }
			}
			
			[System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
			[Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Element, ShortHandExpression="ORT", DeId="46", Description="Datenelement 46")]
			[Torderel.Framework.Dataelements.DataelementAttribute(46, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
			[System.ComponentModel.TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
			public string AusstellungsOrt {
				get { return this.ausstellungsOrtField; }
				set {
					if((value != this.AusstellungsOrt)) {
						ManageObjectState(AktionArt.Aendern, false);		
						this.ausstellungsOrtField = value;
						NotifyPropertyChanged("AusstellungsOrt");
					}
				}
			}
			
			[System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
			[Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Element, ShortHandExpression="LEGBEHOE", DeId="2761", Description="Datenelement 2761")]
			[Torderel.Framework.Dataelements.DataelementAttribute(2761, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
			[System.ComponentModel.TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
			public string AusstellendeBehoerde {
				get { return this.ausstellendeBehoerdeField; }
				set {
					if((value != this.AusstellendeBehoerde)) {
						ManageObjectState(AktionArt.Aendern, false);		
						this.ausstellendeBehoerdeField = value;
						NotifyPropertyChanged("AusstellendeBehoerde");
					}
				}
			}
			
			[System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
			[Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Element, ShortHandExpression="AUSWEIS_IN", DeId="2724", Description="Datenelement 2724")]
			[Torderel.Framework.Dataelements.DataelementAttribute(2724, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
			[System.ComponentModel.TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
			public string Ausweisnummer {
				get { return this.ausweisnummerField; }
				set {
					if((value != this.Ausweisnummer)) {
						ManageObjectState(AktionArt.Aendern, false);		
						this.ausweisnummerField = value;
						NotifyPropertyChanged("Ausweisnummer");
					}
				}
			}
			
			[System.Xml.Serialization.XmlElementAttribute(DataType="date", IsNullable=true)]
			[Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Element, ShortHandExpression="DAT", DeId="12", Description="Datenelement 12")]
			[Torderel.Framework.Dataelements.DataelementAttribute(12, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
			[System.ComponentModel.TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
			public System.Nullable<System.DateTime> GueltigBis {
				get { return this.gueltigBisField; }
				set {
					System.Nullable<System.DateTime> valueAsDate = value;
					var oldValue = this.GueltigBis;
					if((valueAsDate.HasValue != oldValue.HasValue) || (valueAsDate.HasValue && (valueAsDate.GetValueOrDefault() != oldValue.GetValueOrDefault())))
					{
						ManageObjectState(AktionArt.Aendern, false);		
						this.gueltigBisField = value;
						NotifyPropertyChanged("GueltigBis");
					}
					this.GueltigBisSpecified = true;
				}
			}
			
			[System.Xml.Serialization.XmlIgnoreAttribute()]
			public bool GueltigBisSpecified {
				get { return this.gueltigBisFieldSpecified; }
				set { this.gueltigBisFieldSpecified = value; }
			}
			
			[System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
			[Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Element, ShortHandExpression="LEGITIM", DeId="2381", Description="Datenelement 2381")]
			[Torderel.Framework.Dataelements.DataelementAttribute(2381, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
			[System.ComponentModel.TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
			public string Art {
				get { return this.artField; }
				set {
					if((value != this.Art)) {
						ManageObjectState(AktionArt.Aendern, false);		
						this.artField = value;
						NotifyPropertyChanged("Art");
					}
				}
			}
			
			#region IDataObject Members
			private IDataObject _parent;

			[System.Xml.Serialization.XmlIgnoreAttribute()]
			[System.ComponentModel.Browsable(false)]
			public virtual IDataObject Parent {
				get{return _parent;}
				set{_parent = value;}
			}
		
			#endregion

			#region INotifyPropertyChanged Members
			public event PropertyChangedEventHandler PropertyChanged;
			#endregion

			public virtual IList GetCollection(string key) {
				return SddHelper.GetCollection(this, collectionDictionary, key);
			}
			
			public virtual void AddCollection(string key, System.Collections.IList collection) {
				if (!collectionDictionary.ContainsKey(key)) {
					collectionDictionary.Add(key, collection);
				}
			}

			public virtual void NotifyPropertyChanged(string info)
			{
				if (PropertyChanged != null) {
					PropertyChanged (this, new PropertyChangedEventArgs(info));
				}
			}
			
			public virtual void ManageObjectState(AktionArt typ, bool undo)
			{
				SddHelper.SetAction(typ, undo, this);
			}
		}

		[System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
		[System.SerializableAttribute()]
		[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.torderel.de/SDD/v01_2", TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.KontaktTyp")]
		[System.Xml.Serialization.XmlSerializerAssemblyAttribute()]
		[System.ComponentModel.DesignerCategoryAttribute("code")]
		[System.ComponentModel.TypeDescriptionProviderAttribute(typeof(Torderel.Sdd.BusinessCore.Interfaces.TypeDescription.SddHyperTypeDescriptionProvider))]
		[Torderel.Framework.Validation.ValidationKeyAttribute("PeldeRel.Pea.PlugIn.Sdd.Data.KontaktTyp")]
		public class KontaktTyp : BasisAdressatTyp, System.ComponentModel.INotifyPropertyChanged, System.ICloneable, System.ComponentModel.IEditableObject, Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDeleteableObject {
			
			private Dictionary<string, System.Collections.IList> collectionDictionary = new Dictionary<string, System.Collections.IList>();
		
			private string bezeichnungField;
			
			private KontaktTypZusatzdaten zusatzdatenField;
			
			[Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Attribute, ShortHandExpression="NAME", DeId="2750", Description="Datenelement 2750")]
			[Torderel.Framework.Dataelements.DataelementAttribute(2750, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
			[System.ComponentModel.TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
			public string Bezeichnung {
				get { return this.bezeichnungField; }
				set {
					if((value != this.Bezeichnung)) {
						ManageObjectState(AktionArt.Aendern, false);		
						this.bezeichnungField = value;
						NotifyPropertyChanged("Bezeichnung");
					}
				}
			}
			
			public KontaktTypZusatzdaten Zusatzdaten {
				get { return this.zusatzdatenField; }
				set {
					this.zusatzdatenField = value;
					if (value != null) {
						ManageObjectState(AktionArt.Aendern, false);
						value.Parent = this;
					}
					}
			}
			

			#region IDataObject Members
			[System.Xml.Serialization.XmlIgnoreAttribute()]
			[System.ComponentModel.Browsable(false)]
			public override  IDataObject Parent {
				get{return base.Parent;}
				set{ base.Parent = value;}
			}
		
			#endregion
			public override IList GetCollection(string key) {
				return SddHelper.GetCollection(this, collectionDictionary, key);
			}
			
			public override void AddCollection(string key, System.Collections.IList collection) {
				if (!collectionDictionary.ContainsKey(key)) {
					collectionDictionary.Add(key, collection);
				}
			}

			public override void NotifyPropertyChanged(string info)
			{
				base.NotifyPropertyChanged(info);
			}
			
			
			private KontaktTyp _clone;

			public override Object Clone()
			{
				if (_clone == null) return SddHelper.Clone(this);
				return _clone;
			}
			
			public override void BeginEdit()
			{
				if (_clone == null)
					_clone = (KontaktTyp)Clone();
			}
		
			public override void EndEdit()
			{
				_clone = null;
			}
		
			public override void CancelEdit()
			{
				SddHelper.Copy(_clone, this);
				_clone = null;
				ManageObjectState(AktionArt.Aendern, true);
			}
			
			public override void ManageObjectState(AktionArt typ, bool undo)
			{
				SddHelper.SetAction(typ, undo, this);
			}
		
			public override void Delete()
			{
				IList containingList = GetCollection("PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.KontaktTyp");
				if (containingList != null)
				{
					containingList.Remove(this);
				}
			}
		}

		[System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
		[System.SerializableAttribute()]
		[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.torderel.de/SDD/v01_2", TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.KontaktTypZusatzdaten")]
		[System.Xml.Serialization.XmlSerializerAssemblyAttribute()]
		[System.ComponentModel.DesignerCategoryAttribute("code")]
		[System.ComponentModel.TypeDescriptionProviderAttribute(typeof(Torderel.Sdd.BusinessCore.Interfaces.TypeDescription.SddHyperTypeDescriptionProvider))]
		[Torderel.Framework.Validation.ValidationKeyAttribute("PeldeRel.Pea.PlugIn.Sdd.Data.KontaktTypZusatzdaten")]
		public class KontaktTypZusatzdaten : ZusatzdatenTyp, System.ComponentModel.INotifyPropertyChanged {
			
			private Dictionary<string, System.Collections.IList> collectionDictionary = new Dictionary<string, System.Collections.IList>();

			#region IDataObject Members
			[System.Xml.Serialization.XmlIgnoreAttribute()]
			[System.ComponentModel.Browsable(false)]
			public override  IDataObject Parent {
				get{return base.Parent;}
				set{ base.Parent = value;}
			}
		
			#endregion
			public override IList GetCollection(string key) {
				return SddHelper.GetCollection(this, collectionDictionary, key);
			}
			
			public override void AddCollection(string key, System.Collections.IList collection) {
				if (!collectionDictionary.ContainsKey(key)) {
					collectionDictionary.Add(key, collection);
				}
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

		[System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
		[System.SerializableAttribute()]
		[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.torderel.de/SDD/v01_2", TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.ZugeordneterKontaktTyp")]
		[System.Xml.Serialization.XmlSerializerAssemblyAttribute()]
		[System.ComponentModel.DesignerCategoryAttribute("code")]
		[System.ComponentModel.TypeDescriptionProviderAttribute(typeof(Torderel.Sdd.BusinessCore.Interfaces.TypeDescription.SddHyperTypeDescriptionProvider))]
		[Torderel.Framework.Validation.ValidationKeyAttribute("PeldeRel.Pea.PlugIn.Sdd.Data.ZugeordneterKontaktTyp")]
		public class ZugeordneterKontaktTyp : Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject, System.ComponentModel.INotifyPropertyChanged, System.ICloneable, System.ComponentModel.IEditableObject, Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDeleteableObject {
			
			private Dictionary<string, System.Collections.IList> collectionDictionary = new Dictionary<string, System.Collections.IList>();
		
			private string bemerkungField;
			
			private System.Guid idField;
			
			private System.DateTime aenderungsTimestampField;
			
			private bool aenderungsTimestampFieldSpecified;
			
			[System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
			[Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Element, ShortHandExpression="BEZ255", DeId="1682", Description="Datenelement 1682")]
			[Torderel.Framework.Dataelements.DataelementAttribute(1682, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
			[System.ComponentModel.TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
			public string Bemerkung {
				get { return this.bemerkungField; }
				set {
					if((value != this.Bemerkung)) {
						ManageObjectState(AktionArt.Aendern, false);		
						this.bemerkungField = value;
						NotifyPropertyChanged("Bemerkung");
					}
				}
			}
			
			[System.Xml.Serialization.XmlIgnoreAttribute()]
			[System.ComponentModel.Browsable(false)]
			public bool IDSpecified {
				get { return this.ID != System.Guid.Empty; }
				set { }
			}
			
			[System.Xml.Serialization.XmlAttributeAttribute()]
			[Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Attribute, ShortHandExpression="GUID", DeId="2358", Description="Datenelement 2358")]
			[Torderel.Framework.Dataelements.DataelementAttribute(2358, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
			public System.Guid ID {
				get { return this.idField; }
				set {
					if((value != this.ID)) {
						ManageObjectState(AktionArt.Aendern, false);		
						this.idField = value;
						NotifyPropertyChanged("ID");
					}
					this.IDSpecified = true;
				}
			}
			
			[System.Xml.Serialization.XmlAttributeAttribute()]
			[Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Element, ShortHandExpression="TIME_S", DeId="692", Description="Datenelement 692")]
			[Torderel.Framework.Dataelements.DataelementAttribute(692, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
			[System.ComponentModel.TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
			public System.DateTime AenderungsTimestamp {
				get { return this.aenderungsTimestampField; }
				set {
					if((value != this.AenderungsTimestamp)) {
						ManageObjectState(AktionArt.Aendern, false);		
						this.aenderungsTimestampField = value;
						NotifyPropertyChanged("AenderungsTimestamp");
					}
					this.AenderungsTimestampSpecified = true;
				}
			}
			
			[System.Xml.Serialization.XmlIgnoreAttribute()]
			public bool AenderungsTimestampSpecified {
				get { return this.aenderungsTimestampFieldSpecified; }
				set { this.aenderungsTimestampFieldSpecified = value; }
			}
			
			#region IDataObject Members
			private IDataObject _parent;

			[System.Xml.Serialization.XmlIgnoreAttribute()]
			[System.ComponentModel.Browsable(false)]
			public virtual IDataObject Parent {
				get{return _parent;}
				set{_parent = value;}
			}
		
			#endregion

			#region INotifyPropertyChanged Members
			public event PropertyChangedEventHandler PropertyChanged;
			#endregion

			public virtual IList GetCollection(string key) {
				return SddHelper.GetCollection(this, collectionDictionary, key);
			}
			
			public virtual void AddCollection(string key, System.Collections.IList collection) {
				if (!collectionDictionary.ContainsKey(key)) {
					collectionDictionary.Add(key, collection);
				}
			}

			public virtual void NotifyPropertyChanged(string info)
			{
				if (PropertyChanged != null) {
					PropertyChanged (this, new PropertyChangedEventArgs(info));
				}
			}
			
			
			private ZugeordneterKontaktTyp _clone;

			public virtual Object Clone()
			{
				if (_clone == null) return SddHelper.Clone(this);
				return _clone;
			}
			
			public virtual void BeginEdit()
			{
				if (_clone == null)
					_clone = (ZugeordneterKontaktTyp)Clone();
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
			
			public virtual void ManageObjectState(AktionArt typ, bool undo)
			{
				SddHelper.SetAction(typ, undo, this);
			}
		
			public virtual void Delete()
			{
				IList containingList = GetCollection("PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.ZugeordneterKontaktTyp");
				if (containingList != null)
				{
					containingList.Remove(this);
				}
			}
		}

		[System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
		[System.SerializableAttribute()]
		[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.torderel.de/SDD/v01_2", TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.KategorieTyp")]
		[System.Xml.Serialization.XmlSerializerAssemblyAttribute()]
		[System.ComponentModel.DesignerCategoryAttribute("code")]
		[System.ComponentModel.TypeDescriptionProviderAttribute(typeof(Torderel.Sdd.BusinessCore.Interfaces.TypeDescription.SddHyperTypeDescriptionProvider))]
		[Torderel.Framework.Validation.ValidationKeyAttribute("PeldeRel.Pea.PlugIn.Sdd.Data.KategorieTyp")]
		public class KategorieTyp : Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject, System.ComponentModel.INotifyPropertyChanged, System.ICloneable, System.ComponentModel.IEditableObject, Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDeleteableObject {
			
			private Dictionary<string, System.Collections.IList> collectionDictionary = new Dictionary<string, System.Collections.IList>();
		
			private string artField;
			
			private string bezeichnungField;
			
			private string beschreibungField;
			
			private ZugeordneterKontaktTypCollection zugeordneteKontakteField;
			
			private string idField;
			
			private byte istIndividuellField;
			
			private System.DateTime aenderungsTimestampField;
			
			public KategorieTyp() {
				this.istIndividuellField = 0;
			}
			
			[Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Attribute, ShortHandExpression="KBEZ10", DeId="462", Description="Datenelement 462")]
			[Torderel.Framework.Dataelements.DataelementAttribute(462, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
			[System.ComponentModel.TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
			public string Art {
				get { return this.artField; }
				set {
					if((value != this.Art)) {
						ManageObjectState(AktionArt.Aendern, false);		
						this.artField = value;
						NotifyPropertyChanged("Art");
					}
				}
			}
			
			[System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
			[Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Element, ShortHandExpression="BEZ40", DeId="460", Description="Datenelement 460")]
			[Torderel.Framework.Dataelements.DataelementAttribute(460, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
			[System.ComponentModel.TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
			public string Bezeichnung {
				get { return this.bezeichnungField; }
				set {
					if((value != this.Bezeichnung)) {
						ManageObjectState(AktionArt.Aendern, false);		
						this.bezeichnungField = value;
						NotifyPropertyChanged("Bezeichnung");
					}
				}
			}
			
			[System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
			[Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Element, ShortHandExpression="BEM255", DeId="1022", Description="Datenelement 1022")]
			[Torderel.Framework.Dataelements.DataelementAttribute(1022, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
			[System.ComponentModel.TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
			public string Beschreibung {
				get { return this.beschreibungField; }
				set {
					if((value != this.Beschreibung)) {
						ManageObjectState(AktionArt.Aendern, false);		
						this.beschreibungField = value;
						NotifyPropertyChanged("Beschreibung");
					}
				}
			}
			
			[System.Xml.Serialization.XmlArrayItemAttribute("ZugeordneterKontakt", IsNullable=false)]
			public ZugeordneterKontaktTypCollection ZugeordneteKontakte {
				get { return this.zugeordneteKontakteField; }
				set {
					this.zugeordneteKontakteField = value;
					if (value != null) {
						ManageObjectState(AktionArt.Aendern, false);
						value.Parent = this;
					}
					}
			}
			
			[System.Xml.Serialization.XmlAttributeAttribute()]
			[Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Attribute, ShortHandExpression="KATEGART", DeId="2786", Description="Datenelement 2786")]
			[Torderel.Framework.Dataelements.DataelementAttribute(2786, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
			[System.ComponentModel.TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
			public string ID {
				get { return this.idField; }
				set {
					if((value != this.ID)) {
						ManageObjectState(AktionArt.Aendern, false);		
						this.idField = value;
						NotifyPropertyChanged("ID");
					}
				}
			}
			
			[System.Xml.Serialization.XmlAttributeAttribute()]
			[Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Attribute, ShortHandExpression="BOOL", DeId="2328", Description="Datenelement 2328")]
			[Torderel.Framework.Dataelements.DataelementAttribute(2328, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
			[System.ComponentModel.TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
			public byte IstIndividuell {
				get { return this.istIndividuellField; }
				set {
					if((value != this.IstIndividuell)) {
						ManageObjectState(AktionArt.Aendern, false);		
						this.istIndividuellField = value;
						NotifyPropertyChanged("IstIndividuell");
					}
				}
			}
			
			[System.Xml.Serialization.XmlAttributeAttribute()]
			[Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Attribute, ShortHandExpression="TIME_S", DeId="692", Description="Datenelement 692")]
			[Torderel.Framework.Dataelements.DataelementAttribute(692, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
			[System.ComponentModel.TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
			public System.DateTime AenderungsTimestamp {
				get { return this.aenderungsTimestampField; }
				set {
					if((value != this.AenderungsTimestamp)) {
						ManageObjectState(AktionArt.Aendern, false);		
						this.aenderungsTimestampField = value;
						NotifyPropertyChanged("AenderungsTimestamp");
					}
				}
			}
			
			#region IDataObject Members
			private IDataObject _parent;

			[System.Xml.Serialization.XmlIgnoreAttribute()]
			[System.ComponentModel.Browsable(false)]
			public virtual IDataObject Parent {
				get{return _parent;}
				set{_parent = value;}
			}
		
			#endregion

			#region INotifyPropertyChanged Members
			public event PropertyChangedEventHandler PropertyChanged;
			#endregion

			public virtual IList GetCollection(string key) {
				return SddHelper.GetCollection(this, collectionDictionary, key);
			}
			
			public virtual void AddCollection(string key, System.Collections.IList collection) {
				if (!collectionDictionary.ContainsKey(key)) {
					collectionDictionary.Add(key, collection);
				}
			}

			public virtual void NotifyPropertyChanged(string info)
			{
				if (PropertyChanged != null) {
					PropertyChanged (this, new PropertyChangedEventArgs(info));
				}
			}
			
			
			private KategorieTyp _clone;

			public virtual Object Clone()
			{
				if (_clone == null) return SddHelper.Clone(this);
				return _clone;
			}
			
			public virtual void BeginEdit()
			{
				if (_clone == null)
					_clone = (KategorieTyp)Clone();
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
			
			public virtual void ManageObjectState(AktionArt typ, bool undo)
			{
				SddHelper.SetAction(typ, undo, this);
			}
		
			public virtual void Delete()
			{
				IList containingList = GetCollection("PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.KategorieTyp");
				if (containingList != null)
				{
					containingList.Remove(this);
				}
			}
		}

	
	#pragma warning restore 1591
}
