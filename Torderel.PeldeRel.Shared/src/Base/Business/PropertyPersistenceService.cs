/*
 * Stores named string settings as property records and reads them back, either as raw strings, as
 * dates or as whole numbers with a default. Every call goes through a property data-access object
 * that is built on first use from a service in the injected work item and then cached. The typed
 * setters look the name up first and then update the existing record or insert a new one.
 * Data-access failures are wrapped in DmsBusinessException, and the date and integer paths also
 * record a trace scope and log errors.
 */
#region Usings

using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.Services;
using Torderel.PeldeRel.Shared.Interfaces.Services.Data;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq.Expressions;

#endregion

namespace Torderel.PeldeRel.Shared.Base.Business
{
    /// <summary>
    /// Registered as the IPropertyPersistenceService implementation, so callers get it through the
    /// service container rather than constructing it.
    /// </summary>
    [Service(typeof(IPropertyPersistenceService))]
    public sealed class PropertyPersistenceService : IPropertyPersistenceService
    {
        #region Fields

        /// <summary>
        /// The work item is the only source of services; nothing else is resolved in the
        /// constructor.
        /// </summary>
        private readonly WorkItem _workItem;
        /// <summary>
        /// Cached backing field, filled on the first read of DataModelAccessService.
        /// </summary>
        private IDmsDataModelAccessService _dataModelAccessService;
        /// <summary>
        /// Cached backing field, filled on the first read of PropertyDataModelAccess.
        /// </summary>
        private IDmsDataModelAccess<IProperty> _propertyDataModelAccess;

        #endregion Fields

        #region Construction and Initializing

        public PropertyPersistenceService([ServiceDependency] WorkItem workItem)
        {
            _workItem = workItem;
        }

        #endregion Construction and Initializing

        #region Properties

        /// <summary>
        /// Resolves the data model access service from the work item on first use and keeps it for
        /// all later calls.
        /// </summary>
        private IDmsDataModelAccessService DataModelAccessService
        {
            get
            {
                return _dataModelAccessService ??
                       (_dataModelAccessService = _workItem.Services.Get<IDmsDataModelAccessService>(true));
            }
        }

