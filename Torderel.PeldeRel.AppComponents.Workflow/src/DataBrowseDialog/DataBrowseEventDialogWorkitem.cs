/*
 * Runs a modal dialog for searching and picking an event, searched by filter text alone and
 * without any filter DTO. ShowDataBrowseDialog keeps the caller's BrowseDialogContextInfo, builds
 * a fixed-title modal layout, writes filter, message and grid list into the State slots the view
 * binds to, and shows the view in its workspace. RefreshData counts matching events, loads rows
 * only when the count is within the context's CountThreshold, and otherwise empties the grid and
 * sets a message. SetSelectedDataRow resolves the chosen browse event into a full event DTO and
 * stores it, with its runtime type, in the stored context.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using Torderel.PeldeRel.AppComponents.Interfaces.DataBrowseDialog;
using Torderel.PeldeRel.AppComponents.PrivateInterface.Business.DataBrowseDialog;
using Torderel.PeldeRel.AppComponents.PrivateInterface.OpCodes.DataBrowseDialog;
using Torderel.PeldeRel.AppComponents.PrivateInterface.Workflow.DataBrowseDialog;
using Torderel.PeldeRel.AppComponents.Workflow.Microparts;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.PresentationModel.Workspaces;
using Torderel.Framework.Windows.Forms;
using Torderel.Framework.WorkItemModel;

namespace Torderel.PeldeRel.AppComponents.Workflow.DataBrowseDialog
{
   [WorkItem("Torderel.PeldeRel.AppComponents.DataBrowseDialog.EventDataBrowseWorkitem")]
   public class DataBrowseEventDialogWorkitem : DmsBaseMicropartWorkItem, IDataBrowseWorkitem
   {
       #region PROPERTIES
      /// <summary>
      /// Backing field for BrowseList; every change goes through the setter so the grid binding
      /// slot in State follows it.
      /// </summary>
      private IList<object> _kammerEventList;
      /// <summary>
      /// Backing field for the count message; null means no message is shown.
      /// </summary>
      private string _tooManyRecordsFound;
      private ISmartPart DataBrowseDialogView { get; set; }
      private IWorkspace DataBrowsedDialogWorkspace { get; set; }
      /// <summary>
      /// Assigned in ShowDataBrowseDialog and dereferenced unchecked by the refresh and selection
      /// methods, so those must run after the dialog has been shown.
      /// </summary>
      private BrowseDialogContextInfo ContextInfo { get; set; }

      #endregion PROPERTIES

      #region PUBLIC
      /// <summary>
      /// Displays the browser dialog and collects the selected event dto as a result.
      /// </summary>
      /// <param name="contextInfo">The context information which holds filter informations</param>
      public void ShowDataBrowseDialog(ref BrowseDialogContextInfo contextInfo)
      {
         try
         {
            // Kept for later calls from the view: RefreshEventData reads CountThreshold from it,
            // and SetSelectedDataRow writes the result into it.
            ContextInfo = contextInfo;

            var layoutInfo = GetLayoutInfo();

            // Pushes the current property values, which are null before any refresh, into the
            // slots the view reads when it opens.
            SetStateByContext();

            // Uses the view and workspace created during initialization; the layout built above
            // makes the window modal.
            DataBrowsedDialogWorkspace.Show(ToSmartPartControl(DataBrowseDialogView), layoutInfo);

         }
         catch (Exception ex)
         {
            // Records the error and rethrows it, so the failure still reaches the caller.
            DmsRecorder.RecordError(DataBrowseModule.ShowDataBrowseDialog, ex);
            throw;
         }
      }

      private string SetTitlebarByContext()
      {
         // Unlike the employee dialog, this title never depends on the context.
         return "Ereignis auswählen";
      }

      private void SetStateByContext()
      {
         State["Microparts.DataBrowsing.DataCount"] = TooManyRecordsFoundText;
         State["Microparts.DataBrowsing.Filter"] = Filter;
         State["Microparts.DataBrowsing.GridDataBinding"] = BrowseList;
      }


      #endregion PUBLIC
      #region IDataBrowseFormWorkItemBase

      /// <summary>
      /// Gets or sets the filter text
      /// </summary>
      public string Filter { get; set; }
      public string TitleBar { get; set; }

      public string TooManyRecordsFoundText
      {
         get
         {
            return _tooManyRecordsFound;
         }
         set
         {
            _tooManyRecordsFound = value;
            // Writing to State in the setter makes each new message visible to the view
            // immediately.
            State["Microparts.DataBrowsing.DataCount"] = _tooManyRecordsFound;
         }
      }

	  public IList<object> BrowseList
      {
         get
         {
            return _kammerEventList;
         }
         private set
         {
            _kammerEventList = value;
            // Each refresh replaces the grid binding as a whole through this setter.
            State["Microparts.DataBrowsing.GridDataBinding"] = _kammerEventList;
         }

      }

      /// <summary>
      /// Refreshes the data.
      /// </summary>
      /// <param name="filter">The filter.</param>
      public void RefreshData(string filter)
      {
         RefreshEventData(filter);
      }

      /// <summary>
      /// Sets the selected data row.
      /// </summary>
      /// <param name="selectedData">selectedData is normally a browse event object.</param>
      public void SetSelectedDataRow(object selectedData)
      {
         using (var _ = DmsRecorder.RecordScope(Reasons.DataRetrieval, DataBrowseModule.SetSelectedDataRow,
             "Setting Event Data to ContextInfo."))
         {
            try
            {
               // A null selection keeps any earlier ResultDto in the context.
               if (selectedData == null)
               {
                  _.RecordInformation("SELECTEDDATA is <NULL> - returning.");
                  return;
               }
               _.RecordInformation("Reading kammerEvent DTO by GridSelection.");
               var resultData = GetDtoFromSelectedData(selectedData);

               // Null here means the row was not an IBrowseEvent or the reader service is missing;
               // the context is then left as it was.
               if (resultData == null)
               {
                  _.RecordInformation("NO Event DTO FOUND! Returning.");
                  return;
               }
               _.RecordInformation(string.Format("Setting DTO of type {0} at ContextInfo-Object.", resultData.GetType()));

               ContextInfo.ResultDto = resultData;
               // The runtime type is recorded so the caller can check what kind of DTO was
               // returned.
               ContextInfo.ResultDtoType = resultData.GetType();
            }
            catch (Exception ex)
            {
               DmsRecorder.RecordError(DataBrowseModule.SetSelectedDataRow, ex);
               throw;
            }
         }
      }

      #endregion IDataBrowseFormWorkItemBase

      #region PROTECTED
      /// <summary>
      /// Do the initializations of the workspaces
      /// </summary>
      protected override void InitializeWorkspaces()
      {
         // Registers an SDI workspace with this work item to host the dialog window; it is removed
         // in ReleaseWorkspaces.
         DataBrowsedDialogWorkspace = WorkspaceManager.AddNewWorkspace(
            "Torderel.Framework.PresentationModel.Workspaces.SdiWorkspace",
            "Torderel.Framework.PresentationModel.Workspaces.SdiWorkspace",
            this);


         base.InitializeWorkspaces();
      }

      /// <summary>
      /// Do the initializations of the smartparts.
      /// </summary>
      protected override void InitializeSmartParts()
      {
         DataBrowseDialogView = SmartPartManager.AddNewSmartPart("Microparts.DataBrowseDialogView",
            "Microparts.DataBrowseDialogView", this);

         base.InitializeSmartParts();
      }

      /// <summary>
      /// Triggered before this object is disposed.
      /// Releases the smart parts and workspaces.
      /// </summary>
      /// <param name="args">The args.</param>
      protected override void OnTerminating(CancelEventArgs args)
      {
         // give all object a chance to release resources
         ReleaseSmartParts();
         // Runs after ReleaseSmartParts, so the view is detached before its hosting workspace goes
         // away.
         ReleaseWorkspaces();

         // set to default
         base.OnTerminating(args);
      }
      #endregion PROTECTED

      #region PRIVATE

      private void RefreshEventData(string filter)
      {
         using (var _ = DmsRecorder.RecordScope(Reasons.DataRetrieval, DataBrowseModule.RefreshData,
            "Refreshing kammerEvent data"))
         {
            try
            {
               // If the reader service is absent, the grid is set to an empty list and the message
               // keeps its previous value.
               var eventReader = Services.Get<IDataBrowseEventReader>();

               IList<IBrowseEvent> browseEventList = new List<IBrowseEvent>();

               if (eventReader != null)
               {
                  _.RecordInformation("EventReader created - getting count");
                  // Only the filter text is counted; no filter DTO takes part in the event search.
                  var count = eventReader.GetEventCount(filter);


                  // Inclusive bound: with CountThreshold 100, counts 1 to 100 read rows, and 101
                  // switches to the too-many branch.
                  if (count > 0 && count <= ContextInfo.CountThreshold)
                  {
                     _.RecordInformation($"kammerEvent count > 0 and < {count} - updating grid");
                     UpdateDataCountMessage(count);
                     browseEventList = eventReader.ReadBrowseEvents(filter);
                  }

                  else if (count > ContextInfo.CountThreshold)
                  {
                     UpdateDataCountMessage(count);
                     // Clears the grid so that the warning does not appear alongside stale rows.
                     browseEventList = eventReader.GetEmptyList();
                     _.RecordInformation($"Event count greater than threshold ({ContextInfo.CountThreshold}) - updating message only");
                  }

                  else
                  {
                     // Zero, or any negative count, becomes -1, which UpdateDataCountMessage maps
                     // to the no-results text.
                     UpdateDataCountMessage(-1);
                     browseEventList = eventReader.GetEmptyList();
                  }


               }

               // Copies the typed events into a new List<object> for the binding slot.
               BrowseList = browseEventList.Cast<object>().ToList();

            }
            catch (Exception ex)
            {
               DmsRecorder.RecordError(DataBrowseModule.RefreshData, ex);
               throw;
            }
         }
      }

      /// <summary>
      /// Example with threshold 100: a count of 150 gives the too-many text, -1 gives the
      /// no-results text, and any other value sets null, which removes the message.
      /// </summary>
      private void UpdateDataCountMessage(int kammerEventCount)
      {
         string infoMessage = null;

         if (kammerEventCount > ContextInfo.CountThreshold)
         {
            infoMessage = "Die Suche hat zu viele Ergebnisse geliefert. Schränken Sie Ihre Suche ein.";
         }

         // kammerEventCount == 0 doesn't throw an error. As it doesn't make sense we use kammerEventCount == -1
         if (kammerEventCount == -1)
         {
            infoMessage = "Die Suche hat keine Ergebnisse geliefert.";
         }

         TooManyRecordsFoundText = infoMessage;
      }

      private object GetDtoFromSelectedData(object selectedData)
      {
         // Any selection that is not an IBrowseEvent yields null.
         if (selectedData is IBrowseEvent selEvent)
         {
            return ReadEventDtoFromBrowseObject(selEvent);
         }

         return null;
      }

      private object ReadEventDtoFromBrowseObject(object selectedData)
      {
         // Returns null when IDataBrowseEventReader is not registered; otherwise the reader loads
         // the full event for the browse row.
         return Services.Get<IDataBrowseEventReader>()?.ReadEventByBrowseEvent(selectedData as IBrowseEvent);
      }

      private ISmartPartInfo GetLayoutInfo()
      {
         WindowSmartPartInfo winInfo = null;
         // Settings supplied by the view take priority; the default below applies only when the
         // view provides none.
         var part = ToSmartPartControl(DataBrowseDialogView) as ISmartPartInfoProvider;
         if (part != null)
         {
            winInfo = part.GetSmartPartInfo(typeof(WindowSmartPartInfo)) as WindowSmartPartInfo;
         }

         if (winInfo == null)
         {
            winInfo = new WindowSmartPartInfo()
            {
               MinimizeBox = false,
               MaximizeBox = false,
               Size = new Size(1024, 768)
            };
         }

         // Modal and Title are forced on either kind of settings.
         winInfo.Modal = true;
         winInfo.Title = SetTitlebarByContext();

         return winInfo;
      }

      /// <summary>
      /// Releases the smart parts and free the resources.
      /// Terminates the attached smart parts and resets the smart part link.
      /// </summary>
      private void ReleaseSmartParts()
      {
         // let smartparts do their cleanup
         if (DataBrowseDialogView != null)
         {
            SmartPartManager.RemoveSmartPart(DataBrowseDialogView, this);
            // Cleared so that a second release call skips the removal.
            DataBrowseDialogView = null;
         }
      }

      /// <summary>
      /// Releases the workspaces and free the resources.
      /// Resets the workspace links.
      /// </summary>
      private void ReleaseWorkspaces()
      {
         // every workspace should be removed
         if (DataBrowsedDialogWorkspace != null)
         {
            WorkspaceManager.RemoveWorkspace(DataBrowsedDialogWorkspace, this);
            // Cleared likewise, so that repeated termination does not remove the workspace twice.
            DataBrowsedDialogWorkspace = null;
         }
      }

      #endregion PRIVATE
   }
}
