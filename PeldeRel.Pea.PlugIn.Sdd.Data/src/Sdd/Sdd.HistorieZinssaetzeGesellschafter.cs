using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;
using Torderel.Sdd.BusinessCore.Interfaces.DataObjects;
using System.ComponentModel;
using Torderel.Framework.Dataelements;
using System.Security.Permissions;
using Torderel.Sdd.BusinessCore.Interfaces;
using Torderel.Sdd.BusinessCore.Interfaces.TypeDescription;
using Torderel.Framework.Validation;
 
namespace PeldeRel.Pea.PlugIn.Sdd.Data.Sdd
{
    [System.Xml.Serialization.XmlSerializerAssemblyAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.vendor.example/SDD/v01_2", TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.HistorieBankkontoZinssaetzeHabenzins")]
    [System.ComponentModel.TypeDescriptionProvider(typeof(Torderel.Sdd.BusinessCore.Interfaces.TypeDescription.SddHyperTypeDescriptionProvider))]
    [Torderel.Framework.Validation.ValidationKey("PeldeRel.Pea.PlugIn.Sdd.Data.HistorieBankkontoZinssaetzeHabenzins")]
    public class HistorieBankkontoZinssaetzeHabenzins : Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject, System.ComponentModel.INotifyPropertyChanged,
        ICloneable, IEditableObject, Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDeleteableObject
    {
        private System.Nullable<System.DateTime> gueltigVonField;
        private System.Nullable<System.DateTime> gueltigBisField;
        private System.Nullable<decimal> wertField;
    
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", IsNullable=true)]
        
        public System.Nullable<System.DateTime> GueltigVon
        {
            get
            {
                return this.gueltigVonField;
            }
            set
            {
                if(GueltigVon != value)
                {
                    ManageObjectState(AktionArt.Aendern, false);
                    this.gueltigVonField = value;
                    NotifyPropertyChanged("GueltigVon");
                }
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", IsNullable=true)]
        
        public System.Nullable<System.DateTime> GueltigBis
        {
            get
            {
                return this.gueltigBisField;
            }
            set
            {
                if(GueltigBis != value)
                {
                    ManageObjectState(AktionArt.Aendern, false);
                    this.gueltigBisField = value;
                    NotifyPropertyChanged("GueltigBis");
                }
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        
        public System.Nullable<decimal> Wert
        {
            get
            {
                return this.wertField;
            }
            set
            {
                if(Wert != value)
                {
                    ManageObjectState(AktionArt.Aendern, false);
                    this.wertField = value;
                    NotifyPropertyChanged("Wert");
                }
            }
        }

		#region Parent
		private Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject _parent;

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		[Browsable(false)]
		public virtual Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject Parent
		{
			get
			{
				return _parent;
			}
			set
			{
				_parent = value;
			}
		}
		#endregion

		#region PropertyChanged Members
		[field: NonSerializedAttribute()]
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		#endregion

		public virtual System.Collections.IList GetCollection(string key)
		{
			return SddHelper.GetCollection(this, collectionDictionary, key);
		}

        public virtual void AddCollection(string key, IList collection)
		{
			if (!collectionDictionary.ContainsKey(key))
			{
				collectionDictionary.Add(key, collection);
			}
        }

        private Dictionary<string, IList> collectionDictionary = new Dictionary<string, IList>();

        #region NotifyProperty
        public virtual void NotifyPropertyChanged(string info)
		{
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
        #endregion

        #region Clone
        public virtual object Clone()
		{
			if (_clone == null)
			{
				return SddHelper.Clone(this);
			}
			return _clone;
		}
		#endregion

		#region IEditableObject Members
		HistorieBankkontoZinssaetzeHabenzins _clone;
		public virtual void BeginEdit()
		{
			if (_clone == null)
			{
				_clone = (HistorieBankkontoZinssaetzeHabenzins)Clone();
			}
		}

		public virtual void EndEdit()
		{
			_clone = null;
		}

		public virtual void CancelEdit()
		{
			SddHelper.Copy(_clone, this);
			_clone = null; ManageObjectState(AktionArt.Aendern, true);
		}
		#endregion

		#region IDataObject Members
		public virtual void ManageObjectState(AktionArt typ, bool undo)
		{
			SddHelper.SetAction(typ, undo, this);
		}
		#endregion

		#region IDeleteableObject Members
		public virtual void Delete()
		{
			IList list = GetCollection("PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.HistorieBankkontoZinssaetzeHabenzins");
			if (list != null)
			{
				list.Remove(this);
				return;
			}
		}
		#endregion


    }
    
    [System.Xml.Serialization.XmlSerializerAssemblyAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.vendor.example/SDD/v01_2", TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.HistorieBankkontoZinssaetzeUeberziehungszins")]
    [System.ComponentModel.TypeDescriptionProvider(typeof(Torderel.Sdd.BusinessCore.Interfaces.TypeDescription.SddHyperTypeDescriptionProvider))]
    [Torderel.Framework.Validation.ValidationKey("PeldeRel.Pea.PlugIn.Sdd.Data.HistorieBankkontoZinssaetzeUeberziehungszins")]
    public class HistorieBankkontoZinssaetzeUeberziehungszins : Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject, System.ComponentModel.INotifyPropertyChanged,
        ICloneable, IEditableObject, Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDeleteableObject
    {
        private System.Nullable<System.DateTime> gueltigVonField;
        private System.Nullable<System.DateTime> gueltigBisField;
        private System.Nullable<decimal> wertField;
    
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", IsNullable=true)]
        
        public System.Nullable<System.DateTime> GueltigVon
        {
            get
            {
                return this.gueltigVonField;
            }
            set
            {
                if(GueltigVon != value)
                {
                    ManageObjectState(AktionArt.Aendern, false);
                    this.gueltigVonField = value;
                    NotifyPropertyChanged("GueltigVon");
                }
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", IsNullable=true)]
        
        public System.Nullable<System.DateTime> GueltigBis
        {
            get
            {
                return this.gueltigBisField;
            }
            set
            {
                if(GueltigBis != value)
                {
                    ManageObjectState(AktionArt.Aendern, false);
                    this.gueltigBisField = value;
                    NotifyPropertyChanged("GueltigBis");
                }
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        
        public System.Nullable<decimal> Wert
        {
            get
            {
                return this.wertField;
            }
            set
            {
                if(Wert != value)
                {
                    ManageObjectState(AktionArt.Aendern, false);
                    this.wertField = value;
                    NotifyPropertyChanged("Wert");
                }
            }
        }

		#region Parent
		private Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject _parent;

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		[Browsable(false)]
		public virtual Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject Parent
		{
			get
			{
				return _parent;
			}
			set
			{
				_parent = value;
			}
		}
		#endregion

		#region PropertyChanged Members
		[field: NonSerializedAttribute()]
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		#endregion

		public virtual System.Collections.IList GetCollection(string key)
		{
			return SddHelper.GetCollection(this, collectionDictionary, key);
		}

        public virtual void AddCollection(string key, IList collection)
		{
			if (!collectionDictionary.ContainsKey(key))
			{
				collectionDictionary.Add(key, collection);
			}
        }

        private Dictionary<string, IList> collectionDictionary = new Dictionary<string, IList>();

        #region NotifyProperty
        public virtual void NotifyPropertyChanged(string info)
		{
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
        #endregion

        #region Clone
        public virtual object Clone()
		{
			if (_clone == null)
			{
				return SddHelper.Clone(this);
			}
			return _clone;
		}
		#endregion

		#region IEditableObject Members
		HistorieBankkontoZinssaetzeUeberziehungszins _clone;
		public virtual void BeginEdit()
		{
			if (_clone == null)
			{
				_clone = (HistorieBankkontoZinssaetzeUeberziehungszins)Clone();
			}
		}

		public virtual void EndEdit()
		{
			_clone = null;
		}

		public virtual void CancelEdit()
		{
			SddHelper.Copy(_clone, this);
			_clone = null; ManageObjectState(AktionArt.Aendern, true);
		}
		#endregion

		#region IDataObject Members
		public virtual void ManageObjectState(AktionArt typ, bool undo)
		{
			SddHelper.SetAction(typ, undo, this);
		}
		#endregion

		#region IDeleteableObject Members
		public virtual void Delete()
		{
			IList list = GetCollection("PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.HistorieBankkontoZinssaetzeUeberziehungszins");
			if (list != null)
			{
				list.Remove(this);
				return;
			}
		}
		#endregion


    }
    
    [System.Xml.Serialization.XmlSerializerAssemblyAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.vendor.example/SDD/v01_2", TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.HistorieTyp")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(HistorieGesellschafter))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(HistorieUnternehmen))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(HistoriePerson))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(HistorieBankkonto))]
    [System.ComponentModel.TypeDescriptionProvider(typeof(Torderel.Sdd.BusinessCore.Interfaces.TypeDescription.SddHyperTypeDescriptionProvider))]
    [Torderel.Framework.Validation.ValidationKey("PeldeRel.Pea.PlugIn.Sdd.Data.HistorieTyp")]
    public abstract class HistorieTyp : Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject, System.ComponentModel.INotifyPropertyChanged,
        ICloneable, IEditableObject, Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDeleteableObject
    {

		#region Parent
		private Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject _parent;

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		[Browsable(false)]
		public virtual Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject Parent
		{
			get
			{
				return _parent;
			}
			set
			{
				_parent = value;
			}
		}
		#endregion

		#region PropertyChanged Members
		[field: NonSerializedAttribute()]
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		#endregion

		public virtual System.Collections.IList GetCollection(string key)
		{
			return SddHelper.GetCollection(this, collectionDictionary, key);
		}

        public virtual void AddCollection(string key, IList collection)
		{
			if (!collectionDictionary.ContainsKey(key))
			{
				collectionDictionary.Add(key, collection);
			}
        }

        private Dictionary<string, IList> collectionDictionary = new Dictionary<string, IList>();

        #region NotifyProperty
        public virtual void NotifyPropertyChanged(string info)
		{
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
        #endregion

        #region Clone
        public virtual object Clone()
		{
			if (_clone == null)
			{
				return SddHelper.Clone(this);
			}
			return _clone;
		}
		#endregion

		#region IEditableObject Members
		HistorieTyp _clone;
		public virtual void BeginEdit()
		{
			if (_clone == null)
			{
				_clone = (HistorieTyp)Clone();
			}
		}

		public virtual void EndEdit()
		{
			_clone = null;
		}

		public virtual void CancelEdit()
		{
			SddHelper.Copy(_clone, this);
			_clone = null; ManageObjectState(AktionArt.Aendern, true);
		}
		#endregion

		#region IDataObject Members
		public virtual void ManageObjectState(AktionArt typ, bool undo)
		{
			SddHelper.SetAction(typ, undo, this);
		}
		#endregion

		#region IDeleteableObject Members
		public virtual void Delete()
		{
			IList list = GetCollection("PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.HistorieTyp");
			if (list != null)
			{
				list.Remove(this);
				return;
			}
		}
		#endregion


    }
    
    [System.Xml.Serialization.XmlSerializerAssemblyAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.vendor.example/SDD/v01_2", TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.HistorieGesellschafter")]
    [System.ComponentModel.TypeDescriptionProvider(typeof(Torderel.Sdd.BusinessCore.Interfaces.TypeDescription.SddHyperTypeDescriptionProvider))]
    [Torderel.Framework.Validation.ValidationKey("PeldeRel.Pea.PlugIn.Sdd.Data.HistorieGesellschafter")]
    public class HistorieGesellschafter : HistorieTyp, System.ComponentModel.INotifyPropertyChanged,
        ICloneable, IEditableObject, Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDeleteableObject
    {
        private HistorieGesellschafterBeteiligungArtCollection beteiligungArtField;
        private HistorieGesellschafterBeteiligungProzentCollection beteiligungProzentField;
        private HistorieGesellschafterBeteiligungBetragCollection beteiligungBetragField;
        private HistorieGesellschafterEingezahltesKapitalCollection eingezahltesKapitalField;
        private HistorieGesellschafterProVertLiquidationserloesCollection proVertLiquidationserloesField;
    
        [System.Xml.Serialization.XmlElementAttribute("BeteiligungArt")]
        
        public HistorieGesellschafterBeteiligungArtCollection BeteiligungArt
        {
            get
            {
                return this.beteiligungArtField;
            }
            set
            {
                this.beteiligungArtField = value;
                if(value != null)
                {
                    ManageObjectState(AktionArt.Aendern, false);
                    value.Parent = this;
                }
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("BeteiligungProzent")]
        
        public HistorieGesellschafterBeteiligungProzentCollection BeteiligungProzent
        {
            get
            {
                return this.beteiligungProzentField;
            }
            set
            {
                this.beteiligungProzentField = value;
                if(value != null)
                {
                    ManageObjectState(AktionArt.Aendern, false);
                    value.Parent = this;
                }
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("BeteiligungBetrag")]
        
        public HistorieGesellschafterBeteiligungBetragCollection BeteiligungBetrag
        {
            get
            {
                return this.beteiligungBetragField;
            }
            set
            {
                this.beteiligungBetragField = value;
                if(value != null)
                {
                    ManageObjectState(AktionArt.Aendern, false);
                    value.Parent = this;
                }
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("EingezahltesKapital")]
        
        public HistorieGesellschafterEingezahltesKapitalCollection EingezahltesKapital
        {
            get
            {
                return this.eingezahltesKapitalField;
            }
            set
            {
                this.eingezahltesKapitalField = value;
                if(value != null)
                {
                    ManageObjectState(AktionArt.Aendern, false);
                    value.Parent = this;
                }
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ProVertLiquidationserloes")]
        
        public HistorieGesellschafterProVertLiquidationserloesCollection ProVertLiquidationserloes
        {
            get
            {
                return this.proVertLiquidationserloesField;
            }
            set
            {
                this.proVertLiquidationserloesField = value;
                if(value != null)
                {
                    ManageObjectState(AktionArt.Aendern, false);
                    value.Parent = this;
                }
            }
        }

		
		#region Parent

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		[Browsable(false)]
		public override Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject Parent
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

		#endregion

		#region IDataObject Members

		public override IList GetCollection(string key)
		{
			return SddHelper.GetCollection(this, collectionDictionary, key);
		}

		#endregion

		#region IElementEntry Members

        public override void AddCollection(string key, IList collection)
		{
			if (!collectionDictionary.ContainsKey(key))
			{
				collectionDictionary.Add(key, collection);
			}
        }

        private Dictionary<string, IList> collectionDictionary = new Dictionary<string, IList>();
		#endregion

		#region INotifyPropertyChanged Members

		public override void NotifyPropertyChanged(string info)
		{
			base.NotifyPropertyChanged(info);
		}
        #endregion

		#region ICloneAble Members

		public override object Clone()
		{
			if (_clone == null)
			{
				return SddHelper.Clone(this);
			}
			return _clone;
		}
		#endregion

		#region IEditableObject Members
		HistorieGesellschafter _clone;
		public override void BeginEdit()
		{
			if (_clone == null)
			{
				_clone = (HistorieGesellschafter)Clone();
			}
		}

		public override void EndEdit()
		{
			_clone = null;
		}

		public override void CancelEdit()
		{
			SddHelper.Copy(_clone, this);
			_clone = null; ManageObjectState(AktionArt.Aendern, true);
		}
		#endregion

		#region IDataObject Members
		public override void ManageObjectState(AktionArt typ, bool undo)
		{
			SddHelper.SetAction(typ, undo, this);
		}

		#endregion

		#region IDeleteableObject Members

		public override void Delete()
		{
			IList list = GetCollection("PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.HistorieGesellschafter");
			if (list != null)
			{
				list.Remove(this);
				return;
			}
		}
		#endregion


    }
    
    [System.Xml.Serialization.XmlSerializerAssemblyAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.vendor.example/SDD/v01_2", TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.HistorieGesellschafterBeteiligungArt")]
    [System.ComponentModel.TypeDescriptionProvider(typeof(Torderel.Sdd.BusinessCore.Interfaces.TypeDescription.SddHyperTypeDescriptionProvider))]
    [Torderel.Framework.Validation.ValidationKey("PeldeRel.Pea.PlugIn.Sdd.Data.HistorieGesellschafterBeteiligungArt")]
    public class HistorieGesellschafterBeteiligungArt : Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject, System.ComponentModel.INotifyPropertyChanged,
        ICloneable, IEditableObject, Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDeleteableObject
    {
        private System.Nullable<System.DateTime> gueltigVonField;
        private System.Nullable<System.DateTime> gueltigBisField;
        private string wertField;
    
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", IsNullable=true)]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style=SddFieldStyleEnum.Text, ShortHandExpression="DAT", DeId="12", Description="Datenelement 12")]
        [Torderel.Framework.Dataelements.Dataelement(12, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        
        public System.Nullable<System.DateTime> GueltigVon
        {
            get
            {
                return this.gueltigVonField;
            }
            set
            {
                if(GueltigVon != value)
                {
                    ManageObjectState(AktionArt.Aendern, false);
                    this.gueltigVonField = value;
                    NotifyPropertyChanged("GueltigVon");
                }
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", IsNullable=true)]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style=SddFieldStyleEnum.Text, ShortHandExpression="DAT", DeId="12", Description="Datenelement 12")]
        [Torderel.Framework.Dataelements.Dataelement(12, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        
        public System.Nullable<System.DateTime> GueltigBis
        {
            get
            {
                return this.gueltigBisField;
            }
            set
            {
                if(GueltigBis != value)
                {
                    ManageObjectState(AktionArt.Aendern, false);
                    this.gueltigBisField = value;
                    NotifyPropertyChanged("GueltigBis");
                }
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style=SddFieldStyleEnum.Text, ShortHandExpression="BETART", DeId="2348", Description="Datenelement 2348")]
        [Torderel.Framework.Dataelements.Dataelement(2348, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        
        public string Wert
        {
            get
            {
                return this.wertField;
            }
            set
            {
                if(Wert != value)
                {
                    ManageObjectState(AktionArt.Aendern, false);
                    this.wertField = value;
                    NotifyPropertyChanged("Wert");
                }
            }
        }

		#region Parent
		private Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject _parent;

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		[Browsable(false)]
		public virtual Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject Parent
		{
			get
			{
				return _parent;
			}
			set
			{
				_parent = value;
			}
		}
		#endregion

		#region PropertyChanged Members
		[field: NonSerializedAttribute()]
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		#endregion

		public virtual System.Collections.IList GetCollection(string key)
		{
			return SddHelper.GetCollection(this, collectionDictionary, key);
		}

        public virtual void AddCollection(string key, IList collection)
		{
			if (!collectionDictionary.ContainsKey(key))
			{
				collectionDictionary.Add(key, collection);
			}
        }

        private Dictionary<string, IList> collectionDictionary = new Dictionary<string, IList>();

        #region NotifyProperty
        public virtual void NotifyPropertyChanged(string info)
		{
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
        #endregion

        #region Clone
        public virtual object Clone()
		{
			if (_clone == null)
			{
				return SddHelper.Clone(this);
			}
			return _clone;
		}
		#endregion

		#region IEditableObject Members
		HistorieGesellschafterBeteiligungArt _clone;
		public virtual void BeginEdit()
		{
			if (_clone == null)
			{
				_clone = (HistorieGesellschafterBeteiligungArt)Clone();
			}
		}

		public virtual void EndEdit()
		{
			_clone = null;
		}

		public virtual void CancelEdit()
		{
			SddHelper.Copy(_clone, this);
			_clone = null; ManageObjectState(AktionArt.Aendern, true);
		}
		#endregion

		#region IDataObject Members
		public virtual void ManageObjectState(AktionArt typ, bool undo)
		{
			SddHelper.SetAction(typ, undo, this);
		}
		#endregion

		#region IDeleteableObject Members
		public virtual void Delete()
		{
			IList list = GetCollection("PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.HistorieGesellschafterBeteiligungArt");
			if (list != null)
			{
				list.Remove(this);
				return;
			}
		}
		#endregion


    }
}
