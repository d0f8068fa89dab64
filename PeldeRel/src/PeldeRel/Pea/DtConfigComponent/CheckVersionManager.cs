/*
 * Decides whether the active data path's database matches the version the installed component
 * expects, and brings it there when asked. CheckVersion makes the decision. It returns a
 * CheckVersionResult along with the current and expected versions. IsDbVersionOk only compares
 * that result, while UpdateDatabase turns it into a data-path setup or a transformation run
 * through the IDimitra service. Services come lazily from the root work item and are cached in
 * fields. A marker file kept by TrafoBase and named after the expected version lets later checks
 * skip the database query, and it stops a transformation from running twice.
 */
namespace PeldeRel.Pea.DtConfigComponent
{
  using System;
  using System.Data.SqlClient;
  using System.IO;

  using Torderel.ConfigDB;
  using Torderel.ConfigDB.Interfaces;
  using Torderel.Framework.Data;
  using Torderel.Framework.Diagnostics;
  using Torderel.Framework.Environment;
  using Torderel.Framework.PlugInModel;
  using Torderel.Framework.ServiceModel;
  using Torderel.Framework.WorkItemModel;
  using Torderel.Framework.ObjectBuilder;

  using ExceptionHandling;

  [Service(typeof(ICheckVersionManager))]
  public sealed class CheckVersionManager : ICheckVersionManager
  {
    private readonly WorkItem workItem;
    private IEnvironmentManager environmentManager;
    private IDimitra dimitra;
    private IConnectionManager connectionManager;

    private IDimitra Dimitra
    {
      get
      {
        return this.dimitra ?? (this.dimitra = this.workItem.Services.Get<IDimitra>());
      }
    }

    private IEnvironmentManager EnvironmentManager
    {
      get
      {
        return this.environmentManager ?? (this.environmentManager = this.workItem.Services.Get<IEnvironmentManager>());
      }
    }

    private IConnectionManager ConnectionManager
    {
      get
      {
        return this.connectionManager ?? (this.connectionManager = this.workItem.Services.Get<IConnectionManager>());
      }
    }

    [InjectionConstructor]
    public CheckVersionManager(
      [ServiceDependency]WorkItem workItem)
    {
      // Keeps the root so that all three lazily resolved services come from the application-wide
      // container, whichever child work item was injected.
      this.workItem = workItem.RootWorkItem;
    }

    /// <summary>
    /// Returns early if the marker for the expected version already exists. The marker is written
    /// only after a successful run, so a failed transformation is attempted again on the next
    /// UpdateDatabase.
    /// </summary>
    private void ExecuteTransformation(ProductVersion currentDbVersion, ProductVersion newDbVersion)
    {
      var component = this.EnvironmentManager.GetComponent(Globals.ComponentId);
      var datapathName = component.GetActiveDataPath(Globals.DataCategory);

      if (TrafoBase.TransformationAlreadyExecuted(datapathName))
      {
        return;
      }

      this.Dimitra.UseVC9Runtime = false;
      this.Dimitra.Caption = "Daten anpassen";
      this.Dimitra.TorderelComponentId = Globals.ComponentId;
      this.Dimitra.DataCategory = Globals.DataCategory;
      this.Dimitra.DataComponentId = Globals.ComponentId;
      this.Dimitra.DatapathName = datapathName;
      this.Dimitra.XmlFile = Path.Combine(component.ProgPath, "DimitraData.xml");
      this.Dimitra.DisableCancel = true;
      // Passes the version pair in format 0. For example, stored 12.2 build 7 and expected 12.3B
      // build 456 give "12.2 7;12.3B 456".
      this.Dimitra.ConditionString = TrafoBase.BuildConditionString(currentDbVersion, newDbVersion);
      this.Dimitra.DontDisableWindow = true;

      // Any result other than Success throws and leaves the marker unwritten. The message carries
      // the data path, the log viewer path and the condition string.
      if (this.Dimitra.ExecuteWithLogFileViewer() != DimitraErrorCode.Success)
      {
        throw new ComponentApplicationException(string.Format("Fehler bei der Datenanpassung.{0}Datenpfad: {1}{0}Logfile: {2}{0}ConditionString: {3}", Environment.NewLine, this.Dimitra.DatapathName, this.Dimitra.LogViewerLogPath, this.Dimitra.ConditionString));
      }

      TrafoBase.WriteTransformationExecuted(datapathName);
    }

