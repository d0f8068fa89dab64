/*
 * Runs the folder-watching helper as a single instance. Main builds the program with the raw
 * arguments. Start then takes a session-local named mutex, turns the arguments into a parameter
 * object, honours and removes a recent stop flag in the observed folder, and optionally arms a
 * timer that watches the parent process. Last, it hands the parameters to a work item taken from a
 * plug-in. The plug-in is loaded on first access to the work-item property, and the work-item
 * manager service is fetched once and cached. The timer and Start share the parsed parameters, and
 * the timer stops the work item once the parent is gone.
 */
namespace PeldeRel.Pea.FileSystemWatcher
{
  using System;
  using System.Collections.Generic;
  using System.Diagnostics;
  using System.IO;
  using System.Threading;

  using PeldeRel.Pea.FileSystemWatcher.Interface;
  using Torderel.Framework.ApplicationModel;
  using Torderel.Framework.ConfigurationModel;
  using Torderel.Framework.Diagnostics;
  using Torderel.Framework.PlugInModel;
  using Torderel.Framework.WorkItemModel;

  using Timer = System.Timers.Timer;

  internal sealed class Namespace
  {
    /// <summary>
    /// Holds the type's namespace string, so every trace call in this file logs under one category
    /// that follows the namespace if it is renamed.
    /// </summary>
    public static string TraceCategory = typeof(Namespace).Namespace;
  }

  /// <summary>
  /// Keeps the parsed parameters, the parent timer and the lazily created plug-in work item as
  /// instance state shared by Start and the timer callback. The root is a UI work item: the plug-in's analyse manager
  /// (053) asks for one.
  /// </summary>
  internal class Program : Application<Torderel.Framework.PresentationModel.UIWorkItem>
  {
    #region public methods

    private static void Main(string[] args)
    {
      using (Tracer.TraceMethod(Level.Root, Namespace.TraceCategory, null, args))
      {
        // The configuration profile and the raw arguments are set before Run, because Start later
        // reads CommandLineArgs from this instance.
        var program = new Program
        {
          ConfigurationProfile = new AppConfigProfile(),
          CommandLineArgs = args
        };
        program.Run();
      }
    }

    #endregion

    #region private methods

