/*
 * Copies, cuts and pastes Haftnotiz and StempelAnnotation objects through ClipboardWrapper for one
 * DocumentViewer. It reacts to Ctrl+C, Ctrl+X and Ctrl+V on the viewer and to calls coming from
 * the context menu. When the context menu opens, it records the click point on the page's
 * annotation canvas and the document part that owns the page, and it updates the viewer's
 * ClipBoardContainsAnnotation flag. Copy stores a clone, with a stamp's image turned into PNG
 * bytes. Paste rebuilds an annotation, scales it to the selected page's canvas, keeps it inside
 * the page, places it above the existing annotations and selects it, then copies it back so that
 * repeated hotkey pastes keep stepping further along.
 */
namespace Torderel.DocumentViewer.Controls.Utils
{
    using System;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using DocumentViewer = Torderel.DocumentViewer.Controls.DocumentViewer;
    using System.Windows.Documents;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;

    using Behaviors;

    using Contracts.Interfaces;

    using Torderel.DocumentViewer.Utils.Extensions;

    using Model.Annotations;

    /// <summary>
    /// This class handles the clip board related actions for annotation.
    /// </summary>
    public class AnnotationClipBoardManager
    {
        /// <summary>
        /// The viewer whose keys, selection, active document and clipboard flag this manager works
        /// with. It is set once, in the constructor.
        /// </summary>
        private readonly DocumentViewer _documentViewer;
        /// <summary>
        /// The click point in AnnotationCanvas coordinates, used only by pastes made from the menu.
        /// It keeps its previous value, (0,0) at first, when the menu opens outside a page.
        /// </summary>
        private Point _annotationPastePoint;
        /// <summary>
        /// The part that owns the clicked page or the selected page. ContextMenuOpening and
        /// PasteAnnotationFromClipBoard set it, and a successful paste resets it to null.
        /// </summary>
        private IDocumentPart _selectedDocumentPart;

        /// <summary>
        /// Initializes a new instance of the <see cref="AnnotationClipBoardManager" /> class.
        /// </summary>
        /// <param name="documentViewer">The document viewer.</param>
        public AnnotationClipBoardManager(DocumentViewer documentViewer)
        {
            this._documentViewer = documentViewer;

            // Subscribing in the constructor makes the shortcuts work as soon as the manager
            // exists.
            this._documentViewer.KeyDown += this.DocumentViewer_OnKeyDown;
        }

        /// <summary>
        /// Saves the point of context menu opening.
        /// </summary>
        /// <param name="contextMenuEventArgs">The <see cref="ContextMenuEventArgs"/> instance containing the event data.</param>
        public void ContextMenuOpening(ContextMenuEventArgs contextMenuEventArgs)
        {
            // The paste point and part are updated only when the menu opens over a UIElement
            // inside a PageViewerItem that holds a canvas named "AnnotationCanvas". In every other
            // case the earlier values remain.
            if (contextMenuEventArgs.OriginalSource is UIElement originalSource)
            {
                var pageViewerItem = originalSource.GetVisualAncestor<PageViewerItem>();
                if (pageViewerItem != null)
                {
                    // The cursor coordinates are treated as relative to originalSource and then
                    // converted into AnnotationCanvas coordinates below.
                    var cursorPositionOnCanvas = new Point(contextMenuEventArgs.CursorLeft, contextMenuEventArgs.CursorTop);
                    var annotationCanvas = pageViewerItem.GetVisualDescendents<Canvas>().FirstOrDefault(x => x.Name.Equals("AnnotationCanvas"));
                    if (annotationCanvas != null)
                    {
                        // The PageViewerItem's DataContext is cast directly to IPage, so any other
                        // type throws here.
                        var page = (IPage)pageViewerItem.DataContext;
                        this._annotationPastePoint = originalSource.TransformToVisual(annotationCanvas).Transform(cursorPositionOnCanvas);

                        var doc = this._documentViewer.ActiveDocument;
                        // This is null when no part of the active document contains the page.
                        this._selectedDocumentPart = doc.DocumentParts.FirstOrDefault(x => x.Pages.Contains(page));
                    }
                }
            }

            // The flag is refreshed every time the menu opens, whether or not a page was found,
            // because the clipboard may have changed since the last opening.
            if (!ClipBoardContainsAnnotation(ClipboardWrapper.GetDataObject()))
            {
                this._documentViewer.ClipBoardContainsAnnotation = false;
                return;
            }

            this._documentViewer.ClipBoardContainsAnnotation = true;
        }

