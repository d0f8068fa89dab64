/*
 * Lets the user choose a destination folder in a Windows Forms folder dialog and returns the
 * chosen path. The Service attribute registers the class as the implementation of
 * IDmsFolderBrowserService. When IsSystemException returns false for a failure, the failure is
 * recorded under the GetDestinationPath trace code and reaches the caller as a
 * DmsAppComponentsPresentationException.
 */
using System;
using Torderel.Framework.Diagnostics.RealTimeTracing;
using Torderel.Framework.PlugInModel;
using Torderel.PeldeRel.AppComponents.PrivateInterface.Exceptions;
using Torderel.PeldeRel.AppComponents.PrivateInterface.Presentation.Services;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.AppComponents.Presentation.Common.OpCodes;

namespace Torderel.PeldeRel.AppComponents.Presentation.Common
{
    /// <summary>
    /// Implements the <see cref="IDmsFolderBrowserService">
    /// service interface</see>.
    /// </summary>
    [Service(typeof(IDmsFolderBrowserService))]
    public sealed class DmsFolderBrowserService : IDmsFolderBrowserService
    {
        /// <see cref="IDmsFolderBrowserService.GetDestinationPath"/>
        public string GetDestinationPath(string description, string defaultPath)
        {
            // The result stays null unless the user confirms the dialog with OK, so cancelling or
            // closing it returns null rather than the default path.
            string ret = null;

            try
            {
                // New folders cannot be created from the dialog, defaultPath only preselects a
                // folder, and description is shown as the dialog's text.
                using (var browserDialog = new System.Windows.Forms.FolderBrowserDialog
                                       {
                                           ShowNewFolderButton = false,
                                           SelectedPath = defaultPath,
                                           Description = description
                                       })
                {
                    if (browserDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        ret = browserDialog.SelectedPath;
                    }
                }
            }
            catch (Exception ex)
            {
                // When IsSystemException returns true, the exception is rethrown with its stack
                // unchanged and is not recorded.
                if (DmsExceptionHelper.IsSystemException(ex))
                {
                    throw;
                }

                DmsRecorder.RecordError(Reasons.RunTrouble, PresentationServicesModule.GetDestinationPath,
                                        "Torderel.PeldeRel.AppComponents.TraceCategory.Microparts", ex);

                // A presentation exception thrown further down keeps its identity and is not
                // wrapped twice, while any other exception becomes the inner exception of a new
                // one.
                if (DmsExceptionHelper.IsOfType<DmsAppComponentsPresentationException>(ex))
                {
                    throw;
                }
                else
                {
                    throw new DmsAppComponentsPresentationException(
                            "Error in GetDestinationPath -> see inner-exception", ex);
                }          
            }
            
            return ret;        
        }
    }
}