    /// <summary>
    /// Sets up a data path that has no database file yet, using DPSetupData.xml and an empty
    /// condition string. It writes the same marker as a transformation, so the next CheckVersion
    /// returns DatabaseVersionOk as long as the database file is present.
    /// </summary>
    private void ExecuteDataPathSetup()
    {
      var component = this.EnvironmentManager.GetComponent(Globals.ComponentId);
      var datapathName = component.GetActiveDataPath(Globals.DataCategory);

      this.Dimitra.UseVC9Runtime = false;
      this.Dimitra.Caption = "Datenpfad Initialisierung";
      this.Dimitra.TorderelComponentId = Globals.ComponentId;
      this.Dimitra.DataCategory = Globals.DataCategory;
      this.Dimitra.DataComponentId = Globals.ComponentId;
      this.Dimitra.DatapathName = datapathName;
      this.Dimitra.XmlFile = Path.Combine(component.ProgPath, "DPSetupData.xml");
      this.Dimitra.DisableCancel = true;
      this.Dimitra.ConditionString = string.Empty;
      this.Dimitra.DontDisableWindow = true;

      if (this.Dimitra.ExecuteWithLogFileViewer() != DimitraErrorCode.Success)
      {
        throw new ComponentApplicationException(string.Format("Fehler bei der Initialisierung des Datenpfades.{0}Datenpfad: {1}{0}Logfile: {2}", Environment.NewLine, this.Dimitra.DatapathName, this.Dimitra.LogViewerLogPath));
      }

      TrafoBase.WriteTransformationExecuted(datapathName);
    }

    /// <summary>
    /// The order of checks matters. A missing database file wins first. An existing marker then
    /// returns DatabaseVersionOk without opening the database. Only after that is the stored
    /// version queried and compared.
    /// </summary>
    private CheckVersionResult CheckVersion(out ProductVersion currentDbVersion, out ProductVersion newDbVersion)
    {
      try
      {
        var datapathName = this.EnvironmentManager.GetComponent(Globals.ComponentId).GetActiveDataPath(Globals.DataCategory);

        currentDbVersion = new ProductVersion();
        newDbVersion = TrafoBase.GetExpectedDbVersion(Globals.ComponentId);

        if (File.Exists(TrafoBase.GetDatabaseFileName(datapathName)) == false)
        {
          return CheckVersionResult.NeedsInitialization;
        }

        if (TrafoBase.TransformationAlreadyExecuted(datapathName))
        {
          return CheckVersionResult.DatabaseVersionOk;
        }

        currentDbVersion = TrafoBase.GetCurrentDbVersion(this.ConnectionManager, datapathName);
        if (newDbVersion > currentDbVersion)
        {
          return CheckVersionResult.NeedsDataTransformation;
        }

        // falls noetig back-filling
        TrafoBase.WriteTransformationExecuted(datapathName);

        // Reached only when the stored version is equal or newer, and the marker has just been
        // written in both cases. So a newer database reports DatabaseVersionIsNewer once and
        // DatabaseVersionOk on every later check.
        if (currentDbVersion > newDbVersion)
        {
          return CheckVersionResult.DatabaseVersionIsNewer;
        }

        // default
        return CheckVersionResult.DatabaseVersionOk;
      }
      catch (Exception ex)
      {
        throw new ComponentApplicationException("Fehler bei der Prüfung der Datenbankversion.", ex);
      }
    }

    #region ICheckVersionManager

    public bool IsDbVersionOk()
    {
      ProductVersion currentDbVersion;
      ProductVersion newDbVersion;

      return this.CheckVersion(out currentDbVersion, out newDbVersion) == CheckVersionResult.DatabaseVersionOk;
    }

    public void UpdateDatabase()
    {
      ProductVersion currentDbVersion;
      ProductVersion newDbVersion;

      // DatabaseVersionOk and DatabaseVersionIsNewer do nothing. The versions from this same check
      // are handed on, so the transformation gets exactly the pair that triggered it.
      switch (this.CheckVersion(out currentDbVersion, out newDbVersion))
      {
        case CheckVersionResult.NeedsDataTransformation:
          this.ExecuteTransformation(currentDbVersion, newDbVersion);
          break;

        case CheckVersionResult.NeedsInitialization:
          this.ExecuteDataPathSetup();
          break;
      }
    }

    #endregion ICheckVersionManager
  }
}
