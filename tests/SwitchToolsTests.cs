/*
 * Tests the switch programs by running them as child processes against a machine laid out in a
 * temp folder and checking what they leave behind: registry keys and values, registrations
 * recorded under SOFTWARE\RegSvr32, the printer, the marker file, the ini file the caller passes,
 * and the log. CreateMachine builds the component folders once, and Reset restores a known state
 * before each test: no switch keys, an empty printers folder, the marker enabled, and the default
 * components file. Tests that need other components rewrite components.xml before running a
 * program. RunProgram records the programs' combined output in a static field, which Switch uses
 * as its failure message and other tests search.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Microsoft.Win32;
using PeldeRel.Switch;

namespace PeldeRel.Suite.Tests {
    /// <summary>
    /// The switch tools, started as their callers start them, on a machine made in the temp folder: the components
    /// file next to the programs names folders holding the components' .reg32 scripts and libraries. The registry is
    /// Mono's (shared with the programs); each test starts from no switch keys.
    /// </summary>
    [TestClass]
    public class SwitchToolsTests {
        private const string PrinterName = "TORDEREL Dokumentenmanagement";
        /// <summary>
        /// Root of the machine folder, created once per class and deleted in RemoveMachine.
        /// </summary>
        private static string machine;
        /// <summary>
        /// Standard output followed by standard error of the most recent RunProgram.
        /// </summary>
        private static string lastOutput;

        private static string Folder(string name) => Path.Combine(machine, name);
        /// <summary>
        /// Classic activation renames this file with a ".disabled" suffix and deactivation restores
        /// it, as the tests below expect.
        /// </summary>
        private static string OutprocMarker => Path.Combine(Folder("ddma-config"), "Outproc.marker");

        [ClassInitialize]
        public static void CreateMachine(TestContext context) {
            machine = Path.Combine(Path.GetTempPath(), "switch-tests-" + Guid.NewGuid().ToString("N"));
            foreach (var name in new[] { "ddma-prog", "ddma-config", "basis", "sge", "dokablage-prog", "dokablage-config", "helper", "ppp", "shellext", "printers" }) {
                Directory.CreateDirectory(Folder(name));
            }
            // Copies the prepared files from the test output folder into the config folders the
            // components file points at.
            foreach (var file in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "K0000018"))) {
                File.Copy(file, Path.Combine(Folder("ddma-config"), Path.GetFileName(file)));
            }
            foreach (var file in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "K0005100"))) {
                File.Copy(file, Path.Combine(Folder("dokablage-config"), Path.GetFileName(file)));
            }
            // Empty files, because only their full paths matter: Registered looks for the path
            // among the value names.
            File.WriteAllText(Path.Combine(Folder("ddma-prog"), "Torderel.PeldeRel.Ddma.Api.dll"), "");
            File.WriteAllText(Path.Combine(Folder("helper"), "DDMADP32.dll"), "");
            File.WriteAllText(Path.Combine(Folder("shellext"), "TORDEREL.DMS.ShellExt_x64.dll"), "");
            File.WriteAllText(Path.Combine(Folder("shellext"), "TORDEREL.DMS.ShellExt_x86.dll"), "");
            // Set on the test process; the programs inherit it because they are started with
            // UseShellExecute false, and a registry value below refers to it as
            // %STANDIN_PRINTERS_DIR%.
            Environment.SetEnvironmentVariable("STANDIN_PRINTERS_DIR", Folder("printers"));
        }

        [ClassCleanup]
        public static void RemoveMachine() {
            // Removes the keys the last test left, then the components file and the whole machine
            // folder.
            RemoveSwitchKeys();
            File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "components.xml"));
            Directory.Delete(machine, true);
        }

        [TestInitialize]
        public void Reset() {
            RemoveSwitchKeys();
            foreach (var file in Directory.GetFiles(Folder("printers"))) {
                File.Delete(file);
            }
            // File.Delete does nothing when the file is missing, so this works whether or not the
            // last test disabled the marker.
            File.Delete(OutprocMarker + ".disabled");
            File.WriteAllText(OutprocMarker, "");
            WriteComponents();
        }

        private static void RemoveSwitchKeys() {
            // Passing false lets DeleteSubKeyTree ignore keys that do not exist.
            Registry.ClassesRoot.DeleteSubKeyTree(@"ODMA32\PELDEREL", false);
            Registry.ClassesRoot.DeleteSubKeyTree(@"AllFilesystemObjects\shell\PeldeRelPro", false);
            Registry.ClassesRoot.DeleteSubKeyTree(@"AllFilesystemObjects\shell\DokAblage", false);
            Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\PeldeRel", false);
            Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\RegSvr32", false);
        }

        /// <summary>Writes the components file the switch programs read; a component in missing is left out.</summary>
        private static void WriteComponents(bool noPool = false, bool dibu = true, string missing = null) {
            // Each entry names one component; the Where drops entries whose text contains the
            // missing id in quotes, for example missing "K0005161" removes the basis line, while
            // unused optional entries stay as empty strings and add nothing.
            var components = new[] {
                $"<Component Id='K0000018' ProgPath='{Folder("ddma-prog")}' ConfigPath='{Folder("ddma-config")}' />",
                $"<Component Id='K0005161' ProgPath='{Folder("basis")}' />",
                $"<Component Id='K0000150' ProgPath='{Folder("sge")}' />",
                $"<Component Id='K0005100' ProgPath='{Folder("dokablage-prog")}' ConfigPath='{Folder("dokablage-config")}' />",
                $"<Component Id='K0005101' ProgPath='{Folder("helper")}' />",
                $"<Component Id='B0001434' ProgPath='{Folder("ppp")}' />",
                $"<Component Id='K0000223' ProgPath='{Folder("shellext")}' />",
                noPool ? $"<Component Id='K0005300' ProgPath='{Folder("helper")}' />" : "",
                dibu ? @"<Component Id='R0000071'><AdditionalInfo Key='BUBI\DMSC\Server\DORG' /></Component>" : "",
            }.Where(c => missing == null || !c.Contains("'" + missing + "'"));
            // Written into the test output folder, which is the programs' folder and working
            // directory.
            File.WriteAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "components.xml"),
                "<Components>" + string.Concat(components) + "</Components>");
        }

        internal static Process StartProgram(string exe, string args) {
            var path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, exe);
            var mono = Type.GetType("Mono.Runtime") != null;
            // Same Mono handling as the server launcher: under Mono the program runs through the
            // mono launcher with its path first.
            var start = new ProcessStartInfo(mono ? "mono" : path, mono ? "\"" + path + "\" " + args : args) {
                UseShellExecute = false,
                WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            return Process.Start(start);
        }

        internal static int RunProgram(string exe, string args) {
            using (var process = StartProgram(exe, args)) {
                // Both streams are read asynchronously before waiting, so a program that writes a
                // lot cannot block on a full pipe and stall WaitForExit.
                var output = process.StandardOutput.ReadToEndAsync();
                var error = process.StandardError.ReadToEndAsync();
                // Gives each run two minutes, then kills the program and fails the test with its
                // command line.
                if (!process.WaitForExit(120000)) {
                    process.Kill();
                    Assert.Fail(exe + " " + args + " did not end");
                }
                // The parameterless wait also waits for the redirected streams to finish, so the
                // output tasks hold everything before their results are read.
                process.WaitForExit();
                lastOutput = output.Result + error.Result;
                return process.ExitCode;
            }
        }

        private static object Value(RegistryKey root, string key, string name) {
            using (var k = root.OpenSubKey(key)) {
                // Null when the key or the value does not exist.
                return k?.GetValue(name);
            }
        }

        private static bool Exists(RegistryKey root, string key) {
            using (var k = root.OpenSubKey(key)) {
                return k != null;
            }
        }

        private static bool Registered(string folder, string dll) {
            using (var k = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\RegSvr32")) {
                return k != null && k.GetValueNames().Contains(Path.Combine(Folder(folder), dll));
            }
        }

        private static void SetActive(string dmsType) {
            // Simulates an active system by writing DmsType before a program runs.
            using (var key = Registry.ClassesRoot.CreateSubKey(@"ODMA32\PELDEREL\ACTIVE")) {
                key.SetValue("DmsType", dmsType);
            }
        }

        private static string ActiveDmsType() => (string)Value(Registry.ClassesRoot, @"ODMA32\PELDEREL\ACTIVE", "DmsType");

        private static void Switch(string exe, string argument) {
            // Any exit code other than 0 fails the test and shows the program's output.
            Assert.AreEqual(0, RunProgram(exe, argument), lastOutput);
        }

        private const string Classic = "PeldeRel.Switch.SwitchDokAblage.exe";
        private const string Pro = "PeldeRel.Switch.SwitchPeldeRelPro.exe";

        [TestMethod]
        public void GetActiveDms_WithoutIniFile_ReturnsMinusOneAndCreatesNoFile() {
            var ini = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".ini");
            // Casting through sbyte keeps only the low byte, so where exit codes are cut to one
            // byte, 255 reads as -1, and a full -1 also stays -1.
            Assert.AreEqual(-1, (int)(sbyte)RunProgram("GetActiveDMS.exe", "\"" + ini + "\""));
            Assert.IsFalse(File.Exists(ini));
        }

        [TestMethod]
        public void GetActiveDms_PeldeRelActive_WritesThreeIntoBothSectionsAndReturnsThree() {
            SetActive("Classic");
            var ini = Path.Combine(machine, "caller.ini");
            // The caller's ini already holds DMSKennung=1 in [INPUT]; the expected file has that
            // value rewritten to 3, Caller kept, and an [OUTPUT] section appended.
            File.WriteAllText(ini, "[INPUT]\r\nDMSKennung=1\r\nCaller=test\r\n");

            Assert.AreEqual(3, RunProgram("GetActiveDMS.exe", "\"" + ini + "\""));

            CollectionAssert.AreEqual(new[] { "[INPUT]", "DMSKennung=3", "Caller=test", "[OUTPUT]", "DMSKennung=3" }, File.ReadAllLines(ini));
        }

        [TestMethod]
        public void GetActiveDms_DocuWareOrNoDms_WritesOneOrNinetyNine() {
            var ini = Path.Combine(machine, "caller.ini");
            File.WriteAllText(ini, "");
            // With this key present the program reports 1; the empty ini gets [OUTPUT] first and
            // then [INPUT].
            Registry.ClassesRoot.CreateSubKey(@"ODMA32\PCD\DEFAULT").Dispose();
            try {
                Assert.AreEqual(1, RunProgram("GetActiveDMS.exe", "\"" + ini + "\""));
                CollectionAssert.AreEqual(new[] { "[OUTPUT]", "DMSKennung=1", "[INPUT]", "DMSKennung=1" }, File.ReadAllLines(ini));
            } finally {
                // The key is removed even when the asserts fail, so the run below finds neither
                // system and gets 99.
                Registry.ClassesRoot.DeleteSubKeyTree(@"ODMA32\PCD\DEFAULT");
            }

            Assert.AreEqual(99, RunProgram("GetActiveDMS.exe", "\"" + ini + "\""));
            CollectionAssert.AreEqual(new[] { "[OUTPUT]", "DMSKennung=99", "[INPUT]", "DMSKennung=99" }, File.ReadAllLines(ini));
        }

        [TestMethod]
        public void SwitchPeldeRelPro_Activate_RegistersTheNewDmsAndRemovesTheFilingPrinter() {
            // Activating Classic first installs the printer, so the last assert shows that Pro
            // activation removes it.
            Switch(Classic, "/activate");
            Assert.IsTrue(NativeMethods.ExistsPrinter(PrinterName));

            Switch(Pro, "/activate");

            Assert.AreEqual("System", ActiveDmsType());
            var addIns = @"SOFTWARE\PeldeRel\Ddma\AddIns\PeldeRelPro";
            Assert.AreEqual(Folder("basis"), Value(Registry.LocalMachine, addIns, "BasePath"));
            Assert.AreEqual("%1", Value(Registry.LocalMachine, addIns, "Argument"));
            Assert.AreEqual(Folder("sge"), Value(Registry.LocalMachine, addIns, "SgePath"));
            Assert.IsFalse(Exists(Registry.LocalMachine, @"SOFTWARE\PeldeRel\TOM\Applications\DokAblage"));
            Assert.IsTrue(Exists(Registry.LocalMachine, @"SOFTWARE\PeldeRel\TOM\Applications\PeldeRelPro"));
            Assert.IsTrue(Registered("ddma-prog", "Torderel.PeldeRel.Ddma.Api.dll"));
            Assert.IsTrue(Registered("shellext", "TORDEREL.DMS.ShellExt_x64.dll"));
            Assert.IsFalse(NativeMethods.ExistsPrinter(PrinterName));
            Assert.IsTrue(File.Exists(OutprocMarker));
        }

        [TestMethod]
        public void SwitchPeldeRelPro_Deactivate_RemovesWhatActivationAdded() {
            Switch(Pro, "/activate");

            Switch(Pro, "/deactivate");

            Assert.IsFalse(Exists(Registry.ClassesRoot, @"ODMA32\PELDEREL\ACTIVE"));
            Assert.IsFalse(Exists(Registry.LocalMachine, @"SOFTWARE\PeldeRel\Ddma\AddIns\PeldeRelPro"));
            Assert.IsFalse(Exists(Registry.LocalMachine, @"SOFTWARE\PeldeRel\DokAblage\StartInfo"));
            Assert.IsFalse(Exists(Registry.ClassesRoot, @"AllFilesystemObjects\shell\PeldeRelPro"));
            Assert.IsFalse(Registered("shellext", "TORDEREL.DMS.ShellExt_x64.dll"));
            Assert.IsFalse(Registered("shellext", "TORDEREL.DMS.ShellExt_x86.dll"));
        }

        [TestMethod]
        public void SwitchPeldeRelPro_Activate_EnablesTheDapNotificationsWithTheirValuesUnexpanded() {
            const string infos = @"SOFTWARE\WOW6432Node\DATEVeG\Components\K0005161\Versions\1.0\AdditionalInfos";
            // A disabled key holds an ExpandString value; activation must rename it to CCInfo and
            // keep both the unexpanded text and the value kind, read without expansion.
            using (var key = Registry.LocalMachine.CreateSubKey(infos + @"\CCInfo.disabled")) {
                key.SetValue("Path", @"%STANDIN_PRINTERS_DIR%\CC", RegistryValueKind.ExpandString);
            }
            try {
                Switch(Pro, "/activate");

                Assert.IsFalse(Exists(Registry.LocalMachine, infos + @"\CCInfo.disabled"));
                using (var key = Registry.LocalMachine.OpenSubKey(infos + @"\CCInfo")) {
                    Assert.AreEqual(@"%STANDIN_PRINTERS_DIR%\CC", key.GetValue("Path", null, RegistryValueOptions.DoNotExpandEnvironmentNames));
                    Assert.AreEqual(RegistryValueKind.ExpandString, key.GetValueKind("Path"));
                }
            } finally {
                // Removes the whole tree this test created, even when an assert fails.
                Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\WOW6432Node\DATEVeG", false);
            }
        }

        [TestMethod]
        public void SwitchPeldeRelPro_AddInsFail_StopsWithSwitchExceptionBeforeTom() {
            // Without the basis component the program exits with 1 and names the failing part in
            // its output; DmsType is already "System" at that point, but the TOM application key
            // is not written.
            WriteComponents(missing: "K0005161");

            Assert.AreEqual(1, RunProgram(Pro, "/activate"));

            StringAssert.Contains(lastOutput, "Desktopmanager-Office-AddIns");
            Assert.AreEqual("System", ActiveDmsType());
            Assert.IsFalse(Exists(Registry.LocalMachine, @"SOFTWARE\PeldeRel\TOM\Applications\PeldeRelPro"));
        }

        [TestMethod]
        public void SwitchDokAblage_Activate_RegistersFilingInstallsPrinterAndDisablesOutprocMarker() {
            Switch(Classic, "/activate");

            Assert.AreEqual("Classic", ActiveDmsType());
            Assert.AreEqual(Folder("dokablage-prog"), Value(Registry.LocalMachine, @"SOFTWARE\PeldeRel\DokAblage\StartInfo", "ProgPath"));
            // NoPool is absent unless the components file lists K0005300; the next test adds it
            // and expects the value 1.
            Assert.IsNull(Value(Registry.LocalMachine, @"SOFTWARE\PeldeRel\DokAblage\StartInfo", "NoPool"));
            Assert.AreEqual("Standard", Value(Registry.LocalMachine, @"SOFTWARE\PeldeRel\DokAblage\ObjectInspector", "Edition"));
            Assert.IsTrue(Exists(Registry.LocalMachine, @"SOFTWARE\PeldeRel\DokAblage\DIBU"));
            Assert.IsTrue(Registered("helper", "DDMADP32.dll"));
            Assert.IsTrue(NativeMethods.ExistsPrinter(PrinterName));
            Assert.IsFalse(File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Setupio.ini")));
            Assert.IsTrue(File.Exists(OutprocMarker + ".disabled"));
        }

        [TestMethod]
        public void SwitchDokAblage_WithNoPoolAndWithoutDibu_ImportsTheDmsVariantsOnly() {
            // Adds K0005300 and drops the R0000071 entry, which expects NoPool 1, the "DMS"
            // edition, and no DIBU key.
            WriteComponents(noPool: true, dibu: false);

            Switch(Classic, "/activate");

            Assert.AreEqual(1, Value(Registry.LocalMachine, @"SOFTWARE\PeldeRel\DokAblage\StartInfo", "NoPool"));
            Assert.AreEqual("DMS", Value(Registry.LocalMachine, @"SOFTWARE\PeldeRel\DokAblage\ObjectInspector", "Edition"));
            Assert.IsFalse(Exists(Registry.LocalMachine, @"SOFTWARE\PeldeRel\DokAblage\DIBU"));
        }

        [TestMethod]
        public void SwitchDokAblage_Deactivate_RemovesRegistrationAndPrinterAndRestoresOutprocMarker() {
            Switch(Classic, "/activate");

            Switch(Classic, "/deactivate");

            Assert.IsFalse(Exists(Registry.ClassesRoot, @"ODMA32\PELDEREL\ACTIVE"));
            Assert.IsFalse(Exists(Registry.LocalMachine, @"SOFTWARE\PeldeRel\DokAblage\StartInfo"));
            Assert.IsFalse(Exists(Registry.LocalMachine, @"SOFTWARE\PeldeRel\TOM\Applications\DokAblage"));
            Assert.IsFalse(NativeMethods.ExistsPrinter(PrinterName));
            Assert.IsTrue(File.Exists(OutprocMarker));
        }

        [TestMethod]
        public void DmsSwitch_WithDmsTypeArgument_DeactivatesTheActiveSystemAndActivatesTheNamedOne() {
            Switch(Classic, "/activate");

            // The system name is given in lower case and still selects the "System" type.
            Assert.AreEqual(0, RunProgram("DmsSwitch.exe", "system"));

            Assert.AreEqual("System", ActiveDmsType());
            Assert.IsFalse(NativeMethods.ExistsPrinter(PrinterName));
            Assert.IsFalse(Exists(Registry.LocalMachine, @"SOFTWARE\PeldeRel\DokAblage\ObjectInspector"));
        }

        [TestMethod]
        public void DmsSwitch_WithDdmaxActive_SkipsTheSwitchAndLogsIt() {
            SetActive("DDMAX");

            // Exits with 0 but leaves DDMAX active and writes the skip message to the log.
            Assert.AreEqual(0, RunProgram("DmsSwitch.exe", "Classic"));

            Assert.AreEqual("DDMAX", ActiveDmsType());
            StringAssert.Contains(File.ReadAllText(Log.FilePath), "Active System is DDMAX - skip command line activation of Classic");
        }

        [TestMethod]
        public void DmsSwitch_FailingSwitch_LogsTheErrorAndShowsNoDialog() {
            WriteComponents(missing: "K0005161");

            // Even with the inner switch failing, DmsSwitch exits with 0 and only logs the failed
            // command line.
            Assert.AreEqual(0, RunProgram("DmsSwitch.exe", "System"));

            StringAssert.Contains(File.ReadAllText(Log.FilePath), "Error: PeldeRel.Switch.SwitchPeldeRelPro.exe /activate");
        }

        [TestMethod]
        public void DmsSwitch_WithoutArgument_ShowsTheDialogUntilClosed() {
            using (var process = StartProgram("DmsSwitch.exe", "")) {
                try {
                    // Any exit within 5 seconds means no dialog was shown; the program is killed
                    // either way so no window stays open.
                    if (process.WaitForExit(5000)) {
                        Assert.Fail("DmsSwitch ended without showing its dialog: " + process.StandardError.ReadToEnd());
                    }
                } finally {
                    if (!process.HasExited) {
                        process.Kill();
                    }
                }
            }
            // Closing the dialog this way must leave no active system.
            Assert.IsNull(ActiveDmsType());
        }
    }
}
