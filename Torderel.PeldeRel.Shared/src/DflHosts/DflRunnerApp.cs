/*
 * Runs a lightweight framework application in-process, with a configuration profile built from an
 * XML resource embedded in this assembly, and exposes service lookup and plug-in handling on top
 * of its root work item. The constructor picks the profile and the application name, and Run
 * initializes the application. When the root work item is initialized, the application creates a
 * shell work item, registers an action source host and skin builders, and sets up the main
 * synchronization context, in that order. Every service and plug-in call goes through one
 * functions provider, created on first use from the root work item. A shell work item that never
 * uses a shell workspace is defined alongside.
 */
using System;
using System.IO;
using System.Reflection;
using System.Collections.ObjectModel;
using Torderel.Framework.Collections;
using Torderel.Framework.ConfigurationModel;
using Torderel.Framework.Services;
using Torderel.Framework.WorkItemModel;
using Torderel.Framework.ActionModel;
using Torderel.Framework.ApplicationModel;
using Torderel.Framework.PresentationModel.Workspaces;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.PresentationModel.Services;
using Torderel.Framework.PresentationModel.Skinning;
using Torderel.Framework.Threading;
using Torderel.Framework.Security;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.Recorder;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using OpCodes = Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes;
using Torderel.PeldeRel.Shared.PrivateInterfaces;


namespace Torderel.PeldeRel.Shared.DflHosts
{
	/// <summary>
	/// represents in infrastructure-specific DFL-Application
	/// </summary>
	internal sealed class DflRunnerApp : ApplicationBase<UIWorkItem>
	{
		#region constants

		/// <summary>
		/// luft.config located in the same assemebly
		/// </summary>
        private const string ConfigResourceName = "Torderel.PeldeRel.Shared.Base.DflHosts.Configuration.Torderel.PeldeRel.Shared.Base.DflHosts.config";
        private const string DflRunnerAppName = "Torderel.PeldeRel.Shared.Base.DflHosts";

		#endregion

		#region class data

		/// <summary>
		/// the root-functions provider
		/// </summary>
		private DflFunctionsProvider _functionsProvider;

		#endregion

		#region constructor(s)

		/// <summary>
		/// ctor
		/// </summary>
		internal DflRunnerApp()
		{
			// The profile is assigned in the constructor, so it is in place before Run starts
			// initialization. It can be null if every profile source returns null.
			ConfigurationProfile = GetConfigurationProfile();
            Setup.Name = DflRunnerAppName;
		}

		#endregion

		#region protected methods

		/// <summary>
		/// raises the root-work-item initialized event
		/// </summary>
		protected override void OnRootWorkItemInitialized()
		{
			// Order: the shell work item is created first, then the action source host and skin
			// builders are registered. The synchronization context comes last and is set up
			// through the shell service taken from the root work item's services.
			SetUpShellWorkItem();
            SetUpShellEnvironment();
			SetUpMainSynchronizationContext();
		}

		#endregion

		#region internal methods

		/// <summary>
		/// starts the DFL-application
		/// </summary>
		internal void Run()
		{
			Init();
		}

		/// <summary>
		/// terminates the DFL-application
		/// </summary>
		internal void TerminateApplication()
		{
			Terminate();
		}

		/// <summary>
		/// returns the given service by key
		/// </summary>
		/// <param name="key"></param>
		/// <returns></returns>
		internal object GetServiceFromKey(string key)
		{
			// Null and empty keys are both rejected before any recording scope is opened.
			if (String.IsNullOrEmpty(key))
			{
				throw new ArgumentNullException("key", @"NO service-key given (<null>)!");
			}

			object service;
			// The scope records the key, and the looked-up service is attached as the scope's
			// return value before the scope closes. A null result is passed back unchanged.
			using (IRecorderScope scope = DmsRecorder.RecordScope(Reasons.Technical, OpCodes.DflHostsModule.GetServiceFromKey, key))
			{
                // The first use of FunctionsProvider builds the provider from RootWorkItem as it
                // is at that moment, and that same instance serves every later call.
                service = FunctionsProvider.GetServiceFromKey(key);
                scope.SetScopeReturnValue(service);
			}
            return service;
		}

