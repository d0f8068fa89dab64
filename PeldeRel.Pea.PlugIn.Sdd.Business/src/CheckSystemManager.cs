/*
 * Answers questions about the system state: whether a domain number is in the institution set,
 * whether either of two components is installed, and whether the running executable is a given
 * special process. The installation and process answers come from the injected environment manager
 * and the current process. Each answer is worked out on first request and then cached in a field
 * or a dictionary for the life of this service instance. CheckSpecialProcess gets a component's
 * program path through GetProgPath, then has CheckProcess compare the running module's file name
 * and directory against it, ignoring case.
 */
namespace PeldeRel.Pea.PlugIn.Sdd.Business
{
    #region Using Directives

    using System;
	using System.Collections.Generic;
	using System.Diagnostics;
	using System.IO;
    using PeldeRel.Pea.PlugIn.Sdd.Interface;
    using Torderel.Framework.Diagnostics;
    using Torderel.Framework.Environment;
    using Torderel.Framework.ObjectBuilder;
    using Torderel.Framework.PlugInModel;
    using Torderel.Framework.ServiceModel;
    using Torderel.Framework.ApplicationModel;

    #endregion

    /// <summary>
    /// The CheckSystemManager checks the state of the system.
    /// </summary>
    [Service(typeof(ICheckSystemManager))]
	public class CheckSystemManager : ICheckSystemManager
	{
		#region Members

		/// <summary>
		/// Nullable so that "not yet checked" is distinct from a false answer;
		/// IndividualTablesWin32Installed fills it.
		/// </summary>
		private bool? individualTablesInstalled;

        /// <summary>
        /// Cache for IndividualTablesProInstalled, null until the first read.
        /// </summary>
        private bool? individualTablesProInstalled;

        /// <summary>
        /// Filled lazily by CurrentProcess and reused by every later CheckProcess call.
        /// </summary>
        private Process currentProcess;

        /// <summary>
        /// Results of CheckSpecialProcess keyed by process; a stored false is returned as is,
        /// without checking again.
        /// </summary>
        private readonly Dictionary<EnumSpecialProcess, bool> specialProcessRunning = new Dictionary<EnumSpecialProcess, bool>();

        #endregion

        #region ctor

        [InjectionConstructor]
        public CheckSystemManager([ServiceDependency] IEnvironmentManager environmentManager)
        {
            // Only stored here; no lookup happens in the constructor, so all environment queries
            // wait for the first property access.
            this.EnvironmentManager = environmentManager;
        }

		#endregion

		#region Properties

        private IEnvironmentManager EnvironmentManager { get; set; }

		#endregion

		#region Methods

        #region Public Methods

        /// <summary>
        /// evaluate if the domainnr is an institution
        /// </summary>
        /// <param name="domainId"></param>
        /// <returns></returns>
		public bool IsInstitution(int domainId)
        {
            // Fixed membership test: any value not in the list, including zero and negative
            // numbers, gives false.
            if (domainId == 27 || domainId == 16 || domainId == 28 || domainId == 21 || domainId == 5 || domainId == 15 || domainId == 26 || domainId == 3 || domainId == 27 || domainId == 2 || domainId == 22 || domainId == 31 || domainId == 17 || domainId == 171 || domainId == 18 || domainId == 19 || domainId == 34 || domainId == 32 || domainId == 321 || domainId == 29 || domainId == 20)
            {
                return true;
            }
            else
            {
                return false;
            }
		}

        #endregion

        #region Private Methods

        private bool IndividualTablesProInstalled
        {
            get
            {
                if (!this.individualTablesProInstalled.HasValue)
                {
                    // A null component counts as not installed, as does one whose installation did
                    // not succeed; either way false is cached and never rechecked.
                    var component = EnvironmentManager.GetComponent("K0000249");
                    this.individualTablesProInstalled = (null != component && component.IsSuccessfullyInstalled());
                }
                return this.individualTablesProInstalled.Value;
            }
        }

        private bool IndividualTablesWin32Installed
        {
            get
            {
                // Same once-only pattern as IndividualTablesProInstalled, with its own cache
                // field.
                if (!this.individualTablesInstalled.HasValue)
                {
                    var component = EnvironmentManager.GetComponent("K0000005");
                    this.individualTablesInstalled = (null != component && component.IsSuccessfullyInstalled());
                }
                return this.individualTablesInstalled.Value;
            }
        }

		#endregion

        #region ICheckSystemManager Members

        public bool IsInstalled(EnumInstalledComponent comp)
        {
            var result = false;
            // Any enum value other than the two handled cases falls through to false without
            // touching the environment manager.
            switch (comp)
            {
                case EnumInstalledComponent.RSWWin32:
                    result = IndividualTablesProInstalled;
                    break;
                case EnumInstalledComponent.Win32:
                    result = IndividualTablesWin32Installed;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Returns the program path only when the component exists and reports a successful
        /// installation, otherwise null; CheckSpecialProcess treats null the same as an empty path.
        /// </summary>
        private string GetProgPath(string componentId)
        {
            var component = EnvironmentManager.GetComponent(componentId);
            if (null != component && component.IsSuccessfullyInstalled())
            {
                return component.ProgPath;
            }
            return null;
        }

        private Process CurrentProcess
        {
            get
            {
                // CurrentProcessInfo.Process is read only once; later calls reuse the stored
                // Process object.
                if (this.currentProcess == null)
                    this.currentProcess = CurrentProcessInfo.Process;
                return this.currentProcess;
            }
        }

        private bool CheckProcess(string exeName, string path)
        {
            // Null arguments return false before the process module is read.
            if (exeName == null)
                return false;
            if (path == null)
                return false;

            // Splits the running executable's full path: for example "C:\App\bin\Tool.exe" gives
            // the file name "Tool.exe" and the directory "C:\App\bin".
            string fullName = this.CurrentProcess.MainModule.FileName;
            string fileName = Path.GetFileName(fullName);
            string directoryName = Path.GetDirectoryName(fullName);

            // Both comparisons are whole-string and ignore case, so the directory must match
            // exactly; a trailing separator on path or a deeper subfolder does not match.
            return !string.IsNullOrEmpty(directoryName) && !string.IsNullOrEmpty(fileName) &&
                      fileName.Equals(exeName, StringComparison.OrdinalIgnoreCase) &&
                      directoryName.Equals(path, StringComparison.OrdinalIgnoreCase);
        }

        public bool CheckSpecialProcess(EnumSpecialProcess specialProcess)
        {
            // A cached answer, true or false, returns at once and is not traced again.
            if (this.specialProcessRunning.ContainsKey(specialProcess))
                return this.specialProcessRunning[specialProcess];

            bool isRunning;
            // Only Hist2Dms is recognised; any other value is recorded as false.
            if (specialProcess == EnumSpecialProcess.Hist2Dms)
            {
                var progPath = GetProgPath("K0000039");
                if (!string.IsNullOrEmpty(progPath))
                {
                    // The expected directory is the component's program path plus a "bin"
                    // subfolder.
                    isRunning = this.CheckProcess("Hist2DMS.exe", Path.Combine(progPath, "bin"));
                }
                else
                {
                    isRunning = false;
                }
            }
            else
                isRunning = false;

            // Runs only on the first evaluation for each process, because later calls return from
            // the cache above.
            Tracer.Information(Namespace.TraceCategory, "Special process {0}: {1}", specialProcess, isRunning);
            // Stores the answer so the path lookup and module inspection are not repeated.
            this.specialProcessRunning[specialProcess] = isRunning;
            return isRunning;
        }

	    #endregion

	    #endregion
	}
}
