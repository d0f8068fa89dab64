/*
 * Runs document analysis on a fixed timer instead of relying on change notifications. The
 * constructor sets the interval. Start attaches the handler and starts the timer, which then fires
 * repeatedly until Stop is called.
 */
using Torderel.Framework.Diagnostics;
using System.Timers;

namespace PeldeRel.Pea.FileSystemWatcher.PlugIn.Business
{
  internal class DirectoryPoller : IDirectoryObserver
  {
    private DirectoryWorker DirWorker { get; set; }
    private System.Timers.Timer PollTimer { get; set; }
    private readonly object pollLock = new object();
    private bool pollingActive;

    public DirectoryPoller(DirectoryWorker directoryWorker)
    {
      Guard.ArgumentNotNull(directoryWorker, "directoryWorker");
      using (Tracer.TraceMethod(Namespace.TraceCategory, this))
      {
        DirWorker = directoryWorker;
        // PollingInterval is in seconds and defaults to 30 when unset, which gives 30 * 1000 =
        // 30000 ms.
        int intervall = (this.DirWorker?.Parameter?.PollingInterval ?? 30) * 1000;
        PollTimer = new System.Timers.Timer(intervall);
      }
    }

    public void Start()
    {
      using (Tracer.TraceMethod(Namespace.TraceCategory, this))
      {
        PollTimer.Elapsed -= new ElapsedEventHandler(PollTimerElapsed);
        PollTimer.Elapsed += new ElapsedEventHandler(PollTimerElapsed);
        lock (pollLock)
        {
          pollingActive = true;
          PollTimer.Start();
        }
      }
    }

    public void Stop()
    {
      using (Tracer.TraceMethod(Namespace.TraceCategory, this))
      {
        lock (pollLock)
        {
          pollingActive = false;
          PollTimer.Stop();
        }
      }
    }

    private void PollTimerElapsed(object sender, ElapsedEventArgs e)
    {
      using (Tracer.TraceMethod(Namespace.TraceCategory, this, sender, e))
      {
        // The timer is halted during the analysis so ticks don't pile up during a slow run. The
        // next interval counts from the end of the run.
        PollTimer.Stop();
        try
        {
          DirWorker.ProcessDocumentAnalysis();
        }
        finally
        {
          lock (pollLock)
          {
            if (pollingActive)
            {
              PollTimer.Start();
            }
          }
        }
      }
    }
  }
}
