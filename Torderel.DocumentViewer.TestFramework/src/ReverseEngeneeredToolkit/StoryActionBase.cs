/*
 * Runs test actions and records any exception they throw instead of letting it fail the test, then
 * asserts on that record. Each method returns the same instance so calls chain, and the asserts
 * see every exception caught by earlier calls on it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace Torderel.DocumentViewer.TestFramework.ReverseEngeneeredToolkit
{
    /// <summary>
    /// error handling class for test actions
    /// </summary>
    public class StoryActionBase
    {
        /// <summary>
        /// list of occured exceptions
        /// </summary>
        private readonly List<Exception> exceptions = new List<Exception>();

        public StoryActionBase CatchOccuredException(Action action)
        {
            try
            {
                action();
            }
            catch (Exception exception)
            {
                this.exceptions.Add(exception);
            }

            return this;
        }

        public StoryActionBase Then_No_Exception_Is_Occured()
        {
            Assert.IsTrue(this.exceptions.Count == 0);
            return this;
        }

        public StoryActionBase Then_An_Exception_Occurs_Of_Type<T>()
        {
            // The type must match exactly, so an exception of a subclass of T does not count.
            Assert.IsTrue(this.exceptions.Any(x => x.GetType() == typeof(T)));
            return this;
        }
    }
}
