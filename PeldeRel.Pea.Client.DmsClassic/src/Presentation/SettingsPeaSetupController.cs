/*
 * Binds the setup view to the setup work item's State. Changing a checkbox clones the current
 * settings, alters one flag and stores the clone in State. The StateChanged handler then takes the
 * clone into PeaSettings, raises PropertyChanged and marks the work item dirty for the next save.
 * Before enabling is toggled, CanChangePeaEnabling publishes a cancellable event that the setup
 * work item answers with a licence check.
 */
using System;
using System.ComponentModel;
using PeldeRel.Pea.Client.DmsClassic.InternalInterface.BusinessObjects;
using PeldeRel.Pea.Client.DmsClassic.InternalInterface.Workflow;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.EventModel;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.StateModel;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Pea.Client.DmsClassic.Presentation
{
    public sealed class SettingsPeaSetupController : Controller, INotifyPropertyChanged
    {
        #region PrivateFields

        private bool isPeaAllowed;
        private PeaSettings peaSettings;
        private IPeaSetupWorkItem peaSetupWorkItem;

        #endregion

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(String propertyName)
        {
            using (Tracer.TraceMethod(Level.Final, Namespace.TraceCategory, this, propertyName))
            {
                PropertyChangedEventHandler handler = PropertyChanged;
                if (handler != null)
                {
                    handler(this, new PropertyChangedEventArgs(propertyName));
                }
            }
        }

        #endregion

        #region PublicProperties

        /// <summary>
        /// The getter reads through PeaSettings, so it throws until the settings have been received
        /// from State.
        /// </summary>
        public bool IsPeaEnabled
        {
            get { return PeaSettings.PeaSetupSettings.IsPeaEnabled; }

            set
            {
                // A clone is changed rather than the current object, so PeaSettings keeps the old
                // values until the state change arrives with the new object. A null PeaSettings
                // makes Clone throw; the return below covers only a clone that is not a
                // PeaSettings.
                var newPeaSettings = PeaSettings.Clone() as PeaSettings;
                if (newPeaSettings == null)
                {
                    return;
                }

                newPeaSettings.PeaSetupSettings.IsPeaEnabled = value;

                // Without a work item the change is dropped: nothing reaches State and nothing is
                // marked dirty.
                if (WorkItem != null)
                {
                    WorkItem.State["PeaSettings"] = newPeaSettings;
                }
            }
        }

        public bool IsPeaStartingAutomatically
        {
            get { return PeaSettings.PeaSetupSettings.IsPeaStartingAutomatically; }

            set
            {
                var newPeaSettings = PeaSettings.Clone() as PeaSettings;
                if (newPeaSettings == null)
                {
                    return;
                }

                newPeaSettings.PeaSetupSettings.IsPeaStartingAutomatically = value;

                if (WorkItem != null)
                {
                    WorkItem.State["PeaSettings"] = newPeaSettings;
                }
            }
        }

        /// <summary>
        /// Cached on first use. It is null if the work item does not implement IPeaSetupWorkItem,
        /// and then OnPeaSettingsChanged throws when it sets IsDirty.
        /// </summary>
        private IPeaSetupWorkItem PeaSetupWorkItem => peaSetupWorkItem ?? (peaSetupWorkItem = WorkItem as IPeaSetupWorkItem);

        #endregion

        #region CanChangePeaEnabling(...)

        /// <summary>
        /// Returns false when a subscriber cancels the request, for example when the licence
        /// allocation fails.
        /// </summary>
        public bool CanChangePeaEnabling()
        {
            return FirePeaEnablingChanging();
        }

        #endregion

        [State("IsPeaAllowed")]
        public bool IsPeaAllowed
        {
            get
            {
                using (IMethodTrace methodTrace = Tracer.TraceMethod(Level.Final, Namespace.TraceCategory, this, null))
                {
                    Tracer.SetMethodReturnValue(methodTrace, isPeaAllowed);
                    return isPeaAllowed;
                }
            }

            set
            {
                using (Tracer.TraceMethod(Level.Final, Namespace.TraceCategory, this, value))
                {
                    // PropertyChanged is raised only on a real change, so setting true twice
                    // notifies once.
                    if (isPeaAllowed != value)
                    {
                        isPeaAllowed = value;
                        NotifyPropertyChanged(nameof(IsPeaAllowed));
                    }
                }
            }
        }

        [State("PeaSettings")]
        public PeaSettings PeaSettings
        {
            get
            {
                using (IMethodTrace methodTrace = Tracer.TraceMethod(Level.Final, Namespace.TraceCategory, this, null))
                {
                    Tracer.SetMethodReturnValue(methodTrace, peaSettings);
                    return peaSettings;
                }
            }

            set
            {
                using (Tracer.TraceMethod(Level.Final, Namespace.TraceCategory, this, value))
                {
                    // Init if empty
                    if (peaSettings == null)
                    {
                        // A null field is replaced by a default instance so that Equals can be
                        // called on it. On the first assignment, a value equal to a default
                        // PeaSettings therefore leaves the default in place and raises no
                        // notification.
                        peaSettings = new PeaSettings();
                    }

                    // Update if new value
                    if (!peaSettings.Equals(value))
                    {
                        peaSettings = value;
                        NotifyPropertyChanged(nameof(PeaSettings));
                    }
                }
            }
        }

        [StateChanged("IsPeaAllowed", ThreadOption.Publisher)]
        public void OnIsPeaAllowedChanged(object sender, StateChangedEventArgs e)
        {
            using (Tracer.TraceMethod(Level.Final, Namespace.TraceCategory, this, sender, e))
            {
                // A null new value is ignored, and the property keeps its previous value, which is
                // false until first set. A new value that is not a bool throws on the cast.
                if (e?.NewValue != null)
                {
                    this.IsPeaAllowed = (bool)e.NewValue;
                }
            }
        }

        [StateChanged("PeaSettings", ThreadOption.Publisher)]
        public void OnPeaSettingsChanged(object sender, StateChangedEventArgs e)
        {
            using (Tracer.TraceMethod(Level.Final, Namespace.TraceCategory, this, sender, e))
            {
                if (e != null)
                {
                    // Every PeaSettings state change marks the work item dirty, even when the new
                    // value equals the current one and the property setter skips the update.
                    this.PeaSettings = e.NewValue as PeaSettings;
                    PeaSetupWorkItem.IsDirty = true;
                }
            }
        }

        /// <summary>
        /// Published within the work item scope. The setup work item subscribes to this topic to
        /// perform the licence check.
        /// </summary>
        [EventPublication("topics://PeldeRel.Dokumentekorb.Workflow.PeaEnablingChanging", PublicationScope.WorkItem)]
        public event EventHandler<CancelEventArgs> OnPeaEnablingChanging;

        private bool FirePeaEnablingChanging()
        {
            EventHandler<CancelEventArgs> tempEvent = OnPeaEnablingChanging;
            // Cancel starts as false, so with no subscribers the method returns true and the
            // change is allowed.
            CancelEventArgs cancelArgs = new CancelEventArgs(false);

            if (tempEvent != null)
            {
                tempEvent(this, cancelArgs);
            }

            return !cancelArgs.Cancel;
        }
    }
}
