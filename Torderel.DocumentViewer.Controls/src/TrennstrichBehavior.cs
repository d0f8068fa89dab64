/*
 * Keeps the attached Rectangle's visibility in step with TrennstrichBehaviorHelper's rule for
 * whether the current page gets a divider below it. The value is recomputed when Document or
 * CurrentPage changes, when the behavior attaches, and when the document reports a change of its
 * "Pages" property. Changes that arrive before attachment are skipped because AssociatedObject is
 * still null, and OnAttached then computes the first value. The behavior starts listening to the
 * document only once both Document and CurrentPage are set.
 */
using System;
using System.ComponentModel;
using System.Windows;
using Torderel.DocumentViewer.Contracts.Interfaces;
using Torderel.DocumentViewer.Model;
using Microsoft.Xaml.Behaviors;

namespace Torderel.DocumentViewer.Controls;

public class TrennstrichBehavior : Behavior<System.Windows.Shapes.Rectangle>
{
    /// <summary>
    /// Set once in the constructor. It holds the rule that maps a page and a document to a
    /// Visibility.
    /// </summary>
    private readonly Func<IPage, IDocument, Visibility> _trennstrichVisibilityCalculator;

    public static readonly DependencyProperty DocumentProperty =
        DependencyProperty.Register("Document", typeof(IDocument), typeof(TrennstrichBehavior), new PropertyMetadata(null, OnDocumentChanged));

    private static void OnDocumentChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
    {
        var behavior = (TrennstrichBehavior)dependencyObject;
        behavior.OnDocumentChanged((IDocument)dependencyPropertyChangedEventArgs.OldValue, (IDocument)dependencyPropertyChangedEventArgs.NewValue);
    }

    /// <summary>
    /// Document already holds newValue when this runs, so the subscription below goes to the new
    /// document.
    /// </summary>
    private void OnDocumentChanged(IDocument oldValue, IDocument newValue)
    {
        if (oldValue is DocumentBase oldDocument)
        {
            oldDocument.PropertyChanged -= TrennstrichBehavior_PropertyChanged;
        }
        if (AssociatedObject != null)
        {
            AssociatedObject.Visibility = _trennstrichVisibilityCalculator(CurrentPage, newValue);
            // Removing the handler before adding it keeps a single subscription, even though both
            // property callbacks and OnAttached run this block. Document must derive from
            // DocumentBase or the cast throws InvalidCastException.
            if (CurrentPage != null && Document != null)
            {
                ((DocumentBase)Document).PropertyChanged -= TrennstrichBehavior_PropertyChanged;
                ((DocumentBase)Document).PropertyChanged += TrennstrichBehavior_PropertyChanged;
            }
        }
    }

    public IDocument Document
    {
        get => (IDocument)GetValue(DocumentProperty);
        set => SetValue(DocumentProperty, value);
    }

    public static readonly DependencyProperty CurrentPageProperty =
        DependencyProperty.Register("CurrentPage", typeof(IPage), typeof(TrennstrichBehavior), new PropertyMetadata(null, OnCurrentPageChanged));

    private static void OnCurrentPageChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs eventArgs)
    {
        var behavior = (TrennstrichBehavior)dependencyObject;
        behavior.OnCurrentPageChanged((IPage)eventArgs.OldValue, (IPage)eventArgs.NewValue);
    }

    private void OnCurrentPageChanged(IPage oldValue, IPage newValue)
    {
        if (AssociatedObject != null)
        {
            AssociatedObject.Visibility = _trennstrichVisibilityCalculator(newValue, Document);
            if (CurrentPage != null && Document != null)
            {
                ((DocumentBase)Document).PropertyChanged -= TrennstrichBehavior_PropertyChanged;
                ((DocumentBase)Document).PropertyChanged += TrennstrichBehavior_PropertyChanged;
            }
        }
    }

    public IPage CurrentPage
    {
        get => (IPage)GetValue(CurrentPageProperty);
        set => SetValue(CurrentPageProperty, value);
    }

    public TrennstrichBehavior()
    {
        _trennstrichVisibilityCalculator = TrennstrichBehaviorHelper.GetTrennstrichVisibility;
    }

    protected override void OnAttached()
    {
        AssociatedObject.Visibility = _trennstrichVisibilityCalculator(CurrentPage, Document);
        if (CurrentPage != null && Document != null)
        {
            ((DocumentBase)Document).PropertyChanged -= TrennstrichBehavior_PropertyChanged;
            ((DocumentBase)Document).PropertyChanged += TrennstrichBehavior_PropertyChanged;
        }
    }

    protected override void OnDetaching()
    {
        if (Document is DocumentBase document)
        {
            document.PropertyChanged -= TrennstrichBehavior_PropertyChanged;
        }
        base.OnDetaching();
    }

    /// <summary>
    /// Only a change of "Pages" triggers a recompute. Other property changes on the document are
    /// ignored.
    /// </summary>
    private void TrennstrichBehavior_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        if (e.PropertyName == "Pages" && AssociatedObject != null)
        {
            AssociatedObject.Visibility = _trennstrichVisibilityCalculator(CurrentPage, Document);
        }
    }
}
