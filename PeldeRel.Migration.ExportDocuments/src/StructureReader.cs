/*
 * Turns one archived document into a DocObject structure and writes each contained file below
 * MediaData in the current directory. ParseDocument loads the root by its hex UID and exports the
 * root itself when it is a file type. ParseObjectStructure then walks the sub-documents
 * recursively: containers recurse, links are resolved and either exported or recorded as link
 * targets, and all other elements are loaded and exported. All state lives in static properties,
 * so only one document can be parsed at a time. Whenever StructCounter reaches a multiple of 10,
 * the working set is checked; above the limit the walk stops and LastSuccessfulStructCounter marks
 * how far it got.
 */
#define EXPORT
#undef DEBUG

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using Com.Saperion.UBI;
using PeldeRel.Base.Interface.OpCodes.Migration.ExportDocuments;
using PeldeRel.Business.Indexing;
using PeldeRel.ExtensionTypes;
using PeldeRel.HelperLibrary.Interface.Recorder.Implementation;
using Torderel.Framework.ApplicationModel;

namespace PeldeRel.Migration.ExportDocuments
{
	internal static class StructureReader
	{
		private const string AttrSysElmId = "SYSELMID";
		private const string AttrUniqueDokId = "UNIQUE_DOK_ID";
		private const string AttrDokuNr = "DOKU_NR";
		/// <summary>
		/// Created by ParseDocument only while it is null. Calling ParseDocument again without
		/// InitNewDocument keeps adding elements to the same object.
		/// </summary>
		public static DocObject ResultDocObject { get; set; }
		/// <summary>
		/// Set by ExportImageFile or ExportApplicationFile before FillFileInformations runs. It is
		/// read by AddExtensionIfNeccessary and ReplaceInvalidExtensions, so those helpers always
		/// act on the file currently being exported.
		/// </summary>
		private static bool IsImageFile { get; set; }
		/// <summary>
		/// Running number of structure elements in the current pass. It is reset to 0 by
		/// ParseDocument, so the root has 0, and every container, link or file increments it. The
		/// value becomes a DocObject's own number and the parent reference of its children.
		/// </summary>
		private static int StructCounter { get; set; }
		private static Document RootDocument { get; set; }
		private static Process Process { get; set; }
		/// <summary>
		/// Holds the StructCounter value at which the memory limit stopped the walk. On a later
		/// pass over the same document, elements numbered up to it are not added to the result
		/// again.
		/// </summary>
		private static int LastSuccessfulStructCounter { get; set; } = 0;
		private static bool IsMemoryUsageOk { get; set; }
		/// <summary>
		/// Must be called before each new document. Without it, ParseDocument would resume into the
		/// previous document's ResultDocObject.
		/// </summary>
		public static void InitNewDocument()
		{
			LastSuccessfulStructCounter = 0;
			ResultDocObject = null;
		}
		/// <summary>
		/// Returns true when the document cannot be loaded, is ACL protected, has no hex UID, or
		/// was walked to the end. It returns false only when the memory check stopped the walk.
		/// </summary>
		public static bool ParseDocument(string xhDoc, int revisionCounter, string uniqueDokId, CancellationToken token)
		{
			IRecorderScope recorderScope = DmsRecorder.RecordScope(Reasons.TechnicalBasics, StructureReaderModule.ParseDocument, $"xhDoc: {xhDoc}, revisionCounter: {revisionCounter}, uniqueDokId: {uniqueDokId}");
			try
			{
				Process = CurrentProcessInfo.Process;
				IsMemoryUsageOk = true;

				StructCounter = 0;
				RootDocument = SaperionAccess.SapApp.CreateDoc();
				using (RootDocument)
				{
					try
					{
						recorderScope.RecordInformation("LoadDocument", new[] { $"XhDoc: {xhDoc}, Revisioncounter: {revisionCounter}, uniqueDokId {uniqueDokId}" });
						// A UBIException from Load is treated as a missing document. In that case
						// ResultDocObject is set to null and the call still reports success.
						RootDocument.SetDirectUID(xhDoc);
						RootDocument.Load();
					}
					// Any UBI exception indicates the non-existence of the document; skipping it
					catch (UBIException)
					{
						ResultDocObject = null;
						return true;
					}

					if (ResultDocObject == null)
					{
						ResultDocObject = new DocObject(RootDocument, StructCounter, 0);
						ResultDocObject.UniqueDokId = uniqueDokId;
					}

					// Documents found here keep their root DocObject, but nothing below them is
					// exported.
					if (IsAclProtected(RootDocument))
					{
						return true;
					}
					if (string.IsNullOrEmpty(RootDocument.GetHexUID()))
					{
						return true;
					}
					int documentType = RootDocument.GetDocType();
					// Types 0 to 2 are the file types handled by ExportSingleFile, so a root that
					// is itself a file is exported as element 0. A failure there is logged as
					// element 1, and the structure walk still runs afterwards.
					if ((documentType >= 0) && (documentType < 3))
					{
						try
						{
							ExportSingleFile(ResultDocObject.UniqueDokId, 0, RootDocument, RootDocument, ResultDocObject, revisionCounter);
						}
						catch (Exception ex) when (!ex.IsSystemException())
						{
							LogSubDocumentLoadingFailed(RootDocument, 1, revisionCounter, uniqueDokId, ex);
						}
					}

					ParseObjectStructure(RootDocument, ResultDocObject, revisionCounter, uniqueDokId, token);
					// False here means CheckMemoryUsage tripped somewhere during the walk.
					return IsMemoryUsageOk;
				}
			}
			finally
			{
				recorderScope.Dispose();
			}
		}

