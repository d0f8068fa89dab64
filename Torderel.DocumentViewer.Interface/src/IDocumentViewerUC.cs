/*
 * The embeddable viewer control as hosts see it (the viewer control and the container's
 * MainWindow implement it): its documents, pages and selection, tab and panel layout, annotation
 * templates, menus and output commands, the selection context menu and its live-OCR entries, the
 * viewer settings, and the change events.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Media;
using Torderel.DocumentViewer.Contracts;
using Torderel.DocumentViewer.Contracts.Controls;
using Torderel.DocumentViewer.Contracts.Controls.Enums;
using Torderel.DocumentViewer.Contracts.Enums;
using Torderel.DocumentViewer.Contracts.Interfaces;
using Torderel.DocumentViewer.Interface.ViewerSettings;

namespace Torderel.DocumentViewer.Interface
{
    /// <summary>
    /// Being IDisposable, the control is to be disposed by whoever creates it once it is no longer
    /// needed.
    /// </summary>
    public interface IDocumentViewerUC : IDisposable
    {
        /// <summary>
        /// Raised with PrepareSelectionCompletedContextMenuEventArgs; handlers of this same
        /// delegate type are what PrependContextMenuEntryForLiveOcr returns and
        /// RemoveContextMenuEntryForLiveOcr takes.
        /// </summary>
        event EventHandler<PrepareSelectionCompletedContextMenuEventArgs> PrepareSelectionCompletedContextMenu;

        /// <summary>
        /// Document, part and page each come as a settable object with a
        /// DependencyPropertyChangedEventHandler event, whose arguments carry the old and the new
        /// value; documents and pages also have a settable int index, parts do not.
        /// </summary>
        IDocument ActiveDocument { get; set; }

        event DependencyPropertyChangedEventHandler ActiveDocumentChanged;

        int ActiveDocumentIndex { get; set; }

        IDocumentPart ActiveDocumentPart { get; set; }

        event DependencyPropertyChangedEventHandler ActiveDocumentPartChanged;

        IPage ActivePage { get; set; }

        event DependencyPropertyChangedEventHandler ActivePageChanged;

        int ActivePageIndex { get; set; }

        /// <summary>
        /// The two AddMenuEntry calls differ only in where the icon comes from: a ready ImageSource
        /// here, a Stream in the DPI-aware variant; in both the click callback receives a
        /// UIElement.
        /// </summary>
        IsEnabledWrapper AddMenuEntry(string displayText, string tooltipText, ImageSource icon, bool isEnabled, Action<UIElement> onClickCallback, MenuType menuType);

        IsEnabledWrapper AddMenuEntryWithDpiAwareIcon(string displayText, string tooltipText, Stream iconStream, bool isEnabled, Action<UIElement> onClickCallback, MenuType menuType);

        bool AdditionalInformationOfAnnotationsVisible { get; set; }

        bool AllowEditing { get; set; }

        IAnnotationTemplate AnnotationTemplate { get; set; }

        bool AnnotationsEnabled { get; set; }

        bool AnnotationsVisible { get; set; }

        bool AreOutputMenuItemsEnabled { get; set; }

        string AttachmentTabHeader { get; set; }

        bool AttachmentTabHidden { get; set; }

        bool AttachmentTabMinimized { get; set; }

        TabPlacement AttachmentTabPlacement { get; set; }

        /// <summary>
        /// Aufloesungsstufe, like SelectedPageRotationAngle, has only a getter, so a host can read
        /// it but not set it through this interface.
        /// </summary>
        Aufloesungsstufe Aufloesungsstufe { get; }

        /// <summary>
        /// Options built here are what the List overload of OverrideOutputCommand takes.
        /// </summary>
        OutputCommandOption CreateOutputCommandOption(string displayText, ImageSource icon, Action<UIElement> clickCallback);

        Visibility DocumentNavigatorDocumentNumberVisibility { get; set; }

        Visibility DocumentNavigatorVisibility { get; set; }

        /// <summary>
        /// Documents is a non-generic IList, so its entries are untyped, while ActiveDocument is
        /// typed as IDocument.
        /// </summary>
        IList Documents { get; set; }

        IHaftnotizTemplate HaftnotizTemplate { get; set; }

        bool IsFitToPageEnabled { get; set; }

        bool IsFitToWidthEnabled { get; set; }

        bool IsFullTextSelectionEnabled { get; set; }

        bool IsLoadingSearchMarkers { get; set; }

        bool IsMagnifierEnabled { get; set; }

        bool IsMoveToNextDocumentAlwaysEnabled { get; set; }

        bool IsMoveToPreviousDocumentAlwaysEnabled { get; set; }

        bool IsNoteConfigurationEnabled { get; set; }

        bool IsNoteEditEnabled { get; set; }

        bool IsNoteEnabled { get; set; }

        bool IsOcrHotSpotNavigationConfigurationEnabled { get; set; }

        bool IsSearchEnabled { get; set; }

        bool IsSearchTabVisible { get; set; }

        bool IsShowPagesOfAttachmentsConfigurationEnabled { get; set; }

        bool IsStempelConfigurationEnabled { get; set; }

        DataTemplate MarkerDataTemplate { get; set; }

        int MaxLengthOfNote { get; set; }

        event EventHandler<NoteEditCompletedEventArgs> NoteEditCompleted;

        string OcrTabHeader { get; set; }

        bool OcrTabHidden { get; set; }

        bool OcrTabMinimized { get; set; }

        TabPlacement OcrTabPlacement { get; set; }

        /// <summary>
        /// One overload gives the command a single click callback, the other a list of options
        /// built with CreateOutputCommandOption.
        /// </summary>
        void OverrideOutputCommand(OutputCommandType type, string displayText, Action<UIElement> clickCallback);

        void OverrideOutputCommand(OutputCommandType type, string displayText, List<OutputCommandOption> options);

        /// <summary>
        /// The overloads differ only in requestedDpi; the returned handler is of the type
        /// RemoveContextMenuEntryForLiveOcr takes, so keep it to remove the entry again.
        /// </summary>
        EventHandler<PrepareSelectionCompletedContextMenuEventArgs> PrependContextMenuEntryForLiveOcr(ContextMenuEntry contextMenuEntry, int requestedDpi);

        EventHandler<PrepareSelectionCompletedContextMenuEventArgs> PrependContextMenuEntryForLiveOcr(ContextMenuEntry contextMenuEntry);

        /// <summary>
        /// The Rechnung, Attachment, OCR and Thumbnail tabs each have header, hidden, minimized and
        /// placement properties; the search tab has header and placement plus IsSearchTabVisible
        /// and a warning message instead.
        /// </summary>
        string RechnungTabHeader { get; set; }

        bool RechnungTabHidden { get; set; }

        bool RechnungTabMinimized { get; set; }

        TabPlacement RechnungTabPlacement { get; set; }

        void RemoveContextMenuEntryForLiveOcr(EventHandler<PrepareSelectionCompletedContextMenuEventArgs> eventHandler);

        /// <summary>
        /// ScrollTo and SetFocus come in parallel pairs, one for markers and one for search
        /// markers.
        /// </summary>
        void ScrollToFirstMarker();

        void ScrollToFirstSearchMarker();

        /// <summary>
        /// The search text arrives as the string argument; the next and previous document requests
        /// carry no data.
        /// </summary>
        event EventHandler<string> SearchRequested;

        event EventHandler NextDocumentRequested;

        event EventHandler PreviousDocumentRequested;

        string SearchTabHeader { get; set; }

        TabPlacement SearchTabPlacement { get; set; }

        string SearchTabWarningMessage { get; set; }

        /// <summary>
        /// SelectedPage mirrors ActivePage with its own index and change event.
        /// </summary>
        IPage SelectedPage { get; set; }

        event DependencyPropertyChangedEventHandler SelectedPageChanged;

        int SelectedPageIndex { get; set; }

        double SelectedPageRotationAngle { get; }

        void SetFocusToFirstMarker();

        void SetFocusToFirstSearchMarker();

        bool ShowPagesOfAttachments { get; set; }

        Visibility StatusBarVisibility { get; set; }

        IEnumerable<IStempelAnnotationTemplate> StempelAnnotationTemplates { get; set; }

        Func<string, string> StempelAnnotationTokenResolver { get; set; }

        bool StempelEnabled { get; set; }

        event EventHandler<TabPlacementChangedEventArgs> TabPlacementChanged;

        IEnumerable<ITextmarkerTemplate> TextmarkerTemplates { get; set; }

        string ThumbnailTabHeader { get; set; }

        bool ThumbnailTabHidden { get; set; }

        bool ThumbnailTabMinimized { get; set; }

        TabPlacement ThumbnailTabPlacement { get; set; }

        Visibility ToolbarVisibility { get; set; }

        int TotalPageCount { get; set; }

        /// <summary>
        /// Takes the IViewerSettings that IViewerSettingsBuilder.Build returns.
        /// </summary>
        IViewerSettings ViewerSettings { get; set; }
    }
}
