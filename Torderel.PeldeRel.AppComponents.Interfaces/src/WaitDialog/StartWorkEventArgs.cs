/*
 * Arguments of IWaitDialogInSameThread.StartWork: the parameter the caller gave the wait dialog for its work.
 */
using System;

namespace Torderel.PeldeRel.AppComponents.Interfaces.WaitDialog
{
    public class StartWorkEventArgs : EventArgs
    {
        public StartWorkEventArgs(object argument)
        {
            this.Argument = argument;
        }

        public object Argument { get; }
    }
}
