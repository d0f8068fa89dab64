/*
 * A browse-dialog work item: shows its modal dialog for the caller's context (the picked record comes back in the
 * context's ResultDto), reloads the rows for a filter, and takes the row the user picked.
 */
using Torderel.PeldeRel.AppComponents.Interfaces.DataBrowseDialog;

namespace Torderel.PeldeRel.AppComponents.PrivateInterface.Workflow.DataBrowseDialog
{
    public interface IDataBrowseWorkitem
    {
        void ShowDataBrowseDialog(ref BrowseDialogContextInfo contextInfo);

        void RefreshData(string filter);

        void SetSelectedDataRow(object selectedData);
    }
}
