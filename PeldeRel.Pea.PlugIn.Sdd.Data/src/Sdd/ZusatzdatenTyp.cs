using System;
using System.Xml.Serialization;
using System.Collections;
using System.Xml.Schema;
using System.ComponentModel;
using System.Collections.Generic;
using Torderel.Sdd.BusinessCore.Interfaces.DataObjects;
using Torderel.Sdd.BusinessCore.Interfaces.TypeDescription;
using Torderel.Framework.Validation;
using Torderel.Framework.Dataelements;

namespace PeldeRel.Pea.PlugIn.Sdd.Data.Sdd {
  using System.Xml.Serialization;

  
  /// <remarks/>
  [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
  [System.SerializableAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.torderel.de/SDD/v01_2", TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.ZusatzdatenTyp")]
  [TypeDescriptionProvider(typeof(SddHyperTypeDescriptionProvider))]
  [ValidationKey("PeldeRel.Pea.PlugIn.Sdd.Data.ZusatzdatenTyp")]
  [XmlSerializerAssemblyAttribute]
  public abstract class ZusatzdatenTyp : IDataObject, System.ComponentModel.INotifyPropertyChanged, ICloneable, System.ComponentModel.IEditableObject, IDeleteableObject {
    
    private ZusatzdatenTypUmsatzsteuer umsatzsteuerField;
    
    private IDataObject _parent;

    private ZusatzdatenTyp _clone;

    /// <remarks/>
    public ZusatzdatenTypUmsatzsteuer Umsatzsteuer {
      get {
        return this.umsatzsteuerField;
      }
      set {
        this.umsatzsteuerField = value;
        ManageObjectState(AktionArt.Aendern, false);
        if (value != null) {
          value.Parent = this;
        }
        this.NotifyPropertyChanged("Umsatzsteuer");
      }
    }

    /// <summary>
    /// provides caching between object and its parent elements
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    [System.ComponentModel.Browsable(false)]
    public virtual IDataObject Parent {
      get {
        return _parent;
      }
      set {
        _parent = value;
      }
    }

    /// <summary>
    /// Occurs when a property value changes.
    /// </summary>
    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// Gets the collection.
    /// </summary>
    /// <param name="key">The key.</param>
    /// <returns>collection or <c>null</c></returns>
    public virtual IList GetCollection(string key) {
      return SddHelper.GetCollection(this, collectionDictionary, key);
    }

    /// <summary>
    /// Adds the collection.
    /// </summary>
    /// <param name="key">The SDDDataElement tyoe name</param>
    /// <param name="collection">The collection.</param>
    public virtual void AddCollection(string key, IList collection) {
      if (!collectionDictionary.ContainsKey(key)) {
        collectionDictionary.Add(key, collection);
      }
    }

    /// <summary>
    /// Notifies the property changed.
    /// </summary>
    /// <param name="info">The info.</param>
    public virtual void NotifyPropertyChanged(string info) {
      if (PropertyChanged != null) {
        PropertyChanged(this, new PropertyChangedEventArgs(info));
      }
    }

    /// <summary>
    /// Gets the cloned ZusatzdatenTyp.
    /// </summary>
    public virtual object Clone() {
      if (_clone == null) {
        return SddHelper.Clone(this);
      }
      return _clone;
    }

    /// <summary>
    /// Begins the edit.
    /// </summary>
    public virtual void BeginEdit() {
      if (_clone == null) {
        _clone = (ZusatzdatenTyp)this.Clone();
      }
    }

    /// <summary>
    /// Ends the edit.
    /// </summary>
    public virtual void EndEdit() {
      _clone = null;
    }

    /// <summary>
    /// Cancels the edit.
    /// </summary>
    public virtual void CancelEdit() {
      SddHelper.Copy(_clone, this);
      _clone = null;
      ManageObjectState(AktionArt.Aendern, true);
    }

