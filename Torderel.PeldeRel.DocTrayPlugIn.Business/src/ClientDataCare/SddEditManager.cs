/*
 * Opens the client master-data editor through the window presentation service, either for an
 * existing client or for a new one, and turns the editor's callbacks into two published events.
 * Before each show, AttachEvents subscribes exactly one data handler, which depends on the mode,
 * plus the shutdown handler. In create mode, the first ObjectSaved raises SddEditorClientCreated
 * and then switches to update mode, so any later save raises SddEditorClientUpdated. The editor's
 * InstanceShutDown callback, or a direct call to DetachEvents, removes all subscriptions. The
 * finalizer also calls DetachEvents.
 */
using System;
using Torderel.PeldeRel.DocTrayPlugIn.Data.Sdd;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.EventModel;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;
using Torderel.Framework.ObjectBuilder;
using Torderel.Sdd.UI.ClientInterfaces;

namespace Torderel.PeldeRel.DocTrayPlugIn.Business.ClientDataCare
{
    /// <summary>
    /// Service to manage clients in sdd edit controls
    /// </summary>
    [Service(typeof(ISddEditManager))]
    public class SddEditManager : ISddEditManager
    {
        /// <summary>
        /// Source of the editor callbacks. While any handler is subscribed here, it holds a
        /// reference to this instance.
        /// </summary>
        private readonly IWindowPresentationService windowPresentationService;
        /// <summary>
        /// Used only to read the client's type, which picks the start page.
        /// </summary>
        private readonly ISddDataAccess sddDataAccess;

        /// <summary>
        /// ObjectBuilder constructor.
        /// </summary>
        /// <param name="windowPresentationService">dependency injection for the windowPresentationService</param>
        /// <param name="sddDataAccess">dependency injection for the sddDataAccess</param>
        [InjectionConstructor]
        public SddEditManager([ServiceDependency] IWindowPresentationService windowPresentationService, [ServiceDependency] ISddDataAccess sddDataAccess)
        {
            this.windowPresentationService = windowPresentationService;
            this.sddDataAccess = sddDataAccess;
        }

        /// <summary>
        /// Destructor.
        /// </summary>
        ~SddEditManager()
        {
            // The finalizer runs only once this instance is no longer reachable. Subscribed
            // handlers keep it reachable for as long as the presentation service is reachable, so
            // the explicit detach paths are what actually end the subscriptions.
            DetachEvents();
        }

        /// <summary>
        /// Opens the Sddeditor Window and shows load the specified client for the user to edit
        /// </summary>
        /// <param name="mandantGuid">Guid of the client (Mandantenstamm) to load</param>
        public void ShowSddEditorChangeClient(Guid mandantGuid)
        {
            using (Tracer.TraceMethod(Namespace.TraceCategory, this, mandantGuid))
            {
                // An empty id returns without attaching handlers or opening anything.
                if (mandantGuid == Guid.Empty)
                {
                    return;
                }

                // The Id tells the editor which existing client to open.
                var editorInfo = new EditorInfo
                {
                    ActionCode = "Torderel.Sdd.ActionCodes.OpenObject",
                    EditorGroups = { "SDDBaseClientData", "EOBusinessClientData" },
                    Id = mandantGuid
                };

                // The client is read before any handler is attached, so a failed read leaves the
                // current subscriptions as they were.
                ITaxClient client = sddDataAccess.ReadSddTaxClientById(mandantGuid);

                // Calling necessary page type depending on clienttype
                editorInfo.CustomParameters["Torderel.Sdd.Ui.ClientInterfaces.StartPage"] =
                    client.Type == ClientType.Person
                    ? "Torderel.Sdd.Ui.Editsite.ClientDataPage"
                    : (client.Type == ClientType.Organisation ? "Torderel.Sdd.Ui.Editsite.CompanyPage" : "Torderel.Sdd.Ui.Editsite.NaturalPersonPage");

                // Handlers are subscribed before ShowEditor, so no callback raised after the
                // editor opens is missed, whether or not ShowEditor returns before the editor
                // closes.
                AttachEvents(createTaxClient: false);

                windowPresentationService.ShowEditor(editorInfo);
            }
        }

        /// <summary>
        /// Opens the Sddeditor Window as a new client to be created
        /// </summary>
        public void ShowSddEditorCreateClient()
        {
            using (Tracer.TraceMethod(Namespace.TraceCategory, this))
            {
                // No Id is set, because the client does not exist yet.
                var editorInfo = new EditorInfo
                {
                    ActionCode = "Torderel.Sdd.ActionCodes.CreateObject",
                    EditorGroups = { "SDDBaseClientData", "EOBusinessClientData" }
                };

                // A fixed start page is used, because there is no client type to choose a page
                // from before creation.
                editorInfo.CustomParameters["Torderel.Sdd.Ui.ClientInterfaces.StartPage"] = "Torderel.Sdd.Ui.Editsite.BestFittingPage";

                // Create mode, so the first save is reported as a creation.
                AttachEvents(createTaxClient: true);

                windowPresentationService.ShowEditor(editorInfo);
            }
        }

        #region workitem events

