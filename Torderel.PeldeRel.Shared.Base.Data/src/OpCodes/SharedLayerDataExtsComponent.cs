/*
 * Base for trace-code modules of the shared layer data extension component. It gives derived
 * classes a fixed COMPONENT value and the Module enum that numbers each module.
 */
namespace Torderel.PeldeRel.Shared.Base.Data.OpCodes
{
  using Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes;

  // cs-format off
  public abstract class SharedLayerDataExtsComponent : DmsApplication
  // cs-format on
  {
    protected const DmsApplication.Component COMPONENT = DmsApplication.Component.SHARED_LAYER_DATA_EXTS;

    protected enum Module
    {
      /// <summary>
      /// Later members take implicit values 1 to 4 by position. Inserting or reordering entries
      /// renumbers modules and changes the trace codes of derived classes.
      /// </summary>
      None = 0,

      PersonDataModelManager,
      SeminarDataModelManager,
      FileNumberDataModelManager,
      EventDataModelManager
    }
  }
}
