/*
 * Saves the inbox assistant's settings, time span, client exclusion list, subject mappings and
 * assignment mappings by handing each one to its own manager service, which is resolved from the
 * work item on first use. Each save method except SaveSettings turns the manager's boolean result,
 * or a caught exception, into a SettingsSaveError that carries only that method's own flag. A
 * failed save is therefore reported through the result rather than thrown. Exceptions that
 * PeaExceptionHelper classes as system exceptions are still rethrown, except in
 * SaveExcludedClients, which catches everything. LoadSettings reads through the same settings
 * manager that SaveSettings writes to.
 */
using System;
using System.ComponentModel;
using PeldeRel.Pea.Client.Base.InternalInterface.Business;
using PeldeRel.Pea.Client.Base.InternalInterface.BusinessObjects;
using PeldeRel.Pea.Client.Base.InternalInterface.ExceptionHandling;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.ServiceModel;

namespace PeldeRel.Pea.Client.Base.Business
{
    [Service(typeof(IPeaSaveManager))]
    public class PeaSaveManager : IPeaSaveManager
    {
        private readonly UIWorkItem workItem;
        private IClientManager clientManager;
        private IPeaSubjectMappingManager peaSubjectMappingManager;
        private IPeaAssignmentMappingManager peaAssignmentMappingManager;
        private IPeaConfigureManager peaConfigureManager;
        private IPeaSettingsManager peaSettingsManager;

        [InjectionConstructor]
        public PeaSaveManager([ServiceDependency] UIWorkItem workItem)
        {
            this.workItem = workItem;
        }

        /// <summary>
        /// Each manager property looks up its service on first access and caches it. If the lookup
        /// yields null, nothing is cached and the next access looks the service up again.
        /// </summary>
        private IClientManager ClientManager
        {
            get
            {
                return clientManager ?? (clientManager = workItem.Services.Get<IClientManager>());
            }
        }

        private IPeaSubjectMappingManager PeaSubjectMappingManager
        {
            get { return peaSubjectMappingManager ?? (peaSubjectMappingManager = workItem.Services.Get<IPeaSubjectMappingManager>()); }
        }

        private IPeaAssignmentMappingManager PeaAssignmentMappingManager
        {
            get
            {
                return peaAssignmentMappingManager ??
                       (peaAssignmentMappingManager = workItem.Services.Get<IPeaAssignmentMappingManager>());
            }
        }

        private IPeaConfigureManager PeaConfigureManager
        {
            get
            {
                return peaConfigureManager ?? (peaConfigureManager = workItem.Services.Get<IPeaConfigureManager>());
            }
        }

        private IPeaSettingsManager PeaSettingsManager
        {
            get { return peaSettingsManager ?? (peaSettingsManager = workItem.Services.Get<IPeaSettingsManager>()); }
        }

        /// <summary>
        /// Passes the settings straight through with no try block, so any exception from the
        /// settings manager reaches the caller, unlike in the other save methods.
        /// </summary>
        public SettingsSaveError SaveSettings(IPeaSettings peaSetupSettings)
        {
            return PeaSettingsManager.SaveSettings(peaSetupSettings);
        }

        /// <summary>
        /// Returns None when the configure manager accepts the time span. Returns
        /// FileTimeWaitingForProcessing when it returns false or throws a non-system exception.
        /// </summary>
        public SettingsSaveError SaveTimeSpan(string timeSpan)
        {
            var settingsSaveError = SettingsSaveError.None;
            try
            {
                if (PeaConfigureManager.SetTimeSpan(timeSpan))
                {
                    settingsSaveError |= SettingsSaveError.None;
                }
                else
                {
                    settingsSaveError |= SettingsSaveError.FileTimeWaitingForProcessing;

                    return settingsSaveError;
                }
            }
            catch (Exception e)
            {
                // System exceptions are rethrown without being traced. Every other exception is
                // traced and reported only through the returned flag.
                if (PeaExceptionHelper.IsSystemException(e))
                {
                    throw;
                }

                Tracer.Error(Namespace.TraceCategory, e);

                settingsSaveError |= SettingsSaveError.FileTimeWaitingForProcessing;
            }
            return settingsSaveError;
        }

        /// <summary>
        /// Both lists go to the client manager in a single call. A false result or any exception
        /// gives the ExcludedClients flag, because this catch has no system-exception check.
        /// </summary>
        public SettingsSaveError SaveExcludedClients(BindingList<ITaxClient> excludedClients, BindingList<ITaxClient> clientsToRemove)
        {
            var settingsSaveError = SettingsSaveError.None;

            try
            {
                if (ClientManager.SaveExclusionList(excludedClients, clientsToRemove))
                {
                    settingsSaveError |= SettingsSaveError.None;
                }
                else
                {
                    settingsSaveError |= SettingsSaveError.ExcludedClients;

                    return settingsSaveError;
                }
            }
            catch (Exception e)
            {
                Tracer.Error(Namespace.TraceCategory, e);

                settingsSaveError |= SettingsSaveError.ExcludedClients;
            }

            return settingsSaveError;
        }

        /// <summary>
        /// Same pattern as SaveTimeSpan, using the SubjectMappings flag. When the service is the
        /// PeaSubjectMappingManager shown here, a failed write normally arrives as false, after the
        /// user has already been shown a message.
        /// </summary>
        public SettingsSaveError SaveSubjectMappings(SubjectMappingDictionary subjectMappings)
        {
            var settingsSaveError = SettingsSaveError.None;
            try
            {
                if (PeaSubjectMappingManager.SaveSubjectMappingList(subjectMappings))
                {
                    settingsSaveError |= SettingsSaveError.None;
                }
                else
                {
                    settingsSaveError |= SettingsSaveError.SubjectMappings;

                    return settingsSaveError;
                }
            }
            catch (Exception e)
            {
                if (PeaExceptionHelper.IsSystemException(e))
                {
                    throw;
                }

                Tracer.Error(Namespace.TraceCategory, e);

                settingsSaveError |= SettingsSaveError.SubjectMappings;
            }
            return settingsSaveError;
        }

        /// <summary>
        /// Same pattern as SaveTimeSpan, using the AssignmentMappings flag.
        /// </summary>
        public SettingsSaveError SaveAssignmentMappings(AssignmentMappingDictionary assignmentMappings)
        {
            var settingsSaveError = SettingsSaveError.None;
            try
            {
                if (PeaAssignmentMappingManager.SaveMappingList(assignmentMappings))
                {
                    settingsSaveError |= SettingsSaveError.None;
                }
                else
                {
                    settingsSaveError |= SettingsSaveError.AssignmentMappings;

                    return settingsSaveError;
                }
            }
            catch (Exception e)
            {
                if (PeaExceptionHelper.IsSystemException(e))
                {
                    throw;
                }

                Tracer.Error(Namespace.TraceCategory, e);

                settingsSaveError |= SettingsSaveError.AssignmentMappings;
            }
            return settingsSaveError;
        }

        /// <summary>
        /// The loaded settings are cast directly to T, so asking for a type the settings manager
        /// did not return throws InvalidCastException.
        /// </summary>
        public T LoadSettings<T>() where T : IPeaSettings
        {
            return (T)PeaSettingsManager.LoadSettings();
        }
    }
}