        /// <summary>
        /// destructor method of a workitem. This method ensures that all event subscriptions are beeing freed. This will
        /// keep the "garbage collector" active and prevent a memory leak in terms of hardly referenced controls.
        /// </summary>
        public void DetachEvents()
        {
            // All three handlers are removed, whichever mode is active. This method is public so
            // the owner can release the subscriptions directly.
            windowPresentationService.EditorDataActionOccurred -= EditorDataActionOccurredCreate;
            windowPresentationService.EditorDataActionOccurred -= EditorDataActionOccurredUpdate;
            windowPresentationService.EditorApplicationActionOccurred -= EditorApplicationActionOccurred;
        }

        /// <summary>
        /// Attach desired client handling methods to new client creation or existing client updating
        /// </summary>
        /// <param name="createTaxClient">Boolean value indicating whether client creation or client update should be
        ///                               performed</param>
        private void AttachEvents(bool createTaxClient)
        {
            // Clearing first means a repeated show, or the switch from create to update mode,
            // never leaves two data handlers subscribed at once.
            DetachEvents();

            if (createTaxClient)
            {
                windowPresentationService.EditorDataActionOccurred += EditorDataActionOccurredCreate;
            }
            else
            {
                windowPresentationService.EditorDataActionOccurred += EditorDataActionOccurredUpdate;
            }

            // The shutdown handler is attached in both modes, so closing the editor always ends
            // the subscriptions.
            windowPresentationService.EditorApplicationActionOccurred += EditorApplicationActionOccurred;
        }

        /// <summary>
        /// Method to handle events when a new client is created
        /// </summary>
        /// <param name="sender">sender of the event</param>
        /// <param name="e">arguments</param>
        private void EditorDataActionOccurredCreate(object sender, EditorDataActionEventArgs e)
        {
            using (Tracer.TraceMethod(Namespace.TraceCategory, this))
            {
                // Only a save counts as a creation. All other data actions are ignored.
                if (e.ActionCode.Equals("Torderel.Sdd.CallbackActionCodes.ObjectSaved"))
                {
                    FireSddEditorClientCreated(e.ObjectGuid);
                    // Switching to update mode here means the saves that follow are reported as
                    // updates. For example, create, save, edit and save again raises Created once
                    // and then Updated once.
                    AttachEvents(createTaxClient: false);
                }
            }
        }

        /// <summary>
        /// Method to handle events when an existing client is updated
        /// </summary>
        /// <param name="sender">sender of the event</param>
        /// <param name="e">arguments</param>
        private void EditorDataActionOccurredUpdate(object sender, EditorDataActionEventArgs e)
        {
            using (Tracer.TraceMethod(Namespace.TraceCategory, this))
            {
                // Every save in update mode raises the event, so several saves in one session give
                // several updates.
                if (e.ActionCode.Equals("Torderel.Sdd.CallbackActionCodes.ObjectSaved"))
                {
                    FireSddEditorClientUpdated(e.ObjectGuid);
                }
            }
        }

        /// <summary>
        /// Method to handle events when the Sdd Editor is shut down
        /// </summary>
        /// <param name="sender">sender of the event</param>
        /// <param name="e">arguments</param>
        private void EditorApplicationActionOccurred(object sender, EditorApplicationActionEventArgs e)
        {
            using (Tracer.TraceMethod(Namespace.TraceCategory, this))
            {
                if (e.ActionCode.Equals("Torderel.Sdd.CallbackActionCodes.InstanceShutDown"))
                {
                    // After shutdown no further events are raised until the next ShowSddEditor
                    // call subscribes again.
                    DetachEvents();
                }
            }
        }

        #endregion

        #region public events

        /// <summary>
        /// Defines the event SddEditorClientCreated. This event is fired when a new client has been created in the dms
        /// client editor and the editor has been closed  
        /// </summary>
        [EventPublication("topics://PeldeRel.DocTrayPlugIn.Business.SddEditorClientCreated")]
        public event EventHandler<DataEventArgs<Guid>> SddEditorClientCreated;

        /// <summary>
        /// Fire the SddEditorClientCreated event with a created clientguid
        /// </summary>
        /// <param name="clientGuid">the guid of the created client</param>
        private void FireSddEditorClientCreated(Guid clientGuid)
        {
            using (Tracer.TraceMethod(Namespace.TraceCategory, this))
            {
                // The null-conditional call raises nothing when there are no subscribers. The Guid
                // comes from the editor's callback arguments.
                SddEditorClientCreated?.Invoke(this, new DataEventArgs<Guid>(clientGuid));
            }
        }

        /// <summary>
        /// Defines the event SddEditorClientUpdated. This event is fired when an existing client has been updated in the dms
        /// client editor and the editor has been closed  
        /// </summary>
        [EventPublication("topics://PeldeRel.DocTrayPlugIn.Business.SddEditorClientUpdated")]
        public event EventHandler<DataEventArgs<Guid>> SddEditorClientUpdated;

        /// <summary>
        /// Fire the SddEditorClientUpdated event with a created clientguid
        /// </summary>
        /// <param name="clientGuid">the guid of the updated client</param>
        private void FireSddEditorClientUpdated(Guid clientGuid)
        {
            using (Tracer.TraceMethod(Namespace.TraceCategory, this))
            {
                // Same pattern as the created event, carrying the Guid of the saved client.
                SddEditorClientUpdated?.Invoke(this, new DataEventArgs<Guid>(clientGuid));
            }
        }

        #endregion
    }
}