		/// <summary>
		/// Fills the DocObject's name, format and counts from the document. It then visits
		/// sub-documents 1 to GetNumElems in order; containers among them lead back into this
		/// method recursively.
		/// </summary>
		private static void ParseObjectStructure(Document document, DocObject currentDocObject, int revisionCounter, string uniqueDokId, CancellationToken token)
		{
			using (DmsRecorder.RecordScope(Reasons.TechnicalBasics, StructureReaderModule.ParseObjectStructure, $"revisionCounter: {revisionCounter}, uniqueDokId: {uniqueDokId}"))
			{
				currentDocObject.Name = document.GetName(); // Name of container document
													 // Name of container document is empty => use default name instead of empty name 
				if (string.IsNullOrEmpty(currentDocObject.Name))
				{
					currentDocObject.Name = "Teil-Dokument";
				}
				currentDocObject.FormatName = document.GetFormatName() ?? "";
				currentDocObject.NumElems = document.GetNumElems();
				currentDocObject.NumPages = document.GetNumPages();

				int subDocumentCount = document.GetNumElems();
				for (int subDocNo = 1; subDocNo <= subDocumentCount; subDocNo++)
				{
					// IsMemoryUsageOk is never set back to true during the walk. Once the limit is
					// exceeded, the remaining iterations at this level and at every enclosing
					// level do nothing.
					CheckMemoryUsage();
					if (IsMemoryUsageOk)
					{
						try
						{
							if (token.IsCancellationRequested)
							{
								// Only UBIException is caught at this level, so cancellation
								// leaves this loop.
								throw new OperationCanceledException();
							}
							ParseObjectStructureSubDocument(document, currentDocObject, subDocNo, revisionCounter, uniqueDokId, token);
						}
						catch (UBIException ex)
						{
							LogSubDocumentLoadingFailed(document, subDocNo, revisionCounter, uniqueDokId, ex);
						}
					}
				}
			}
		}

