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
  
  

  [XmlType(AnonymousType=true, TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.BrowseKanzleisachgebietZugeordneterMandant", Namespace="http://xml.torderel.de/SDD/Browse/v01_2")]
  [XmlSerializerAssembly]
  [DesignerCategory("code")]
  [Serializable]
  [TypeDescriptionProvider(typeof(SddHyperTypeDescriptionProvider))]
  [GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
  public class BrowseKanzleisachgebietZugeordneterMandant : IDataObject, INotifyPropertyChanged
  {
		private Dictionary<string, IList> collectionDictionary = new Dictionary<string, IList>();
		
    private ulong nummerField;
    
    private string nameField;
    
    private byte? typField;

    private bool typFieldSpecified;
    
    private System.Guid idField;
    
    private byte statusField = 1;
    
    private byte mandantIstKanzleiField;
    
    private byte istEOMandantField = 1;
    
    private System.DateTime aenderungsTimestampField;
    
    private IDataObject _parent;
    
    
    /// <summary>
    /// Datenelement 2784
    /// </summary>
    [TypeConverter(typeof(DataelementValueTypeConverter))]
		[SddFieldInfo(Style = SddFieldStyleEnum.AlwaysTranslate, ShortHandExpression = "MNRSDD", DeId = "2784", Description = "Datenelement 2784")]
		[Dataelement(2784, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
    public ulong Nummer
    {
      get
      {
        return this.nummerField;
      }
      set
      {
        if (!value.Equals(this.Nummer))
        {
          this.nummerField = value;
          this.NotifyPropertyChanged("Nummer");
        }
      }
    }

    /// <summary>
    /// Datenelement 2706
    /// </summary>
    [XmlElement(IsNullable=true)]
    [TypeConverter(typeof(DataelementValueTypeConverter))]
		[SddFieldInfo(Style = SddFieldStyleEnum.Default, ShortHandExpression = "NAME_MANDANT", DeId = "2706", Description = "Datenelement 2706")]
		[Dataelement(2706, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
    public string Name
    {
      get
      {
        return this.nameField;
      }
      set
      {
        if (value != this.Name)
        {
          this.nameField = value;
          this.NotifyPropertyChanged("Name");
        }
      }
    }

    /// <summary>
    /// Datenelement 2411
    /// </summary>
    [XmlElement(IsNullable=true)]
    [TypeConverter(typeof(DataelementValueTypeConverter))]
		[SddFieldInfo(Style = SddFieldStyleEnum.Default, ShortHandExpression = "MDTTYP_Z", DeId = "2411", Description = "Datenelement 2411")]
		[Dataelement(2411, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
    public byte? Typ
    {
      get
      {
        return this.typField;
      }
      set
      {
        if (!((value.GetValueOrDefault() == this.Typ.GetValueOrDefault()) & (value.HasValue == this.Typ.HasValue)))
        {
          this.typField = value;
          this.NotifyPropertyChanged("Typ");
        }
				this.TypSpecified = true;
      }
    }
    
    [XmlIgnore]
    public bool TypSpecified
    {
      get
      {
        return this.typFieldSpecified;
      }
      set
      {
        this.typFieldSpecified = value;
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
    /// Datenelement 2328
    /// </summary>
    [XmlAttribute]
    [TypeConverter(typeof(DataelementValueTypeConverter))]
		[SddFieldInfo(Style = SddFieldStyleEnum.AlwaysTranslate, ShortHandExpression = "BOOL", DeId = "2328", Description = "Datenelement 2328")]
		[Dataelement(2328, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
    public byte MandantIstKanzlei
    {
      get
      {
        return this.mandantIstKanzleiField;
      }
      set
      {
        if (!value.Equals(this.MandantIstKanzlei))
        {
          this.mandantIstKanzleiField = value;
          this.NotifyPropertyChanged("MandantIstKanzlei");
        }
      }
    }

    /// <summary>
    /// Datenelement 2328
    /// </summary>
    [XmlAttribute]
    [TypeConverter(typeof(DataelementValueTypeConverter))]
		[SddFieldInfo(Style = SddFieldStyleEnum.AlwaysTranslate, ShortHandExpression = "BOOL", DeId = "2328", Description = "Datenelement 2328")]
		[Dataelement(2328, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
    public byte IstEOMandant
    {
      get
      {
        return this.istEOMandantField;
      }
      set
      {
        if (!value.Equals(this.IstEOMandant))
        {
          this.istEOMandantField = value;
          this.NotifyPropertyChanged("IstEOMandant");
        }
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
