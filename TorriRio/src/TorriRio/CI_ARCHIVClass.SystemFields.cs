/*
 * Exposes seven string properties to COM clients, each with a getter and setter that first writes
 * an audit entry and then forwards to the member of the same name on ComServerInstance. The entry
 * is tagged with the legacy reason and with the property's matching LegacyArchivModule2 code. No
 * value is stored here, so every read and write depends on ComServerInstance. All properties keep
 * the same record-then-forward order.
 */
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes;

namespace TorriRio
{
    public partial class CI_ARCHIVClass : Torderel.PeldeRel.Shared.Interop.Adapter.BaseCoClass, CI_ARCHIV, _CI_ARCHIV
    {
        /// <summary>
        /// The same dispatch id is repeated on the property and on both accessors so that callers
        /// using the id reach both get and put. Ids run one per property and must stay unique
        /// within the interface.
        /// </summary>
        [DispId(1073938502)]
        public string m_strREADONLY_CHECK
        {
            // BStr marshalling makes the string cross the COM boundary as a BSTR in both
            // directions.
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938502)]
            get
            {
                // Recording comes before the forward, so an entry exists even if the server call
                // then throws.
                DmsRecorder.Record(Reasons.Legacy, LegacyArchivModule2.m_strREADONLY_CHECK, "getter");
                return ComServerInstance.m_strREADONLY_CHECK;
            }

            [DispId(1073938502)]
            [param: MarshalAs(UnmanagedType.BStr)]
            set {
                // The incoming value fills the {0} placeholder of the message, so the written
                // content ends up in the audit record.
                DmsRecorder.Record(Reasons.Legacy, LegacyArchivModule2.m_strREADONLY_CHECK, "setter: {0}", value);
                // The value is handed on unchanged, with no validation or trimming here.
                ComServerInstance.m_strREADONLY_CHECK = value;
}
}

[DispId(1073938503)]
public string m_strSYSACLLIST
{
    [return: MarshalAs(UnmanagedType.BStr)]
    [DispId(1073938503)]
    get
    {
                // Getters log only the fixed "getter" message and never the value that is
                // returned.
                DmsRecorder.Record(Reasons.Legacy, LegacyArchivModule2.m_strSYSACLLIST, "getter");
                return ComServerInstance.m_strSYSACLLIST;
    }

    [DispId(1073938503)]
    [param: MarshalAs(UnmanagedType.BStr)]
    set {
                // As in every setter, the log entry carries the value before the server sees it,
                // so a rejected write still appears in the record.
                DmsRecorder.Record(Reasons.Legacy, LegacyArchivModule2.m_strSYSACLLIST, "setter: {0}", value);
                ComServerInstance.m_strSYSACLLIST = value;
}
}

[DispId(1073938504)]
public string m_strSYSDOCFLOWDATA
{
    [return: MarshalAs(UnmanagedType.BStr)]
    [DispId(1073938504)]
    get
    {
                DmsRecorder.Record(Reasons.Legacy, LegacyArchivModule2.m_strSYSDOCFLOWDATA, "getter");
                return ComServerInstance.m_strSYSDOCFLOWDATA;
    }

    [DispId(1073938504)]
    [param: MarshalAs(UnmanagedType.BStr)]
    set {
                DmsRecorder.Record(Reasons.Legacy, LegacyArchivModule2.m_strSYSDOCFLOWDATA, "setter: {0}", value);
                ComServerInstance.m_strSYSDOCFLOWDATA = value;
}
}

[DispId(1073938505)]
public string m_strSYSMODIFYUSER
{
    [return: MarshalAs(UnmanagedType.BStr)]
    [DispId(1073938505)]
    get
    {
                DmsRecorder.Record(Reasons.Legacy, LegacyArchivModule2.m_strSYSMODIFYUSER, "getter");
                return ComServerInstance.m_strSYSMODIFYUSER;
    }

    [DispId(1073938505)]
    [param: MarshalAs(UnmanagedType.BStr)]
    set {
                // Whatever string the caller supplies, null included, goes to both the recorder
                // and the server.
                DmsRecorder.Record(Reasons.Legacy, LegacyArchivModule2.m_strSYSMODIFYUSER, "setter: {0}", value);
                ComServerInstance.m_strSYSMODIFYUSER = value;
}
}

[DispId(1073938506)]
public string m_strSYSOUTLINERDATA
{
    [return: MarshalAs(UnmanagedType.BStr)]
    [DispId(1073938506)]
    get
    {
                DmsRecorder.Record(Reasons.Legacy, LegacyArchivModule2.m_strSYSOUTLINERDATA, "getter");
                return ComServerInstance.m_strSYSOUTLINERDATA;
    }

    [DispId(1073938506)]
    [param: MarshalAs(UnmanagedType.BStr)]
    set {
                DmsRecorder.Record(Reasons.Legacy, LegacyArchivModule2.m_strSYSOUTLINERDATA, "setter: {0}", value);
                ComServerInstance.m_strSYSOUTLINERDATA = value;
}
}

[DispId(1073938507)]
public string m_strSYSTIMESTAMP
{
    [return: MarshalAs(UnmanagedType.BStr)]
    [DispId(1073938507)]
    get
    {
                DmsRecorder.Record(Reasons.Legacy, LegacyArchivModule2.m_strSYSTIMESTAMP, "getter");
                return ComServerInstance.m_strSYSTIMESTAMP;
    }

    [DispId(1073938507)]
    [param: MarshalAs(UnmanagedType.BStr)]
    set {
                DmsRecorder.Record(Reasons.Legacy, LegacyArchivModule2.m_strSYSTIMESTAMP, "setter: {0}", value);
                ComServerInstance.m_strSYSTIMESTAMP = value;
}
}

/// <summary>
/// A new property in this pattern needs its own unused dispatch id and a matching
/// LegacyArchivModule2 code for its audit entries.
/// </summary>
[DispId(1073938508)]
public string m_strVJ
{
    [return: MarshalAs(UnmanagedType.BStr)]
    [DispId(1073938508)]
    get
    {
                DmsRecorder.Record(Reasons.Legacy, LegacyArchivModule2.m_strVJ, "getter");
                return ComServerInstance.m_strVJ;
    }

    [DispId(1073938508)]
    [param: MarshalAs(UnmanagedType.BStr)]
    set {
                // The last setter follows the same order: record with the value, then assign on
                // the server object.
                DmsRecorder.Record(Reasons.Legacy, LegacyArchivModule2.m_strVJ, "setter: {0}", value);
                ComServerInstance.m_strVJ = value;
}
}
}
}