		/// <summary>
		/// loads the given DFL-plugIn
		/// </summary>
		/// <param name="plugInName"></param>
		/// <param name="plugInLocation"></param>
        /// <param name="plugInType"></param>
		internal void LoadPlugIn(string plugInName, string plugInLocation, DflPlugInType plugInType)
		{
			using (DmsRecorder.RecordScope(Reasons.Technical, OpCodes.DflHostsModule.LoadPlugIn,
				@"{0} | {1} | {2}", plugInName, plugInLocation, plugInType))
			{
				// Any exception from the provider is recorded and swallowed, so the caller learns
				// of a failed load only through the recorder.
				try
				{
                    FunctionsProvider.LoadPlugIn(plugInName, plugInLocation, plugInType);
				}
				catch (Exception exception)
				{
                    DmsRecorder.RecordError(OpCodes.DflHostsModule.LoadPlugIn, exception);
				}
			}
		}

		/// <summary>
		/// ensures the specified DFL-security-plugIn
		/// </summary>
        /// <returns>true, if the DFL-security-plugIn exists, otherwise false</returns>
		internal bool EnsureSecurityPlugIn()
		{
			bool ensured;
            using (DmsRecorder.RecordScope(Reasons.Technical, OpCodes.DflHostsModule.EnsureSecurityPlugIn))
			{
				// The provider's answer is returned unchanged and, unlike the service lookup, is
				// not attached to the scope.
				ensured = FunctionsProvider.EnsureSecurityPlugIn();
			}
            return ensured;
		}

		/// <summary>
		/// ensures the specified DFL-component-plugIn
		/// </summary>
		/// <param name="plugInName"></param>
		/// <param name="plugInLocation"></param>
		internal void EnsureComponentPlugIn(string plugInName, string plugInLocation)
		{
			// These checks match those in the application manager, so direct callers get the same
			// ArgumentNullException for a null or empty name or location.
			if (String.IsNullOrEmpty(plugInName))
			{
				throw new ArgumentNullException("plugInName", "NO plugInName given");
			}
			if (String.IsNullOrEmpty(plugInLocation))
			{
				throw new ArgumentNullException("plugInLocation", "NO plugInLocation given");
			}
			using (DmsRecorder.RecordScope(Reasons.Technical, OpCodes.DflHostsModule.EnsureComponentPlugIn))
			{
				// Unlike LoadPlugIn, exceptions from the provider are not caught here and reach
				// the caller.
				FunctionsProvider.EnsureComponentPlugIn(plugInName, plugInLocation);
			}
		}

		#endregion

		#region class properties

		/// <summary>
		/// returns the resource-name for the luft-config
		/// </summary>
		private string ResourceName
		{
			get { return ConfigResourceName; }
		}

		/// <summary>
		/// returns the name of this assembly
		/// </summary>
		private string AssemblyName
		{
			get { return Assembly.GetExecutingAssembly().GetName().Name; }
		}

		/// <summary>
		/// returns the code-base
		/// </summary>
		private string AssemblyCodeBase
		{
			get
			{
				Uri uri = new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase);
				string path = uri.LocalPath;
				// The full path is recorded each time this property is read, before it is cut down
				// to the directory.
				DmsRecorder.RecordInformation(Reasons.Technical, OpCodes.DflHostsModule.AssemblyCodeBase, path);
				// GetDirectoryName is skipped for an empty path, so an empty string is returned as
				// it is.
				if (!String.IsNullOrEmpty(path))
				{
					path = Path.GetDirectoryName(path);
				}
				return path;
			}
		}

		/// <summary>
		/// lazy access to the functions-provider
		/// </summary>
		private DflFunctionsProvider FunctionsProvider
		{
			get
			{
				// The provider is created once on first use, and the root work item captured then
				// stays in use for the provider's lifetime.
				if (_functionsProvider == null)
				{
					_functionsProvider = new DflFunctionsProvider(RootWorkItem);
				}
				return _functionsProvider;
			}
		}

		#endregion

		#region private methods

		/// <summary>
		/// returns the config-profile for the application
		/// </summary>
		/// <returns></returns>
		private IConfigurationManagerProfile GetConfigurationProfile()
		{
			// Sources are tried in array order and the first non-null profile wins. With the
			// single source here, the result is that source's profile, or null.
			Func<IConfigurationManagerProfile>[] methods =
				new Func<IConfigurationManagerProfile>[] { this.GetConfigurationProfileFromResource };
			IConfigurationManagerProfile profile = null;
			foreach (Func<IConfigurationManagerProfile> method in methods)
			{
				profile = method();
				if (profile != null)
				{
					break;
				}
			}
			return profile;
		}

