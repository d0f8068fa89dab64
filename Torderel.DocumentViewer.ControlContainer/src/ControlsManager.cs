/*
 * Exposes the viewer service as an IControlsManager. The injected constructor resolves a program
 * directory, stores helper executable paths in Utils.PathConstants, reads the viewer configuration
 * and starts the conversion engine before any other member runs. After that, most members are
 * stateless factories: they copy their arguments into document, part, marker, hint, annotation and
 * template models, or hand work to static helpers for page conversion, attachment extraction and
 * annotation export. The only instance state is the environment manager and the viewer last built
 * by CreateViewer, which the menu and whole-document conversion members read. Annotation factories
 * turn absolute positions into fractions of a reference page size.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using Torderel.DocumentViewer.Contracts;
using Torderel.DocumentViewer.Contracts.Enums;
using Torderel.DocumentViewer.Controls;
using Torderel.DocumentViewer.Controls.Interfaces.Enums;
using Torderel.DocumentViewer.Controls.Model;
using Torderel.DocumentViewer.Controls.Model.AnnotationViewModel;
using Torderel.DocumentViewer.Interface;
using Torderel.DocumentViewer.Interface.ViewerSettings;
using Torderel.DocumentViewer.Model;
using Torderel.DocumentViewer.Model.Annotations;
using Torderel.DocumentViewer.Utils.Extensions;
using Torderel.Framework.Environment;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;
using Torderel.DocumentViewer.Controls.Utils.Contracts;

namespace Torderel.DocumentViewer.ControlContainer
{
    /// <summary>
    /// Only the constructor taking an IEnvironmentManager runs SetPaths. An instance built with the
    /// parameterless constructor has not done the path, configuration or engine setup itself until
    /// setProgPath is called. The docViewer field stays null until CreateViewer runs, and
    /// addMenuEntry, convert() and DocViewer all depend on it.
    /// </summary>
    [Service(typeof(IControlsManager))]
    public class ControlsManager : IControlsManager
    {
        #region Variablen

        /// <summary>
        /// Der DocumentViewer.
        /// </summary>
        private MainWindow docViewer;

        /// <summary>
        /// Der EnvironmentManager für Umgebungsinformationen.
        /// </summary>
        private IEnvironmentManager environmentManager;

        #endregion

        #region Konstruktoren

        #region ControlsManager()

        /// <summary>
        /// Der parameterlose Konstruktor des <see cref="ControlsManager"/>.
        /// </summary>
        public ControlsManager()
        {
        }

        #endregion ControlsManager()

        #region ControlsManager(IEnvironmentManager environmentManager)

        /// <summary>
        /// Initializes a new instance of the <see cref="ControlsManager"/> class.
        /// </summary>
        /// <param name="environmentManager"><see cref="IEnvironmentManager"/> Instanz.</param>
        [InjectionConstructor]
        public ControlsManager([ServiceDependency] IEnvironmentManager environmentManager)
        {
            // The manager is stored before the next line uses it, and it is kept for the lifetime
            // of the instance. A null argument is not rejected here; it fails with
            // NullReferenceException on the next line.
            this.environmentManager = environmentManager;
            // The program directory is the ProgPath of the component that GetComponent returns for
            // the key as written. It goes to SetPaths unchanged, so it is expected without a
            // trailing backslash, unlike the argument of setProgPath, which strips one. Because
            // SetPaths starts the engine, constructing this class starts the conversion engine as
            // a side effect.
            SetPaths(this.environmentManager.GetComponent("R0000091").ProgPath);
        }

        /// <summary>
        /// Every value written here goes to static members: Utils.PathConstants, the configuration
        /// reader and the engine returned by ConvertingEngine.GetInstance(). A second call, whether
        /// from another instance or from setProgPath, therefore overwrites what the first call set
        /// for the whole process. Each path is built by plain concatenation with a leading
        /// backslash: basePath C:\App gives C:\App\WpfDocumentViewer.config. A basePath ending in a
        /// backslash would give a doubled separator. The order is fixed: paths first, then
        /// configuration, then engine start.
        /// </summary>
        private static void SetPaths(string basePath)
        {
            // Only the location of the print service host is recorded. Nothing in this method
            // launches it.
            Utils.PathConstants.PrintServiceHostApplication = basePath + @"\Torderel.DocumentViewer.PrintService.exe";
            // The annotation service host path is recorded the same way, by appending the
            // executable name to basePath.
            Utils.PathConstants.AnnotationServiceHostApplication = basePath + @"\Torderel.DocumentViewer.AnnotationService.exe";
            // BasePath holds the directory exactly as passed in. It is set after the two
            // executable paths and before the configuration read.
            Utils.PathConstants.BasePath = basePath;
            // The configuration file is read from the same directory before the engine is started,
            // so the read has finished before Start runs. If the read throws, the exception leaves
            // SetPaths and the engine is never started.
            Utils.Configuration.ConfigurationFile.Read(basePath + @"\WpfDocumentViewer.config");
            // DefaultTimeout is the static readonly two-minute TimeSpan declared at the end of the
            // class. As a static field it is initialised before its first read, so it holds two
            // minutes here and never TimeSpan.Zero.
            var timeout = DefaultTimeout;
            // Starts the engine with four arguments: the application server executable, the
            // logging configuration file from the same directory, the two-minute timeout and null.
            // Every conversion and extraction call in this class reaches the engine through the
            // same ConvertingEngine.GetInstance() accessor, so all of them rely on the start
            // performed here.
            Converting.ConvertingEngine.GetInstance().Start(basePath + @"\Torderel.DocumentViewer.ApplicationServer.exe", basePath + @"\logging.config", timeout, null);
        }

        #endregion ControlsManager(IEnvironmentManager environmentManager)
        #endregion Konstruktoren

        #region Implementation of IControlsManager

        #region addMenuEntry()

        /// <summary>
        /// Adds the menu entry.
        /// </summary>
        /// <param name="displayText">Display text.</param>
        /// <param name="tooltipText">Tooltip text.</param>
        /// <param name="icon">Icon.</param>
        /// <param name="isEnabled">if set to <c>true</c> [is enabled].</param>
        /// <param name="onClickCallback">On click callback.</param>
        /// <param name="menuType">Type of the menu.</param>
        /// <returns>IWrapper instance for remote invocation.</returns>
        [Obsolete("Not supported anymore, use IDocumentViewerUC.AddMenuEntry instead")]
        public Torderel.DocumentViewer.Contracts.IsEnabledWrapper addMenuEntry(string displayText, string tooltipText,
                                                                            System.Windows.Media.ImageSource icon,
                                                                            bool isEnabled,
                                                                            Action<System.Windows.UIElement>
                                                                                onClickCallback,
                                                                            Torderel.DocumentViewer.Contracts.Enums.
                                                                                MenuType menuType)
        {
            // Reads docViewer.View.DocumentViewer, so it works only after CreateViewer has set
            // docViewer. CreateDocumentViewer does not set that field, and without an earlier
            // CreateViewer call this line throws NullReferenceException. All arguments pass
            // unchanged to AddMenuEntryHelper, which produces the returned IsEnabledWrapper.
            return Torderel.DocumentViewer.Controls.Utils.AddMenuEntryHelper.AddMenuEntry(displayText,
                                                                                               tooltipText, icon,
                                                                                               isEnabled,
                                                                                               onClickCallback,
                                                                                               menuType, (Torderel.DocumentViewer.Controls.DocumentViewer)docViewer.View.DocumentViewer);
        }

        #endregion addMenuEntry()

        #region Texterkennung

        /// <summary>
        /// Konvertiert den ausgewählten Teil der aktuellen Seite und
        /// gibt diesen als Bitmap-Stream, sowie den Text-Stream zurück.
        /// </summary>
        /// <param name="document">Das aktuell angezeigte Dokument.</param>
        /// <param name="pagenumber">Die aktuell angezeigte Seite.</param>
        /// <param name="dpi">Die DPI für das konvertierte Dokument.</param>
        /// <param name="selectionRectangle">Der Bereich der markiert ist.</param>
        /// <returns>Ein BitmapWrapper (zur Remote als byte-array, daher nicht als Bitmap).</returns>
        /// <exception cref="Torderel.DocumentViewer.Contracts.Exceptions.ConversionTimeoutException">
        /// ERROR: No connection to (or premature close of ) the pipe server
        /// or
        /// ERROR: No answer from the pipe server!
        /// </exception>
        [Obsolete("Use IDocumentViewerUC.PrependContextMenuEntryForLiveOcr instead", true)]
        public Torderel.DocumentViewer.Contracts.Controls.BitmapWrapper convertSelectionOfPage(string document, int pagenumber, int dpi, System.Windows.Rect selectionRectangle)
        {
            // The local exists only to satisfy the helper's out parameter. The effective DPI the
            // helper reports is discarded, so a caller of this overload cannot tell whether the
            // requested dpi was used.
            int actuallyAssignedDpi;
            // Nothing here reads docViewer. The page is identified only by the document string and
            // pagenumber, and the selection rectangle and the engine instance are passed last, so
            // this works even if no viewer was ever created.
            return Converting.ConversionHelper.ConvertSelectionOfPage(document, pagenumber, dpi, out
                 actuallyAssignedDpi, selectionRectangle, Converting.ConvertingEngine.GetInstance());
        }


        /// <summary>
        /// Konvertiert den ausgewählten Teil der aktuellen Seite und
        /// gibt diesen als Bitmap-Stream, sowie den Text-Stream zurück.
        /// </summary>
        /// <param name="document">Das aktuell angezeigte Dokument.</param>
        /// <param name="pagenumber">Die aktuell angezeigte Seite.</param>
        /// <param name="dpi">Die DPI für das konvertierte Dokument.</param>
        /// <param name="selectionRectangle">Der Bereich der markiert ist.</param>
        /// <param name="actuallyAssignedDpi">Die effektiven dpi</param>
        /// <returns>Ein BitmapWrapper (zur Remote als byte-array, daher nicht als Bitmap).</returns>
        /// <exception cref="Torderel.DocumentViewer.Contracts.Exceptions.ConversionTimeoutException">
        /// ERROR: No connection to (or premature close of ) the pipe server
        /// or
        /// ERROR: No answer from the pipe server!
        /// </exception>
        [Obsolete("Use IDocumentViewerUC.PrependContextMenuEntryForLiveOcr instead", true)]
        public Torderel.DocumentViewer.Contracts.Controls.BitmapWrapper convertSelectionOfPage(string document,
                                                                                            int pagenumber, int dpi,
                                                                                            out int actuallyAssignedDpi,
                                                                                            System.Windows.Rect
                                                                                                selectionRectangle)
        {
            // Makes the same call as the overload above, but returns the effective DPI to the
            // caller through actuallyAssignedDpi. Both overloads carry Obsolete with the error
            // flag set, so code compiled against this class cannot call them directly.
            return Converting.ConversionHelper.ConvertSelectionOfPage(document, pagenumber, dpi, out
                 actuallyAssignedDpi, selectionRectangle, Converting.ConvertingEngine.GetInstance());
        }

        /// <summary>
        /// Converts the page.
        /// </summary>
        /// <param name="document">Das aktuell angezeigte Dokument.</param>
        /// <param name="pagenumber">Die aktuell angezeigte Seite.</param>
        /// <param name="dpi">The dpi.</param>
        /// <returns>Ein BitmapWrapper (zur Remote als byte-array, daher nicht als Bitmap).</returns>
        /// <exception cref="Torderel.DocumentViewer.Contracts.Exceptions.ConversionTimeoutException">
        /// ERROR: No connection to (or premature close of ) the pipe server
        /// or
        /// ERROR: No answer from the pipe server!
        /// </exception>
        [Obsolete("Use IDocumentViewerUC.PrependContextMenuEntryForLiveOcr instead", true)]
        public Torderel.DocumentViewer.Contracts.Controls.BitmapWrapper convertPage(string document, int pagenumber, int dpi)
        {
            // As in the first convertSelectionOfPage overload, the effective DPI from the helper
            // is dropped.
            int actuallyAssignedDpi;
            // Converts the whole page instead of a selection. This is the overload that convert()
            // calls for each page, always with dpi 300.
            return Converting.ConversionHelper.ConvertPage(document, pagenumber, dpi, out
                 actuallyAssignedDpi, Converting.ConvertingEngine.GetInstance());
        }

        /// <summary>
        /// Konvertiert eine beliebige Seite das Dokumentes und
        /// gibt diese als Bitmap-Stream (BitmapWrapper) zurück.
        /// </summary>
        /// <param name="document">Das aktuell angezeigte Dokument.</param>
        /// <param name="pagenumber">Die aktuell angezeigte Seite.</param>
        /// <param name="dpi">Die DPI für das konvertierte Dokument.</param>
        /// <param name="actuallyAssignedDpi">The actually assigned dpi.</param>
        /// <returns>
        /// Einen BitmapWrapper (zur Remote als byte-array, daher nicht als Bitmap).
        /// </returns>
        /// <exception cref="Torderel.DocumentViewer.Contracts.Exceptions.ConversionTimeoutException">
        /// ERROR: No connection to (or premature close of ) the pipe server
        /// or
        /// ERROR: No answer from the pipe server!
        /// </exception>
        [Obsolete("Use IDocumentViewerUC.PrependContextMenuEntryForLiveOcr instead", true)]
        public Torderel.DocumentViewer.Contracts.Controls.BitmapWrapper convertPage(string document, int pagenumber,
                                                                                 int dpi, out int actuallyAssignedDpi)
        {
            // Returns the effective DPI through the out parameter and is otherwise identical to
            // the overload above.
            return Converting.ConversionHelper.ConvertPage(document, pagenumber, dpi, out
                 actuallyAssignedDpi, Converting.ConvertingEngine.GetInstance());
        }

        /// <summary>
        /// Konvertiert das gesamte Dokument,
        /// und gibt alle Seiten im tif Format zurück.
        /// </summary>
        /// <returns>List(BitmapWrapper) alle Bitmaps als Liste zurück</returns>
        /// <exception cref="Torderel.DocumentViewer.Contracts.Exceptions.ConversionTimeoutException">
        /// ERROR: No connection to (or premature close of ) the pipe server
        /// or
        /// ERROR: No answer from the pipe server!
        /// </exception>
        [Obsolete("Use IDocumentViewerUC.PrependContextMenuEntryForLiveOcr instead", true)]
        public System.Collections.Generic.IList<Torderel.DocumentViewer.Contracts.Controls.BitmapWrapper> convert()
        {
            // Converts every page of every part of the viewer's active document into one flat
            // list, with parts in DocumentParts order and pages in order within each part. For a
            // two-page part followed by a three-page part, the list holds five wrappers from the
            // calls (part 1, page 1), (part 1, page 2), (part 2, page 1), (part 2, page 2) and
            // (part 2, page 3). A document with no parts yields an empty list.
            var doctifs = new System.Collections.Generic.List<Torderel.DocumentViewer.Contracts.Controls.BitmapWrapper>();
            // Depends on docViewer from CreateViewer and on its ActiveDocument. If either is null,
            // or DocumentParts is null, the loop throws NullReferenceException before any page is
            // converted.
            foreach (var docPart in docViewer.ActiveDocument.DocumentParts)
            {
                // Each part is converted from its own file, addressed by the local file-system
                // path of its FileUrl (Uri.LocalPath).
                string uri = docPart.FileDefinition.FileUrl.LocalPath;
                // Page numbers are one-based and restart at 1 for every part, because each part is
                // passed to the helper as a separate file path.
                int pageNumber = 1;
                // The loop variable is never read. Enumerating Pages only fixes how many page
                // numbers are requested, so the page count decides how many conversions run for
                // this part.
                foreach (var page in docPart.Pages)
                {
                    // Every page is converted at 300 dpi whatever the viewer settings are, and the
                    // effective DPI is not collected. If any page throws, for example with a
                    // conversion timeout, the exception leaves the method and the wrappers already
                    // converted are discarded with the local list.
                    var doctiff = convertPage(uri, pageNumber, 300);
                    // Wrappers are appended in conversion order, so the list index follows part
                    // order first and then page order.
                    doctifs.Add(doctiff);
                    // The counter is raised after each conversion, so the next page of the same
                    // part is requested with the following number.
                    pageNumber++;
                }
            }
            // A new list is built on every call, and nothing is cached on the instance.
            return doctifs;
        }

        /// <summary>
        /// Gets a colleciton of the path to the attachements from a PDF Document
        /// </summary>
        /// <param name="document"></param>
        /// <returns>Collection with the path to the Attachments</returns>
        public IEnumerable<string> extractAttachments(string document)
        {
            // The document string and the shared engine instance pass unchanged to
            // AttachmentExtractionHelper, and its result is returned as is, including for a file
            // that has no attachments.
            return Converting.AttachmentExtractionHelper.ExtractAttachments(document, Converting.ConvertingEngine.GetInstance());
        }

        #endregion

        #region Erzeugen der Views
        #region Get The Viewer
        /// <summary>
        /// Creates the viewer.
        /// </summary>
        /// <returns>IDocumentViewerUC instance.</returns>
        [Obsolete("Not supported anymore, use CreateDocumentViewer to retrieve IDocumentViewerUC instance", false)]
        public IDocumentViewerUC CreateViewer()
        {
            // Each call replaces docViewer with a new MainWindow. DocViewer, addMenuEntry and
            // convert() therefore always act on the viewer from the most recent call, and earlier
            // viewers are no longer reachable through this manager. The shared engine is assigned
            // in the initializer, before the instance is stored.
            docViewer = new MainWindow
            {
                ConvertingEngine = Converting.ConvertingEngine.GetInstance(),
            };
            // The stored object and the returned object are the same, so the caller and this
            // manager share one viewer.
            return docViewer;
        }

        /// <summary>
        /// Unlike CreateViewer, this leaves docViewer untouched, so the viewers it returns are not
        /// seen by DocViewer, addMenuEntry or convert(). Each call creates a new MainWindow, and
        /// the caller is the only holder of it.
        /// </summary>
        public IDocumentViewerUC CreateDocumentViewer()
        {
            // ConvertingEngine is set in the object initializer, so it is in place before the
            // viewer is handed back.
            var viewer = new MainWindow
            {
                ConvertingEngine = Converting.ConvertingEngine.GetInstance()
            };
            // Returned without any reference kept on the manager.
            return viewer;
        }

        /// <summary>
        /// Gets the doc viewer.
        /// </summary>
        /// <value>The doc viewer.</value>
        [Obsolete("Not supported anymore, use CreateDocumentViewer to retrieve IDocumentViewerUC instance", false)]
        public IDocumentViewerUC DocViewer
        {
            // Returns null until CreateViewer has been called at least once, and it is not
            // affected by CreateDocumentViewer.
            get { return docViewer; }
        }

        #endregion
        #endregion Erzeugen der Views

        #region Metadaten

        /// <summary>
        /// Create Document DataModel
        /// </summary>
        /// <param name="Id">An Id</param>
        /// <returns>Document DataModel</returns>
        public Torderel.DocumentViewer.Contracts.Interfaces.IDocument createDocument(int Id)
        {
            // Only DokID is set. Parts, info, stempel and guid keep DocumentBase's defaults until
            // they are attached through the other members.
            return new DocumentBase { DokID = Id };
        }

        /// <summary>
        /// Create Document Information DataModel
        /// </summary>
        /// <returns>DocumentInfo DataModel</returns>
        public Torderel.DocumentViewer.Contracts.Interfaces.IDocumentInfo createDocumentInfo()
        {
            // Returns an info model with all defaults. The two overloads below set the flags and
            // hints at creation instead.
            return new DocumentInfo();
        }

        /// <summary>
        /// Create ERechnung Information DataModel
        /// </summary>
        /// <param name="eRechnungStatus">Status of the ERechnung</param>
        /// <param name="pruefProtokollUrl">Url to the Pruefprotokoll-Xml</param>
        /// <param name="signatureUrl">URI to the ERechnungSignatur CTS</param>
        /// <param name="description">Description</param>
        /// <param name="eRechnungSignaturType">Data to include in SX-Document</param>
        /// <returns>ERechnungInfo DataModel</returns>
        public Torderel.DocumentViewer.Contracts.Interfaces.IERechnungInfo createErechnungInfo(ERechnungStatus eRechnungStatus, string pruefProtokollUrl, string signatureUrl, string description, ERechnungSignaturType eRechnungSignaturType)
        {
            // A plain mapping with no validation: null URLs or a null description are stored as
            // null, and the enum values are taken as given.
            return new ERechnungInfo
            {
                Description = description,
                ERechnungSignaturType = eRechnungSignaturType,
                ERechnungStatus = eRechnungStatus,
                PruefProtokollUrl = pruefProtokollUrl,
                SignaturUrl = signatureUrl,
            };
        }

        /// <summary>
        /// Creates Ocr Marker DataModel
        /// </summary>
        /// <param name="id">Marker id</param>
        /// <param name="type">Type of Marker</param>
        /// <param name="confidence">Recognition quality</param>
        /// <param name="rectangle">Rectangle of Marker in Screen</param>
        /// <param name="markerName">Value to Marker.</param>
        /// <param name="markerValue">The marker value.</param>
        /// <param name="pageNumberVisible">Decides occurrence of name and value on left-top of marker</param>
        /// <returns>returns a Marker DataModel</returns>
        public Torderel.DocumentViewer.Contracts.Interfaces.IMarker createMarker(string id, MarkerType type, MarkerConfidence confidence, System.Windows.Rect rectangle, string markerName, string markerValue, bool pageNumberVisible = false)
        {
            // Forwards to the tooltip overload with a null tooltip and keeps the rectangle in
            // absolute units. In both overloads pageNumberVisible defaults to false.
            return createMarker(id, type, confidence, rectangle, markerName, markerValue, null, pageNumberVisible);
        }

        /// <summary>
        /// Creates the marker.
        /// </summary>
        /// <param name="id">Marker id.</param>
        /// <param name="type">Type of Marker.</param>
        /// <param name="confidence">The confidence.</param>
        /// <param name="rectangle">Rectangle of Marker in Screen.</param>
        /// <param name="markerName">Value to Marker.</param>
        /// <param name="markerValue">The marker value.</param>
        /// <param name="tooltip">The tooltip.</param>
        /// <param name="pageNumberVisible">Decides occurrence of name and value on left-top of marker.</param>
        /// <returns>returns a Marker DataModel.</returns>
        public Torderel.DocumentViewer.Contracts.Interfaces.IMarker createMarker(string id, MarkerType type, MarkerConfidence confidence, System.Windows.Rect rectangle, string markerName, string markerValue, string tooltip, bool pageNumberVisible = false)
        {
            // Stores the rectangle as given in Rectangle and leaves RelativeRectangle at its
            // default. This is what separates an absolutely positioned marker from one built by
            // createMarkerRelative. The constructor argument false is the same for every marker
            // this class creates.
            return new MarkerBase(false)
            {
                Confidence = confidence,
                Id = id,
                MarkerName = markerName,
                MarkerValue = markerValue,
                Rectangle = rectangle,
                Type = type,
                ToolTip = tooltip,
                PageNumberVisible = pageNumberVisible
            };
        }

        /// <summary>
        /// Creates the marker.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="type">The type.</param>
        /// <param name="confidence">The confidence.</param>
        /// <param name="rectangle">The rectangle.</param>
        /// <param name="referenceHeight">Height of the reference.</param>
        /// <param name="referenceWidth">Width of the reference.</param>
        /// <param name="markerName">Value of marker.</param>
        /// <param name="markerValue">The marker value.</param>
        /// <param name="tooltip">The tooltip.</param>
        /// <param name="pageNumberVisible">if set to <c>true</c> [page number visible].</param>
        /// <returns>Returns a Marker DataModel instance.</returns>
        public Torderel.DocumentViewer.Contracts.Interfaces.IMarker createMarker(string id, MarkerType type, MarkerConfidence confidence, System.Windows.Rect rectangle, double referenceHeight, double referenceWidth, string markerName, string markerValue, string tooltip = null, bool pageNumberVisible = false)
        {
            // Turns the absolute rectangle into fractions of the reference size and builds a
            // relative marker, so the result carries RelativeRectangle and not Rectangle. X and
            // Width are divided by referenceWidth, Y and Height by referenceHeight. A rectangle at
            // (100, 200) sized 50 by 20 on a 1000 by 2000 reference becomes (0.1, 0.1) sized 0.05
            // by 0.01. A zero reference gives infinite or NaN values from double division. A
            // negative reference makes the size negative, which the Rect constructor rejects with
            // ArgumentException.
            return createMarkerRelative(id, type, confidence, new System.Windows.Rect(rectangle.X / referenceWidth, rectangle.Y / referenceHeight,
                rectangle.Width / referenceWidth, rectangle.Height / referenceHeight), markerName, markerValue, tooltip, pageNumberVisible);
        }

        /// <summary>
        /// Creates Marker DataModel with relative values
        /// </summary>
        /// <param name="id">Marker id.</param>
        /// <param name="type">Type of Marker.</param>
        /// <param name="confidence">The confidence.</param>
        /// <param name="rectangle">Rectangle of Marker relative to Pageheight.</param>
        /// <param name="markerName">Value to Marker.</param>
        /// <param name="markerValue">The marker value.</param>
        /// <param name="pageNumberVisible">Decides occurrence of name and value on left-top of marker.</param>
        /// <returns>returns a Marker DataModel.</returns>
        public Torderel.DocumentViewer.Contracts.Interfaces.IMarker createMarkerRelative(string id, MarkerType type, MarkerConfidence confidence, System.Windows.Rect rectangle, string markerName, string markerValue, bool pageNumberVisible = false)
        {
            // Forwards with a null tooltip. The rectangle must already be in relative units,
            // because it is not scaled here.
            return createMarkerRelative(id, type, confidence, rectangle, markerName, markerValue, null, pageNumberVisible);
        }

        /// <summary>
        /// Creates the marker relative.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="type">The type.</param>
        /// <param name="confidence">The confidence.</param>
        /// <param name="rectangle">The rectangle.</param>
        /// <param name="markerName">Value to Marker.</param>
        /// <param name="markerValue">The marker value.</param>
        /// <param name="tooltip">The tooltip.</param>
        /// <param name="pageNumberVisible">Decides occurrence of name and value on left-top of marker.</param>
        /// <returns>returns a Marker DataModel.</returns>
        public Torderel.DocumentViewer.Contracts.Interfaces.IMarker createMarkerRelative(string id, MarkerType type, MarkerConfidence confidence, System.Windows.Rect rectangle, string markerName, string markerValue, string tooltip, bool pageNumberVisible = false)
        {
            // Stores the rectangle as given in RelativeRectangle and leaves Rectangle at its
            // default. No range check is made, so values outside 0 to 1 are kept as they are. The
            // other properties are copied exactly as in the absolute variant.
            return new MarkerBase(false)
                {
                    RelativeRectangle = rectangle,
                    Id = id,
                    MarkerName = markerName,
                    MarkerValue = markerValue,
                    Type = type,
                    Confidence = confidence,
                    ToolTip = tooltip,
                    PageNumberVisible = pageNumberVisible
                };
        }

        #endregion Metadaten

        #region Building a Model

        /// <summary>
        /// Creates a DocumentModel with a FileType
        /// </summary>
        /// <param name="fileType">Type of File</param>
        /// <returns>The DocumentModel</returns>
        public Torderel.DocumentViewer.Contracts.Interfaces.IDocument createDocument(FileDefinition fileType)
        {
            // Wraps a single file definition through the DocumentBase constructor. Unlike
            // createDocument(int), no DokID is set, so the id keeps its default.
            return new DocumentBase(fileType);
        }

        /// <summary>
        /// Creates a DocumentModel with a collection of FileTypes
        /// </summary>
        /// <param name="fileTypes">Types of Files</param>
        /// <returns>The DocumentModel</returns>
        public Torderel.DocumentViewer.Contracts.Interfaces.IDocument createDocument(IEnumerable<FileDefinition> fileTypes)
        {
            // The multi-file variant. The enumerable goes to the DocumentBase constructor as is,
            // and again no DokID is set.
            return new DocumentBase(fileTypes);
        }

        /// <summary>
        /// Creates a DocumentPartModel from a DocumentModel with one FileType
        /// </summary>
        /// <param name="document">The DocumentModel</param>
        /// <param name="fileDefinition">Type of File</param>
        /// <returns>The DocumentPartModel</returns>
        public Torderel.DocumentViewer.Contracts.Interfaces.IDocumentPart createDocumentPart(Torderel.DocumentViewer.Contracts.Interfaces.IDocument document, FileDefinition fileDefinition)
        {
            // The interface is narrowed with as, so only DocumentBase instances work. Any other
            // IDocument implementation, or null, leaves doc null, and the next line throws
            // NullReferenceException.
            var doc = document as DocumentBase;
            // The document passed in is both the receiver and the owning-document argument of
            // CreateDocumentPartForFile, and its result is returned unchanged.
            return doc.CreateDocumentPartForFile(fileDefinition, doc);
        }

        /// <summary>
        /// Build complete Document Model
        /// </summary>
        /// <param name="docId">Id of the Document.</param>
        /// <param name="fileDefinitions">List of FileDefinitions.</param>
        /// <param name="guids">List of Guids.</param>
        /// <returns>DocumentModel</returns>
        public Torderel.DocumentViewer.Contracts.Interfaces.IDocument createDocument(int docId, IList<FileDefinition> fileDefinitions, IList<string> guids)
        {
            // The id and both lists pass unchanged to the static DocumentBase.Build, which returns
            // the complete model in one step.
            return DocumentBase.Build(docId, fileDefinitions, guids);
        }

         /// <summary>
        /// Attaches the document parts to document.
        /// </summary>
        /// <param name="document">The document.</param>
        /// <param name="docParts">The doc parts.</param>
        public void attachDocPartsToDocument(Torderel.DocumentViewer.Contracts.Interfaces.IDocument document, IEnumerable<Torderel.DocumentViewer.Contracts.Interfaces.IDocumentPart> docParts)
        {
            // Uses the same as narrowing as createDocumentPart: a document that is not a
            // DocumentBase throws NullReferenceException on the next line.
            var doc = document as DocumentBase;
            // The sequence is assigned to DocumentParts in one step. Nothing here merges it with
            // parts the document already had, and null is not rejected.
            doc.DocumentParts = docParts;
        }

        /// <summary>
        /// Create Document Information DataModel
        /// </summary>
        /// <param name="isZugeordnet"></param>
        /// <param name="isGebucht"></param>
        /// <param name="isGrosserBeleg"></param>
        /// <param name="hinweisType"></param>
        /// <param name="hinweisText"></param>
        /// <returns>DocumentInfo DataModel</returns>
        public Torderel.DocumentViewer.Contracts.Interfaces.IDocumentInfo createDocumentInfo(bool isZugeordnet, bool isGebucht, bool isGrosserBeleg, Torderel.DocumentViewer.Contracts.Enums.HinweisType hinweisType, string hinweisText)
        {
            // Always builds a collection with exactly one hint, even when hinweisText is null or
            // empty. The info from this overload therefore never has an empty hint list.
            var hinweise = new System.Collections.ObjectModel.ObservableCollection<Torderel.DocumentViewer.Contracts.Interfaces.IHinweis>() 
            { 
                new Hinweis()
                {
                    // The text and the type go on the single Hinweis exactly as given.
                    Text = hinweisText,
                    Type = hinweisType
                }
            };
            // The three flags come straight from the arguments. Hinweise is an
            // ObservableCollection, which raises CollectionChanged when hints are later added or
            // removed.
            return new DocumentInfo()
            {
                Hinweise = hinweise,
                IsGebucht = isGebucht,
                IsGrosserBeleg = isGrosserBeleg,
                IsZugeordnet = isZugeordnet
            };
        }

         /// <summary>
        /// Create Document Information DataModel
        /// </summary>
        /// <param name="isZugeordnet"></param>
        /// <param name="isGebucht"></param>
        /// <param name="isGrosserBeleg"></param>
        /// <param name="hinweise"></param>
        /// <returns>DocumentInfo DataModel</returns>
        public Torderel.DocumentViewer.Contracts.Interfaces.IDocumentInfo createDocumentInfo(bool isZugeordnet, bool isGebucht, bool isGrosserBeleg, IEnumerable<Torderel.DocumentViewer.Contracts.Interfaces.IHinweis> hinweise)
        {
            // Copies the supplied hints into a new ObservableCollection. Adding to or removing
            // from the caller's sequence afterwards does not change the info, while the hint
            // objects themselves stay shared. A null hinweise makes the collection constructor
            // throw ArgumentNullException, and an empty sequence gives an empty hint list.
            return new DocumentInfo()
            {
                Hinweise = new System.Collections.ObjectModel.ObservableCollection<Torderel.DocumentViewer.Contracts.Interfaces.IHinweis>(hinweise),
                IsGebucht = isGebucht,
                IsGrosserBeleg = isGrosserBeleg,
                IsZugeordnet = isZugeordnet
            };
        }

        /// <summary>
        /// Attaches Markers DataModel to DocumentPart DataModel
        /// </summary>
        /// <param name="documentPart">A DocumentPart DataModel</param>
        /// <param name="ocr">A IDictionary DataModel with Markers</param>
        public void attachOCRToDocumentPart(Torderel.DocumentViewer.Contracts.Interfaces.IDocumentPart documentPart, System.Collections.Generic.Dictionary<int, System.Collections.Generic.IEnumerable<Torderel.DocumentViewer.Contracts.Interfaces.IMarker>> ocr)
        {
            // Requires a DocumentPartBase. Any other IDocumentPart, or null, leaves docPart null,
            // and the assignment throws NullReferenceException.
            var docPart = documentPart as DocumentPartBase;
            // The int-keyed marker dictionary is assigned to Markers in one step, with no merge
            // with earlier markers and no null check.
            docPart.Markers = ocr;
        }

        /// <summary>
        /// Attaches Stempel DataModel to Document DataModel
        /// </summary>
        /// <param name="document">A Document DataModel</param>
        /// <param name="stempel">A Stempel DataModel</param>
        public void setStempelToDocument(Torderel.DocumentViewer.Contracts.Interfaces.IDocument document, Torderel.DocumentViewer.Contracts.Enums.Stempel stempel)
        {
            // Same DocumentBase requirement as the other attach and set members. Any other
            // document throws on the next line.
            var doc = document as DocumentBase;
            // Stempel is an enum, so any value of its underlying type is assigned without a range
            // check.
            doc.Stempel = stempel;
        }

        /// <summary>
        /// Sets the prog path.
        /// </summary>
        /// <param name="path">The path.</param>
        public void setProgPath(string path)
        {
            // Drops at most one trailing backslash so that SetPaths, which adds its own separator,
            // does not double it: C:\App\ becomes C:\App. A path ending in two backslashes keeps
            // one. A null path throws NullReferenceException here, before any state changes. An
            // empty path passes through unchanged, so every built path starts with a backslash.
            if (path.EndsWith("\\"))
            {
                // Remove(Length - 1) cuts off only the last character, which the check above
                // guarantees is a backslash.
                path = path.Remove(path.Length-1);
            }
            // Runs the full setup again: the static path constants are overwritten, the
            // configuration file is read again and Start is called again on the shared engine with
            // the new directory. This is the only route by which an instance built with the
            // parameterless constructor performs that setup.
            SetPaths(path);
        }

        /// <summary>
        /// Attaches Guid of Belegsimultan as a String to Document DataModel
        /// </summary>
        /// <param name="document">The Document DataModel</param>
        /// <param name="belegGuid">The Guid of Belegsimultan as a String</param>
        public void setBelegGuidToDocument(Torderel.DocumentViewer.Contracts.Interfaces.IDocument document, string belegGuid)
        {
            // Same DocumentBase narrowing as the other set members.
            var doc = document as DocumentBase;
            // The guid string is stored as given, with no parsing or format check, so null or
            // malformed text is accepted.
            doc.BelegGuid = belegGuid;
        }

        /// <summary>
        /// Creates the hinweis.
        /// </summary>
        /// <param name="hinweisText">The hinweis text.</param>
        /// <param name="hinweisType">Type of the hinweis.</param>
        /// <returns>returns a Hinweis DataModel</returns>
        public Torderel.DocumentViewer.Contracts.Interfaces.IHinweis createHinweis(string hinweisText, Torderel.DocumentViewer.Contracts.Enums.HinweisType hinweisType)
        {
            // Creates a standalone hint. Hints like this can be passed as a sequence to the
            // createDocumentInfo overload that copies its hints.
            return new Hinweis()
            {
                Text = hinweisText,
                Type = hinweisType
            };
        }

        /// <summary>
        /// Eine Annotation erstellen.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="templateId">The template id.</param>
        /// <param name="top">Die Position von top.</param>
        /// <param name="left">Die Position von left.</param>
        /// <param name="height">Die Höhe.</param>
        /// <param name="width">Die Breite.</param>
        /// <param name="referenceHeight">Die Bezugshöhe.</param>
        /// <param name="referenceWidth">Die Bezugsbreite.</param>
        /// <param name="text">Der Text.</param>
        /// <param name="color">The color.</param>
        /// <param name="zIndex">Die Z-Order.</param>
        /// <param name="additionalInformation">List with AdditionalInformations</param>
        /// <returns>Eine <see cref="Torderel.DocumentViewer.Contracts.Interfaces.IAnnotation" /> Instanz.</returns>
        [Obsolete("Not supported anymore. Use createHaftnotiz/createStempelAnnotation instead.")]
        public Torderel.DocumentViewer.Contracts.Interfaces.IAnnotation createAnnotation(long id, int templateId, double top,
                                                                       double left, double height, double width,
                                                                       double referenceHeight, double referenceWidth,
                                                                       string text, System.Windows.Media.Brush color, int zIndex,
                                                                       List<string> additionalInformation = null)
        {
            // Builds the same Haftnotiz as createHaftnotiz but returns it through the broader
            // IAnnotation interface. Positions become fractions of the reference: top and height
            // are divided by referenceHeight, and left and width by referenceWidth. For example,
            // top 150 on a 1000-high reference gives RelativeTop 0.15. The reference size is
            // stored as well, and IsDirty starts false, so a newly created note counts as
            // unchanged.
            return new Torderel.DocumentViewer.Model.Annotations.Haftnotiz
                       {
                           Id = id,
                           TemplateId = templateId,
                           RelativeTop = top / referenceHeight,
                           RelativeLeft = left / referenceWidth,
                           RelativeHeight = height / referenceHeight,
                           RelativeWidth = width / referenceWidth,
                           ReferenceHeight = referenceHeight,
                           ReferenceWidth = referenceWidth,
                           Text = text,
                           Color = color,
                           AdditionalInformation = additionalInformation,
                           ZIndex = zIndex,
                           IsDirty = false
                       };
        }

        /// <summary>
        /// Eine Annotation erstellen.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="templateId">The template id.</param>
        /// <param name="top">Die Position von top.</param>
        /// <param name="left">Die Position von left.</param>
        /// <param name="height">Die Höhe.</param>
        /// <param name="width">Die Breite.</param>
        /// <param name="referenceHeight">Die Bezugshöhe.</param>
        /// <param name="referenceWidth">Die Bezugsbreite.</param>
        /// <param name="text">Der Text.</param>
        /// <param name="color">The color.</param>
        /// <param name="zIndex">Die Z-Order.</param>
        /// <param name="additionalInformation">List with AdditionalInformations</param>
        /// <returns>Eine <see cref="Torderel.DocumentViewer.Contracts.Interfaces.IHaftnotiz" /> Instanz.</returns>
        [Obsolete]
        public Torderel.DocumentViewer.Contracts.Interfaces.IHaftnotiz createHaftnotiz(long id, int templateId, double top,
                                                                   double left, double height, double width,
                                                                   double referenceHeight, double referenceWidth,
                                                                   string text, System.Windows.Media.Brush color, int zIndex,
                                                                   List<string> additionalInformation = null)
        {
            // Same body as createAnnotation with a narrower return type, and the rotation fields
            // keep their defaults. A zero reference size makes the relative values infinite or
            // NaN, because no check guards the division.
            return new Torderel.DocumentViewer.Model.Annotations.Haftnotiz
                       {
                           Id = id,
                           TemplateId = templateId,
                           RelativeTop = top / referenceHeight,
                           RelativeLeft = left / referenceWidth,
                           RelativeHeight = height / referenceHeight,
                           RelativeWidth = width / referenceWidth,
                           ReferenceHeight = referenceHeight,
                           ReferenceWidth = referenceWidth,
                           Text = text,
                           Color = color,
                           AdditionalInformation = additionalInformation,
                           ZIndex = zIndex,
                           IsDirty = false
                       };
        }


        /// <summary>
        /// Creates the haftnotiz.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="templateId">The template id.</param>
        /// <param name="top">The top.</param>
        /// <param name="left">The left.</param>
        /// <param name="height">The height.</param>
        /// <param name="width">The width.</param>
        /// <param name="referenceHeight">Height of the reference.</param>
        /// <param name="referenceWidth">Width of the reference.</param>
        /// <param name="text">The text.</param>
        /// <param name="color">The color.</param>
        /// <param name="zIndex">The z index.</param>
        /// <param name="rotationAngle">Rotation Angle of the Annotation in degrees.</param>
        /// <param name="allowRotation">Should the Author be able to rotate the annotation.</param>
        /// <param name="additionalInformation">List with AdditionalInformations</param>
        /// <returns>Eine <see cref="Torderel.DocumentViewer.Contracts.Interfaces.IHaftnotiz" /> Instanz.</returns>
        public Torderel.DocumentViewer.Contracts.Interfaces.IHaftnotiz createHaftnotiz(long id, int templateId, double top,
                                                                   double left, double height, double width,
                                                                   double referenceHeight, double referenceWidth,
                                                                   string text, System.Windows.Media.Brush color,
                                                                   int zIndex, double rotationAngle, bool allowRotation,
                                                                   List<string> additionalInformation = null)
        {
            // The rotation overload uses the same relative conversion. For example, left 60 and
            // width 120 on a 600-wide reference give RelativeLeft 0.1 and RelativeWidth 0.2. It
            // also sets RotationAngle, in degrees, and RotationAllowed. The angle is stored as
            // passed, and nothing here brings it into the 0 to 360 range.
            return new Torderel.DocumentViewer.Model.Annotations.Haftnotiz
            {
                Id = id,
                TemplateId = templateId,
                RelativeTop = top / referenceHeight,
                RelativeLeft = left / referenceWidth,
                RelativeHeight = height / referenceHeight,
                RelativeWidth = width / referenceWidth,
                ReferenceHeight = referenceHeight,
                ReferenceWidth = referenceWidth,
                Text = text,
                Color = color,
                AdditionalInformation = additionalInformation,
                ZIndex = zIndex,
                IsDirty = false,
                RotationAngle = rotationAngle,
                RotationAllowed = allowRotation
            };
        }

        /// <summary>
        /// Eine Textmarker-Annotation erstellen.
        /// </summary>
        /// <param name="id">Id of the Annotation.</param>
        /// <param name="templateId">ID of the used AnnotationTemplate</param>
        /// <param name="top">Annotation top.</param>
        /// <param name="left">Annotation left.</param>
        /// <param name="height">Annotation height.</param>
        /// <param name="width">Annotation width.</param>
        /// <param name="referenceHeight">Referenze height.</param>
        /// <param name="referenceWidth">Referenze width.</param>
        /// <param name="color">Stroke Color.</param>
        /// <param name="additionalInformation">List with AdditionalInformations</param>
        /// <returns>Returns a TextmarkerAnnotation DataModel.</returns>
        [Obsolete]
        public Torderel.DocumentViewer.Contracts.Interfaces.ITextmarker createTextmarker(long id, int templateId, double top,
                                                                     double left, double height, double width,
                                                                     double referenceHeight, double referenceWidth,
                                                                     System.Windows.Media.Brush color, List<string> additionalInformation = null)
        {
            // Uses the same relative conversion as the notes, but ZIndex is fixed at -1 instead of
            // coming from the caller, and a text marker has no text. Colour and additional
            // information are stored as given.
            return new Textmarker
            {
                Id = id,
                TemplateId = templateId,
                RelativeTop = top / referenceHeight,
                RelativeLeft = left / referenceWidth,
                RelativeHeight = height / referenceHeight,
                RelativeWidth = width / referenceWidth,
                ReferenceHeight = referenceHeight,
                ReferenceWidth = referenceWidth,
                Color = color,
                AdditionalInformation = additionalInformation,
                ZIndex = -1,
                IsDirty = false
            };
        }

        /// <summary>
        /// Creates the textmarker.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="templateId">The template id.</param>
        /// <param name="top">The top.</param>
        /// <param name="left">The left.</param>
        /// <param name="height">The height.</param>
        /// <param name="width">The width.</param>
        /// <param name="referenceHeight">Height of the reference.</param>
        /// <param name="referenceWidth">Width of the reference.</param>
        /// <param name="color">The color.</param>
        /// <param name="rotationAngle">Rotation Angle of the Annotation in degrees.</param>
        /// <param name="allowRotation">Should the Author be able to rotate the annotation.</param>
        /// <param name="additionalInformation">List with AdditionalInformations</param>
        /// <returns>Returns a TextmarkerAnnotation DataModel.</returns>
        public Torderel.DocumentViewer.Contracts.Interfaces.ITextmarker createTextmarker(long id, int templateId, double top,
                                                                     double left, double height, double width,
                                                                     double referenceHeight, double referenceWidth,
                                                                     System.Windows.Media.Brush color, double rotationAngle,
                                                                     bool allowRotation, List<string> additionalInformation = null)
        {
            // Adds the rotation angle and permission to the text-marker fields. ZIndex is still
            // forced to -1 for every text marker this class creates, whatever z-order other
            // annotations use.
            return new Textmarker
            {
                Id = id,
                TemplateId = templateId,
                RelativeTop = top / referenceHeight,
                RelativeLeft = left / referenceWidth,
                RelativeHeight = height / referenceHeight,
                RelativeWidth = width / referenceWidth,
                ReferenceHeight = referenceHeight,
                ReferenceWidth = referenceWidth,
                Color = color,
                AdditionalInformation = additionalInformation,
                ZIndex = -1,
                IsDirty = false,
                RotationAngle = rotationAngle,
                RotationAllowed = allowRotation
            };
        }

        /// <summary>
        /// Eine Stempel-Annotation erstellen.
        /// </summary>
        /// <param name="id">Id of the Annotation.</param>
        /// <param name="templateId">ID of the used AnnotationTemplate</param>
        /// <param name="top">Annotation top.</param>
        /// <param name="left">Annotation left.</param>
        /// <param name="height">Annotation height.</param>
        /// <param name="width">Annotation width.</param>
        /// <param name="referenceHeight">Referenze height.</param>
        /// <param name="referenceWidth">Referenze width.</param>
        /// <param name="text">The text.</param>
        /// <param name="bitmapBytes">Image according to bitmap bytes</param>
        /// <param name="zIndex">The z index.</param>
        /// <param name="additionalInformation">List with AdditionalInformations</param>
        /// <returns>Returns an StempelAnnotation DataModel.</returns>
        [Obsolete]
        public Torderel.DocumentViewer.Contracts.Interfaces.IStempelAnnotation createStempelAnnotation(long id, int templateId, double top,
                                                                               double left, double height, double width,
                                                                               double referenceHeight, double referenceWidth,
                                                                               string text, byte[] bitmapBytes, int zIndex, List<string> additionalInformation = null)
        {
            // The image is built from the raw bytes by the ToBitmapSource extension and passed
            // through TryFreeze before it is stored, so the bytes are turned into an image during
            // this call and not later. The position conversion and the initial IsDirty false
            // follow the same pattern as the notes.
            return new StempelAnnotation
                       {
                           Id = id,
                           TemplateId = templateId,
                           RelativeTop = top / referenceHeight,
                           RelativeLeft = left / referenceWidth,
                           RelativeHeight = height / referenceHeight,
                           RelativeWidth = width / referenceWidth,
                           ReferenceHeight = referenceHeight,
                           ReferenceWidth = referenceWidth,
                           Text = text,
                           Image = bitmapBytes.ToBitmapSource().TryFreeze(),
                           AdditionalInformation = additionalInformation,
                           ZIndex = zIndex,
                           IsDirty = false
                       };
        }

        /// <summary>
        /// Creates the stempel annotation.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="templateId">The template id.</param>
        /// <param name="top">The top.</param>
        /// <param name="left">The left.</param>
        /// <param name="height">The height.</param>
        /// <param name="width">The width.</param>
        /// <param name="referenceHeight">Height of the reference.</param>
        /// <param name="referenceWidth">Width of the reference.</param>
        /// <param name="text">The text.</param>
        /// <param name="bitmapBytes">The bitmap bytes.</param>
        /// <param name="zIndex">The z index.</param>
        /// <param name="richTextBoxBackgroundColor">The rich text box background.</param>
        /// <param name="additionalInformation">The additional information.</param>
        /// <param name="minWidth">The minimum Width of the Annotation.</param>
        /// <returns>Returns an StempelAnnotation DataModel.</returns>
        [Obsolete]
        public Torderel.DocumentViewer.Contracts.Interfaces.IStempelAnnotation createStempelAnnotation(long id, int templateId, double top,
                                                                               double left, double height, double width, double referenceHeight,
                                                                               double referenceWidth, string text, byte[] bitmapBytes, int zIndex, System.Windows.Media.Brush richTextBoxBackgroundColor,
                                                                               List<string> additionalInformation = null, double minWidth = 100d)
        {
            // Adds MinWidth, which defaults to 100, and the background brush for the rich-text
            // field. MinWidth is stored in absolute units and is not divided by the reference
            // width, unlike the position fields.
            return new StempelAnnotation
                       {
                           Id = id,
                           TemplateId = templateId,
                           RelativeTop = top / referenceHeight,
                           RelativeLeft = left / referenceWidth,
                           RelativeHeight = height / referenceHeight,
                           RelativeWidth = width / referenceWidth,
                           ReferenceHeight = referenceHeight,
                           ReferenceWidth = referenceWidth,
                           Text = text,
                           Image = bitmapBytes.ToBitmapSource().TryFreeze(),
                           AdditionalInformation = additionalInformation,
                           ZIndex = zIndex,
                           IsDirty = false,
                           MinWidth = minWidth,
                           RtfTextFieldBackground = richTextBoxBackgroundColor
                       };
        }

        /// <summary>
        /// Creates the stempel annotation.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="templateId">The template id.</param>
        /// <param name="top">The top.</param>
        /// <param name="left">The left.</param>
        /// <param name="height">The height.</param>
        /// <param name="width">The width.</param>
        /// <param name="referenceHeight">Height of the reference.</param>
        /// <param name="referenceWidth">Width of the reference.</param>
        /// <param name="text">The text.</param>
        /// <param name="bitmapBytes">The bitmap bytes.</param>
        /// <param name="zIndex">The z index.</param>
        /// <param name="richTextBoxBackgroundColor">The rich text box background.</param>
        /// <param name="rotationAngle">Rotation Angle of the Annotation in degrees.</param>
        /// <param name="allowRotation">Should the Author be able to rotate the annotation.</param>
        /// <param name="additionalInformation">The additional information.</param>
        /// <param name="minWidth">The minimum Width of the Annotation.</param>
        /// <returns>Returns an StempelAnnotation DataModel.</returns>
        public Torderel.DocumentViewer.Contracts.Interfaces.IStempelAnnotation createStempelAnnotation(long id, int templateId, double top,
                                                                               double left, double height, double width, double referenceHeight,
                                                                               double referenceWidth, string text, byte[] bitmapBytes, int zIndex, System.Windows.Media.Brush richTextBoxBackgroundColor,
                                                                               double rotationAngle, bool allowRotation, List<string> additionalInformation = null, double minWidth = 100d)
        {
            // The complete stempel variant: the same conversions as the overload above, plus
            // RotationAngle and RotationAllowed. For top 300, left 200, height 100 and width 250
            // on a reference 600 wide and 1000 high, the stored fractions are 0.3, 0.333..., 0.1
            // and 0.4166...
            return new StempelAnnotation
            {
                Id = id,
                TemplateId = templateId,
                RelativeTop = top / referenceHeight,
                RelativeLeft = left / referenceWidth,
                RelativeHeight = height / referenceHeight,
                RelativeWidth = width / referenceWidth,
                ReferenceHeight = referenceHeight,
                ReferenceWidth = referenceWidth,
                Text = text,
                Image = bitmapBytes.ToBitmapSource().TryFreeze(),
                AdditionalInformation = additionalInformation,
                ZIndex = zIndex,
                IsDirty = false,
                MinWidth = minWidth,
                RtfTextFieldBackground = richTextBoxBackgroundColor,
                RotationAngle = rotationAngle,
                RotationAllowed = allowRotation
            };
        }

        /// <summary>
        /// Get Annotationdictionary
        /// </summary>
        /// <param name="documentPart">documentpart, that includes Annotationdictionary</param>
        /// <returns>Annotationdictionary, containing a list of Annotations per Page</returns>
        public System.Collections.Generic.IDictionary<int, IEnumerable<Torderel.DocumentViewer.Contracts.Interfaces.IAnnotation>> getAnnotations(Torderel.DocumentViewer.Contracts.Interfaces.IDocumentPart documentPart)
        {
            // Only the part is checked. The part's own Annotations object is returned, with no
            // copy made here, and it may be null if none was ever set.
            if (documentPart == null)
            {
                // The single-string ArgumentNullException constructor takes a parameter name, so
                // this text ends up in ParamName.
                throw new ArgumentNullException("documentPart must not be null!");
            }

            return documentPart.Annotations;
        }

        /// <summary>
        /// Set Annotations
        /// </summary>
        /// <param name="documentPart">the documentpart, that will contain the new Annotationdictionary</param>
        /// <param name="annotationDictionary">the new Annotationdictionary that will be attached to the documentpart</param>
        public void setAnnotations(Torderel.DocumentViewer.Contracts.Interfaces.IDocumentPart documentPart, IDictionary<int,
                                   IEnumerable<Torderel.DocumentViewer.Contracts.Interfaces.IAnnotation>> annotationDictionary)
        {
            // Both arguments are checked before anything changes, so a null dictionary leaves the
            // part untouched.
            if (documentPart == null)
            {
                throw new ArgumentNullException("documentPart must not be null!");
            }

            // After both checks, the dictionary is assigned first. SetPageAnnotations then runs
            // with no arguments, so it works from the newly assigned state. The dirty-flag reset
            // comes last and applies to that same dictionary, so annotations loaded through this
            // method start out unchanged.
            if (annotationDictionary == null)
            {
                throw new ArgumentNullException("annotationDictionary must not be null!");
            }
            // sets the annotations to the documentPart.
            documentPart.Annotations = annotationDictionary;
            // sets the annotations every pages as well.
            documentPart.SetPageAnnotations();
            // is already configured in wpf.
            if (documentPart.AllAnnotations == null)
            {
                // Reached when AllAnnotations is still null after the page assignment. The new
                // dictionary and the page assignment stay in effect, but the IsDirty reset is
                // skipped, so the annotations keep whatever dirty state they had.
                return;
            }
            // sets all annotation-isDirty flags to false.
            Controls.Utils.AnnotationExtensions.SetIsDirtyToFalse(documentPart.Annotations);
        }

        /// <summary>
        /// Set readOnlyMode for all documentParts and all pages.
        /// </summary>
        /// <param name="documentPart">documentpart, that is readOnly</param>
        /// <param name="active">the readOnly mode</param>
        public void setReadOnlyMode(Torderel.DocumentViewer.Contracts.Interfaces.IDocumentPart documentPart, bool active)
        {
            // Only the part is validated. active is applied as given, so the same method switches
            // read-only mode both on and off.
            if (documentPart == null)
            {
                throw new ArgumentNullException("documentPart must not be null!");
            }

            // sets readOnlyMode to documentPart.
            documentPart.ReadOnly = active;
            // sets readOnlyMode to every page of documentPart.
            Controls.Utils.AnnotationExtensions.SetPagesReadOnlyMode(documentPart, active);
            // the inner-Check is already done in wpf.
            if (documentPart.AllAnnotations == null)
            {
                // With AllAnnotations null there is nothing to deselect, so the method ends once
                // the part and its pages are updated. Otherwise SelectAnnotation is called with
                // null, which clears the selection whether read-only mode was just switched on or
                // off.
                return;
            }
            // sets selectedAnnotation to null, so the annotations cannot be changed anymore.
            Controls.Utils.AnnotationExtensions.SelectAnnotation(documentPart.AllAnnotations, null);
        }

        /// <summary>
        /// Set readOnlyMode for one documentPart and all pages.
        /// </summary>
        /// <param name="document">document, that is readOnly</param>
        /// <param name="active">the readOnly mode</param>
        public void setReadOnlyMode(Torderel.DocumentViewer.Contracts.Interfaces.IDocument document, bool active)
        {
            // Sets ReadOnly on the document first and leaves passing it on to the parts to
            // SetDocumentPartsReadOnlyMode. Unlike the part overload, it does not clear any
            // annotation selection itself.
            if (document == null)
            {
                throw new ArgumentNullException("document must not be null!");
            }

            // sets readOnlyMode to document.
            document.ReadOnly = active;

            // inner-Check is already implemented in wpf.
            if (document.DocumentParts == null)
            {
                // When DocumentParts is null, only the document flag changes, and the method
                // returns without touching any part.
                return;
            }
            // sets readOnlyMode to every page of document.
            Controls.Utils.AnnotationExtensions.SetDocumentPartsReadOnlyMode(document, active);
        }

        /// <summary>
        /// Set readOnlyMessage.
        /// </summary>
        /// <param name="documentPart">documentpart, that is readOnly</param>
        /// <param name="text">the readOnlyMessage</param>
        public void setReadOnlyMessage(Torderel.DocumentViewer.Contracts.Interfaces.IDocumentPart documentPart, string text)
        {
            // Only the part is checked. The text is stored as given, including null or empty.
            // Whether it is shown is set separately through setReadOnlyMessageVisible.
            if (documentPart == null)
            {
                throw new ArgumentNullException("documentPart must not be null!");
            }
            // sets the readOnlyMessage.
            documentPart.ReadOnlyMessage = text;
        }

        /// <summary>
        /// Set readOnlyMessage visible or not.
        /// </summary>
        /// <param name="documentPart">documentpart, that is readOnly</param>
        /// <param name="visible">if true, the message will be shown</param>
        public void setReadOnlyMessageVisible(Torderel.DocumentViewer.Contracts.Interfaces.IDocumentPart documentPart, bool visible)
        {
            // Only the visibility flag is set. ReadOnlyMessage and ReadOnly are not touched, so
            // making the message visible shows whatever text the part already holds.
            if (documentPart == null)
            {
                throw new ArgumentNullException("documentPart must not be null!");
            }
            // set the visiblity of message
            documentPart.ReadOnlyMessageVisible = visible;
        }

        /// <summary>
        /// Annotation template.
        /// </summary>
        /// <param name="id">The template id</param>
        /// <param name="width">Annotation width</param>
        /// <param name="height">Annotation height</param>
        /// <param name="referenceWidth">Pagewidth reference</param>
        /// <param name="referenceHeight">Pageheight reference</param>
        /// <param name="defaultColor">Default fill color</param>
        /// <param name="availableColors">Available notizfeld colors</param>
        /// <returns>Returns an Template DataModel.</returns>
        [Obsolete("Not supported anymore. Use createHaftnotizTemplate/createStempelAnnotationTemplate instead.")]
        public Torderel.DocumentViewer.Contracts.Interfaces.IAnnotationTemplate createAnnotationTemplate(int id, double width, double height,
            double referenceWidth, double referenceHeight, System.Windows.Media.Brush defaultColor, List<System.Windows.Media.Brush> availableColors)
        {
            // Builds a HaftnotizTemplate returned as the general IAnnotationTemplate. Unlike the
            // annotation factories, templates keep width and height in absolute units next to the
            // reference size, and nothing here divides them. The colour list is stored as given,
            // and defaultColor is not checked against it.
            return new Torderel.DocumentViewer.Model.Annotations.HaftnotizTemplate
            {
                Id = id,
                Width = width,
                Height = height,
                ReferenceWidth = referenceWidth,
                ReferenceHeight = referenceHeight,
                DefaultColor = defaultColor,
                AvailableColors = availableColors
            };
        }

        /// <summary>
        /// Haftnotiz template.
        /// </summary>
        /// <param name="id">The template id</param>
        /// <param name="width">)Annotation width</param>
        /// <param name="height">Annotation height</param>
        /// <param name="referenceWidth">Pagewidth reference</param>
        /// <param name="referenceHeight">Pageheight reference</param>
        /// <param name="defaultColor">Default fill color</param>
        /// <param name="availableColors">Available notizfeld colors</param>
        /// <returns>Returns a Haftnotiz Template DataModel.</returns>
        [Obsolete]
        public Torderel.DocumentViewer.Contracts.Interfaces.IHaftnotizTemplate createHaftnotizTemplate(int id, double width, double height,
            double referenceWidth, double referenceHeight, System.Windows.Media.Brush defaultColor, List<System.Windows.Media.Brush> availableColors)
        {
            // Builds the same template as createAnnotationTemplate behind the narrower interface,
            // and RotationAllowed keeps its default.
            return new Torderel.DocumentViewer.Model.Annotations.HaftnotizTemplate
            {
                Id = id,
                Width = width,
                Height = height,
                ReferenceWidth = referenceWidth,
                ReferenceHeight = referenceHeight,
                DefaultColor = defaultColor,
                AvailableColors = availableColors
            };
        }

        /// <summary>
        /// Creates the Haftnotiz template.
        /// </summary>
        /// <param name="id">The template id</param>
        /// <param name="width">Annotation width</param>
        /// <param name="height">Annotation height</param>
        /// <param name="referenceWidth">Pagewidth reference</param>
        /// <param name="referenceHeight">Pageheight reference</param>
        /// <param name="defaultColor">Default fill color</param>
        /// <param name="availableColors">Available notizfeld colors</param>
        /// <param name="allowRotation">is rotation allowed for the annotation</param>
        /// <returns>Returns a Haftnotiz Template DataModel.</returns>
        public Torderel.DocumentViewer.Contracts.Interfaces.IHaftnotizTemplate createHaftnotizTemplate(int id, double width, double height,
            double referenceWidth, double referenceHeight, System.Windows.Media.Brush defaultColor, List<System.Windows.Media.Brush> availableColors, bool allowRotation)
        {
            // Adds RotationAllowed, and every other value is stored unchanged. The annotation
            // factories above take a templateId and copy it as is, so annotations are linked to a
            // template only by this id.
            return new Torderel.DocumentViewer.Model.Annotations.HaftnotizTemplate
            {
                Id = id,
                Width = width,
                Height = height,
                ReferenceWidth = referenceWidth,
                ReferenceHeight = referenceHeight,
                DefaultColor = defaultColor,
                AvailableColors = availableColors,
                RotationAllowed = allowRotation
            };
        }

        /// <summary>
        /// Textmarker template.
        /// </summary>
        /// <param name="id">The template id</param>
        /// <param name="width">Annotation width</param>
        /// <param name="height">Annotation height</param>
        /// <param name="referenceWidth">Pagewidth reference</param>
        /// <param name="referenceHeight">Pageheight reference</param>
        /// <param name="color">Fill color</param>
        /// <returns>Returns a Textmarker Template DataModel.</returns>
        [Obsolete]
        public Torderel.DocumentViewer.Contracts.Interfaces.ITextmarkerTemplate createTextmarkerTemplate(int id, double width, double height,
            double referenceWidth, double referenceHeight, System.Windows.Media.Brush color)
        {
            // A text-marker template with a single fill colour and no colour list. Sizes stay
            // absolute.
            return new Torderel.DocumentViewer.Model.Annotations.TextmarkerTemplate()
            {
                Id = id,
                Width = width,
                Height = height,
                ReferenceWidth = referenceWidth,
                ReferenceHeight = referenceHeight,
                Color = color
            };
        }

        /// <summary>
        /// Creates the Textmarker template.
        /// </summary>
        /// <param name="id">The template id</param>
        /// <param name="width">Annotation width</param>
        /// <param name="height">Annotation height</param>
        /// <param name="referenceWidth">Pagewidth reference</param>
        /// <param name="referenceHeight">Pageheight reference</param>
        /// <param name="color">Fill color</param>
        /// <param name="allowRotation">is rotation allowed for the annotation</param>
        /// <returns>Returns a Textmarker Template DataModel.</returns>
        public Torderel.DocumentViewer.Contracts.Interfaces.ITextmarkerTemplate createTextmarkerTemplate(int id, double width, double height,
            double referenceWidth, double referenceHeight, System.Windows.Media.Brush color, bool allowRotation)
        {
            // Adds RotationAllowed to the text-marker template; nothing else differs.
            return new Torderel.DocumentViewer.Model.Annotations.TextmarkerTemplate()
            {
                Id = id,
                Width = width,
                Height = height,
                ReferenceWidth = referenceWidth,
                ReferenceHeight = referenceHeight,
                Color = color,
                RotationAllowed = allowRotation
            };
        }

        /// <summary>
        /// Stempel template.
        /// </summary>
        /// <param name="id">The template id</param>
        /// <param name="width">Annotation width</param>
        /// <param name="height">Annotation height</param>
        /// <param name="referenceWidth">Pagewidth reference</param>
        /// <param name="referenceHeight">Pageheight reference</param>
        /// <param name="text">Content text of Stempel</param>
        /// <param name="bitmapBytes">Image according to bitmap bytes</param>
        /// <returns>Returns a StempelAnnotation Template DataModel.</returns>
        [Obsolete]
        public Torderel.DocumentViewer.Contracts.Interfaces.IStempelAnnotationTemplate createStempelAnnotationTemplate(int id, double width, double height,
                                                                                               double referenceWidth, double referenceHeight, string text, byte[] bitmapBytes)
        {
            // The stempel image is made from bytes through ToBitmapSource and TryFreeze during
            // this call, as in the stempel annotation factories. MinWidth and the rich-text
            // background keep their defaults here.
            return new Torderel.DocumentViewer.Model.Annotations.StempelAnnotationTemplate()
                       {
                           Id = id,
                           Width = width,
                           Height = height,
                           ReferenceWidth = referenceWidth,
                           ReferenceHeight = referenceHeight,
                           Text = text,
                           Image = bitmapBytes.ToBitmapSource().TryFreeze()
                       };
        }

        /// <summary>
        /// Creates the stempel annotation template.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="width">The width.</param>
        /// <param name="height">The height.</param>
        /// <param name="referenceWidth">Width of the reference.</param>
        /// <param name="referenceHeight">Height of the reference.</param>
        /// <param name="text">The text.</param>
        /// <param name="bitmapBytes">The bitmap bytes.</param>
        /// <param name="richTextBoxBackgroundColor">Background-Color of a RichTextBox-Stempel.</param>
        /// <param name="minWidth">Minimum Width of the Template.</param>
        /// <returns>Returns a StempelAnnotation Template DataModel.</returns>
        [Obsolete]
        public Torderel.DocumentViewer.Contracts.Interfaces.IStempelAnnotationTemplate createStempelAnnotationTemplate(int id, double width, double height,
                                                                                               double referenceWidth, double referenceHeight, string text, byte[] bitmapBytes
                                                                                               , System.Windows.Media.Brush richTextBoxBackgroundColor, double minWidth = 100d)
        {
            // Adds MinWidth, which defaults to 100 in absolute units, and the rich-text background
            // brush.
            return new Torderel.DocumentViewer.Model.Annotations.StempelAnnotationTemplate()
            {
                Id = id,
                Width = width,
                Height = height,
                ReferenceWidth = referenceWidth,
                ReferenceHeight = referenceHeight,
                Text = text,
                Image = bitmapBytes.ToBitmapSource().TryFreeze(),
                MinWidth = minWidth,
                RtfTextFieldBackground = richTextBoxBackgroundColor
            };
        }

        /// <summary>
        /// Creates the Stempel template.
        /// </summary>
        /// <param name="id">The template id</param>
        /// <param name="width">Annotation width</param>
        /// <param name="height">Annotation height</param>
        /// <param name="referenceWidth">Pagewidth reference</param>
        /// <param name="referenceHeight">Pageheight reference</param>
        /// <param name="text">Content text of Stempel</param>
        /// <param name="bitmapBytes">Image according to bitmap bytes</param>
        /// <param name="richTextBoxBackgroundColor">Background-Color of a RichTextBox-Stempel.</param>
        /// <param name="allowRotation">is rotation allowed for the annotation</param>
        /// <param name="minWidth">Minimum Width of the Template.</param>
        /// <returns>Returns a StempelAnnotation Template DataModel.</returns>
        public Torderel.DocumentViewer.Contracts.Interfaces.IStempelAnnotationTemplate createStempelAnnotationTemplate(int id, double width, double height,
                                                                                               double referenceWidth, double referenceHeight, string text, byte[] bitmapBytes
                                                                                               , System.Windows.Media.Brush richTextBoxBackgroundColor, bool allowRotation, double minWidth = 100d)
        {
            // The most complete stempel template: image, text, absolute sizes, MinWidth,
            // background and RotationAllowed, all stored as passed.
            return new StempelAnnotationTemplate()
            {
                Id = id,
                Width = width,
                Height = height,
                ReferenceWidth = referenceWidth,
                ReferenceHeight = referenceHeight,
                Text = text,
                Image = bitmapBytes.ToBitmapSource().TryFreeze(),
                MinWidth = minWidth,
                RtfTextFieldBackground = richTextBoxBackgroundColor,
                RotationAllowed = allowRotation
            };
        }


        /// <summary>
        /// Creates a FileWithAnnotationsDataModel
        /// </summary>
        /// <param name="inputFilePath">The path of the Input-File</param>
        /// <param name="outputFilePath">The path of the Output-File</param>
        /// <param name="annotationDictionary">The Annotation-Dictionary containing all the Annotations</param>
        /// <returns>Eine <see cref="Torderel.DocumentViewer.Model.AnnotationService.FileWithAnnotations" />.</returns>
        public Torderel.DocumentViewer.Contracts.Interfaces.IFileWithAnnotations createFileWithAnnotations(string inputFilePath, string outputFilePath,
            IDictionary<int, IEnumerable<Torderel.DocumentViewer.Contracts.Interfaces.IAnnotation>> annotationDictionary)
        {
            // Bundles an input path, an output path and the int-keyed annotation dictionary into
            // one export item. Nothing here checks the paths or the dictionary. The item is meant
            // to be collected into the sequence that exportFilesWithAnnotations takes.
            return new Torderel.DocumentViewer.Model.AnnotationService.FileWithAnnotations
            {
                // the path of the file which needs to be changed
                InputFilePath = inputFilePath,
                // the path of the changed file
                OutputFilePath = outputFilePath,
                // the annotations for exporting
                Annotations = annotationDictionary
            };
        }

        /// <summary>
        /// Method is called by the client to export the files with annotations.
        /// It starts the AnnotationService to export the all annnotations for the commited files.
        /// </summary>
        /// <param name="filesWithAnnotations">Data model containing the file and the annotations which will be exported to the specified path.</param>
        /// <param name="printAdditionalInformation">If true, for each exported annotation every additional group of information get exported.</param>
        /// <returns>an ExitCode which shows the result quality.</returns>
        public ExitCode exportFilesWithAnnotations(IEnumerable<Torderel.DocumentViewer.Contracts.Interfaces.IFileWithAnnotations> filesWithAnnotations,
            bool printAdditionalInformation)
        {
            // Passes the whole sequence and the flag to
            // AnnotationSerializationHelper.ExportFilesWithAnnotations and returns its ExitCode
            // unchanged. This manager adds no checks or error mapping, so exceptions from the
            // helper reach the caller.
            return Torderel.DocumentViewer.Model.AnnotationService.AnnotationSerializationHelper.ExportFilesWithAnnotations(filesWithAnnotations, 
                printAdditionalInformation);
        }

        /// <summary>
        /// Method is called by client to get the current ViewerSettings
        /// </summary>
        /// <param name="documentViewer">the IDocumentViewerUC Object of this instance</param>
        /// <returns>An valid ViewerSettings instance if documentViewer was valid</returns>
        public IViewerSettings getViewerSettings(IDocumentViewerUC documentViewer)
        {
            // A null viewer gives null instead of an exception. Otherwise the viewer's own
            // ViewerSettings object is returned.
            return documentViewer == null ? null : documentViewer.ViewerSettings;
        }

        /// <summary>
        /// Method is called by client to get the ViewerSettingsBuilder instance 
        /// </summary>
        /// <param name="viewerSettings">the current ViewerSettings instance</param>
        /// <returns>an instance of the ViewerSettingsBuilder</returns>
        public IViewerSettingsBuilder getViewerSettingsBuilder(IViewerSettings viewerSettings)
        {
            // A new builder is created on every call around the settings passed in. A null from
            // getViewerSettings is passed on without a check.
            return new ViewerSettingsBuilder(viewerSettings);
        }

        #endregion Building a Model

        /// <summary>
        /// The default timeout
        /// </summary>
        private static readonly TimeSpan DefaultTimeout = TimeSpan.FromMinutes(2);
    }

    #endregion Implementation of IControlsManager
}
