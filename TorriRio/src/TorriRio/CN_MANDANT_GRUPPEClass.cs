/*
 * Wraps a COM server object as a dispatch-only COM class, so each property read or write and the
 * Clear call is forwarded by name to the underlying instance held by the base class. Every
 * property accessor records its call before forwarding, so a forward that then fails still leaves
 * a trace of the attempt. Clear is the only member wrapped in a try/catch: it records its return
 * value on success and records the exception before rethrowing it. No state is kept here beyond
 * what the base class holds, and the members need no particular call order.
 */
namespace TorriRio
{
    using global::Torderel.PeldeRel.Shared.Interfaces;
    using global::Torderel.PeldeRel.Shared.Interfaces.Recorder;
    using global::Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
    using System;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// AutoDispatch exposes the class only through IDispatch, so callers bind members by name or
    /// DispId at run time, and the DispIds on each member must stay stable for existing late-bound
    /// clients.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
        [ComVisible(true)]
        [Guid("BC011669-29F4-4C64-BA7B-4B55C92686EA")]
        [ProgId("TorriRio.CN_MANDANT_GRUPPE")]
        [DmsLegacyProgId("BelneZoLegacy.CN_MANDANT_GRUPPE")]
        [TypeLibType(TypeLibTypeFlags.FCanCreate)]
        public class CN_MANDANT_GRUPPEClass : Torderel.PeldeRel.Shared.Interop.Adapter.BaseCoClass, CN_MANDANT_GRUPPE, _CN_MANDANT_GRUPPE
        {
            
            /// <summary>
            /// The recorder scope opens and is disposed at once with an empty body, so construction
            /// is only recorded and does no other work here.
            /// </summary>
            public CN_MANDANT_GRUPPEClass()
            {
            using (DmsRecorder.RecordScope(global::Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.CallsToComServers, global::Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacyMandantGruppeModule.CN_MANDANT_GRUPPEConstructor, "constructor"))        {
            }
            }
            
            /// <summary>
            /// Getter and setter carry the same DispId as the property, so COM clients reach both
            /// through one dispatch member; the BStr marshalling applies to the string in each
            /// direction.
            /// </summary>
            [DispId(1073938432)]
            public string m_strTableName
            {
                [return: MarshalAs(UnmanagedType.BStr)]
                [DispId(1073938432)]
                get
                {
                    DmsRecorder.Record(global::Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.CallsToComServers, global::Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacyMandantGruppeModule.m_strTableName, "getter");
                // The dynamic ComServerInstance resolves the member when the call runs, so a name the COM
                // object lacks fails only at run time, not at compile time.
                return this.ComServerInstance.m_strTableName;
                }
                [param: MarshalAs(UnmanagedType.BStr)]
                [DispId(1073938432)]
                set
                {
                    // The new value goes to the recorder with a {0} template before it is
                    // forwarded.
                    DmsRecorder.Record(global::Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.CallsToComServers, global::Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacyMandantGruppeModule.m_strTableName, "setter: {0}", value);
                this.ComServerInstance.m_strTableName = value;
                }
            }
            
            /// <summary>
            /// Follows the same record-then-forward pattern as m_strTableName.
            /// </summary>
            [DispId(1073938433)]
            public string m_strMANDANT_GRUPPE_ACL
            {
                [return: MarshalAs(UnmanagedType.BStr)]
                [DispId(1073938433)]
                get
                {
                    DmsRecorder.Record(global::Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.CallsToComServers, global::Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacyMandantGruppeModule.m_strMANDANT_GRUPPE_ACL, "getter");
                return this.ComServerInstance.m_strMANDANT_GRUPPE_ACL;
                }
                [param: MarshalAs(UnmanagedType.BStr)]
                [DispId(1073938433)]
                set
                {
                    DmsRecorder.Record(global::Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.CallsToComServers, global::Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacyMandantGruppeModule.m_strMANDANT_GRUPPE_ACL, "setter: {0}", value);
                this.ComServerInstance.m_strMANDANT_GRUPPE_ACL = value;
                }
            }
            
            /// <summary>
            /// Follows the same record-then-forward pattern as m_strTableName.
            /// </summary>
            [DispId(1073938434)]
            public string m_strMANDANT_GRUPPE
            {
                [return: MarshalAs(UnmanagedType.BStr)]
                [DispId(1073938434)]
                get
                {
                    DmsRecorder.Record(global::Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.CallsToComServers, global::Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacyMandantGruppeModule.m_strMANDANT_GRUPPE, "getter");
                return this.ComServerInstance.m_strMANDANT_GRUPPE;
                }
                [param: MarshalAs(UnmanagedType.BStr)]
                [DispId(1073938434)]
                set
                {
                    DmsRecorder.Record(global::Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.CallsToComServers, global::Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacyMandantGruppeModule.m_strMANDANT_GRUPPE, "setter: {0}", value);
                this.ComServerInstance.m_strMANDANT_GRUPPE = value;
                }
            }
            
            /// <summary>
            /// Follows the same pattern; the timestamp is passed on as a string exactly as the
            /// server returns or accepts it.
            /// </summary>
            [DispId(1073938435)]
            public string m_strSYSTIMESTAMP
            {
                [return: MarshalAs(UnmanagedType.BStr)]
                [DispId(1073938435)]
                get
                {
                    DmsRecorder.Record(global::Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.CallsToComServers, global::Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacyMandantGruppeModule.m_strSYSTIMESTAMP, "getter");
                return this.ComServerInstance.m_strSYSTIMESTAMP;
                }
                [param: MarshalAs(UnmanagedType.BStr)]
                [DispId(1073938435)]
                set
                {
                    DmsRecorder.Record(global::Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.CallsToComServers, global::Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacyMandantGruppeModule.m_strSYSTIMESTAMP, "setter: {0}", value);
                this.ComServerInstance.m_strSYSTIMESTAMP = value;
                }
            }
            
            [DispId(1610809345)]
            public bool Clear()
            {
                // The scope is filed under CallsToComServers like the other members. Because the
                // try/catch sits inside the using, the scope is disposed only after the error has
                // been recorded and rethrown.
                using (IRecorderScope _recorderScope = DmsRecorder.RecordScope(global::Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.CallsToComServers, global::Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacyMandantGruppeModule.Clear, null))
                try {
                // Assigning the dynamic result to bool converts it at run time; a result that
                // cannot become bool throws here and is caught below.
                bool returnValue = this.ComServerInstance.Clear();
                // This line is reached only on success, so a failed call leaves no return value on
                // the scope.
                _recorderScope.SetScopeReturnValue(returnValue);
                    return returnValue;
            }
            catch (System.Exception __recorderException)
            {
                DmsRecorder.RecordError(global::Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacyMandantGruppeModule.Clear, __recorderException);
                // A bare throw rethrows the original exception with its stack trace intact after
                // it has been recorded.
                throw;
            }
                }
        }
    
}
