/*
 * Holds a retention time span and its start date as text, plus nullable flags for whether the span
 * is empty or editable, and raises PropertyChanged so a bound view refreshes. Each property is
 * tied to a key in the shared state collection, and its StateChanged handler copies new shared
 * values in on the user-interface thread. UpdateTimeSpan goes the other way: it writes the local
 * span back to state and marks the work item dirty. GetStartDate sets the empty flag from the span
 * text and then has the work item derive the date.
 */
using System;
using System.ComponentModel;
using PeldeRel.Pea.Client.Base.InternalInterface.Workflow;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.EventModel;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.StateModel;

namespace PeldeRel.Pea.Client.Base.Presentation
{
    /// <summary>
    /// PEA configure controller that handles settings configuration.
    /// </summary>
    public sealed class SettingsPeaConfigureController : Controller, INotifyPropertyChanged
    {
        private string startDate;
        /// <summary>
        /// Cache for the work item cast, filled on first access through ConfigureWorkItem.
        /// </summary>
        private IPeaConfigureWorkItem configureWorkItem;
        private bool? isTimeSpanNull;
        private bool? isTimeSpanEditable;
        private string timeSpan;

        #region [ Events ]

        /// <summary>
        /// Sucht nach Änderungen von Properties.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region [ Methods ]

        /// <summary>
        /// Informiert, falls sich der Wert einer Property ändert.
        /// </summary>
        /// <param name="propertyName">
        /// Name der Property, deren Wert sich geändert hat.
        /// </param>
        private void NotifyPropertyChanged(string propertyName)
        {
            using (Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this, propertyName))
            {
                // Copying the delegate first means a subscriber removed on another thread between
                // the null check and the call cannot cause a null invocation.
                var handler = this.PropertyChanged;

                handler?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        #region [ Properties ]

        /// <summary>
        /// Liefert die ConfigureWorkItem
        /// </summary>
        private IPeaConfigureWorkItem ConfigureWorkItem
        {
            get
            {
                // The first read casts WorkItem and stores the result, and later reads reuse it.
                // If the cast yields null, nothing is cached and the cast is tried again on the
                // next read. UpdateTimeSpan and GetStartDate use the result without a check, so
                // WorkItem must implement IPeaConfigureWorkItem before they run.
                return this.configureWorkItem ?? (this.configureWorkItem = this.WorkItem as IPeaConfigureWorkItem);
            }
        }

        #endregion

        #region [ Public Properties ]

        /// <summary>
        /// Gets or sets the TimeSpan value in State collection.
        /// </summary>
        [State("TimeSpan")]
        public string TimeSpan
        {
            get
            {
                return this.timeSpan;
            }
            set
            {
                // Notifying only on a real change keeps repeated identical writes, such as a state
                // echo of the same text, from raising PropertyChanged again.
                if (this.timeSpan != value)
                {
                    this.timeSpan = value;
                    this.NotifyPropertyChanged("TimeSpan");
                }
            }
        }

        #endregion

        #region [ Event Handlers ]

        /// <summary>
        /// Called if the TimeSpan value has been changed.
        /// </summary>
        [StateChanged("TimeSpan", ThreadOption.UserInterface)]
        public void OnTimeSpanChanged(object sender, StateChangedEventArgs e)
        {
            using (Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this, sender, e))
            {
                if (e != null)
                {
                    // A null NewValue casts to a null string and clears the span. A non-string
                    // value throws InvalidCastException.
                    this.TimeSpan = (string)e.NewValue;
                }
            }
        }

        #endregion

        #region [ Public Properties ]

        /// <summary>
        /// Gets or sets the StartDate value in State collection.
        /// </summary>
        [State("StartDate")]
        public string StartDate
        {
            get
            {
                return this.startDate;
            }
            set
            {
                if (this.startDate != value)
                {
                    this.startDate = value;
                    this.NotifyPropertyChanged("StartDate");
                }
            }
        }

        #endregion

        #region [ Event Handlers ]

