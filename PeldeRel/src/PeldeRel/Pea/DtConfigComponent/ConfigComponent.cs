/*
 * Acts as the COM entry point the data-update console drives. initialize starts a DflHost, whose
 * container supplies the connection manager. getDPState compares a data path's stored database
 * version with the expected one and reports the state. getDPRuntimeMinutes answers from a flag
 * that getDPState sets, and destroy stops the host.
 */
namespace PeldeRel.Pea.DtConfigComponent
{
  using System;
  using System.Runtime.InteropServices;
  using Torderel.DataAdaption.Interop;
  using Torderel.Framework.Diagnostics;
  using Torderel.Framework.Data;

  [ComVisible(true)]
  public sealed class ConfigComponent : IDvDTConfig
  {
    private DflHost dflHost;
    private IDvDTConsole console;
    /// <summary>
    /// Set by getDPState on any obsolete path and cleared only by initialize, so it stays true for
    /// the rest of the session. While it is set, getDPRuntimeMinutes returns 1 to 4, drawn
    /// pseudo-randomly with the current second as seed.
    /// </summary>
    private bool needTrafo;

    #region IDvDTConfig

    void IDvDTConfig.destroy()
    {
      this.console = null;
      this.dflHost.Stop();
    }

    void IDvDTConfig.initialize(IDvDTConsole pConsole, string wszCompVersion, string wszBuildnumber)
    {
      this.console = pConsole;
      this.dflHost = new DflHost();
      this.dflHost.Start();
      this.needTrafo = false;
    }

    DPState IDvDTConfig.getDPState(string workstationName, string datapath, string dataCategory, DPLocation datapathLocation)
    {
      // GetConfigPath also returns an empty string after a ConfigDB error, so either case means
      // the expected version cannot be located.
      if (string.IsNullOrEmpty(TrafoBase.GetConfigPath(Globals.ComponentId)))
      {
        return DPState.state_unknown_error;
      }

      // Other data categories are compared case-insensitively and always report state_ok without
      // touching the database.
      if (string.Compare(dataCategory, Globals.DataCategory, StringComparison.OrdinalIgnoreCase) != 0)
      {
        return DPState.state_ok;
      }
      try
      {
        var currentDbVersion = TrafoBase.GetCurrentDbVersion(GetIConnectionManager(), datapath);
        var newDbVersion = TrafoBase.GetExpectedDbVersion(Globals.ComponentId);
        if (newDbVersion > currentDbVersion)
        {
          this.needTrafo = true;
          var conditionString = TrafoBase.BuildConditionString(currentDbVersion, newDbVersion);
          this.console.setConditionString(conditionString);
          return DPState.state_obsolete;
        }
      }
      catch (Exception)
      {
        return DPState.state_unknown_error;
      }
      // Reached for an equal or newer stored version. The marker lets CheckVersionManager skip the
      // database query for this path later.
      TrafoBase.WriteTransformationExecuted(datapath);
      return DPState.state_ok;
    }

    private IConnectionManager GetIConnectionManager()
    {
      try
      {
        // use the extended connection manager configured in DFLHostConfig.xml
        return this.dflHost.RootWorkItem.Services.Get<IConnectionManager>();
      }
      catch (Exception ex)
      {
        Tracer.Error(Namespace.TraceCategory, string.Format("Error while get IConnectionManager which is required to get db connection. Exceptiondetails: {0} ", ex));
      }

      return null;
    }

    int IDvDTConfig.getDPRuntimeMinutes(string wszWorkstation, string wszDatapath, string wszDatacategory, DPLocation eLocation)
    {
      if (this.needTrafo == false)
      {
        return 0;
      }

      return new Random(DateTime.Now.Second).Next(1, 5);
    }

    #endregion
  }
}
