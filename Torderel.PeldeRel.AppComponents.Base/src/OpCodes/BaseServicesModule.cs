/*
 * Defines the trace codes for the base-services module. Each OPCode is built by Create from the
 * same fixed leading values plus a per-operation number. OiSettingsService passes these codes to
 * DmsRecorder.RecordScope, so each of its operations is traced under its own code.
 */
using Torderel.PeldeRel.AppComponents.PrivateInterface.OpCodes;
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.AppComponents.Base.Services.OpCodes
{
  public sealed class BaseServicesModule : AppComponentsComponent
  {
    private const AppComponentsComponent.Module MODULE = AppComponentsComponent.Module.BaseServices;

    /// <summary>
    /// Tags default to zero when a caller gives none, and none of the fields below passes any.
    /// </summary>
    private static OPCode Create(int code, OPCodeTags tags = 0)
    {
      return new OPCode((OPDomain) 15, (int)APPLICATION, (int)COMPONENT, (int)MODULE, code, tags);
    }

    /// <summary>
    /// Each field gets a distinct code number, so traces of different operations can be told apart.
    /// </summary>
    public static readonly OPCode OiProfileService = BaseServicesModule.Create(1);
    public static readonly OPCode WriteOiSettings = BaseServicesModule.Create(10);
    public static readonly OPCode GetOiSettingsWriter = BaseServicesModule.Create(11);
    public static readonly OPCode ReadOiSettings = BaseServicesModule.Create(12);
    public static readonly OPCode GetExistingOiSettingsFileName = BaseServicesModule.Create(13);
    public static readonly OPCode GetOiSettingsReader = BaseServicesModule.Create(14);
    public static readonly OPCode GetOfficeComponent = BaseServicesModule.Create(15);
  }
}