        /// <summary>
        /// Called if the StartDate value has been changed.
        /// </summary>
        [StateChanged("StartDate", ThreadOption.UserInterface)]
        public void OnStartDateChanged(object sender, StateChangedEventArgs e)
        {
            using (Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this, sender, e))
            {
                if (e != null)
                {
                    // Same copy-in as the time span handler: the setter's equality check absorbs
                    // values that are already current.
                    this.StartDate = (string)e.NewValue;
                }
            }
        }

        #endregion

        #region [ Public Properties ]

        /// <summary>
        /// Gets or sets the IsTimeSpanNull value in State collection.
        /// </summary>
        [State("IsTimeSpanNull")]
        public bool? IsTimeSpanNull
        {
            get
            {
                return this.isTimeSpanNull;
            }
            set
            {
                // Lifted nullable comparison: null to false counts as a change, while false to
                // false does not.
                if (this.isTimeSpanNull != value)
                {
                    this.isTimeSpanNull = value;
                    this.NotifyPropertyChanged("IsTimeSpanNull");
                }
            }
        }

        #endregion

        #region [ Event Handlers ]

        /// <summary>
        /// Called if the IsTimeSpanNull value has been changed.
        /// </summary>
        [StateChanged("IsTimeSpanNull", ThreadOption.UserInterface)]
        public void OnIsTimeSpanNullChanged(object sender, StateChangedEventArgs e)
        {
            using (Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this, sender, e))
            {
                // A null NewValue is skipped, so this handler never resets the flag to null. The
                // unboxing cast requires a bool.
                if (e?.NewValue != null)
                {
                    this.IsTimeSpanNull = (bool)e.NewValue;
                }
            }
        }

        #endregion

        #region [ Properties ]

        /// <summary>
        /// Gets or sets the IsTimeSpanEditable value in State collection.
        /// </summary>
        [State("IsTimeSpanEditable")]
        public bool? IsTimeSpanEditable
        {
            get
            {
                return this.isTimeSpanEditable;
            }
            set
            {
                // As with IsTimeSpanNull, null and false differ here, so a change from null to
                // false notifies.
                if (this.isTimeSpanEditable != value)
                {
                    this.isTimeSpanEditable = value;
                    this.NotifyPropertyChanged("IsTimeSpanEditable");
                }
            }
        }

        #endregion

        #region [ Event Handlers ]

        /// <summary>
        /// Called if the IsTimeSpanEditable value has been changed.
        /// </summary>
        [StateChanged("IsTimeSpanEditable", ThreadOption.UserInterface)]
        public void OnIsTimeSpanEditableChanged(object sender, StateChangedEventArgs e)
        {
            // Null values are ignored, and any non-bool value throws on unboxing.
            if (e?.NewValue != null)
            {
                this.IsTimeSpanEditable = (bool)e.NewValue;
            }
        }

        #endregion

        #region [ Public Methods ]

        /// <summary>
        /// Update TimeSpan Field
        /// </summary>
        public void UpdateTimeSpan()
        {
            // Writes to the same key that the State attribute binds, so shared state matches what
            // the view entered. IsDirty then marks the settings as changed.
            this.State["TimeSpan"] = this.TimeSpan;
            this.ConfigureWorkItem.IsDirty = true;
        }

        /// <summary>
        /// Get Start Date from Timespan 
        /// </summary>
        public string GetStartDate()
        {
            // Null or empty text short-circuits before parsing and counts as empty, so "" gives
            // true. Otherwise Convert.ToInt32 parses the text: "0" gives true and "30" gives
            // false. Non-numeric text throws FormatException, and values outside the Int32 range
            // throw OverflowException, both before the flag changes.
            if (string.IsNullOrEmpty(this.TimeSpan) || Convert.ToInt32(this.TimeSpan) == 0)
            {
                this.IsTimeSpanNull = true;
            }
            else
            {
                this.IsTimeSpanNull = false;
            }

            // The flag is settled before the work item computes the date from the raw span text.
            // The returned string is handed to the caller and is not stored in StartDate here.
            return this.ConfigureWorkItem.GetStartDate(this.TimeSpan);
        }

        #endregion
    }
}
