/*
 * Trace codes of the LegacyStammdaten module: one per operation its callers record, numbered in the order they appear.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.Shared.Interfaces
{
    public static partial class OpCodes
    {
        /// <summary>
        /// Lists the trace codes of the LegacyStammdaten module as public static readonly OPCode
        /// fields numbered 1 to 51. Create sets the module part to Module.LegacyStammdaten and the
        /// shared parts from DOMAIN, APPLICATION and COMPONENT, so the number alone distinguishes
        /// fields here. The class holds codes for two constructors, CStammdatenClassConstructor at
        /// 1 and CStammdatenExClassConstructor at 48. Member, update and import codes fall between
        /// and after them.
        /// </summary>
        public sealed class LegacyStammdatenModule : Recorder.OpCodes.SharedLayerComponent
        {
            /// <summary>
            /// Each call creates one OPCode during type initialization, and the tags parameter
            /// keeps its default of OPCodeTags.None.
            /// </summary>
            private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
            {
                return new OPCode(DOMAIN, (int)APPLICATION, (int)COMPONENT, (int)Module.LegacyStammdaten, code, tags);
            }

            public static readonly OPCode CStammdatenClassConstructor = Create(1);

            public static readonly OPCode GetService = Create(2);

            /// <summary>
            /// m_bInaktiveMDT through m_bInaktiveSG take 3 to 7 here and 46 to 50 in
            /// LegacyGlobalVarsModule, so the same names map to different OPCodes in each module.
            /// </summary>
            public static readonly OPCode m_bInaktiveMDT = Create(3);

            public static readonly OPCode m_bInaktiveUNT = Create(4);

            public static readonly OPCode m_bInaktiveNL = Create(5);

            public static readonly OPCode m_bInaktiveKST = Create(6);

            public static readonly OPCode m_bInaktiveSG = Create(7);

            public static readonly OPCode m_objBasicTools = Create(8);

            public static readonly OPCode CBereich = Create(9);

            public static readonly OPCode m_bCustN_AKTE_PROZESSGER_BEZ = Create(10);

            public static readonly OPCode m_AkteIsFremdAkte = Create(11);

            public static readonly OPCode m_AkteAuftragfehlt = Create(12);

            public static readonly OPCode m_FieldExchangServer_Mandant_Init = Create(13);

            public static readonly OPCode m_FieldExchangServer_Auftrag_Init = Create(14);

            public static readonly OPCode m_bPHXGeanderte = Create(15);

            public static readonly OPCode m_Fremdakten = Create(16);

            public static readonly OPCode Missing = Create(17);

            public static readonly OPCode NeedsUpdate = Create(18);

            /// <summary>
            /// UpdateGesamt is 19 and UpdateGesamtPhantasy is 38. A name that extends another gets
            /// its own later number, not one next to it.
            /// </summary>
            public static readonly OPCode UpdateGesamt = Create(19);

            public static readonly OPCode UpdateMandantSelectiv = Create(20);

            public static readonly OPCode UpdateAuftragSelectiv = Create(21);

            public static readonly OPCode Update_MANDANT_SDV = Create(22);

            public static readonly OPCode Update_FuB_ALL = Create(23);

            public static readonly OPCode Update_FuBEingArt = Create(24);

            public static readonly OPCode Update_FuBAusgArt = Create(25);

            public static readonly OPCode Update_FuBDokArt = Create(26);

            public static readonly OPCode Update_AUFTRAG_SDV = Create(27);

            public static readonly OPCode Update_AUFTRAG_VERW_SDV = Create(28);

            public static readonly OPCode Update_UNTERNEHMEN_SDV = Create(29);

            public static readonly OPCode Update_MANDANT_ZMSD = Create(30);

            public static readonly OPCode DeleteDMS_Table = Create(31);

            public static readonly OPCode Erstarchivierungen = Create(32);

            public static readonly OPCode ToolDokumenteErzeugen = Create(33);

            /// <summary>
            /// SetActSapMask is 34 here and 5 in LegacyMaskControlModule, where CMask_SetActSapMask
            /// is 13.
            /// </summary>
            public static readonly OPCode SetActSapMask = Create(34);

            public static readonly OPCode UpdateStammdatenLandschaft = Create(35);

            public static readonly OPCode Update_Abs_Empf = Create(36);

            /// <summary>
            /// FileExists is 37 here and 3 in LegacyGlobalVars2Module.
            /// </summary>
            public static readonly OPCode FileExists = Create(37);

            public static readonly OPCode UpdateGesamtPhantasy = Create(38);

            public static readonly OPCode UpdatePhantasyAll = Create(39);

            public static readonly OPCode UpdateAkteSelectiv = Create(40);

            public static readonly OPCode GetDMS_Modell = Create(41);

            /// <summary>
            /// ImportAkteEx, ImportAUFTRAGEx and ImportMANDANTEx take 42 to 44. ImportMANDANT,
            /// ImportAUFTRAG and ImportAkte take 49 to 51, in the reverse order.
            /// </summary>
            public static readonly OPCode ImportAkteEx = Create(42);

            public static readonly OPCode ImportAUFTRAGEx = Create(43);

            public static readonly OPCode ImportMANDANTEx = Create(44);

            public static readonly OPCode UpdateAktenPhantasy = Create(45);

            public static readonly OPCode UpdateAbsenderEmpfaenger = Create(46);

            public static readonly OPCode UpdateAbsenderEmpfaengerAll = Create(47);

            public static readonly OPCode CStammdatenExClassConstructor = Create(48);

            public static readonly OPCode ImportMANDANT = Create(49);

            public static readonly OPCode ImportAUFTRAG = Create(50);

            /// <summary>
            /// ImportAkte is 51, the highest number in this class, so a new code appended here
            /// takes 52.
            /// </summary>
            public static readonly OPCode ImportAkte = Create(51);
        }
    }
}
