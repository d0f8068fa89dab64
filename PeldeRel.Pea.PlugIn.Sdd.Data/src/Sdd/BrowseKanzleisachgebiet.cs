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
  
  

  [XmlType(TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.BrowseKanzleisachgebiet", Namespace="http://xml.torderel.de/SDD/Browse/v01_2")]
  [XmlSerializerAssembly]
  [DesignerCategory("code")]
  [Serializable]
  [TypeDescriptionProvider(typeof(SddHyperTypeDescriptionProvider))]
  [GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
  public class BrowseKanzleisachgebiet : IDataObject, INotifyPropertyChanged
  {
		private Dictionary<string, IList> collectionDictionary = new Dictionary<string, IList>();
		
    private string bezeichnungField;
    
    private string kurzbezeichnungField;
    
    private BrowseKanzleisachgebietZugeordneterMandantCollection zugeordneteMandantenField;
    
    private System.Guid idField;
    
    private byte statusField = 1;
    
    private System.DateTime aenderungsTimestampField;

    private bool aenderungsTimestampFieldSpecified;
    
    private IDataObject _parent;
    
    
    /// <summary>
    /// Datenelement 459
    /// </summary>
    [XmlElement(IsNullable=true)]
    [TypeConverter(typeof(DataelementValueTypeConverter))]
		[SddFieldInfo(Style = SddFieldStyleEnum.Default, ShortHandExpression = "BEZ30", DeId = "459", Description = "Datenelement 459")]
		[Dataelement(459, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
    public string Bezeichnung
    {
      get
      {
        return this.bezeichnungField;
      }
      set
      {
        if (value != this.Bezeichnung)
        {
          this.bezeichnungField = value;
          this.NotifyPropertyChanged("Bezeichnung");
        }
      }
    }

    /// <summary>
    /// Datenelement 462
    /// </summary>
    [TypeConverter(typeof(DataelementValueTypeConverter))]
		[SddFieldInfo(Style = SddFieldStyleEnum.Default, ShortHandExpression = "KBEZ10", DeId = "462", Description = "Datenelement 462")]
		[Dataelement(462, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
    public string Kurzbezeichnung
    {
      get
      {
        return this.kurzbezeichnungField;
      }
      set
      {
        if (value != this.Kurzbezeichnung)
        {
          this.kurzbezeichnungField = value;
          this.NotifyPropertyChanged("Kurzbezeichnung");
        }
      }
    }
    
    [XmlArrayItem("ZugeordneterMandant", IsNullable=false)]
    public BrowseKanzleisachgebietZugeordneterMandantCollection ZugeordneteMandanten
    {
      get
      {
        return this.zugeordneteMandantenField;
      }
      set
      {
        this.zugeordneteMandantenField = value;
        if (value != null)
        	value.Parent = this;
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
    /// Datenelement 2024
    /// </summary>
    [XmlAttribute]
    [TypeConverter(typeof(DataelementValueTypeConverter))]
		[SddFieldInfo(Style = SddFieldStyleEnum.AlwaysTranslate, ShortHandExpression = "MDTSTAT", DeId = "2024", Description = "Datenelement 2024")]
		[Dataelement(2024, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
    public byte Status
    {
      get
      {
        return this.statusField;
      }
      set
      {
        if (!value.Equals(this.Status))
        {
          this.statusField = value;
          this.NotifyPropertyChanged("Status");
        }
      }
    }

    /// <summary>
    /// Datenelement 692
    /// </summary>
    [XmlAttribute]
    [TypeConverter(typeof(DataelementValueTypeConverter))]
		[SddFieldInfo(Style = SddFieldStyleEnum.Default, ShortHandExpression = "TIME_S", DeId = "692", Description = "Datenelement 692")]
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
        if (value == DateTime.MinValue || value == DateTime.MaxValue)
          this.AenderungsTimestampSpecified = false;
        else
          this.AenderungsTimestampSpecified = true;
      }
    }

    [XmlIgnore]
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
