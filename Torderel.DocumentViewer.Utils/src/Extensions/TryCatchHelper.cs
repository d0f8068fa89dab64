/*
 * Runs an action and passes any exception to a handler. A null tryAction throws
 * ArgumentNullException, and a null handler swallows every exception, fatal types included.
 */
using System;

namespace Torderel.DocumentViewer.Utils.Extensions
{
    public static class TryCatchHelper
    {
        public static void TryCatch(this Action tryAction, Action<Exception> catchAction)
        {
            if (tryAction == null)
            {
                throw new ArgumentNullException(nameof(tryAction));
            }

            try
            {
                tryAction();
            }
            catch (Exception ex)
            {
                catchAction?.Invoke(ex);
            }
        }
    }
}
