/*
 * Decides once per instance whether the archive connection can be used, and can show an error
 * message when it cannot. CheckSaperionAccessSuccess first runs
 * CheckSaperionAccessControllerSuccess. That check requires the client basis component to be
 * installed and the access controller service to resolve. Only then is Initialize called on the
 * controller. Each of the three results is cached in a nullable field, so later calls return the
 * stored answer without retrying and only repeat the message when showMessage is true and the
 * cached answer is false.
 */
using System;
using Torderel.Framework;
using Torderel.Framework.Messages;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;
using Torderel.PeldeRel.Data.Saperion;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.Environment;
using PeldeRel.Dokumentekorb.Public;

namespace Torderel.PeldeRel.DocTrayPlugIn.Workflow
{
    [Service(typeof(CheckSaperionConnection))]
    public sealed class CheckSaperionConnection
    {
        private readonly WorkItem _workItem;
        private IMessageManager _messageManager;
        private ISaperionAccessController _saperionAccessController;
        private IEnvironmentManager _environmentManager;

        private IMessageManager MessageManager
        {
            get { return _messageManager ?? (_messageManager = _workItem.Services.Get<IMessageManager>(true)); }
        }

        private ISaperionAccessController SaperionAccessController
        {
            // Resolved with false, unlike the other services; a null result is treated as a failed
            // check rather than an error.
            get { return _saperionAccessController ?? (_saperionAccessController = _workItem.Services.Get<ISaperionAccessController>(false)); }
        }

        private IEnvironmentManager EnvironmentManager
        {
            get { return _environmentManager ?? (_environmentManager = _workItem.Services.Get<IEnvironmentManager>(true)); }
        }

        public CheckSaperionConnection([ServiceDependency] WorkItem workItem)
        {
            _workItem = workItem;
        }

        public bool CheckSaperionAccessControllerSuccess(bool showMessage = false)
        {
            // A cached result short-circuits everything, including a failure from an earlier call,
            // so a failure is never retried by this instance.
            if (_saperionAccessControllerSuccess.HasValue)
            {
                if (showMessage && _saperionAccessControllerSuccess == false)
                {
                    MessageManager.Show(_workItem as global::Torderel.Framework.PresentationModel.UIWorkItem, "DKO10003");
                }
                return _saperionAccessControllerSuccess.Value;
            }

            try
            {
                if (!PeldeRelClientBasisInstalled)
                {
                    _saperionAccessControllerSuccess = false;
                }
                else
                {
                    // Only reached when the component check passes, so the service is never
                    // resolved when the client basis is missing.
                    _saperionAccessControllerSuccess = SaperionAccessController != null;
                }
            }
            catch (Exception e)
            {
                // Set before the rethrow below, so even a system exception leaves a cached false
                // for later calls.
                _saperionAccessControllerSuccess = false;
                Tracer.Error(Namespace.TraceCategory, e, "Service Torderel.PeldeRel.Data.Saperion.SaperionAccessController could not get resolved! Check Komponente K0005201 from 'PELDEREL classic Arbeitsstation'!");
                if (global::PeldeRel.Dokumentekorb.Public.DocTrayExceptionHelper.IsSystemException(e)) throw;
            }
            finally
            {
                // Runs after the catch as well, so the message still appears when a system
                // exception is rethrown.
                if (showMessage && _saperionAccessControllerSuccess == false)
                {
                    MessageManager.Show(_workItem as global::Torderel.Framework.PresentationModel.UIWorkItem, "DKO10003");
                }
            }
            return _saperionAccessControllerSuccess.Value;
        }


        public bool CheckSaperionAccessSuccess(bool showMessage = false)
        {
            if (_checkSapAccessSuccess.HasValue)
            {
                if (showMessage && _checkSapAccessSuccess == false)
                {
                    MessageManager.Show(_workItem as global::Torderel.Framework.PresentationModel.UIWorkItem, "DKO10002");
                }
                return _checkSapAccessSuccess.Value;
            }

            try
            {
                // Passing showMessage through means that a failed controller check with
                // showMessage true shows its own message here and then the access message from the
                // finally block below.
                if (CheckSaperionAccessControllerSuccess(showMessage))
                {
                    // Initialize runs at most once per instance, because its result, true or
                    // false, is cached.
                    _checkSapAccessSuccess = SaperionAccessController.Initialize();
                }
                else
                {
                    _checkSapAccessSuccess = false;
                }
            }
            catch (Exception e)
            {
                _checkSapAccessSuccess = false;
                Tracer.Error(Namespace.TraceCategory, e);
                if (global::PeldeRel.Dokumentekorb.Public.DocTrayExceptionHelper.IsSystemException(e)) throw;
            }
            finally
            {
                if (showMessage && _checkSapAccessSuccess == false)
                {
                    MessageManager.Show(_workItem as global::Torderel.Framework.PresentationModel.UIWorkItem, "DKO10002");
                }
            }
            return _checkSapAccessSuccess.Value;
        }

        private bool? _checkSapAccessSuccess;
        private bool? _saperionAccessControllerSuccess;
        private bool? _peldeRelClientBasisInstalled;

        private bool PeldeRelClientBasisInstalled
        {
            get
            {
                if (!_peldeRelClientBasisInstalled.HasValue)
                {
                    IComponent component = EnvironmentManager.GetComponent("K0005201");
                    // A missing component counts the same as a failed installation; the lookup and
                    // its trace entry happen only on the first read.
                    _peldeRelClientBasisInstalled = component != null && component.IsSuccessfullyInstalled();
                    if (!_peldeRelClientBasisInstalled.Value)
                    {
                        Tracer.Error(Namespace.TraceCategory, "Komponente K0005201 'PELDEREL classic Client Basis' nicht korrekt installiert! Überprüfe die Installation vom Paket PAK08534 'PELDEREL classic Arbeitsstation'!");
                    }
                    else
                    {
                        Tracer.Information(Namespace.TraceCategory, "Komponente K0005201 'PELDEREL classic Client Basis' korrekt installiert.");
                    }
                }
                return _peldeRelClientBasisInstalled.Value;
            }
        }
    }
}