    /// <summary>
    /// Turns "-name:value" arguments into a parameter object. An empty collection gives null. An
    /// argument without a colon, or with an unknown name, is skipped. A repeated name keeps its
    /// last value.
    /// </summary>
    private FileSystemWatcherParameter ParseArgs(ICollection<string> args)
    {
      using (Tracer.TraceMethod(Level.Root, Namespace.TraceCategory, null, args))
      {
        if (args.Count < 1)
        {
          return null;
        }

        var parameter = new FileSystemWatcherParameter();
        foreach (var arg in args)
        {
          // Splitting into at most two parts keeps every later colon in the value, so
          // "-observeddirectory:C:\In" yields the name "-observeddirectory" and the value "C:\In".
          var strings = arg.Split(new [] { ':' }, 2);
          if (strings.Length == 2)
          {
            // Only the name is lowered, so names match regardless of case while values keep their
            // case.
            switch (strings[0].ToLowerInvariant())
            {
              case CommandLineArguments.ObservedDirectory:
                parameter.ObservedDirectory = strings[1];
                break;

              case CommandLineArguments.ExcludedFileTypes:
                parameter.ExcludedFileTypes = strings[1];
                break;

              case CommandLineArguments.IncludedFileTypes:
                parameter.IncludedFileTypes = strings[1];
                break;

              case CommandLineArguments.FileMasks:
                parameter.IncludedFileTypes = strings[1].Replace('&', ';');
                break;

              case CommandLineArguments.RecognitionCategory:
                parameter.RecognitionCategory = strings[1];
                break;

              case CommandLineArguments.PreProcessor:
                parameter.PreProcessor = strings[1];
                break;

              case CommandLineArguments.PreProcessorBreakOnError:
                // Boolean and integer values go through Convert, so text such as "yes" or "10s"
                // throws a FormatException out of this method.
                parameter.PreProcessorBreakOnError = Convert.ToBoolean(strings[1]);
                break;

              case CommandLineArguments.Validator:
                parameter.Validator = strings[1];
                break;

              case CommandLineArguments.ValidatorBreakOnError:
                parameter.ValidatorBreakOnError = Convert.ToBoolean(strings[1]);
                break;

              case CommandLineArguments.Listener:
                parameter.Listener = strings[1];
                break;

              case CommandLineArguments.ListenerBreakOnError:
                parameter.ListenerBreakOnError = Convert.ToBoolean(strings[1]);
                break;

              case CommandLineArguments.Username:
                parameter.UserName = strings[1];
                break;

              case CommandLineArguments.DatabaseFilename:
                parameter.DatabaseFilename = strings[1];
                break;

              case CommandLineArguments.MinFileAgeBeforeAnalyzing:
                parameter.MinFileAgeInSeconds = Convert.ToInt32(strings[1]);
                break;
              
              case CommandLineArguments.MaxTriesBeforeBlacklisting:
                parameter.MaxTriesBeforeBlacklisting = Convert.ToInt32(strings[1]);
                break;

              case CommandLineArguments.MaxWaitTimeAfterFailure:
                parameter.MaxWaitTimeAfterFailure = Convert.ToInt32(strings[1]);
                break;

              case CommandLineArguments.WaitTimeAfterFailure:
                parameter.WaitTimeAfterFailure = Convert.ToInt32(strings[1]);
                break;

              case CommandLineArguments.WaitTimeBetweenDocuments:
                parameter.WaitTimeBetweenDocuments = Convert.ToInt32(strings[1]);
                break;

              case CommandLineArguments.ObserveSubDirectories:
                parameter.ObserveSubDirectories = Convert.ToBoolean(strings[1]);
                break;

              case CommandLineArguments.ExcludedSubDirectories:
                parameter.ExcludedSubDirectories = strings[1];
                break;

              case CommandLineArguments.DeleteEmptySubDirectories:
                parameter.DeleteEmptySubDirectories = Convert.ToBoolean(strings[1]);
                break;

              case CommandLineArguments.MinSubDirectoryAgeForDeleting:
                // This option name differs from the property it fills.
                parameter.TimeToDeleteEmptySubDirectories = Convert.ToInt32(strings[1]);
                break;

              case CommandLineArguments.ForcePolling:
                parameter.ForcePolling = Convert.ToBoolean(strings[1]);
                break;

              case CommandLineArguments.PollingInterval:
                parameter.PollingInterval = Convert.ToInt32(strings[1]);
                break;

              case CommandLineArguments.SplitTiffs:
                parameter.SplitTiffs = Convert.ToBoolean(strings[1]);
                break;

              case CommandLineArguments.CreateContainers:
                parameter.CreateContainers = Convert.ToBoolean(strings[1]);
                break;

              case CommandLineArguments.ParentProcessId:
                parameter.ParentProcessId = Convert.ToInt32(strings[1]);
                break;
              
              case CommandLineArguments.ParentCheckInterval:
                parameter.ParentCheckInterval = Convert.ToInt32(strings[1]);
                break;

              case CommandLineArguments.DocumentCurrentDate:
                parameter.DocumentCurrentDate = strings[1];
                break;

              case CommandLineArguments.DocumentMaxTimeSpan:
                parameter.DocumentMaxTimeSpan = Convert.ToInt32(strings[1]);
                break;

              case CommandLineArguments.AnalyseFileTypes:
                parameter.AnalyseFileTypes = strings[1];
                break;
            }
          }
        }

        return parameter;
      }
    }

    protected override void Start()
    {
      using (Tracer.TraceMethod(Level.Root, Namespace.TraceCategory, this))
      {
        bool isNewInstance;
        // The named mutex in the session-local namespace reports through isNewInstance whether
        // another process already created it. It is released when this using block ends, so the
        // check covers only the time Start runs.
        using (new Mutex(false, "Local\\FileSystemWatcherMutex", out isNewInstance))
        {
          if (!isNewInstance)
          {
            Tracer.Error(Namespace.TraceCategory, "One instance of FileSystemWatcher is already running. Exit.");
            return;
          }

          this.FileSystemWatcherParameter = this.ParseArgs(this.CommandLineArgs);
          if (this.FileSystemWatcherParameter == null || this.FileSystemWatcherParameter.ObservedDirectory == null)
          {
            Tracer.Error(Namespace.TraceCategory, "No observed directory given. Exit.");
            return;
          }

          // The stop flag always sits directly in the observed directory, so its path can only be
          // built after parsing.
          this.FileSystemWatcherParameter.StopFile = Path.Combine(
              this.FileSystemWatcherParameter.ObservedDirectory,
              "StopFileSystemWatcher.flg");
          // The flag is checked first and then deleted whether fresh or stale. An old flag
          // therefore never blocks later starts, and a fresh one stops only this start.
          var forceShutdown = this.ForceShutdown(this.FileSystemWatcherParameter.StopFile);
          this.DeleteStopFlag(this.FileSystemWatcherParameter.StopFile);
         
          if (forceShutdown)
          {
            Tracer.Information(Namespace.TraceCategory, "Stop FileSystemWatcher because stop flag was found");
            return;
          }

          // The timer is armed before the work item starts; its callback reaches the work item
          // through the same lazy property.
          var workItem = this.FileSystemWatcherWorkItem;
          this.StartParentObservation();

          workItem.Start(this.FileSystemWatcherParameter);
        }
      }
    }

