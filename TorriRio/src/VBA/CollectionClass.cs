/*
 * A COM-creatable collection for old macros that keeps its items in an ordered list and logs each
 * call through a recorder scope. Add always appends to the end. Item and Remove take a one-based
 * position and convert it to a zero-based list index. A null, unconvertible or out-of-range
 * position returns null or removes nothing, and only a note is recorded. GetEnumerator hands the
 * list's enumerator to COM so that `For Each` loops can walk the items in insertion order.
 */
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.Recorder;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interop.Adapter;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;

#nullable disable
namespace VBA
{
  /// <summary>
  /// Making Item the default member lets scripts write `col(1)` for `col.Item(1)`.
  /// </summary>
  [DefaultMember("Item")]
  [Guid("BFDC2D81-A2DF-4917-9AAF-050007881696")]
  [TypeLibType(TypeLibTypeFlags.FCanCreate)]
  [ComVisible(true)]
  [ProgId("Torderel.VBA.Collection")]
  [ClassInterface(ClassInterfaceType.AutoDispatch)]
  public class CollectionClass : BaseCoClass, Collection, _Collection, IEnumerable
  {
    /// <summary>
    /// Backing store; read it only through ObjectList, which creates it on first use.
    /// </summary>
    private List<object> _objectList;

    public CollectionClass()
    {
      // The scope body is empty because creating the object only needs to be logged.
      using (DmsRecorder.RecordScope(Reasons.AdapterClassMethodCall, OpCodes.LegacyVbaCollectionModule.CollectionClassConstructor))
      {
      }
    }

    [DispId(0)]
    [return: MarshalAs(UnmanagedType.Struct)]
    public object Item([In] [MarshalAs(UnmanagedType.Struct)] ref object Index)
    {
      // Stays null unless a valid position is found, so every failure path returns null.
      object item = null;
      using (IRecorderScope scope = DmsRecorder.RecordScope(Reasons.AdapterClassMethodCall, OpCodes.LegacyVbaCollectionModule.Item, Index == null ? "<null>" : Index.ToString()))
      {
        if (Index != null)
        {
          int listIndex = -1;
          try
          {
            // A string such as "3" converts to 3. A fractional double is rounded to the nearest
            // even integer, so 2.5 becomes 2.
            listIndex = Convert.ToInt32(Index);
            // Converts from one-based to zero-based, so position 1 reads list index 0 and position
            // 0 becomes -1, which is rejected.
            --listIndex;
          }
          catch (Exception ex)
          {
            // System-level exceptions are rethrown; any other conversion error is logged and listIndex
            // stays -1.
            if (DmsExceptionHelper.IsSystemException(ex))
              throw;
            DmsRecorder.RecordError(OpCodes.LegacyVbaCollectionModule.Item, ex);
          }
          // Example: with 2 items, positions 1 and 2 map to indexes 0 and 1, and position 3 maps
          // to 2, which fails this check.
          if (listIndex >= 0 && listIndex < this.ObjectList.Count)
            item = this.ObjectList[listIndex];
          else
            scope.RecordInformation("INVALID index");
        }
        else
          scope.RecordInformation("NO index (<null>)");
      }
      return item;
    }

    [DispId(1)]
    public void Add(
      [In] [MarshalAs(UnmanagedType.Struct)] ref object Item,
      [In] [MarshalAs(UnmanagedType.Struct)] ref object Key,
      [In] [MarshalAs(UnmanagedType.Struct)] ref object Before,
      [In] [MarshalAs(UnmanagedType.Struct)] ref object After)
    {
      // Key, Before and After are never read, so items cannot be looked up by key or inserted
      // mid-list. Duplicates and null items are accepted.
      using (DmsRecorder.RecordScope(Reasons.AdapterClassMethodCall, OpCodes.LegacyVbaCollectionModule.Add, Item == null ? "<null>" : Item.ToString()))
        this.ObjectList.Add(Item);
    }

    [DispId(2)]
    public int Count()
    {
      int count;
      using (IRecorderScope scope = DmsRecorder.RecordScope(Reasons.AdapterClassMethodCall, OpCodes.LegacyVbaCollectionModule.Count))
      {
        count = this.ObjectList.Count;
        // The count is recorded on the scope before it is disposed.
        scope.SetScopeReturnValue(count);
      }
      return count;
    }

    [DispId(3)]
    public void Remove([In] [MarshalAs(UnmanagedType.Struct)] ref object Index)
    {
      using (IRecorderScope scope = DmsRecorder.RecordScope(Reasons.AdapterClassMethodCall, OpCodes.LegacyVbaCollectionModule.Remove, Index == null ? "<null>" : Index.ToString()))
      {
        if (Index != null)
        {
          int listIndex = -1;
          try
          {
            // The conversion rules are the same as in Item, so a given position means the same
            // thing to both methods.
            listIndex = Convert.ToInt32(Index);
            --listIndex;
          }
          catch (Exception ex)
          {
            if (DmsExceptionHelper.IsSystemException(ex))
              throw;
            DmsRecorder.RecordError(OpCodes.LegacyVbaCollectionModule.Remove, ex);
          }
          if (listIndex >= 0 && listIndex < this.ObjectList.Count)
          {
            this.ObjectList.RemoveAt(listIndex);
            // Returning inside the using block still disposes the scope, so the removal is logged
            // without an "INVALID index" note.
            return;
          }
          scope.RecordInformation("INVALID index");
        }
        else
          scope.RecordInformation("NO index (<null>)");
      }
    }

    /// <summary>
    /// DispId -4 marks this as the member COM uses for `For Each`. The marshaler wraps the .NET
    /// IEnumerator as an IEnumVARIANT.
    /// </summary>
    [DispId(-4)]
    [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler")]
    public IEnumerator GetEnumerator()
    {
      IEnumerator enumerator;
      using (IRecorderScope scope = DmsRecorder.RecordScope(Reasons.AdapterClassMethodCall, OpCodes.LegacyVbaCollectionModule.GetEnumerator))
      {
        enumerator = (IEnumerator) this.ObjectList.GetEnumerator();
        // Only the enumerator's text form is recorded, not the items.
        scope.SetScopeReturnValue(enumerator.ToString());
      }
      return enumerator;
    }

    private List<object> ObjectList
    {
      get
      {
        // LazyInitializer makes sure a single list wins if two threads arrive here together. The
        // outer null check skips that call once the list exists.
        if (this._objectList == null)
          this._objectList = LazyInitializer.EnsureInitialized<List<object>>(ref this._objectList, (Func<List<object>>) (() => new List<object>()));
        return this._objectList;
      }
    }
  }
}
