/*
 * Exposes a client master record to COM clients as a late-bound dispatch object whose data lives
 * entirely in another COM object. Every property getter and setter forwards by name through the
 * dynamic inherited ComServerInstance, so this class declares no fields and holds no
 * copy of any value. Each accessor first writes a Verbose recorder entry naming its member, with
 * setters also including the new value, and only then calls the server, so an access that fails
 * there is still logged. Clear alone runs inside a Debug scope that stores the server's return
 * value and records and rethrows failures. No call order is required: every read returns whatever
 * the server holds at that moment.
 */
using System;
using System.Runtime.InteropServices;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.Recorder;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interop.Adapter;

namespace TorriRio
{
    // ComVisible with AutoDispatch exposes the class to COM only through IDispatch, so clients
    // bind members at run time by name or by the DispIds below rather than through a vtable.
    // FCanCreate lets COM clients create instances directly from the Guid or ProgId given here, so
    // changing either breaks creation for callers that still use the old one.
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    [Guid("D49004AF-D593-4CBB-BB31-7B366F2A8498")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ProgId("TorriRio.CN_MANDANT")]
    [DmsLegacyProgId("DvBStdDMSBLegacy.CN_MANDANT")]
#pragma warning disable CS0612
#pragma warning disable CS0618
    public class CN_MANDANTClass : BaseCoClass, CN_MANDANT, _CN_MANDANT
    {
        /// <summary>
        /// The base class's parameterless constructor runs before this body. The empty using block
        /// opens a Debug recorder scope and disposes it at once, so construction leaves one scoped
        /// entry and sets no state here. Any setup added later belongs outside the block unless it
        /// should fall inside that scope.
        /// </summary>
        public CN_MANDANTClass()
        {
            using (DmsRecorder.RecordScope(Reasons.Debug, OpCodes.LegacyMandantModule.CN_MANDANTConstructor, "constructor"))
            {
            }
        }

