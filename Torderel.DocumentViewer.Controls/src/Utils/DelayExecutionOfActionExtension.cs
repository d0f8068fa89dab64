/*
 * Holds back one action while a block is in place and runs it when the block is lifted. The flag
 * and the pending action are static and shared by every action, and the action that Block or
 * Unblock is called on is not used.
 */
using System;

namespace Torderel.DocumentViewer.Controls.Utils
{
    public static class DelayExecutionOfActionExtension
    {
        private static bool _delayExecution = false;
        private static Action _requestedActionToExecute;

        public static void BlockExecutionRequest(this Action action)
        {
            _delayExecution = true;
        }

        public static void UnblockExecutionRequest(this Action action)
        {
            if (_requestedActionToExecute != null)
            {
                _requestedActionToExecute();
                _requestedActionToExecute = null;
            }

            _delayExecution = false;
        }

        public static void RequestExecution(this Action action)
        {
            if (!_delayExecution)
            {
                action();
            }
            else
            {
                // A later request replaces an earlier one, so only the most recent runs on
                // unblock.
                _requestedActionToExecute = action;
            }
        }
    }
}
