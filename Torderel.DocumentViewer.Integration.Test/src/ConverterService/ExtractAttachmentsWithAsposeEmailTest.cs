/*
 * Checks that attachments pulled from EML, MSG and MHT test mails have the expected file
 * extensions. Each test takes one entry of the AttachedFiles table by position, builds an
 * AsposeOutlookConverterAdapter for it through GetExtractor, and passes GetAttachments a delegate
 * that builds the names. The test then compares each attachment filename's extension with the
 * expected list, ignoring order. Another test checks that a null name delegate is rejected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Torderel.DocumentViewer.ConverterService.Licences;
using Torderel.DocumentViewer.ConverterService.OfficeConverters;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Torderel.DocumentViewer.Contracts;
using Torderel.DocumentViewer.Contracts.Enums;
using System.IO;
using Torderel.DocumentViewer.IConverterService;

// ReSharper disable once CheckNamespace
namespace Torderel.DocumentViewer.Integration.Test.ConverterService
{
	[TestClass]
	public class ExtractAttachmentsWithAsposeEmailTest
	{
		/// <summary>
		/// Maps each test mail's full path to the extensions its attachments must have, repeats
		/// included, so four ".eml" entries mean exactly four such attachments.
		/// </summary>
		private static readonly IDictionary<string, IEnumerable<string>> AttachedFiles = new Dictionary<string, IEnumerable<string>>
			{
				{TestDataFileManager.GetFullPath("EML_mitAnhang(3verschiedeneDateitypen).eml"), new[] {".pdf", ".doc", ".txt"}},
				{TestDataFileManager.GetFullPath("MSG_mitAnhang(4verschiedeneDateitypen).msg"), new[] {".exe", ".doc", ".pdf", ".xlsx"}},
				{TestDataFileManager.GetFullPath("MSG_mitAnhang(PDF_1Seite).msg"), new[] {".pdf"}},
				{TestDataFileManager.GetFullPath("4EmailAnhaengeOhnePasswortEmail.msg"), new[] {".eml", ".eml", ".eml", ".eml"}},
				{TestDataFileManager.GetFullPath("MHT_mitAnhang(PDF_1Seite).mht"), new[] {".ms-officetheme"}},
				{TestDataFileManager.GetFullPath("9MalTiffAnhang.msg"), Enumerable.Repeat(".tif", 9)},
				{TestDataFileManager.GetFullPath("Gehaltserhöhung.msg"), new[]{".tiff"}}
			};

		/// <summary>
		/// Finds the adapter's source type from the file name before building it.
		/// </summary>
		public AsposeOutlookConverterAdapter GetExtractor(string filename)
			=> GetExtractor(filename, GetSourceFileType(filename));

		public AsposeOutlookConverterAdapter GetExtractor(string filename, FileType fileType)
		{
			// Runs before every adapter is built, so the licence setup has already run whichever
			// test creates the first adapter.
			AsposeLicence.Instance.SetupLicence();
			return new AsposeOutlookConverterAdapter(filename, fileType);
		}

		private static FileType GetSourceFileType(string filename)
			=> FileTypeHelper.GetFileType(filename);

		/// <summary>
		/// Sorts both sequences before comparing, so order does not matter but counts do: {".doc",
		/// ".pdf"} matches {".pdf", ".doc"}, while {".pdf"} does not match {".pdf", ".pdf"}.
		/// </summary>
		private static bool AreEqual<T>(IEnumerable<T> first, IEnumerable<T> second)
			=>
				first.OrderBy(arg => arg).SequenceEqual(
				second.OrderBy(arg => arg));

		[TestMethod]
		public void TestWithNoAttachment()
		{
			var counter = 0;
			// Takes the first key in the table, whose expected list is ".pdf", ".doc", ".txt".
			string filenameToTest = AttachedFiles.Keys.ToArray()[0];
			IEnumerable<Attachment> attachments = GetExtractor(filenameToTest)
				.GetAttachments(
					(s =>
						counter++ + s
					));
			Assert.IsTrue(AreEqual(AttachedFiles[filenameToTest], attachments.Select(attachment => Path.GetExtension(attachment.Filename))));
		}
		[TestMethod]
		public void TestWithFourAttachments()
		{
			var counter = 0;
			// Position 2 is the single-PDF message, expecting exactly one ".pdf".
			string filenameToTest = AttachedFiles.Keys.ToArray()[2];
			IEnumerable<Attachment> attachments = GetExtractor(filenameToTest)
				.GetAttachments(
					(s =>
						counter++ + s
					));
			Assert.IsTrue(AreEqual(AttachedFiles[filenameToTest], attachments.Select(attachment => Path.GetExtension(attachment.Filename))));
		}

		[TestMethod]
		public void TestWithThreeAttachments()
		{
			var counter = 0;
			// Position 1 expects four different extensions.
			string filenameToTest = AttachedFiles.Keys.ToArray()[1];
			IEnumerable<Attachment> attachments = GetExtractor(filenameToTest)
				.GetAttachments(
					(s =>
						counter++ + s
					));
			Assert.IsTrue(AreEqual(AttachedFiles[filenameToTest], attachments.Select(attachment => Path.GetExtension(attachment.Filename))));
		}

		[TestMethod]
		public void TestWithOneAttachments()
		{
			var counter = 0;
			// Position 3 expects four ".eml" attachments.
			string filenameToTest = AttachedFiles.Keys.ToArray()[3];
			IEnumerable<Attachment> attachments = GetExtractor(filenameToTest)
				.GetAttachments(
					(s =>
						counter++ + s
					));
			Assert.IsTrue(AreEqual(AttachedFiles[filenameToTest], attachments.Select(attachment => Path.GetExtension(attachment.Filename))));
		}

		[TestMethod]
		[Ignore]
		public void TestWithSameFileNameWithExtension()
		{
			int counter = 0;
			string filenameToTest = AttachedFiles.Keys.ToArray()[4];
			IEnumerable<Attachment> attachments = GetExtractor(filenameToTest)
				.GetAttachments(
					(s =>
						counter + s
					));
			Assert.IsTrue(AreEqual(AttachedFiles[filenameToTest], attachments.Select(attachment => Path.GetExtension(attachment.Filename))));
		}

		[TestMethod]
		public void TestWithMHTFileNameWithExtension()
		{
			int counter = 0;
			// Position 5 expects nine ".tif" attachments.
			string filenameToTest = AttachedFiles.Keys.ToArray()[5];
			IEnumerable<Attachment> attachments = GetExtractor(filenameToTest)
				.GetAttachments(
					(s =>
						counter + s
					));
			Assert.IsTrue(AreEqual(AttachedFiles[filenameToTest], attachments.Select(attachment => Path.GetExtension(attachment.Filename))));
		}

		[TestMethod]
		public void TestWithTiffFileNameWithExtension()
		{
			int counter = 0;
			// Position 6 expects a single ".tiff".
			string filenameToTest = AttachedFiles.Keys.ToArray()[6];
			IEnumerable<Attachment> attachments = GetExtractor(filenameToTest)
				.GetAttachments(
					(s =>
						counter + s
					));
			// The extension is lowercased before comparing, so ".TIFF" in a stored name still
			// matches ".tiff".
			Assert.IsTrue(AreEqual(AttachedFiles[filenameToTest], attachments.Select(attachment => Path.GetExtension(attachment.Filename).ToLowerInvariant())));
		}

		[TestMethod]
		[ExpectedException(typeof(ArgumentNullException), "fileNameFactory")]
		public void TestNullFilenameFactory()
		{
			var filenameToTest = AttachedFiles.Keys.ToArray()[4];

			GetExtractor(filenameToTest)
				.GetAttachments(null);
		}

		[TestMethod]
		[Ignore]
		public void TestWithFilenameWithoutExtension()
		{
			var filenameToTest = AttachedFiles.Keys.ToArray()[4];

			var attachments = GetExtractor(filenameToTest)
				.GetAttachments(
					(s => "d"));

			Assert.IsTrue(AreEqual(AttachedFiles[filenameToTest], attachments.Select(attachment => Path.GetExtension(attachment.Filename).ToLowerInvariant())));
		}
	}
}
