/*
 * Holds one exported archive object and turns it into an XML element tree. The object is built
 * from a UBI Document, which supplies its type and hex UID, and the caller then fills in
 * properties, subdocuments, revisions, frames and a link target before calling ToXmlDocument.
 * ToXmlDocument writes the header nodes and then recurses into every subdocument and revision.
 * Each of those serializes to its own XmlDocument, and its root is imported into the parent's
 * tree. The medium server, medium and object IDs are never stored; they are parsed from the hex
 * UID on every read.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Xml;
using Com.Saperion.UBI;

namespace PeldeRel.Migration.ExportDocuments
{
    internal class DocObject
    {
        #region Members

        /// <summary>
        /// Read from the document once at construction. It is written as the Objekt-Typ attribute,
        /// and AddXhDocNode checks it to decide whether to suppress the xhDoc element.
        /// </summary>
        private readonly int _objType;
        /// <summary>
        /// These backing fields stay null until first read through their properties, which create
        /// them empty.
        /// </summary>
        private Collection<DocObject> _subDocumentsCollection;
        private Collection<DocObject> _revisionCollection;
        private SortedDictionary<string, string> _properties;
        private Collection<XmlFrame> _frames;

        #endregion

        #region Construction

        /// <summary>
        /// structCounter and parent are stored as given and are always written as attributes; both
        /// mail flags start false.
        /// </summary>
        public DocObject(Document doc, int structCounter, int parent)
        {
            _objType = doc.GetDocType();
            XhDoc = doc.GetHexUID();
            StructCounter = structCounter;
            Parent = parent;
            MailRetrieveFailed = false;
            MailRetrieveFailedFirstRevision = false;
        }

        #endregion

        #region ToString Methods

        /// <summary>
        /// Shows the three medium IDs parsed from the hex UID, so all three read 0 when XhDoc is
        /// empty or too short.
        /// </summary>
        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "{0}/{1}/{2}, type {3}", MediumServerId, MediumId, MediumObjectId, _objType);
        }

        #endregion

        #region Properties

        public int XxSysId { get; set; }

        public string UniqueDokId { get; set; }

        public string XhDoc { get; set; }

        /// <summary>
        /// Parsed on every access from the eight hex characters at offset 12 of XhDoc; see
        /// ParseIntFromHexUid.
        /// </summary>
        public int MediumServerId
        {
            get { return ParseIntFromHexUid(12); }
        }

        /// <summary>
        /// Same parse, at offset 20.
        /// </summary>
        public int MediumId
        {
            get { return ParseIntFromHexUid(20); }
        }

        /// <summary>
        /// Same parse, at offset 28.
        /// </summary>
        public int MediumObjectId
        {
            get { return ParseIntFromHexUid(28); }
        }

        public string FileName { get; set; }

        public string FileFullName { get; set; }

        public string FileDate { get; set; }

        public string Name { get; set; }

        public string FormatName { get; set; }

        public int FileSize { get; set; }

        public int NumElems { get; set; }

        public int NumPages { get; set; }

        public int StructCounter { get; set; }

        public int Parent { get; set; }

        /// <summary>
        /// Written as the IsRoot attribute only when it is greater than zero.
        /// </summary>
        public int IsRoot { get; set; }

        /// <summary>
        /// When true, ToXmlDocument wraps the document element in a revision element that carries
        /// the SvRev values.
        /// </summary>
        public bool IsRevision { get; set; }

        public string SvRevVersion { get; set; }

        public string SvRevComment { get; set; }

        public string SvRevReason { get; set; }

        public string SvRevUserId { get; set; }

        public string SvRevUser { get; set; }

        public bool IsDeltaRevision { get; set; }

        /// <summary>
        /// There is no setter, so callers add subdocuments to the collection returned here.
        /// </summary>
        public Collection<DocObject> SubDocumentsCollection
        {
            get { return _subDocumentsCollection ?? (_subDocumentsCollection = new Collection<DocObject>()); }
        }

        /// <summary>
        /// Assigning null makes the next read create a fresh empty collection.
        /// </summary>
        public Collection<DocObject> RevisionCollection
        {
            get { return _revisionCollection ?? (_revisionCollection = new Collection<DocObject>()); }
            set { _revisionCollection = value; }
        }

        /// <summary>
        /// Properties are written in sorted key order. Each key becomes an element name, so it must
        /// be a valid XML name or CreateElement throws.
        /// </summary>
        public SortedDictionary<string, string> Properties
        {
            get { return _properties ?? (_properties = new SortedDictionary<string, string>()); }
            set { _properties = value; }
        }

        /// <summary>
        /// FrameReader.FillFrames adds converted frames here; there is no setter.
        /// </summary>
        public Collection<XmlFrame> Frames
        {
            get { return _frames ?? (_frames = new Collection<XmlFrame>()); }
        }   

        /// <summary>
        /// When set, a document-reference element records the target's UniqueDokId and the medium
        /// IDs parsed from the target's own hex UID.
        /// </summary>
        public DocObject LinkTarget { get; set; }

        public bool MailRetrieveFailed { get; set; }

        public bool MailRetrieveFailedFirstRevision { get; set; }

        #endregion

        #region Public Methods

        /// <summary>
        /// The document element is attached first, either directly or inside a revision element, so
        /// the XmlDocument has its single root before any children are added. Attributes and child
        /// elements then follow in a fixed order. Nested objects call this method recursively, so
        /// subdocuments and revisions nest to any depth.
        /// </summary>
        public XmlDocument ToXmlDocument()
        {
            var resultDoc = new XmlDocument();

            // add document xml document declaration
            XmlDeclaration xmlHeader = resultDoc.CreateXmlDeclaration("1.0", "UTF-8", null);
            resultDoc.AppendChild(xmlHeader);

            // create document node
            var documentNode = resultDoc.CreateElement("document");

            if (IsRevision)
            {
                AddRevisionNode(resultDoc, documentNode);
            }
            else
            {
                AddDocumentNode(resultDoc, documentNode);
            }

            SetDocumentNodeAttributes(documentNode);

            AddXhDocNode(resultDoc, documentNode);
            AddFilenameNode(resultDoc, documentNode);
            AddFileDateNode(resultDoc, documentNode);
            AddFormatNameNode(resultDoc, documentNode);
            AddFileSizeNode(resultDoc, documentNode);
            AddDocumentReferenceNode(resultDoc, documentNode);

            AddPropertyNodes(resultDoc, documentNode);
            AddSubDocumentNodes(resultDoc, documentNode);
            AddRevisionNodes(resultDoc, documentNode);
            AddFrameNodes(resultDoc, documentNode);

            return resultDoc;
        }

        /// <summary>
        /// Each frame serializes to its own XmlDocument. Its root is deep-imported, because a node
        /// from another XmlDocument cannot be appended directly, and then stripped of all
        /// attributes, which removes the namespace declarations the serializer puts on the frame
        /// root.
        /// </summary>
        private void AddFrameNodes(XmlDocument resultDoc, XmlNode documentNode)
        {
            if (Frames.Count > 0)
            {
                //create frame root
                XmlElement framesNode = resultDoc.CreateElement("frames");
                documentNode.AppendChild(framesNode);

                foreach (XmlFrame frame in Frames)
                {
                    XmlDocument xmlDocument = frame.ToXmlDocument();
                    if (xmlDocument.DocumentElement != null)
                    {
                        var node = framesNode.AppendChild(resultDoc.ImportNode(xmlDocument.DocumentElement, true));
                        node?.Attributes?.RemoveAll();
                    }
                }
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// The root of each revision's document is a revision element wrapping a document element,
        /// and that whole root is imported under the revisions element. An empty collection writes
        /// no revisions element.
        /// </summary>
        private void AddRevisionNodes(XmlDocument resultDoc, XmlNode documentNode)
        {
            if (RevisionCollection.Count > 0)
            {
                // create revision root
                XmlElement revNode = resultDoc.CreateElement("revisions");
                documentNode.AppendChild(revNode);

                // write revisions
                foreach (DocObject revision in RevisionCollection)
                {
                    XmlDocument xmlDocument = revision.ToXmlDocument();
                    if (xmlDocument.DocumentElement != null)
                    {
                        revNode.AppendChild(resultDoc.ImportNode(xmlDocument.DocumentElement, true));
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same import pattern as revisions; a subdocument's own subdocuments and
        /// revisions stay inside its imported element.
        /// </summary>
        private void AddSubDocumentNodes(XmlDocument resultDoc, XmlNode documentNode)
        {
            if (SubDocumentsCollection.Count > 0)
            {
                // create subdocuments root
                XmlElement subDocsNode = resultDoc.CreateElement("subdocuments");
                documentNode.AppendChild(subDocsNode);

                // write subdocuments
                foreach (DocObject subDoc in SubDocumentsCollection)
                {
                    XmlDocument xmlDocument = subDoc.ToXmlDocument();
                    if (xmlDocument.DocumentElement != null)
                    {
                        subDocsNode.AppendChild(resultDoc.ImportNode(xmlDocument.DocumentElement, true));
                    }
                }
            }
        }

        private void AddPropertyNodes(XmlDocument resultDoc, XmlNode documentNode)
        {
            //create property root
            if (Properties.Count > 0)
            {
                var propsNode = resultDoc.CreateElement("properties");
                documentNode.AppendChild(propsNode);

                //fill properties from collection to nodes
                foreach (KeyValuePair<string, string> propValue in Properties)
                {
                    // A key such as TITLE yields a TITLE element. Only the value is stripped of
                    // control characters; the key is used as it is.
                    var propNode = resultDoc.CreateElement(propValue.Key);
                    propNode.InnerText = propValue.Value.StripIllegalXmlChars();
                    propsNode.AppendChild(propNode);
                }
            }
        }

        private void AddDocumentReferenceNode(XmlDocument resultDoc, XmlNode documentNode)
        {
            if (LinkTarget != null)
            {
                // create document reference root
                XmlElement targetNode = resultDoc.CreateElement("document-reference");
                documentNode.AppendChild(targetNode);

                // write document reference
                targetNode.SetAttribute("UniqueDokId", LinkTarget.UniqueDokId);
                targetNode.SetAttribute("Server-ID", LinkTarget.MediumServerId.ToString(CultureInfo.InvariantCulture));
                targetNode.SetAttribute("Medium-ID", LinkTarget.MediumId.ToString(CultureInfo.InvariantCulture));
                targetNode.SetAttribute("Objekt-ID", LinkTarget.MediumObjectId.ToString(CultureInfo.InvariantCulture));
            }
        }

        private void AddFileSizeNode(XmlDocument resultDoc, XmlNode documentNode)
        {
            // A size of 0 or less writes no fileSize element.
            if (FileSize > 0)
            {
                var fileSizeNode = resultDoc.CreateElement("fileSize");
                fileSizeNode.InnerText = FileSize.ToString(CultureInfo.InvariantCulture);
                documentNode.AppendChild(fileSizeNode);
            }
        }

        private void AddFormatNameNode(XmlDocument resultDoc, XmlNode documentNode)
        {
            if (!string.IsNullOrEmpty(FormatName))
            {
                var formatNameNode = resultDoc.CreateElement("formatname");
                formatNameNode.InnerText = FormatName.StripIllegalXmlChars();
                documentNode.AppendChild(formatNameNode);
            }
        }

        private void AddFileDateNode(XmlDocument resultDoc, XmlNode documentNode)
        {
            if (!string.IsNullOrEmpty(FileDate))
            {
                var fileDateNode = resultDoc.CreateElement("filedate");
                // The date is written verbatim, without stripping.
                fileDateNode.InnerText = FileDate;
                documentNode.AppendChild(fileDateNode);
            }
        }

        /// <summary>
        /// Trailing whitespace is trimmed and control characters stripped before the emptiness
        /// checks, so a whitespace-only value writes nothing. The name element falls back to the
        /// file name: Name "  " with FileName "a.pdf " gives both filename and name as "a.pdf".
        /// </summary>
        private void AddFilenameNode(XmlDocument resultDoc, XmlNode documentNode)
        {
            string fileName = FileName?.TrimEnd().StripIllegalXmlChars();
            if (!string.IsNullOrEmpty(fileName))
            {
                var fileNameNode = resultDoc.CreateElement("filename");
                fileNameNode.InnerText = fileName;
                documentNode.AppendChild(fileNameNode);
            }
            string name = Name?.TrimEnd().StripIllegalXmlChars();
            if (!string.IsNullOrEmpty(name))
            {
                var nameNode = resultDoc.CreateElement("name");
                nameNode.InnerText = name;
                documentNode.AppendChild(nameNode);
            }
            else if (!string.IsNullOrEmpty(fileName))
            {
                var nameNode = resultDoc.CreateElement("name");
                nameNode.InnerText = fileName;
                documentNode.AppendChild(nameNode);
            } 
        }

        private void AddXhDocNode(XmlDocument resultDoc, XmlNode documentNode)
        {
            // A null or empty XhDoc writes nothing.
            if (!string.IsNullOrEmpty(XhDoc) && _objType != 3) // do not output xhDoc for  link
            {
                var xhDocNode = resultDoc.CreateElement("xhDoc");
                xhDocNode.InnerText = XhDoc.StripIllegalXmlChars();
                documentNode.AppendChild(xhDocNode);
            }
        }

        /// <summary>
        /// The three medium IDs are written together whenever any of them is non-zero, and NumElems
        /// and NumPages likewise as a pair. Objekt-Typ, StructCounter and Parent are always
        /// written, even when they are zero.
        /// </summary>
        private void SetDocumentNodeAttributes(XmlElement documentNode)
        {
            // set document node attributes
            if (XxSysId != 0)
            {
                documentNode.SetAttribute("XXSYSID", XxSysId.ToString(CultureInfo.InvariantCulture));
            }

            if (!string.IsNullOrEmpty(UniqueDokId))
            {
                documentNode.SetAttribute("UniqueDokId", UniqueDokId);
            }

            if (IsRoot > 0)
            {
                documentNode.SetAttribute("IsRoot", IsRoot.ToString(CultureInfo.InvariantCulture));
            }

            documentNode.SetAttribute("Objekt-Typ", _objType.ToString(CultureInfo.InvariantCulture));
            if (MediumServerId != 0 || MediumId != 0 || MediumObjectId != 0)
            {
                documentNode.SetAttribute("Server-ID", MediumServerId.ToString(CultureInfo.InvariantCulture));
                documentNode.SetAttribute("Medium-ID", MediumId.ToString(CultureInfo.InvariantCulture));
                documentNode.SetAttribute("Objekt-ID", MediumObjectId.ToString(CultureInfo.InvariantCulture));
            }

            if (NumElems != 0 || NumPages != 0)
            {
                documentNode.SetAttribute("NumElems", NumElems.ToString(CultureInfo.InvariantCulture));
                documentNode.SetAttribute("NumPages", NumPages.ToString(CultureInfo.InvariantCulture));
            }

            documentNode.SetAttribute("StructCounter", StructCounter.ToString(CultureInfo.InvariantCulture));
            documentNode.SetAttribute("Parent", Parent.ToString(CultureInfo.InvariantCulture));
        }

        private static void AddDocumentNode(XmlDocument resultDoc, XmlNode documentNode)
        {
            resultDoc.AppendChild(documentNode);
        }

        /// <summary>
        /// The revision element becomes the root, with the document element as its child. The SvRev
        /// strings are stripped before they become attributes, and IsDeltaRevision is written as
        /// "True" or "False".
        /// </summary>
        private void AddRevisionNode(XmlDocument resultDoc, XmlNode documentNode)
        {
            // create revision node
            var revisionNode = resultDoc.CreateElement("revision");
            revisionNode.AppendChild(documentNode);
            resultDoc.AppendChild(revisionNode);

            // add document node attributes
            revisionNode.SetAttribute("SvRevVersion", SvRevVersion.StripIllegalXmlChars());
            revisionNode.SetAttribute("SvRevComment", SvRevComment.StripIllegalXmlChars());
            revisionNode.SetAttribute("SvRevReason", SvRevReason.StripIllegalXmlChars());
            revisionNode.SetAttribute("SvRevUserId", SvRevUserId.StripIllegalXmlChars());
            revisionNode.SetAttribute("SvRevUser", SvRevUser.StripIllegalXmlChars());
            revisionNode.SetAttribute("IsDeltaRevision", IsDeltaRevision.ToString(CultureInfo.CurrentCulture));
        }

        /// <summary>
        /// Reads eight hex characters of XhDoc, starting at startpos, as a little-endian four-byte
        /// value. It returns 0 when XhDoc is null or empty, when XhDoc is too short (Substring
        /// throws ArgumentOutOfRangeException), or when the characters are not hex.
        /// </summary>
        private int ParseIntFromHexUid(int startpos)
        {
            int result;
            try
            {
                if (string.IsNullOrEmpty(XhDoc))
                {
                    return 0;
                }

                string intStr = XhDoc.Substring(startpos, 8);
                // Reverses the byte pairs: "0A010000" becomes "0000010A", which parses as 266.
                intStr = intStr.Substring(6, 2) + intStr.Substring(4, 2) + intStr.Substring(2, 2) + intStr.Substring(0, 2);

                if (!int.TryParse(intStr, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out result))
                {
                    result = 0;
                }
            }
            catch (ArgumentOutOfRangeException)
            {
                return 0;
            }

            return result;
        }

        #endregion
    }
}
