/*
 * The viewer's facade for host applications (implemented by the control container's
 * ControlsManager): it creates viewers, documents, parts, markers, hints, annotations and templates,
 * converts pages and selections, extracts attachments, exports files with annotations and hands out
 * the viewer settings.
 */
using System;
using System.Collections.Generic;
using Torderel.DocumentViewer.Contracts;
using Torderel.DocumentViewer.Contracts.Enums;
using Torderel.DocumentViewer.Interface.ViewerSettings;

namespace Torderel.DocumentViewer.Interface
{
    /// <summary>
    /// Defaults of optional parameters declared here, such as minWidth = 100d or pageNumberVisible
    /// = false, are bound at the call site from this interface, so every caller holding an
    /// IControlsManager gets them whatever defaults an implementing class declares.
    /// </summary>
    public interface IControlsManager
    {
        Torderel.DocumentViewer.Contracts.IsEnabledWrapper addMenuEntry(string displayText, string tooltipText, System.Windows.Media.ImageSource icon, bool isEnabled, Action<System.Windows.UIElement> onClickCallback, Torderel.DocumentViewer.Contracts.Enums. MenuType menuType);
        /// <summary>
        /// The conversion overloads come in pairs: the ones with an out parameter also hand back an
        /// int in actuallyAssignedDpi, the others return only the BitmapWrapper; in this pair the
        /// out sits before selectionRectangle, so the rectangle moves to the last position.
        /// </summary>
        Torderel.DocumentViewer.Contracts.Controls.BitmapWrapper convertSelectionOfPage(string document, int pagenumber, int dpi, System.Windows.Rect selectionRectangle);
        Torderel.DocumentViewer.Contracts.Controls.BitmapWrapper convertSelectionOfPage(string document, int pagenumber, int dpi, out int actuallyAssignedDpi, System.Windows.Rect selectionRectangle);
        Torderel.DocumentViewer.Contracts.Controls.BitmapWrapper convertPage(string document, int pagenumber, int dpi);
        Torderel.DocumentViewer.Contracts.Controls.BitmapWrapper convertPage(string document, int pagenumber, int dpi, out int actuallyAssignedDpi);
        /// <summary>
        /// convert takes no arguments, so what it converts comes from state outside the call, and
        /// it returns a list rather than one bitmap.
        /// </summary>
        System.Collections.Generic.IList<Torderel.DocumentViewer.Contracts.Controls.BitmapWrapper> convert();
        /// <summary>
        /// The result is an IEnumerable&lt;string&gt;, so a caller that enumerates it more than
        /// once should copy it first, for example with ToList, in case it is built lazily.
        /// </summary>
        IEnumerable<string> extractAttachments(string document);
        /// <summary>
        /// CreateViewer and CreateDocumentViewer have the same signature and return type, and
        /// DocViewer is get-only; nothing in this interface ties a created viewer to DocViewer.
        /// </summary>
        IDocumentViewerUC CreateViewer();
        IDocumentViewerUC CreateDocumentViewer();
        IDocumentViewerUC DocViewer { get; }
        /// <summary>
        /// The createDocument overloads are chosen by argument type: an int alone binds here, a
        /// single FileDefinition to the next form, any sequence of them such as a List or array to
        /// the IEnumerable form, and an int with two lists to the form that also takes guids.
        /// </summary>
        Torderel.DocumentViewer.Contracts.Interfaces.IDocument createDocument(int Id);
        Torderel.DocumentViewer.Contracts.Interfaces.IDocumentInfo createDocumentInfo();
        /// <summary>
        /// pruefProtokollUrl, signatureUrl and description are all strings in a row, so the
        /// compiler cannot catch them being swapped; naming the arguments avoids that.
        /// </summary>
        Torderel.DocumentViewer.Contracts.Interfaces.IERechnungInfo createErechnungInfo(ERechnungStatus eRechnungStatus, string pruefProtokollUrl, string signatureUrl, string description, ERechnungSignaturType eRechnungSignaturType);
        /// <summary>
        /// With six arguments only this overload fits; a seventh bool also binds here, a seventh
        /// string binds to the tooltip overload, and passing two doubles for referenceHeight and
        /// referenceWidth right after the rectangle selects the third form, where tooltip is
        /// optional and defaults to null.
        /// </summary>
        Torderel.DocumentViewer.Contracts.Interfaces.IMarker createMarker(string id, MarkerType type, MarkerConfidence confidence, System.Windows.Rect rectangle, string markerName, string markerValue, bool pageNumberVisible = false);
        Torderel.DocumentViewer.Contracts.Interfaces.IMarker createMarker(string id, MarkerType type, MarkerConfidence confidence, System.Windows.Rect rectangle, string markerName, string markerValue, string tooltip, bool pageNumberVisible = false);
        Torderel.DocumentViewer.Contracts.Interfaces.IMarker createMarker(string id, MarkerType type, MarkerConfidence confidence, System.Windows.Rect rectangle, double referenceHeight, double referenceWidth, string markerName, string markerValue, string tooltip = null, bool pageNumberVisible = false);
        /// <summary>
        /// The relative forms mirror the first two createMarker overloads; none of them takes
        /// reference sizes.
        /// </summary>
        Torderel.DocumentViewer.Contracts.Interfaces.IMarker createMarkerRelative(string id, MarkerType type, MarkerConfidence confidence, System.Windows.Rect rectangle, string markerName, string markerValue, bool pageNumberVisible = false);
        Torderel.DocumentViewer.Contracts.Interfaces.IMarker createMarkerRelative(string id, MarkerType type, MarkerConfidence confidence, System.Windows.Rect rectangle, string markerName, string markerValue, string tooltip, bool pageNumberVisible = false);
        Torderel.DocumentViewer.Contracts.Interfaces.IDocument createDocument(FileDefinition fileType);
        Torderel.DocumentViewer.Contracts.Interfaces.IDocument createDocument(IEnumerable<FileDefinition> fileTypes);
        /// <summary>
        /// A part is created against a document, and attaching parts is a separate call that takes
        /// the document again.
        /// </summary>
        Torderel.DocumentViewer.Contracts.Interfaces.IDocumentPart createDocumentPart(Torderel.DocumentViewer.Contracts.Interfaces.IDocument document, FileDefinition fileDefinition);
        Torderel.DocumentViewer.Contracts.Interfaces.IDocument createDocument(int docId, IList<FileDefinition> fileDefinitions, IList<string> guids);
        void attachDocPartsToDocument(Torderel.DocumentViewer.Contracts.Interfaces.IDocument document, IEnumerable<Torderel.DocumentViewer.Contracts.Interfaces.IDocumentPart> docParts);
        /// <summary>
        /// This overload takes hinweisType before hinweisText, while createHinweis takes text
        /// before type, so the same two values change order when moving to the overload that takes
        /// IHinweis items.
        /// </summary>
        Torderel.DocumentViewer.Contracts.Interfaces.IDocumentInfo createDocumentInfo(bool isZugeordnet, bool isGebucht, bool isGrosserBeleg, Torderel.DocumentViewer.Contracts.Enums.HinweisType hinweisType, string hinweisText);
        Torderel.DocumentViewer.Contracts.Interfaces.IDocumentInfo createDocumentInfo(bool isZugeordnet, bool isGebucht, bool isGrosserBeleg, IEnumerable<Torderel.DocumentViewer.Contracts.Interfaces.IHinweis> hinweise);
        /// <summary>
        /// The markers must come in a concrete Dictionary keyed by int, not any IDictionary, so
        /// callers build that exact type.
        /// </summary>
        void attachOCRToDocumentPart(Torderel.DocumentViewer.Contracts.Interfaces.IDocumentPart documentPart, System.Collections.Generic.Dictionary<int, System.Collections.Generic.IEnumerable<Torderel.DocumentViewer.Contracts.Interfaces.IMarker>> ocr);
        void setStempelToDocument(Torderel.DocumentViewer.Contracts.Interfaces.IDocument document, Torderel.DocumentViewer.Contracts.Enums.Stempel stempel);
        void setProgPath(string path);
        void setBelegGuidToDocument(Torderel.DocumentViewer.Contracts.Interfaces.IDocument document, string belegGuid);
        Torderel.DocumentViewer.Contracts.Interfaces.IHinweis createHinweis(string hinweisText, Torderel.DocumentViewer.Contracts.Enums.HinweisType hinweisType);
        /// <summary>
        /// id is a long while templateId is an int; the box is given as top, left, height, width
        /// followed by referenceHeight and referenceWidth, six doubles in a row whose order the
        /// compiler cannot check.
        /// </summary>
        Torderel.DocumentViewer.Contracts.Interfaces.IAnnotation createAnnotation(long id, int templateId, double top, double left, double height, double width, double referenceHeight, double referenceWidth, string text, System.Windows.Media.Brush color, int zIndex, List<string> additionalInformation = null);
        /// <summary>
        /// The rotation overloads insert rotationAngle and allowRotation before
        /// additionalInformation, so passing additionalInformation by position right after zIndex
        /// binds to the form without rotation.
        /// </summary>
        Torderel.DocumentViewer.Contracts.Interfaces.IHaftnotiz createHaftnotiz(long id, int templateId, double top, double left, double height, double width, double referenceHeight, double referenceWidth, string text, System.Windows.Media.Brush color, int zIndex, List<string> additionalInformation = null);
        Torderel.DocumentViewer.Contracts.Interfaces.IHaftnotiz createHaftnotiz(long id, int templateId, double top, double left, double height, double width, double referenceHeight, double referenceWidth, string text, System.Windows.Media.Brush color, int zIndex, double rotationAngle, bool allowRotation, List<string> additionalInformation = null);
        Torderel.DocumentViewer.Contracts.Interfaces.ITextmarker createTextmarker(long id, int templateId, double top, double left, double height, double width, double referenceHeight, double referenceWidth, System.Windows.Media.Brush color, List<string> additionalInformation = null);
        Torderel.DocumentViewer.Contracts.Interfaces.ITextmarker createTextmarker(long id, int templateId, double top, double left, double height, double width, double referenceHeight, double referenceWidth, System.Windows.Media.Brush color, double rotationAngle, bool allowRotation, List<string> additionalInformation = null);
        /// <summary>
        /// In the stamp forms a background brush brings minWidth with default 100d; a positional
        /// double after the brush cannot convert to List&lt;string&gt;, so it selects the rotation
        /// form, which then requires a bool next.
        /// </summary>
        Torderel.DocumentViewer.Contracts.Interfaces.IStempelAnnotation createStempelAnnotation(long id, int templateId, double top, double left, double height, double width, double referenceHeight, double referenceWidth, string text, byte[] bitmapBytes, int zIndex, List<string> additionalInformation = null);
        Torderel.DocumentViewer.Contracts.Interfaces.IStempelAnnotation createStempelAnnotation(long id, int templateId, double top, double left, double height, double width, double referenceHeight, double referenceWidth, string text, byte[] bitmapBytes, int zIndex, System.Windows.Media.Brush richTextBoxBackgroundColor, List<string> additionalInformation = null, double minWidth = 100d);
        Torderel.DocumentViewer.Contracts.Interfaces.IStempelAnnotation createStempelAnnotation(long id, int templateId, double top, double left, double height, double width, double referenceHeight, double referenceWidth, string text, byte[] bitmapBytes, int zIndex, System.Windows.Media.Brush richTextBoxBackgroundColor, double rotationAngle, bool allowRotation, List<string> additionalInformation = null, double minWidth = 100d);
        /// <summary>
        /// getAnnotations returns the same IDictionary&lt;int, IEnumerable&lt;IAnnotation&gt;&gt;
        /// shape that setAnnotations and createFileWithAnnotations accept, so a result can be
        /// passed on without conversion.
        /// </summary>
        System.Collections.Generic.IDictionary<int, IEnumerable<Torderel.DocumentViewer.Contracts.Interfaces.IAnnotation>> getAnnotations(Torderel.DocumentViewer.Contracts.Interfaces.IDocumentPart documentPart);
        void setAnnotations(Torderel.DocumentViewer.Contracts.Interfaces.IDocumentPart documentPart, IDictionary<int, IEnumerable<Torderel.DocumentViewer.Contracts.Interfaces.IAnnotation>> annotationDictionary);
        /// <summary>
        /// The flag can be set per part or per whole document, while the read-only message and its
        /// visibility are set only per part.
        /// </summary>
        void setReadOnlyMode(Torderel.DocumentViewer.Contracts.Interfaces.IDocumentPart documentPart, bool active);
        void setReadOnlyMode(Torderel.DocumentViewer.Contracts.Interfaces.IDocument document, bool active);
        void setReadOnlyMessage(Torderel.DocumentViewer.Contracts.Interfaces.IDocumentPart documentPart, string text);
        void setReadOnlyMessageVisible(Torderel.DocumentViewer.Contracts.Interfaces.IDocumentPart documentPart, bool visible);
        /// <summary>
        /// The template factories take width before height and referenceWidth before
        /// referenceHeight, the reverse of the annotation factories, which take height first;
        /// swapping these by habit gives transposed sizes without any compile error.
        /// </summary>
        Torderel.DocumentViewer.Contracts.Interfaces.IAnnotationTemplate createAnnotationTemplate(int id, double width, double height, double referenceWidth, double referenceHeight, System.Windows.Media.Brush defaultColor, List<System.Windows.Media.Brush> availableColors);
        Torderel.DocumentViewer.Contracts.Interfaces.IHaftnotizTemplate createHaftnotizTemplate(int id, double width, double height, double referenceWidth, double referenceHeight, System.Windows.Media.Brush defaultColor, List<System.Windows.Media.Brush> availableColors);
        Torderel.DocumentViewer.Contracts.Interfaces.IHaftnotizTemplate createHaftnotizTemplate(int id, double width, double height, double referenceWidth, double referenceHeight, System.Windows.Media.Brush defaultColor, List<System.Windows.Media.Brush> availableColors, bool allowRotation);
        /// <summary>
        /// Textmarker templates take one color, where the other template factories take a default
        /// color and a list of available colors.
        /// </summary>
        Torderel.DocumentViewer.Contracts.Interfaces.ITextmarkerTemplate createTextmarkerTemplate(int id, double width, double height, double referenceWidth, double referenceHeight, System.Windows.Media.Brush color);
        Torderel.DocumentViewer.Contracts.Interfaces.ITextmarkerTemplate createTextmarkerTemplate(int id, double width, double height, double referenceWidth, double referenceHeight, System.Windows.Media.Brush color, bool allowRotation);
        Torderel.DocumentViewer.Contracts.Interfaces.IStempelAnnotationTemplate createStempelAnnotationTemplate(int id, double width, double height, double referenceWidth, double referenceHeight, string text, byte[] bitmapBytes);
        /// <summary>
        /// minWidth defaults to 100d here, as in the stamp annotation factories.
        /// </summary>
        Torderel.DocumentViewer.Contracts.Interfaces.IStempelAnnotationTemplate createStempelAnnotationTemplate(int id, double width, double height, double referenceWidth, double referenceHeight, string text, byte[] bitmapBytes , System.Windows.Media.Brush richTextBoxBackgroundColor, double minWidth = 100d);
        Torderel.DocumentViewer.Contracts.Interfaces.IStempelAnnotationTemplate createStempelAnnotationTemplate(int id, double width, double height, double referenceWidth, double referenceHeight, string text, byte[] bitmapBytes , System.Windows.Media.Brush richTextBoxBackgroundColor, bool allowRotation, double minWidth = 100d);
        /// <summary>
        /// This only pairs an input path, an output path and the annotations; writing happens in
        /// the export call, which takes a sequence of these and reports an ExitCode.
        /// </summary>
        Torderel.DocumentViewer.Contracts.Interfaces.IFileWithAnnotations createFileWithAnnotations(string inputFilePath, string outputFilePath, IDictionary<int, IEnumerable<Torderel.DocumentViewer.Contracts.Interfaces.IAnnotation>> annotationDictionary);
        /// <summary>
        /// printAdditionalInformation is one flag for the whole call, applied to every file in the
        /// sequence.
        /// </summary>
        ExitCode exportFilesWithAnnotations(IEnumerable<Torderel.DocumentViewer.Contracts.Interfaces.IFileWithAnnotations> filesWithAnnotations, bool printAdditionalInformation);
        IViewerSettings getViewerSettings(IDocumentViewerUC documentViewer);
        /// <summary>
        /// A builder is made from an IViewerSettings, which getViewerSettings supplies for a
        /// viewer, so the settings are fetched first.
        /// </summary>
        IViewerSettingsBuilder getViewerSettingsBuilder(IViewerSettings viewerSettings);
    }
}
