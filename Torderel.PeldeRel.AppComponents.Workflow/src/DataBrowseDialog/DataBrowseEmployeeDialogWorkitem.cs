/*
 * Runs a modal dialog for searching and picking an employee, optionally narrowed to the client
 * held in the context's FilterDto. ShowDataBrowseDialog stores the caller's
 * BrowseDialogContextInfo, builds the window layout and title, seeds the shared State slots the
 * view binds to, and shows the view in the workspace created during initialization. The view then
 * calls RefreshData with the search text: the reader counts matches first, and rows are loaded
 * only when the count lies within the context's threshold. Otherwise a message is shown instead.
 * SetSelectedDataRow turns the picked grid row into a full employee DTO and writes it into
 * ResultDto and ResultDtoType of the stored context.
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
   [WorkItem("Torderel.PeldeRel.AppComponents.DataBrowseDialog.EmployeeWorkitem")]
   public class DataBrowseEmployeeDialogWorkitem : DmsBaseMicropartWorkItem, IDataBrowseWorkitem
   {
      #region PROPERTIES
      /// <summary>
      /// Backing field for BrowseList; it is only assigned through the setter, so the grid binding
      /// slot in State always matches it.
      /// </summary>
      private IList<object> _employeeList;
      /// <summary>
      /// Backing field for TooManyRecordsFoundText, which holds the too-many or no-results message,
      /// or null when none applies.
      /// </summary>
      private string _tooManyRecordsFound;
      private ISmartPart DataBrowseDialogView { get; set; }
      private IWorkspace DataBrowsedDialogWorkspace { get; set; }
      /// <summary>
      /// Set only by ShowDataBrowseDialog. RefreshData, SetSelectedDataRow and the title logic
      /// dereference it without a null check, so they must run after the dialog has been shown.
      /// </summary>
      private BrowseDialogContextInfo ContextInfo { get; set; }

      #endregion PROPERTIES

      #region PUBLIC
      /// <summary>
      /// Displays the browser dialog and collects the selected employee dto as a result.
      /// </summary>
      /// <param name="contextInfo">The context information which holds filter informations</param>
      public void ShowDataBrowseDialog(ref BrowseDialogContextInfo contextInfo)
      {
         try
         {
            // Stored before GetLayoutInfo runs, because the window title reads the client filter
            // from ContextInfo.
            ContextInfo = contextInfo;

            var layoutInfo = GetLayoutInfo();

            // Seeds all three State slots with the current property values, which are null until
            // the first refresh, so the view starts from a defined state.
            SetStateBContext();

            // The workspace and view come from InitializeWorkspaces and InitializeSmartParts. The
            // Modal flag in layoutInfo makes this a modal dialog.
            DataBrowsedDialogWorkspace.Show(ToSmartPartControl(DataBrowseDialogView), layoutInfo);

         }
         catch (Exception ex)
         {
            // Records the error and rethrows it unchanged, so the caller still sees the failure.
            DmsRecorder.RecordError(DataBrowseModule.ShowDataBrowseDialog, ex);
            throw;
         }
      }

      private string SetTitlebarByContext()
      {
         var title = "Arbeitnehmer auswählen";
         // A client filter is recognised by either the declared FilterDtoType or the runtime type
         // of FilterDto. If only the type is set and FilterDto is null, the cast yields null and
         // ?. leaves the number empty, so the title ends without a client number.
         var filterClient = ContextInfo.FilterDtoType == typeof(IClient) || ContextInfo.FilterDto is IClient;
         if (filterClient)
         {
            var client = ContextInfo.FilterDto as IClient;
            title += $" - Aktiver Filter: Mandant {client?.Number}";
         }
         return title;
      }


      private void SetStateBContext()
      {
         // These keys are shared with the view. The property setters write the same keys, so later
         // updates reach the view without calling this method again.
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
            // Pushing into State on every set lets the view show a new message as soon as
            // UpdateDataCountMessage assigns it.
            State["Microparts.DataBrowsing.DataCount"] = _tooManyRecordsFound;
         }
      }
      public IList<object> BrowseList
      {
         get
         {
            return _employeeList;
         }
         private set
         {
            _employeeList = value;
            // Publishing on set means each refresh replaces the grid contents in one step.
            State["Microparts.DataBrowsing.GridDataBinding"] = _employeeList;
         }

      }

      /// <summary>
      /// Refreshes the data.
      /// </summary>
      /// <param name="filter">The filter.</param>
      public void RefreshData(string filter)
      {
         RefreshEmployeeData(filter);
      }

      /// <summary>
      /// Sets the selected data row.
      /// </summary>
      /// <param name="selectedData">selectedData is normally a browse employee object.</param>
      public void SetSelectedDataRow(object selectedData)
      {
         using (var _ = DmsRecorder.RecordScope(Reasons.DataRetrieval, DataBrowseModule.SetSelectedDataRow,
            "Setting employee data to ContextInfo."))
         {
            try
            {
               // A null selection leaves ResultDto untouched, so any earlier result in the context
               // stays as it was.
               if (selectedData == null)
               {
                  _.RecordInformation("SELECTEDDATA is <NULL> - returning.");
                  return;
               }
               _.RecordInformation("Reading employee DTO by GridSelection.");
               var resultData = GetDtoFromSelectedData(selectedData);

               // No DTO means either the row was not an IBrowseEmployee or the reader service is
               // missing; in both cases the context is not changed.
               if (resultData == null)
               {
                  _.RecordInformation("NO Employee DTO FOUND! Returning.");
                  return;
               }
               _.RecordInformation(string.Format("Setting DTO of type {0} at ContextInfo-Object.", resultData.GetType()));

               ContextInfo.ResultDto = resultData;
               // The runtime type is stored alongside the DTO so the caller can tell what kind of
               // object came back.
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
         // Creates the SDI workspace that hosts the dialog window, registered with this work item
         // so ReleaseWorkspaces can remove it again.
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
         // The view is removed before the workspace that hosts it.
         ReleaseWorkspaces();

         // set to default
         base.OnTerminating(args);
      }
      #endregion PROTECTED

      #region PRIVATE

      private void RefreshEmployeeData(string filter)
      {
         using (var _ = DmsRecorder.RecordScope(Reasons.DataRetrieval, DataBrowseModule.RefreshData,
            "Refreshing employee data"))
         {
            try
            {
               // If the service is not registered, the list stays empty, BrowseList becomes an
               // empty list and the message is left unchanged.
               var employeeReader = Services.Get<IDataBrowseEmployeeReader>();

               IList<IBrowseEmployee> browseEmployeeList = new List<IBrowseEmployee>();

               if (employeeReader != null)
               {
                  _.RecordInformation("EmployeeReader created - getting count");
                  // Counting first uses the same filter and FilterDto as the read, so the decision
                  // matches the rows that would be loaded.
                  var count = employeeReader.GetEmployeeCount(filter, ContextInfo.FilterDto);
                  

                  // The threshold is inclusive: with CountThreshold 200, counts 1 to 200 load
                  // rows, while 201 goes to the message branch.
                  if (count > 0 && count <= ContextInfo.CountThreshold)
                  {
                     _.RecordInformation($"Employee count > 0 and < {count} - updating grid");
                     UpdateDataCountMessage(count);
                     // Without a FilterDto the unfiltered overload is used, so employees of all
                     // clients are searched.
                     if (ContextInfo.FilterDto != null)
                        browseEmployeeList = employeeReader.ReadBrowseEmployees(filter, ContextInfo.FilterDto);
                     else
                        browseEmployeeList = employeeReader.ReadBrowseEmployees(filter);
                  }

                  else if (count > ContextInfo.CountThreshold)
                  {
                     UpdateDataCountMessage(count);
                     // The grid is emptied so that rows from an earlier search do not stay visible
                     // next to the warning.
                     browseEmployeeList = employeeReader.GetEmptyList();
                     _.RecordInformation($"Employee count greater than threshold ({ContextInfo.CountThreshold}) - updating message only");
                  }

                  else
                  {
                     // A count of zero, or anything below it, is passed on as -1, the marker that
                     // selects the no-results message.
                     UpdateDataCountMessage(-1);
                     browseEmployeeList = employeeReader.GetEmptyList();
                  }

                  
               }

               // Cast and ToList copy the typed list into a new List<object>, which is the element
               // type the grid binding slot carries.
               BrowseList = browseEmployeeList.Cast<object>().ToList();

            }
            catch (Exception ex)
            {
               DmsRecorder.RecordError(DataBrowseModule.RefreshData, ex);
               throw;
            }
         }
      }

      /// <summary>
      /// Maps a count to the message. For example, with threshold 200, a count of 350 gives the
      /// too-many text, -1 gives the no-results text, and any other value gives null, which clears
      /// the message.
      /// </summary>
      private void UpdateDataCountMessage(int employeeCount)
      {
         string infoMessage = null;

         if (employeeCount > ContextInfo.CountThreshold)
         {
            infoMessage = "Die Suche hat zu viele Ergebnisse geliefert. Schränken Sie Ihre Suche ein.";
         }

         // employeeCount = 0 doesn't throw an error. As it doesn't make sense we use employeCount = -1
         if (employeeCount == -1)
         {
            infoMessage = "Die Suche hat keine Ergebnisse geliefert.";
         }
         
         TooManyRecordsFoundText = infoMessage;
      }

      private object GetDtoFromSelectedData(object selectedData)
      {
         // Only IBrowseEmployee rows are resolved; any other object yields null.
         if (selectedData is IBrowseEmployee selEmployee)
         {
            return ReadEmployeeDtoFromBrowseObject(selEmployee);
         }

         return null;
      }

      private object ReadEmployeeDtoFromBrowseObject(object selectedData)
      {
         // Returns null when the reader service is not registered; otherwise the reader loads the
         // full DTO for the browse row.
         return Services.Get<IDataBrowseEmployeeReader>()?.ReadEmployeeByBrowseEmployee(selectedData as IBrowseEmployee);
      }

      private ISmartPartInfo GetLayoutInfo()
      {
         WindowSmartPartInfo winInfo = null;
         // The view may supply its own window settings. Otherwise the default below is used: 1024
         // by 768, without minimize and maximize buttons.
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

         // Modal and Title are always overwritten, even on settings the view supplied.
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
            // Cleared so that a repeated release does not try to remove the view twice.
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
            // Cleared for the same reason, so that a repeated release is a no-op.
            DataBrowsedDialogWorkspace = null;
         }
      }

      #endregion PRIVATE
   }
}
