/*
 * Defines the trace operation codes 1 to 7 for the validation strategy module, each a static
 * OPCode built by the private Create helper with no tags.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.Seminar.OpCodes
{
  /// <summary>
  ///The ValidationStrategy&Seminar OpCode class.
  ///All OpCodes are collected in one single file, segregated by files in this class.
  /// </summary>
  public sealed class ValidationStrategyModule : PlugInSeminarComponent
  {
    /// <summary>
    /// Fixed to Module.ValidationStrategy, value 1 in PlugInSeminarComponent; among Create's
    /// arguments it is what separates these codes from the same integers in
    /// SeminarSharedLayerAccessModule.
    /// </summary>
    private const Module MODULE = Module.ValidationStrategy;

    /// <summary>
    /// OpCode for Execute.
    /// </summary>
    public static readonly OPCode Execute = Create(1);
    /// <summary>
    /// OpCode for GetStatus.
    /// </summary>
    public static readonly OPCode GetStatus = Create(2);
    /// <summary>
    /// OpCode for InitPlugInStatus.
    /// </summary>
    public static readonly OPCode InitPlugInStatus = Create(3);
    /// <summary>
    /// OpCode for GetExistingTables.
    /// </summary>
    public static readonly OPCode GetExistingTables = Create(4);
    /// <summary>
    /// OpCode for GetCustomGridData.
    /// </summary>
    public static readonly OPCode GetCustomGridData = Create(5);
    /// <summary>
    /// OpCode for CreateCustomGridFields.
    /// </summary>
    public static readonly OPCode CreateCustomGridFields = Create(6);
    /// <summary>
    /// OpCode for CreatePluginDependencies.
    /// </summary>
    public static readonly OPCode CreatePluginDependencies = Create(7);

    /// <summary>
    /// Helper create method for OpCodes.
    /// </summary>
    /// <param name="code">int code for given Element</param>
    /// <param name="tags">OPCodeTags for LogAll and GuardCondition</param>
    /// <returns>Appropriate OpCode</returns>
    private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
    {
      // Same argument layout as SeminarSharedLayerAccessModule.Create; no field here passes tags,
      // so Execute becomes Framework, 9, DQToolPlugIn, module 1, code 1, tags None.
      return new OPCode(OPDomain.Framework, 9, (int)Component.DQToolPlugIn, (int)MODULE, code, tags);
    }
  }
}