		/// <summary>
		/// Dispatches on the element type: 3 is a container, 14 is a link, and anything else is
		/// treated as a file. Each branch increments StructCounter before checking the resume
		/// point, so elements get the same numbers on a repeated pass even when they are skipped.
		/// </summary>
		private static void ParseObjectStructureSubDocument(Document parentDocument, DocObject currentDocObject, int subDocNo, int revisionCounter, string uniqueDokId, CancellationToken token)
		{
			using (DmsRecorder.RecordScope(Reasons.TechnicalBasics, StructureReaderModule.ParseObjectStructureSubDocument, $"subDocNo: {subDocNo}"))
			using (Document subDocument = parentDocument.SubDocument(subDocNo))
			{
				int documentType = subDocument.GetDocType();
				switch (documentType)
				{
					case 3: //container
						try
						{
							StructCounter++;
							// All elements go into the flat
							// ResultDocObject.SubDocumentsCollection, and the parent is recorded
							// as the enclosing DocObject's StructCounter. A container is always
							// built and recursed into, even when it was already collected, because
							// its children may lie beyond the resume point; only adding it again
							// is skipped.
							DocObject newContainerDocObject = new DocObject(subDocument, StructCounter, currentDocObject.StructCounter);
							if (StructCounter > LastSuccessfulStructCounter)
							{
								ResultDocObject.SubDocumentsCollection.Add(newContainerDocObject);
							}
							ParseObjectStructure(subDocument, newContainerDocObject, revisionCounter, uniqueDokId, token);
							return;
						}
						catch (Exception ex) when (!ex.IsSystemException())
						{
							LogSubDocumentLoadingFailed(parentDocument, subDocNo, revisionCounter, uniqueDokId, ex);
							return;
						}

					case 14: //link
						try
						{
							StructCounter++;
							if (StructCounter > LastSuccessfulStructCounter)
							{
								using Document linkedDoc = subDocument.ResolveLink();
								DocObject linkDocObject = ExportLinkDocObject(linkedDoc, currentDocObject, parentDocument, subDocument, subDocNo, revisionCounter);
								// A non-empty name on the link element wins; otherwise the name is
								// derived from the link target.
								linkDocObject.Name = !string.IsNullOrEmpty(subDocument.GetName()) ? subDocument.GetName() : linkedDoc.EvalLinkName();
								ResultDocObject.SubDocumentsCollection.Add(linkDocObject);
							}
							return;
						}
						catch (MailRetrieveException exMail)
						{
							// A failed mail retrieval does not log the element as missing. Instead
							// it flags the whole result, and MailRetrieveFailedFirstRevision
							// records whether this happened in revision 0.
							WriteMailErrorConsoleLog(exMail);
							ResultDocObject.MailRetrieveFailed = true;
							ResultDocObject.MailRetrieveFailedFirstRevision = revisionCounter == 0;
							return;
						}
						catch (Exception ex) when (!ex.IsSystemException())
						{
							LogSubDocumentLinkLoadingFailed(subDocNo, revisionCounter, uniqueDokId, ex);
							return;
						}

					default:
						try
						{
							StructCounter++;
							if (StructCounter > LastSuccessfulStructCounter)
							{
								// The element is loaded, with retries, before the DocObject is
								// built from it.
								LoadFileSubDocument(subDocument);
								DocObject newSubDocObject = new DocObject(subDocument, StructCounter, currentDocObject.StructCounter);
								ExportSingleFile(currentDocObject.UniqueDokId, subDocNo, parentDocument, subDocument, newSubDocObject, revisionCounter);
								ResultDocObject.SubDocumentsCollection.Add(newSubDocObject);
							}
							return;
						}
						catch (MailRetrieveException exMail)
						{
							WriteMailErrorConsoleLog(exMail);
							ResultDocObject.MailRetrieveFailed = true;
							ResultDocObject.MailRetrieveFailedFirstRevision = revisionCounter == 0;
							return;
						}
						catch (Exception ex) when (!ex.IsSystemException())
						{
							LogSubDocumentLoadingFailed(parentDocument, subDocNo, revisionCounter, uniqueDokId, ex);
							return;
						}

				}
			}
		}

		/// <summary>
		/// A file-type target is exported when the parent document yields SYSELMID. For element 1
		/// with mail retrieval enabled, the target is saved through the parent at its position, so
		/// ExportMailFile checks the parent's SYSELMID. Otherwise the target is saved as its own
		/// element 0. Any other link becomes a DocObject for the link element, with LinkTarget
		/// holding the target and its UNIQUE_DOK_ID, and no file is written.
		/// </summary>
		private static DocObject ExportLinkDocObject(Document linkedDoc, DocObject currentDocObject, Document parentDocument, Document subDoc, int subDocNo, int revisionCounter)
		{
			var linkDocObject = new DocObject(linkedDoc, StructCounter, currentDocObject.StructCounter);
			if (HasSysElmProperty(parentDocument, out string syselmid) && linkedDoc.GetDocType() < 3)
			{
				if (subDocNo == 1 && GlobalProperties.MailRetrieve)
				{
					ExportSingleFile(currentDocObject.UniqueDokId, subDocNo, parentDocument, linkedDoc, linkDocObject, revisionCounter);
				}
				else
				{
					ExportSingleFile(currentDocObject.UniqueDokId, 0, linkedDoc, linkedDoc, linkDocObject, revisionCounter);
				}
			}
			else
			{
				linkDocObject = new DocObject(subDoc, StructCounter, currentDocObject.StructCounter);
				linkDocObject.LinkTarget = new DocObject(linkedDoc, StructCounter, currentDocObject.Parent) { UniqueDokId = linkedDoc.GetProperty(AttrUniqueDokId) };
			}

			return linkDocObject;
		}

