/*
 * Wraps native archive COM objects for COM-visible proxy subclasses. Each instance holds one
 * native object in ComServer and lazily hands out a DynamicComProxy built around itself for late
 * binding. Subclass property setters go through SetBackingField and FromNativeInterface, which
 * release the reference being replaced before storing the new one, while AsNativeInterface unwraps
 * a proxy back to its native object. ToNative uses a per-instance cache to find the single
 * exported type of the low-level API assembly that implements a requested interface, and
 * constructs it around a native instance; that assembly is taken from the current AppDomain or
 * loaded from a configured path on first use.
 */
namespace Torderel.PeldeRel.Shared.Interop.Adapter
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Reflection;
	using System.Runtime.InteropServices;
	using System.Threading;
	using Torderel.PeldeRel.Shared.Interfaces;
	using Torderel.PeldeRel.Shared.Interfaces.Recorder;
	using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
	using Torderel.PeldeRel.Shared.Interop.Adapter.Infrastructure;
	using static System.Runtime.InteropServices.Marshal;


	/// <summary>
	/// Provides for COM-only classes.
	/// Each proxy-instance connects to its instance of a Saperion-interop class (native Saperion-COM-object; see 'ComServer')
	/// and provides a dynamic COM-object for late-binding (see 'ComServerInstance').
	/// </summary>
	[ComVisible(true)]
	public abstract class BaseCoClass
	{
		/// <summary>
		/// Stays null until ToNative first needs it; then it is resolved once through LowLevelApi.
		/// </summary>
		private Assembly _lowLevelApi;

		/// <summary>
		/// Maps a requested interface type to its implementing type; only successful lookups are
		/// added, so a failed lookup is searched again on the next call.
		/// </summary>
		private IDictionary<Type, Type> _implementationTypeCache;

		/// <summary>
		/// Finalizes this instance.
		/// Make sure that the used interop-infrastructure always is finalized.
		/// </summary>
		~BaseCoClass()
		{
			// The scope wraps the whole cleanup so that a failing release is recorded rather than
			// escaping the finalizer.
			using (var tracer = DmsRecorder.RecordScope(Reasons.Infrastructure, OpCodes.LegacyInfrastructureModule.Finalizer, GetType().FullName))
			{
				if (ComServer != null)
				{
					try
					{
						// Drops the wrapper's reference count to zero in one call, however many
						// references were taken.
						FinalReleaseComObject(ComServer);

						tracer.RecordInformation("final release!");
					}
					catch (Exception exception)
					{
						DmsRecorder.RecordError(OpCodes.LegacyInfrastructureModule.Finalizer, exception);
					}

					// Cleared even when the release failed, so it is never released a second time.
					ComServer = null;
				}

				DynamicComProxy = null;
			}
		}
		#region Backing-Storage

		/// <summary>
		/// Gets or sets the native object inside the Saperion-DMS-API.
		/// The actual functionality only is done there.
		/// </summary>
		/// <value>
		/// The native object deeper inside the infrastructure.
		/// </value>
		internal object ComServer { get; set; }

		/// <summary>
		/// Null until ComServerInstance is first read, or after FromNativeInterface clears it.
		/// </summary>
		private object DynamicComProxy { get; set; }

		/// <summary>
		/// Gets or sets the dynamic COM-proxy for late-binding.
		/// The proxy is created on first access.
		/// </summary>
		/// <value>
		/// The instance.
		/// </value>
		internal dynamic ComServerInstance
		{
			get
			{
				// Reading never yields null: a fresh DynamicComProxy wrapping this instance is
				// created whenever the field is empty, so assigning null only forces recreation on
				// the next read.
				if (this.DynamicComProxy == null)
				{
					this.DynamicComProxy = new DynamicComProxy(this);
				}

				return this.DynamicComProxy;
			}

			private set
			{
				this.DynamicComProxy = value;
			}
		}

		#endregion

		#region Helper-Methods

		/// <summary>
		/// Returns the ComServer of a BaseCoClass; for null or any other object it records a
		/// warning and returns null, which callers must handle.
		/// </summary>
		internal object AsNativeInterface(object comProxy)
		{
			object nativeInterface = null;

			if (comProxy != null)
			{
				if (comProxy is BaseCoClass instance)
				{
					nativeInterface = instance.ComServer;
				}
				else
				{
					DmsRecorder.RecordWarning(Reasons.Infrastructure, OpCodes.LegacyInfrastructureModule.AsNativeInterface, null, "BaseCoClass-ref is <null>!");
				}
			}
			else
			{
				DmsRecorder.RecordWarning(Reasons.Infrastructure, OpCodes.LegacyInfrastructureModule.AsNativeInterface, null, ".NET-COM-proxy is <null>!");
			}

			return nativeInterface;
		}

		/// <summary>
		/// The comparison is by reference because TComInterface is only constrained to class. A
		/// different value causes the old one to be released before it is overwritten. The same
		/// object is neither released nor replaced, so assigning a property its current value keeps
		/// its reference alive.
		/// </summary>
		internal TComInterface SetBackingField<TComInterface>(TComInterface comProxy, ref TComInterface backingFieldRef) // => [COM] PropertySet!
			where TComInterface : class
		{
			// Both values are formatted only for the trace; null is shown as "<null>".
			using (var tracer = DmsRecorder.RecordScope(Reasons.Interoperability, OpCodes.LegacyInfrastructureModule.SetBackingField, "{0} > {1}", comProxy != null ? comProxy.ToString() : "<null>", backingFieldRef != null ? backingFieldRef.ToString() : "<null>"))
			{
				if (comProxy != backingFieldRef) // reference-equals!
				{
					this.ReleaseComProxy(backingFieldRef);

					backingFieldRef = comProxy;
				}
				else
				{
					tracer.RecordInformation("references are EQUAL! > NO action");
				}
			}

			return backingFieldRef;
		}

		/// <summary>
		/// Only a BaseCoClass comProxy is updated; for anything else it records a warning. comProxy
		/// itself is always returned unchanged.
		/// </summary>
		internal TComInterface FromNativeInterface<TComInterface>(object nativeInterface, ref TComInterface comProxy)
			where TComInterface : class
		{
			if (comProxy is BaseCoClass instance)
			{
				// The old value is released and cleared before the new one is stored. An identical
				// reference is left untouched, so it is not released from under the caller.
				if (ReferenceEquals(nativeInterface, instance.ComServer) == false)
				{
					if (instance.ComServer != null)
					{
						this.ReleaseComProxy(instance.ComServer);

						instance.ComServer = null; // => NULL
						instance.ComServerInstance = null;

						DmsRecorder.Record(Reasons.Interoperability, OpCodes.LegacyInfrastructureModule.FromNativeInterface, "native-interface RELEASED!");
					}

					instance.ComServer = nativeInterface; // nativeInterface != null > nativeInterface; nativeInterface == null > NULL
				}
				else
				{
					DmsRecorder.Record(Reasons.Interoperability, OpCodes.LegacyInfrastructureModule.FromNativeInterface, "native-interface ALREDAY SET (ref.-equals)");
				}
			}
			else
			{
				DmsRecorder.RecordWarning(Reasons.Infrastructure, OpCodes.LegacyInfrastructureModule.FromNativeInterface, null, "COM-proxy is NOT a BaseCoClass (or <null>)");
			}

			return comProxy;
		}

		/// <summary>
		/// Activates the collection from its registered ProgID. A missing registration throws
		/// DmsInfrastructureException, which is recorded and swallowed like any other non-system
		/// failure, so the method returns null. Exceptions that DmsExceptionHelper classes as
		/// system exceptions are rethrown.
		/// </summary>
		internal VBA.Collection CreateVbaCollection()
		{
			VBA.Collection collection = null;

			using (var tracer = DmsRecorder.RecordScope(Reasons.Interoperability, OpCodes.LegacyInfrastructureModule.CreateVbaCollection))
			{
				try
				{
					Type collectionType = Type.GetTypeFromProgID("Torderel.VBA.Collection");

					if (collectionType != null)
					{
						// The "as" cast yields null instead of throwing if the created object does
						// not expose VBA.Collection.
						collection = Activator.CreateInstance(collectionType) as VBA.Collection;
					}
					else
					{
						throw new DmsInfrastructureException("no type-info for VBA-collection!");
					}
				}
				catch (Exception exception)
				{
					if (DmsExceptionHelper.IsSystemException(exception))
					{
						throw;
					}

					DmsRecorder.RecordError(OpCodes.LegacyInfrastructureModule.CreateVbaCollection, exception);
				}

				tracer.SetScopeReturnValue(collection != null ? "collection OK" : "<null>");
			}

			return collection;
		}

		#endregion

		#region Core-Implementation

		/// <summary>
		/// Creates a native object from DMS-LowLevel-API-assembly ('LowLevel.Api').
		/// </summary>
		/// <typeparam name="TNativeType">The type of the native.</typeparam>
		/// <param name="instance">The instance to wrap.</param>
		/// <returns>The new generated (wrapped) native interface object.</returns>
		internal TNativeType ToNative<TNativeType>(object instance)
			where TNativeType : class
		{
			if (instance == null)
			{
				throw new ArgumentNullException("instance", "native Saperion instance to wrap NOT given!");
			}
			else
			{
				// The found type needs a public constructor that takes the native instance. When
				// no implementing type exists, a null type reaches Activator.CreateInstance, which
				// throws ArgumentNullException.
				return Activator.CreateInstance(this.GetImplementationType(typeof(TNativeType)), instance) as TNativeType;
			}
		}

		private IDictionary<Type, Type> ImplementationTypeCache
		{
			get
			{
				// The null check only avoids the call; EnsureInitialized makes racing threads
				// agree on one dictionary.
				if (this._implementationTypeCache == null)
				{
					this._implementationTypeCache = LazyInitializer.EnsureInitialized(ref this._implementationTypeCache, delegate
					{
						return new Dictionary<Type, Type>();
					});
				}

				return this._implementationTypeCache;
			}
		}

		private Assembly LowLevelApi
		{
			get
			{
				if (this._lowLevelApi == null)
				{
					// An exception from the factory leaves the field null, so the next access
					// retries both the lookup and the load.
					this._lowLevelApi = LazyInitializer.EnsureInitialized(ref this._lowLevelApi, delegate
					{
						try
						{
							// An already loaded copy is preferred, so the assembly is not loaded
							// twice. It is matched by a case-insensitive substring of its full
							// name; SingleOrDefault throws if more than one loaded assembly
							// matches.
							Assembly lowLevelApiAssembly = this.GetFromCurrentDomain();

							if (lowLevelApiAssembly == null)
							{
								lowLevelApiAssembly = this.LoadLowLevelApi(); // assembly has to be loaded dynamically!
							}

							return lowLevelApiAssembly;
						}
						catch (Exception exception)
						{
							// System exceptions pass through unchanged; any other failure is
							// recorded and then wrapped in DmsInfrastructureException.
							if (DmsExceptionHelper.IsSystemException(exception))
							{
								throw;
							}

							DmsRecorder.RecordError(OpCodes.LegacyInfrastructureModule.LowLevelApi, exception);

							throw new DmsInfrastructureException("ValueFactory for LowLevelApi", exception);
						}
					});
				}

				return this._lowLevelApi;
			}
		}

		/// <summary>
		/// Decrements a runtime callable wrapper's reference count once. Null is ignored silently,
		/// and non-COM values such as managed proxies are left alone with a warning.
		/// </summary>
		private void ReleaseComProxy<TComInterface>(TComInterface backingField)
			where TComInterface : class
		{
			if (backingField != null)
			{
				if (IsComObject(backingField))
				{
					ReleaseComObject(backingField);

					DmsRecorder.Record(Reasons.Interoperability, OpCodes.LegacyInfrastructureModule.ReleaseComProxy, "COM-proxy '{0}' released", backingField);
				}
				else
				{
					DmsRecorder.RecordWarning(Reasons.Infrastructure, OpCodes.LegacyInfrastructureModule.ReleaseComProxy, null, "backing-field is NOT a COM-object!");
				}
			}
		}

		/// <summary>
		/// Cache first, then a search that is cached only on success.
		/// </summary>
		private Type GetImplementationType(Type interfaceType)
		{
			Type nativeType = null;

			if (interfaceType == null)
			{
				throw new ArgumentNullException("interfaceType", "NO interface-type!");
			}

			if (this.ImplementationTypeCache.ContainsKey(interfaceType) == true)
			{
				nativeType = this.ImplementationTypeCache[interfaceType];
			}

			if (nativeType == null) // still missing...!
			{
				// Pairs each exported type with every interface it implements and keeps the types
				// whose interface equals interfaceType. For example, no match yields null, one
				// match yields that type, and two exported types implementing it make
				// SingleOrDefault throw.
				nativeType = this.LowLevelApi.GetExportedTypes()
										  .SelectMany(exportedType => exportedType.GetInterfaces(), (exportedType, infType) => new { exportedType, infType })
										  .Where(@as => @as.infType == interfaceType)
										  .Select(@as => @as.exportedType)
										  .SingleOrDefault();

				if (nativeType != null)
				{
					this.ImplementationTypeCache.Add(interfaceType, nativeType);
				}
			}

			return nativeType;
		}

		private Assembly GetFromCurrentDomain()
		{
			return AppDomain.CurrentDomain.GetAssemblies()
										.Where(assembly => assembly.FullName.ToLower().Contains("Torderel.PeldeRel.Shared.Saperion.LowLevel.Api".ToLower()))
										.SingleOrDefault();
		}

		private Assembly LoadLowLevelApi()
		{
			// The load path comes from the component configuration entry for the low-level API
			// component.
			return DmsAssemblyLoader.LoadAssembly(
					"Torderel.PeldeRel.Shared.Saperion.LowLevel.Api", // lowLevelApiName
					DmsConfigDb.GetComponentProgPath(DmsComponentId.SaperionInterfaceLowLevelApi.ToString())); // lowLevelApiPath
		}

		#endregion
	}
}