        /// <summary>
        /// Called when a key is pressed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="keyEventArgs">The <see cref="KeyEventArgs"/> instance containing the event data.</param>
        public void DocumentViewer_OnKeyDown(object sender, KeyEventArgs keyEventArgs)
        {
            // HasFlag is also true when Shift or Alt is held together with Ctrl, so for example
            // Ctrl+Shift+V pastes as well. Passing true marks the paste as a hotkey paste, which
            // ignores the menu click point.
            if (keyEventArgs.Key.Equals(Key.V) && Keyboard.Modifiers.HasFlag(ModifierKeys.Control))
            {
                this.PasteAnnotationFromClipBoard(true);
            }
            else if (keyEventArgs.Key.Equals(Key.C) && Keyboard.Modifiers.HasFlag(ModifierKeys.Control))
            {
                // Copy and cut act only when the viewer reports a selected annotation.
                var selectedAnnotation = this._documentViewer.GetSelectedAnnotation();

                if (selectedAnnotation != null)
                {
                    this.CopyAnnotationToClipBoard(selectedAnnotation);
                }
            }
            else if (keyEventArgs.Key.Equals(Key.X) && Keyboard.Modifiers.HasFlag(ModifierKeys.Control))
            {
                var selectedAnnotation = this._documentViewer.GetSelectedAnnotation();

                if (selectedAnnotation != null)
                {
                    this.CutAnnotationToClipBoard(selectedAnnotation);
                }
            }
        }

        /// <summary>
        /// Copies the annotation to clip board.
        /// </summary>
        /// <param name="annotation">The annotation.</param>
        public void CopyAnnotationToClipBoard(IAnnotation annotation)
        {
            // Copy does nothing unless the annotation is selected and annotations are visible. The
            // paste method's final copy-back relies on the pasted annotation having been selected
            // first.
            if (annotation == null || !annotation.IsSelected || !this._documentViewer.AnnotationsVisible)
            {
                return;
            }

            // The types are compared exactly, so subclasses and all other annotation types are
            // ignored.
            var currentAnnotationType = annotation.GetType();

            IAnnotation annotationClone = null;
            if (currentAnnotationType == typeof(Haftnotiz))
            {
                annotationClone = ((Haftnotiz)annotation).DeepCopy();
            }
            else if (currentAnnotationType == typeof(StempelAnnotation))
            {
                // On the clone only, Image is swapped for PNG bytes and then set to null, so the
                // clipboard object carries the picture as bytes. GetAnnotationFormClipBoard
                // reverses this swap.
                var annotationModel = (StempelAnnotation)((StempelAnnotation)annotation).DeepCopy();
                annotationModel.BitmapBytes = annotationModel.Image.ToPngBytes();
                annotationModel.Image = null;

                annotationClone = annotationModel;
            }
            else
            {
                return;
            }

            // This replaces whatever the clipboard held before.
            ClipboardWrapper.SetDataObject(annotationClone);
        }