		private static void LogSubDocumentLinkLoadingFailed(int subDocNo, int revisionCounter, string uniqueDokId, Exception ex)
		{
			// Logged with the same change number for every revision.
			GlobalServices.MigrationLogger.CreateAndInsertNewChangedLogForPaket(GlobalProperties.PaketNr, EnumAenderungsNummer.DokuZuordnungGeaendert,
				string.Format("Teildokument {0} (Link) von Dokument {1} konnte nicht geladen werden. RevisionCounter: {2}", subDocNo, GlobalProperties.XmlDocument.Uniquedokid, revisionCounter), GlobalProperties.XmlDocument);
			Console.Error.WriteLine("Error parsing link for document " + uniqueDokId + "\n" + ex.Message + "\nRevisionCounter: " + revisionCounter);
		}
		private static void LogSubDocumentLoadingFailed(Document parentDocument, int subDocNo, int revisionCounter, string uniqueDokId, Exception ex)
		{
			string folderName = string.IsNullOrEmpty(parentDocument.GetName()) ? "Dokumente" : parentDocument.GetName();
			// Revision 0 is logged as AkteFehlt and later revisions as TeilakteFehlt. An unnamed
			// parent is reported as Dokumente.
			EnumAenderungsNummer aenderungsnummer = revisionCounter == 0 ? EnumAenderungsNummer.AkteFehlt : EnumAenderungsNummer.TeilakteFehlt;
			GlobalServices.MigrationLogger.CreateAndInsertNewChangedLogForPaket(GlobalProperties.PaketNr, aenderungsnummer, $"Teildokument: {subDocNo}, Ordner: {folderName}", GlobalProperties.XmlDocument);

			Console.Error.WriteLine("Error parsing object substructure for document " + uniqueDokId + "\n" + ex.Message + "\nRevisionCounter: " + revisionCounter);
		}

		/// <summary>
		/// Makes up to three Load attempts with 500 ms pauses between them. The exception from the
		/// third attempt goes to the caller, which logs the element as failed. A system exception
		/// is not retried.
		/// </summary>
		private static void LoadFileSubDocument(Document subDocument)
		{
			// Try to load subdoc with wait retry, some scans take a longer time to infuse
			try
			{
				subDocument.Load();
			}
			catch (Exception ex) when (!ex.IsSystemException())
			{
				try
				{
					Thread.Sleep(500);
					subDocument.Load();
				}
				catch (Exception retryException) when (!retryException.IsSystemException())
				{
					Thread.Sleep(500);
					subDocument.Load();
				}
			}
		}

