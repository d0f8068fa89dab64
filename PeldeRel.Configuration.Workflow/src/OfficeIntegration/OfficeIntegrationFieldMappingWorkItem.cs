/*
 * Opens a dialog for editing the field mappings of one office integration profile for a chosen
 * application, with an action context that routes the dialog's save and cancel actions to the work
 * item. The work item takes the profile and the application name from the container and copies the
 * profile at once. It then opens an SDI window with its view and hands the profile and name to it
 * through State. Saving only ends the work item, leaving the profile object given to the view as
 * it is. Cancelling first writes the copied mappings back into the matching profile in the
 * parent's archive list, then ends the work item.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Torderel.Framework.ActionModel;
using Torderel.Framework.Collections;
using Torderel.Framework.EventModel;
using Torderel.Framework.Logging;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.PresentationModel.Workspaces;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.ErrorModel.Implementation;
using Torderel.Framework.WorkItemModel;

using Torderel.PeldeRel.AppComponents.Interfaces.OfficeIntegration.OiProfileTypes;
using Torderel.PeldeRel.Shared.Interfaces.Recorder;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.DataExchange;

using PeldeRel.Configuration.Interface.Services;
using PeldeRel.Configuration.Commands;
using PeldeRel.Configuration.Data.Proxy;
using PeldeRel.Configuration.Interface;
using PeldeRel.Configuration.Interface.OpCodes;
using PeldeRel.Configuration.Interface.Business;
using PeldeRel.Configuration.Interface.Navigation;
using PeldeRel.Configuration.Workflow.Navigation;
using WinControls = Torderel.Framework.Windows.Controls.ExtendedGrid;

namespace PeldeRel.Configuration.Workflow.OfficeIntegration
{
    using OpCodes = PeldeRel.Configuration.Interface.OpCodes;

    #region Action Context

    /// <summary>
    ///  Defines the <see cref="IActionContext"/> for a <see cref="OfficeIntegrationFieldAssignmentWorkItem"/>
    /// </summary>
    [ActionContext("WorkItem")]
    public sealed class OfficeIntegrationFieldMappingActionContext
    {
        #region attributes

        /// <summary>
        /// Injected as a service dependency; both action targets only forward to it.
        /// </summary>
        private readonly OfficeIntegrationFieldAssignmentWorkItem workItem;
        #endregion

        #region constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="OfficeIntegrationFieldMappingActionContext"/> class.
        /// </summary>
        /// <param name="workItem">The OfficeIntegrationFieldAssignmentWorkItem this <see cref="IActionContext"/> belongs to.</param>
        public OfficeIntegrationFieldMappingActionContext([ServiceDependency] OfficeIntegrationFieldAssignmentWorkItem workItem)
        {
            this.workItem = workItem;
        }

        #endregion

        #region public methods

        /// <summary>
        /// Bound by its ActionTarget name, so this runs when the save action fires while this
        /// context is active.
        /// </summary>
        [ActionTarget("PeldeRel.Configuration.Presentation.OfficeIntegrationSaveFieldMapping")]
        public void Save()
        {
            workItem.SaveFieldMappings();
        }

        /// <summary>
        /// Routes the cancel action to CancelFieldMapping, which restores the mappings held in the
        /// parent's list.
        /// </summary>
        [ActionTarget("PeldeRel.Configuration.Presentation.OfficeIntegrationCancelFieldMapping")]
        public void Close()
        {
            workItem.CancelFieldMapping();
        }

        #endregion
    }
    #endregion

    public sealed class OfficeIntegrationFieldAssignmentWorkItem : UIWorkItem
    {

        #region private fields

        private ISmartPart smartPart;
        private IShellWorkspace shellWorkspace;
        /// <summary>
        /// The very instance placed into State for the view, not a copy.
        /// </summary>
        private readonly OiProfileBase fieldMappingProfile;
        private readonly string fieldMappingApplication;
        private OfficeIntegrationFieldMappingActionContext actionContext;
        /// <summary>
        /// Copy taken in the constructor, whose Name, SectionKey and Mappings CancelFieldMapping
        /// uses.
        /// </summary>
        private readonly OiProfileBase originalProfile;

        #endregion

        #region events
        [EventPublication("topic://IActionManager/ActivateActionContext")]
        public event EventHandler<ActionContextEventArgs> ActivateActionContext;

        /// <summary>
        /// Paired with ActivateActionContext so the context is withdrawn when the work item loses
        /// focus.
        /// </summary>
        [EventPublication("topic://IActionManager/DeactivateActionContext")]
        public event EventHandler<ActionContextEventArgs> DeactivateActionContext;

        #endregion

        #region constructors

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="fieldMappingProfile">oi profile type</param>
        /// <param name="fieldMappingApplication">selected application name</param>
        public OfficeIntegrationFieldAssignmentWorkItem([Dependency(Name = "DependencyResolutionLocatorKey.OfficeIntegrationFieldMappingProfile", NotPresentBehavior = NotPresentBehavior.ReturnNull)] OiProfileBase fieldMappingProfile,
            [Dependency(Name = "DependencyResolutionLocatorKey.OfficeIntegrationFieldMappingApplication", NotPresentBehavior = NotPresentBehavior.ReturnNull)] string fieldMappingApplication)
        {
            this.fieldMappingProfile = fieldMappingProfile;
            // The copy is taken before the view receives the profile, so it holds the mappings as
            // they were when the dialog opened.
            originalProfile = (OiProfileBase)fieldMappingProfile.CreateCopy();
            this.fieldMappingApplication = fieldMappingApplication;
        }

        #endregion

        #region protected methods
        protected override void OnInitialized()
        {
            using (DmsRecorder.RecordScope(RecorderModule.KonfigToolWorkflowModule, OpCodes.KonfigToolWorkflowModule.OfficeIntegrationFieldMappingWorkItem, "OnInitialized", "PeldeRel.Configuration", this))
            {
                base.OnInitialized();
                // Created before OnActivated, which publishes it.
                actionContext = this.Items.AddNew<OfficeIntegrationFieldMappingActionContext>();
            }
        }

        protected override void OnRunStarted()
        {
            using (DmsRecorder.RecordScope(RecorderModule.KonfigToolWorkflowModule, OpCodes.KonfigToolWorkflowModule.OfficeIntegrationFieldMappingWorkItem, "OnRunStarted", "PeldeRel.Configuration", this))
            {
                base.OnRunStarted();

                IWorkspaceManager manager = Services.Get<IWorkspaceManager>();
                // typeof(ISdiWorkspace).ToString() yields the interface's full type name, which
                // serves as the workspace type key; a result that is not a shell workspace skips
                // the form setup and the Show call.
                shellWorkspace = manager.AddNewWorkspace(Guid.NewGuid().ToString(),
                    typeof(ISdiWorkspace).ToString(), this) as IShellWorkspace;

                if (shellWorkspace != null)
                {
                    Form form = (Form)shellWorkspace.MainWindow.PlatformObject;
                    form.Name = "OfficeIntegrationFieldAssignmentView";
                    // Lets the user closing the window end the work item without using save or
                    // cancel.
                    shellWorkspace.SmartPartClosing +=
                        new EventHandler<WorkspaceCancelEventArgs>(this.ShellWorkspaceSmartPartClosing);
                }

                smartPart = Services.Get<ISmartPartManager>().AddNewSmartPart(Guid.NewGuid().ToString(),
                    "PeldeRel.Configuration.Presentation.OfficeIntegrationFieldAssignmentView", this);

                // Puts the profile and the application name into this work item's State under
                // these keys before the view is shown; the live profile goes in, not the copy.
                State["PeldeRel.Configuration.OfficeIntegrationFieldMappings"] = fieldMappingProfile;
                State["PeldeRel.Configuration.SelectedOiApplicationFieldMappings"] = fieldMappingApplication;

                if (shellWorkspace != null && smartPart != null)
                {
                    shellWorkspace.Show(smartPart);
                }
            }
        }

        protected override void OnActivated()
        {
            using (DmsRecorder.RecordScope(RecorderModule.KonfigToolWorkflowModule, OpCodes.KonfigToolWorkflowModule.OfficeIntegrationFieldMappingWorkItem, "OnActivated", "PeldeRel.Configuration", this))
            {
                base.OnActivated();

                if (ActivateActionContext != null)
                {
                    // Publishes the context only when someone subscribes to the topic.
                    ActivateActionContext(this, new ActionContextEventArgs(actionContext, true, true));
                }
            }
        }

        protected override void OnDeactivated()
        {
            using (DmsRecorder.RecordScope(RecorderModule.KonfigToolWorkflowModule, OpCodes.KonfigToolWorkflowModule.OfficeIntegrationFieldMappingWorkItem, "OnDeactivated", "PeldeRel.Configuration", this))
            {
                base.OnDeactivated();

                if (DeactivateActionContext != null)
                {
                    // Publishes the same context instance that OnActivated published.
                    DeactivateActionContext(this, new ActionContextEventArgs(actionContext, true, true));
                }
            }
        }
        #endregion

        #region public methods

        public void SaveFieldMappings()
        {
            using (DmsRecorder.RecordScope(RecorderModule.KonfigToolWorkflowModule, OpCodes.KonfigToolWorkflowModule.OfficeIntegrationFieldMappingWorkItem, "SaveFieldMappings", "PeldeRel.Configuration", this))
            {
                // Only ends the work item; whatever has been done to the profile object given to
                // the view stays in place.
                Terminate();
            }
        }

        public void CancelFieldMapping()
        {
            using (DmsRecorder.RecordScope(RecorderModule.KonfigToolWorkflowModule, OpCodes.KonfigToolWorkflowModule.OfficeIntegrationFieldMappingWorkItem, "CancelFieldMapping", "PeldeRel.Configuration", this))
            {
                // The application name picks which parent list holds the profile: only the exact,
                // case-sensitive string "Outlook" selects the mail archive list, and any other
                // value, null included, selects the plain archive list.
                if (fieldMappingApplication == "Outlook")
                {
                    List<OiProfileArchiveMail> profileMailArchiveList =
                        Parent.State["PeldeRel.Configuration.OfficeIntegrationProfileArchiveMailList"] as List<OiProfileArchiveMail>;

                    if (profileMailArchiveList != null)
                    {
                        foreach (OiProfileArchiveMail profileItem in profileMailArchiveList)
                        {
                            // A profile is matched on both Name and SectionKey against the copy,
                            // and only the first match gets the copy's Mappings; with no match or
                            // no list nothing is restored, but the work item still ends.
                            if (profileItem.Name == originalProfile.Name && profileItem.SectionKey == originalProfile.SectionKey)
                            {
                                profileItem.Mappings = originalProfile.Mappings;
                                break;
                            }
                        }
                        // Stores the list back under the key it was read from; it is the same list
                        // reference.
                        Parent.State["PeldeRel.Configuration.OfficeIntegrationProfileArchiveMailList"] = profileMailArchiveList;
                    }
                }
                else
                {
                    List<OiProfileArchive> profileArchiveList =
                        Parent.State["PeldeRel.Configuration.OfficeIntegrationProfileArchiveList"] as List<OiProfileArchive>;

                    if (profileArchiveList != null)
                    {
                        foreach (OiProfileArchive profileItem in profileArchiveList)
                        {
                            // Same matching as in the mail branch, applied to the plain archive
                            // list.
                            if (profileItem.Name == originalProfile.Name && profileItem.SectionKey == originalProfile.SectionKey)
                            {
                                profileItem.Mappings = originalProfile.Mappings;
                                break;
                            }
                        }
                        Parent.State["PeldeRel.Configuration.OfficeIntegrationProfileArchiveList"] = profileArchiveList;
                    }
                }

                // Ends the work item whether or not a matching profile was found.
                Terminate();
            }
        }
        #endregion

        private void ShellWorkspaceSmartPartClosing(object sender, WorkspaceCancelEventArgs e)
        {
            using (DmsRecorder.RecordScope(RecorderModule.KonfigToolWorkflowModule, OpCodes.KonfigToolWorkflowModule.OfficeIntegrationFieldMappingWorkItem, "ShellWorkspaceSmartPartClosing", "PeldeRel.Configuration", this))
            {
                // Closings of other smart parts are ignored, and so is a closing after the work
                // item has already ended, which keeps Terminate from being called a second time.
                if (e.SmartPart != smartPart.PlatformObject || Status == WorkItemStatus.Terminated)
                {
                    return;
                }
                Terminate();
            }
        }
    }
}
