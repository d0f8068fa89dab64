/*
 * Holds the component and module identifiers that every module class of this plug-in feeds into
 * its operation codes.
 */
using Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes;

namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.UniqueDocId.OpCodes
{
    using Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes;

  /// <summary>
  /// Module values come from declaration order (None 0, ValidationStrategy 1, UIDDataAccess 2,
  /// UIDPrinciples 3) and are cast to int in each Create, so reordering or inserting members
  /// changes every issued code.
  /// </summary>
  public abstract class PlugInUIDComponent: DmsApplication
  {

    /// <summary>The component of the plug-in.</summary>
    protected const Component COMPONENT = Component.doc20;

    /// <summary>Modules used in the plug-in.</summary>
    protected enum Module
    {
        /// <summary>None Module.</summary>
        None,
        /// <summary>Validation strategy module.</summary>
        ValidationStrategy,
        /// <summary>Data access module.</summary>
        UIDDataAccess,
        /// <summary>Principles module.</summary>
        UIDPrinciples
    }
  }
}