        /// <summary>
        /// Pastes the annotation from clip board.
        /// <param name="hotKeyUsed">shows if pasteCommand is called by hotKey (true) or context menu (false)</param>
        /// </summary>
        public void PasteAnnotationFromClipBoard(object hotKeyUsed)
        {
            // hotKeyUsed is unboxed to bool further down, so any value other than a boxed bool
            // throws. A paste needs an active part, and annotations must be both enabled and
            // visible.
            if (this._documentViewer.ActiveDocumentPart == null || !this._documentViewer.AnnotationsEnabled || !this._documentViewer.AnnotationsVisible)
            {
                return;
            }

            var selectedPage = this._documentViewer.SelectedPage;
            var doc = this._documentViewer.ActiveDocument;
            // The part is recomputed from SelectedPage, which overwrites the part stored by
            // ContextMenuOpening. A null or ReadOnly part stops the paste.
            this._selectedDocumentPart = doc.DocumentParts.FirstOrDefault(x => x.Pages.Contains(selectedPage));

            if (this._selectedDocumentPart == null || this._selectedDocumentPart.ReadOnly)
            {
                return;
            }

            // This is null when no PageViewerItem for the selected page is found in the visual
            // tree.
            var annotationCanvas = this.GetAnnotationCanvasOfSelectedPage();
            if (annotationCanvas == null)
            {
                return;
            }

            // Despite their names, these two variables hold the full canvas height and width.
            // Every relative value below is measured against them, for example an 800 by 600
            // canvas.
            var currentCenterPosY = annotationCanvas.ActualHeight;
            var currentCenterPosX = annotationCanvas.ActualWidth;

            bool wasHotKeyUsed = (bool)hotKeyUsed;

            // DocumentViewer should store the state of an annotation on the clip board, so that a copy and paste can be done.
            // Therefore, it is necessary to clone the annotation that's currently stored on the clip board for later use.
            // This has to be done because an annotation can only be part of one marker or page at a time.
            // Otherwise annotations would have to be added and removed from the clip board once pasted.
            const double relativeOffsetForHotKey = 0.01;
            // This is null when the clipboard holds neither supported type.
            var annotationToPaste = this.GetAnnotationFormClipBoard();
            if (annotationToPaste == null)
            {
                return;
            }

            // A menu paste places the top-left corner at the click point. For example, point
            // (300,200) on a 600-wide, 800-high canvas gives RelativeLeft 0.5 and RelativeTop
            // 0.25.
            if (!wasHotKeyUsed)
            {
                annotationToPaste.RelativeTop = this._annotationPastePoint.Y / currentCenterPosY;
                annotationToPaste.RelativeLeft = this._annotationPastePoint.X / currentCenterPosX;
            }

            // The relative size comes from the copied absolute size: a Width of 120 on a 600-wide
            // canvas gives 0.2.
            annotationToPaste.RelativeHeight = annotationToPaste.Height / currentCenterPosY;
            annotationToPaste.RelativeWidth = annotationToPaste.Width / currentCenterPosX;

            // A hotkey paste moves the copied relative position 0.01 down and right, so repeated
            // pastes cascade. If the box would then overrun an edge, it restarts at the corner;
            // for example, RelativeLeft 0.85 plus 0.01 plus a width of 0.2 exceeds 1.
            if (wasHotKeyUsed)
            {
                annotationToPaste.RelativeTop = annotationToPaste.RelativeTop + relativeOffsetForHotKey;
                annotationToPaste.RelativeLeft = annotationToPaste.RelativeLeft + relativeOffsetForHotKey;

                if (annotationToPaste.RelativeTop + annotationToPaste.RelativeHeight > 1 || annotationToPaste.RelativeLeft + annotationToPaste.RelativeWidth > 1)
                {
                    annotationToPaste.RelativeTop = 0;
                    annotationToPaste.RelativeLeft = 0;
                }
            }

            // Top and Height are recomputed from the relative values only when ReferenceHeight
            // already equals the canvas height. With ReferenceHeight 800, canvas 800 and
            // RelativeTop 0.26, Top becomes 208. Otherwise only ReferenceHeight is updated, and
            // the copied Top and Height stay as they were.
            if (Math.Abs(annotationToPaste.ReferenceHeight - currentCenterPosY) < 1e-06)
            {
                annotationToPaste.Top = annotationToPaste.RelativeTop * currentCenterPosY;
                annotationToPaste.Height = annotationToPaste.RelativeHeight * currentCenterPosY;
            }
            else
            {
                annotationToPaste.ReferenceHeight = currentCenterPosY;
            }

            // The same rule applies horizontally, using ReferenceWidth, Left and Width.
            if (Math.Abs(annotationToPaste.ReferenceWidth - currentCenterPosX) < 1e-06)
            {
                annotationToPaste.Left = annotationToPaste.RelativeLeft * currentCenterPosX;
                annotationToPaste.Width = annotationToPaste.RelativeWidth * currentCenterPosX;
            }
            else
            {
                annotationToPaste.ReferenceWidth = currentCenterPosX;
            }

            // Clamps the unrotated box inside the canvas. For example, Left 550 with Width 120 on
            // a 600-wide canvas becomes Left 480.
            CheckBoundsForPastedAnnotation(annotationToPaste, currentCenterPosX, currentCenterPosY);

            // Angles within 0.001 count as unrotated. Otherwise the bounding rectangle of the box,
            // rotated by RotationAngle around the point (0.5, 0.5), is checked as well.
            if (Math.Abs(annotationToPaste.RotationAngle) > 0.001)
            {
                var rotatedAnnotationRectangle = new Rect(new Point(annotationToPaste.Left, annotationToPaste.Top), new Size(annotationToPaste.Width, annotationToPaste.Height)).TransformRectWithRotation(new Point(0.5, 0.5), annotationToPaste.RotationAngle);
                CheckBoundsforRotatedAnnotation(annotationToPaste, rotatedAnnotationRectangle, currentCenterPosX, currentCenterPosY);
            }

            // The pasted annotation goes one above the highest ZIndex on the selected page, so a
            // page whose maximum is 3 gives 4. A page with no annotations gives 0.
            var zIndex = 0;
            if (this._selectedDocumentPart.AllAnnotations != null && this._documentViewer.SelectedPage.Annotations.Any())
            {
                zIndex = this._documentViewer.SelectedPage.Annotations.Max(x => x.ZIndex);
                zIndex++;
            }

            annotationToPaste.ZIndex = zIndex;

            // The PageIndex from the part's ModifiedPages entry for this page is preferred, with
            // the page's own PageIndex as the fallback.
            int pageIndex;
            var modifiedPage = this._selectedDocumentPart.ModifiedPages.FirstOrDefault(x => x.Page == this._documentViewer.SelectedPage);
            if (modifiedPage == null)
            {
                pageIndex = this._documentViewer.SelectedPage.PageIndex;
            }
            else
            {
                pageIndex = modifiedPage.PageIndex;
            }

            // If validation fails, the paste stops before anything has been added.
            if (!AddAnnotationBehaviorBase.ValidateAnnotation(annotationToPaste, pageIndex))
            {
                return;
            }

            this._selectedDocumentPart.AddAnnotation(annotationToPaste, pageIndex);
            // The `as` casts skip any collection that is not of the expected concrete type. The
            // pasted annotation is then selected among all annotations and markers of the active
            // document.
            var annotations = this._documentViewer.ActiveDocument.Annotations as System.Collections.Generic.List<IAnnotation>;
            var markers = this._documentViewer.ActiveDocument.Markers as System.Collections.Generic.IList<IMarker>;
            var selectables = new System.Collections.Generic.List<ISelectable>();
            if (annotations != null)
            {
                selectables.AddRange(annotations);
            }

            if (markers != null)
            {
                selectables.AddRange(markers);
            }

            selectables.Select(annotationToPaste);

            // The part is reset only on success; the early returns above leave it set.
            this._selectedDocumentPart = null;

            // Because the annotation is now selected, this stores its new position on the
            // clipboard. The next hotkey paste is therefore offset from this copy rather than from
            // the original.
            this.CopyAnnotationToClipBoard(annotationToPaste);
        }

