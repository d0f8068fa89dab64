/*
 * Gives every model change notification by property expression, and a dispose pattern whose
 * IsDisposed flag derived classes build on.
 */
using Torderel.DocumentViewer.Utils;
using System;
using System.ComponentModel;
using System.Linq.Expressions;

namespace Torderel.DocumentViewer.Model
{
    public class ModelBase : INotifyPropertyChanged, IDisposable
    {
        #region Protected Properties

        protected bool IsDisposed { get; set; }

        #endregion Protected Properties

        #region Public Methods

        /// <summary>
        /// With no subscribers the name isn't even worked out. PropertyHelper extracts the name
        /// from the lambda, and a null name raises nothing.
        /// </summary>
        public void RaisePropertyChanged<TValue>(Expression<Func<TValue>> propertySelector)
        {
            if (PropertyChanged == null)
            {
                return;
            }

            var name = PropertyHelper.GetPropertyName(propertySelector);

            if (name != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        #endregion Public Methods

        #region Public Events

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion Public Events

        #region Protected Methods

        protected virtual void Dispose(bool disposing)
        {
            // Makes repeated disposal a no-op. Overrides call the base after their own cleanup, as
            // MarkerBase does.
            if (IsDisposed)
            {
                return;
            }

            IsDisposed = true;
        }

        #endregion Protected Methods

        #region Public Finalizer
        ~ModelBase()
        {
            // Passes false, so overrides skip managed cleanup when the garbage collector finalizes
            // the object.
            Dispose(false);
        }
        #endregion 
        #region Public IDispose
        public void Dispose()
        {
            Dispose(true);
            // After explicit disposal the finalizer has nothing left to do, so it is suppressed.
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
