/*
 * Answers whether companion components and editions are installed and whether user administration
 * (Nuko) is active for the current user. Each answer is computed once per instance and then kept.
 * Component checks ask the environment manager for a component by id and require it to be
 * successfully installed. Edition checks first require IsEoInstalled and then read flags from the
 * optional installed-environment service. Nuko state is filled in one pass by InitNuko, which
 * loads the security plug-in if needed and then reads the security manager and the current thread
 * principal.
 */
using System;
using System.Linq;
using System.Threading;
using Torderel.PeldeRel.Shared.Base.Business;
using Torderel.PeldeRel.Shared.Interfaces;
using OpCodes = Torderel.PeldeRel.Shared.Base.Business.OpCodes;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.Services;
using Torderel.Framework.ConfigurationModel;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.Environment;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.Security;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;

namespace Torderel.PeldeRel.Shared.Business
{
  /// <summary>
  /// Registered with the plug-in model as the implementation of IEnvironmentService.
  /// </summary>
  [Torderel.Framework.PlugInModel.Service(typeof (IEnvironmentService))]
  public sealed class EnvironmentService : IEnvironmentService
  {
    /// <summary>
    /// Supplies every service this class resolves. The managers are fetched from its Services
    /// collection on first use.
    /// </summary>
    private readonly WorkItem workItem;
    private IPlugInManager plugInManager;
    private IEnvironmentManager environmentManager;
    /// <summary>
    /// Each nullable field caches one answer: null means not yet evaluated. After the first call
    /// the value is kept for the life of this instance, so a component installed later is not seen.
    /// </summary>
    private bool? eoInstalled;
    private bool? anwaltDatenBasisInstalled;
    private bool? postFristenUndBescheideInstalled;
    private bool? zmsdMainKomponentInstalled;
    private bool? individuelleTabellenInstalled;
    private bool? unternehmensstrukturenInstalled;
    private bool? eoComfortOrEoComfortProInstalled;
    /// <summary>
    /// Marks that InitNuko has filled nukoActive and isNukoAdminOrSuperAdmin; until then both read
    /// false.
    /// </summary>
    private bool initNuko;
    private bool nukoActive;
    private bool isNukoAdminOrSuperAdmin;

    public EnvironmentService([ServiceDependency] WorkItem workItem)
    {
      this.workItem = workItem;
    }

    /// <summary>
    /// Resolved on first access and cached. Unlike the installed-environment lookups below, which
    /// pass false and then check for null, this passes true and uses the result directly.
    /// </summary>
    private IPlugInManager PlugInManager
    {
      get
      {
        return this.plugInManager ?? (this.plugInManager = this.workItem.Services.Get<IPlugInManager>(true));
      }
    }

    private IEnvironmentManager EnvironmentManager
    {
      get
      {
        return this.environmentManager ?? (this.environmentManager = this.workItem.Services.Get<IEnvironmentManager>(true));
      }
    }

    /// <summary>
    /// True only when IsEoInstalled is true and the installed-environment service reports
    /// IsPhantasyPro; any other outcome caches false.
    /// </summary>
    public bool IsAnwaltDatenBasisInstalled()
    {
      if (this.anwaltDatenBasisInstalled.HasValue)
        return this.anwaltDatenBasisInstalled.Value;
      // The recorder scope logs the call and, through SetScopeReturnValue, the computed result.
      using (IRecorderScope recorderScope = DmsRecorder.RecordScope(Reasons.Specification, OpCodes.EnvironmentServiceModule.IsAnwaltDatenBasisInstalled, (string) null, Namespace.TraceCategory, (object) this, Array.Empty<object>()))
      {
        // When the base component is absent, the installed-environment service is never queried.
        if (this.IsEoInstalled())
          this.anwaltDatenBasisInstalled = new bool?(this.IsPhantasyPro());
        else
          this.anwaltDatenBasisInstalled = new bool?(false);
        recorderScope.SetScopeReturnValue(this.anwaltDatenBasisInstalled);
        return this.anwaltDatenBasisInstalled.Value;
      }
    }

    /// <summary>
    /// A component that is not registered gives false rather than an exception; a registered one
    /// must also report a successful installation.
    /// </summary>
    public bool IsPostFristenUndBescheideInstalled()
    {
      if (this.postFristenUndBescheideInstalled.HasValue)
        return this.postFristenUndBescheideInstalled.Value;
      using (IRecorderScope recorderScope = DmsRecorder.RecordScope(Reasons.Specification, OpCodes.EnvironmentServiceModule.IsPostFristenUndBescheideInstalled, (string) null, Namespace.TraceCategory, (object) this, Array.Empty<object>()))
      {
        IComponent component = this.EnvironmentManager.GetComponent("K0005001");
        this.postFristenUndBescheideInstalled = new bool?(component != null && component.IsSuccessfullyInstalled());
        recorderScope.SetScopeReturnValue(this.postFristenUndBescheideInstalled);
        return this.postFristenUndBescheideInstalled.Value;
      }
    }

