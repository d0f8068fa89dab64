/*
 * Exercises the analyser-data import, using a fresh temporary folder for every test. Setup writes
 * an importer configuration and points the framework's configuration and settings folders at that
 * folder through environment variables. It then mocks the import-folder list with one inbox, loads
 * the plug-in and stores one field mapping. Only after all of that does it take the import manager
 * from the root work item's services. Each test drops a file named after the document into the
 * inbox, calls ImportAnalyserData and reads the returned XML back through the two static helpers,
 * and cleanup clears the two variables again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Moq;
using PeldeRel.Dokumentekorb.Public;
using PeldeRel.Indi.Interface.Business;
using PeldeRel.Indi.Interface.BusinessObjects;
using PeldeRel.Indi.Interface.Exceptions;
using PeldeRel.Recognition.ServiceContracts.Business;
using PeldeRel.Recognition.ServiceContracts.BusinessObjects;
using PeldeRel.Recognition.ServiceContracts.Interfaces;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Suite.Tests {
    /// <summary>
    /// The INDI import (035) as the import-folder watcher calls it: the host's part (the document tray's import folders,
    /// the importer configuration) is done here, the plug-in "PeldeRel.Indi.AutomationExtender" is loaded by its key.
    /// </summary>
    [TestClass]
    public class IndiImportTests {
        /// <summary>
        /// Unique for each test, so files left by one test never reach another.
        /// </summary>
        private string _work;
        /// <summary>
        /// Resolved last in setup, after the plug-in and the mapping are in place.
        /// </summary>
        private IImportManager _importManager;

        [TestInitialize]
        public void LoadPlugIn() {
            // The "N" format gives 32 hex digits without hyphens, so the folder name has only
            // letters and digits after the prefix.
            _work = Path.Combine(Path.GetTempPath(), "indi-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(_work, "configuration"));
            Directory.CreateDirectory(Path.Combine(_work, "in"));
            // Lists both importers by key, each enabled and given an order, in the folder that the
            // next line makes the configuration folder.
            File.WriteAllText(Path.Combine(_work, "configuration", "PeldeRel.Indi.Interface.Data.xml"),
                "<ImporterConfiguration><Data><Importers>" +
                "<Importer key=\"PeldeRel.Indi.AutomationExtender.Data.DimpImporter\" enabled=\"true\" order=\"2\" />" +
                "<Importer key=\"PeldeRel.Indi.AutomationExtender.Data.XmlImporter\" enabled=\"true\" order=\"1\" />" +
                "</Importers></Data></ImporterConfiguration>");
            // Set before the plug-in is loaded; Clean sets both back to null so later tests in the
            // run do not inherit them.
            Environment.SetEnvironmentVariable("Torderel.Framework.ConfigurationFolder", Path.Combine(_work, "configuration"));
            Environment.SetEnvironmentVariable("Torderel.Framework.SettingsFolder", Path.Combine(_work, "settings"));

            var root = new WorkItem();
            var folders = new Mock<IImportFolderManager>();
            // One folder, the inbox, with DeleteIndiFiles, so the overload without a folder
            // argument finds its file here and removes it after the import.
            folders.Setup(f => f.ImportFolders).Returns(new List<ImportFolderDefinition> { new ImportFolderDefinition { Path = Inbox, ImportBehavior = ImportBehavior.DeleteIndiFiles } });
            root.Services.Add(folders.Object);
            root.Services.Get<IPlugInManager>(true).LoadPlugIn("PeldeRel.Indi.AutomationExtender");
            // Maps the field ABSENDER to the analyser key Sender; a field without a mapping, such
            // as UNMAPPED in the field-file test, yields no item.
            root.Services.Get<IMappingManager>(true).WriteMappingConfiguraiton(new MappingConfiguration {
                Mappings = { new FieldMapping { Field = "ABSENDER", Key = "Sender" } }
            });
            _importManager = root.Services.Get<IImportManager>(true);
        }

        [TestCleanup]
        public void Clean() {
            Environment.SetEnvironmentVariable("Torderel.Framework.ConfigurationFolder", null);
            Environment.SetEnvironmentVariable("Torderel.Framework.SettingsFolder", null);
        }

        private string Inbox => Path.Combine(_work, "in");

        /// <summary>
        /// Builds analyser data in the completed state with one item holding a single alternative,
        /// and serializes it as the content of a .indi file.
        /// </summary>
        private static string Serialized(string key, string value) => AnalyserDataManager.SerializeAnalyserData(new AnalyserData {
            State = DocumentState.AnalysisCompleted,
            Item = new List<AnalyserDataItem> { new AnalyserDataItem { Key = key, Alternative = new List<AnalyserDataItemAlternative> { new AnalyserDataItemAlternative { Value = value } } } }
        });

        /// <summary>
        /// Single throws when the key is missing or appears twice, so each lookup also checks that
        /// there is exactly one such item.
        /// </summary>
        private static AnalyserDataItem Item(string analyserDataXml, string key) =>
            AnalyserDataManager.DeserializeAnalyserData(analyserDataXml, false).Item.Single(i => i.Key == key);

        [TestMethod]
        public void IndiXmlFile_BesideTheDocument_GivesItsAnalyserData_AndIsDeleted() {
            File.WriteAllText(Path.Combine(Inbox, "letter.indi"), Serialized("Sender", "ACME"));

            // The overload that names the inbox explicitly; the test expects the file to be gone
            // afterwards.
            var analyserData = _importManager.ImportAnalyserData("letter", Inbox, true, string.Empty);

            Assert.AreEqual("ACME", Item(analyserData, "Sender").Alternative.Single().Value);
            Assert.AreEqual(DocumentState.AnalysisCompleted, AnalyserDataManager.DeserializeAnalyserData(analyserData, false).State);
            Assert.IsFalse(File.Exists(Path.Combine(Inbox, "letter.indi")));
        }

        [TestMethod]
        public void FieldFile_IsMappedToAnalyserItems_ThroughTheImportFolders() {
            File.WriteAllText(Path.Combine(Inbox, "letter.dimp"), "ABSENDER=ACME\nUNMAPPED=x\n");

            // No folder argument: the file is found through the mocked import folders.
            // ABSENDER=ACME becomes Sender=ACME, while UNMAPPED=x is dropped, which leaves exactly
            // one item.
            var analyserData = _importManager.ImportAnalyserData("letter", string.Empty);

            Assert.AreEqual("ACME", Item(analyserData, "Sender").Alternative.Single().Value);
            Assert.AreEqual(1, AnalyserDataManager.DeserializeAnalyserData(analyserData, false).Item.Count);
            Assert.IsFalse(File.Exists(Path.Combine(Inbox, "letter.dimp")), "the folder's behaviour is DeleteIndiFiles");
        }

        [TestMethod]
        public void NoIndiFile_GivesNoAnalyserData() {
            // With no file for "letter", the result is the empty string, not null and not an empty
            // document.
            Assert.AreEqual(string.Empty, _importManager.ImportAnalyserData("letter", Inbox, true, string.Empty));
        }

        [TestMethod]
        public void IndiXmlFile_OutsideTheAnalyserSchema_ThrowsXmlSchemaException() {
            // The content has the shape of analyser data but does not validate against its schema,
            // so the import throws instead of returning.
            File.WriteAllText(Path.Combine(Inbox, "letter.indi"), "<AnalyserData version=\"3\"><State>Unknown</State></AnalyserData>");

            // ThrowsException requires the exact type, here XmlSchemaValidationException, and not
            // a base type.
            Assert.ThrowsException<System.Xml.Schema.XmlSchemaValidationException>(() => _importManager.ImportAnalyserData("letter", Inbox, true, string.Empty));
        }

        [TestMethod]
        public void ReadOnlyIndiFile_ToBeDeleted_ThrowsReadOnlyException() {
            var indi = Path.Combine(Inbox, "letter.indi");
            File.WriteAllText(indi, Serialized("Sender", "ACME"));
            // The folder behaviour deletes the file after the import, so the read-only attribute
            // makes that step fail.
            File.SetAttributes(indi, FileAttributes.ReadOnly);
            try {
                Assert.ThrowsException<ReadOnlyException>(() => _importManager.ImportAnalyserData("letter", Inbox, true, string.Empty));
                // The failed delete leaves the file in place.
                Assert.IsTrue(File.Exists(indi));
            }
            finally {
                // Runs even when an assertion fails, so the file is writable again afterwards.
                File.SetAttributes(indi, FileAttributes.Normal);
            }
        }
    }
}