		/// <summary>
		/// Types 0 and 2 take the image path and type 1 takes the application path. Any other type
		/// is only reported, and nothing is written.
		/// </summary>
		private static void ExportSingleFile(string uniqueDokId, int subDocNo, Document rootDocument, Document subDoc, DocObject newSubDocObject, int revisionCounter)
		{
			switch (subDoc.GetDocType())
			{
				//Image
				case 0:
					ExportImageFile(uniqueDokId, subDocNo, rootDocument, subDoc, newSubDocObject, revisionCounter);
					break;

				//Application
				case 1:
					ExportApplicationFile(uniqueDokId, subDocNo, rootDocument, subDoc, newSubDocObject, revisionCounter);
					break;

				//Scanned Page
				case 2:
					ExportImageFile(uniqueDokId, subDocNo, rootDocument, subDoc, newSubDocObject, revisionCounter);
					break;

				default:
					Console.Error.WriteLine("Invalid object type for file export: {0}", subDoc.GetDocType());
					break;
			}
		}
		/// <summary>
		/// Invalid characters are removed first, so the empty-stem check sees the cleaned name. For
		/// example, a missing name becomes ScannedFile.tif, and ":.pdf" becomes ".pdf" and then
		/// Dokument.pdf. For an image, a bare "scan" becomes scan.tif.
		/// </summary>
		private static string GetDestFilenameWithoutPath(Document subDoc, int subDocNo, string uniqueDokId)
		{
			string destFilename = null;

			try
			{
				destFilename = subDoc.GetFileName();
			}
			catch (Exception ex) when (!ex.IsSystemException())
			{
				Console.Error.WriteLine("Could not access filename property of subdocument {0} of document {1}", subDocNo, uniqueDokId + "\n" + ex.Message);
			}

			if (string.IsNullOrEmpty(destFilename))
			{
				destFilename = "ScannedFile.tif";
			}

			destFilename = ReplaceInvalidCharacters(destFilename);
			destFilename = AddFilenameIfNeccessary(destFilename);
			destFilename = AddExtensionIfNeccessary(destFilename);
			return destFilename;
		}
		/// <summary>
		/// Cuts characters off the end of the file stem so the full path has at most 259
		/// characters, keeping the directory and extension. The shortened name is also stored in
		/// the DocObject. For example, a 270-character path is 11 characters over, so a
		/// 40-character stem is cut to 29. If the stem is not longer than the excess, the path is
		/// returned unchanged.
		/// </summary>
		private static string ShortenFilenameIfNeccessary(DocObject docObject, string filename)
		{
			string shortenedFilename = filename;

			const int maximumFilepathLength = 259;
			if (shortenedFilename.Length > maximumFilepathLength)
			{
				int overlength = shortenedFilename.Length - maximumFilepathLength;
				string path = Path.GetDirectoryName(shortenedFilename);
				string shortenedFilenameWithoutExtension = Path.GetFileNameWithoutExtension(shortenedFilename);
				string extension = Path.GetExtension(shortenedFilename);
				if (path != null && shortenedFilenameWithoutExtension.Length - overlength > 0)
				{
					string shortenedFileName = shortenedFilenameWithoutExtension.Substring(0, shortenedFilenameWithoutExtension.Length - overlength) + extension;
					docObject.FileName = shortenedFileName;
					shortenedFilename = Path.Combine(path, shortenedFileName);
				}
			}

			return shortenedFilename;
		}

		private static string AddExtensionIfNeccessary(string destFileName)
		{
			string newDestFileName = destFileName;
			if (IsImageFile && string.IsNullOrEmpty(Path.GetExtension(newDestFileName)))
			{
				newDestFileName += ".tif";
			}

			return newDestFileName;
		}

		/// <summary>
		/// Runs inside FillFileInformations before GetDestFilename, so the file is written under
		/// the replaced extension. The comparison ignores case. .jpeg becomes .jpg, and any
		/// extension other than .jpg, .png, .tif or .bmp becomes .tif; for example, scan.gif
		/// becomes scan.tif. The display name gets the same change only when it ends with the old
		/// extension.
		/// </summary>
		private static void ReplaceInvalidExtensions(DocObject docObject)
		{
			if (!IsImageFile)
			{
				return;
			}

			string extension = Path.GetExtension(docObject.FileName);
			if (string.IsNullOrEmpty(extension))
			{
				return;
			}

			List<string> validExtensions = new List<string> { ".jpg", ".png", ".tif", ".bmp" };
			string replacementExtension = string.Empty;
			if (extension.Equals(".jpeg", StringComparison.InvariantCultureIgnoreCase))
			{
				replacementExtension = ".jpg";
			}
			else if (!validExtensions.Contains(extension, StringComparer.InvariantCultureIgnoreCase))
			{
				replacementExtension = ".tif";
			}

			if (!string.IsNullOrEmpty(replacementExtension))
			{
				docObject.FileName = docObject.FileName.Substring(0, docObject.FileName.Length - extension.Length) + replacementExtension;
				if (docObject.Name.EndsWith(extension, StringComparison.InvariantCultureIgnoreCase))
				{
					docObject.Name = docObject.Name.Substring(0, docObject.Name.Length - extension.Length) + replacementExtension;
				}
			}
		}

		private static string AddFilenameIfNeccessary(string fileName)
		{
			string extension = Path.GetExtension((fileName));
			if (!string.IsNullOrEmpty(extension) && string.IsNullOrEmpty(fileName.Substring(0, fileName.Length - extension.Length)))
			{
				fileName = "Dokument" + extension;
			}

			return fileName;
		}

		/// <summary>
		/// Each character the platform forbids in file names is removed, not replaced.
		/// </summary>
		private static string ReplaceInvalidCharacters(string fileName)
		{
			foreach (var c in Path.GetInvalidFileNameChars())
			{
				fileName = fileName.Replace(c.ToString(CultureInfo.InvariantCulture), string.Empty);
			}

			return fileName;
		}

