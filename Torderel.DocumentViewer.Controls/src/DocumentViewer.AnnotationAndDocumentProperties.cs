/*
 * Holds the viewer's dependency-property wrappers and the callbacks that keep its state
 * consistent. The callbacks that return an object pass the incoming value back unchanged. Before
 * doing so, they copy the expander, annotation-visibility, resolution and display-optimisation
 * choices into ViewerSettings. When _canOverrideRegistry is false, they first set the matching
 * CanOverrideRegistry flags to false. The tool-mode callbacks make the note, stamp, textmarker,
 * image-selection and full-text-selection modes switch each other off, so that enabling one clears
 * the others. Document and page choice runs in a loop: ActiveDocumentIndex and ActiveDocument
 * update each other, as do SelectedPageIndex and SelectedPage, and document activation realizes
 * the new document using the settings-derived resolution and optimisation.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;
using Torderel.DocumentViewer.Contracts;
using Torderel.DocumentViewer.Contracts.Controls.Enums;
using Torderel.DocumentViewer.Contracts.Enums;
using Torderel.DocumentViewer.Contracts.Interfaces;
using Torderel.DocumentViewer.Contracts.Model.Annotations;
using Torderel.DocumentViewer.Contracts.RealTimeTracing;
using Torderel.DocumentViewer.Contracts.SharedInterfaces;
using Torderel.DocumentViewer.Controls.Behavior;
using Torderel.DocumentViewer.Controls.Menu.ContextMenu;
using Torderel.DocumentViewer.Controls.Menu.ContextMenu.ToolTips;
using Torderel.DocumentViewer.Controls.Utils;
using Torderel.DocumentViewer.Controls.Utils.KeyMapper;
using Torderel.DocumentViewer.Controls.Utils.TextMarkup;
using Torderel.DocumentViewer.Controls.Utils.Themes;
using Torderel.DocumentViewer.Converting.Interface;
using Torderel.DocumentViewer.Interface;
using Torderel.DocumentViewer.Interface.Data;
using Torderel.DocumentViewer.Interface.ConvertAndLoad;
using Torderel.DocumentViewer.Interface.Annotations;
using Torderel.DocumentViewer.Interface.Selectable;
using Torderel.DocumentViewer.Model;
using Torderel.DocumentViewer.Model.Annotations;
using Torderel.DocumentViewer.Utils;
using Torderel.DocumentViewer.Utils.TextMarkup;
using Microsoft.Xaml.Behaviors;
using System.Windows.Automation;
using OpCodes = Torderel.DocumentViewer.OpCodes;
using DataTemplateSelector = Torderel.DocumentViewer.Controls.Utils.DataTemplateSelector;

namespace Torderel.DocumentViewer.Controls
{
    /// <summary>
    /// Represent the document viewer control.
    /// </summary>
    public partial class DocumentViewer : IDocumentViewerUC
    {
        /// <summary>
        /// Runs with the value being assigned and always returns it unchanged, so its only effect
        /// is to record the value in ViewerSettings and push it to the OCR expander.
        /// </summary>
        private static object OnRightExpanderExpandedSet(DependencyObject dependencyObject, object value)
        {
            var documentViewer = (DocumentViewer)dependencyObject;
            // The CanOverrideRegistry flag is cleared before Value is written, so the stored value
            // is already marked as not overridable when it lands.
            if (!documentViewer._canOverrideRegistry)
            {
                documentViewer.ViewerSettings.RightExpanderExpanded.CanOverrideRegistry = false;
            }

            documentViewer.ViewerSettings.RightExpanderExpanded.Value = (bool)value;
            // The OCR expander or its inner Expander may not exist yet; in that case only the
            // setting is recorded, and the visual expander is not touched.
            if (documentViewer._ocrRightExpander?.Expander != null)
            {
                documentViewer._ocrRightExpander.Expander.IsExpanded = (bool)value;
            }

            return value;
        }

        /// <summary>
        ///     Determines whether the right side expander is expanded.
        /// </summary>
        public bool RightExpanderExpanded
        {
            get => (bool)GetValue(RightExpanderExpandedProperty);
            set => SetValue(RightExpanderExpandedProperty, value);
        }

        /// <summary>
        /// Gets or sets a value that indicates whether annotations on pages are enabled.
        /// </summary>        
        public bool AnnotationsEnabled
        {
            get { return (bool)GetValue(AnnotationsEnabledProperty); }
            set { SetValue(AnnotationsEnabledProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value that indicates whether the clipboard contains an annotation or not.
        /// </summary>        
        public bool ClipBoardContainsAnnotation
        {
            get { return (bool)GetValue(ClipBoardContainsAnnotationProperty); }
            set { SetValue(ClipBoardContainsAnnotationProperty, value); }
        }

        /// <summary>
        /// Follows the same pattern as the right expander: it optionally marks the setting as not
        /// overridable, stores the boolean in ViewerSettings, and returns the value unchanged.
        /// </summary>
        private static object OnAdditionalInformationOfAnnotationsVisibleSet(DependencyObject dependencyObject,
            object value)
        {
            var documentViewer = (DocumentViewer)dependencyObject;
            if (!documentViewer._canOverrideRegistry)
            {
                documentViewer.ViewerSettings.AdditionalInformationOfAnnotationsVisible.CanOverrideRegistry = false;
            }

            documentViewer.ViewerSettings.AdditionalInformationOfAnnotationsVisible.Value = (bool)value;
            return value;
        }

        /// <summary>
        /// Gets or sets a value that indicates whether the complete information of annotation texts are visible, even when the mouse is not hovering the text's container. The text's container gets completely visible when the mouse reaches the container, and will be shortened again when the mouse leaves.
        /// </summary>
        public bool AdditionalInformationOfAnnotationsVisible
        {
            get { return (bool)GetValue(AdditionalInformationOfAnnotationsVisibleProperty); }
            set { SetValue(AdditionalInformationOfAnnotationsVisibleProperty, value); }
        }

        /// <summary>
        /// Mirrors the annotation visibility into ViewerSettings.AnnotationsVisible, clearing its
        /// CanOverrideRegistry flag first when _canOverrideRegistry is false, and returns the value
        /// unchanged.
        /// </summary>
        private static object OnAnnotationVisibleSet(DependencyObject dependencyObject, object value)
        {
            var documentViewer = (DocumentViewer)dependencyObject;
            if (!documentViewer._canOverrideRegistry)
            {
                documentViewer.ViewerSettings.AnnotationsVisible.CanOverrideRegistry = false;
            }

            documentViewer.ViewerSettings.AnnotationsVisible.Value = (bool)value;
            return value;
        }

        /// <summary>
        /// Acts only when annotations become hidden; showing them needs no clean-up, so it returns
        /// early.
        /// </summary>
        private static void OnAnnotationsVisibleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var viewer = (DocumentViewer)d;
            if (viewer.AnnotationsVisible)
            {
                return;
            }

            // Leaving note add mode and deselecting the current annotation means that no invisible
            // annotation stays selected and no new one is placed while they are hidden.
            viewer.IsAnnotationAddModeEnabled = false;
            var annotation = viewer.GetSelectedAnnotation();
            if (annotation != null)
            {
                annotation.IsSelected = false;
            }
        }

        /// <summary>
        ///     Gets or sets a value that indicates whether annotations are visible.
        /// </summary>
        public bool AnnotationsVisible
        {
            get { return (bool)GetValue(AnnotationsVisibleProperty); }
            set { SetValue(AnnotationsVisibleProperty, value); }
        }

        /// <summary>
        ///     Gets or sets the template for an annotation.
        /// </summary>
        /// <remarks>Not supported anymore. Use <see cref="HaftnotizTemplate"/>/<see cref="StempelTemplate"/> instead.</remarks>
        [Obsolete("Not supported anymore. Use HaftnotizTemplate/StempelTemplate instead.")]
        public IAnnotationTemplate AnnotationTemplate
        {
            get { return (IAnnotationTemplate)GetValue(AnnotationTemplateProperty); }
            set { SetValue(AnnotationTemplateProperty, value); }
        }

        /// <summary>
        /// Gets or sets the template for a haftnotiz annotation.
        /// </summary>
        public IHaftnotizTemplate HaftnotizTemplate
        {
            get { return (IHaftnotizTemplate)GetValue(HaftnotizTemplateProperty); }
            set { SetValue(HaftnotizTemplateProperty, value); }
        }

        /// <summary>
        /// Gets or sets the templates for textmarkers
        /// </summary>
        public IEnumerable<ITextmarkerTemplate> TextmarkerTemplates
        {
            get { return (IEnumerable<ITextmarkerTemplate>)GetValue(TextmarkerTemplatesProperty); }
            set { SetValue(TextmarkerTemplatesProperty, value); }
        }

        /// <summary>
        /// Gets or sets the templates for stempel annotations
        /// </summary>
        public IEnumerable<IStempelAnnotationTemplate> StempelAnnotationTemplates
        {
            get { return (IEnumerable<IStempelAnnotationTemplate>)GetValue(StempelAnnotationTemplatesProperty); }
            set { SetValue(StempelAnnotationTemplatesProperty, value); }
        }
        /// <summary>
        /// Static change callback that unwraps the new boolean and forwards it to the instance
        /// method of the same name.
        /// </summary>
        private static void IsAnnotationAddModeEnabledPropertyChangedCallback(DependencyObject dependencyObject,
            DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            ((DocumentViewer)dependencyObject).IsAnnotationAddModeEnabledPropertyChangedCallback((bool)dependencyPropertyChangedEventArgs.NewValue);
        }

        /// <summary>
        /// Only enabling the mode has an effect. Each mode it switches off has its own callback,
        /// but those callbacks receive false and return at once, so the chain of assignments cannot
        /// loop back here.
        /// </summary>
        private void IsAnnotationAddModeEnabledPropertyChangedCallback(bool newValue)
        {
            if (!newValue)
            {
                return;
            }
            IsInImageSelectionMode = false;
            IsInFullTextSelectionMode = false; //Dont allow overlay of TextSelection and Annotation toolmode
            IsStempelAddModeEnabled = false;
            IsTextmarkerAddModeEnabled = false;
        }

        /// <summary>
        ///     Gets or sets a value that indicates whether the documents in the document viewer can display annotations or not.
        /// </summary>
        public bool IsAnnotationAddModeEnabled
        {
            get { return (bool)GetValue(IsAnnotationAddModeEnabledProperty); }
            set { SetValue(IsAnnotationAddModeEnabledProperty, value); }
        }

        private static void IsStempelAddModeEnabledPropertyChangedCallback(DependencyObject dependencyObject,
            DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            ((DocumentViewer)dependencyObject).IsStempelAddModeEnabledPropertyChangedCallback((bool)dependencyPropertyChangedEventArgs.NewValue);
        }

        /// <summary>
        /// Enabling stamp mode switches off image selection, full-text selection, note add mode and
        /// textmarker mode; disabling it changes nothing else.
        /// </summary>
        private void IsStempelAddModeEnabledPropertyChangedCallback(bool newValue)
        {
            if (!newValue)
            {
                return;
            }
            IsInImageSelectionMode = false;
            IsInFullTextSelectionMode = false;
            IsAnnotationAddModeEnabled = false;
            IsTextmarkerAddModeEnabled = false;
       }

        /// <summary>
        ///     Gets or sets a value that indicates whether the documents in the document viewer can display stempel or not.
        /// </summary>
        public bool IsStempelAddModeEnabled
        {
            get { return (bool)GetValue(IsStempelAddModeEnabledProperty); }
            set { SetValue(IsStempelAddModeEnabledProperty, value); }
        }

        private static void IsTextmarkerAddModeEnabledPropertyChangedCallback(DependencyObject dependencyObject,
            DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            ((DocumentViewer)dependencyObject).IsTextmarkerAddModeEnabledPropertyChangedCallback((bool)dependencyPropertyChangedEventArgs.NewValue);
        }

        /// <summary>
        /// Enabling textmarker mode switches off full-text selection, image selection, note add
        /// mode and stamp mode. Because all of these are set to false, their own callbacks return
        /// without further changes.
        /// </summary>
        private void IsTextmarkerAddModeEnabledPropertyChangedCallback(bool newValue)
        {
            if (!newValue)
            {
                return;
            }
            IsInFullTextSelectionMode = false; // Textmarker are not possible in selection Mode
            IsInImageSelectionMode = false;
            IsAnnotationAddModeEnabled = false;
            IsStempelAddModeEnabled = false;
        }

        /// <summary>
        /// Gets or sets a value that indicates whether the documents in the document viewer can display textmarkers or not.
        /// </summary>
        public bool IsTextmarkerAddModeEnabled
        {
            get => (bool)GetValue(IsTextmarkerAddModeEnabledProperty);
            set => SetValue(IsTextmarkerAddModeEnabledProperty, value);
        }

        /// <summary>
        /// Can be used to enable/disable note edit in general. When disabled, notes will be <see cref="IsFixed"/> by default. 
        /// </summary>
        public bool IsNoteEditEnabled
        {
            get { return (bool)GetValue(IsNoteEditEnabledProperty); }
            set { SetValue(IsNoteEditEnabledProperty, value); }
        }

        /// <summary>
        ///     Gets or sets a value that indicates whether the documents in the document viewer can be printed or not.
        /// </summary>
        public bool IsPrintingEnabled
        {
            get { return (bool)GetValue(IsPrintingEnabledProperty); }
            set { SetValue(IsPrintingEnabledProperty, value); }
        }

        /// <summary>
        /// Restricts maximum lenghts of a note.
        /// String is cut after this lenght and "..." is shown.
        /// </summary>
        public int MaxLengthOfNote
        {
            get { return (int)GetValue(MaxLengthOfNoteProperty); }
            set { SetValue(MaxLengthOfNoteProperty, value); }
        }

        /// <summary>
        ///     Gets or sets a value that indicates whether the document viewer's page presenter is in selection mode.
        /// </summary>
        public bool IsInImageSelectionMode
        {
            get { return (bool)GetValue(IsInImageSelectionModeProperty); }
            set { SetValue(IsInImageSelectionModeProperty, value); }
        }

        /// <summary>
        ///     Gets or sets a value that indicates whether the full text selection is enabled.
        /// </summary>
        public bool IsFullTextSelectionEnabled
        {
            get { return (bool)GetValue(IsFullTextSelectionEnabledProperty); }
            set { SetValue(IsFullTextSelectionEnabledProperty, value); }
        }

         /// <summary>
         /// Only switching the mode on has an effect. It turns off every add mode and image
         /// selection, then gathers the active document's annotations and markers into one
         /// ISelectable list and passes it to the Select extension. After that it removes the
         /// adorner and moves keyboard focus to the viewer, so that key input reaches the control
         /// while text is being selected.
         /// </summary>
         private void OnIsInFullTextSelectionModeChanged(bool value)
        {
            if (value)
            {
                IsInImageSelectionMode = false;
                IsAnnotationAddModeEnabled = false;
                IsStempelAddModeEnabled = false;
                IsTextmarkerAddModeEnabled = false;

                // The casts give null when a collection is not a List<IAnnotation> or an
                // IList<IMarker>; that collection is then left out of the list rather than
                // failing.
                var annotations = ActiveDocument.Annotations as List<IAnnotation>;
                var markers = ActiveDocument.Markers as IList<IMarker>;

                var selectablesList = new List<ISelectable>();
                if (annotations != null)
                {
                    selectablesList.AddRange(annotations);
                }

                if (markers != null)
                {
                    selectablesList.AddRange(markers);
                }

                selectablesList.Select();
                RemoveAdorner();
                Keyboard.Focus(this);
            }
        }

        /// <summary>
        /// The pattern cast makes the forward a no-op for any object that is not a DocumentViewer.
        /// </summary>
        private static void OnIsInFullTextSelectionModeChanged(DependencyObject dependencyObject,
            DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            (dependencyObject as DocumentViewer)?.OnIsInFullTextSelectionModeChanged((bool)dependencyPropertyChangedEventArgs.NewValue);
        }

        /// <summary>
        ///     Gets or sets a value indicating whether text selection mode is enabled.
        /// </summary>
        public bool IsInFullTextSelectionMode
        {
            get { return (bool)GetValue(IsInFullTextSelectionModeProperty); }
            set { SetValue(IsInFullTextSelectionModeProperty, value); }
        }

        /// <summary>
        /// Static change callback that forwards the new inverted-colour flag to the instance
        /// overload.
        /// </summary>
        private static void OnIsColorInvertedChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            ((DocumentViewer)dependencyObject).OnIsColorInvertedChanged((bool)dependencyPropertyChangedEventArgs.NewValue);
        }

        /// <summary>
        /// Applies the flag only to the currently selected page; with no page selected, the value
        /// is kept on the viewer alone. Switching pages later copies the page's own state back
        /// through OnSelectedPageChanged.
        /// </summary>
        private void OnIsColorInvertedChanged(bool newValue)
        {
            if (SelectedPage != null)
                SelectedPage.IsColorInverted = newValue;
        }

        /// <summary>
        /// Gets or sets a value indicating whether to invert the colors of the documents.
        /// </summary>
        public bool IsColorConverted
        {
            get
            {
                return (bool)GetValue(IsColorConvertedProperty);
            }
            set
            {
                SetValue(IsColorConvertedProperty, value);
            }
        }

        /// <summary>
        /// Turns the single resolution enum into three mutually exclusive flags in ViewerSettings.
        /// For example, Mittel sets IsFeinAufloesungEnabled to false, IsMittelAufloesungEnabled to
        /// true and IsGrobAufloesungEnabled to false. A value outside the three known levels leaves
        /// the flags unchanged, although the CanOverrideRegistry clearing above still applies. The
        /// value is returned unchanged.
        /// </summary>
        private static object OnAufloesungsstufeSet(DependencyObject dependencyObject, object value)
        {
            var documentViewer = (DocumentViewer)dependencyObject;
            var aufloesungsstufe = (Aufloesungsstufe)value;
            if (!documentViewer._canOverrideRegistry)
            {
                documentViewer.ViewerSettings.IsFeinAufloesungEnabled.CanOverrideRegistry = false;
                documentViewer.ViewerSettings.IsMittelAufloesungEnabled.CanOverrideRegistry = false;
                documentViewer.ViewerSettings.IsGrobAufloesungEnabled.CanOverrideRegistry = false;
            }
            if (aufloesungsstufe == Aufloesungsstufe.Fein)
            {
                documentViewer.ViewerSettings.IsFeinAufloesungEnabled.Value = true;
                documentViewer.ViewerSettings.IsMittelAufloesungEnabled.Value = false;
                documentViewer.ViewerSettings.IsGrobAufloesungEnabled.Value = false;
            }
            else if (aufloesungsstufe == Aufloesungsstufe.Mittel)
            {
                documentViewer.ViewerSettings.IsFeinAufloesungEnabled.Value = false;
                documentViewer.ViewerSettings.IsMittelAufloesungEnabled.Value = true;
                documentViewer.ViewerSettings.IsGrobAufloesungEnabled.Value = false;
            }
            else if (aufloesungsstufe == Aufloesungsstufe.Grob)
            {
                documentViewer.ViewerSettings.IsFeinAufloesungEnabled.Value = false;
                documentViewer.ViewerSettings.IsMittelAufloesungEnabled.Value = false;
                documentViewer.ViewerSettings.IsGrobAufloesungEnabled.Value = true;
            }
            return value;
        }
        /// <summary>
        /// Gets or sets the current resolution of the document viewer.
        /// </summary>
        public Aufloesungsstufe Aufloesungsstufe
        {
            get
            {
                return (Aufloesungsstufe)GetValue(AufloesungsstufeProperty);
            }
            set
            {
                SetValue(AufloesungsstufeProperty, value);
            }
        }

        /// <summary>
        /// Works like the resolution callback, but for display optimisation. Keine, Leicht or Stark
        /// each set exactly one of the three ViewerSettings flags to true and the other two to
        /// false. Other values only get the optional CanOverrideRegistry clearing, and the value is
        /// returned unchanged.
        /// </summary>
        private static object OnAnzeigeOptimierungSet(DependencyObject dependencyObject, object value)
        {
            var documentViewer = (DocumentViewer)dependencyObject;
            var anzeigeOptimierung = (AnzeigeOptimierung)value;
            if (!documentViewer._canOverrideRegistry)
            {
                documentViewer.ViewerSettings.IsKeineAnzeigeOptimierungEnabled.CanOverrideRegistry = false;
                documentViewer.ViewerSettings.IsLeichteAnzeigeOptimierungEnabled.CanOverrideRegistry = false;
                documentViewer.ViewerSettings.IsStarkeAnzeigeOptimierungEnabled.CanOverrideRegistry = false;
            }
            if (anzeigeOptimierung == AnzeigeOptimierung.Keine)
            {
                documentViewer.ViewerSettings.IsKeineAnzeigeOptimierungEnabled.Value = true;
                documentViewer.ViewerSettings.IsLeichteAnzeigeOptimierungEnabled.Value = false;
                documentViewer.ViewerSettings.IsStarkeAnzeigeOptimierungEnabled.Value = false;
            }
            else if (anzeigeOptimierung == AnzeigeOptimierung.Leicht)
            {
                documentViewer.ViewerSettings.IsKeineAnzeigeOptimierungEnabled.Value = false;
                documentViewer.ViewerSettings.IsLeichteAnzeigeOptimierungEnabled.Value = true;
                documentViewer.ViewerSettings.IsStarkeAnzeigeOptimierungEnabled.Value = false;
            }
            else if (anzeigeOptimierung == AnzeigeOptimierung.Stark)
            {
                documentViewer.ViewerSettings.IsKeineAnzeigeOptimierungEnabled.Value = false;
                documentViewer.ViewerSettings.IsLeichteAnzeigeOptimierungEnabled.Value = false;
                documentViewer.ViewerSettings.IsStarkeAnzeigeOptimierungEnabled.Value = true;
            }
            return value;
        }
        /// <summary>
        /// Gets or sets the current image optimization level of the document viewer.
        /// </summary>
        public AnzeigeOptimierung AnzeigeOptimierung
        {
            get
            {
                return (AnzeigeOptimierung)GetValue(AnzeigeOptimierungProperty);
            }
            set
            {
                SetValue(AnzeigeOptimierungProperty, value);
            }
        }

        /// <summary>
        /// Keeps the selection behaviour in step with the output-menu switch. Enabling unregisters
        /// the behaviour and then registers it again, so each enable starts from a new
        /// registration. Disabling first leaves image selection mode and then removes the
        /// behaviour.
        /// </summary>
        private static void AreOutputMenuItemsEnabledPropertyChangedCallback(DependencyObject dependencyObject,
            DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            // Guards against a sender that is not a DocumentViewer and against a null new value
            // before the boolean cast below.
            if (!((dependencyObject as DocumentViewer) is DocumentViewer docViewer)
                || dependencyPropertyChangedEventArgs.NewValue is null)
            {
                return;
            }

            if ((bool)dependencyPropertyChangedEventArgs.NewValue)
            {
                docViewer.UnregisterSelectionBehavior();
                docViewer.RegisterSelectionBehavior();
            }
            else
            {
                docViewer.IsInImageSelectionMode = false;
                docViewer.UnregisterSelectionBehavior();
            }
        }

        /// <summary>
        ///     Gets or sets a value that indicates whether the output menus and its items are enabled or not.
        /// </summary>
        public bool AreOutputMenuItemsEnabled
        {
            get { return (bool)GetValue(AreOutputMenuItemsEnabledProperty); }
            set { SetValue(AreOutputMenuItemsEnabledProperty, value); }
        }

        #region External ToolBar and Context Menu

        /// <summary>
        /// Internal wrapper over a read-only property. It reads through the key's
        /// DependencyProperty and writes with the key itself, so only code holding the key can set
        /// the panel.
        /// </summary>
        internal StackPanel ExternalToolBarButtonsStackPanel
        {
            get => (StackPanel)GetValue(ExternalToolBarButtonsStackPanelProperty.DependencyProperty);
            set => SetValue(ExternalToolBarButtonsStackPanelProperty, value);
        }

        /// <summary>
        /// Same read-only key pattern as the first external toolbar panel, for the second panel of
        /// externally supplied buttons.
        /// </summary>
        internal StackPanel SecondExternalToolBarButtonsStackPanel
        {
            get => (StackPanel)GetValue(SecondExternalToolBarButtonsStackPanelProperty.DependencyProperty);
            set => SetValue(SecondExternalToolBarButtonsStackPanelProperty, value);
        }
        /// <summary>
        /// Read-only key property that holds UI elements supplied from outside for the context
        /// menu; the collection instance is replaced only through the key.
        /// </summary>
        internal ObservableCollection<UIElement> ExternalContextMenuItems
        {
            get => (ObservableCollection<UIElement>)GetValue(ExternalContextMenuItemsProperty.DependencyProperty);
            set => SetValue(ExternalContextMenuItemsProperty, value);
        }

        #endregion

        #region SelectedPageRotationAngle

        /// <summary>
        /// Gets the page rotation angle of the currently selected page.
        /// </summary>
        public double SelectedPageRotationAngle
        {
            // The setter is private and writes through the property key, so outside code can read
            // the angle but only this class can change it.
            get => (double)GetValue(SelectedPageRotationAngleProperty);
            private set => SetValue(SelectedPageRotationAnglePropertyKey, value);
        }

        #endregion

        /// <summary>
        ///     Gets or sets the number of documents.
        /// </summary>
        /// <remarks>
        ///     The is required for the data binding functionality.
        /// </remarks>
        public int DocumentCount
        {
            // Normally driven by the one-way binding to Documents.Count that OnDocumentsChanged
            // creates. Assigning a local value, as the handlers below do, replaces that binding
            // until OnDocumentsChanged runs again.
            get { return (int)GetValue(DocumentCountProperty); }
            set { SetValue(DocumentCountProperty, value); }
        }

        /// <summary>
        ///     Is called when the <see cref="DocumentsProperty" /> is being changed.
        /// </summary>
        /// <param name="oldValue">The old value of the property.</param>
        /// <param name="newValue">The new value of the property.</param>
        protected virtual void OnDocumentsChanged(IList oldValue, IList newValue)
        {
            // Set binding for the document count. It is necessary to have the count available in bindings.
            SetBinding(DocumentCountProperty, new Binding("Count") { Mode = BindingMode.OneWay, Source = Documents });

            // Remove handler for old value
            if ((oldValue is INotifyCollectionChanged) && (oldValue != null))
                ((INotifyCollectionChanged)oldValue).CollectionChanged -= OnDocumentsCollectionChanged;

            // Add handler for new value
            if ((newValue is INotifyCollectionChanged) && (newValue != null))
                ((INotifyCollectionChanged)newValue).CollectionChanged += OnDocumentsCollectionChanged;

            // Clear the active document if the documents source gets null.
            if (Documents == null)
            {
                // With no source list, the count is forced to 0. Setting ActiveDocument to null
                // runs OnActiveDocumentChanged's empty branch, which shows the no-data content and
                // disables the toolbar.
                DocumentCount = 0;
                ActiveDocument = null;
                return;
            }

            // Queues an empty action at Background priority on the current thread's dispatcher;
            // the action itself performs no work.
            Dispatcher.CurrentDispatcher.BeginInvoke(
                new Action(
                    () => { }),
                DispatcherPriority.Background);
        }

        /// <summary>
        ///     Occurs when the collection of documents (i.e. the binding source) changes.
        /// </summary>
        /// <param name="sender"> The source of this event. </param>
        /// <param name="e"> The details of the event. </param>
        private void OnDocumentsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Only Add, Remove, Replace and Reset refresh DocumentCount and recheck next and previous
            // navigation; Move notifications fall through without any update here.
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                case NotifyCollectionChangedAction.Remove:
                case NotifyCollectionChangedAction.Replace:
                case NotifyCollectionChangedAction.Reset:
                    // Update count provider
                    DocumentCount = Documents.Count;
                    CanMoveToNextDocument();
                    CanMoveToPreviousDocument();
                    break;
            }
        }

        /// <summary>
        /// Static change callback that casts the old and new values to IList and forwards them; a
        /// value that is not an IList would fail this cast.
        /// </summary>
        private static void OnDocumentsChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs eventArgs)
        {
            ((DocumentViewer)dependencyObject).OnDocumentsChanged((IList)eventArgs.OldValue, (IList)eventArgs.NewValue);
        }


        /// <summary>
        /// Gets or sets the collection of available documents in the viewer.
        /// The provided collection must implement the interface <see cref="IList" />
        /// </summary>
        public IList Documents
        {
            get { return (IList)GetValue(DocumentsProperty); }
            set { SetValue(DocumentsProperty, value); }
        }

        /// <summary>
        /// Runs inside a dispatched trace scope. It refreshes optimisation availability, moves the
        /// attachment tab back to the bottom-right, and virtualizes the old document. A new
        /// document must be a member of Documents. Its index is synchronised and the side panels
        /// and toolbar are reset. It is then realized with the resolution and optimisation read
        /// from ViewerSettings. Navigation checks and the change event come last, so listeners see
        /// a fully activated document.
        /// </summary>
        protected virtual void OnActiveDocumentChanged(IDocument oldValue, IDocument newValue)
        {
            using (new DispatchedTraceScope(OpCodes.DocumentViewerModule.ActiveDocumentChanged,
                       "DocumentViewer ActiveDocumentChanged"))
            {
                SetAreOptimizationOptionsAvailable();

                //make sure attachment tab is always at last position in sidebar - might have been changed by pages loner previously
                _tabPlacementHelper.SetTabItemPlacement("AttachmentTab", TabPlacement.BottomRight);

                // remove pages from the old document
                if (oldValue is IVirtualizedItem oldVirtualizedDocument)
                {
                    // Releases every requested field of the previous document before the new one
                    // is realized, so only the active document keeps its pages loaded.
                    oldVirtualizedDocument.Virtualize(RequestedFields.All);
                }

                // If there is a new document, activate it
                if (newValue != null)
                {
                    // ActiveDocument can only be set to a member of the current Documents list.
                    // Any other value, including any value when Documents is null, throws before
                    // anything else is changed.
                    if (Documents == null || !Documents.Contains(newValue))
                        throw new ArgumentOutOfRangeException(nameof(newValue),
                            "The selected document does not exist in the current source list.");
                    // Writing the index runs OnActiveDocumentIndexChanged, which sets
                    // ActiveDocument to this same object. The value does not change, so no second
                    // activation follows.
                    ActiveDocumentIndex = Documents.IndexOf(newValue);
                    _searchManager?.Reset();
                    if (_markersView != null)
                    {
                        _markersView.NoDataContentVisibility = Visibility.Collapsed;
                    }
                    if (_thumbnailView != null)
                    {
                        _thumbnailView.NoDataContentVisibility = Visibility.Collapsed;
                    }
                    if (_searchTabItem != null)
                    {
                        _searchTextBox.Text = String.Empty;
                    }
                    if (_toolBar != null)
                    {
                        _toolBar.IsEnabled = true;
                    }

                    // activate document
                    if (newValue is IVirtualizedItem virtualizedDocument)
                    {
                        // Optimisation is taken from ViewerSettings and applied to every
                        // DocumentPartBase before Realize, so parts are realized with it. Parts of
                        // other types are skipped by OfType.
                        AnzeigeOptimierung =
                            AnzeigeOptimierungHelper.GetAnzeigeOptimierung(ViewerSettings);
                        ActiveDocument.DocumentParts.OfType<DocumentPartBase>().ToList()
                            .ForEach(part => { part.SetPropertiesOnDocumentPartBase(AnzeigeOptimierung); });
                        // The resolution must be known before Realize, because ToDpi turns it into
                        // the DPI passed in RealizeDocParam together with ShowPagesOfAttachments.
                        Aufloesungsstufe = AufloesungsstufeHelper.GetAufloesungsstufe(ViewerSettings);
                        virtualizedDocument.Realize(
                            new RealizeDocParam(Aufloesungsstufe.ToDpi(), ShowPagesOfAttachments));
                    }

                    // Printing is enabled only when PrintHelper accepts the new document's parts,
                    // so the flag is re-evaluated on every activation.
                    IsPrintingEnabled = PrintHelper.CanPrint(newValue.DocumentParts);
                }
                else
                {
                    // With no active document, the marker and thumbnail views show their no-data
                    // content, and the toolbar is disabled so that its commands cannot act on
                    // nothing.
                    if (_markersView != null)
                    {
                        _markersView.NoDataContentVisibility = Visibility.Visible;
                    }

                    if (_thumbnailView != null)
                    {
                        _thumbnailView.NoDataContentVisibility = Visibility.Visible;
                    }
                    if (_toolBar != null)
                    {
                        _toolBar.IsEnabled = false;
                    }
                }

                // Navigation availability and the ActiveDocumentChanged event are handled for both
                // null and non-null documents, after all other state has been updated.
                CanMoveToNextDocument();
                CanMoveToPreviousDocument();
                RaiseChangedEvent(ActiveDocumentChanged, ActiveDocumentProperty, oldValue, newValue);
            }
        }

        /// <summary>
        /// After activating the document, the callback applies the zoom level again so that the
        /// newly realized pages use the current zoom.
        /// </summary>
        private static void OnDocumentChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs eventArgs)
        {
            var docViewer = (DocumentViewer)dependencyObject;
            docViewer.OnActiveDocumentChanged((IDocument)eventArgs.OldValue, (IDocument)eventArgs.NewValue);
            docViewer.ApplyZoomLevel();
        }

        /// <summary>
        /// Gets or sets the currently displayed <see cref="IDocument" /> in the control.
        /// </summary>
        public IDocument ActiveDocument
        {
            get { return (IDocument)GetValue(ActiveDocumentProperty); }
            set { SetValue(ActiveDocumentProperty, value); }
        }

        /// <summary>
        /// Determines whether annotations and stamps are noted as stamp or free annotation via radio buttons.
        /// </summary>
        public bool StempelEnabled
        {
            get => (bool)GetValue(StempelEnabledProperty);
            set => SetValue(StempelEnabledProperty, value);
        }

        public bool IsStempelConfigurationEnabled
        {
            get => (bool)GetValue(IsStempelConfigurationEnabledProperty);
            set => SetValue(IsStempelConfigurationEnabledProperty, value);
        }

        /// <summary>
        /// A negative index is normalised to -1 and clears the document. For example, -5 becomes
        /// -1, which re-enters this method and sets ActiveDocument to null again without a further
        /// change. Any index at or beyond Documents.Count throws, as does a non-negative index when
        /// Documents is null.
        /// </summary>
        protected virtual void OnActiveDocumentIndexChanged(int oldValue, int newValue)
        {
            if (newValue < 0)
            {
                ActiveDocumentIndex = -1;
                ActiveDocument = null;
            }
            else
            {
                if (Documents == null)
                    throw new ArgumentOutOfRangeException(nameof(newValue), "No source list defined.");

                // An item that is not an IDocument gives null through the as-cast, so
                // ActiveDocument becomes null even though the index stays non-negative.
                if (newValue < Documents.Count)
                    ActiveDocument = Documents[newValue] as IDocument;
                else
                    throw new ArgumentOutOfRangeException("ActiveDocumentIndex is out of range.",
                        new IndexOutOfRangeException());
            }
        }

        /// <summary>
        /// Static change callback that unboxes both indices and forwards them to the instance
        /// overload.
        /// </summary>
        private static void OnActiveDocumentIndexChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs eventArgs)
        {
            ((DocumentViewer)dependencyObject).OnActiveDocumentIndexChanged((int)eventArgs.OldValue,
                (int)eventArgs.NewValue);
        }

        public int ActiveDocumentIndex
        {
            get => (int)GetValue(ActiveDocumentIndexProperty);
            set => SetValue(ActiveDocumentIndexProperty, value);
        }

        #region Properties

        #region Publics - Marker
        public DataTemplate MarkerDataTemplate
        {
            get { return (DataTemplate)GetValue(MarkerDataTemplateProperty); }
            set { SetValue(MarkerDataTemplateProperty, value); }
        }
        #endregion

        #region Publics- Template

        public DataTemplateSelector ItemTemplateSelector
        {
            get { return (DataTemplateSelector)GetValue(ItemTemplateSelectorProperty); }
            set { SetValue(ItemTemplateSelectorProperty, value); }
        }

        #endregion

        #region Event handler

        /// <summary>
        /// Empty virtual hook that derived viewers can override to react to a new item template
        /// selector.
        /// </summary>
        protected virtual void OnItemTemplateSelectorChanged(DataTemplateSelector oldValue, DataTemplateSelector newValue)
        {
        }

        /// <summary>
        /// Static change callback that casts both values to the viewer's own DataTemplateSelector
        /// type and forwards them to the overridable hook.
        /// </summary>
        private static void OnItemTemplateSelectorChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs eventArgs)
        {
            ((DocumentViewer)dependencyObject).OnItemTemplateSelectorChanged((DataTemplateSelector)eventArgs.OldValue, (DataTemplateSelector)eventArgs.NewValue);
        }

        /// <summary>
        /// Rechecks page rotation, then derives SelectedPageIndex from the page viewer's items. A
        /// page missing from those items gives index -1. If the index was different before,
        /// OnSelectedPageIndexChanged then sets SelectedPage back to null. Without a page viewer,
        /// the index is left unchanged.
        /// </summary>
        protected virtual void OnSelectedPageChanged(IPage oldValue, IPage newValue)
        {
            CanRotatePage();
            // Set SelectedPageIndex
            if (newValue == null)
                SelectedPageIndex = -1;
            else if (_pageViewer != null)
                SelectedPageIndex = _pageViewer.Items.IndexOf(newValue);

            // The change event is raised before IsColorConverted is synchronised, so handlers
            // still see the previous page's colour toggle.
            RaiseChangedEvent(SelectedPageChanged, SelectedPageProperty, oldValue, newValue);
            // Copies the new page's inversion state into the viewer's toggle; a null page gives
            // false.
            IsColorConverted = newValue != null && newValue.IsColorInverted;
        }

        /// <summary>
        /// Static change callback that casts both values to IPage and forwards them to the
        /// overridable handler.
        /// </summary>
        private static void OnSelectedPageChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs eventArgs)
        {
            ((DocumentViewer)dependencyObject).OnSelectedPageChanged((IPage)eventArgs.OldValue, (IPage)eventArgs.NewValue);
        }

        public IPage SelectedPage
        {
            get { return (IPage)GetValue(SelectedPageProperty); }
            set { SetValue(SelectedPageProperty, value); }
        }

        /// <summary>
        /// Negative indices become -1 and clear the page. Indices past the end are clamped. For
        /// example, with 5 items, 9 becomes 4 and returns, and the nested change for 4 then selects
        /// item 4. With 0 items the clamp gives -1, which re-enters this method and clears the
        /// page. Without a page viewer, the index is kept and the page stays unchanged.
        /// </summary>
        protected virtual void OnSelectedPageIndexChanged(int oldValue, int newValue)
        {
            if (newValue < 0)
            {
                SelectedPageIndex = -1;
                SelectedPage = null;
            }
            else
            {
                if (_pageViewer != null)
                {
                    if (newValue > (_pageViewer.Items.Count - 1))
                    {
                        SelectedPageIndex = _pageViewer.Items.Count - 1;
                        return;
                    }

                    SelectedPage = _pageViewer.Items[newValue] as IPage;
                }
            }
        }

        /// <summary>
        /// Static change callback that unboxes both indices and forwards them to the overridable
        /// handler.
        /// </summary>
        private static void OnSelectedPageIndexChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs eventArgs)
        {
            ((DocumentViewer)dependencyObject).OnSelectedPageIndexChanged((int)eventArgs.OldValue,
                (int)eventArgs.NewValue);
        }

        public int SelectedPageIndex
        {
            get { return (int)GetValue(SelectedPageIndexProperty); }
            set { SetValue(SelectedPageIndexProperty, value); }
        }

        #endregion

        #endregion
    }
}
