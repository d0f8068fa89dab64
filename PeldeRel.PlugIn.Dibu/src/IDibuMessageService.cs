namespace PeldeRel.PlugIn.Dibu
{
    using System;
    using Torderel.Framework.WorkItemModel;

    /// <summary>Shows an exception of a DIBU work item.</summary>
    public interface IDibuMessageService
    {
        void ShowException(WorkItem workItem, Exception ex);
    }
}
