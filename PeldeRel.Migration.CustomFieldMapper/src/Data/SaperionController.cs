/*
 * Reads the archive's index field definitions through the Saperion UBI API. Before a session is
 * created, the classic program folder is prepended to the process PATH, the folder list Windows
 * searches for dependent DLLs. Errors that IsCatchingAllowed accepts become an empty sequence, and
 * in every case the session is logged out and disposed in finally.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Com.Saperion.UBI;
using PeldeRel.Migration.CustomFieldMapper.Interface.BusinessObjects;
using PeldeRel.Migration.CustomFieldMapper.Interface.Data;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.Environment;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;
using Environment = System.Environment;

namespace PeldeRel.Migration.CustomFieldMapper.Data
{
    /// <summary>
    /// Provides functionality for accessing everything that is part of Saperion.
    /// </summary>
    [Service(typeof(ISaperionController))]
    public class SaperionController : ISaperionController
    {
        #region Fields

        /// <summary>
        /// Source of the lazily resolved environment manager used to locate the program folder.
        /// </summary>
        private readonly WorkItem _workItem;

        private IEnvironmentManager _environmentManager;

        #endregion

        #region Properties

        private IEnvironmentManager EnvironmentManager
        {
            get { return _environmentManager ?? (_environmentManager = _workItem.Services.Get<IEnvironmentManager>(true)); }
        }

        #endregion

        #region Constructors

        [InjectionConstructor]
        public SaperionController([ServiceDependency] WorkItem workItem)
        {
            _workItem = workItem;
        }

        #endregion

        #region Methods

        #region ISaperionController Members

        public IEnumerable<ClassicField> GetAllClassicFields()
        {
            Application application = null;
            try
            {
                application = InitializeSaperionApplication();
                // Each DDC field of I_ARCHIV becomes a ClassicField with its name, Saperion type
                // and lookup flag.
                return application.GetDDCFields("I_ARCHIV")
                                  .Select(ddcField => new ClassicField { Name = ddcField.GetName(), SaperionType = ddcField.GetFieldType(), IsLookupField = ddcField.GetHasLookupTable() })
                                  .ToList();
            }
            catch (Exception ex) when (ex.IsCatchingAllowed())
            {
                // An empty result makes ClassicFieldController fall back to the DDC file.
                return Enumerable.Empty<ClassicField>();
            }
            finally
            {
                // The null-conditional calls cover the case where creation or login threw before
                // application was assigned.
                application?.Logout();
                application?.Dispose();
            }
        }

        #endregion

        #region Private Helper Methods

        private Application InitializeSaperionApplication()
        {
            UpdatePathEnvironmentVariable();
            return CreateSaperionApplication();
        }

        private void UpdatePathEnvironmentVariable()
        {
            var pathEnvString = Environment.GetEnvironmentVariable("PATH");
            // Prepending puts the program folder ahead of existing entries; SetEnvironmentVariable
            // changes only this process's environment.
            pathEnvString = GetClassicProgramPath() + ';' + pathEnvString;
            Environment.SetEnvironmentVariable("PATH", pathEnvString);
        }

        /// <summary>
        /// Tries the shell component, then the runtime component, then the program environment
        /// variable, which may be null.
        /// </summary>
        private string GetClassicProgramPath()
        {
            var dmsShellComponent = EnvironmentManager.GetComponent("K0000150");
            if (dmsShellComponent.IsSuccessfullyInstalled())
            {
                return dmsShellComponent.ProgPath;
            }

            var dmsRuntimeComponent = EnvironmentManager.GetComponent("K0000128");
            if (dmsRuntimeComponent.IsSuccessfullyInstalled())
            {
                return dmsRuntimeComponent.ProgPath;
            }

            return Environment.GetEnvironmentVariable("pelderelprog");
        }

        private static Application CreateSaperionApplication()
        {
            var application = new Application();
            // The session is logged in before being returned, so callers receive a ready session.
            application.Login(string.Empty, string.Empty, 16, 1);
            application.SetErrorsEnabled(false);
            return application;
        }

        #endregion

        #endregion
    }
}
