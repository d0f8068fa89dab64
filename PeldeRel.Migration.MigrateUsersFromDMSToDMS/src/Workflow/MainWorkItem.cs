/*
 * Controls which view the tool shows and carries out the migration. Once built, it shows a waiting
 * view. When its run starts, it checks that the DMS is available and has more than one data path,
 * then switches to an error view or the mapping view. ExecuteUserAndSenderMigration migrates
 * senders, then users, and switches to a result view or an SQL error view. Every switch sets
 * ActiveSmartPart and raises ActiveSmartPartChanged on the main synchronization context.
 */
namespace PeldeRel.Migration.MigrateUsersFromDMSToDMS.Workflow
{
  using PeldeRel.Migration.MigrateUsersFromDMSToDMS.Business;
  using PeldeRel.Migration.MigrateUsersFromDMSToDMS.Interface.Business;
  using PeldeRel.Migration.MigrateUsersFromDMSToDMS.Interface.BusinessObjects;
  using PeldeRel.Migration.MigrateUsersFromDMSToDMS.Interface.Data;
  using PeldeRel.Migration.MigrateUsersFromDMSToDMS.Interface.Workflow;
  using Torderel.Framework.ObjectBuilder;
  using Torderel.Framework.PresentationModel;
  using Torderel.Framework.PresentationModel.SmartParts;
  using Torderel.Framework.WorkItemModel;
  using System;
  using System.Data.SqlClient;

  public class MainWorkItem : UIWorkItem, IMainWorkItemHandler
  {
    private ISmartPartManager _smartPartManager;
    private ISmartPart _waitingSmartPart;
    private ISmartPart _mappingSmartPart;
    private IDmsManager _dmsManager;
    private IDmsController _dmsController;

    private IDmsManager DmsManager
    {
      get
      {
        // The service is looked up on first use and cached, so later reads return the same
        // instance.
        return _dmsManager ?? (_dmsManager = Services.Get<IDmsManager>(true));
      }
    }

    private ISmartPartManager SmartPartManager
    {
      get
      {
        return _smartPartManager ?? (_smartPartManager = Services.Get<ISmartPartManager>(true));
      }
    }

    private ISmartPart WaitingSmartPart
    {
      get
      {
        // The waiting and mapping views are created once and then reused, so a second read never
        // adds another smart part.
        return _waitingSmartPart ?? (_waitingSmartPart = this.CreateWaitingSmartPart());
      }
    }

    private ISmartPart MappingSmartPart
    {
      get
      {
        return _mappingSmartPart ?? (_mappingSmartPart = this.CreateMappingSmartPart());
      }
    }

    private IDmsController DmsController
    {
      get
      {
        return _dmsController ?? (_dmsController = Services.Get<IDmsController>(true));
      }
    }

    public ISmartPart ActiveSmartPart { get; private set; }

    public event EventHandler ActiveSmartPartChanged;

    public MainWorkItem()
    {
      SupportsAsyncRun = true;
    }

    public override void OnBuiltUp(string id)
    {
      base.OnBuiltUp(id);
      // The waiting view is active from the moment the work item is built, until the check started
      // in OnRunStartedAsync picks the real view.
      this.ActiveSmartPart = WaitingSmartPart;
    }

    protected override void OnRunStartedAsync()
    {
      base.OnRunStartedAsync();
      ExecuteDataPathCheck();
    }

    private void ExecuteDataPathCheck()
    {
      // Availability is checked first, so path counting never runs against a DMS that is not
      // available.
      if (!DmsManager.IsPeldeRelAvailable())
      {
        this.ActiveSmartPart = CreateErrorSmartPart(EnumMigrationCheck.PeldeRelIsNotAvailable);
      }
      else if (!this.HasMoreThanOneDmsDataPath())
      {
        this.ActiveSmartPart = CreateErrorSmartPart(EnumMigrationCheck.NotMultipleDmsDatapathsAvailable);
      }
      else
      {
        this.ActiveSmartPart = this.MappingSmartPart;
      }

      // Send waits until the handler has run on the main context, so subscribers that update
      // controls run on that context rather than on the calling thread.
      RootWorkItem.MainSynchronizationContext.Send((d) =>
      {
        this.FireActiveSmartPartChanged();
      }, null);
    }

