/*
 * Defines the trace operation codes of this plug-in. An abstract base fixes the component and
 * lists the modules, and each sealed class builds its codes from that component, its module and a
 * running number. The codes are static fields, created once when their class is first used.
 */
using Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes;
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.ArpConsolidation.OpCodes
{
  public abstract class PlugInArpConsolidationComponent : DmsApplication
  {
    protected const Component COMPONENT = Component.PlugIn_ARP_Consolidation;

    /// <summary>
    /// Values are implicit, from None as 0 to IssueHandler as 3, and are cast into every code, so
    /// inserting or reordering members changes the module number of existing codes.
    /// </summary>
    protected enum Module
    {
      None,

      ValidationStrategy,
      DataAccess,
      IssueHandler,
    }
  }

  public sealed class DataAccessModule : PlugInArpConsolidationComponent
  {
    private const Module MODULE = Module.DataAccess;

    private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
    {
      // Every code here shares the domain, the fixed 9, the component and module 2, and only the
      // number passed in tells them apart; a new code needs an unused number, the next free being
      // 8.
      return new OPCode(OPDomain.dms, (int)APPLICATION, (int)COMPONENT, (int)MODULE, code, tags);
    }

    public static readonly OPCode GetAreaIssueDocuments = Create(1);
    public static readonly OPCode ReadReceiptIssues = Create(2);
    public static readonly OPCode ReadMetaType = Create(3);
    public static readonly OPCode GetAreasFromSharedLayer = Create(4);
    public static readonly OPCode GetFoldersFromSharedLayer = Create(5);
    public static readonly OPCode GetFolderIssueDocuments = Create(6);
    public static readonly OPCode GetRegistersFromSharedLayer = Create(7);
  }

  public sealed class IssueHandlerModule : PlugInArpConsolidationComponent
  {
    private const Module MODULE = Module.IssueHandler;

    private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
    {
      // Built the same way with module 3; numbers 1 to 12 are taken, so the next free one is 13.
      return new OPCode(OPDomain.dms, (int)APPLICATION, (int)COMPONENT, (int)MODULE, code, tags);
    }

    public static readonly OPCode GetAreaIssues = Create(1);
    public static readonly OPCode CreateIssueGroups = Create(2);
    public static readonly OPCode GetAreaDocumentResult = Create(3);
    public static readonly OPCode GetArea = Create(4);
    public static readonly OPCode GetFolderIssues = Create(5);
    public static readonly OPCode GetFolder = Create(6);
    public static readonly OPCode GetFolderDocumentResult = Create(7);
    public static readonly OPCode AddAutomaticValidatedIssues = Create(8);
    public static readonly OPCode MergeAutomaticValidatedIssues = Create(9);
    public static readonly OPCode GetRegisterIssues = Create(10);
    public static readonly OPCode GetRegister = Create(11);
    public static readonly OPCode GetRegisterDocumentResult = Create(12);
  }
}
