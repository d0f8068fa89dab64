/*
 * Turns an input object, such as a database row, into a newly created data object by looking up a
 * mapper registered for the pair of the object's type name and the input's type name. MapToDto
 * creates the empty target through the service provider and hands it, with the input, to the
 * mapper, which fills it. GetDataMapper tries two strategies in order, the per-instance cache
 * first and the service provider second, under one lock shared by all instances. A mapper found
 * through the service provider is stored in the cache, so later calls for the same pair skip the
 * provider.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using Torderel.PeldeRel.Shared.Base.Data.OpCodes;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.Services;

namespace Torderel.PeldeRel.Shared.Base.Data.Services
{
    /// <summary>
    /// Convenient class for maping data to either native database systems (SQL/ASA) and saperion or internal dto's.
    /// </summary>
    [DmsService(typeof(IDmsDataMappingService))]
    public sealed class DmsDataMappingService : IDmsDataMappingService
    {
        #region Fields

        /// <summary>
        /// Lookup strategies, tried in array order; DataMapperCreationStrategies builds the array
        /// on first use.
        /// </summary>
        private Func<string, string, IDmsDataMapper>[] _dataMapperCreationStrategies;

        /// <summary>
        /// Holds all mappings, which had been created and used already.
        /// </summary>
        private IDictionary<string, IDmsDataMapper> _dataMapperCache;
        /// <summary>
        /// Static, so every instance of the service serializes its mapper lookups on this one
        /// object, while each instance keeps its own cache.
        /// </summary>
        private static readonly object LockObject = new object();
        #endregion Fields

        #region Implementation of IDmsDataMappingService

        /// <summary>
        /// Converts the given input into instances of the given dto type using the internal mapping mechanism.
        /// 
        /// This method uses the Provider to determine a data mapper that is capable of performing this mapping operation.
        /// </summary>
        /// <param name="input">An instance of a type that supports property mappings, for example, a data row type.</param>
        /// <returns>An instance representing the dto type that may not be null.</returns>
        public TDto MapToDto<TDto, TInputType>(TInputType input)
            where TDto : class, IDmsBaseDto
        {
            // Compares against the default of the input type, so a value-type input equal to its
            // default, such as 0 for an int, is rejected like a null reference.
            if (object.Equals(input, default(TInputType)))
            {
                throw new ArgumentNullException("input", "input-data is mandatory!");
            }

            TDto result;

            using (var scope = DmsRecorder.RecordScope(Reasons.GenericUseCase, DataMappingServiceModule.MapToDto))
            {
                // Only the short type names form the key, without namespaces; a DTO type named
                // ClientDto with an input type named DataRow gives the key ClientDto_DataRow.
                var dataMapper = GetDataMapper(typeof(TDto).Name, typeof(TInputType).Name);

                if (dataMapper != null)
                {
                    scope.RecordInformation(dataMapper.GetType().Name);

                    // The target object comes from the service provider rather than a constructor,
                    // and the mapper fills it in place; this same object is returned.
                    result = CreateOutputDto<TDto>();

                    // delegate to data-mapper strategy
                    dataMapper.Map(result, input);

                    scope.SetScopeReturnValue(result != null ? result.GetType().Name : "<null>");
                }
                else
                {
                    DmsRecorder.RecordError(DataMappingServiceModule.MapToDto, string.Format("NO data-mapper ({0})", "<null>"));
                    // No strategy produced a mapper. The error is recorded before the exception,
                    // and the exception leaves the using block, so the scope is still closed.
                    throw new Interfaces.DmsDataAccessException(string.Format("NO data-mapper found 'DTO: {0}' and 'input: {1}'!", typeof(TDto).Name, typeof(TInputType).Name));
                }
            }

            return result;
        }

        #endregion Implementation of IDmsDataMappingService

        #region Properties

        private IEnumerable<Func<string, string, IDmsDataMapper>> DataMapperCreationStrategies
        {
            get
            {
                // Built without its own lock; it is read only inside the lock in GetDataMapper.
                if (_dataMapperCreationStrategies == null)
                {
                    _dataMapperCreationStrategies = new Func<string, string, IDmsDataMapper>[]
                    {
                        GetDataMapperFromCache,
                        GetDataMapperAsService
                    };
                }

                return _dataMapperCreationStrategies;
            }
        }

        private IDictionary<string, IDmsDataMapper> DataMapperCache
        {
            get
            {
                if (_dataMapperCache == null)
                {
                    // EnsureInitialized assigns the dictionary only if the field is still null at
                    // that moment, so concurrent first uses share one dictionary. The dictionary
                    // itself has no locking and depends on the lock in GetDataMapper.
                    _dataMapperCache = LazyInitializer.EnsureInitialized(
                        ref _dataMapperCache,
                            () => new Dictionary<string, IDmsDataMapper>());
                }

                return _dataMapperCache;
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Tries to resolve a suitable mapper for mapping the given input to a DTO.
        /// 
        /// Use this method to access data resources without specifying the user scenario all over.
        /// 
        /// The input value of this method would determine, whether to access teaming sql, saperion sql, instant torderel sql or others!
        /// </summary>
        /// <param name="key">
        /// The kind of DTO-objects to be mapped.
        /// Must not be null or empty!
        /// </param>
        /// <param name="argument">
        /// The kind of input to be used.
        /// Must not be null or empty!
        /// </param>
        /// <returns></returns>
        private IDmsDataMapper GetDataMapper(string key, string argument)
        {
            IDmsDataMapper mapper = null;

            // Checked before the lock so that empty names fail at once. The key is checked first,
            // so when both are empty the exception names key.
            GuardKeyArgumentPair(key, argument);

            using (var scope = DmsRecorder.RecordScope(Reasons.ConstructorUseCase, DataMappingServiceModule.GetDataMapper, MakeKey(key, argument)))
            {
                lock (LockObject)
                {
                    // The first non-null result wins, so a cache hit stops the loop before the
                    // service provider is asked. If every strategy returns null, mapper stays null
                    // and the caller throws.
                    foreach (var creationStrategy in DataMapperCreationStrategies)
                    {
                        if (creationStrategy != null)
                        {
                            mapper = creationStrategy(key, argument);

                            if (mapper != null)
                            {
                                break;
                            }
                        }
                    }
                }

                scope.SetScopeReturnValue((mapper != null ? mapper.GetType().Name : "<null>"));
            }


            return mapper;
        }

        private TDto CreateOutputDto<TDto>()
            where TDto : class, IDmsBaseDto
        {
            return DmsServiceProvider.GetDto<TDto>();
        }

        private IDmsDataMapper GetDataMapperFromCache(string key, string argument)
        {
            IDmsDataMapper mapper = null;

            GuardKeyArgumentPair(key, argument);

            string entryToBeMapped = MakeKey(key, argument);

            // A miss returns null so that GetDataMapper falls through to the next strategy.
            if (DataMapperCache.ContainsKey(entryToBeMapped))
            {
                mapper = DataMapperCache[entryToBeMapped];
                DmsRecorder.Record(Reasons.ConstructorUseCase, DataMappingServiceModule.GetDataMapperFromCache, "taken from CACHE");
            }

            return mapper;
        }

        private IDmsDataMapper GetDataMapperAsService(string key, string argument)
        {
            GuardKeyArgumentPair(key, argument);

            IDmsDataMapper mapper;
            var entryToBeMapped = MakeKey(key, argument);

            using (var scope = DmsRecorder.RecordScope(Reasons.ConstructorUseCase, DataMappingServiceModule.GetDataMapperAsService, entryToBeMapped))
            {
                // The combined key, for example ClientDto_DataRow, is the name under which the
                // provider is asked for the mapper service.
                mapper = DmsServiceProvider.GetService<IDmsDataMapper>(entryToBeMapped);

                if (mapper != null)
                {
                    scope.RecordInformation("service acquired");
                    // Add would throw on an existing key, but it runs only after the cache
                    // strategy missed for the same key inside the same lock, so the key is new
                    // here.
                    DataMapperCache.Add(entryToBeMapped, mapper);
                    scope.RecordInformation("ADDED to cache");
                }
            }

            return mapper;
        }

        /// <summary>
        /// Makes the key as string from the two given parameters.
        /// Both arguments are mandatory!
        /// </summary>
        /// <example>
        /// A sample of such a key might be "ClientDto_Saperion" or "ClientDto_Teaming" etc!
        /// </example>
        private string MakeKey(string key, string argument)
        {
            GuardKeyArgumentPair(key, argument);

            // Joins the two names with an underscore, so key PersonDto and argument DataRow give
            // PersonDto_DataRow. Formatting plain strings with the current culture leaves them
            // unchanged.
            return string.Format(CultureInfo.CurrentCulture, "{0}_{1}", key, argument);
        }

        private void GuardKeyArgumentPair(string key, string argument)
        {
            // IsNullOrEmpty treats an empty string like null, so both raise ArgumentNullException;
            // a name made only of whitespace passes.
            if (string.IsNullOrEmpty(key))
            {
                throw new ArgumentNullException("key", "key not given (DTO-type)");
            }
            else if (string.IsNullOrEmpty(argument))
            {
                throw new ArgumentNullException("argument", "argument is null (input-type)");
            }
        }

        #endregion Methods
    }
}