        /// <summary>
        /// Gets the annotation from the clip board.
        /// </summary>
        /// <returns>
        /// Annotation if available or null.
        /// </returns>
        private AnnotationBase GetAnnotationFormClipBoard()
        {
            // Stamps are checked before Haftnotiz, so a stamp wins if the clipboard holds both.
            var clipBoardData = ClipboardWrapper.GetDataObject();

            if (!ClipBoardContainsAnnotation(clipBoardData))
            {
                return null;
            }

            if (clipBoardData.GetDataPresent(typeof(StempelAnnotation)))
            {
                var annotation = (StempelAnnotation)clipBoardData.GetData(typeof(StempelAnnotation));

                if (annotation == null)
                {
                    return null;
                }

                // The Image is rebuilt from the PNG bytes and the bytes are dropped. The pasted
                // object carries neither the source's Id nor its AdditionalInformation, and its
                // background brush is rebuilt from ColorString.
                annotation.Image = annotation.BitmapBytes.ToBitmapSource(-1, BitmapCreateOptions.IgnoreColorProfile).TryFreeze();
                annotation.BitmapBytes = null;
                annotation.Id = -1;
                annotation.AdditionalInformation = null;
                annotation.RtfTextFieldBackground = (SolidColorBrush)new BrushConverter().ConvertFromString(annotation.ColorString);

                return annotation;
            }

            if (clipBoardData.GetDataPresent(typeof(Haftnotiz)))
            {
                var annotation = (Haftnotiz)clipBoardData.GetData(typeof(Haftnotiz));

                if (annotation == null)
                {
                    return null;
                }

                // If HaftnotizTemplate lists a brush with the same color, that brush instance is
                // reused. Otherwise the brush parsed from ColorString is used.
                var fromAnnotationColor = (SolidColorBrush)new BrushConverter().ConvertFrom(annotation.ColorString);

                if (this._documentViewer.HaftnotizTemplate != null && this._documentViewer.HaftnotizTemplate.AvailableColors != null)
                {
                    var availableColor = this._documentViewer.HaftnotizTemplate.AvailableColors.FirstOrDefault(x => ((SolidColorBrush)x).Color == fromAnnotationColor.Color);
                    if (availableColor != null)
                    {
                        annotation.Color = availableColor;
                    }
                    else
                    {
                        annotation.Color = fromAnnotationColor;
                    }
                }
                else
                {
                    annotation.Color = fromAnnotationColor;
                }

                annotation.Id = -1;
                annotation.AdditionalInformation = null;

                return annotation;
            }

            return null;
        }

