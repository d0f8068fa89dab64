namespace PeldeRel.Pea.PlugIn.Sdd.Data.Sdd
{
  using System;
  using System.CodeDom.Compiler;
  using System.Collections.Generic;
  using System.Collections;
  using System.Xml;
  using System.Xml.Serialization;

  using Torderel.Framework;
  using Torderel.Framework.Interface;
  using Torderel.Framework.Dataelements;
  using PeldeRel.Pea.PlugIn.Sdd.Interface;

  using Torderel.Sdd.BusinessCore.Data;
  using Torderel.Sdd.BusinessCore.Interfaces.DataObjects;
  
  using System.ComponentModel;
	using Torderel.Sdd.BusinessCore.Interfaces.TypeDescription;
  
  

  [XmlType(TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.BrowseRedundanzEintrag", Namespace="http://xml.torderel.de/SDD/Browse/v01_2")]
  [XmlSerializerAssembly]
  [DesignerCategory("code")]
  [Serializable]
  [TypeDescriptionProvider(typeof(SddHyperTypeDescriptionProvider))]
  [GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
  public class BrowseRedundanzEintrag : IDataObject, INotifyPropertyChanged
  {
		private Dictionary<string, IList> collectionDictionary = new Dictionary<string, IList>();
		
    private System.Guid vorgaengerIDField;
    
    private System.Guid nachfolgerIDField;
    
    private string bemerkungField;
    
    private System.Guid idField;
    
    private System.DateTime aenderungsTimestampField;
    
    private IDataObject _parent;
    
    
    [XmlIgnore]
    [Browsable(false)]
    public bool VorgaengerIDSpecified
    {
      get
      {
        return this.VorgaengerID != System.Guid.Empty;
      }
      set
      {}
    }
    
    /// <summary>
    /// Datenelement 2358
    /// </summary>
		[SddFieldInfo(Style = SddFieldStyleEnum.AlwaysTranslate, ShortHandExpression = "GUID", DeId = "2358", Description = "Datenelement 2358")]
		[Dataelement(2358, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
    public System.Guid VorgaengerID
    {
      get
      {
        return this.vorgaengerIDField;
      }
      set
      {
        if (!value.Equals(this.VorgaengerID))
        {
          this.vorgaengerIDField = value;
          this.NotifyPropertyChanged("VorgaengerID");
        }
				this.VorgaengerIDSpecified = true;
      }
    }
    
    [XmlIgnore]
    [Browsable(false)]
    public bool NachfolgerIDSpecified
    {
      get
      {
        return this.NachfolgerID != System.Guid.Empty;
      }
      set
      {}
    }
    
    /// <summary>
    /// Datenelement 2358
    /// </summary>
		[SddFieldInfo(Style = SddFieldStyleEnum.AlwaysTranslate, ShortHandExpression = "GUID", DeId = "2358", Description = "Datenelement 2358")]
		[Dataelement(2358, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
    public System.Guid NachfolgerID
    {
      get
      {
        return this.nachfolgerIDField;
      }
      set
      {
        if (!value.Equals(this.NachfolgerID))
        {
          this.nachfolgerIDField = value;
          this.NotifyPropertyChanged("NachfolgerID");
        }
				this.NachfolgerIDSpecified = true;
      }
    }

    /// <summary>
    /// Datenelement 1022
    /// </summary>
    [XmlElement(IsNullable=true)]
    [TypeConverter(typeof(DataelementValueTypeConverter))]
		[SddFieldInfo(Style = SddFieldStyleEnum.AlwaysTranslate, ShortHandExpression = "BEM255", DeId = "1022", Description = "Datenelement 1022")]
		[Dataelement(1022, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
    public string Bemerkung
    {
      get
      {
        return this.bemerkungField;
      }
      set
      {
        if (value != this.Bemerkung)
        {
          this.bemerkungField = value;
          this.NotifyPropertyChanged("Bemerkung");
        }
      }
    }
    
    [XmlIgnore]
    [Browsable(false)]
    public bool IDSpecified
    {
      get
      {
        return this.ID != System.Guid.Empty;
      }
      set
      {}
    }
    
    /// <summary>
    /// Datenelement 2358
    /// </summary>
    [XmlAttribute]
		[SddFieldInfo(Style = SddFieldStyleEnum.AlwaysTranslate, ShortHandExpression = "GUID", DeId = "2358", Description = "Datenelement 2358")]
		[Dataelement(2358, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
    public System.Guid ID
    {
      get
      {
        return this.idField;
      }
      set
      {
        if (!value.Equals(this.ID))
        {
          this.idField = value;
          this.NotifyPropertyChanged("ID");
        }
				this.IDSpecified = true;
      }
    }

    /// <summary>
    /// Datenelement 692
    /// </summary>
    [XmlAttribute]
    [TypeConverter(typeof(DataelementValueTypeConverter))]
		[SddFieldInfo(Style = SddFieldStyleEnum.AlwaysTranslate, ShortHandExpression = "TIME_S", DeId = "692", Description = "Datenelement 692")]
		[Dataelement(692, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
    public System.DateTime AenderungsTimestamp
    {
      get
      {
        return this.aenderungsTimestampField;
      }
      set
      {
        if (!value.Equals(this.AenderungsTimestamp))
        {
          this.aenderungsTimestampField = value;
          this.NotifyPropertyChanged("AenderungsTimestamp");
        }
      }
    }
    
    [XmlIgnore]
    [Browsable(false)]
    public virtual IDataObject Parent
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
    
    #region implement
    public event PropertyChangedEventHandler PropertyChanged;
    
    public virtual IList GetCollection(string key)
    {
      return SddHelper.GetCollection(this, collectionDictionary, key);
    }

    public virtual void AddCollection(string key, IList collection)
    {
      if (!collectionDictionary.ContainsKey(key))
        collectionDictionary.Add(key, collection);
    }

    public virtual void NotifyPropertyChanged(String info)
    {
      if (PropertyChanged != null)
        PropertyChanged(this, new PropertyChangedEventArgs(info));
    }
    
    #endregion
    
  }
}
