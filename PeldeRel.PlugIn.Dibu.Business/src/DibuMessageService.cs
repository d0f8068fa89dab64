/*
 * Shows any exception to the user by passing it with its work item to the framework's
 * ExceptionInfo.ShowException, with null as the third argument.
 */
using System;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.PlugIn.Dibu.Business
{
    [Service(typeof(IDibuMessageService))]
    public class DibuMessageService : IDibuMessageService
    {
        public void ShowException(WorkItem workItem, Exception ex)
        {
            ExceptionInfo.ShowException(workItem, ex, null);
        }
    }
}
