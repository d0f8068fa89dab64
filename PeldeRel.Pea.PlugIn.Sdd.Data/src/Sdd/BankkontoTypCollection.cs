using Torderel.Framework.Validation;
using Torderel.Sdd.BusinessCore.Interfaces.DataObjects;
using System;
using System.CodeDom.Compiler;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
namespace PeldeRel.Pea.PlugIn.Sdd.Data.Sdd
{
[GeneratedCode("XsdGenerator", "1.1.0.0")]
[ValidationKey("PeldeRel.Pea.PlugIn.Sdd.Data.BankkontoTypCollection")]
[XmlType(TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.BankkontoTypCollection")]
public class BankkontoTypCollection : BindingList<BankkontoTyp>, IDataObject
{
  public new Type ElementType { get { return typeof(BankkontoTyp); } }
  public new BankkontoTyp this[int idx]
  {
    get
    {
      return base.Items[idx];
    }
    set
    {
      base.Items[idx] = value;
      if (value != null) value.Parent = this;
    }
  }
  private IDataObject _parent;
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
      this._parent = value;
      this._parent.AddCollection(this.ElementType.ToString(), this);
    }
  }
/// <summary>
/// Log: 77192: DELETE + CANCEL
/// </summary>
  private bool _cancelNewHasBeenCalled;
  public override void CancelNew(int itemIndex)
  {
    _cancelNewHasBeenCalled = true;
    base.CancelNew(itemIndex);
  }
  public void CancelNew(BankkontoTyp item)
  {
    this.CancelNew(base.IndexOf(item));
  }
  public override void EndNew(int itemIndex)
  {
    base.EndNew(itemIndex);
    if (!_cancelNewHasBeenCalled && (itemIndex >= 0) && (base.Items[itemIndex].GetType().GetInterface("IEditableObject") != null))
    {
      base.Items[itemIndex].EndEdit();
    }
    _cancelNewHasBeenCalled = false;
  }
  public void EndNew(BankkontoTyp item)
  {
    this.EndNew(base.IndexOf(item));
  }
  protected override void InsertItem(int index, BankkontoTyp item)
  {
    _cancelNewHasBeenCalled = false;
    item.Parent = this;
    base.InsertItem(index, item);
    item.ManageObjectState(AktionArt.Einfuegen, false);
  }
  protected override void RemoveItem(int index)
  {
    this[index].ManageObjectState(AktionArt.Loeschen, false);
    base.RemoveItem(index);
  }
  protected virtual void ApplySortCore(PropertyDescriptor prop, ListSortDescription direction)
  {
  }
  protected override void RemoveSortCore()
  {
  }
  private Dictionary<string, IList> collectionDictionary = new Dictionary<string, IList>();
  public virtual IList GetCollection(string key)
  {
    return SddHelper.GetCollection(this, collectionDictionary, key);
  }
  public virtual void AddCollection(string key, IList collection)
  {
    if (!collectionDictionary.ContainsKey(key)) collectionDictionary.Add(key, collection);
  }
  [SddMethodInfo(Style = SddMethodStyleEnum.PrimaryKey, PrimaryKey = "ID")]
  public BankkontoTyp GetByID(Guid ID)
  {
    for (int i = 0; i < Count; i++)
    {
      if (ID == this[i].ID)
      {
        return this[i];
      }
    }
    return null;
  }
  public List<BankkontoTyp> GetByDate(DateTime? DatumVon, DateTime? DatumBis)
  {
    List<BankkontoTyp> list = new List<BankkontoTyp>();
    for (int i = 0; i < Count; i++)
    {
      if (SddHelper.CheckPeriod(this[i].DatumVon, this[i].DatumBis, DatumVon, DatumBis))
      {
        list.Add(this[i]);
      }
    }
    return list;
  }
  public List<BankkontoTyp> GetByDate()
  {
    return GetByDate(new DateTime?(DateTime.Now.Date), new DateTime?(DateTime.Now.Date));
  }
}
}
