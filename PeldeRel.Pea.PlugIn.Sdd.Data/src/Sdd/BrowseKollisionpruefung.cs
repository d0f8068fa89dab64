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
  
  

  [XmlType(TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.BrowseKollisionpruefung", Namespace="http://xml.torderel.de/SDD/Browse/v01_2")]
  [XmlSerializerAssembly]
  [DesignerCategory("code")]
  [Serializable]
  [TypeDescriptionProvider(typeof(SddHyperTypeDescriptionProvider))]
  [GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
  public class BrowseKollisionpruefung : IDataObject, INotifyPropertyChanged
  {
		private Dictionary<string, IList> collectionDictionary = new Dictionary<string, IList>();
		
    private BrowseBeziehungKurzinformationCollection beziehungenField;
    
    private System.Guid idField;
    
    private IDataObject _parent;
    
    
    [XmlArrayItem("Beziehung", IsNullable=false)]
    public BrowseBeziehungKurzinformationCollection Beziehungen
    {
      get
      {
        return this.beziehungenField;
      }
      set
      {
        this.beziehungenField = value;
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