        /// <summary>
        /// Deletes the annotation and copies it to clip board for later use.
        /// </summary>
        /// <param name="annotation">The annotation.</param>
        public void CutAnnotationToClipBoard(IAnnotation annotation)
        {
            // Cut skips Textmarker objects and anything not selected. It also leaves annotations
            // in ReadOnly parts, or in no part at all, untouched.
            if (annotation == null || !annotation.IsSelected || annotation.GetType() == typeof(Textmarker) || !this._documentViewer.AnnotationsVisible || (annotation.GetType() != typeof(Haftnotiz) && annotation.GetType() != typeof(StempelAnnotation)))
            {
                return;
            }

            var documentPart = this._documentViewer.ActiveDocument.DocumentParts.FirstOrDefault(x => x.AllAnnotations.Contains(annotation));
            if (documentPart == null || documentPart.ReadOnly)
            {
                return;
            }

            // The copy is made before the removal, so the clipboard already holds the annotation
            // by the time it leaves the part.
            this.CopyAnnotationToClipBoard(annotation);

            var page = documentPart.Pages.FirstOrDefault(x => x.Annotations.Contains(annotation));

            if (page == null)
            {
                return;
            }

            documentPart.RemoveAnnotation(annotation);

            // Focus goes back to the viewer so that later shortcuts reach
            // DocumentViewer_OnKeyDown.
            this._documentViewer.Focus();
        }

        /// <summary>
        /// Checks if the clip board contains an annotation.
        /// </summary>
        /// <param name="dataObject">The clip board data.</param>
        /// <returns>
        ///   <c>true</c> if the clip board contains an annotation; otherwise, <c>false</c>.
        /// </returns>
        private static bool ClipBoardContainsAnnotation(IDataObject dataObject)
        {
            // Returns false for a null data object, and true when either supported type is
            // present.
            return dataObject != null && (dataObject.GetDataPresent(typeof(Haftnotiz)) || dataObject.GetDataPresent(typeof(StempelAnnotation)));
        }

        /// <summary>
        /// The size is capped first and the position adjusted second, so the position uses the
        /// capped size. For example, Height 900 on an 800-high canvas becomes 800, and any Top
        /// above 0 is then reset to 0.
        /// </summary>
        private static void CheckBoundsForPastedAnnotation(IAnnotation pastedAnnotation, double referenceWidth, double referenceHeight)
        {
            if (pastedAnnotation.Width > referenceWidth)
            {
                pastedAnnotation.Width = referenceWidth;
            }

            if (pastedAnnotation.Height > referenceHeight)
            {
                pastedAnnotation.Height = referenceHeight;
            }

            if (pastedAnnotation.Top + pastedAnnotation.Height > referenceHeight)
            {
                pastedAnnotation.Top = referenceHeight - pastedAnnotation.Height;
            }

            if (pastedAnnotation.Left + pastedAnnotation.Width > referenceWidth)
            {
                pastedAnnotation.Left = referenceWidth - pastedAnnotation.Width;
            }
        }

