/*
 * Trace codes of the LegacyGlobalVars2 module: one per operation its callers record, numbered in the order they appear.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.Shared.Interfaces
{
    public static partial class OpCodes
    {
        /// <summary>
        /// Supplies the trace codes that callers record for the LegacyGlobalVars2 module as public
        /// static readonly OPCode fields. Each field is built once, during static initialization of
        /// the class, by passing its number to Create, which fills in every other part of the code.
        /// Callers only read the fields. The numbers run from 1 to 36 with no gaps or repeats, so
        /// within this class a number identifies exactly one field.
        /// </summary>
        public class LegacyGlobalVars2Module : Recorder.OpCodes.SharedLayerComponent
        {
            /// <summary>
            /// Combines the DOMAIN, APPLICATION and COMPONENT values visible from this class with
            /// the LegacyGlobalVars2 module value and the given number. APPLICATION, COMPONENT and
            /// the module value are cast to int first. Tags default to OPCodeTags.None, and no
            /// field here passes any other value.
            /// </summary>
            private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
            {
                return new OPCode(DOMAIN, (int)APPLICATION, (int)COMPONENT, (int)Module.LegacyGlobalVars2, code, tags);
            }

            public static readonly OPCode GetWindowsDir = Create(1);

            public static readonly OPCode GetWindowsSysDir = Create(2);

            public static readonly OPCode FileExists = Create(3);

            public static readonly OPCode DirExists = Create(4);

            public static readonly OPCode GetTempPath = Create(5);

            public static readonly OPCode GetInstalledSaperionVersion = Create(6);

            public static readonly OPCode GetServiceStatus = Create(7);

            public static readonly OPCode GetMobileClientState = Create(8);

            public static readonly OPCode IsInstalled_Component = Create(9);

            public static readonly OPCode SaveChangesEx = Create(10);

            public static readonly OPCode GetProgPathOfComponent = Create(11);

            public static readonly OPCode GetDataPathOfComponent = Create(12);

            public static readonly OPCode IsRunningOnWTS = Create(13);

            public static readonly OPCode INIDeleteKey = Create(14);

            public static readonly OPCode GetTempFileName = Create(15);

            public static readonly OPCode CreateTempFileName = Create(16);

            public static readonly OPCode CopyFile = Create(17);

            public static readonly OPCode GetDMSProgPath = Create(18);

            public static readonly OPCode GetPathToBrokerServer = Create(19);

            /// <summary>
            /// CopyFile, CopyFile2 and CopyFile3 take 17, 20 and 21, so each variant is told apart
            /// by its own number, not by its name.
            /// </summary>
            public static readonly OPCode CopyFile2 = Create(20);

            public static readonly OPCode CopyFile3 = Create(21);

            public static readonly OPCode GetWindowsArchiefPath = Create(22);

            public static readonly OPCode GetProgramIniPath = Create(23);

            public static readonly OPCode StartDMS2 = Create(24);

            public static readonly OPCode StartDMSforInstall = Create(25);

            public static readonly OPCode StartDMSSync = Create(26);

            public static readonly OPCode GetExecFromFileExtension = Create(27);

            public static readonly OPCode GetSYSROWID = Create(28);

            public static readonly OPCode ClearFromChars = Create(29);

            public static readonly OPCode GetNewSYSROWID = Create(30);

            public static readonly OPCode Show_DidYouAlreadyKnow = Create(31);

            public static readonly OPCode AddImportError = Create(32);

            public static readonly OPCode AddDocHandle = Create(33);

            public static readonly OPCode InitErrorLog = Create(34);

            public static readonly OPCode ParseGlobalVars = Create(35);

            /// <summary>
            /// This is the highest number in use, so a new code appended here takes 37. Reusing an
            /// existing number would give two fields identical arguments to Create.
            /// </summary>
            public static readonly OPCode set_strzVorlageName = Create(36);
        }
    }
}
