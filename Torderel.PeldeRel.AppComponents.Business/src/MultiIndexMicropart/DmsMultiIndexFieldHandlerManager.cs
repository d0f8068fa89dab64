/*
 * Resolves, caches and calls one handler object per multi-index field, so that each public request
 * (initial editing data, value groups, hierarchy lookups, value checks) is passed on to the
 * handler configured for that field. Each request guards the field, then GetFieldHandlerFromField
 * looks in a dictionary keyed by physical name and, on a miss, resolves the handler type from the
 * type catalog, creates it in the work item's Items and caches it. All handlers receive the same
 * ValueFieldDictionary from a state handler that is fetched lazily from the work item's services.
 * Reset removes the cached handlers from the work item and empties the cache, so the next request
 * for a field creates a new handler. Exceptions that IsSystemException flags pass through
 * unrecorded; others are recorded and reach the caller as DmsAppComponentsBusinessException.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;

using Torderel.PeldeRel.AppComponents.Business.Microparts;
using Torderel.PeldeRel.AppComponents.Interfaces.DomainModel;
using Torderel.PeldeRel.AppComponents.PrivateInterface;
using Torderel.PeldeRel.AppComponents.PrivateInterface.Business.Microparts;
using Torderel.PeldeRel.AppComponents.PrivateInterface.OpCodes.MultiIndexDialog;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;

using Torderel.Framework.PlugInModel;

namespace Torderel.PeldeRel.AppComponents.Business.MultiIndexMicropart
{
  #region class DmsMultiIndexFieldHandlerManager

  /// <summary>
  ///   The multi-index-field-handler manager-service.
  /// </summary>
  [Service(typeof(IDmsMultiIndexFieldHandlerManager))]
  public sealed class DmsMultiIndexFieldHandlerManager : DmsBaseMicropartService, IDmsMultiIndexFieldHandlerManager
  {
    /// <summary>
    /// Keyed by the field's physical name with the default ordinal, case-sensitive string comparer,
    /// so "Abc" and "ABC" get separate handlers; it holds only non-null handlers.
    /// </summary>
    private IDictionary<string, IMultiIndexFieldHandler> _fieldHandlersCache;

    /// <summary>
    ///   Gets the initial editing data for a multi-compound 
    ///   or a multi-index-field.
    /// </summary>
    /// <remarks>
    ///   NO Hierarchy!!!
    /// </remarks>
    /// <param name="field">
    ///   As the info-object of multi-index-field 
    ///   (which is both multi-compound and multi-index).
    /// </param>
    /// <returns>
    ///   The required initial-editing-data.
    /// </returns>
    public MultiIndexFieldEditingInfo RequestInitialEditingData(MultiIndexField field)
    {
      // Declared outside the using block so that it can be returned after the record scope is
      // disposed; every path through the try either assigns it or throws.
      MultiIndexFieldInitialEditingInfo editingInfo;

      using (var opScope = DmsRecorder.RecordScope(Reasons.Technical, MultiIndexDialogModule.RequestInitialEditingData, null, TraceCategory.Microparts, this))
      {
        try
        {
          // The guard runs inside the try, so its ArgumentNullException goes through the catch
          // below, where IsSystemException decides whether it is rethrown as it is or recorded and
          // wrapped.
          this.GuardMultiIndexField(field);

          // The handler fills this object in place; this object is what gets returned, and any
          // return value of the handler call is ignored.
          editingInfo = MultiIndexFieldInitialEditingInfo.FromField(field);

          // The first request for a physical name creates the handler; later requests reuse the
          // cached one.
          var fieldHandler = this.GetFieldHandlerFromField(field);
          // Recorded before the null check, so the trace names the handler type even when the
          // handler call below throws.
          opScope.RecordInformation(fieldHandler != null ? fieldHandler.GetType().Name : "<null>");

          if (fieldHandler != null)
          {
            ///
            /// Request info did not have any side-effects
            /// beside HAVING a possible pool-state-field...
            /// -
            fieldHandler.GetInitialEditingInfo(editingInfo, this.StateHandler.ValueFieldDictionary);
          }
          else
          {
            // Thrown inside the try, so the catch records it and rethrows it unwrapped because it
            // is already a DmsAppComponentsBusinessException.
            throw new DmsAppComponentsBusinessException(
              string.Format(CultureInfo.CurrentCulture, "could not get field-handler for {0}!", field.PhysicalName));
          }
        }
        catch (Exception ex)
        {
          // The order matters: flagged exceptions leave without being recorded, all others are
          // recorded exactly once, business exceptions keep their own message, and anything else
          // is wrapped with this method's name and the original as inner exception.
          if (ex.IsSystemException()) { throw; }
          DmsRecorder.RecordError(Reasons.Application, MultiIndexDialogModule.RequestInitialEditingData, TraceCategory.Microparts, ex);
          if (ex.IsOfType<DmsAppComponentsBusinessException>()) { throw; }
          throw new DmsAppComponentsBusinessException("ERROR in RequestInitialEditingData", ex);
        }
      }
      
      return editingInfo;
    }

    /// <summary>
    ///   Gets the initial editing data for a multi-compound 
    ///   or a multi-index-field.
    /// </summary>
    /// <remarks>
    ///   NO Hierarchy!!!
    /// </remarks>
    /// <param name="field">
    ///   As the info-object of multi-index-field 
    ///   (which is both multi-compound and multi-index).
    /// </param>
    /// <returns>
    ///   The required initial-editing-data (written by browsing).
    /// </returns>
    public MultiIndexFieldEditingInfo RequestInitialEditingDataByBrowsing(MultiIndexField field)
    {
      MultiIndexFieldInitialEditingInfo editingInfo;

      // This scope uses the same RequestInitialEditingData op code as the non-browsing variant;
      // only the information text recorded below tells the two apart in the trace.
      using (var opScope = DmsRecorder.RecordScope(Reasons.Technical, MultiIndexDialogModule.RequestInitialEditingData, null, TraceCategory.Microparts, this))
      {
        try
        {
          this.GuardMultiIndexField(field);

          editingInfo = MultiIndexFieldInitialEditingInfo.FromField(field);

          opScope.RecordInformation(@"Using RequestInitialEditingDataByBrowsing");

          // The as-cast turns a handler that exists but is not IMultiIndexBrowsableFieldHandler
          // into null, so that case throws the same "could not get field-handler" message as a
          // missing handler.
          var browsableFieldHandler = this.GetFieldHandlerFromField(field) as IMultiIndexBrowsableFieldHandler;
          opScope.RecordInformation(browsableFieldHandler != null ? browsableFieldHandler.GetType().Name : "<null>");
          
          if (browsableFieldHandler != null)
          {
            ///
            /// Request info did not have any side-effects
            /// beside HAVING a possible pool-state-field...
            /// -
            browsableFieldHandler.GetInitialEditingInfoByBrowsing(editingInfo, this.StateHandler.ValueFieldDictionary);
          }
          else
          {
            throw new DmsAppComponentsBusinessException(
              string.Format(CultureInfo.CurrentCulture, "could not get field-handler for {0}!", field.PhysicalName));
          }
        }
        catch (Exception ex)
        {
          if (ex.IsSystemException()) { throw; }
          DmsRecorder.RecordError(Reasons.Application, MultiIndexDialogModule.RequestInitialEditingData, TraceCategory.Microparts, ex);
          if (ex.IsOfType<DmsAppComponentsBusinessException>()) { throw; }
          throw new DmsAppComponentsBusinessException("ERROR in RequestInitialEditingDataByBrowsing", ex);
        }
      }

      return editingInfo;
    }

    /// <remarks>
    ///   NO Hierarchy!!!
    /// </remarks>
    public MultiIndexFieldEditingInfo RequestResetInitialEditingData(MultiIndexField field)
    {
      MultiIndexFieldInitialEditingInfo editingInfo;

      using (var opScope = DmsRecorder.RecordScope(Reasons.Technical, MultiIndexDialogModule.RequestInitialEditingData, null, TraceCategory.Microparts, this))
      {
        try
        {
          this.GuardMultiIndexField(field);

          editingInfo = MultiIndexFieldInitialEditingInfo.FromField(field);

          opScope.RecordInformation(@"Using RequestResetInitialEditingData");

          // Same lookup and failure rules as the browsing variant; only the handler method
          // differs, resetting the editing info for browsing instead of filling it.
          var browsableFieldHandler = this.GetFieldHandlerFromField(field) as IMultiIndexBrowsableFieldHandler;
          opScope.RecordInformation(browsableFieldHandler != null ? browsableFieldHandler.GetType().Name : "<null>");

          if (browsableFieldHandler != null)
          {
            ///
            /// Request info did not have any side-effects
            /// beside HAVING a possible pool-state-field...
            /// -
            browsableFieldHandler.ResetInitialEditingInfoForBrowsing(editingInfo, this.StateHandler.ValueFieldDictionary);
          }
          else
          {
            throw new DmsAppComponentsBusinessException(
              string.Format(CultureInfo.CurrentCulture, "could not get field-handler for {0}!", field.PhysicalName));
          }
        }
        catch (Exception ex)
        {
          if (ex.IsSystemException()) { throw; }
          DmsRecorder.RecordError(Reasons.Application, MultiIndexDialogModule.RequestInitialEditingData, TraceCategory.Microparts, ex);
          if (ex.IsOfType<DmsAppComponentsBusinessException>()) { throw; }
          throw new DmsAppComponentsBusinessException("ERROR in RequestInitialEditingDataByBrowsing", ex);
        }
      }

      return editingInfo;
    }

    /// <summary>
    ///   Gets the value-field-group for a given multi-index value-field.
    /// </summary>
    /// <param name="field">As the multi-index value-field.</param>
    /// <returns>As the requested value-field-group.</returns>
    public MultiIndexValueFieldGroup RequestFieldGroupForField(MultiIndexValueField field)
    {
      // Guarded before the record scope opens, so a null field or empty physical name reaches the
      // caller as ArgumentNullException without being recorded or wrapped; the guard is also
      // needed because field.PhysicalName is read for the scope argument.
      this.GuardMultiIndexField(field);

      MultiIndexValueFieldGroup fieldGroup;

      using (var opScope = DmsRecorder.RecordScope(
        Reasons.Technical, MultiIndexDialogModule.BusinessRequestFieldGroupForField, field.PhysicalName, TraceCategory.Microparts, this))
      {
        try
        {
          var fieldHandler = this.GetFieldHandlerFromField(field);
          opScope.RecordInformation(fieldHandler != null ? fieldHandler.GetType().Name : "<null>");

          if (fieldHandler != null)
          {
            // The handler's group is returned as it is, null included; a null group is not an
            // error here and is only recorded as "<null>".
            fieldGroup = fieldHandler.GetValueFieldGroup(field, this.StateHandler.ValueFieldDictionary);
          }
          else
          {
            throw new DmsAppComponentsBusinessException(
              string.Format(CultureInfo.CurrentCulture, "could not get field-handler for {0}!", field.PhysicalName));
          }
        }
        catch (Exception ex)
        {
          if (ex.IsSystemException()) { throw; }
          DmsRecorder.RecordError(Reasons.Application, MultiIndexDialogModule.BusinessRequestFieldGroupForField, TraceCategory.Microparts, ex);
          if (ex.IsOfType<DmsAppComponentsBusinessException>()) { throw; }
          throw new DmsAppComponentsBusinessException("ERROR in RequestFieldGroupForField", ex);
        }

        // Only reached when no exception was thrown, so the scope return value reflects a
        // completed lookup.
        opScope.SetScopeReturnValue(fieldGroup != null ? "OK" : "<null>");
      }

      return fieldGroup;
    }

    /// <summary>
    /// Throws only when no handler can be obtained; a handler that is not an
    /// IMultiIndexHierarchicalDataViewProvider makes the method return null, with "NO
    /// hierarchy-provider" recorded. The presentation info passed on is always null.
    /// </summary>
    public MultiIndexHierarchicalDataItem RequestHierarchicalDataItemForField(MultiIndexField currentField, IBindingList hierarchicalData)
    {
      MultiIndexHierarchicalDataItem result = null;

      this.GuardMultiIndexField(currentField);

      using (var opScope = DmsRecorder.RecordScope(
        Reasons.Technical, MultiIndexDialogModule.BusinessRequestHierarchicalDataItemForField, currentField.PhysicalName, TraceCategory.Microparts, this))
      {
        try
        {
          var fieldHandler = this.GetFieldHandlerFromField(currentField);
          opScope.RecordInformation(fieldHandler != null ? fieldHandler.GetType().Name : "<null>");

          if (fieldHandler != null)
          {
            var hierarchicalFieldHandler = fieldHandler as IMultiIndexHierarchicalDataViewProvider;
            if (hierarchicalFieldHandler != null)
            {
              result = hierarchicalFieldHandler.RequestHierarchicalDataView(currentField, hierarchicalData, /*presentationInfo*/null);
            }
            else
            {
              opScope.RecordInformation(@"NO hierarchy-provider");
            }
          }
          else
          {
            throw new DmsAppComponentsBusinessException(
              string.Format(CultureInfo.CurrentCulture, "could not get field-handler for {0}!", currentField.PhysicalName));
          }
        }
        catch (Exception ex)
        {
          if (ex.IsSystemException()) { throw; }
          DmsRecorder.RecordError(Reasons.Application, MultiIndexDialogModule.BusinessRequestHierarchicalDataItemForField, TraceCategory.Microparts, ex);
          if (ex.IsOfType<DmsAppComponentsBusinessException>()) { throw; }
          throw new DmsAppComponentsBusinessException("ERROR in RequestHierarchicalDataItemForField", ex);
        }

        opScope.SetScopeReturnValue(result != null ? "OK" : "<null>");
      }

      return result;
    }

    /// <summary>
    /// Mirrors the data-item lookup in the opposite direction: it returns null, not an error, when
    /// the field's handler provides no hierarchy.
    /// </summary>
    public MultiIndexField RequestFieldForHierarchicalDataItem(MultiIndexField currentField, MultiIndexHierarchicalDataItem dataItem)
    {
      MultiIndexField result = null;

      this.GuardMultiIndexField(currentField);
      // Checked before the scope because dataItem.Name is read as the scope argument.
      if (dataItem == null)
      {
        throw new ArgumentNullException(@"dataItem", @"NO data-item given!");
      }

      using (var opScope = DmsRecorder.RecordScope(
        Reasons.Technical, MultiIndexDialogModule.BusinessRequestFieldForHierarchicalDataItem, dataItem.Name, TraceCategory.Microparts, this))
      {
        try
        {
          var fieldHandler = this.GetFieldHandlerFromField(currentField);
          opScope.RecordInformation(fieldHandler != null ? fieldHandler.GetType().Name : "<null>");

          if (fieldHandler != null)
          {
            var hierarchicalFieldHandler = fieldHandler as IMultiIndexHierarchicalDataViewProvider;
            if (hierarchicalFieldHandler != null)
            {
              result = hierarchicalFieldHandler.RequestFieldForHierarchicalDataItem(currentField, dataItem);
            }
            else
            {
              opScope.RecordInformation(@"NO hierarchy-provider");
            }
          }
          else
          {
            throw new DmsAppComponentsBusinessException(
              string.Format(CultureInfo.CurrentCulture, "could not get field-handler for {0}!", currentField.PhysicalName));
          }
        }
        catch (Exception ex)
        {
          if (ex.IsSystemException()) { throw; }
          DmsRecorder.RecordError(Reasons.Application, MultiIndexDialogModule.BusinessRequestFieldForHierarchicalDataItem, TraceCategory.Microparts, ex);
          if (ex.IsOfType<DmsAppComponentsBusinessException>()) { throw; }
          throw new DmsAppComponentsBusinessException("ERROR in RequestFieldForHierarchicalDataItem", ex);
        }

        opScope.SetScopeReturnValue(result != null ? "OK" : "<null>");
      }

      return result;
    }

    /// <summary>
    /// Returns false both when the handler rejects the value and when the handler is not an
    /// IMultiIndexFieldValueValidator, so a field without a validator never passes; fieldValue is
    /// passed on unchecked, null or empty included.
    /// </summary>
    public bool ValidateFieldValueForField(MultiIndexField field, string fieldValue)
    {
      var result = false;

      this.GuardMultiIndexField(field);

      using (var opScope = DmsRecorder.RecordScope(
        Reasons.Technical, MultiIndexDialogModule.BusinessValidateFieldValueForField, field.PhysicalName, TraceCategory.Microparts, this))
      {
        try
        {
          var fieldHandler = this.GetFieldHandlerFromField(field);
          opScope.RecordInformation(fieldHandler != null ? fieldHandler.GetType().Name : "<null>");

          if (fieldHandler != null)
          {
            var fieldValueValidator = fieldHandler as IMultiIndexFieldValueValidator;
            if (fieldValueValidator != null)
            {
              result = fieldValueValidator.ValidateValueForField(field, fieldValue);
            }
            else
            {
              // Not an error: the method goes on and returns the initial false.
              opScope.RecordInformation(@"NO validator for {0}", field.PhysicalName);
            }
          }
          else
          {
            throw new DmsAppComponentsBusinessException(
              string.Format(CultureInfo.CurrentCulture, "could not get field-handler for {0}!", field.PhysicalName));
          }
        }
        catch (Exception ex)
        {
          if (ex.IsSystemException()) { throw; }
          DmsRecorder.RecordError(Reasons.Application, MultiIndexDialogModule.BusinessValidateFieldValueForField, TraceCategory.Microparts, ex);
          if (ex.IsOfType<DmsAppComponentsBusinessException>()) { throw; }
          throw new DmsAppComponentsBusinessException("ERROR in ValidateFieldValueForField", ex);
        }

        opScope.SetScopeReturnValue(result);
      }

      return result;
    }

    /// <summary>
    /// Removes each cached handler from the work item's Items and then empties the cache, so the
    /// next request for any field builds its handler again through the type catalog.
    /// </summary>
    public void Reset()
    {
      using (DmsRecorder.RecordScope(Reasons.Technical, MultiIndexDialogModule.BusinessFieldHandlerManagerReset, null, TraceCategory.Microparts, this))
      {
        try
        {
          if (this.FieldHandlersCache != null)
          {
            if (this.FieldHandlersCache.Count > 0)
            {
              foreach (var pair in this.FieldHandlersCache)
              {
                // A failed removal is swallowed, unless IsSystemException flags it, so one failing
                // handler does not stop the remaining ones from being removed.
                try
                {
                  if (pair.Value != null)
                  {
                    // The loop removes items from the work item, not from the dictionary being
                    // enumerated; the dictionary is cleared only after the loop, because clearing
                    // it inside the foreach would break the enumeration.
                    this.WorkItem.Items.Remove(pair.Value);
                  }
                }
                catch (Exception ex)
                {
                  if (ex.IsSystemException()) { throw; }
                }
              }
            }

            this.FieldHandlersCache.Clear();
          }
        }
        catch (Exception ex)
        {
          if (ex.IsSystemException()) { throw; }
          DmsRecorder.RecordError(Reasons.Application, MultiIndexDialogModule.BusinessFieldHandlerManagerReset, TraceCategory.Microparts, ex);
          if (ex.IsOfType<DmsAppComponentsBusinessException>()) { throw; }
          throw new DmsAppComponentsBusinessException("ERROR in Reset", ex);
        }
      }
    }
    
    /// <summary>
    /// Created on first access, so callers always get a dictionary and never need to check for
    /// null.
    /// </summary>
    private IDictionary<string, IMultiIndexFieldHandler> FieldHandlersCache
    {
      get
      {
        if (this._fieldHandlersCache == null)
        {
          this._fieldHandlersCache = new Dictionary<string, IMultiIndexFieldHandler>();
        }

        return this._fieldHandlersCache;
      }
    }

    private IDmsMultiIndexStateHandler _stateHandler;
    /// <summary>
    ///   Gets the managed instance of a IDmsMultiIndexStateHandler.
    /// </summary>
    private IDmsMultiIndexStateHandler StateHandler
    {
      get
      {
        // Fetched once and kept; if the services return null, the fetch is tried again on the next
        // access.
        if (this._stateHandler == null)
        {
          this._stateHandler = this.WorkItem.Services.Get<IDmsMultiIndexStateHandler>();
        }

        return this._stateHandler;
      }
    }

    /// <summary>
    /// Both a null field and an empty physical name throw ArgumentNullException with the parameter
    /// name "field", because the physical name is the cache key and the work item id of the
    /// handler.
    /// </summary>
    private void GuardMultiIndexField(MultiIndexField field)
    {
      if (field == null)
      {
        throw new ArgumentNullException(@"field", @"NO field given!");
      }
      if (string.IsNullOrEmpty(field.PhysicalName))
      {
        throw new ArgumentNullException(@"field", @"NO physical-name given!");
      }
    }

    /// <summary>
    /// Cache first, catalog second. Example: the first call for "Invoice" misses the cache, creates
    /// the handler and caches it; a later call for "Invoice" returns that handler without reading
    /// field.FieldHandler, so a field with the same physical name but different handler info still
    /// gets the first handler.
    /// </summary>
    private IMultiIndexFieldHandler GetFieldHandlerFromField(MultiIndexField field)
    {
      this.GuardMultiIndexField(field);

      var result = this.GetFieldHandlerFromCache(field.PhysicalName);
      if (result == null)
      {
        result = this.GetFieldHandlerViaTypeCatalog(field.PhysicalName, field.FieldHandler);
      }

      return result;
    }

    /// <summary>
    /// Returns null on a miss instead of throwing; a stored value is never null, so null always
    /// means "not cached".
    /// </summary>
    private IMultiIndexFieldHandler GetFieldHandlerFromCache(string physicalName)
    {
      IMultiIndexFieldHandler result = null;

      if (string.IsNullOrEmpty(physicalName))
      {
        throw new ArgumentNullException(@"physicalName", @"NO physical-name given!");
      }

      if (this.FieldHandlersCache.ContainsKey(physicalName))
      {
        result = this.FieldHandlersCache[physicalName];
      }

      return result;
    }

    /// <summary>
    /// Throws a business exception when TypeKeyRef is empty or the catalog has no type registered
    /// for it; otherwise it returns the created handler, or null when the created object is not an
    /// IMultiIndexFieldHandler.
    /// </summary>
    private IMultiIndexFieldHandler GetFieldHandlerViaTypeCatalog(string physicalName, MultiIndexFieldHandler fieldHandlerInfo)
    {
      if (string.IsNullOrEmpty(physicalName))
      {
        throw new ArgumentNullException(@"physicalName", @"NO physical-name given!");
      }
      if (fieldHandlerInfo == null)
      {
        throw new ArgumentNullException(@"fieldHandlerInfo", @"NO field-handler-info given!");
      }

      IMultiIndexFieldHandler result;

      if (!string.IsNullOrEmpty(fieldHandlerInfo.TypeKeyRef))
      {
        var fieldHandlerType = this.TypeCatalog.GetRegisteredType(fieldHandlerInfo.TypeKeyRef);
        if (fieldHandlerType != null)
        {
          // The physical name becomes the id of the new item in the work item; Reset later removes
          // the item by its instance. The as-cast yields null when the created object lacks the
          // handler interface.
          result = this.WorkItem.Items.AddNew(fieldHandlerType, physicalName) as IMultiIndexFieldHandler;
        }
        else
        {
          throw new DmsAppComponentsBusinessException(
            string.Format(CultureInfo.CurrentCulture, "NO entry (type-info) in type-catalog for '{0}'!", fieldHandlerInfo.TypeKeyRef));
        }
      }
      else
      {
        throw new DmsAppComponentsBusinessException(
          string.Format(CultureInfo.CurrentCulture, "NO type-catalog-key-reference for '{0}'!", physicalName));
      }

      // A null result is not cached, so every later request retries creation and throws at the
      // caller's null check.
      if (result != null)
      {
        // Add throws on a duplicate key; it is only reached after a cache miss for this physical
        // name in GetFieldHandlerFromField.
        this.FieldHandlersCache.Add(physicalName, result);
      }

      return result;
    }
  }

  #endregion
}
