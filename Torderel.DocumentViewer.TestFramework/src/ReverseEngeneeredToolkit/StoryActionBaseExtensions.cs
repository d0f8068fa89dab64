/*
 * Lets a test run an action inside a fluent chain while keeping the concrete StoryActionBase
 * subtype for the calls that follow.
 */
using System;

namespace Torderel.DocumentViewer.TestFramework.ReverseEngeneeredToolkit
{
    public static class StoryActionBaseExtensions
    {
        /// <summary>
        /// executes action and allows further method calls
        /// </summary>
        /// <typeparam name="T">Initial type</typeparam>
        /// <param name="self">this</param>
        /// <param name="action">action to execute</param>
        public static T ExecuteCurrentContext<T>(this T self, Action action) where T : StoryActionBase
        {
            // Exceptions are not caught here, so they propagate and fail the test.
            action();
            return self;
        }
    }
}
