using System;
using System.Diagnostics;
using System.IO;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace PeldeRel.Suite.Tests {
    /// <summary>The switch tools, started as their callers start them.</summary>
    [TestClass]
    public class SwitchToolsTests {
        internal static int RunProgram(string exe, string args) {
            var path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, exe);
            var mono = Type.GetType("Mono.Runtime") != null;
            var start = new ProcessStartInfo(mono ? "mono" : path, mono ? "\"" + path + "\" " + args : args) { UseShellExecute = false };
            using (var process = Process.Start(start)) {
                process.WaitForExit();
                return process.ExitCode;
            }
        }

        [TestMethod]
        public void GetActiveDms_WithoutIniFile_ReturnsMinusOneAndCreatesNoFile() {
            var ini = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".ini");
            Assert.AreEqual(-1, (int)(sbyte)RunProgram("GetActiveDMS.exe", "\"" + ini + "\""));
            Assert.IsFalse(File.Exists(ini));
        }
    }
}