    private bool HasMoreThanOneDmsDataPath()
    {
      // A single data path counts as a failure: 1 > 1 is false, so the error view is chosen, while
      // two paths give true.
      return this.DmsController.GetAllDbPathsDokAb().Count > 1;
    }

    private void FireActiveSmartPartChanged()
    {
      ActiveSmartPartChanged?.Invoke(this, EventArgs.Empty);
    }

    private ISmartPart CreateMappingSmartPart()
    {
      return this.CreateSmartPart("PeldeRel.Migration.MigrateUsersFromDMSToDMS.SmartParts.MappingSmartPart");
    }

    private ISmartPart CreateWaitingSmartPart()
    {
      return this.CreateSmartPart("PeldeRel.Migration.MigrateUsersFromDMSToDMS.SmartParts.WaitingSmartPart");
    }

    private ISmartPart CreateSmartPart(string smartPartKey)
    {
      return SmartPartManager.AddNewSmartPart(smartPartKey, smartPartKey, this);
    }

    private ISmartPart CreateErrorSmartPart(EnumMigrationCheck errorType)
    {
      // The error type goes into State under a fixed key before the view is fetched or created. An
      // existing error view is returned as it is, so only the stored value changes.
      this.State["PeldeRel.Migration.MigrateUsersFromDMSToDMS.StateKeys.ErrorType"] = errorType;

      return SmartPartManager.GetSmartPart("PeldeRel.Migration.MigrateUsersFromDMSToDMS.SmartParts.ErrorSmartPart", this)
          ?? SmartPartManager.AddNewSmartPart("PeldeRel.Migration.MigrateUsersFromDMSToDMS.SmartParts.ErrorSmartPart", "PeldeRel.Migration.MigrateUsersFromDMSToDMS.SmartParts.ErrorSmartPart", this);
    }

    private ISmartPart CreateResultSmartPart(SenderUserMigrationReport senderUserMigrationReport)
    {
      this.State["PeldeRel.Migration.CheckDmsMigrationResult.StateKeys.SenderUserMigrationReport"] = senderUserMigrationReport;

      return SmartPartManager.GetSmartPart("PeldeRel.Migration.MigrateUsersFromDMSToDMS.SmartParts.ResultSmartPart", this)
          ?? SmartPartManager.AddNewSmartPart("PeldeRel.Migration.MigrateUsersFromDMSToDMS.SmartParts.ResultSmartPart", "PeldeRel.Migration.MigrateUsersFromDMSToDMS.SmartParts.ResultSmartPart", this);
    }

    public DatapathInfos GetDataPathInfos()
    {
      // The active path and the full path list are read separately. The mapping view removes the
      // active path from the list to build its source choices.
      return new DatapathInfos(DmsController.GetActiveDbPathDokAb(), DmsController.GetAllDbPathsDokAb());
    }

    public void ExecuteUserAndSenderMigration(string sourceDataPath, string destinationDataPath)
    {
      try
      {
        // Senders go first and users second. A SqlException from either step skips the report and
        // shows the SqlError view instead. Other exceptions are not caught here and also skip the
        // event raised below.
        int countMigratedSenders = this.ExecuteSenderMigration(sourceDataPath, destinationDataPath);
        int countUpdatedUser = this.ExecuteUserMigration(sourceDataPath, destinationDataPath);
        var senderUserMigrationReport = new SenderUserMigrationReport()
        {
          CountMigratedSenders = countMigratedSenders,
          CountUpdatedUsers = countUpdatedUser
        };

        this.ActiveSmartPart = CreateResultSmartPart(senderUserMigrationReport);
      }
      catch (SqlException)
      {
        this.ActiveSmartPart = CreateErrorSmartPart(EnumMigrationCheck.SqlError);
      }

      // The event is raised after success and after an SQL failure alike, on the main context as
      // in the check above.
      this.RootWorkItem.MainSynchronizationContext.Send((d) =>
      {
        this.FireActiveSmartPartChanged();
      }, null);
    }

    private int ExecuteSenderMigration(string sourceDataPath, string destinationDataPath)
    {
      return this.DmsController.ExecuteSenderMigration(sourceDataPath, destinationDataPath);
    }

    private int ExecuteUserMigration(string sourceDataPath, string destinationDataPath)
    {
      return this.DmsController.ExecuteUserMigration(sourceDataPath, destinationDataPath);
    }
  }
}
