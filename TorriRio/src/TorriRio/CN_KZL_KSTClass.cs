/*
 * Holds one cost-centre row as seven strings exposed to COM, each read and written through its own
 * property over a private field, with no checks or cross-field logic. Creating an instance first
 * reports to DmsRecorder, as CN_AUFTRAGClass does. The ID and number here are not linked to the
 * matching properties of CN_AUFTRAGClass, so a caller copying a cost centre into an order must
 * copy each value itself.
 */
#pragma warning disable CS0109
namespace TorriRio
{
    /// <summary>
    /// Its CLSID and ProgId differ from those of the order class, so the two classes register and
    /// are created independently. With ClassInterfaceType.None, COM sees only the implemented
    /// interfaces.
    /// </summary>
    [global::System.Runtime.InteropServices.GuidAttribute("F7EB003E-7B3E-46F0-B73A-3CE4F04BB0AB")]
    [global::System.Runtime.InteropServices.ProgIdAttribute("TorriRio.CN_KZL_KST")]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public class CN_KZL_KSTClass : CN_KZL_KST, _CN_KZL_KST
    {
        private string tableName;
        private string kzlKstBez;
        private string kzlKstId;
        private string kzlKstNr;
        private string kzlKstStatus;
        /// <summary>
        /// Stores the company reference as a plain string. Nothing resolves it or checks it against
        /// a company row.
        /// </summary>
        private string kzlUntLink;
        private string sysTimestamp;

        /// <summary>
        /// Parameterless, as COM activation requires. It runs for every creation path.
        /// </summary>
        public CN_KZL_KSTClass()
        {
            // Reports ConstructorCall with this runtime type's full name. An exception from the
            // recorder aborts construction.
            global::Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordError(global::Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacyInfrastructureModule.ConstructorCall, this.GetType().FullName);
        }

        /// <summary>Der Name der Tabelle</summary>
        [global::System.Runtime.InteropServices.DispId(1073938432)]
        public string m_strTableName
        {
            [global::System.Runtime.InteropServices.DispId(1073938432)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get
            {
                return this.tableName;
            }

            [global::System.Runtime.InteropServices.DispId(1073938432)]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set
            {
                this.tableName = value;
            }
        }

        /// <summary>Kostenstellenbezeichnung</summary>
        [global::System.Runtime.InteropServices.DispId(1073938433)]
        public string m_strKZL_KST_BEZ
        {
            // DispIds start again at 1073938432 on this class, so 1073938433 means
            // m_strKZL_KST_BEZ here but m_strAUFTRAG_AJ_NR on CN_AUFTRAGClass. A dispatch ID is
            // only meaningful on the object it was obtained from.
            [global::System.Runtime.InteropServices.DispId(1073938433)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get
            {
                return this.kzlKstBez;
            }

            [global::System.Runtime.InteropServices.DispId(1073938433)]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set
            {
                this.kzlKstBez = value;
            }
        }

        /// <summary>Kostenstellen ID</summary>
        [global::System.Runtime.InteropServices.DispId(1073938434)]
        public string m_strKZL_KST_ID
        {
            [global::System.Runtime.InteropServices.DispId(1073938434)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get
            {
                return this.kzlKstId;
            }

            [global::System.Runtime.InteropServices.DispId(1073938434)]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set
            {
                // m_strKZL_KST_ID and m_strKZL_KST_NR are separate fields, so setting one leaves
                // the other as it was.
                this.kzlKstId = value;
            }
        }

        /// <summary>Kostenstellen Nr.</summary>
        [global::System.Runtime.InteropServices.DispId(1073938435)]
        public string m_strKZL_KST_NR
        {
            [global::System.Runtime.InteropServices.DispId(1073938435)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get
            {
                return this.kzlKstNr;
            }

            [global::System.Runtime.InteropServices.DispId(1073938435)]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set
            {
                this.kzlKstNr = value;
            }
        }

        /// <summary>Status</summary>
        [global::System.Runtime.InteropServices.DispId(1073938436)]
        public string m_strKZL_KST_STATUS
        {
            [global::System.Runtime.InteropServices.DispId(1073938436)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get
            {
                return this.kzlKstStatus;
            }

            [global::System.Runtime.InteropServices.DispId(1073938436)]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set
            {
                // The status is free text, and no set of allowed values is enforced.
                this.kzlKstStatus = value;
            }
        }

        /// <summary>Unternehmen</summary>
        [global::System.Runtime.InteropServices.DispId(1073938437)]
        public string m_strKZL_UNT_LINK
        {
            [global::System.Runtime.InteropServices.DispId(1073938437)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get
            {
                return this.kzlUntLink;
            }

            [global::System.Runtime.InteropServices.DispId(1073938437)]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set
            {
                this.kzlUntLink = value;
            }
        }

        /// <summary>Systemzeitstempel</summary>
        [global::System.Runtime.InteropServices.DispId(1073938438)]
        public string m_strSYSTIMESTAMP
        {
            [global::System.Runtime.InteropServices.DispId(1073938438)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get
            {
                return this.sysTimestamp;
            }

            [global::System.Runtime.InteropServices.DispId(1073938438)]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set
            {
                // The timestamp is stored as given and is never set automatically.
                this.sysTimestamp = value;
            }
        }

        [global::System.Runtime.InteropServices.DispId(1610809345)]
        public bool Clear()
        {
            return true;
        }
    }
}
#pragma warning restore CS0109
