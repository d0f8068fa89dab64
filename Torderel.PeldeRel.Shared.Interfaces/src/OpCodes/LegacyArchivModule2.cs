/*
 * Trace codes of the LegacyArchiv2 module: one per operation its callers record, numbered in the order they appear.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.Shared.Interfaces
{
    public static partial class OpCodes
    {
        /// <summary>
        /// Not sealed, so Recorder.OpCodes.LegacyArchivModule2 derives from it. Every code here is
        /// in module LegacyArchiv2 (35), numbered 1 to 29. Its numbers may repeat those of
        /// LegacyArchivModule because the module slot differs: m_strPERSONAL_NR is module 35, code
        /// 1, while CI_ARCHIVConstructor is module 10, code 1.
        /// </summary>
        public class LegacyArchivModule2 : Recorder.OpCodes.SharedLayerComponent
        {
            private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
            {
                return new OPCode(DOMAIN, (int)APPLICATION, (int)COMPONENT, (int)Module.LegacyArchiv2, code, tags);
            }

            /// <summary>
            /// Code 1 starts a fresh sequence for this module, not a continuation of 63.
            /// </summary>
            public static readonly OPCode m_strPERSONAL_NR = Create(1);

            public static readonly OPCode m_strPRIVAT_CHECK = Create(2);

            public static readonly OPCode m_strRA_AKTEN_NR = Create(3);

            public static readonly OPCode m_strRA_AZ = Create(4);

            public static readonly OPCode m_strRA_REFERAT = Create(5);

            public static readonly OPCode m_strRA_ROLLE = Create(6);

            public static readonly OPCode m_strRA_RUBRUM = Create(7);

            public static readonly OPCode m_strREADONLY_CHECK = Create(8);

            public static readonly OPCode m_strSYSACLLIST = Create(9);

            public static readonly OPCode m_strSYSDOCFLOWDATA = Create(10);

            public static readonly OPCode m_strSYSMODIFYUSER = Create(11);

            public static readonly OPCode m_strSYSOUTLINERDATA = Create(12);

            public static readonly OPCode m_strSYSTIMESTAMP = Create(13);

            public static readonly OPCode m_strVJ = Create(14);

            public static readonly OPCode m_strVM = Create(15);

            public static readonly OPCode m_strVOLLTEXT = Create(16);

            public static readonly OPCode m_strWV_CHECK = Create(17);

            public static readonly OPCode m_strWV_DATUM = Create(18);

            public static readonly OPCode m_strZDATEV = Create(19);

            public static readonly OPCode m_strUNTERSCHRIFT_BEZ = Create(20);

            public static readonly OPCode m_strAUFTRAG_STATUS = Create(21);

            public static readonly OPCode m_strWI_ID = Create(22);

            public static readonly OPCode m_strWI_BEZ = Create(23);

            /// <summary>
            /// The two file-name codes take 24 and 25, after the WI pair at 22 and 23.
            /// </summary>
            public static readonly OPCode m_strFileFullName = Create(24);

            public static readonly OPCode m_strFileName = Create(25);

            public static readonly OPCode m_strPE_MITARBEITER_NR = Create(26);

            public static readonly OPCode m_strUNIQUE_DOK_ID = Create(27);

            /// <summary>
            /// Clear is the only code here not named as a member string. It takes 28, between
            /// m_strUNIQUE_DOK_ID at 27 and m_strPERSONAL_NAME at 29.
            /// </summary>
            public static readonly OPCode Clear = Create(28);

            /// <summary>
            /// m_strPERSONAL_NAME has code 29, far from m_strPERSONAL_NR at 1. A new code in this
            /// module would take 30.
            /// </summary>
            public static readonly OPCode m_strPERSONAL_NAME = Create(29);
        }
    }
}