    /// <summary>
    /// Same pattern for component "K0000009". GetZmsdActiveDataPath relies on this answer.
    /// </summary>
    public bool IsZmsdMainKomponentInstalled()
    {
      if (this.zmsdMainKomponentInstalled.HasValue)
        return this.zmsdMainKomponentInstalled.Value;
      using (IRecorderScope recorderScope = DmsRecorder.RecordScope(Reasons.Specification, OpCodes.EnvironmentServiceModule.IsZmsdMainKomponentInstalled, (string) null, Namespace.TraceCategory, (object) this, Array.Empty<object>()))
      {
        IComponent component = this.EnvironmentManager.GetComponent("K0000009");
        this.zmsdMainKomponentInstalled = new bool?(component != null && component.IsSuccessfullyInstalled());
        recorderScope.SetScopeReturnValue(this.zmsdMainKomponentInstalled);
        return this.zmsdMainKomponentInstalled.Value;
      }
    }

    /// <summary>
    /// Returns an empty string when the component is not installed. Otherwise it asks the component
    /// for its active data path under the key "Data". The path itself is not cached, so each call
    /// queries again.
    /// </summary>
    public string GetZmsdActiveDataPath()
    {
      if (!this.IsZmsdMainKomponentInstalled())
        return string.Empty;
      using (IRecorderScope recorderScope = DmsRecorder.RecordScope(Reasons.Specification, OpCodes.EnvironmentServiceModule.GetZmsdActiveDataPath, (string) null, Namespace.TraceCategory, (object) this, Array.Empty<object>()))
      {
        // GetComponent is not null-checked here because the guard above returns true only when
        // this id resolved to an installed component.
        string activeDataPath = this.EnvironmentManager.GetComponent("K0000009").GetActiveDataPath("Data");
        recorderScope.SetScopeReturnValue(activeDataPath);
        return activeDataPath;
      }
    }

    /// <summary>
    /// Same pattern as the other component checks, for id "K0000249".
    /// </summary>
    public bool IsIndividuelleTabellenInstalled()
    {
      if (this.individuelleTabellenInstalled.HasValue)
        return this.individuelleTabellenInstalled.Value;
      using (IRecorderScope recorderScope = DmsRecorder.RecordScope(Reasons.Specification, OpCodes.EnvironmentServiceModule.GetZmsdActiveDataPath, (string) null, Namespace.TraceCategory, (object) this, Array.Empty<object>()))
      {
        IComponent component = this.EnvironmentManager.GetComponent("K0000249");
        this.individuelleTabellenInstalled = new bool?(component != null && component.IsSuccessfullyInstalled());
        recorderScope.SetScopeReturnValue(this.individuelleTabellenInstalled);
        return this.individuelleTabellenInstalled.Value;
      }
    }

    /// <summary>
    /// Mirrors IsAnwaltDatenBasisInstalled but reads IsCompanyStructures from the installed
    /// environment.
    /// </summary>
    public bool IsUnternehmensstrukturenInstalled()
    {
      if (this.unternehmensstrukturenInstalled.HasValue)
        return this.unternehmensstrukturenInstalled.Value;
      using (IRecorderScope recorderScope = DmsRecorder.RecordScope(Reasons.Specification, OpCodes.EnvironmentServiceModule.IsUnternehmensstrukturenInstalled, (string) null, Namespace.TraceCategory, (object) this, Array.Empty<object>()))
      {
        if (this.IsEoInstalled())
          this.unternehmensstrukturenInstalled = new bool?(this.IsCompanyStructures());
        else
          this.unternehmensstrukturenInstalled = new bool?(false);
        recorderScope.SetScopeReturnValue(this.unternehmensstrukturenInstalled);
        return this.unternehmensstrukturenInstalled.Value;
      }
    }

