/*
 * Gives the multi-index dialog view models a shared helper that raises PropertyChanged once for
 * each given name, in order. If a handler throws a system exception, the loop stops and the
 * exception propagates. Any other exception is recorded as a workflow error, and the remaining
 * names are still raised.
 */
using System;
using System.ComponentModel;
using Torderel.PeldeRel.AppComponents.PrivateInterface.OpCodes.MultiIndexDialog;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;

namespace Torderel.PeldeRel.AppComponents.Presentation.Microparts.MultiIndexDialog
{
    public abstract class MultiIndexViewModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Passing no names, or a null array, raises nothing.
        /// </summary>
        internal void FirePropertyChanged(params string[] propertyNames)
        {
            if (propertyNames != null)
            {
                // The delegate is read once, so a handler that unsubscribes during the loop cannot
                // make it null between the check and the calls.
                PropertyChangedEventHandler propertyChangedEventHandler = this.PropertyChanged;
                if (propertyChangedEventHandler != null)
                {
                    foreach (string text in propertyNames)
                    {
                        PropertyChangedEventArgs args = new PropertyChangedEventArgs(text);
                        try
                        {
                            propertyChangedEventHandler(this, args);
                        }
                        catch (Exception ex)
                        {
                            if (DmsExceptionHelper.IsSystemException(ex))
                            {
                                throw;
                            }
                            DmsRecorder.RecordError(Reasons.WorkflowError, MultiIndexDialogModule.FirePropertyChanged, "Torderel.PeldeRel.AppComponents.TraceCategory.Microparts", ex);
                        }
                    }
                }
            }
        }
    }
}
