/*
 * Starts document analysis whenever a file is created or renamed in the observed folder, and
 * offers a static check of whether change notifications arrive there at all. Start runs one
 * analysis for files already present and then enables notifications. Each notification turns
 * notifications off and runs the analysis, then turns them back on only if the folder still
 * exists; otherwise it stops the worker. A lock shared by the handler and Stop keeps the watcher
 * from being disposed while a handler runs.
 */
using Torderel.Framework.Diagnostics;
using System;
using System.IO;
using System.Threading;

namespace PeldeRel.Pea.FileSystemWatcher.PlugIn.Business
{
  /// <summary>
  /// Observes a directory and detects newly created files.
  /// </summary>
  public class DirectoryWatcher : IDirectoryObserver
  {
    private System.IO.FileSystemWatcher Fsw { get; set; }
    private DirectoryWorker DirectoryWorker { get; set; }
    /// <summary>
    /// Set by the test handler and read by the wait loop in TestDirectoryWatcher. Because it is
    /// static, concurrent checks share it.
    /// </summary>
    private static bool FswIsWorking { get; set; }

    private object lockFSW = new object();

    /// <summary>
    /// Initializes a new instance of the <see cref="DirectoryWatcher" /> class.
    /// </summary>
    /// <param name="directoryWorker">The directory worker.</param>
    public DirectoryWatcher(DirectoryWorker directoryWorker)
    {
      using (Tracer.TraceMethod(Namespace.TraceCategory, this))
      {
        this.DirectoryWorker = directoryWorker;
      }
    }

    /// <summary>
    /// Handles the testing of the FileSystemWatcher by detecting our Test file:
    /// "Test12345.tif-File" and sets the public working flag FswIsWorking to <c>true</c>. 
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="System.IO.FileSystemEventArgs" /> instance containing the event data.</param>
    private static void FswTestCreated(object sender, FileSystemEventArgs e)
    {
      using (Tracer.TraceMethod(Namespace.TraceCategory, null, sender, e))
      {
        FswIsWorking = true;
      }
    }

    /// <summary>
    /// Handles the created event by a newly gerated file.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="System.IO.FileSystemEventArgs" /> instance containing the event data.</param>
    private void FswCreated(object sender, FileSystemEventArgs e)
    {
      using (Tracer.TraceMethod(Namespace.TraceCategory, this, sender, e))
      {
        // Events can arrive on several threads. The lock lets only one analysis run at a time and
        // keeps Stop from disposing Fsw meanwhile.
        lock (lockFSW)
        {
          this.Fsw.EnableRaisingEvents = false;
          this.DirectoryWorker.ProcessDocumentAnalysis();

          // If the folder was removed or has become unreachable, notifications stay off and the
          // worker is stopped.
          if (IsImportFolderAvailable()) { this.Fsw.EnableRaisingEvents = true; return; }

          this.DirectoryWorker.Stop();
        }
      }
    }

    /// <summary>
    /// Gets a value indicating whether the import folder is available.
    /// </summary>
    /// <returns>
    /// True if import folder is existing; otherwuse false
    /// </returns>
    private bool IsImportFolderAvailable()
    {
      // Returns false when Fsw is null, the path is blank, or the directory no longer exists.
      return this.Fsw != null &&
             !string.IsNullOrWhiteSpace(this.Fsw.Path) &&
             Directory.Exists(this.Fsw.Path);
    }

    /// <summary>
    /// Tests if the FileSystemWatcher-Plugin is Working properly (Not a Class-Test, but a Plugin-Test)
    /// </summary>
    /// <param name="observedDirectory">Name of the observed directory.</param>
    /// <returns>
    /// Return <c>true</c> if plugin is Working properly.
    /// </returns>
    public static bool TestDirectoryWatcher(string observedDirectory)
    {
      using (var methodtrace = Tracer.TraceMethod(Namespace.TraceCategory, null, observedDirectory))
      {
        // The flag is reset first so that an earlier successful check can't make this one pass.
        FswIsWorking = false;

        using (var testFsw = new System.IO.FileSystemWatcher())
        {
          try
          {
            testFsw.NotifyFilter = NotifyFilters.FileName;
            testFsw.Path = observedDirectory;
            testFsw.IncludeSubdirectories = true;
            testFsw.Created += FswTestCreated;
            testFsw.EnableRaisingEvents = true;

            string fileName = Path.Combine(observedDirectory, "Test12345.tif");
            // Close releases the handle at once so the file can be deleted after the wait.
            File.Create(fileName).Close();

            var watch = DateTime.Now;
            // Checks every 100 ms, for up to about 5 seconds, whether the Created event has set
            // the flag.
            while (!FswIsWorking && DateTime.Now.Subtract(watch).Seconds < 5)
            {
              Thread.Sleep(100);
            }

            testFsw.EnableRaisingEvents = false;
            testFsw.Created -= FswTestCreated;
            File.Delete(fileName);
          }
          catch (Exception ex)
          {
            // A failure, for example a path the watcher can't use, is traced, and the method
            // returns the flag as it stands.
            Tracer.Error(Namespace.TraceCategory, ex);
          }
        }

        methodtrace.SetMethodReturnValue(FswIsWorking);
        return FswIsWorking;
      }
    }

    #region IDirectoryObserver Members

    /// <summary>
    /// Starts this instance.
    /// </summary>
    public void Start()
    {
      using (Tracer.TraceMethod(Namespace.TraceCategory, this))
      {
        // An existing watcher means Start already ran, so a repeated call does nothing.
        if (this.Fsw != null) { return; }

        this.Fsw = new System.IO.FileSystemWatcher();
        try
        {
          this.Fsw.NotifyFilter = NotifyFilters.FileName;
          this.Fsw.Path = this.DirectoryWorker.Parameter.ObservedDirectory;
          // Subfolders are watched only when ObserveSubDirectories is true; null counts as false.
          this.Fsw.IncludeSubdirectories = this.DirectoryWorker.Parameter.ObserveSubDirectories ?? false;
          this.Fsw.Created += FswCreated;
          // Renames are handled like creations, so renaming a file in the folder also triggers
          // analysis.
          this.Fsw.Renamed += FswCreated;
        }
        catch (Exception ex)
        {
          Tracer.Error(Namespace.TraceCategory, ex);
          // On a configuration error, no analysis runs and notifications are not enabled.
          this.Fsw.Dispose();
          this.Fsw = null;
          return;
        }

        // Files already in the folder raise no Created event, so they are analysed once here,
        // before notifications are enabled.
        this.DirectoryWorker.ProcessDocumentAnalysis();

        if (IsImportFolderAvailable()) { this.Fsw.EnableRaisingEvents = true; return; }

        this.DirectoryWorker.Stop();
      }
    }

    /// <summary>
    /// Stops this instance.
    /// </summary>
    public void Stop()
    {
      // Stop uses the same lock as FswCreated, so it waits for a running analysis to finish before
      // disposing.
      lock (lockFSW)
      {
        // ReSharper disable once UseNullPropagation
        if (this.Fsw == null) { return; }

        this.Fsw.EnableRaisingEvents = false;
        this.Fsw.Created -= FswCreated;
        this.Fsw.Renamed -= FswCreated;
        this.Fsw.Dispose();
        // Clearing the field lets a later Start build a new watcher.
        this.Fsw = null;
      }
    }

    #endregion
  }
}