		/// <summary>
		/// The file is saved through rootDocument at position subDocNo, not through subDoc. An
		/// existing destination file is not overwritten, but its size is still recorded. A save
		/// error is reported with DOKU_NR, or BELEG_NR for I_BELEG, and rethrown, so the caller
		/// logs the element as failed.
		/// </summary>
		private static void ExportImageFile(string uniqueDokId, int subDocNo, Document rootDocument, Document subDoc, DocObject newSubDocObject, int revisionCounter)
		{
			using (DmsRecorder.RecordScope(Reasons.TechnicalBasics, StructureReaderModule.ExportImageFile, $"revisionCounter: {revisionCounter}"))
			{
				IsImageFile = true;

				FillFileInformations(newSubDocObject, subDoc, subDocNo, uniqueDokId);

				string destFilename = GetDestFilename(newSubDocObject);
				if (!File.Exists(destFilename))
				{
					try
					{
						rootDocument.SaveAs(subDocNo, destFilename, 1, false, false, true);
					}
					catch (Exception ex) when (!ex.IsSystemException())
					{
						Console.Error.WriteLine("Could not save subdocument {0} of document {1} to disc / RevisionCounter: {2} - Exception: {3}",
							subDocNo, GetDokNr(rootDocument), revisionCounter, ex.Message + "\nInnerException: " + ex.InnerException?.Message);
						throw;
					}
				}
				SetFileSize(destFilename, newSubDocObject);

				if (GlobalProperties.ExportAnnotations)
				{
					FrameReader.FillFrames(subDoc, newSubDocObject);
				}
			}
		}

		/// <summary>
		/// Mail retrieval is tried first, and SaveAs runs only when the file is absent and no mail
		/// was written. After saving, the file is passed to VorgangsMappenValidator. Only a
		/// UBIException is reported here; every exception still reaches the caller.
		/// </summary>
		private static void ExportApplicationFile(string uniqueDokId, int subDocNo, Document rootDocument, Document subDoc, DocObject newSubDocObject, int revisionCounter)
		{
			using (DmsRecorder.RecordScope(Reasons.TechnicalBasics, StructureReaderModule.ExportApplicationFile, $"revisionCounter: {revisionCounter}"))
			{
				IsImageFile = false;

				FillFileInformations(newSubDocObject, subDoc, subDocNo, uniqueDokId);
				string destFilename = GetDestFilename(newSubDocObject);
				if (!File.Exists(destFilename) && !ExportMailFile(rootDocument, destFilename, subDocNo, revisionCounter))
				{
					try
					{
						rootDocument.SaveAs(subDocNo, destFilename, false, false, true);
						VorgangsMappenValidator.ValidateBndFile(destFilename, uniqueDokId, revisionCounter);
					}
					catch (UBIException ex)
					{
						Console.Error.WriteLine("Could not save subdocument {0} of document {1} to disc / RevisionCounter: {2} - Exception: {3}",
							subDocNo, uniqueDokId, revisionCounter, ex.Message + "\nInnerException: " + ex.InnerException?.Message);
						throw;
					}
				}
				SetFileSize(destFilename, newSubDocObject);
			}
		}

		/// <summary>
		/// Returns true whenever reading SYSELMID does not throw, even when the value is empty.
		/// Only a UBIException counts as absent.
		/// </summary>
		private static bool HasSysElmProperty(Document document, out string syselmid) {
			try
			{
				var temp = document.GetProperty(AttrSysElmId);
				syselmid = RemoveExpamFromSysElmId(temp);
			}
			catch (UBIException)
			{
				syselmid = "";
				return false;
			}
			return true;
		}

		/// <summary>
		/// A SystemException while creating the directory is swallowed. The FileStream opened
		/// afterwards then fails on its own if the directory is still missing.
		/// </summary>
		private static void CreateDirectoryForFile(string filepath)
		{
			try
			{
				var dirPath = Path.GetDirectoryName(filepath);
				if (dirPath != null)
				{
					Directory.CreateDirectory(dirPath);
				}
			}
			catch (SystemException) { }
		}

