namespace PeldeRel.Configuration.Interface.Waiting
{
    using Torderel.Framework.PresentationModel;

    /// <summary>The configuration tool's service that makes a progress display for a work item.</summary>
    public interface IWaitingManager
    {
        IWaitingProgress AddNewWaitingProgress(UIWorkItem workItem);
    }
}