        /// <summary>
        /// We have to compare the windows rectangle that surrounds the transformed annotation with the windows rectangle that represents the page to which this annotation will be pasted.
        /// If the rectangle of the rotated annotation is larger than the page we have to extend the rotated annotation.
        /// The goal is to paste a rotated annotation that has its full size on a page.
        /// If the rotated rectangle is smaller than the page, we have to check that in a similiar manner.
        ///
        /// </summary>
        /// <param name="pastedAnnotation"> The annotation that we are rotating.</param>
        /// <param name="transformedRectangle">The windows rectangle that surrounds the transformed annotation.</param>
        /// <param name="referenceWidth">The pixel value of the page's width.</param>
        /// <param name="referenceHeight">The pixel value of the page's height.</param>
        private static void CheckBoundsforRotatedAnnotation(IAnnotation pastedAnnotation, Rect transformedRectangle, double referenceWidth, double referenceHeight)
        {
            // if rectangle around annotation is larger than the page we have to extend the annotation.
            if (transformedRectangle.Width > referenceWidth)
            {
                // The width shrinks by the bounding rectangle's overflow: a rectangle 700 wide, an
                // annotation 600 wide and a page 600 wide give a new Width of 500.
                var diffWidthOfTransformedRectangleAndAnnotation = transformedRectangle.Width - pastedAnnotation.Width;
                pastedAnnotation.Width = referenceWidth - diffWidthOfTransformedRectangleAndAnnotation;
            }

            if (transformedRectangle.Height > referenceHeight)
            {
                var diffHeightOfTransformedRectangleAndAnnotation = transformedRectangle.Height - pastedAnnotation.Height;
                pastedAnnotation.Height = referenceHeight - diffHeightOfTransformedRectangleAndAnnotation;
            }

            // if rectangle around annotation is smaller than the page we have to check that in a similiar manner
            if (transformedRectangle.Top < 0)
            {
                // A negative bounding top moves the annotation down by that amount, so a top of
                // -30 adds 30 to Top.
                var pastDiffTop = transformedRectangle.Top;
                pastedAnnotation.Top = pastedAnnotation.Top - pastDiffTop;
            }

            if (transformedRectangle.Left < 0)
            {
                var pastDiffLeft = transformedRectangle.Left;
                pastedAnnotation.Left = pastedAnnotation.Left - pastDiffLeft;
            }

            // checking if after layout shifting annotation is cut off
            if (transformedRectangle.Top + transformedRectangle.Height > referenceHeight)
            {
                // These checks use the rectangle measured before the changes above. With a page
                // 800 high and a rectangle 300 high, Top becomes 500.
                pastedAnnotation.Top = referenceHeight - transformedRectangle.Height;
            }

            if (transformedRectangle.Left + transformedRectangle.Width > referenceWidth)
            {
                pastedAnnotation.Left = referenceWidth - transformedRectangle.Width;
            }
        }

        /// <summary>
        /// Returns the last Canvas under the PageViewerItem bound to SelectedPage, found by
        /// position rather than by name. It returns null when no such item or canvas exists.
        /// </summary>
        private Canvas GetAnnotationCanvasOfSelectedPage()
        {
            var listOfPageViewerItems = this._documentViewer.GetVisualDescendents<PageViewerItem>().ToList();
            var selectedPageViewerItem = listOfPageViewerItems.FirstOrDefault(x => x.DataContext == this._documentViewer.SelectedPage);
            var listOfCanvasOnSelectedPageViewerItem = selectedPageViewerItem?.GetVisualDescendents<Canvas>();
            return listOfCanvasOnSelectedPageViewerItem?.LastOrDefault();
        }
    }
}
