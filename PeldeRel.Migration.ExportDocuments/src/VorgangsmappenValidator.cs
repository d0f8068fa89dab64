/*
 * Checks a .bnd bundle file for document links whose DocsUrl is malformed, removes those link
 * nodes and writes the file back only when at least one was removed. ValidateBndFile checks the
 * path and extension, then ValidateXmlDoc loads the XML and walks the Node children of
 * _rootNode/_subNodes. Each node of xsi:type Document is judged by IsValidDocumentNode through
 * HasDocsUrlInnerCorrectFormat, and every rejected link is reported through WriteChangeLogEntry.
 * That reporting reads GlobalProperties.PaketNr and GlobalProperties.XmlDocument, so those must be
 * set before validation runs.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Xml;
using PeldeRel.ExtensionTypes;

namespace PeldeRel.Migration.ExportDocuments
{
    [SuppressMessage("Microsoft.Design", "CA1052:StaticHolderTypesShouldBeSealed")]
    [SuppressMessage("CodeQuality", "IDE0079:Remove unnecessary suppression", Justification = "Code does not use external services", Scope = "Method", Target = "ValidateBndFile")]
    [SuppressMessage("General Audit Findings", "CA3064:#8 XmlTextWriter Usage In XmlDocument object creation.", Scope = "Method", Target = "ValidateBndFile", Justification = "Code does not use external services")]
    public static class VorgangsMappenValidator
    {
        /// <summary>
        /// Validates an VorgangsMappenNode.
        /// </summary>
        /// <param name="filePath">Path to the .bnd file</param>
        /// <param name="uniqueDokId">UniqueDokId of the VorgangsMappenNode</param>
        /// <param name="revisionCounter">Revision counter of the VorgangsMappenNode</param>
        public static void ValidateBndFile(string filePath, string uniqueDokId, int revisionCounter)
        {
            // A missing or blank path is ignored without any output, so callers can pass paths
            // without checking them first.
            if (string.IsNullOrWhiteSpace(filePath) || !File.Exists(filePath))
            {
                return;
            }

            try
            {
                if (!IsBndFile(filePath))
                {
                    return;
                }

                // The returned document already has the rejected nodes removed, so it is ready to
                // save.
                var (isValid, xmlDoc) = ValidateXmlDoc(filePath, uniqueDokId, revisionCounter);
                if(!isValid)
                {
                    // Saving only when a node was removed leaves files with only valid links
                    // untouched on disk.
                    xmlDoc.Save(filePath);
                }
            }
            catch (Exception ex) when (!ex.IsSystemException())
            {
                // Only exceptions for which IsSystemException returns false are reported here; all
                // others propagate to the caller, and the file is then not rewritten.
                Console.Error.WriteLine($"Error parsing vorgangsmappe {uniqueDokId}\n{ex.Message}\nRevisionCounter: {revisionCounter}");
            }
        }

        private static (bool isValid, XmlDocument xmlDoc) ValidateXmlDoc(string filePath, string uniqueDokId, int revisionCounter)
        {
            var xmlDoc = new XmlDocument();
            xmlDoc.Load(filePath);

            // child nodes
            var subNodes = xmlDoc.DocumentElement?.SelectSingleNode("_rootNode")?.SelectSingleNode("_subNodes");
            var nodes = subNodes?.SelectNodes("Node");
            bool isValid = true;
            if (nodes != null) // Document node links to other documents
            {
                // The matches are copied into a list first, so removing children from subNodes
                // does not change the sequence being enumerated.
                foreach (XmlNode node in nodes.Cast<XmlNode>().ToList())
                {
                    // Only nodes typed Document are checked; every other node type is kept as it
                    // is.
                    if(node.Attributes?["xsi:type"]?.Value != "Document")
                    {
                        continue;
                    }

                    if (!IsValidDocumentNode(node, uniqueDokId, revisionCounter))
                    {
                        isValid = false;
                        // Only direct children of _subNodes are removed, so nested link structures
                        // deeper in the tree are never inspected.
                        subNodes.RemoveChild(node);
                    }
                }
            }

            return (isValid, xmlDoc);
        }

        private static bool IsValidDocumentNode(XmlNode node, string uniqueDokId, int revisionCounter)
        {
            if (HasDocsUrlInnerCorrectFormat(node?.SelectSingleNode("DocsUrl")?.InnerText))
            {
                return true;
            }

            // A null node gives an empty description, and a missing Bezeichnung element gives
            // null, which the interpolated log text shows as empty.
            var description = node == null ? "" : node.SelectSingleNode("Bezeichnung")?.InnerText;
            WriteChangeLogEntry(uniqueDokId, revisionCounter, description);
            return false;
        }

        /// <summary>
        /// Each removed link produces one change-log entry for the current package and one line on
        /// standard error, in that order.
        /// </summary>
        private static void WriteChangeLogEntry(string uniqueDokId, int revisionCounter, string description)
        {
            // changelog
            GlobalServices.MigrationLogger.CreateAndInsertNewChangedLogForPaket(
                GlobalProperties.PaketNr,
                global::PeldeRel.Business.Indexing.EnumAenderungsNummer.VORGANGSMAPPE_KENNUNG_VERLOREN,
                $"Link (Bezeichnung: {description}) von Vorgangsmappe {uniqueDokId} " +
                $"ist korrupt und konnte nicht übernommen werden. RevisionCounter: {revisionCounter}",
                GlobalProperties.XmlDocument);

            // error output
            Console.Error.WriteLine($"Error parsing link ({description}) for vorgangsmappe {uniqueDokId} \n" +
                $"RevisionCounter: {revisionCounter}");
        }

        private static bool IsBndFile(string filePath)
        {
            if (string.IsNullOrWhiteSpace(filePath))
            {
                return false;
            }

            var ext = Path.GetExtension(filePath);

            // The comparison ignores case, so "x.BND" counts; a path without an extension gives an
            // empty string and is rejected.
            return !string.IsNullOrWhiteSpace(ext) && ext.Equals(".bnd", StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// A valid value is the required scheme prefix, exactly one slash, a store name and a GUID.
        /// For example, prefix + "I_ARCHIV/" + a GUID splits into two parts and passes, but a
        /// trailing slash yields three parts and fails.
        /// </summary>
        private static bool HasDocsUrlInnerCorrectFormat(string inner)
        {
            if (string.IsNullOrWhiteSpace(inner))
            {
                return false;
            }

            // Trimming first means surrounding whitespace or line breaks in the XML text do not
            // make a link invalid.
            var innerTrimmed = inner.Trim();
            if (!innerTrimmed.StartsWith("PELDEREL://", StringComparison.InvariantCultureIgnoreCase))
            {
                return false;
            }

            var parts = innerTrimmed.Substring("PELDEREL://".Length).Split('/');
            if (parts.Length != 2)
            {
                return false;
            }

            var firstPart = parts[0];
            var secondPart = parts[1];

            if (!firstPart.Equals("I_BELEG", StringComparison.InvariantCultureIgnoreCase) &&
                !firstPart.Equals("I_ARCHIV", StringComparison.InvariantCultureIgnoreCase) &&
                !firstPart.Equals("I_KAMMER", StringComparison.InvariantCultureIgnoreCase))
            {
                return false;
            }

            // Guid.TryParse accepts the usual GUID text forms, with or without braces or hyphens.
            return Guid.TryParse(secondPart, out _);
        }
    }
}
