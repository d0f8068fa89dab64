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
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.torderel.de/SDD/v01_2", TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.BankverbindungsTyp")]
  [TypeDescriptionProvider(typeof(SddHyperTypeDescriptionProvider))]
  [ValidationKey("PeldeRel.Pea.PlugIn.Sdd.Data.BankverbindungsTyp")]
  [XmlSerializerAssemblyAttribute]
  public class BankverbindungsTyp : IDataObject, System.ComponentModel.INotifyPropertyChanged, ICloneable, System.ComponentModel.IEditableObject, IDeleteableObject {
    
    private string abwKontoinhaberField;
    
    private string einzugsermaechtigungField;
    
    private string notizField;
    
    private System.Nullable<System.DateTime> datumVonField;

    private bool datumVonFieldSpecified;

    private System.Nullable<System.DateTime> datumBisField;

    private bool datumBisFieldSpecified;
    
    private BankverbindungsTypBeziehungsVerwendungCollection beziehungsVerwendungenField;
    
    private BankverbindungsTypVerwendungszweckCollection verwendungszweckeField;
    
    private System.Guid idField;
    
    private System.Guid bankkontoIDField;
    
    private uint reihenfolgeField;
    
    private System.DateTime aenderungsTimestampField;

    private bool aenderungsTimestampFieldSpecified;
    
    private IDataObject _parent;

    private BankverbindungsTyp _clone;

    /// <remarks/>
    [SddFieldInfo(Style=SddFieldStyleEnum.Element, ShortHandExpression="ABWKTOINH", DeId="2773", Description="Datenelement 2773")]
    [Dataelement(2773, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    [TypeConverter(typeof(DataelementValueTypeConverter))]
    public string AbwKontoinhaber {
      get {
        return this.abwKontoinhaberField;
      }
      set {
        if (value != this.AbwKontoinhaber) {
          ManageObjectState(AktionArt.Aendern, false);
          this.abwKontoinhaberField = value;
          this.NotifyPropertyChanged("AbwKontoinhaber");
        }
      }
    }
    
    /// <remarks/>
    [SddFieldInfo(Style=SddFieldStyleEnum.Element, ShortHandExpression="BANKEINZ", DeId="431", Description="Datenelement 431")]
    [Dataelement(431, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    [TypeConverter(typeof(DataelementValueTypeConverter))]
    public string Einzugsermaechtigung {
      get {
        return this.einzugsermaechtigungField;
      }
      set {
        if (value != this.Einzugsermaechtigung) {
          ManageObjectState(AktionArt.Aendern, false);
          this.einzugsermaechtigungField = value;
          this.NotifyPropertyChanged("Einzugsermaechtigung");
        }
      }
    }
    
    /// <remarks/>
    [SddFieldInfo(Style=SddFieldStyleEnum.Element, ShortHandExpression="BEM40", DeId="476", Description="Datenelement 476")]
    [Dataelement(476, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    [TypeConverter(typeof(DataelementValueTypeConverter))]
    public string Notiz {
      get {
        return this.notizField;
      }
      set {
        if (value != this.Notiz) {
          ManageObjectState(AktionArt.Aendern, false);
          this.notizField = value;
          this.NotifyPropertyChanged("Notiz");
        }
      }
    }
    
    /// <remarks/>
    [SddFieldInfo(Style=SddFieldStyleEnum.Element, ShortHandExpression="DAT", DeId="12", Description="Datenelement 12")]
    [Dataelement(12, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
    [System.Xml.Serialization.XmlElementAttribute(DataType="date", IsNullable=true)]
    [TypeConverter(typeof(DataelementValueTypeConverter))]
    public System.Nullable<System.DateTime> DatumVon {
      get {
        return this.datumVonField;
      }
      set {
        if (value != this.DatumVon) {
          ManageObjectState(AktionArt.Aendern, false);
          this.datumVonField = value;
          this.NotifyPropertyChanged("DatumVon");
        }
        this.DatumVonSpecified = true;
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool DatumVonSpecified {
      get {
        return this.datumVonFieldSpecified;
      }
      set {
        this.datumVonFieldSpecified = value;
      }
    }
    
    /// <remarks/>
    [SddFieldInfo(Style=SddFieldStyleEnum.Element, ShortHandExpression="DAT", DeId="12", Description="Datenelement 12")]
    [Dataelement(12, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
    [System.Xml.Serialization.XmlElementAttribute(DataType="date", IsNullable=true)]
    [TypeConverter(typeof(DataelementValueTypeConverter))]
    public System.Nullable<System.DateTime> DatumBis {
      get {
        return this.datumBisField;
      }
      set {
        if (value != this.DatumBis) {
          ManageObjectState(AktionArt.Aendern, false);
          this.datumBisField = value;
          this.NotifyPropertyChanged("DatumBis");
        }
        this.DatumBisSpecified = true;
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool DatumBisSpecified {
      get {
        return this.datumBisFieldSpecified;
      }
      set {
        this.datumBisFieldSpecified = value;
      }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlArrayItemAttribute("BeziehungsVerwendung", IsNullable=false)]
    public BankverbindungsTypBeziehungsVerwendungCollection BeziehungsVerwendungen {
      get {
        return this.beziehungsVerwendungenField;
      }
      set {
        this.beziehungsVerwendungenField = value;
        if (value != null) {
          ManageObjectState(AktionArt.Aendern, false);
          value.Parent = this;
        }
      }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlArrayItemAttribute("Verwendungszweck", IsNullable=false)]
    public BankverbindungsTypVerwendungszweckCollection Verwendungszwecke {
      get {
        return this.verwendungszweckeField;
      }
      set {
        this.verwendungszweckeField = value;
        if (value != null) {
          ManageObjectState(AktionArt.Aendern, false);
          value.Parent = this;
        }
      }
    }

    /// <remarks/>
    [System.ComponentModel.Browsable(false)]
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool IDSpecified {
      get {
        return this.ID!=System.Guid.Empty;
      }
      set {
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    [SddFieldInfo(Style=SddFieldStyleEnum.Attribute, ShortHandExpression="GUID", DeId="2358", Description="Datenelement 2358")]
    [Dataelement(2358, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
    public System.Guid ID {
      get {
        return this.idField;
      }
      set {
        if (value != this.ID) {
          ManageObjectState(AktionArt.Aendern, false);
          this.idField = value;
          this.NotifyPropertyChanged("ID");
        }
        this.IDSpecified = true;
      }
    }

    /// <remarks/>
    [System.ComponentModel.Browsable(false)]
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool BankkontoIDSpecified {
      get {
        return this.BankkontoID!=System.Guid.Empty;
      }
      set {
      }
    }

    /// <remarks>
    ///pointing to Bankkonto/@ID
    ///</remarks>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    [SddFieldInfo(Style=SddFieldStyleEnum.Element, ShortHandExpression="GUID", DeId="2358", Description="Datenelement 2358")]
    [Dataelement(2358, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
    public System.Guid BankkontoID {
      get {
        return this.bankkontoIDField;
      }
      set {
        if (value != this.BankkontoID) {
          ManageObjectState(AktionArt.Aendern, false);
          this.bankkontoIDField = value;
          this.NotifyPropertyChanged("BankkontoID");
        }
        this.BankkontoIDSpecified = true;
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool IsBankkontoDefined {
      get {
        return this.BankkontoID != System.Guid.Empty;
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    [SddFieldInfo(Style=SddFieldStyleEnum.Attribute, ShortHandExpression="IDNR", DeId="243", Description="Datenelement 243")]
    [Dataelement(243, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
    [TypeConverter(typeof(DataelementValueTypeConverter))]
    public uint Reihenfolge {
      get {
        return this.reihenfolgeField;
      }
      set {
        if (value != this.Reihenfolge) {
          ManageObjectState(AktionArt.Aendern, false);
          this.reihenfolgeField = value;
          this.NotifyPropertyChanged("Reihenfolge");
        }
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    [SddFieldInfo(Style=SddFieldStyleEnum.Element, ShortHandExpression="TIME_S", DeId="692", Description="Datenelement 692")]
    [Dataelement(692, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
    [TypeConverter(typeof(DataelementValueTypeConverter))]
    public System.DateTime AenderungsTimestamp {
      get {
        return this.aenderungsTimestampField;
      }
      set {
        if (value != this.AenderungsTimestamp) {
          ManageObjectState(AktionArt.Aendern, false);
          this.aenderungsTimestampField = value;
          this.NotifyPropertyChanged("AenderungsTimestamp");
        }
        this.AenderungsTimestampSpecified = true;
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
    /// Gets the content of Bankkonto with ID = BankkontoID
    /// </summary>
    /// <remarks>
    /// Diese Methode liefert das Bankkonto welches in Bankverbindung.BankkontoID referenziert wird zurück.
    /// </remarks>
    public BankkontoTyp GetBankkontoByBankkontoID() {
      if (BankkontoID == System.Guid.Empty) {
        return null;
      }
      if (Parent == null) {
        return null;
      }
      BankkontoTypCollection bankkonten = (BankkontoTypCollection)Parent.GetCollection("PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.BankkontoTyp");
      if (bankkonten == null) {
        return null;
      }
      return bankkonten.GetByID(BankkontoID);
    }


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
    /// Gets the cloned BankverbindungsTyp.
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
        _clone = (BankverbindungsTyp)this.Clone();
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
      IList list = GetCollection("PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.BankverbindungsTyp");
      if (list != null) {
        list.Remove(this);
      }
    }

    Dictionary<string, IList> collectionDictionary = new Dictionary<string, IList>();
  }
}
