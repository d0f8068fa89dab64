/*
 * Ties one observer's membership in a shared observer list to the lifetime of a disposable handle.
 * The constructor adds the observer to the list it is given, and Dispose removes it again, so the
 * holder unsubscribes by disposing the handle. The list is kept by reference, so its owner sees
 * the addition and removal directly.
 */
using System;
using System.Collections.Generic;
using Torderel.Framework.Diagnostics;

namespace PeldeRel.Migration.Wizard.Workflow
{
    /// <summary>
    /// Subscriber for entity updates.
    /// </summary>
    /// <typeparam name="TReport">Type of the entity.</typeparam>
    internal class ReportSubscriber<TReport> : IDisposable
    {
        private readonly IList<IObserver<TReport>> _observers;
        private readonly IObserver<TReport> _observer;

        /// <summary>
        /// Initializes a new instance of the <see cref="ReportSubscriber{T}"/> class.
        /// </summary>
        /// <param name="observers">Collection of observers.</param>
        /// <param name="observer">Current observer to add to the collection.</param>
        internal ReportSubscriber(IList<IObserver<TReport>> observers, IObserver<TReport> observer)
        {
            Guard.ArgumentNotNull(observers, nameof(observers));
            Guard.ArgumentNotNull(observer, nameof(observer));

            _observers = observers;
            _observer = observer;
            // Adding happens in the constructor, so creating the subscriber is the subscription
            // itself.
            _observers.Add(_observer);
        }

        /// <summary>
        /// Disposes all references to current entity.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if(disposing)
            {
                // Dispose(false) leaves the list alone. The observer is removed only on an
                // explicit Dispose.
                _observers.Remove(_observer);
            }
        }

        /// <inheritdoc/>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
