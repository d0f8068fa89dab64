/*
 * Exposes seven string properties to COM clients by dispatch ID, and each one passes straight
 * through to the member of the same name on ComServerInstance. Every getter and setter first
 * writes an entry through DmsRecorder.Record, using Reasons.Body and that property's own
 * OpCodes.LegacyArchivModule code, and only then reads or assigns the server value. The entry is
 * therefore written even if the forwarding call throws. The class keeps no copy of any value, so
 * every get reads the server object again.
 */
namespace TorriRio
{
  using global::System;
  using global::System.Collections;
  using global::System.Diagnostics;
  using global::System.Diagnostics.CodeAnalysis;
  using global::System.Runtime.CompilerServices;
  using global::Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
  using global::Torderel.PeldeRel.Shared.Interfaces.Recorder;
  using global::Torderel.PeldeRel.Shared.Interfaces;
  using global::Torderel.PeldeRel.Shared.Interop.Adapter;
  using global::System.Runtime.InteropServices;

  public partial class CI_ARCHIVClass : BaseCoClass, CI_ARCHIV, _CI_ARCHIV
  {
    /// <summary>
    /// Dispatch IDs run one after another from this property through m_strDOKU_DATUM, so
    /// renumbering any of them would send late-bound clients that cached an ID to a different
    /// member or to none.
    /// </summary>
    [DispId(1073938446)]
    public string m_strAUSWERTUNG_NR
    {
      [DispId(1073938446)]
      [return: MarshalAs(UnmanagedType.BStr)]
      get
      {
        // Only the literal "getter" is recorded, so the value handed back to the client never
        // appears in the log entry.
        DmsRecorder.Record(Reasons.Body, OpCodes.LegacyArchivModule.m_strAUSWERTUNG_NR, "getter");
        return ComServerInstance.m_strAUSWERTUNG_NR;
      }
      // The setter uses the same DispId as the getter, and COM tells the two apart by invoke kind
      // (property get or property put), not by ID.
      [DispId(1073938446)]
      [param: MarshalAs(UnmanagedType.BStr)]
      set
      {
        // The incoming value fills the {0} placeholder, so the recorded entry holds the new text
        // before it is assigned on the server object.
        DmsRecorder.Record(Reasons.Body, OpCodes.LegacyArchivModule.m_strAUSWERTUNG_NR, "setter: {0}", value);
        ComServerInstance.m_strAUSWERTUNG_NR = value;
      }
    }
    [DispId(1073938447)]
    public string m_strAUTOR_BEZ
    {
      [DispId(1073938447)]
      [return: MarshalAs(UnmanagedType.BStr)]
      get
      {
        DmsRecorder.Record(Reasons.Body, OpCodes.LegacyArchivModule.m_strAUTOR_BEZ, "getter");
        return ComServerInstance.m_strAUTOR_BEZ;
      }
      [DispId(1073938447)]
      [param: MarshalAs(UnmanagedType.BStr)]
      set
      {
        DmsRecorder.Record(Reasons.Body, OpCodes.LegacyArchivModule.m_strAUTOR_BEZ, "setter: {0}", value);
        ComServerInstance.m_strAUTOR_BEZ = value;
      }
    }
    [DispId(1073938448)]
    public string m_strBEMERKUNG
    {
      [DispId(1073938448)]
      [return: MarshalAs(UnmanagedType.BStr)]
      get
      {
        DmsRecorder.Record(Reasons.Body, OpCodes.LegacyArchivModule.m_strBEMERKUNG, "getter");
        return ComServerInstance.m_strBEMERKUNG;
      }
      [DispId(1073938448)]
      [param: MarshalAs(UnmanagedType.BStr)]
      set
      {
        DmsRecorder.Record(Reasons.Body, OpCodes.LegacyArchivModule.m_strBEMERKUNG, "setter: {0}", value);
        ComServerInstance.m_strBEMERKUNG = value;
      }
    }
    [DispId(1073938449)]
    public string m_strBEST_PRACTICE
    {
      [DispId(1073938449)]
      [return: MarshalAs(UnmanagedType.BStr)]
      get
      {
        DmsRecorder.Record(Reasons.Body, OpCodes.LegacyArchivModule.m_strBEST_PRACTICE, "getter");
        return ComServerInstance.m_strBEST_PRACTICE;
      }
      [DispId(1073938449)]
      [param: MarshalAs(UnmanagedType.BStr)]
      set
      {
        DmsRecorder.Record(Reasons.Body, OpCodes.LegacyArchivModule.m_strBEST_PRACTICE, "setter: {0}", value);
        ComServerInstance.m_strBEST_PRACTICE = value;
      }
    }
    [DispId(1073938450)]
    public string m_strBETREFF
    {
      [DispId(1073938450)]
      [return: MarshalAs(UnmanagedType.BStr)]
      get
      {
        DmsRecorder.Record(Reasons.Body, OpCodes.LegacyArchivModule.m_strBETREFF, "getter");
        return ComServerInstance.m_strBETREFF;
      }
      [DispId(1073938450)]
      [param: MarshalAs(UnmanagedType.BStr)]
      set
      {
        DmsRecorder.Record(Reasons.Body, OpCodes.LegacyArchivModule.m_strBETREFF, "setter: {0}", value);
        ComServerInstance.m_strBETREFF = value;
      }
    }
    /// <summary>
    /// Each property passes a different OpCodes member, so log entries can be told apart by code
    /// rather than by message text, which is the same for all getters.
    /// </summary>
    [DispId(1073938451)]
    public string m_strTORDEREL_ANWENDUNG
    {
      [DispId(1073938451)]
      [return: MarshalAs(UnmanagedType.BStr)]
      get
      {
        DmsRecorder.Record(Reasons.Body, OpCodes.LegacyArchivModule.m_strTORDEREL_ANWENDUNG, "getter");
        return ComServerInstance.m_strTORDEREL_ANWENDUNG;
      }
      [DispId(1073938451)]
      [param: MarshalAs(UnmanagedType.BStr)]
      set
      {
        DmsRecorder.Record(Reasons.Body, OpCodes.LegacyArchivModule.m_strTORDEREL_ANWENDUNG, "setter: {0}", value);
        ComServerInstance.m_strTORDEREL_ANWENDUNG = value;
      }
    }
    [DispId(1073938452)]
    public string m_strDOKU_DATUM
    {
      [DispId(1073938452)]
      [return: MarshalAs(UnmanagedType.BStr)]
      get
      {
        DmsRecorder.Record(Reasons.Body, OpCodes.LegacyArchivModule.m_strDOKU_DATUM, "getter");
        // The document date crosses COM as a BSTR string, and nothing here parses or checks its
        // format.
        return ComServerInstance.m_strDOKU_DATUM;
      }
      [DispId(1073938452)]
      [param: MarshalAs(UnmanagedType.BStr)]
      set
      {
        DmsRecorder.Record(Reasons.Body, OpCodes.LegacyArchivModule.m_strDOKU_DATUM, "setter: {0}", value);
        // Whatever text the client sends is assigned to the server object unchanged.
        ComServerInstance.m_strDOKU_DATUM = value;
      }
    }
  }
}