		/// <summary>
		/// returns a profile based upon an embeded config-resource
		/// </summary>
		/// <returns></returns>
		private IConfigurationManagerProfile GetConfigurationProfileFromResource()
		{
			// The profile is built from the resource name, this assembly's name and its directory.
			// The directory is computed and recorded again on every call.
			return new ResourceStreamXmlConfigProfile(ResourceName, AssemblyName, AssemblyCodeBase);
		}

        /// <summary>
        /// sets up the shell-environment
        /// </summary>
        private void SetUpShellEnvironment()
        {
            IActionManager actionManager = RootWorkItem.Services.Get<IActionManager>(true);
            // A default action source host, keyed defaultActionSourceHostKey, is added only when
            // an action manager exists and no IActionSourceHost service is registered yet, so an
            // existing host is never replaced.
            if (actionManager != null && RootWorkItem.Services.Get<IActionSourceHost>(false) == null)
            {
                actionManager.AddNewActionSourceHost("defaultActionSourceHostKey", RootWorkItem);
            }

            ISkinningManager skinningManager = RootWorkItem.Services.Get<ISkinningManager>();
            if (skinningManager != null && RootWorkItem.Services.Get<ITypeCatalog>() != null)
            {
                // The type catalog is scanned for every non-null type that can be assigned to
                // ISkinBuilder. Each match is handed to the skinning manager as a skin builder, in
                // the order the catalog returns them.
                ReadOnlyCollection<Type> skinTypes = RootWorkItem.Services.Get<ITypeCatalog>().FindAll((string key, Type reflectedType) =>
                {
                    return ((reflectedType != null) && (typeof(ISkinBuilder).IsAssignableFrom(reflectedType)));
                });
                if (skinTypes != null && skinTypes.Count > 0)
                {
                    foreach (Type skinType in skinTypes)
                    {
                        skinningManager.AddNewSkinBuilder(skinType);
                    }
                }
            }
        }

		/// <summary>
		/// creates the shell-work-item
		/// </summary>
		private void SetUpShellWorkItem()
		{
			try
			{
                // A shell work item already registered as a service is reused. A DflShellWorkItem
                // is added and run only when none exists.
                IShellWorkItem shellWorkItem = RootWorkItem.Services.Get<IShellWorkItem>();
                if (shellWorkItem == null)
                {
                    shellWorkItem = RootWorkItem.WorkItems.AddNew<DflShellWorkItem>();
                    if (shellWorkItem != null)
                    {
                        // Shell is always null for DflShellWorkItem, so this runs the work item
                        // without a shell workspace.
                        shellWorkItem.Run(shellWorkItem.Shell);
                    }
                }
			}
            catch { }
		}

		/// <summary>
		/// sets up the main-synchronization-context
		/// </summary>
		private void SetUpMainSynchronizationContext()
		{
			using (IRecorderScope scope = DmsRecorder.RecordScope(Reasons.Technical, OpCodes.DflHostsModule.SetUpMainSynchronizationContext))
			{
                // If no IDmsShellService is registered, only a note is recorded and the root work
                // item's main synchronization context is left as it is.
                IDmsShellService shellService = RootWorkItem.Services.Get<IDmsShellService>();
				if (shellService != null)
				{
					shellService.InitializeMainSynchronizationContext();
					scope.RecordInformation(@"DONE!");
					// The type name of the root work item's main synchronization context after
					// initialization, or <null>, is recorded.
					scope.RecordInformation(@"{0}",
						(RootWorkItem.MainSynchronizationContext != null) ? RootWorkItem.MainSynchronizationContext.GetType().Name : @"<null>");
				}
				else
				{
					scope.RecordInformation(@"NO shell-service!");
				}
			}
		}

		#endregion
	}
    /// <summary>
    /// represents a dummy shell-work-item
    /// </summary>
    [WorkItem(typeof(IShellWorkItem))]
    public sealed class DflShellWorkItem : UIWorkItem, IShellWorkItem
    {
        /// <summary>
        /// in this case, no shell will be used
        /// </summary>
        public IShellWorkspace Shell
        {
            // This is always null, so running through the shell interface never passes a
            // workspace.
            get { return null; }
        }

        /// <summary>
        /// run with no shell-workspace
        /// </summary>
        /// <param name="shell"></param>
        public void Run(IShellWorkspace shell)
        {
            // The shell argument is ignored and the work item runs on its own.
            Run();
        }

        /// <summary>
        /// ctor
        /// </summary>
        public DflShellWorkItem()
            : base()
        { }

        /// <summary>
        /// Explicit interface implementation that forwards to the work item's own Activate.
        /// </summary>
        void IShellWorkItem.Activate()
        {
            Activate();
        }
    }
}