    /// <summary>
    /// Returns true only when the flag exists and was last accessed less than ten seconds ago. A
    /// flag touched 4 seconds ago gives true; one touched 15 seconds ago gives false. File errors
    /// are logged as warnings and give false.
    /// </summary>
    private bool ForceShutdown(string stopFile)
    {
      using (Tracer.TraceMethod(Level.Root, Namespace.TraceCategory, this))
      {
        try
        {
          if (File.Exists(stopFile))
          {
            var lastAccessTime = File.GetLastAccessTime(stopFile);
            Tracer.Information(Namespace.TraceCategory, "Found stop flag -> Last access time: {0}", lastAccessTime);

            // Both sides are local time, since GetLastAccessTime returns local time.
            if ((DateTime.Now - lastAccessTime) < new TimeSpan(0, 0, 0, 10))
            {
              Tracer.Information(Namespace.TraceCategory, "Stop flag is new -> stop FileSystemWatcher");
              return true;
            }
          }
        }
        catch (Exception ex)
        {
          Tracer.Warning(Namespace.TraceCategory, ex);
        }

        return false;
      }
    }

    /// <summary>
    /// Errors while deleting are logged as warnings and swallowed, so startup goes on even if the
    /// flag cannot be removed.
    /// </summary>
    private void DeleteStopFlag(string stopFile)
    {
      using (Tracer.TraceMethod(Level.Root, Namespace.TraceCategory, this))
      {
        try
        {
          if (File.Exists(stopFile))
          {
            Tracer.Information(Namespace.TraceCategory, "Delete stop flag");
            File.Delete(stopFile);
          }
        }
        catch (Exception ex)
        {
          Tracer.Warning(Namespace.TraceCategory, ex);
        }
      }
    }

    private void StartParentObservation()
    {
      using (Tracer.TraceMethod(Level.Root, Namespace.TraceCategory, this))
      {
        // A lifted comparison with null is false, so a null id or interval does not take this
        // exit; only values below 1 do.
        if (this.FileSystemWatcherParameter.ParentProcessId < 1 || this.FileSystemWatcherParameter.ParentCheckInterval < 1)
        {
          Tracer.Information(Namespace.TraceCategory, "No parent observation started");
          return;
        }

        // The interval is in seconds: 30 gives a 30000 ms timer, and a null interval falls back to
        // 30. The timer repeats until stopped.
        this.ParentObservationTimer = new Timer((this.FileSystemWatcherParameter.ParentCheckInterval ?? 30) * 1000);
        this.ParentObservationTimer.Elapsed += this.ParentObservationTimerElapsed;
        this.ParentObservationTimer.Start();
      }
    }

    /// <summary>
    /// Runs on a thread-pool thread at each tick. GetProcessById throws when no process with that
    /// id is running. Any exception here is taken as the parent having ended, so the work item is
    /// stopped and further ticks end.
    /// </summary>
    private void ParentObservationTimerElapsed(object sender, System.Timers.ElapsedEventArgs e)
    {
      using (Tracer.TraceMethod(Level.Root, Namespace.TraceCategory, this, sender, e))
      {
        try
        {
          // Released at once: Mono keeps answering for a pid whose Process is still held, after it ended.
          Process.GetProcessById(this.FileSystemWatcherParameter.ParentProcessId ?? 0).Dispose();
        }
        catch (Exception)
        {
          this.FileSystemWatcherWorkItem.Stop();
          this.ParentObservationTimer.Stop();
        }
      }
    }

    #endregion

    #region private properties

    private string[] CommandLineArgs { get; set; }

    private Timer ParentObservationTimer { get; set; }

    private FileSystemWatcherParameter FileSystemWatcherParameter { get; set; }

    /// <summary>
    /// Fetched from the root work item's services on first use and cached in the field below.
    /// </summary>
    private IWorkItemManager WorkItemManager
    {
      get
      {
        return this.workItemManager ?? (this.workItemManager = this.RootWorkItem.Services.Get<IWorkItemManager>());
      }
    }

    private IFileSystemWatcherWorkItem FileSystemWatcherWorkItem
    {
      get
      {
        // The first access loads and activates the plug-in before asking the manager for the work
        // item, since the work item comes from that plug-in. Later accesses reuse the cached
        // instance.
        if (this.fileSystemWatcherWorkItem == null)
        {
          // Load and activate module
          var plugInManager = this.RootWorkItem.Services.Get<IPlugInManager>();
          plugInManager.LoadPlugIn("PeldeRel.Pea.FileSystemWatcher.PlugIn");
          plugInManager.ActivatePlugIns();

          // Get work item from module
          this.fileSystemWatcherWorkItem = this.WorkItemManager.GetWorkItem<IFileSystemWatcherWorkItem>(this.RootWorkItem);
        }

        return this.fileSystemWatcherWorkItem;
      }
    }

    private IFileSystemWatcherWorkItem fileSystemWatcherWorkItem;

    private IWorkItemManager workItemManager;

    #endregion
  }
}
