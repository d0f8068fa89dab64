/*
 * Exposes seven string fields of an archive document to COM clients, each as a property that logs
 * the access through DmsRecorder and then reads or writes the member of the same name on
 * ComServerInstance. Nothing is stored here: a get returns whatever ComServerInstance holds at
 * call time, and a set is passed through without any check. Each property and both of its
 * accessors carry the same DispId, and values cross the COM boundary as BSTRs. The log call always
 * comes before the pass-through, so an access is recorded even if the server call then throws.
 */
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.Recorder;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interop.Adapter;
using System.Runtime.InteropServices;

namespace TorriRio
{
    public partial class CI_ARCHIVClass : BaseCoClass, CI_ARCHIV, _CI_ARCHIV
    {
        #region "m_strDOKU_NR"
        /// <summary>
        /// Late-bound callers dispatch by this number, so it must stay stable and unique within the
        /// class, and it must match the DispIds on both accessors below.
        /// </summary>
        [DispId(1073938453)]
        public string m_strDOKU_NR
        {
            // The DispId is repeated on each accessor so that the getter and setter map to the
            // same dispatch entry as the property.
            [DispId(1073938453)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get
            {
                // A read is logged with only the fixed text "getter", so the log records that the
                // field was read but not the value that was returned.
                DmsRecorder.Record(Reasons.LegacyAccess, OpCodes.LegacyArchivModule.m_strDOKU_NR, "getter");

                // The value is fetched anew on every read and is not cached, so two reads can
                // differ if the server changed in between.
                return ComServerInstance.m_strDOKU_NR;
            }
            [DispId(1073938453)]
            [param: MarshalAs(UnmanagedType.BStr)]
            set
            {
                // The new value fills the {0} placeholder, so every write shows in the log with
                // its content, and this happens before the server sees the value.
                DmsRecorder.Record(Reasons.LegacyAccess, OpCodes.LegacyArchivModule.m_strDOKU_NR, "setter: {0}", value);
                // The assignment goes straight to the server, with no check for null, empty or
                // length.
                ComServerInstance.m_strDOKU_NR = value;
            }
        }
        #endregion
        #region "m_strDOKU_STATUS"
        /// <summary>
        /// The DispIds run one apart across the properties, 1073938453 to 1073938459; a new
        /// property needs a number that none of them uses.
        /// </summary>
        [DispId(1073938454)]
        public string m_strDOKU_STATUS
        {
            [DispId(1073938454)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get
            {
                DmsRecorder.Record(Reasons.LegacyAccess, OpCodes.LegacyArchivModule.m_strDOKU_STATUS, "getter");

                return ComServerInstance.m_strDOKU_STATUS;
            }
            [DispId(1073938454)]
            [param: MarshalAs(UnmanagedType.BStr)]
            set
            {
                DmsRecorder.Record(Reasons.LegacyAccess, OpCodes.LegacyArchivModule.m_strDOKU_STATUS, "setter: {0}", value);
                // The status is written as given; nothing in this class limits it to particular
                // values.
                ComServerInstance.m_strDOKU_STATUS = value;
            }
        }
        #endregion
        #region "m_strERLEDIGUNG_BEZ"
        [DispId(1073938455)]
        public string m_strERLEDIGUNG_BEZ
        {
            [DispId(1073938455)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get
            {
                DmsRecorder.Record(Reasons.LegacyAccess, OpCodes.LegacyArchivModule.m_strERLEDIGUNG_BEZ, "getter");

                return ComServerInstance.m_strERLEDIGUNG_BEZ;
            }
            [DispId(1073938455)]
            [param: MarshalAs(UnmanagedType.BStr)]
            set
            {
                DmsRecorder.Record(Reasons.LegacyAccess, OpCodes.LegacyArchivModule.m_strERLEDIGUNG_BEZ, "setter: {0}", value);
                ComServerInstance.m_strERLEDIGUNG_BEZ = value;
            }
        }
        #endregion
        #region "m_strERSTELL_DATUM"
        [DispId(1073938456)]
        public string m_strERSTELL_DATUM
        {
            [DispId(1073938456)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get
            {
                DmsRecorder.Record(Reasons.LegacyAccess, OpCodes.LegacyArchivModule.m_strERSTELL_DATUM, "getter");

                return ComServerInstance.m_strERSTELL_DATUM;
            }
            [DispId(1073938456)]
            [param: MarshalAs(UnmanagedType.BStr)]
            set
            {
                DmsRecorder.Record(Reasons.LegacyAccess, OpCodes.LegacyArchivModule.m_strERSTELL_DATUM, "setter: {0}", value);
                // The creation date is kept as a plain string, so its format is whatever the
                // caller and the server use.
                ComServerInstance.m_strERSTELL_DATUM = value;
            }
        }
        #endregion
        #region "m_strERSTELL_ZEIT"
        [DispId(1073938457)]
        public string m_strERSTELL_ZEIT
        {
            [DispId(1073938457)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get
            {
                DmsRecorder.Record(Reasons.LegacyAccess, OpCodes.LegacyArchivModule.m_strERSTELL_ZEIT, "getter");

                return ComServerInstance.m_strERSTELL_ZEIT;
            }
            [DispId(1073938457)]
            [param: MarshalAs(UnmanagedType.BStr)]
            set
            {
                DmsRecorder.Record(Reasons.LegacyAccess, OpCodes.LegacyArchivModule.m_strERSTELL_ZEIT, "setter: {0}", value);
                // The creation time is likewise a string that is kept apart from the date, and the
                // two can be set independently.
                ComServerInstance.m_strERSTELL_ZEIT = value;
            }
        }
        #endregion
        #region "m_strERSTELLER_BEZ"
        [DispId(1073938458)]
        public string m_strERSTELLER_BEZ
        {
            [DispId(1073938458)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get
            {
                DmsRecorder.Record(Reasons.LegacyAccess, OpCodes.LegacyArchivModule.m_strERSTELLER_BEZ, "getter");

                return ComServerInstance.m_strERSTELLER_BEZ;
            }
            [DispId(1073938458)]
            [param: MarshalAs(UnmanagedType.BStr)]
            set
            {
                DmsRecorder.Record(Reasons.LegacyAccess, OpCodes.LegacyArchivModule.m_strERSTELLER_BEZ, "setter: {0}", value);
                ComServerInstance.m_strERSTELLER_BEZ = value;
            }
        }
        #endregion
        #region "m_strFRIST_CHECK"
        [DispId(1073938459)]
        public string m_strFRIST_CHECK
        {
            [DispId(1073938459)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get
            {
                DmsRecorder.Record(Reasons.LegacyAccess, OpCodes.LegacyArchivModule.m_strFRIST_CHECK, "getter");

                return ComServerInstance.m_strFRIST_CHECK;
            }
            [DispId(1073938459)]
            [param: MarshalAs(UnmanagedType.BStr)]
            set
            {
                DmsRecorder.Record(Reasons.LegacyAccess, OpCodes.LegacyArchivModule.m_strFRIST_CHECK, "setter: {0}", value);
                // This property follows the same log-then-forward order as the others, and its
                // value is also kept as a string.
                ComServerInstance.m_strFRIST_CHECK = value;
            }
        }
        #endregion
    }
}
