using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.ComponentModel;
using Torderel.Sdd.BusinessCore.Interfaces.TypeDescription;
using Torderel.Sdd.BusinessCore.Interfaces.Interfaces;
using Torderel.Sdd.BusinessCore.Interfaces.DataObjects;
using Torderel.Sdd.BusinessCore.Interfaces;
using Torderel.Framework.Dataelements;

namespace PeldeRel.Pea.PlugIn.Sdd.Data.Sdd
{
	/// <remarks/>
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true,
		Namespace="http://xml.vendor.example/SDD/Browse/v01_2", TypeName = "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.BrowseBeziehungKurzinformationMandantKorrespondenzempfaenger")]
	[Serializable()]
	[DesignerCategory("code")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
	[TypeDescriptionProvider(typeof(SddHyperTypeDescriptionProvider))]
	[XmlSerializerAssemblyAttribute()]
	public class BrowseBeziehungKurzinformationMandantKorrespondenzempfaenger : IDataObject, INotifyPropertyChanged
	{
		private Guid idField;

		/// <remarks/>
		[System.Xml.Serialization.XmlIgnore()]
		[Browsable(false)]
		public bool IDSpecified
		{
			get
			{
				return ID != Guid.Empty;
			}
			set
			{
				// Nothing to do here.
			}
		}

		/// <remarks/>
		[SddFieldInfo(DeId = "2358", Description = "Datenelement 2358",Style = SddFieldStyleEnum.NoTerm, ShortHandExpression="GUID")]
		[DataelementAttribute(2358, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public Guid ID
		{
			get
			{
				return this.idField;
			}
			set
			{
				if ( value != this.ID )
				{
					this.idField = value;
					NotifyPropertyChanged("ID");
				}
				this.IDSpecified = true;
			}
		}

		private IDataObject _parent;
		/// <remarks/>
		[System.Xml.Serialization.XmlIgnore()]
		[Browsable(false)]
		public virtual IDataObject Parent{
			get{  return _parent;}
			set{  _parent = value;}
		}

		private Dictionary<string, IList> collectionDictionary = new Dictionary<string, IList>();

		#region INotifyPropertyChanged Members

		public event PropertyChangedEventHandler PropertyChanged;

		#endregion

		#region IDataObjectMembers

		public virtual IList GetCollection(string key)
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

		public virtual void NotifyPropertyChanged(string info)
		{
			if(null != PropertyChanged)
			{
				this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(info));
			}
		}

		#endregion

	}

	/// <remarks/>
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true,
		Namespace="http://xml.vendor.example/SDD/Browse/v01_2", TypeName = "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.BrowseBeziehungKurzinformationMandantNatuerlichePerson")]
	[Serializable()]
	[DesignerCategory("code")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
	[TypeDescriptionProvider(typeof(SddHyperTypeDescriptionProvider))]
	[XmlSerializerAssemblyAttribute()]
	public class BrowseBeziehungKurzinformationMandantNatuerlichePerson : IDataObject, INotifyPropertyChanged
	{
		private Guid idField;

		/// <remarks/>
		[System.Xml.Serialization.XmlIgnore()]
		[Browsable(false)]
		public bool IDSpecified
		{
			get
			{
				return ID != Guid.Empty;
			}
			set
			{
				// Nothing to do here.
			}
		}

		/// <remarks/>
		[SddFieldInfo(DeId = "2358", Description = "Datenelement 2358",Style = SddFieldStyleEnum.NoTerm, ShortHandExpression="GUID")]
		[DataelementAttribute(2358, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public Guid ID
		{
			get
			{
				return this.idField;
			}
			set
			{
				if ( value != this.ID )
				{
					this.idField = value;
					NotifyPropertyChanged("ID");
				}
				this.IDSpecified = true;
			}
		}

		private IDataObject _parent;
		/// <remarks/>
		[System.Xml.Serialization.XmlIgnore()]
		[Browsable(false)]
		public virtual IDataObject Parent{
			get{  return _parent;}
			set{  _parent = value;}
		}

		private Dictionary<string, IList> collectionDictionary = new Dictionary<string, IList>();

		#region INotifyPropertyChanged Members

		public event PropertyChangedEventHandler PropertyChanged;

		#endregion

		#region IDataObjectMembers

		public virtual IList GetCollection(string key)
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

		public virtual void NotifyPropertyChanged(string info)
		{
			if(null != PropertyChanged)
			{
				this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(info));
			}
		}

		#endregion

	}

	/// <remarks/>
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true,
		Namespace="http://xml.vendor.example/SDD/Browse/v01_2", TypeName = "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.BrowseBeziehungKurzinformationMandantRechnungsempfaenger")]
	[Serializable()]
	[DesignerCategory("code")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
	[TypeDescriptionProvider(typeof(SddHyperTypeDescriptionProvider))]
	[XmlSerializerAssemblyAttribute()]
	public class BrowseBeziehungKurzinformationMandantRechnungsempfaenger : IDataObject, INotifyPropertyChanged
	{
		private Guid idField;

		/// <remarks/>
		[System.Xml.Serialization.XmlIgnore()]
		[Browsable(false)]
		public bool IDSpecified
		{
			get
			{
				return ID != Guid.Empty;
			}
			set
			{
				// Nothing to do here.
			}
		}

		/// <remarks/>
		[SddFieldInfo(DeId = "2358", Description = "Datenelement 2358",Style = SddFieldStyleEnum.NoTerm, ShortHandExpression="GUID")]
		[DataelementAttribute(2358, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public Guid ID
		{
			get
			{
				return this.idField;
			}
			set
			{
				if ( value != this.ID )
				{
					this.idField = value;
					NotifyPropertyChanged("ID");
				}
				this.IDSpecified = true;
			}
		}

		private IDataObject _parent;
		/// <remarks/>
		[System.Xml.Serialization.XmlIgnore()]
		[Browsable(false)]
		public virtual IDataObject Parent{
			get{  return _parent;}
			set{  _parent = value;}
		}

		private Dictionary<string, IList> collectionDictionary = new Dictionary<string, IList>();

		#region INotifyPropertyChanged Members

		public event PropertyChangedEventHandler PropertyChanged;

		#endregion

		#region IDataObjectMembers

		public virtual IList GetCollection(string key)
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

		public virtual void NotifyPropertyChanged(string info)
		{
			if(null != PropertyChanged)
			{
				this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(info));
			}
		}

		#endregion

	}

	/// <remarks/>
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true,
		Namespace="http://xml.vendor.example/SDD/Browse/v01_2", TypeName = "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.BrowseBeziehungKurzinformationMandantUnternehmen")]
	[Serializable()]
	[DesignerCategory("code")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
	[TypeDescriptionProvider(typeof(SddHyperTypeDescriptionProvider))]
	[XmlSerializerAssemblyAttribute()]
	public class BrowseBeziehungKurzinformationMandantUnternehmen : IDataObject, INotifyPropertyChanged
	{
		private Guid idField;

		/// <remarks/>
		[System.Xml.Serialization.XmlIgnore()]
		[Browsable(false)]
		public bool IDSpecified
		{
			get
			{
				return ID != Guid.Empty;
			}
			set
			{
				// Nothing to do here.
			}
		}

		/// <remarks/>
		[SddFieldInfo(DeId = "2358", Description = "Datenelement 2358",Style = SddFieldStyleEnum.NoTerm, ShortHandExpression="GUID")]
		[DataelementAttribute(2358, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public Guid ID
		{
			get
			{
				return this.idField;
			}
			set
			{
				if ( value != this.ID )
				{
					this.idField = value;
					NotifyPropertyChanged("ID");
				}
				this.IDSpecified = true;
			}
		}

		private IDataObject _parent;
		/// <remarks/>
		[System.Xml.Serialization.XmlIgnore()]
		[Browsable(false)]
		public virtual IDataObject Parent{
			get{  return _parent;}
			set{  _parent = value;}
		}

		private Dictionary<string, IList> collectionDictionary = new Dictionary<string, IList>();

		#region INotifyPropertyChanged Members

		public event PropertyChangedEventHandler PropertyChanged;

		#endregion

		#region IDataObjectMembers

		public virtual IList GetCollection(string key)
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

		public virtual void NotifyPropertyChanged(string info)
		{
			if(null != PropertyChanged)
			{
				this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(info));
			}
		}

		#endregion

	}

	/// <remarks/>
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true,
		Namespace="http://xml.vendor.example/SDD/Browse/v01_2", TypeName = "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.BrowseBeziehungKurzinformationMitwirkungsBevollmaechtigter")]
	[Serializable()]
	[DesignerCategory("code")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
	[TypeDescriptionProvider(typeof(SddHyperTypeDescriptionProvider))]
	[XmlSerializerAssemblyAttribute()]
	public class BrowseBeziehungKurzinformationMitwirkungsBevollmaechtigter : IDataObject, INotifyPropertyChanged
	{
		private Guid idField;

		private Guid vollmachtErteilenderIDField;

		/// <remarks/>
		[System.Xml.Serialization.XmlIgnore()]
		[Browsable(false)]
		public bool IDSpecified
		{
			get
			{
				return ID != Guid.Empty;
			}
			set
			{
				// Nothing to do here.
			}
		}

		/// <remarks/>
		[SddFieldInfo(DeId = "2358", Description = "Datenelement 2358",Style = SddFieldStyleEnum.NoTerm, ShortHandExpression="GUID")]
		[DataelementAttribute(2358, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public Guid ID
		{
			get
			{
				return this.idField;
			}
			set
			{
				if ( value != this.ID )
				{
					this.idField = value;
					NotifyPropertyChanged("ID");
				}
				this.IDSpecified = true;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlIgnore()]
		[Browsable(false)]
		public bool VollmachtErteilenderIDSpecified
		{
			get
			{
				return VollmachtErteilenderID != Guid.Empty;
			}
			set
			{
				// Nothing to do here.
			}
		}

		/// <remarks/>
		[SddFieldInfo(DeId = "2358", Description = "Datenelement 2358",Style = SddFieldStyleEnum.NoTerm, ShortHandExpression="GUID")]
		[DataelementAttribute(2358, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public Guid VollmachtErteilenderID
		{
			get
			{
				return this.vollmachtErteilenderIDField;
			}
			set
			{
				if ( value != this.VollmachtErteilenderID )
				{
					this.vollmachtErteilenderIDField = value;
					NotifyPropertyChanged("VollmachtErteilenderID");
				}
				this.VollmachtErteilenderIDSpecified = true;
			}
		}

		private IDataObject _parent;
		/// <remarks/>
		[System.Xml.Serialization.XmlIgnore()]
		[Browsable(false)]
		public virtual IDataObject Parent{
			get{  return _parent;}
			set{  _parent = value;}
		}

		private Dictionary<string, IList> collectionDictionary = new Dictionary<string, IList>();

		#region INotifyPropertyChanged Members

		public event PropertyChangedEventHandler PropertyChanged;

		#endregion

		#region IDataObjectMembers

		public virtual IList GetCollection(string key)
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

		public virtual void NotifyPropertyChanged(string info)
		{
			if(null != PropertyChanged)
			{
				this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(info));
			}
		}

		#endregion

	}

	/// <remarks/>
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true,
		Namespace="http://xml.vendor.example/SDD/Browse/v01_2", TypeName = "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.BrowseBeziehungKurzinformationParteiKraftAmtes")]
	[Serializable()]
	[DesignerCategory("code")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
	[TypeDescriptionProvider(typeof(SddHyperTypeDescriptionProvider))]
	[XmlSerializerAssemblyAttribute()]
	public class BrowseBeziehungKurzinformationParteiKraftAmtes : IDataObject, INotifyPropertyChanged
	{
		private Guid idField;

		private Guid vertretenerIDField;

		/// <remarks/>
		[System.Xml.Serialization.XmlIgnore()]
		[Browsable(false)]
		public bool IDSpecified
		{
			get
			{
				return ID != Guid.Empty;
			}
			set
			{
				// Nothing to do here.
			}
		}

		/// <remarks/>
		[SddFieldInfo(DeId = "2358", Description = "Datenelement 2358",Style = SddFieldStyleEnum.NoTerm, ShortHandExpression="GUID")]
		[DataelementAttribute(2358, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public Guid ID
		{
			get
			{
				return this.idField;
			}
			set
			{
				if ( value != this.ID )
				{
					this.idField = value;
					NotifyPropertyChanged("ID");
				}
				this.IDSpecified = true;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlIgnore()]
		[Browsable(false)]
		public bool VertretenerIDSpecified
		{
			get
			{
				return VertretenerID != Guid.Empty;
			}
			set
			{
				// Nothing to do here.
			}
		}

		/// <remarks/>
		[SddFieldInfo(DeId = "2358", Description = "Datenelement 2358",Style = SddFieldStyleEnum.NoTerm, ShortHandExpression="GUID")]
		[DataelementAttribute(2358, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public Guid VertretenerID
		{
			get
			{
				return this.vertretenerIDField;
			}
			set
			{
				if ( value != this.VertretenerID )
				{
					this.vertretenerIDField = value;
					NotifyPropertyChanged("VertretenerID");
				}
				this.VertretenerIDSpecified = true;
			}
		}

		private IDataObject _parent;
		/// <remarks/>
		[System.Xml.Serialization.XmlIgnore()]
		[Browsable(false)]
		public virtual IDataObject Parent{
			get{  return _parent;}
			set{  _parent = value;}
		}

		private Dictionary<string, IList> collectionDictionary = new Dictionary<string, IList>();

		#region INotifyPropertyChanged Members

		public event PropertyChangedEventHandler PropertyChanged;

		#endregion

		#region IDataObjectMembers

		public virtual IList GetCollection(string key)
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

		public virtual void NotifyPropertyChanged(string info)
		{
			if(null != PropertyChanged)
			{
				this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(info));
			}
		}

		#endregion

	}

	/// <remarks/>
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true,
		Namespace="http://xml.vendor.example/SDD/Browse/v01_2", TypeName = "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.BrowseBeziehungKurzinformationRechtsanwalt")]
	[Serializable()]
	[DesignerCategory("code")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
	[TypeDescriptionProvider(typeof(SddHyperTypeDescriptionProvider))]
	[XmlSerializerAssemblyAttribute()]
	public class BrowseBeziehungKurzinformationRechtsanwalt : IDataObject, INotifyPropertyChanged
	{
		private Guid idField;

		private Guid vertretenerIDField;

		/// <remarks/>
		[System.Xml.Serialization.XmlIgnore()]
		[Browsable(false)]
		public bool IDSpecified
		{
			get
			{
				return ID != Guid.Empty;
			}
			set
			{
				// Nothing to do here.
			}
		}

		/// <remarks/>
		[SddFieldInfo(DeId = "2358", Description = "Datenelement 2358",Style = SddFieldStyleEnum.NoTerm, ShortHandExpression="GUID")]
		[DataelementAttribute(2358, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public Guid ID
		{
			get
			{
				return this.idField;
			}
			set
			{
				if ( value != this.ID )
				{
					this.idField = value;
					NotifyPropertyChanged("ID");
				}
				this.IDSpecified = true;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlIgnore()]
		[Browsable(false)]
		public bool VertretenerIDSpecified
		{
			get
			{
				return VertretenerID != Guid.Empty;
			}
			set
			{
				// Nothing to do here.
			}
		}

		/// <remarks/>
		[SddFieldInfo(DeId = "2358", Description = "Datenelement 2358",Style = SddFieldStyleEnum.NoTerm, ShortHandExpression="GUID")]
		[DataelementAttribute(2358, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public Guid VertretenerID
		{
			get
			{
				return this.vertretenerIDField;
			}
			set
			{
				if ( value != this.VertretenerID )
				{
					this.vertretenerIDField = value;
					NotifyPropertyChanged("VertretenerID");
				}
				this.VertretenerIDSpecified = true;
			}
		}

		private IDataObject _parent;
		/// <remarks/>
		[System.Xml.Serialization.XmlIgnore()]
		[Browsable(false)]
		public virtual IDataObject Parent{
			get{  return _parent;}
			set{  _parent = value;}
		}

		private Dictionary<string, IList> collectionDictionary = new Dictionary<string, IList>();

		#region INotifyPropertyChanged Members

		public event PropertyChangedEventHandler PropertyChanged;

		#endregion

		#region IDataObjectMembers

		public virtual IList GetCollection(string key)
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

		public virtual void NotifyPropertyChanged(string info)
		{
			if(null != PropertyChanged)
			{
				this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(info));
			}
		}

		#endregion

	}

	/// <remarks/>
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true,
		Namespace="http://xml.vendor.example/SDD/Browse/v01_2", TypeName = "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.BrowseBeziehungKurzinformationVertretungsbevollmaechtigter")]
	[Serializable()]
	[DesignerCategory("code")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
	[TypeDescriptionProvider(typeof(SddHyperTypeDescriptionProvider))]
	[XmlSerializerAssemblyAttribute()]
	public class BrowseBeziehungKurzinformationVertretungsbevollmaechtigter : IDataObject, INotifyPropertyChanged
	{
		private Guid idField;

		private Guid vollmachtErteilenderIDField;

		/// <remarks/>
		[System.Xml.Serialization.XmlIgnore()]
		[Browsable(false)]
		public bool IDSpecified
		{
			get
			{
				return ID != Guid.Empty;
			}
			set
			{
				// Nothing to do here.
			}
		}

		/// <remarks/>
		[SddFieldInfo(DeId = "2358", Description = "Datenelement 2358",Style = SddFieldStyleEnum.NoTerm, ShortHandExpression="GUID")]
		[DataelementAttribute(2358, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public Guid ID
		{
			get
			{
				return this.idField;
			}
			set
			{
				if ( value != this.ID )
				{
					this.idField = value;
					NotifyPropertyChanged("ID");
				}
				this.IDSpecified = true;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlIgnore()]
		[Browsable(false)]
		public bool VollmachtErteilenderIDSpecified
		{
			get
			{
				return VollmachtErteilenderID != Guid.Empty;
			}
			set
			{
				// Nothing to do here.
			}
		}

		/// <remarks/>
		[SddFieldInfo(DeId = "2358", Description = "Datenelement 2358",Style = SddFieldStyleEnum.NoTerm, ShortHandExpression="GUID")]
		[DataelementAttribute(2358, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public Guid VollmachtErteilenderID
		{
			get
			{
				return this.vollmachtErteilenderIDField;
			}
			set
			{
				if ( value != this.VollmachtErteilenderID )
				{
					this.vollmachtErteilenderIDField = value;
					NotifyPropertyChanged("VollmachtErteilenderID");
				}
				this.VollmachtErteilenderIDSpecified = true;
			}
		}

		private IDataObject _parent;
		/// <remarks/>
		[System.Xml.Serialization.XmlIgnore()]
		[Browsable(false)]
		public virtual IDataObject Parent{
			get{  return _parent;}
			set{  _parent = value;}
		}

		private Dictionary<string, IList> collectionDictionary = new Dictionary<string, IList>();

		#region INotifyPropertyChanged Members

		public event PropertyChangedEventHandler PropertyChanged;

		#endregion

		#region IDataObjectMembers

		public virtual IList GetCollection(string key)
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

		public virtual void NotifyPropertyChanged(string info)
		{
			if(null != PropertyChanged)
			{
				this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(info));
			}
		}

		#endregion

	}
}