    /// <summary>
    /// Base check that gates the three edition checks.
    /// </summary>
    public bool IsEoInstalled()
    {
      if (this.eoInstalled.HasValue)
        return this.eoInstalled.Value;
      // The cache is set to false before anything else runs. If the scope or component lookup
      // throws, later calls return false instead of retrying.
      this.eoInstalled = new bool?(false);
      using (IRecorderScope recorderScope = DmsRecorder.RecordScope(Reasons.Specification, OpCodes.EnvironmentServiceModule.IsEoInstalled, (string) null, Namespace.TraceCategory, (object) this, Array.Empty<object>()))
      {
        IComponent component = this.EnvironmentManager.GetComponent("K0005000");
        if (component != null && component.IsSuccessfullyInstalled())
        {
          try
          {
            this.eoInstalled = new bool?(true);
          }
          catch (Exception ex)
          {
            // Exceptions that DmsExceptionHelper classifies as system exceptions propagate; any
            // other exception leaves the cached false.
            if (DmsExceptionHelper.IsSystemException(ex))
              throw;
          }
        }
        recorderScope.SetScopeReturnValue(this.eoInstalled);
        return this.eoInstalled.Value;
      }
    }

    /// <summary>
    /// True when the base component is installed and the environment reports either EOComfort or
    /// EOComfortPro.
    /// </summary>
    public bool IsEoComfortOrEoComfortProInstalled()
    {
      if (this.eoComfortOrEoComfortProInstalled.HasValue)
        return this.eoComfortOrEoComfortProInstalled.Value;
      using (IRecorderScope recorderScope = DmsRecorder.RecordScope(Reasons.Specification, OpCodes.EnvironmentServiceModule.IsEoComfortOrEoComfortProInstalled, (string) null, Namespace.TraceCategory, (object) this, Array.Empty<object>()))
      {
        if (this.IsEoInstalled())
          this.eoComfortOrEoComfortProInstalled = new bool?(this.IsEOComfort());
        else
          this.eoComfortOrEoComfortProInstalled = new bool?(false);
        recorderScope.SetScopeReturnValue(this.eoComfortOrEoComfortProInstalled);
        return this.eoComfortOrEoComfortProInstalled.Value;
      }
    }

    /// <summary>
    /// The first call to either Nuko getter runs InitNuko; later calls read the stored flags.
    /// </summary>
    public bool NukoActive()
    {
      if (!this.initNuko)
        this.InitNuko();
      return this.nukoActive;
    }

    public bool IsNukoAdminOrSuperAdmin()
    {
      if (!this.initNuko)
        this.InitNuko();
      return this.isNukoAdminOrSuperAdmin;
    }

    /// <summary>
    /// Runs its body at most once successfully per instance. The guard also covers direct calls.
    /// </summary>
    private void InitNuko()
    {
      if (this.initNuko)
        return;
      using (IRecorderScope recorderScope = DmsRecorder.RecordScope(Reasons.Specification, OpCodes.EnvironmentServiceModule.InitNuko, (string) null, Namespace.TraceCategory, (object) this, Array.Empty<object>()))
      {
        // Ensures the security plug-in is loaded and activated before the security manager is
        // resolved.
        this.InitSecurityPlugIn();
        // When the security manager is active, the role comes from the current thread principal
        // cast to NukoPrincipal. Administrator or SuperAdministrator counts as admin; every other
        // role gives false.
        if (this.workItem.Services.Get<ISecurityManager>(true).IsActive)
        {
          this.nukoActive = true;
          if ((Thread.CurrentPrincipal as NukoPrincipal).Identity.UserRole == NukoBuiltInRole.Administrator || (Thread.CurrentPrincipal as NukoPrincipal).Identity.UserRole == NukoBuiltInRole.SuperAdministrator)
            this.isNukoAdminOrSuperAdmin = true;
          else
            this.isNukoAdminOrSuperAdmin = false;
        }
        else
        {
          // When user administration is inactive, neither flag depends on the user.
          this.nukoActive = false;
          this.isNukoAdminOrSuperAdmin = false;
        }
        // Set only after both flags are assigned. If anything above throws, initNuko stays false
        // and the next call tries again.
        this.initNuko = true;
        recorderScope.RecordInformation("InitNuko: NukoActive: {0} , IsNukoAdminOrSuperAdmin: {1}, InitNuko: {2}", new object[3]
        {
          this.nukoActive,
          this.isNukoAdminOrSuperAdmin,
          this.initNuko
        });
      }
    }

    /// <summary>
    /// Loads the plug-in by name only when the manager does not already list it, so repeated calls
    /// do not reload it. Loading uses a null configuration context and is followed by activation.
    /// </summary>
    private void InitSecurityPlugIn()
    {
      if (this.PlugInManager.PlugIns.Contains("Torderel.Framework.Security"))
        return;
      this.PlugInManager.LoadPlugIn((IConfigurationContext) null, "Torderel.Framework.Security", false);
      this.PlugInManager.ActivatePlugIns();
    }