		/// <summary>
		/// Writes the retrieved mail stream to destFilename, overwriting any file there, and
		/// returns true. It returns false when retrieval does not apply or fails with an
		/// unrecognised error, so the caller falls back to SaveAs. An unreachable service, a
		/// timeout, or the store error matched by its message text become MailRetrieveException.
		/// The structure walk catches that exception to flag the result.
		/// </summary>
		private static bool ExportMailFile(Document rootDocument, string destFilename, int docNum, int revisionCounter)
		{
			if (!CanMailBeRetrieved(rootDocument, destFilename, docNum, out string syselmid))
			{
				return false;
			}

			try
			{
				using var emlStream = GlobalServices.MailRetrieveClient.RetrieveEmailAsStream(syselmid, false, revisionCounter);

				CreateDirectoryForFile(destFilename);
				using FileStream fileStream = new FileStream(destFilename, FileMode.Create, FileAccess.Write);
				emlStream.CopyTo(fileStream);
				return true;
			}
			catch (System.ServiceModel.EndpointNotFoundException e)
			{
				throw new MailRetrieveException("RetrieveService nicht verfügbar.", e);
			}
			catch (TimeoutException e)
			{
				throw new MailRetrieveException("RetrieveService reagiert nicht.", e);
			}
			catch (Exception e) when (!e.IsSystemException())
			{
				if (e.Message.Equals("Failed to retrieve files from the store.", StringComparison.CurrentCultureIgnoreCase))
				{
					throw new MailRetrieveException("Mail-Stream konnte nicht geladen werden.", e);
				}
				// Any other non-system error is only reported. The method returns false, so the
				// archive copy is saved instead.
				Console.Error.WriteLine("Could not retrieve subdocument mail {0} of document (mail) UNIQUE_DOK_ID={1}, SYSELMID={2}, RevisionCounter={3}, ERROR=Unhandled Hyland Exception => Using empty msg - Exception: {4}", docNum, GlobalProperties.XmlDocument.Uniquedokid, syselmid, revisionCounter, e.Message);
			}

			return false;
		}

		private static void WriteMailErrorConsoleLog(Exception ex)
		{
			Console.Error.WriteLine("Error: Could not retrieve Mail: UNIQUE_DOK_ID={0}, DOKU_NR={1}, Exception={2}",
				GlobalProperties.XmlDocument.Uniquedokid, GlobalProperties.XmlDocument.Externedokid, ex.Message);
		}

		/// <summary>
		/// Requires mail retrieval to be enabled, a .msg destination, and element number 0 or 1. It
		/// then depends on the given document yielding SYSELMID.
		/// </summary>
		private static bool CanMailBeRetrieved(Document rootDocument, string destFilename, int docNum, out string syselmid)
		{
			syselmid = "";
			if (!GlobalProperties.MailRetrieve)
			{
				return false;
			}
			if (destFilename == null || !destFilename.EndsWith(".msg", StringComparison.CurrentCultureIgnoreCase))
			{
				return false;
			}
			if (docNum > 1)
			{
				return false;
			}
			return HasSysElmProperty(rootDocument, out syselmid);
		}

		/// <summary>
		/// When the prefix matches, ignoring case, and the id has at least 7 characters, the first
		/// 6 characters are dropped: the 5-letter prefix plus one more. For example, "expam:4711"
		/// becomes "4711".
		/// </summary>
		private static string RemoveExpamFromSysElmId(string oldId)
		{
			if (oldId.StartsWith("expam", StringComparison.CurrentCultureIgnoreCase) && oldId.Length >= 7)
			{
				return oldId.Substring(6);
			}
			return oldId;
		}

		/// <summary>
		/// If the expected file is missing and the destination directory holds exactly one file,
		/// that file's name and size are used instead. Otherwise FileSize stays unchanged. The
		/// length is cast to int.
		/// </summary>
		private static void SetFileSize(string destFilename, DocObject docObject)
		{
			if (File.Exists(destFilename))
			{
				FileInfo fileInfo = new FileInfo(destFilename);
				docObject.FileSize = (int)fileInfo.Length;
			}
			else
			{
				string path = Path.GetDirectoryName(destFilename);
				if (!string.IsNullOrEmpty(path))
				{
					// Workaround for strange tiff export or other issue with scanned pages
					string[] files = Directory.GetFiles(path);
					// There should only one file left so choose this one for the migration data
					if (files.Length == 1)
					{
						docObject.FileName = Path.GetFileName(files[0]);
						FileInfo fileInfo = new FileInfo(files[0]);
						docObject.FileSize = (int)fileInfo.Length;
					}
				}
			}
		}
		private static string GetDestFilename(DocObject docObject)
		{
			// Every file gets its own directory, built from the medium ids below the current
			// working directory. The single-file fallback in SetFileSize depends on this.
			string destDirectory = string.Format(@"{0}\MediaData\{1}\{2}\{3}", Directory.GetCurrentDirectory(), docObject.MediumServerId, docObject.MediumId, docObject.MediumObjectId);
			string destFilename = Path.Combine(destDirectory, docObject.FileName);
			destFilename = ShortenFilenameIfNeccessary(docObject, destFilename);
			return destFilename;
		}

