/*
 * Base class for the plug-in's opcode classes, giving them a shared component constant and the
 * module numbers their OPCode values carry.
 */
using Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes;

namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.Seminar.OpCodes
{
  /// <summary>
  /// Base class.
  /// </summary>
  public abstract class PlugInSeminarComponent : DmsApplication
  {
    /// <summary>
    /// The component shall reperesent the underlying component (PlugIn).
    /// </summary>
    protected const Component COMPONENT = Component.DQToolPlugIn;

    /// <summary>
    /// The opcode classes cast these values to int and pass them into each OPCode, so changing a
    /// number changes every code of that module.
    /// </summary>
    protected enum Module
    {
      None = 0,
      ValidationStrategy = 1,
      DataBaseAccess = 2,
      SeminarIssueManager = 3,
      SeminarSharedLayerAccess = 4,
      SeminarDataProvider = 5
    }
  }
}