    /// <summary>
    /// Sets the actions.
    /// </summary>
    /// <param name="typ">The typ.</param>
    /// <param name="undo">Whether the action is undone.</param>
    public virtual void ManageObjectState(AktionArt typ, bool undo) {
      SddHelper.SetAction(typ, undo, this);
    }

    /// <summary>
    /// Deletes this instance.
    /// </summary>
    public virtual void Delete() {
      IList list = GetCollection("PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.ZusatzdatenTyp");
      if (list != null) {
        list.Remove(this);
      }
    }

    Dictionary<string, IList> collectionDictionary = new Dictionary<string, IList>();
  }

  /// <remarks/>
  [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
  [System.SerializableAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.torderel.de/SDD/v01_2", TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.ZusatzdatenTypUmsatzsteuer")]
  [TypeDescriptionProvider(typeof(SddHyperTypeDescriptionProvider))]
  [ValidationKey("PeldeRel.Pea.PlugIn.Sdd.Data.ZusatzdatenTypUmsatzsteuer")]
  [XmlSerializerAssemblyAttribute]
  public class ZusatzdatenTypUmsatzsteuer : IDataObject, System.ComponentModel.INotifyPropertyChanged {
    
    private string umsatzsteuerIdField;
    
    private string eGLandField;
    
    private IDataObject _parent;

    /// <remarks/>
    [SddFieldInfo(Style=SddFieldStyleEnum.Element, ShortHandExpression="USTID", DeId="804", Description="Datenelement 804")]
    [Dataelement(804, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    [TypeConverter(typeof(DataelementValueTypeConverter))]
    public string UmsatzsteuerId {
      get {
        return this.umsatzsteuerIdField;
      }
      set {
        if (value != this.UmsatzsteuerId) {
          ManageObjectState(AktionArt.Aendern, false);
          this.umsatzsteuerIdField = value;
          this.NotifyPropertyChanged("UmsatzsteuerId");
        }
      }
    }
    
    /// <remarks/>
    [SddFieldInfo(Style=SddFieldStyleEnum.Element, ShortHandExpression="EGLANDKZ", DeId="949", Description="Datenelement 949")]
    [Dataelement(949, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    [TypeConverter(typeof(DataelementValueTypeConverter))]
    public string EGLand {
      get {
        return this.eGLandField;
      }
      set {
        if (value != this.EGLand) {
          ManageObjectState(AktionArt.Aendern, false);
          this.eGLandField = value;
          this.NotifyPropertyChanged("EGLand");
        }
      }
    }
    
    /// <summary>
    /// provides caching between object and its parent elements
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    [System.ComponentModel.Browsable(false)]
    public virtual IDataObject Parent {
      get {
        return _parent;
      }
      set {
        _parent = value;
      }
    }

    /// <summary>
    /// Occurs when a property value changes.
    /// </summary>
    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// Gets the collection.
    /// </summary>
    /// <param name="key">The key.</param>
    /// <returns>collection or <c>null</c></returns>
    public virtual IList GetCollection(string key) {
      return SddHelper.GetCollection(this, collectionDictionary, key);
    }

    /// <summary>
    /// Adds the collection.
    /// </summary>
    /// <param name="key">The SDDDataElement tyoe name</param>
    /// <param name="collection">The collection.</param>
    public virtual void AddCollection(string key, IList collection) {
      if (!collectionDictionary.ContainsKey(key)) {
        collectionDictionary.Add(key, collection);
      }
    }

    /// <summary>
    /// Notifies the property changed.
    /// </summary>
    /// <param name="info">The info.</param>
    public virtual void NotifyPropertyChanged(string info) {
      if (PropertyChanged != null) {
        PropertyChanged(this, new PropertyChangedEventArgs(info));
      }
    }

    /// <summary>
    /// Sets the actions.
    /// </summary>
    /// <param name="typ">The typ.</param>
    /// <param name="undo">Whether the action is undone.</param>
    public virtual void ManageObjectState(AktionArt typ, bool undo) {
      SddHelper.SetAction(typ, undo, this);
    }

    Dictionary<string, IList> collectionDictionary = new Dictionary<string, IList>();
  }
}