		/// <summary>
		/// GetDestFilenameWithoutPath reads IsImageFile, so the export method must set it before
		/// this runs.
		/// </summary>
		private static void FillFileInformations(DocObject docObject, Document subDoc, int subDocNo, string uniqueDokId)
		{
			docObject.FileName = GetDestFilenameWithoutPath(subDoc, subDocNo, uniqueDokId);
			docObject.FileFullName = subDoc.GetFileFullName() ?? "";
			docObject.FormatName = subDoc.GetFormatName() ?? "";
			docObject.Name = subDoc.GetName() ?? "";
			docObject.FileDate = GetFileDate(subDoc);
			ReplaceInvalidExtensions(docObject);
		}
		/// <summary>
		/// Parses the stored date and time with the current culture and treats the result as local
		/// time. It shifts by one hour when that moment's daylight saving state differs from now: a
		/// summer-time file read in winter gets plus one hour, and a winter file read in summer
		/// gets minus one hour. The result uses round-trip format.
		/// </summary>
		private static string GetFileDate(Document document)
		{
			var fileDateTime = DateTime.Parse(document.GetFileDate() + " " + document.GetFileTime(), null, DateTimeStyles.AssumeLocal);

			var isDaylightSavingTimeTodayActive = TimeZoneInfo.Local.IsDaylightSavingTime(DateTime.Now);  // false=winter / true=summer

			var isDaylightSavingTimeFileDateActive = TimeZoneInfo.Local.IsDaylightSavingTime(fileDateTime); // false=winter / true=summer

			if (isDaylightSavingTimeTodayActive && !isDaylightSavingTimeFileDateActive)
			{
				// winter change => sub 1 hour
				fileDateTime = fileDateTime.Subtract(new TimeSpan(1, 00, 00));
			}

			if (!isDaylightSavingTimeTodayActive && isDaylightSavingTimeFileDateActive)
			{
				// summer change => add 1 hour
				fileDateTime = fileDateTime.Add(new TimeSpan(1, 00, 00));
			}

			return fileDateTime.ToString("O"); // "O"=ISO_8601 // Example: 2018-02-09T11:39:44.0174097Z
		}

		/// <summary>
		/// Returns empty for a null document. Otherwise it returns BELEG_NR for the I_BELEG
		/// database and DOKU_NR for all others.
		/// </summary>
		private static string GetDokNr(Document document)
		{
			var dokNr = string.Empty;
			if (document != null)
			{
				dokNr = document.GetProperty(document.GetDBName().Equals("I_BELEG", StringComparison.InvariantCultureIgnoreCase) ? "BELEG_NR" : AttrDokuNr);
			}

			return dokNr;
		}

		/// <summary>
		/// Probes GetHexUID and treats any UBIException it throws as ACL protection.
		/// </summary>
		private static bool IsAclProtected(Document document)
		{
			try
			{
				document.GetHexUID();
			}
			catch (UBIException)
			{
				return true;
			}
			return false;
		}
		/// <summary>
		/// Checks only when StructCounter is a multiple of 10, including 0, so the check can repeat
		/// at the same count. Refresh is needed because Process values are a snapshot. Above
		/// 1,000,000,000 bytes of working set, the current count is stored as the resume point and
		/// further sub-documents are skipped.
		/// </summary>
		private static void CheckMemoryUsage()
		{
			using (IRecorderScope recorderScope = DmsRecorder.RecordScope(Reasons.TechnicalBasics, StructureReaderModule.CheckMemoryUsage))
			{

				// check memory usage each 10 documents
				if (StructCounter % 10 == 0)
				{
					Process.Refresh();
					// Check memory usage (working set) if it is more then 1000 MB => Abort
					if (Process.WorkingSet64 > 1000000000)
					{
						recorderScope.RecordInformation($"Process.WorkingSet64: {Process.WorkingSet64}");

						LastSuccessfulStructCounter = StructCounter;
						IsMemoryUsageOk = false;
					}
				}
			}
		}
	}
}
