/*
 * Adds an observer to a caller-supplied observer list and keeps it there until this object is
 * disposed, so the object acts as the unsubscribe handle for one subscription. The list is held by
 * reference, so the add and the later remove act on the owner's list itself.
 */
using Torderel.Framework.Diagnostics;
using System;
using System.Collections.Generic;

namespace PeldeRel.Migration.Wizard.Export.Workflow
{
    /// <summary>
    /// Class that is used to subscribe a report observer to a subject.
    /// </summary>
    /// <typeparam name="TReport">Type of the report object.</typeparam>
    internal class ReportSubscriber<TReport> : IDisposable
    {
        #region fields

        private readonly IList<IObserver<TReport>> _observers;
        private readonly IObserver<TReport> _observer;

        #endregion

        #region constructors

        /// <summary>
        /// Initializes an instance of the <see cref="ReportSubscriber{TReport}"/> class with the specified parameters.
        /// </summary>
        /// <param name="observers">The observers to subscribe to.</param>
        /// <param name="observer">The observer.</param>
        internal ReportSubscriber(IList<IObserver<TReport>> observers, IObserver<TReport> observer)
        {
            Guard.ArgumentNotNull(observers, "observers");
            Guard.ArgumentNotNull(observer, "observer");

            _observers = observers;
            _observer = observer;
            // The observer is registered as soon as the object exists. Creating two subscribers
            // for the same observer adds it twice.
            _observers.Add(_observer);
        }

        #endregion

        #region IDisposable members

        /// <summary>
        /// Disposes all resources of the object.
        /// </summary>
        /// <param name="disposing">Boolean value indicating whether Dispose() or the finalizer caused this method to be calld.
        /// True in case of Dispose().</param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Removes the first matching entry only, so after a duplicate registration one
                // copy stays in the list until its own subscriber is disposed.
                _observers.Remove(_observer);
            }
        }

        /// <summary>
        /// Disposes all resources of the object.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