        /// <summary>
        /// Every property below follows one pattern. The property, its getter and its setter all
        /// carry the same DispId, and the ids rise by one per property in declaration order, ending
        /// at the GUID property. IDispatch clients may hold these ids, so changing one redirects or
        /// breaks their calls.
        /// </summary>
        [DispId(1073938432)]
        public string m_strTableName
        {
            // The BStr marshaling hands the string to COM as a BSTR, and a null string becomes a
            // null BSTR.
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938432)]
            get
            {
                // The entry is written before the server call, so a read that throws still leaves
                // it. The returned value is not recorded, and no accessor catches errors, unlike
                // Clear.
                DmsRecorder.Record(Reasons.Verbose, OpCodes.LegacyMandantModule.m_strTableName, "getter");
                // The dynamic ComServerInstance defers member lookup to run time through the Microsoft.CSharp
                // binder, which resolves m_strTableName by name on the COM object. A missing
                // member, or a result that cannot convert to string, surfaces as an exception here
                // rather than at compile time.
                return ComServerInstance.m_strTableName;
            }
            // This marshals the incoming COM BSTR into the value string before the setter body
            // runs.
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938432)]
            set
            {
                // The full value is logged before it is forwarded, so the log shows every
                // attempted write, including ones the server rejects. Every setter below logs its
                // new value in the same way.
                DmsRecorder.Record(Reasons.Verbose, OpCodes.LegacyMandantModule.m_strTableName, "setter: {0}", value);
                ComServerInstance.m_strTableName = value;
            }
        }

        /// <summary>
        /// This property follows the same forwarding pattern as m_strTableName. The adapter does no
        /// trimming, validation or caching, so the server alone decides what a written number
        /// becomes and what a later read returns.
        /// </summary>
        [DispId(1073938433)]
        public string m_strMANDANT_NR
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938433)]
            get
            {
                DmsRecorder.Record(Reasons.Verbose, OpCodes.LegacyMandantModule.m_strMANDANT_NR, "getter");
                // Nothing is cached, so two successive reads make two server calls and write two
                // log entries. A caller that reads in a loop pays the COM round trip every time.
                return ComServerInstance.m_strMANDANT_NR;
            }
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938433)]
            set
            {
                DmsRecorder.Record(Reasons.Verbose, OpCodes.LegacyMandantModule.m_strMANDANT_NR, "setter: {0}", value);
                ComServerInstance.m_strMANDANT_NR = value;
            }
        }

        /// <summary>
        /// The value passes through unchanged in both directions. The adapter applies no check of
        /// its own to what is written here.
        /// </summary>
        [DispId(1073938434)]
        public string m_strMANDANT_ACL
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938434)]
            get
            {
                DmsRecorder.Record(Reasons.Verbose, OpCodes.LegacyMandantModule.m_strMANDANT_ACL, "getter");
                return ComServerInstance.m_strMANDANT_ACL;
            }
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938434)]
            set
            {
                // The value reaches the Verbose log verbatim, whatever its content.
                DmsRecorder.Record(Reasons.Verbose, OpCodes.LegacyMandantModule.m_strMANDANT_ACL, "setter: {0}", value);
                ComServerInstance.m_strMANDANT_ACL = value;
            }
        }

        /// <summary>
        /// Reads and writes of this field each cost one logged server call, like every other
        /// property.
        /// </summary>
        [DispId(1073938435)]
        public string m_strMANDANT_BEZ
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938435)]
            get
            {
                DmsRecorder.Record(Reasons.Verbose, OpCodes.LegacyMandantModule.m_strMANDANT_BEZ, "getter");
                return ComServerInstance.m_strMANDANT_BEZ;
            }
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938435)]
            set
            {
                DmsRecorder.Record(Reasons.Verbose, OpCodes.LegacyMandantModule.m_strMANDANT_BEZ, "setter: {0}", value);
                ComServerInstance.m_strMANDANT_BEZ = value;
            }
        }

        /// <summary>
        /// This property has the same shape as the others. Only the DispId, the member name and the
        /// op code differ, and all three must be kept in step when such a block is copied.
        /// </summary>
        [DispId(1073938436)]
        public string m_strMANDANT_GRUPPE
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938436)]
            get
            {
                DmsRecorder.Record(Reasons.Verbose, OpCodes.LegacyMandantModule.m_strMANDANT_GRUPPE, "getter");
                return ComServerInstance.m_strMANDANT_GRUPPE;
            }
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938436)]
            set
            {
                // Every setter passes its own op code, so log entries can be told apart by member
                // even though the message text repeats.
                DmsRecorder.Record(Reasons.Verbose, OpCodes.LegacyMandantModule.m_strMANDANT_GRUPPE, "setter: {0}", value);
                ComServerInstance.m_strMANDANT_GRUPPE = value;
            }
        }

        /// <summary>
        /// An empty string is forwarded as it is. The adapter neither rejects it nor turns it into
        /// null.
        /// </summary>
        [DispId(1073938437)]
        public string m_strMANDANT_ID
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938437)]
            get
            {
                DmsRecorder.Record(Reasons.Verbose, OpCodes.LegacyMandantModule.m_strMANDANT_ID, "getter");
                return ComServerInstance.m_strMANDANT_ID;
            }
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938437)]
            set
            {
                DmsRecorder.Record(Reasons.Verbose, OpCodes.LegacyMandantModule.m_strMANDANT_ID, "setter: {0}", value);
                ComServerInstance.m_strMANDANT_ID = value;
            }
        }

        /// <summary>
        /// Nothing here restricts the value to a known set of categories. Any string reaches the
        /// server.
        /// </summary>
        [DispId(1073938438)]
        public string m_strMANDANT_KATEGORIE
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938438)]
            get
            {
                DmsRecorder.Record(Reasons.Verbose, OpCodes.LegacyMandantModule.m_strMANDANT_KATEGORIE, "getter");
                return ComServerInstance.m_strMANDANT_KATEGORIE;
            }
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938438)]
            set
            {
                DmsRecorder.Record(Reasons.Verbose, OpCodes.LegacyMandantModule.m_strMANDANT_KATEGORIE, "setter: {0}", value);
                ComServerInstance.m_strMANDANT_KATEGORIE = value;
            }
        }

        /// <summary>
        /// This field is typed as string and forwarded untouched, like the other address fields.
        /// </summary>
        [DispId(1073938439)]
        public string m_strMANDANT_ORT
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938439)]
            get
            {
                DmsRecorder.Record(Reasons.Verbose, OpCodes.LegacyMandantModule.m_strMANDANT_ORT, "getter");
                return ComServerInstance.m_strMANDANT_ORT;
            }
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938439)]
            set
            {
                DmsRecorder.Record(Reasons.Verbose, OpCodes.LegacyMandantModule.m_strMANDANT_ORT, "setter: {0}", value);
                ComServerInstance.m_strMANDANT_ORT = value;
            }
        }

        /// <summary>
        /// The value stays a string end to end, so leading zeros or letters pass through intact. No
        /// numeric parsing happens here.
        /// </summary>
        [DispId(1073938440)]
        public string m_strMANDANT_PLZ
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938440)]
            get
            {
                DmsRecorder.Record(Reasons.Verbose, OpCodes.LegacyMandantModule.m_strMANDANT_PLZ, "getter");
                return ComServerInstance.m_strMANDANT_PLZ;
            }
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938440)]
            set
            {
                DmsRecorder.Record(Reasons.Verbose, OpCodes.LegacyMandantModule.m_strMANDANT_PLZ, "setter: {0}", value);
                ComServerInstance.m_strMANDANT_PLZ = value;
            }
        }

        /// <summary>
        /// The value is forwarded as an opaque string, and its format is whatever the server
        /// produces or accepts.
        /// </summary>
        [DispId(1073938441)]
        public string m_strMANDANT_STEUER
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938441)]
            get
            {
                DmsRecorder.Record(Reasons.Verbose, OpCodes.LegacyMandantModule.m_strMANDANT_STEUER, "getter");
                return ComServerInstance.m_strMANDANT_STEUER;
            }
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938441)]
            set
            {
                DmsRecorder.Record(Reasons.Verbose, OpCodes.LegacyMandantModule.m_strMANDANT_STEUER, "setter: {0}", value);
                ComServerInstance.m_strMANDANT_STEUER = value;
            }
        }

        /// <summary>
        /// This field is forwarded like the other address fields, with no length check on this
        /// side.
        /// </summary>
        [DispId(1073938442)]
        public string m_strMANDANT_STR
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938442)]
            get
            {
                DmsRecorder.Record(Reasons.Verbose, OpCodes.LegacyMandantModule.m_strMANDANT_STR, "getter");
                return ComServerInstance.m_strMANDANT_STR;
            }
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938442)]
            set
            {
                DmsRecorder.Record(Reasons.Verbose, OpCodes.LegacyMandantModule.m_strMANDANT_STR, "setter: {0}", value);
                ComServerInstance.m_strMANDANT_STR = value;
            }
        }

        /// <summary>
        /// Writing here changes only the server's member. No other property of this adapter is
        /// updated as a side effect.
        /// </summary>
        [DispId(1073938443)]
        public string m_strMANDANT_VERANTW
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938443)]
            get
            {
                DmsRecorder.Record(Reasons.Verbose, OpCodes.LegacyMandantModule.m_strMANDANT_VERANTW, "getter");
                return ComServerInstance.m_strMANDANT_VERANTW;
            }
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938443)]
            set
            {
                DmsRecorder.Record(Reasons.Verbose, OpCodes.LegacyMandantModule.m_strMANDANT_VERANTW, "setter: {0}", value);
                ComServerInstance.m_strMANDANT_VERANTW = value;
            }
        }

        /// <summary>
        /// This property has the same pass-through pattern, and its DispId is one above
        /// m_strMANDANT_VERANTW.
        /// </summary>
        [DispId(1073938444)]
        public string m_strMANDANT_V_ABSCHLUSS
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938444)]
            get
            {
                DmsRecorder.Record(Reasons.Verbose, OpCodes.LegacyMandantModule.m_strMANDANT_V_ABSCHLUSS, "getter");
                return ComServerInstance.m_strMANDANT_V_ABSCHLUSS;
            }
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938444)]
            set
            {
                DmsRecorder.Record(Reasons.Verbose, OpCodes.LegacyMandantModule.m_strMANDANT_V_ABSCHLUSS, "setter: {0}", value);
                ComServerInstance.m_strMANDANT_V_ABSCHLUSS = value;
            }
        }

        /// <summary>
        /// The value is forwarded by name, so the server member must be called exactly
        /// m_strMANDANT_V_FIBU. Renaming the property alone changes which member the binder looks
        /// for.
        /// </summary>
        [DispId(1073938445)]
        public string m_strMANDANT_V_FIBU
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938445)]
            get
            {
                DmsRecorder.Record(Reasons.Verbose, OpCodes.LegacyMandantModule.m_strMANDANT_V_FIBU, "getter");
                return ComServerInstance.m_strMANDANT_V_FIBU;
            }
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938445)]
            set
            {
                DmsRecorder.Record(Reasons.Verbose, OpCodes.LegacyMandantModule.m_strMANDANT_V_FIBU, "setter: {0}", value);
                ComServerInstance.m_strMANDANT_V_FIBU = value;
            }
        }

        /// <summary>
        /// This property behaves like the neighbouring V_ fields: a logged read or write of a plain
        /// string.
        /// </summary>
        [DispId(1073938446)]
        public string m_strMANDANT_V_LOHN
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938446)]
            get
            {
                DmsRecorder.Record(Reasons.Verbose, OpCodes.LegacyMandantModule.m_strMANDANT_V_LOHN, "getter");
                return ComServerInstance.m_strMANDANT_V_LOHN;
            }
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938446)]
            set
            {
                DmsRecorder.Record(Reasons.Verbose, OpCodes.LegacyMandantModule.m_strMANDANT_V_LOHN, "setter: {0}", value);
                ComServerInstance.m_strMANDANT_V_LOHN = value;
            }
        }

        /// <summary>
        /// This is the last of the V_ group before the status field and follows the same pattern.
        /// </summary>
        [DispId(1073938447)]
        public string m_strMANDANT_V_STEUERN
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938447)]
            get
            {
                DmsRecorder.Record(Reasons.Verbose, OpCodes.LegacyMandantModule.m_strMANDANT_V_STEUERN, "getter");
                return ComServerInstance.m_strMANDANT_V_STEUERN;
            }
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938447)]
            set
            {
                DmsRecorder.Record(Reasons.Verbose, OpCodes.LegacyMandantModule.m_strMANDANT_V_STEUERN, "setter: {0}", value);
                ComServerInstance.m_strMANDANT_V_STEUERN = value;
            }
        }

        /// <summary>
        /// The status is a plain string, not an enum, so no value set is enforced here and the
        /// meaning of each value rests with the server.
        /// </summary>
        [DispId(1073938448)]
        public string m_strMANDANT_STATUS
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938448)]
            get
            {
                DmsRecorder.Record(Reasons.Verbose, OpCodes.LegacyMandantModule.m_strMANDANT_STATUS, "getter");
                return ComServerInstance.m_strMANDANT_STATUS;
            }
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938448)]
            set
            {
                DmsRecorder.Record(Reasons.Verbose, OpCodes.LegacyMandantModule.m_strMANDANT_STATUS, "setter: {0}", value);
                ComServerInstance.m_strMANDANT_STATUS = value;
            }
        }

        /// <summary>
        /// The value travels as a plain string in both directions. The adapter parses and formats
        /// nothing, so a written value is not checked as a time stamp.
        /// </summary>
        [DispId(1073938449)]
        public string m_strSYSTIMESTAMP
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938449)]
            get
            {
                DmsRecorder.Record(Reasons.Verbose, OpCodes.LegacyMandantModule.m_strSYSTIMESTAMP, "getter");
                return ComServerInstance.m_strSYSTIMESTAMP;
            }
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938449)]
            set
            {
                DmsRecorder.Record(Reasons.Verbose, OpCodes.LegacyMandantModule.m_strSYSTIMESTAMP, "setter: {0}", value);
                ComServerInstance.m_strSYSTIMESTAMP = value;
            }
        }

        /// <summary>
        /// This property has the same forwarding pattern, with its own DispId and op code.
        /// </summary>
        [DispId(1073938450)]
        public string m_strMANDANT_NL
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938450)]
            get
            {
                DmsRecorder.Record(Reasons.Verbose, OpCodes.LegacyMandantModule.m_strMANDANT_NL, "getter");
                return ComServerInstance.m_strMANDANT_NL;
            }
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938450)]
            set
            {
                DmsRecorder.Record(Reasons.Verbose, OpCodes.LegacyMandantModule.m_strMANDANT_NL, "setter: {0}", value);
                ComServerInstance.m_strMANDANT_NL = value;
            }
        }

        /// <summary>
        /// The value is forwarded unchanged, and no lookup against other records happens here.
        /// </summary>
        [DispId(1073938451)]
        public string m_strMANDANT_UNTERNEHMEN
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938451)]
            get
            {
                DmsRecorder.Record(Reasons.Verbose, OpCodes.LegacyMandantModule.m_strMANDANT_UNTERNEHMEN, "getter");
                return ComServerInstance.m_strMANDANT_UNTERNEHMEN;
            }
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938451)]
            set
            {
                DmsRecorder.Record(Reasons.Verbose, OpCodes.LegacyMandantModule.m_strMANDANT_UNTERNEHMEN, "setter: {0}", value);
                ComServerInstance.m_strMANDANT_UNTERNEHMEN = value;
            }
        }

        /// <summary>
        /// The _ID and _NR pairs that follow are separate server members with separate DispIds.
        /// Setting one does not touch its partner in this class, so any link between them is kept
        /// by the server.
        /// </summary>
        [DispId(1073938452)]
        public string m_strKZL_UNT_ID
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938452)]
            get
            {
                DmsRecorder.Record(Reasons.Verbose, OpCodes.LegacyMandantModule.m_strKZL_UNT_ID, "getter");
                return ComServerInstance.m_strKZL_UNT_ID;
            }
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938452)]
            set
            {
                DmsRecorder.Record(Reasons.Verbose, OpCodes.LegacyMandantModule.m_strKZL_UNT_ID, "setter: {0}", value);
                ComServerInstance.m_strKZL_UNT_ID = value;
            }
        }

        /// <summary>
        /// This is the _NR counterpart of m_strKZL_UNT_ID. A caller that changes one and not the
        /// other gets no error from this adapter.
        /// </summary>
        [DispId(1073938453)]
        public string m_strKZL_UNT_NR
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938453)]
            get
            {
                DmsRecorder.Record(Reasons.Verbose, OpCodes.LegacyMandantModule.m_strKZL_UNT_NR, "getter");
                return ComServerInstance.m_strKZL_UNT_NR;
            }
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938453)]
            set
            {
                DmsRecorder.Record(Reasons.Verbose, OpCodes.LegacyMandantModule.m_strKZL_UNT_NR, "setter: {0}", value);
                ComServerInstance.m_strKZL_UNT_NR = value;
            }
        }

        /// <summary>
        /// This property begins the next _ID and _NR pair, with the same independent forwarding.
        /// </summary>
        [DispId(1073938454)]
        public string m_strKZL_NL_ID
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938454)]
            get
            {
                DmsRecorder.Record(Reasons.Verbose, OpCodes.LegacyMandantModule.m_strKZL_NL_ID, "getter");
                return ComServerInstance.m_strKZL_NL_ID;
            }
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938454)]
            set
            {
                DmsRecorder.Record(Reasons.Verbose, OpCodes.LegacyMandantModule.m_strKZL_NL_ID, "setter: {0}", value);
                ComServerInstance.m_strKZL_NL_ID = value;
            }
        }

        /// <summary>
        /// This property is forwarded independently of m_strKZL_NL_ID.
        /// </summary>
        [DispId(1073938455)]
        public string m_strKZL_NL_NR
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938455)]
            get
            {
                DmsRecorder.Record(Reasons.Verbose, OpCodes.LegacyMandantModule.m_strKZL_NL_NR, "getter");
                return ComServerInstance.m_strKZL_NL_NR;
            }
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938455)]
            set
            {
                DmsRecorder.Record(Reasons.Verbose, OpCodes.LegacyMandantModule.m_strKZL_NL_NR, "setter: {0}", value);
                ComServerInstance.m_strKZL_NL_NR = value;
            }
        }

        /// <summary>
        /// This property begins the SG group of _ID, _NR and _BEZ members, each a separate server
        /// call.
        /// </summary>
        [DispId(1073938456)]
        public string m_strKZL_SG_ID
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938456)]
            get
            {
                DmsRecorder.Record(Reasons.Verbose, OpCodes.LegacyMandantModule.m_strKZL_SG_ID, "getter");
                return ComServerInstance.m_strKZL_SG_ID;
            }
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938456)]
            set
            {
                DmsRecorder.Record(Reasons.Verbose, OpCodes.LegacyMandantModule.m_strKZL_SG_ID, "setter: {0}", value);
                ComServerInstance.m_strKZL_SG_ID = value;
            }
        }

        /// <summary>
        /// This property is forwarded independently of the other SG members.
        /// </summary>
        [DispId(1073938457)]
        public string m_strKZL_SG_NR
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938457)]
            get
            {
                DmsRecorder.Record(Reasons.Verbose, OpCodes.LegacyMandantModule.m_strKZL_SG_NR, "getter");
                return ComServerInstance.m_strKZL_SG_NR;
            }
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938457)]
            set
            {
                DmsRecorder.Record(Reasons.Verbose, OpCodes.LegacyMandantModule.m_strKZL_SG_NR, "setter: {0}", value);
                ComServerInstance.m_strKZL_SG_NR = value;
            }
        }

        /// <summary>
        /// This is the last SG member. Its value is logged and forwarded like the rest.
        /// </summary>
        [DispId(1073938458)]
        public string m_strKZL_SG_BEZ
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938458)]
            get
            {
                DmsRecorder.Record(Reasons.Verbose, OpCodes.LegacyMandantModule.m_strKZL_SG_BEZ, "getter");
                return ComServerInstance.m_strKZL_SG_BEZ;
            }
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938458)]
            set
            {
                DmsRecorder.Record(Reasons.Verbose, OpCodes.LegacyMandantModule.m_strKZL_SG_BEZ, "setter: {0}", value);
                ComServerInstance.m_strKZL_SG_BEZ = value;
            }
        }

        /// <summary>
        /// The partner fields repeat the _ID and _NR pattern with the name alongside. None of them
        /// is derived from the others here.
        /// </summary>
        [DispId(1073938459)]
        public string m_strMANDANT_PARTNER_ID
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938459)]
            get
            {
                DmsRecorder.Record(Reasons.Verbose, OpCodes.LegacyMandantModule.m_strMANDANT_PARTNER_ID, "getter");
                return ComServerInstance.m_strMANDANT_PARTNER_ID;
            }
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938459)]
            set
            {
                DmsRecorder.Record(Reasons.Verbose, OpCodes.LegacyMandantModule.m_strMANDANT_PARTNER_ID, "setter: {0}", value);
                ComServerInstance.m_strMANDANT_PARTNER_ID = value;
            }
        }

        /// <summary>
        /// This property is forwarded independently of m_strMANDANT_PARTNER_ID.
        /// </summary>
        [DispId(1073938460)]
        public string m_strMANDANT_PARTNER_NR
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938460)]
            get
            {
                DmsRecorder.Record(Reasons.Verbose, OpCodes.LegacyMandantModule.m_strMANDANT_PARTNER_NR, "getter");
                return ComServerInstance.m_strMANDANT_PARTNER_NR;
            }
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938460)]
            set
            {
                DmsRecorder.Record(Reasons.Verbose, OpCodes.LegacyMandantModule.m_strMANDANT_PARTNER_NR, "setter: {0}", value);
                ComServerInstance.m_strMANDANT_PARTNER_NR = value;
            }
        }

        /// <summary>
        /// The name is stored and returned exactly as the server holds it, with no formatting here.
        /// </summary>
        [DispId(1073938461)]
        public string m_strMANDANT_PARTNER_NAME
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938461)]
            get
            {
                DmsRecorder.Record(Reasons.Verbose, OpCodes.LegacyMandantModule.m_strMANDANT_PARTNER_NAME, "getter");
                return ComServerInstance.m_strMANDANT_PARTNER_NAME;
            }
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938461)]
            set
            {
                DmsRecorder.Record(Reasons.Verbose, OpCodes.LegacyMandantModule.m_strMANDANT_PARTNER_NAME, "setter: {0}", value);
                ComServerInstance.m_strMANDANT_PARTNER_NAME = value;
            }
        }

        /// <summary>
        /// This property follows the same pass-through pattern as the other V_ fields above.
        /// </summary>
        [DispId(1073938462)]
        public string m_strMANDANT_V_STE_BER
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938462)]
            get
            {
                DmsRecorder.Record(Reasons.Verbose, OpCodes.LegacyMandantModule.m_strMANDANT_V_STE_BER, "getter");
                return ComServerInstance.m_strMANDANT_V_STE_BER;
            }
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938462)]
            set
            {
                DmsRecorder.Record(Reasons.Verbose, OpCodes.LegacyMandantModule.m_strMANDANT_V_STE_BER, "setter: {0}", value);
                ComServerInstance.m_strMANDANT_V_STE_BER = value;
            }
        }

        /// <summary>
        /// No format check is made, so any text reaches the server.
        /// </summary>
        [DispId(1073938463)]
        public string m_strMANDANT_FAX
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938463)]
            get
            {
                DmsRecorder.Record(Reasons.Verbose, OpCodes.LegacyMandantModule.m_strMANDANT_FAX, "getter");
                return ComServerInstance.m_strMANDANT_FAX;
            }
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938463)]
            set
            {
                DmsRecorder.Record(Reasons.Verbose, OpCodes.LegacyMandantModule.m_strMANDANT_FAX, "setter: {0}", value);
                ComServerInstance.m_strMANDANT_FAX = value;
            }
        }

        /// <summary>
        /// No address validation happens here, and the setter writes the address into the Verbose
        /// log verbatim before forwarding it.
        /// </summary>
        [DispId(1073938464)]
        public string m_strMANDANT_EMAIL
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938464)]
            get
            {
                DmsRecorder.Record(Reasons.Verbose, OpCodes.LegacyMandantModule.m_strMANDANT_EMAIL, "getter");
                return ComServerInstance.m_strMANDANT_EMAIL;
            }
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938464)]
            set
            {
                DmsRecorder.Record(Reasons.Verbose, OpCodes.LegacyMandantModule.m_strMANDANT_EMAIL, "setter: {0}", value);
                ComServerInstance.m_strMANDANT_EMAIL = value;
            }
        }

        /// <summary>
        /// Although its name mentions a GUID, this property is a string in both directions. No Guid
        /// parsing or format check happens, so any text reaches the server. It carries the highest
        /// DispId in the property sequence.
        /// </summary>
        [DispId(1073938465)]
        public string m_strMANDANT_GUID
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938465)]
            get
            {
                DmsRecorder.Record(Reasons.Verbose, OpCodes.LegacyMandantModule.m_strMANDANT_GUID, "getter");
                return ComServerInstance.m_strMANDANT_GUID;
            }
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938465)]
            set
            {
                DmsRecorder.Record(Reasons.Verbose, OpCodes.LegacyMandantModule.m_strMANDANT_GUID, "setter: {0}", value);
                ComServerInstance.m_strMANDANT_GUID = value;
            }
        }

        /// <summary>
        /// Clear uses a DispId outside the property range. Unlike the accessors, it is recorded as
        /// a Debug scope rather than a Verbose entry, with its result and any failure attached to
        /// that scope.
        /// </summary>
        [DispId(1610809345)]
        public bool Clear()
        {
            // This is a using declaration, so the scope is disposed when the method exits: after
            // the result is set on a normal return, or after the error is recorded when the
            // exception propagates. Both outcomes therefore close inside the scope.
            using var recorderScope = DmsRecorder.RecordScope(
                Reasons.Debug,
                OpCodes.LegacyMandantModule.Clear);

            // The try block covers the server call, the scope update and the conversion to bool,
            // so a failure in any of them is recorded.
            try
            {
                // _result is dynamic because the call is late-bound, and it holds whatever the
                // server's Clear returns.
                var _result = ComServerInstance.Clear();
                // Because its argument is dynamic, this call is itself bound at run time. It
                // stores the raw server result before the bool conversion below, so the scope
                // shows even a result that later fails to convert.
                recorderScope.SetScopeReturnValue(_result);
                // Returning converts the dynamic result to bool at run time. A server result of
                // true yields true, while a result with no conversion to bool throws here, inside
                // the try, so it is still recorded and rethrown.
                return _result;
            }
            catch (Exception ex)
            {
                // The failure is recorded against the Clear op code whether it came from the
                // server call, the scope update or the conversion.
                DmsRecorder.RecordError(OpCodes.LegacyMandantModule.Clear, ex);
                // A bare throw rethrows the original exception with its stack trace intact.
                // Callers therefore see the underlying failure rather than a false return value.
                throw;
            }
        }
    }
#pragma warning restore CS0618
#pragma warning restore CS0612
}
