/*
 * Trace codes of the LegacyGlobalVars module: one per operation its callers record, numbered in the order they appear.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.Shared.Interfaces
{
    public static partial class OpCodes
    {
        /// <summary>
        /// Declares the trace codes recorded for the LegacyGlobalVars module, each a public static
        /// readonly OPCode that Create produces from a number. The class follows the same base and
        /// Create pattern as the other Legacy modules. Only the module value passed to OPCode
        /// differs, and that value keeps codes with equal numbers in different modules apart. The
        /// fields are built once during type initialization and are only read afterwards. The
        /// numbers run from 1 to 62 with none skipped or repeated.
        /// </summary>
        public class LegacyGlobalVarsModule : Recorder.OpCodes.SharedLayerComponent
        {
            /// <summary>
            /// Returns a new OPCode for the given number within the LegacyGlobalVars module. The
            /// first three arguments come from DOMAIN, APPLICATION and COMPONENT as seen from this
            /// class, so every field here shares them; only the code, and the tags if passed, vary.
            /// No field in this class passes tags, so each one gets OPCodeTags.None.
            /// </summary>
            private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
            {
                return new OPCode(DOMAIN, (int)APPLICATION, (int)COMPONENT, (int)Module.LegacyGlobalVars, code, tags);
            }

            /// <summary>
            /// StartDMS1 is number 1 here, while StartDMS2 is 24 in LegacyGlobalVars2Module; the
            /// different module values keep the two codes apart.
            /// </summary>
            public static readonly OPCode StartDMS1 = Create(1);

            public static readonly OPCode SaperionUserIsAdmin = Create(2);

            public static readonly OPCode GiveDateFormatWithPoints = Create(3);

            public static readonly OPCode GiveDateFormatWithoutPoints = Create(4);

            public static readonly OPCode GiveDateFormatForASE = Create(5);

            public static readonly OPCode GiveDateFormatForSYSTIMESTAMP = Create(6);

            public static readonly OPCode F_selectdoc = Create(7);

            public static readonly OPCode F_Anzahldoc = Create(8);

            public static readonly OPCode ReadDocumentInfos = Create(9);

            public static readonly OPCode m_bErledigteAuftraegeUebernehmen = Create(10);

            public static readonly OPCode m_iAuftrDerLetztenNTage = Create(11);

            public static readonly OPCode m_strAuftragAJ = Create(12);

            public static readonly OPCode m_strAuftragVJ = Create(13);

            public static readonly OPCode m_lAnzahlDokumente = Create(14);

            public static readonly OPCode m_strTitleProgress = Create(15);

            public static readonly OPCode m_bUserAbbruch = Create(16);

            public static readonly OPCode IsPhxDummyMandantBez = Create(17);

            public static readonly OPCode IsPhxDummyMandantID = Create(18);

            public static readonly OPCode OpenDatabaseConnection = Create(19);

            public static readonly OPCode INIGetValue = Create(20);

            public static readonly OPCode CloseDatabaseConnection = Create(21);

            public static readonly OPCode F_selectdocLong = Create(22);

            public static readonly OPCode SetUserAbbruch = Create(23);

            public static readonly OPCode SetSaperionINIEntry = Create(24);

            public static readonly OPCode GetSaperionINIEntry = Create(25);

            public static readonly OPCode NewSaperionDocument = Create(26);

            public static readonly OPCode Sleep = Create(27);

            public static readonly OPCode BeforeSaperionWindow = Create(28);

            public static readonly OPCode AfterSaperionWindow = Create(29);

            public static readonly OPCode m_bSilent = Create(30);

            public static readonly OPCode m_bFuBInterface = Create(31);

            public static readonly OPCode m_bProtInterface = Create(32);

            public static readonly OPCode m_bLogbuchInterface = Create(33);

            public static readonly OPCode m_strDMSUser = Create(34);

            public static readonly OPCode m_strDMSUserPW = Create(35);

            public static readonly OPCode m_objProtokoll = Create(36);

            public static readonly OPCode m_objLogbuch = Create(37);

            public static readonly OPCode CSQL = Create(38);

            public static readonly OPCode m_intBeendigungsStatus = Create(39);

            /// <summary>
            /// Missing is 41 here. The same name exists in other modules under other numbers, such
            /// as 3 in LegacyFormatterModule and 40 in LegacySqlModule. Where two modules do share
            /// a number, the module value still separates the codes.
            /// </summary>
            public static readonly OPCode MemberIsNullAlert = Create(40);

            public static readonly OPCode Missing = Create(41);

            public static readonly OPCode FUB_POSTEIN_CHECK_TRUE = Create(42);

            public static readonly OPCode FUB_POSTAUS_CHECK_TRUE = Create(43);

            public static readonly OPCode InitProtokoll = Create(44);

            public static readonly OPCode CGlobalVarsConstructor = Create(45);

            /// <summary>
            /// m_bInaktiveMDT through m_bInaktiveSG take 46 to 50 here and 3 to 7 in
            /// LegacyStammdatenModule. A caller recording one of these names must use the field of
            /// the module it belongs to, because the two sets are distinct OPCodes.
            /// </summary>
            public static readonly OPCode m_bInaktiveMDT = Create(46);

            public static readonly OPCode m_bInaktiveUNT = Create(47);

            public static readonly OPCode m_bInaktiveNL = Create(48);

            public static readonly OPCode m_bInaktiveKST = Create(49);

            public static readonly OPCode m_bInaktiveSG = Create(50);

            public static readonly OPCode m_bBatch = Create(51);

            public static readonly OPCode m_iMdtenDerLetztenNTage = Create(52);

            public static readonly OPCode m_objDMS = Create(53);

            public static readonly OPCode m_objActSapMask = Create(54);

            public static readonly OPCode m_objDocument = Create(55);

            public static readonly OPCode m_AktProfile = Create(56);

            public static readonly OPCode m_SQL = Create(57);

            public static readonly OPCode strAktDDC = Create(58);

            public static readonly OPCode objDMS = Create(59);

            public static readonly OPCode CI_ARCHIV = Create(60);

            public static readonly OPCode IsPhxDummyAuftrag = Create(61);

            /// <summary>
            /// The last number in use is 62, so a new field appended here takes 63, which keeps any
            /// two fields from passing the same number to Create.
            /// </summary>
            public static readonly OPCode IsPhxDummyMandantNr = Create(62);
        }
    }
}
