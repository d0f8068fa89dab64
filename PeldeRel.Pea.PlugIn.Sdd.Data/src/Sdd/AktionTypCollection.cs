using System;
using System.CodeDom.Compiler;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using Torderel.Framework.Validation;
using Torderel.Sdd.BusinessCore.Interfaces.DataObjects;

namespace PeldeRel.Pea.PlugIn.Sdd.Data.Sdd
{
[GeneratedCode("XsdGenerator", "1.1.0.0")]
[ValidationKey("PeldeRel.Pea.PlugIn.Sdd.Data.AktionTypCollection")]
[XmlType(TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.AktionTypCollection")]
public class AktionTypCollection : BindingList<AktionTyp>, IDataObject
{
  public new Type ElementType { get { return typeof(AktionTyp); } }
  public new AktionTyp this[int idx]
  {
    get
    {
      return base.Items[idx];
    }
    set
    {
      base[idx] = value;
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

  private AcceptChanges acceptChanges = AcceptChanges.Automatic;

  /// <summary>
  /// Gibt an, welche Vorgehensweise beim Annehmen von Änderungen im Client verwendet werden soll.
  /// </summary>
  [XmlIgnore]
  public AcceptChanges AcceptChanges
  {
    get
    {
      return acceptChanges;
    }
    set
    {
      if (acceptChanges != value)
      {
        acceptChanges = value;
      }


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
  public void CancelNew(AktionTyp item)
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
  public void EndNew(AktionTyp item)
  {
    this.EndNew(base.IndexOf(item));
  }

  protected override void InsertItem(int index, AktionTyp item)
  {
    _cancelNewHasBeenCalled = false;
    item.Parent = this;
    base.InsertItem(index, item);
  }

  protected override void RemoveItem(int index)
  {
    base.RemoveItem(index);
  }

  protected override void ApplySortCore(PropertyDescriptor prop, ListSortDirection direction)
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

  /// <summary>
  /// Holt die Aktion mit entsprechendem Selektor.
  /// </summary>
  /// <param name="Selektor">Selektor der Aktion.</param>
  /// <returns>Das entsprechende Aktionsobjekt oder <c>null</c>, wenn das Objekt nicht gefunden wird.</returns>
  public AktionTyp GetBySelektor(string Selektor)
  {
      for (int i = 0; i < Count; i++)
      {
        if (Selektor == this[i].Selektor)
        {
          return this[i];
        }
      }
      return null;
  }

  /// <summary>
  /// Löscht alle Actions aus der Collection.
  /// </summary>
  public void ResetActions()
  {
    base.Clear();
  }
}
}
