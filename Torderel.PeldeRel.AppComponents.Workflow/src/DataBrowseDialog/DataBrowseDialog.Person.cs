/*
 * Runs a modal dialog for searching and choosing a person. ShowDataBrowseDialog stores the
 * caller's context, builds a modal window layout, publishes the notice, filter and list into
 * shared State entries, and shows the view in its workspace. RefreshData asks the registered
 * person reader for a count first and reads rows only when the count is from one up to
 * ContextInfo.CountThreshold. Otherwise it publishes an empty list and a notice.
 * SetSelectedDataRow turns the chosen row into a full person DTO through the same reader and
 * stores it on ContextInfo. The lifecycle overrides create the workspace and view before the
 * dialog can open, and remove them on termination.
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
    /// Every member that reads ContextInfo relies on ShowDataBrowseDialog having stored it first.
    /// </summary>
    [WorkItem("Torderel.PeldeRel.AppComponents.DataBrowseDialog.PersonDataBrowseWorkitem")]
    public class DataBrowsePersonDialogWorkitem : DmsBaseMicropartWorkItem, IDataBrowseWorkitem
    {
        #region "Private Members"

        /// <summary>
        /// Holds the current grid rows as plain objects. It is replaced as a whole by the
        /// BrowseList setter and never edited in place here.
        /// </summary>
        private IList<Object> _personList;
        /// <summary>
        /// Holds the notice text, where null means no notice. UpdateDataCountMessage stores null
        /// when neither the too-many case nor the no-results case matches.
        /// </summary>
        private String _tooManyRecordsFound;

        #endregion

        #region "Private Properties"

        private ISmartPart DataBrowseDialogView { get; set; }
        private IWorkspace DataBrowsedDialogWorkspace { get; set; }
        /// <summary>
        /// Set by ShowDataBrowseDialog. RefreshPersonData reads CountThreshold from it, and
        /// SetSelectedDataRow writes the chosen result into it.
        /// </summary>
        private BrowseDialogContextInfo ContextInfo { get; set; }

        #endregion

        #region "Internally Processd Data and Functions"

        /// <summary>
        /// The order matters: the context is stored before anything reads it, the layout is built,
        /// and State is filled before Show so the view binds to current values. Any failure is
        /// recorded and then rethrown.
        /// </summary>
        public void ShowDataBrowseDialog(ref BrowseDialogContextInfo contextInfo)
        {
            try
            {
                ContextInfo = contextInfo;
                var layoutInfo = GetLayoutInfo();

                // Publishes whatever notice, filter and list exist at opening time. Before the
                // first RefreshData, BrowseList is still null.
                SetStateByContext();

                DataBrowsedDialogWorkspace.Show(ToSmartPartControl(DataBrowseDialogView), layoutInfo);
            }
            catch (Exception ex)
            {
                Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordError(DataBrowseModule.ShowDataBrowseDialog, ex);
                // A bare throw keeps the original exception and stack trace after recording.
                throw;
            }
        }

        private string SetTitlebarByContext()
        {
            return "Person auswählen";
        }

        /// <summary>
        /// Uses the same State keys that the TooManyRecordsFoundText and BrowseList setters write.
        /// The view therefore sees one set of entries, whichever path updated them.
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
        /// Reaches State only through SetStateByContext. RefreshData takes its own filter argument
        /// and does not read this property.
        /// </summary>
        public String Filter { get; set; }

        public String TitleBar { get; set; }

        public String TooManyRecordsFoundText
        {
            get { return _tooManyRecordsFound; }
            // Mirrors every change into State at once, so a refresh updates the notice without
            // another SetStateByContext call.
            set
            {
                _tooManyRecordsFound = value;
                State["Microparts.DataBrowsing.DataCount"] = _tooManyRecordsFound;
            }
        }

        public IList<object> BrowseList
        {
            get { return _personList; }
            // Only RefreshPersonData replaces the list. Each assignment republishes it for the
            // grid binding.
            private set
            {
                _personList = value;
                State["Microparts.DataBrowsing.GridDataBinding"] = _personList;
            }
        }
        #endregion

        #region "Public Method Interface"

        /// <summary>
        /// Depends on ShowDataBrowseDialog having run, because the count check reads
        /// ContextInfo.CountThreshold.
        /// </summary>
        public void RefreshData(string filter)
        {
            RefreshPersonData(filter);
        }

        /// <summary>
        /// Returns early on a null selection, a row that is not a person, or a reader that yields
        /// nothing. In each of those cases the result already on ContextInfo is left as it was.
        /// </summary>
        public void SetSelectedDataRow(Object selectedData)
        {
            using (var scope =
                Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordScope(Reasons.FunctionCalled,
                    DataBrowseModule.SetSelectedDataRow, "Setting Person Data to ContextInfo."))
            {
                try
                {
                    if (selectedData == null)
                    {
                        scope.RecordInformation("SELECTEDDATA is <NULL> - returning.");
                        return;
                    }

                    scope.RecordInformation("Reading person DTO by GridSelection.");
                    var dto = GetDtoFromSelectedData(selectedData);

                    if (dto == null)
                    {
                        scope.RecordInformation("NO Person DTO FOUND! Returning.");
                        return;
                    }

                    scope.RecordInformation($"Setting DTO of type {dto.GetType()} at ContextInfo-Object.");
                    ContextInfo.ResultDto = dto;
                    // Stores the runtime type of the returned DTO, not the browse row type, so the
                    // caller knows which concrete object it received.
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
            // The workspace must exist before ShowDataBrowseDialog calls Show on it. It is created
            // ahead of the base initialization.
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
            // GetLayoutInfo and Show both use this view, so it has to be added before the dialog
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
            // The view is removed before its workspace, and only then does base termination run.
            ReleaseSmartParts();
            ReleaseWorkspaces();
            base.OnTerminating(args);
        }

        #endregion

        #region "Capsuled Processing Code"

        private void RefreshPersonData(String filter)
        {
            using (var scope =
                Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordScope(Reasons.FunctionCalled,
                    DataBrowseModule.RefreshData, "Refreshing person data"))
            {
                try
                {
                    // The reader is resolved on every call. If none is registered, the grid gets
                    // an empty list and the notice is not touched.
                    var pPersonReader = Services.Get<IDataBrowsePersonReader>();
                    IList<IBrowsePerson> browsePersons = new List<IBrowsePerson>();

                    if (pPersonReader != null)
                    {
                        scope.RecordInformation("PersonReader created - getting count");
                        // Counting first avoids reading rows that would be discarded. For example,
                        // with CountThreshold 100, a count of 100 reads the rows, 101 shows the
                        // too-many notice over an empty grid, and 0 shows the no-results notice.
                        var count = pPersonReader.GetPersonCount(filter);
                        if (count > 0 && count <= ContextInfo.CountThreshold)
                        {
                            scope.RecordInformation($"person count > 0 and < {count} - updating grid");
                            UpdateDataCountMessage(count);
                            browsePersons = pPersonReader.ReadBrowsePersons(filter);
                        }
                        else if (count > ContextInfo.CountThreshold)
                        {
                            UpdateDataCountMessage(count);
                            browsePersons = pPersonReader.GetEmptyList();
                            scope.RecordInformation(
                                $"Person count greater than threshold ({ContextInfo.CountThreshold}) - updating message only");
                        }
                        else
                        {
                            // -1 is the value UpdateDataCountMessage maps to the no-results text.
                            // Both zero and negative counts end up here.
                            UpdateDataCountMessage(-1);
                            browsePersons = pPersonReader.GetEmptyList();
                        }
                    }

                    // Builds a new List<object> each time, so the setter republishes a fresh list
                    // for binding even when it is empty.
                    BrowseList = browsePersons.Cast<object>().ToList();
                }
                catch (Exception ex)
                {
                    Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordError(DataBrowseModule.RefreshData, ex);
                    throw;
                }
            }
        }

        /// <summary>
        /// Chooses the notice from the count: above CountThreshold gives the too-many text, -1
        /// gives the no-results text, and any other value stores null, which clears the notice. The
        /// -1 check runs second, so it wins if both conditions hold.
        /// </summary>
        private void UpdateDataCountMessage(Int32 personCount)
        {
            String messageText = null;
            if (personCount > ContextInfo.CountThreshold)
            {
                messageText = "Die Suche hat zu viele Ergebnisse geliefert. Schränken Sie Ihre Suche ein.";
            }

            if (personCount == -1)
            {
                messageText = "Die Suche hat keine Ergebnisse geliefert.";
            }

            TooManyRecordsFoundText = messageText;
        }

        private object GetDtoFromSelectedData(object selectedData)
        {
            // Any selection that is not an IBrowsePerson yields null, which SetSelectedDataRow
            // treats as no result.
            if (!(selectedData is IBrowsePerson))
            {
                return null;
            }

            return ReadPersonDtoFromBrowseObject(selectedData as IBrowsePerson);
        }

        private object ReadPersonDtoFromBrowseObject(Object selectedData)
        {
            var pReader = Services.Get<IDataBrowsePersonReader>();

            // When no reader is registered, the null-conditional call returns null instead of
            // throwing.
            return pReader?.ReadPersonByBrowsePerson(selectedData as IBrowsePerson);
        }

        /// <summary>
        /// Prefers the window info the view supplies. Only when the view supplies none does it
        /// build a 1024 by 768 window without minimize or maximize boxes.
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

            // Modal and the title are always overwritten, including on window info that came from
            // the view.
            smartPartLayoutInfo.Modal = true;
            smartPartLayoutInfo.Title = SetTitlebarByContext();
            return smartPartLayoutInfo;
        }

        private void ReleaseSmartParts()
        {
            // The null check and the reset below make a repeated release do nothing.
            if (DataBrowseDialogView != null)
            {
                SmartPartManager.RemoveSmartPart(DataBrowseDialogView, this);
                DataBrowseDialogView = null;
            }
        }

        private void ReleaseWorkspaces()
        {
            // Same pattern as for the view: after the first release, the property is null and a
            // later call skips the removal.
            if (DataBrowsedDialogWorkspace != null)
            {
                WorkspaceManager.RemoveWorkspace(DataBrowsedDialogWorkspace, this);
                DataBrowsedDialogWorkspace = null;
            }
        }

        #endregion
    }
}