    /// <summary>
    /// Reads IsPhantasyPro from the optional installed-environment service. A missing service is
    /// logged as information and gives false. Non-system exceptions are recorded as warnings and
    /// also give false; system exceptions propagate.
    /// </summary>
    private bool IsPhantasyPro()
    {
      using (IRecorderScope recorderScope = DmsRecorder.RecordScope(Reasons.Specification, OpCodes.EnvironmentServiceModule.IsPhantasyPro, (string) null, Namespace.TraceCategory, (object) this, Array.Empty<object>()))
      {
        bool isPhantasyPro = false;
        try
        {
          Torderel.Arbeitsplatz.IEO.InstalledEnvironmentManager.Services.IInstalledEnvironmentManager service = this.workItem.Services.Get<Torderel.Arbeitsplatz.IEO.InstalledEnvironmentManager.Services.IInstalledEnvironmentManager>(false);
          if (service != null)
            isPhantasyPro = service.GetInstalledEnvironment().IsPhantasyPro;
          else
            recorderScope.RecordInformation("IsPhantasyPro: The IInstalledEnvironmentManager-Service does not exist!", Array.Empty<object>());
        }
        catch (Exception ex)
        {
          DmsRecorder.RecordError(Reasons.Warning, OpCodes.EnvironmentServiceModule.IsPhantasyPro, Namespace.TraceCategory, ex);
          if (DmsExceptionHelper.IsSystemException(ex))
            throw;
        }
        recorderScope.SetScopeReturnValue(isPhantasyPro);
        return isPhantasyPro;
      }
    }

    /// <summary>
    /// Same flow as IsPhantasyPro, reading IsCompanyStructures.
    /// </summary>
    private bool IsCompanyStructures()
    {
      using (IRecorderScope recorderScope = DmsRecorder.RecordScope(Reasons.Specification, OpCodes.EnvironmentServiceModule.IsCompanyStructures, (string) null, Namespace.TraceCategory, (object) this, Array.Empty<object>()))
      {
        bool isCompanyStructures = false;
        try
        {
          Torderel.Arbeitsplatz.IEO.InstalledEnvironmentManager.Services.IInstalledEnvironmentManager service = this.workItem.Services.Get<Torderel.Arbeitsplatz.IEO.InstalledEnvironmentManager.Services.IInstalledEnvironmentManager>(false);
          if (service != null)
            isCompanyStructures = service.GetInstalledEnvironment().IsCompanyStructures;
          else
            recorderScope.RecordInformation("IsCompanyStructures: The IInstalledEnvironmentManager-Service does not exist!", Array.Empty<object>());
        }
        catch (Exception ex)
        {
          DmsRecorder.RecordError(Reasons.Warning, OpCodes.EnvironmentServiceModule.IsCompanyStructures, Namespace.TraceCategory, ex);
          if (DmsExceptionHelper.IsSystemException(ex))
            throw;
        }
        recorderScope.SetScopeReturnValue(isCompanyStructures);
        return isCompanyStructures;
      }
    }

    /// <summary>
    /// Same flow as IsPhantasyPro, accepting either Comfort edition.
    /// </summary>
    private bool IsEOComfort()
    {
      using (IRecorderScope recorderScope = DmsRecorder.RecordScope(Reasons.Specification, OpCodes.EnvironmentServiceModule.IsEOComfort, (string) null, Namespace.TraceCategory, (object) this, Array.Empty<object>()))
      {
        bool isEOComfort = false;
        try
        {
          Torderel.Arbeitsplatz.IEO.InstalledEnvironmentManager.Services.IInstalledEnvironmentManager service = this.workItem.Services.Get<Torderel.Arbeitsplatz.IEO.InstalledEnvironmentManager.Services.IInstalledEnvironmentManager>(false);
          // GetInstalledEnvironment is called a second time only when the first result reports
          // IsEOComfort as false.
          if (service != null)
            isEOComfort = service.GetInstalledEnvironment().IsEOComfort || service.GetInstalledEnvironment().IsEOComfortPro;
          else
            recorderScope.RecordInformation("IsEOComfort: The IInstalledEnvironmentManager-Service does not exist!", Array.Empty<object>());
        }
        catch (Exception ex)
        {
          DmsRecorder.RecordError(Reasons.Warning, OpCodes.EnvironmentServiceModule.IsEOComfort, Namespace.TraceCategory, ex);
          if (DmsExceptionHelper.IsSystemException(ex))
            throw;
        }
        recorderScope.SetScopeReturnValue(isEOComfort);
        return isEOComfort;
      }
    }
  }
}
