/*
 * Holds an exception taken from shared WorkItem state, exposes its message and a presence flag for
 * binding, and shows it in the framework's exception dialog on request. The view must call
 * Initalize first: it reads the entry under the error state key and keeps it only if it is an
 * Exception. ExecuteAction then acts only on "ShowException", and only when an exception was
 * found.
 */
namespace PeldeRel.Migration.CustomFieldMapper.Presentation
{
    using PeldeRel.Migration.CustomFieldMapper;
    using Torderel.Framework.Diagnostics;
    using Torderel.Framework.PresentationModel;
    using Torderel.Framework.ResourceDataModel;

    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// This controller controlls the <see cref="ErrorView"/> and manages the data that is shown within it.
    /// </summary>
    public class ErrorViewController : Controller, INotifyPropertyChanged
    {
        /// <summary>
        /// This field holds the resource manager instance.
        /// </summary>
        private IResourceDataManager _resourceDataManager;

        /// <summary>
        /// Gets or sets the error that occured.
        /// </summary>
        /// <value>The error.</value>
        private Exception ErrorException { get; set; }

        /// <summary>
        /// Gets the resource manager instance.
        /// </summary>
        /// <value>The resource data manager instance.</value>
        private IResourceDataManager ResourceDataManager => this._resourceDataManager ?? (this._resourceDataManager = this.WorkItem.Services.Get<IResourceDataManager>(throwException: true));

        /// <summary>
        /// Gets the error text.
        /// </summary>
        /// <value>The error text.</value>
        public string ErrorText => this.ErrorException?.Message;

        /// <summary>
        /// Gets a value indicating whether the <see cref="ErrorException"/> is exists.
        /// </summary>
        /// <value><c>true</c> if an exception occured; otherwise <c>false</c>.</value>
        public bool IsException => this.ErrorException != null;

        /// <summary>
        /// This method has to be triggered by the view.
        /// </summary>
        public void Initalize()
        {
            // Try to get exception information from work item state.
            this.ErrorException = this.State["PeldeRel.Migration.CustomFieldMapper.StateKeys.Error"] as Exception;
            // A missing or non-Exception entry leaves ErrorException null, so ErrorText is null
            // and IsException false.
            this.FirePropertyChanged("ErrorException");
            // ErrorText and IsException are computed from ErrorException and have no setters, so
            // they must be announced here or bound controls keep stale values.
            this.FirePropertyChanged("ErrorText");
            this.FirePropertyChanged("IsException");
        }

        /// <inheritdoc />
        public void ExecuteAction(string actionKey, object parameter)
        {
            // Any other key, or this key with no exception stored, does nothing; the resource
            // manager is first fetched from WorkItem services here, and that lookup throws if the
            // service is missing.
            if (actionKey == "ShowException" && this.IsException)
            {
                // Display user messge.
                ExceptionInfo.ShowException(
                    productName: this.ResourceDataManager.Get<string>(key: "ApplicationName"),
                    exception: this.ErrorException);
            }
        }

        /// <inheritdoc />
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// This method fires the PropertyChanged event.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        protected virtual void FirePropertyChanged([CallerMemberName] string propertyName = null) => this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
