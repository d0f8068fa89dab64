/*
 * Runs a modal dialog for searching and choosing a case reference (file number). Opening stores
 * the caller's context, builds a modal layout, pushes notice, filter and list into shared State
 * entries, and shows the view in its workspace. A refresh asks the file number reader how many
 * records match and loads rows only for a count between one and ContextInfo.CountThreshold. Any
 * other count gives an empty list plus a notice. A selection is resolved into a full DTO through
 * the same reader and written to ContextInfo. The lifecycle overrides create the workspace and
 * view beforehand and remove them on termination.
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
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.PresentationModel.Workspaces;
using Torderel.Framework.Windows.Forms;
using Torderel.Framework.WorkItemModel;

namespace Torderel.PeldeRel.AppComponents.Workflow.DataBrowseDialog
{
    /// <summary>
    /// ShowDataBrowseDialog must run first, since the refresh and selection paths read or write
    /// ContextInfo.
    /// </summary>
    [WorkItem("Torderel.PeldeRel.AppComponents.DataBrowseDialog.FileNumberDataBrowseWorkitem")]
    public class DataBrowseFileNumberDialogWorkitem : DmsBaseMicropartWorkItem, IDataBrowseWorkitem
    {
        #region "Private Members"

        /// <summary>
        /// Holds the rows bound to the grid as plain objects. The BrowseList setter swaps the whole
        /// list; it is never modified in place.
        /// </summary>
        private IList<Object> _fileNumberList;
        /// <summary>
        /// Holds the notice text, where null means no notice is shown.
        /// </summary>
        private String _tooManyRecordsFound;

        #endregion

        #region "Private Properties"

        private ISmartPart DataBrowseDialogView { get; set; }
        private IWorkspace DataBrowsedDialogWorkspace { get; set; }
        /// <summary>
        /// Set on opening. The refresh reads CountThreshold from it, and the selection path stores
        /// ResultDto and ResultDtoType on it.
        /// </summary>
        private BrowseDialogContextInfo ContextInfo { get; set; }

        #endregion

        #region "Internally Processd Data and Functions"

        /// <summary>
        /// Steps run in a fixed order: store the context, build the layout, fill State, then show.
        /// Filling State before Show means the view starts from current values. Errors are recorded
        /// and rethrown.
        /// </summary>
        public void ShowDataBrowseDialog(ref BrowseDialogContextInfo contextInfo)
        {
            try
            {
                ContextInfo = contextInfo;
                var layoutInfo = GetLayoutInfo();

                // Publishes the values present at opening. Until the first RefreshData, the list
                // published here is null.
                SetStateByContext();

                DataBrowsedDialogWorkspace.Show(ToSmartPartControl(DataBrowseDialogView), layoutInfo);
            }
            catch (Exception ex)
            {
                Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordError(DataBrowseModule.ShowDataBrowseDialog, ex);
                // A bare throw rethrows the same exception, keeping its stack trace.
                throw;
            }
        }

        private string SetTitlebarByContext()
        {
            return "Aktenzeichen auswählen";
        }

        /// <summary>
        /// Writes the same State keys as the TooManyRecordsFoundText and BrowseList setters, so
        /// every update path feeds one set of entries.
        /// </summary>
        private void SetStateByContext()
        {
            State["Microparts.DataBrowsing.DataCount"] = TooManyRecordsFoundText;
            State["Microparts.DataBrowsing.Filter"] = Filter;
            State["Microparts.DataBrowsing.GridDataBinding"] = BrowseList;
        }

        #endregion

        #region "Public Properties"

        /// <summary>
        /// Only SetStateByContext copies this into State. RefreshData uses its own filter parameter
        /// instead.
        /// </summary>
        public String Filter { get; set; }

        public String TitleBar { get; set; }

        public String TooManyRecordsFoundText
        {
            get { return _tooManyRecordsFound; }
            // Each assignment is pushed into State at once, so a new notice appears without
            // calling SetStateByContext again.
            set
            {
                _tooManyRecordsFound = value;
                State["Microparts.DataBrowsing.DataCount"] = _tooManyRecordsFound;
            }
        }

        public IList<object> BrowseList
        {
            get { return _fileNumberList; }
            // Replaced only by RefreshFileNumberData. Every assignment republishes the list for
            // the grid binding.
            private set
            {
                _fileNumberList = value;
                State["Microparts.DataBrowsing.GridDataBinding"] = _fileNumberList;
            }
        }
        #endregion

        #region "Public Method Interface"

        /// <summary>
        /// Needs ContextInfo from ShowDataBrowseDialog, because the threshold comparison reads
        /// CountThreshold.
        /// </summary>
        public void RefreshData(string filter)
        {
            RefreshFileNumberData(filter);
        }

        /// <summary>
        /// Exits early for a null selection, a row that is not a file number, or a reader that
        /// finds nothing. A result already stored on ContextInfo then stays unchanged.
        /// </summary>
        public void SetSelectedDataRow(Object selectedData)
        {
            using (var scope =
                Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordScope(Reasons.FunctionCalled,
                    DataBrowseModule.SetSelectedDataRow, "Setting File Number Data to ContextInfo."))
            {
                try
                {
                    if (selectedData == null)
                    {
                        scope.RecordInformation("SELECTEDDATA is <NULL> - returning.");
                        return;
                    }

                    scope.RecordInformation("Reading file number DTO by GridSelection.");
                    var dto = GetDtoFromSelectedData(selectedData);

                    if (dto == null)
                    {
                        scope.RecordInformation("NO file number DTO FOUND! Returning.");
                        return;
                    }

                    scope.RecordInformation($"Setting DTO of type {dto.GetType()} at ContextInfo-Object.");
                    ContextInfo.ResultDto = dto;
                    // Records the concrete runtime type of the DTO, so the caller can tell which
                    // object came back.
                    ContextInfo.ResultDtoType = dto.GetType();
                }
                catch (Exception ex)
                {
                    Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordError(
                        DataBrowseModule.SetSelectedDataRow, ex);
                    throw;
                }
            }
        }

        #endregion

        #region "Lifecycle Events"

        /// <summary>
        ///     Allows you to initialize the workspaces that will be used in this WorkItem.
        /// </summary>
        protected override void InitializeWorkspaces()
        {
            // Show is later called on this workspace, so it is created here, ahead of the base
            // initialization.
            DataBrowsedDialogWorkspace =
                WorkspaceManager.AddNewWorkspace(
                    "Torderel.Framework.PresentationModel.Workspaces.SdiWorkspace",
                    "Torderel.Framework.PresentationModel.Workspaces.SdiWorkspace", this);
            base.InitializeWorkspaces();
        }

        /// <summary>
        ///     Allows you to initialize the Views that will be used in this WorkItem.
        /// </summary>
        protected override void InitializeSmartParts()
        {
            // The layout lookup and Show both need this view, so it must exist before the dialog
            // opens.
            DataBrowseDialogView = SmartPartManager.AddNewSmartPart(
                "Microparts.DataBrowseDialogView",
                "Microparts.DataBrowseDialogView", this);
            base.InitializeSmartParts();
        }

        /// <summary>
        ///     Exposes the terminating event
        ///     (invoked when the workitem is being terminated)
        ///     that you can use to perform shutdown tasks, such as housekeeping operations.
        /// </summary>
        protected override void OnTerminating(CancelEventArgs args)
        {
            // The view is released before its workspace, and base termination runs last.
            ReleaseSmartParts();
            ReleaseWorkspaces();
            base.OnTerminating(args);
        }

        #endregion

        #region "Capsuled Processing Code"

        private void RefreshFileNumberData(String filter)
        {
            using (var scope =
                Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordScope(Reasons.FunctionCalled,
                    DataBrowseModule.RefreshData, "Refreshing file number data"))
            {
                try
                {
                    // The reader is looked up on each refresh. Without one, the grid receives an
                    // empty list and the notice keeps its previous text.
                    var pFileNumberReader = Services.Get<IDataBrowseFileNumberReader>();
                    IList<IBrowseFileNumber> browseFileNumbers = new List<IBrowseFileNumber>();

                    if (pFileNumberReader != null)
                    {
                        scope.RecordInformation("FileNumberReader created - getting count");
                        // The count is fetched before any rows are read. For example, with
                        // CountThreshold 50, a count of 50 loads the rows, 51 gives the too-many
                        // notice and an empty grid, and 0 gives the no-results notice.
                        var count = pFileNumberReader.GetFileNumberCount(filter);
                        if (count > 0 && count <= ContextInfo.CountThreshold)
                        {
                            scope.RecordInformation($"file number count > 0 and < {count} - updating grid");
                            UpdateDataCountMessage(count);
                            browseFileNumbers = pFileNumberReader.ReadBrowseFileNumbers(filter);
                        }
                        else if (count > ContextInfo.CountThreshold)
                        {
                            UpdateDataCountMessage(count);
                            browseFileNumbers = pFileNumberReader.GetEmptyList();
                            scope.RecordInformation(
                                $"file number count greater than threshold ({ContextInfo.CountThreshold}) - updating message only");
                        }
                        else
                        {
                            // Passes -1, which UpdateDataCountMessage turns into the no-results
                            // text. Both zero and negative counts reach this branch.
                            UpdateDataCountMessage(-1);
                            browseFileNumbers = pFileNumberReader.GetEmptyList();
                        }
                    }

                    // Copies into a new List<object>, so the setter publishes a fresh list for
                    // binding on every refresh, including empty ones.
                    BrowseList = browseFileNumbers.Cast<object>().ToList();
                }
                catch (Exception ex)
                {
                    Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordError(DataBrowseModule.RefreshData, ex);
                    throw;
                }
            }
        }

        /// <summary>
        /// Above CountThreshold yields the too-many text, and exactly -1 yields the no-results
        /// text. Every other value yields null, clearing the notice. Because the -1 test comes
        /// second, it overrides the first if both match.
        /// </summary>
        private void UpdateDataCountMessage(Int32 fileNumberCount)
        {
            String messageText = null;
            if (fileNumberCount > ContextInfo.CountThreshold)
            {
                messageText = "Die Suche hat zu viele Ergebnisse geliefert. Schränken Sie Ihre Suche ein.";
            }

            if (fileNumberCount == -1)
            {
                messageText = "Die Suche hat keine Ergebnisse geliefert.";
            }

            TooManyRecordsFoundText = messageText;
        }

        private object GetDtoFromSelectedData(object selectedData)
        {
            // A selection that is not an IBrowseFileNumber returns null, which the caller logs and
            // treats as no result.
            if (!(selectedData is IBrowseFileNumber))
            {
                return null;
            }

            return ReadFileNumberDtoFromBrowseObject(selectedData as IBrowseFileNumber);
        }

        private object ReadFileNumberDtoFromBrowseObject(Object selectedData)
        {
            var pReader = Services.Get<IDataBrowseFileNumberReader>();

            // If no reader is registered, the null-conditional operator yields null rather than
            // throwing.
            return pReader?.ReadFileNumberByBrowseFileNumber(selectedData as IBrowseFileNumber);
        }

        /// <summary>
        /// Uses the window info the view provides if there is any. Otherwise it falls back to a
        /// 1024 by 768 window with no minimize or maximize box.
        /// </summary>
        private ISmartPartInfo GetLayoutInfo()
        {
            var smartPartLayoutInfo = (ToSmartPartControl(DataBrowseDialogView) as ISmartPartInfoProvider)
                ?.GetSmartPartInfo(typeof(WindowSmartPartInfo)) as WindowSmartPartInfo;
            if (smartPartLayoutInfo == null)
            {
                smartPartLayoutInfo = new WindowSmartPartInfo
                {
                    MinimizeBox = false,
                    MaximizeBox = false,
                    Size = new Size(1024, 768)
                };
            }

            // Modal and the title are set every time, overriding whatever the view's own info
            // held.
            smartPartLayoutInfo.Modal = true;
            smartPartLayoutInfo.Title = SetTitlebarByContext();
            return smartPartLayoutInfo;
        }

        private void ReleaseSmartParts()
        {
            // Clearing the property after removal means a second release skips the removal.
            if (DataBrowseDialogView != null)
            {
                SmartPartManager.RemoveSmartPart(DataBrowseDialogView, this);
                DataBrowseDialogView = null;
            }
        }

        private void ReleaseWorkspaces()
        {
            // Follows the same guard as the view release, so a repeated termination leaves the
            // workspace manager alone.
            if (DataBrowsedDialogWorkspace != null)
            {
                WorkspaceManager.RemoveWorkspace(DataBrowsedDialogWorkspace, this);
                DataBrowsedDialogWorkspace = null;
            }
        }

        #endregion
    }
}
