namespace PeldeRel.Configuration.Interface.Waiting
{
    using System;

    /// <summary>A progress display of the configuration tool: shown over an owner while a worker reports its steps,
    /// raising Canceled when the user asks to stop; closed when the work is done.</summary>
    public interface IWaitingProgress : IProgress, IDisposable
    {
        event EventHandler Canceled;

        void Show(object owner);

        void Close();
    }
}
