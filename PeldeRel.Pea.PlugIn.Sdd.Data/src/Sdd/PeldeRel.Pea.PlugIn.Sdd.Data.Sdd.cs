using System;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Collections.Generic;
using Torderel.Framework.Validation;
using Torderel.Sdd.BusinessCore.Interfaces.DataObjects;
using Torderel.Sdd.BusinessCore.Interfaces.TypeDescription;

namespace PeldeRel.Pea.PlugIn.Sdd.Data.Sdd
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.vendor.example/SDD/v01_2", TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.AdresseTyp")]
    [System.ComponentModel.TypeDescriptionProvider(typeof(SddHyperTypeDescriptionProvider))]
    [ValidationKeyAttribute("PeldeRel.Pea.PlugIn.Sdd.Data.AdresseTyp")]
    [XmlSerializerAssembly]

    public class AdresseTyp: IDataObject, INotifyPropertyChanged, ICloneable, IEditableObject, IDeleteableObject 
    {
        
        private string artField;
        
        private string itemField;

        private ItemChoiceType itemElementNameField;
        
        private string pLZField;
        
        private string ortField;
        
        private string landField;
        
        private System.Guid idField;
        
        private System.DateTime aenderungsTimestampField;

        private bool aenderungsTimestampFieldSpecified;
        
        private uint verwendungsanzahlField;

        private bool verwendungsanzahlFieldSpecified;

        private IDataObject _parent;

        private AdresseTyp _clone;

        private System.Collections.Generic.Dictionary<string, System.Collections.IList> collectionDictionary = new System.Collections.Generic.Dictionary<string, System.Collections.IList>();
        
    	///<summary>
    	/// Create a nwe object an sets some defaults from the schema.
    	///</summary>
    	public AdresseTyp() {
			this.artField = "STR";
 
   		}
		
        /// <remarks/>
        [SddFieldInfo(Style=SddFieldStyleEnum.NotEmptyElement, ShortHandExpression ="ADRESSAR", DeId="1390", Description="Datenelement 1390")]
        [Torderel.Framework.Dataelements.DataelementAttribute(1390, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string Art {
            get {
                return this.artField;
            }
            set {
                if ((value != Art)) {
	                ManageObjectState(AktionArt.Aendern, false);
					
                    this.artField = value;
                    this.NotifyPropertyChanged("Art");
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Postfach", typeof(string), IsNullable=true)]
        [System.Xml.Serialization.XmlElementAttribute("Strasse", typeof(string), IsNullable=true)]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemElementName")]
        public string Item {
            get {
                return this.itemField;
            }
            set {
                if ((value != Item)) {
	                ManageObjectState(AktionArt.Aendern, false);
					
                    this.itemField = value;
                    this.NotifyPropertyChanged("Item");
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemChoiceType ItemElementName {
            get {
                return this.itemElementNameField;
            }
            set {
					this.itemElementNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [SddFieldInfo(Style=SddFieldStyleEnum.Undefined, ShortHandExpression ="PLZ_INT", DeId="2711", Description="Datenelement 2711")]
        [Torderel.Framework.Dataelements.DataelementAttribute(2711, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string PLZ {
            get {
                return this.pLZField;
            }
            set {
                if ((value != PLZ)) {
	                ManageObjectState(AktionArt.Aendern, false);
					
                    this.pLZField = value;
                    this.NotifyPropertyChanged("PLZ");
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [SddFieldInfo(Style=SddFieldStyleEnum.Undefined, ShortHandExpression ="ORT_IN", DeId="2330", Description="Datenelement 2330")]
        [Torderel.Framework.Dataelements.DataelementAttribute(2330, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string Ort {
            get {
                return this.ortField;
            }
            set {
                if ((value != Ort)) {
	                ManageObjectState(AktionArt.Aendern, false);
					
                    this.ortField = value;
                    this.NotifyPropertyChanged("Ort");
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [SddFieldInfo(Style=SddFieldStyleEnum.Undefined, ShortHandExpression ="NATISO", DeId="2119", Description="Datenelement 2119")]
        [Torderel.Framework.Dataelements.DataelementAttribute(2119, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string Land {
            get {
                return this.landField;
            }
            set {
                if ((value != Land)) {
	                ManageObjectState(AktionArt.Aendern, false);
					
                    this.landField = value;
                    this.NotifyPropertyChanged("Land");
                }
            }
        }
        
		/// <remarks/>
		[System.ComponentModel.Browsable(false)]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IDSpecified
        {
            get {return ID != System.Guid.Empty;}
            set {}
        }
		/// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [SddFieldInfo(Style=SddFieldStyleEnum.NotEmptyElement, ShortHandExpression ="GUID", DeId="2358", Description="Datenelement 2358")]
        [Torderel.Framework.Dataelements.DataelementAttribute(2358, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        public System.Guid ID {
            get {
                return this.idField;
            }
            set {
                if ((value != ID)) {
	                ManageObjectState(AktionArt.Aendern, false);
					
                    this.idField = value;
                    this.NotifyPropertyChanged("ID");
                }
               	IDSpecified = true;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [SddFieldInfo(Style=SddFieldStyleEnum.Undefined, ShortHandExpression ="TIME_S", DeId="692", Description="Datenelement 692")]
        [Torderel.Framework.Dataelements.DataelementAttribute(692, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public System.DateTime AenderungsTimestamp {
            get {
                return this.aenderungsTimestampField;
            }
            set {
                if ((value != AenderungsTimestamp)) {
	                ManageObjectState(AktionArt.Aendern, false);
					
                    this.aenderungsTimestampField = value;
                    this.NotifyPropertyChanged("AenderungsTimestamp");
                }
               	AenderungsTimestampSpecified = true;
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
        [SddFieldInfo(Style=SddFieldStyleEnum.Undefined, ShortHandExpression ="IDNR", DeId="243", Description="Datenelement 243")]
        [Torderel.Framework.Dataelements.DataelementAttribute(243, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public uint Verwendungsanzahl {
            get {
                return this.verwendungsanzahlField;
            }
            set {
                if ((value != Verwendungsanzahl)) {
	                ManageObjectState(AktionArt.Aendern, false);
					
                    this.verwendungsanzahlField = value;
                    this.NotifyPropertyChanged("Verwendungsanzahl");
                }
               	VerwendungsanzahlSpecified = true;
            }
        }
		/// <remarks/>
 		[System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VerwendungsanzahlSpecified {
            get {
                return this.verwendungsanzahlFieldSpecified;
            }
            set {
                this.verwendungsanzahlFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [SddFieldInfo(Style=SddFieldStyleEnum.Undefined, ShortHandExpression ="PF", DeId="39", Description="Datenelement 39")]
        [Torderel.Framework.Dataelements.DataelementAttribute(39, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string Postfach {
            get {
                if(((this.Item != null) 
                    && (typeof(string) == this.Item.GetType())
                    && (this.ItemElementName == ItemChoiceType.Postfach))) {
                    return ((string)(this.Item));
                }
                return null;
            }
            set {
                if ((value != Postfach)) {
                    ManageObjectState(AktionArt.Aendern, false);
					
                    this.Item = value;
                    ItemElementName = ItemChoiceType.Postfach;
                    this.NotifyPropertyChanged("Postfach");
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [SddFieldInfo(Style=SddFieldStyleEnum.Undefined, ShortHandExpression ="STR_IN", DeId="2367", Description="Datenelement 2367")]
        [Torderel.Framework.Dataelements.DataelementAttribute(2367, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string Strasse {
            get {
                if(((this.Item != null) 
                    && (typeof(string) == this.Item.GetType())
                    && (this.ItemElementName == ItemChoiceType.Strasse))) {
                    return ((string)(this.Item));
                }
                return null;
            }
            set {
                if ((value != Strasse)) {
                    ManageObjectState(AktionArt.Aendern, false);
					
                    this.Item = value;
                    ItemElementName = ItemChoiceType.Strasse;
                    this.NotifyPropertyChanged("Strasse");
                }
            }
        }

		[System.Xml.Serialization.XmlIgnore] 
		[Browsable(false)]  
		public virtual IDataObject Parent {
			get {
				return _parent;
			}
			set {
				_parent = value;
			}
		}       

		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;


       /// <summary>
		/// Returns the collection of child objectss
		/// </summary>
        public virtual System.Collections.IList GetCollection(string key)
        {
			return SddHelper.GetCollection(this, collectionDictionary, key);        
        }
 
 
        public virtual void AddCollection(String key, System.Collections.IList collection)
        {
            if (!collectionDictionary.ContainsKey(key))
            {
                collectionDictionary.Add(key, collection);
            }
        }


		public virtual void NotifyPropertyChanged(global::System.String info) 
		{
			if (PropertyChanged != null) {
			    PropertyChanged(this, new PropertyChangedEventArgs(info));
			}
		}


	    public virtual Object Clone() {
			return SddHelper.Clone(this);
		}

		
	    public virtual void BeginEdit() {
	    	if(_clone == null) {
				_clone = (AdresseTyp)this.Clone();                   	
	    	}
		}

		
	    public virtual void EndEdit() {
	    	_clone = null;
	    }

        
	    public virtual void CancelEdit() {
			SddHelper.Copy(_clone, this);
	    	_clone=null;                          	
	    	ManageObjectState(AktionArt.Aendern, true);
	    }


		public virtual void ManageObjectState(AktionArt typ, bool undo) 
		{
			SddHelper.SetAction(typ, undo, this);		
		}

		public virtual void Delete()
		{
			System.Collections.IList list = this.GetCollection("PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.AdresseTyp");
			if(list != null) {
				list.Remove(this);
			}
		}

	}
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.vendor.example/SDD/v01_2", TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.DummyType")]
    [System.ComponentModel.TypeDescriptionProvider(typeof(SddHyperTypeDescriptionProvider))]
    [ValidationKeyAttribute("PeldeRel.Pea.PlugIn.Sdd.Data.DummyType")]
    [XmlSerializerAssembly]
    
    public class DummyType: IDataObject, INotifyPropertyChanged, ICloneable, IEditableObject, IDeleteableObject 
    {
        
        private string dummyField;

        private IDataObject _parent;

        private DummyType _clone;

        private System.Collections.Generic.Dictionary<string, System.Collections.IList> collectionDictionary = new System.Collections.Generic.Dictionary<string, System.Collections.IList>();
        
        /// <remarks/>
        public string Dummy {
            get {
                return this.dummyField;
            }
            set {
                if ((value != Dummy)) {
	                ManageObjectState(AktionArt.Aendern, false);
					
                    this.dummyField = value;
                    this.NotifyPropertyChanged("Dummy");
                }
            }
        }

		[System.Xml.Serialization.XmlIgnore] 
		[Browsable(false)]  
		public virtual IDataObject Parent {
			get {
				return _parent;
			}
			set {
				_parent = value;
			}
		}       

		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;


       /// <summary>
		/// Returns the collection of child objectss
		/// </summary>
        public virtual System.Collections.IList GetCollection(string key)
        {
			return SddHelper.GetCollection(this, collectionDictionary, key);        
        }
 
 
        public virtual void AddCollection(String key, System.Collections.IList collection)
        {
            if (!collectionDictionary.ContainsKey(key))
            {
                collectionDictionary.Add(key, collection);
            }
        }


		public virtual void NotifyPropertyChanged(global::System.String info) 
		{
			if (PropertyChanged != null) {
			    PropertyChanged(this, new PropertyChangedEventArgs(info));
			}
		}


	    public virtual Object Clone() {
	        if(_clone == null) {                                                 	
				return SddHelper.Clone(this);               
	        }
			return _clone;
		}

		
	    public virtual void BeginEdit() {
	    	if(_clone == null) {
				_clone = (DummyType)this.Clone();                   	
	    	}
		}

		
	    public virtual void EndEdit() {
	    	_clone = null;
	    }

        
	    public virtual void CancelEdit() {
			SddHelper.Copy(_clone, this);
	    	_clone=null;                          	
	    	ManageObjectState(AktionArt.Aendern, true);
	    }


		public virtual void ManageObjectState(AktionArt typ, bool undo) 
		{
			SddHelper.SetAction(typ, undo, this);		
		}

		public virtual void Delete()
		{
			System.Collections.IList list = this.GetCollection("PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.DummyType");
			if(list != null) {
				list.Remove(this);
			}
		}

	}
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.vendor.example/SDD/v01_2", TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.VersicherungsTyp")]
    [System.ComponentModel.TypeDescriptionProvider(typeof(SddHyperTypeDescriptionProvider))]
    [ValidationKeyAttribute("PeldeRel.Pea.PlugIn.Sdd.Data.VersicherungsTyp")]
    [XmlSerializerAssembly]

    
    public class VersicherungsTyp: IDataObject, INotifyPropertyChanged, ICloneable, IEditableObject, IDeleteableObject 
    {
        
        private System.Nullable<byte> artField;

        private bool artFieldSpecified;
        
        private string nummerField;
        
        private object itemField;
        
        private System.Guid idField;
        
        private System.DateTime aenderungsTimestampField;

        private bool aenderungsTimestampFieldSpecified;

        private IDataObject _parent;

        private VersicherungsTyp _clone;

        private System.Collections.Generic.Dictionary<string, System.Collections.IList> collectionDictionary = new System.Collections.Generic.Dictionary<string, System.Collections.IList>();
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [SddFieldInfo(Style=SddFieldStyleEnum.Undefined, ShortHandExpression ="VERSART", DeId="2775", Description="Datenelement 2775")]
        [Torderel.Framework.Dataelements.DataelementAttribute(2775, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public System.Nullable<byte> Art {
            get {
                return this.artField;
            }
            set {
                if ((value.GetValueOrDefault() != Art.GetValueOrDefault())
                    || (value.HasValue != Art.HasValue))
                {
	                ManageObjectState(AktionArt.Aendern, false);
					
                    this.artField = value;
                    this.NotifyPropertyChanged("Art");
                }
               	ArtSpecified = true;
            }
        }
        
        /// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool ArtSpecified {
            get {
                return this.artFieldSpecified;
            }
            set {
                this.artFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [SddFieldInfo(Style=SddFieldStyleEnum.Undefined, ShortHandExpression ="BEZ60", DeId="575", Description="Datenelement 575")]
        [Torderel.Framework.Dataelements.DataelementAttribute(575, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string Nummer {
            get {
                return this.nummerField;
            }
            set {
                if ((value != Nummer)) {
	                ManageObjectState(AktionArt.Aendern, false);
					
                    this.nummerField = value;
                    this.NotifyPropertyChanged("Nummer");
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Dummy", typeof(DummyType))]
        [System.Xml.Serialization.XmlElementAttribute("Schadensversicherung", typeof(VersicherungsTypSchadensversicherung))]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                if ((value != Item)) {
	                ManageObjectState(AktionArt.Aendern, false);
					
                    this.itemField = value;
                    if (value != null && typeof(DummyType) == value.GetType()) {
						((DummyType)value).Parent = this;
                    }

                if (value != null && typeof(VersicherungsTypSchadensversicherung) == value.GetType()) {
						((VersicherungsTypSchadensversicherung)value).Parent = this;
                    }

                    this.NotifyPropertyChanged("Item");
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
      	[System.ComponentModel.Browsable(false)]
         public bool IDSpecified
        {
            get {return ID != System.Guid.Empty;}
            set {}
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [SddFieldInfo(Style=SddFieldStyleEnum.NotEmptyElement, ShortHandExpression ="GUID", DeId="2358", Description="Datenelement 2358")]
        [Torderel.Framework.Dataelements.DataelementAttribute(2358, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        public System.Guid ID {
            get {
                return this.idField;
            }
            set {
                if ((value != ID)) {
	                ManageObjectState(AktionArt.Aendern, false);
					
                    this.idField = value;
                    this.NotifyPropertyChanged("ID");
                }
               	IDSpecified = true;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [SddFieldInfo(Style=SddFieldStyleEnum.Undefined, ShortHandExpression ="TIME_S", DeId="692", Description="Datenelement 692")]
        [Torderel.Framework.Dataelements.DataelementAttribute(692, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public System.DateTime AenderungsTimestamp {
            get {
                return this.aenderungsTimestampField;
            }
            set {
                if ((value != AenderungsTimestamp)) {
	                ManageObjectState(AktionArt.Aendern, false);
					
                    this.aenderungsTimestampField = value;
                    this.NotifyPropertyChanged("AenderungsTimestamp");
                }
               	AenderungsTimestampSpecified = true;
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

		
		[System.Xml.Serialization.XmlIgnore] 
		public DummyType Dummy {
			get {
				if(((this.Item != null) 
					&& (typeof(DummyType) == this.Item.GetType()))) {
					return ((DummyType)(this.Item));
				}
				return null;
			}
			set {
				this.Item = value;
				if(value != null) {			
                    ManageObjectState(AktionArt.Aendern, false);
					value.Parent = this;
				}				
			}
		}
		
		[System.Xml.Serialization.XmlIgnore] 
		public VersicherungsTypSchadensversicherung Schadensversicherung {
			get {
				if(((this.Item != null) 
					&& (typeof(VersicherungsTypSchadensversicherung) == this.Item.GetType()))) {
					return ((VersicherungsTypSchadensversicherung)(this.Item));
				}
				return null;
			}
			set {
				this.Item = value;
				if(value != null) {			
                    ManageObjectState(AktionArt.Aendern, false);
					value.Parent = this;
				}				
			}
		}

		[System.Xml.Serialization.XmlIgnore] 
		[Browsable(false)]  
		public virtual IDataObject Parent {
			get {
				return _parent;
			}
			set {
				_parent = value;
			}
		}       

		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;


       /// <summary>
		/// Returns the collection of child objectss
		/// </summary>
        public virtual System.Collections.IList GetCollection(string key)
        {
			return SddHelper.GetCollection(this, collectionDictionary, key);        
        }
 
 
        public virtual void AddCollection(String key, System.Collections.IList collection)
        {
            if (!collectionDictionary.ContainsKey(key))
            {
                collectionDictionary.Add(key, collection);
            }
        }


		public virtual void NotifyPropertyChanged(global::System.String info) 
		{
			if (PropertyChanged != null) {
			    PropertyChanged(this, new PropertyChangedEventArgs(info));
			}
		}


	    public virtual Object Clone() {
	        if(_clone == null) {                                                 	
				return SddHelper.Clone(this);               
	        }
			return _clone;
		}

		
	    public virtual void BeginEdit() {
	    	if(_clone == null) {
				_clone = (VersicherungsTyp)this.Clone();                   	
	    	}
		}

		
	    public virtual void EndEdit() {
	    	_clone = null;
	    }

        
	    public virtual void CancelEdit() {
			SddHelper.Copy(_clone, this);
	    	_clone=null;                          	
	    	ManageObjectState(AktionArt.Aendern, true);
	    }


		public virtual void ManageObjectState(AktionArt typ, bool undo) 
		{
			SddHelper.SetAction(typ, undo, this);		
		}

		public virtual void Delete()
		{
			System.Collections.IList list = this.GetCollection("PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.VersicherungsTyp");
			if(list != null) {
				list.Remove(this);
			}
		}

	}
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.vendor.example/SDD/v01_2", TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.VersicherungsTypSchadensversicherung")]
    [System.ComponentModel.TypeDescriptionProvider(typeof(SddHyperTypeDescriptionProvider))]
    [ValidationKeyAttribute("PeldeRel.Pea.PlugIn.Sdd.Data.VersicherungsTypSchadensversicherung")]
    [XmlSerializerAssembly]

    
    public class VersicherungsTypSchadensversicherung: IDataObject, INotifyPropertyChanged 
    {
        
        private System.Guid idField;

        private IDataObject _parent;

        private System.Collections.Generic.Dictionary<string, System.Collections.IList> collectionDictionary = new System.Collections.Generic.Dictionary<string, System.Collections.IList>();

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [Browsable(false)]
        public bool IDSpecified
        {
            get {return ID != System.Guid.Empty;}
            set {}
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [SddFieldInfo(Style=SddFieldStyleEnum.NotEmptyElement, ShortHandExpression ="GUID", DeId="2358", Description="Datenelement 2358")]
        [Torderel.Framework.Dataelements.DataelementAttribute(2358, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        public System.Guid ID {
            get {
                return this.idField;
            }
            set {
                if ((value != ID)) {
	                ManageObjectState(AktionArt.Aendern, false);
					
                    this.idField = value;
                    this.NotifyPropertyChanged("ID");
                }
               	IDSpecified = true;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsSchadensversicherungDefined {
            get {
                return (this.ID != System.Guid.Empty);
            }
        }

		[System.Xml.Serialization.XmlIgnore] 
		[Browsable(false)]  
		public virtual IDataObject Parent {
			get {
				return _parent;
			}
			set {
				_parent = value;
			}
		}       

		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

		
		public SchadensversicherungsTyp GetSchadensversicherungByID() {
			if(ID == System.Guid.Empty) {
				return null;
			}			
			if(Parent == null) {
				return null;
			}
			return ((SchadensversicherungsTypCollection)Parent.GetCollection("PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.SchadensversicherungsTyp")).GetByID(ID);
		}

       /// <summary>
		/// Returns the collection of child objectss
		/// </summary>
        public virtual System.Collections.IList GetCollection(string key)
        {
			return SddHelper.GetCollection(this, collectionDictionary, key);        
        }
 
 
        public virtual void AddCollection(String key, System.Collections.IList collection)
        {
            if (!collectionDictionary.ContainsKey(key))
            {
                collectionDictionary.Add(key, collection);
            }
        }


		public virtual void NotifyPropertyChanged(global::System.String info) 
		{
			if (PropertyChanged != null) {
			    PropertyChanged(this, new PropertyChangedEventArgs(info));
			}
		}


		public virtual void ManageObjectState(AktionArt typ, bool undo) 
		{
			SddHelper.SetAction(typ, undo, this);		
		}

	}
}