        /// <summary>
        /// Builds the typed property access from DataModelAccessService once; every read, insert,
        /// update and delete below goes through it.
        /// </summary>
        private IDmsDataModelAccess<IProperty> PropertyDataModelAccess
        {
            get
            {
                return _propertyDataModelAccess ??
                       (_propertyDataModelAccess = DataModelAccessService.AsDataModelAccess<IProperty>());
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns whatever the data access Read call yields; only DmsDataAccessException is
        /// translated into a business error.
        /// </summary>
        public IEnumerable<IProperty> GetProperties()
        {
            try
            {
                return PropertyDataModelAccess.Read();
            }
            catch (DmsDataAccessException exception)
            {
                throw new DmsBusinessException("Error while reading all properties.", exception);
            }
        }

        /// <summary>
        /// Returns null when no record has the name, as the callers below expect; an
        /// InvalidOperationException from the lookup is wrapped like a data-access failure.
        /// </summary>
        public IProperty GetPropertyByName(string name)
        {
            try
            {
                // Names are compared by equality with the given string, so a null name is passed
                // into the query unchanged.
                return PropertyDataModelAccess.ReadSingle(c => c.Name == name);
            }
            catch (InvalidOperationException exception)
            {
                throw new DmsBusinessException($"Error while reading property by name : {name}", exception);
            }
            catch (DmsDataAccessException exception)
            {
                throw new DmsBusinessException($"Error while reading property by name : {name}", exception);
            }
        }

        /// <summary>
        /// Upsert by name: an existing record keeps its identity and only its Value changes;
        /// otherwise a fresh DTO is created and inserted.
        /// </summary>
        public void SetProperty(string name, string value)
        {
            try
            {
                // The lookup decides between update and insert, so a missing name never raises an
                // error here.
                var dto = GetPropertyByName(name);
                if (dto != null)
                {
                    dto.Value = value;
                    UpdateProperty(dto);
                }
                else
                {
                    // New records come from DmsServiceProvider so the DTO type matches what the
                    // data access expects.
                    dto = DmsServiceProvider.GetDto<IProperty>();
                    dto.Name = name;
                    dto.Value = value;
                    InsertProperty(dto);
                }
            }
            catch (DmsDataAccessException exception)
            {
                throw new DmsBusinessException($"Error while inserting or updating a property by name : {name}",
                    exception);
            }
        }

        /// <summary>
        /// Stores the local current time, with no time zone in the saved text.
        /// </summary>
        public void SetPropertyDateTimeNow(string name)
        {
            SetPropertyAsDateTime(name, DateTime.Now);
        }

        /// <summary>
        /// Same upsert as SetProperty, but the value is first turned into fixed invariant text so
        /// it reads back the same on any culture.
        /// </summary>
        public void SetPropertyAsDateTime(string name, DateTime value)
        {
            // The scope traces the name and date; it is disposed on every exit, including when an
            // exception is thrown.
            using (var scope = DmsRecorder.RecordScope(Reasons.DomainModel,
                                                      OpCodes.PropertyPersistenceServiceModule.SetPropertyAsDateTime,
                                                      "{0} | date = {1}",
                                                      name,
                                                      value))
            {
                try
                {
                    // For example a time of 14:07:09 and 123 milliseconds becomes the text ending
                    // in 14:07:09.123; ticks below a millisecond are dropped.
                    var propertyValue = value.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
                    // The exact stored text is traced so a failed read can be compared with it.
                    scope.RecordInformation(propertyValue);

                    // Update or insert is chosen by whether the name already exists.
                    var dto = GetPropertyByName(name);
                    if (dto != null)
                    {
                        dto.Value = propertyValue;
                        UpdateProperty(dto);
                    }
                    else
                    {
                        dto = DmsServiceProvider.GetDto<IProperty>();
                        dto.Name = name;
                        dto.Value = propertyValue;
                        InsertProperty(dto);
                    }
                }
                catch (DmsDataAccessException exception)
                {
                    // The error is logged before the exception leaves, whichever way it is
                    // rethrown.
                    DmsRecorder.RecordError(OpCodes.PropertyPersistenceServiceModule.SetPropertyAsDateTime, exception);

                    // Exceptions that DmsExceptionHelper classes as system exceptions pass on
                    // unchanged; all others are wrapped.
                    if (DmsExceptionHelper.IsSystemException(exception))
                    {
                        throw;
                    }

                    throw new DmsBusinessException(
                        $"Error while inserting or updating a property by name : {name}", exception);
                }
            }
        }

        /// <summary>
        /// Returns null when the name is missing, the value is blank, or neither parse succeeds;
        /// the result is also stored on the scope.
        /// </summary>
        public DateTime? GetPropertyAsDateTime(string name)
        {
            using (var scope = DmsRecorder.RecordScope(Reasons.DomainModel,
                                                      OpCodes.PropertyPersistenceServiceModule.GetPropertyAsDateTime, name))
            {
                try
                {
                    // Starting from an empty string lets a missing record and an empty value share
                    // the blank check below.
                    var propertyValue = string.Empty;
                    var dto = GetPropertyByName(name);
                    if (dto != null)
                    {
                        propertyValue = dto.Value;
                    }

                    // Whitespace-only values count as missing rather than as parse failures.
                    if (string.IsNullOrWhiteSpace(propertyValue))
                    {
                        scope.RecordInformation($"No Value found for '{name}'.");
                        scope.SetScopeReturnValue(null);
                        return null;
                    }

                    // The culture-dependent general parse is tried first, so the exact format is
                    // only used for text it rejects.
                    if (DateTime.TryParse(propertyValue, out var returnValue))
                    {
                        scope.RecordInformation($"Parsed dateTime for '{name}'='{returnValue}'.");
                        scope.SetScopeReturnValue(returnValue);
                        return returnValue;
                    }

                    // Matches the text written by SetPropertyAsDateTime, read with the invariant
                    // culture.
                    if (DateTime.TryParseExact(propertyValue, "yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture,
                                               DateTimeStyles.None, out returnValue))
                    {
                        scope.RecordInformation($"Parsed exact dateTime for '{name}'='{returnValue}'.");
                        scope.SetScopeReturnValue(returnValue);
                        return returnValue;
                    }

                    // The unparsable text is traced before returning null.
                    scope.RecordInformation($"No parsed dateTime for '{name}'='{propertyValue}'.");
                    scope.SetScopeReturnValue(null);
                    return null;
                }
                catch (Exception exception)
                {
                    // Every exception, including the DmsBusinessException raised by
                    // GetPropertyByName, is logged here and then rethrown or wrapped.
                    DmsRecorder.RecordError(OpCodes.PropertyPersistenceServiceModule.GetPropertyAsDateTime, exception);

                    if (DmsExceptionHelper.IsSystemException(exception))
                    {
                        throw;
                    }

                    throw new DmsBusinessException(
                        $"Error while reading a property by name : {name}", exception);
                }
            }
        }

        /// <summary>
        /// Never writes the default back to storage.
        /// </summary>
        public int GetProperty(string name, int defaultValue)
        {
            return GetProperty(name, defaultValue, false);
        }

        /// <summary>
        /// Returns the stored whole number, or defaultValue when the name is missing or its value
        /// is not an integer.
        /// </summary>
        public int GetProperty(string name, int defaultValue, bool saveDefaultValue)
        {
            using (var scope = DmsRecorder.RecordScope(Reasons.DomainModel,
                                                      OpCodes.PropertyPersistenceServiceModule.GetProperty, "{0} | default = {1}, saveDefaultValue = {2}",
                                                      name, defaultValue, saveDefaultValue))
            {
                try
                {
                    var dto = GetPropertyByName(name);
                    // A missing record returns the default at once; with saveDefaultValue it is
                    // first inserted through SetProperty.
                    if (dto == null)
                    {
                        scope.RecordInformation($"No Property found for '{name}'.");
                        // Only this flag lets a read write to storage.
                        if (saveDefaultValue)
                        {
                            scope.RecordInformation($"Defaultvalue set to db: '{defaultValue}'.");
                            SetProperty(name, defaultValue.ToString());
                        }

                        scope.SetScopeReturnValue(defaultValue);
                        return defaultValue;
                    }

                    var stringValue = dto.Value;

                    // For example a stored value of 42 returns 42, while a stored value of abc
                    // with default 10 and saveDefaultValue true overwrites it with 10 and returns
                    // 10.
                    if (!int.TryParse(stringValue, out var returnValue))
                    {
                        scope.RecordInformation($"Value not an integer: '{stringValue}'.");
                        if (saveDefaultValue)
                        {
                            scope.RecordInformation($"Defaultvalue set to db: '{defaultValue}'.");
                            SetProperty(name, defaultValue.ToString());
                        }
                        // The default replaces the failed parse result so the shared return path
                        // below serves both cases.
                        returnValue = defaultValue;
                    }

                    scope.SetScopeReturnValue(returnValue);
                    return returnValue;
                }
                catch (DmsDataAccessException exception)
                {
                    // Logged before the system check decides between rethrowing and wrapping.
                    DmsRecorder.RecordError(OpCodes.PropertyPersistenceServiceModule.GetProperty, exception);

                    if (DmsExceptionHelper.IsSystemException(exception))
                    {
                        throw;
                    }

                    // The message names the storage table so the failing read can be located.
                    throw new DmsBusinessException(
                        $"Property '{name}' could not be read from table 'u_dms_eigenschaften'!", exception);
                }
            }
        }

        /// <summary>
        /// Returns the same instance it was given, after the data access insert.
        /// </summary>
        public IProperty InsertProperty(IProperty property)
        {
            try
            {
                PropertyDataModelAccess.Insert(property);
                return property;
            }
            catch (DmsDataAccessException exception)
            {
                throw new DmsBusinessException("Error while inserting a property.", exception);
            }
        }

        /// <summary>
        /// Writes the DTO's current values through the data access; nothing is returned.
        /// </summary>
        public void UpdateProperty(IProperty property)
        {
            try
            {
                PropertyDataModelAccess.Update(property);
            }
            catch (DmsDataAccessException exception)
            {
                throw new DmsBusinessException("Error while updating property.", exception);
            }
        }

        /// <summary>
        /// Deletes every record whose name equals the given one and passes the int result of the
        /// data access Delete call through unchanged.
        /// </summary>
        public int DeleteProperty(string name)
        {
            try
            {
                return PropertyDataModelAccess.Delete(c => c.Name == name);
            }
            catch (DmsDataAccessException exception)
            {
                throw new DmsBusinessException($"Error while deleting properties with name: {name}", exception);
            }
        }

        #endregion
    }
}
