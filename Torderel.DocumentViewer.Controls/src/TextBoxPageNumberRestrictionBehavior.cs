/*
 * Restricts a TextBox to page numbers as the user types and clamps the number to TotalPageCount
 * when focus leaves. Each text change is checked with TextBoxPageNumberValidator. A valid number
 * becomes the new fallback, an emptied box is allowed for the moment, and any other text is
 * reverted to the last valid number. ActivePageIndex is written only when invalid text is typed
 * into an emptied box and the box falls back to the last valid number.
 */
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Xaml.Behaviors;

namespace Torderel.DocumentViewer.Controls;

public class TextBoxPageNumberRestrictionBehavior : Behavior<TextBox>
{
    private readonly TextBoxPageNumberValidator _validator;

    public TextBoxPageNumberRestrictionBehavior()
    {
        _validator = new TextBoxPageNumberValidator();
    }

    public static readonly DependencyProperty TotalPageCountProperty =
        DependencyProperty.Register("TotalPageCount", typeof(int), typeof(TextBoxPageNumberRestrictionBehavior), new PropertyMetadata());

    public int TotalPageCount
    {
        get => (int)GetValue(TotalPageCountProperty);
        set => SetValue(TotalPageCountProperty, value);
    }

    public static readonly DependencyProperty ActivePageIndexProperty =
        DependencyProperty.Register("ActivePageIndex", typeof(int), typeof(TextBoxPageNumberRestrictionBehavior), new PropertyMetadata(0));

    public int ActivePageIndex
    {
        get => (int)GetValue(ActivePageIndexProperty);
        set => SetValue(ActivePageIndexProperty, value);
    }

    protected override void OnAttached()
    {
        base.OnAttached();
        AssociatedObject.TextChanged += OnTextChanged;
        AssociatedObject.LostFocus += OnLostFocus;
    }

    protected override void OnDetaching()
    {
        base.OnDetaching();
        AssociatedObject.TextChanged -= OnTextChanged;
        AssociatedObject.LostFocus -= OnLostFocus;
    }

    private void OnTextChanged(object sender, TextChangedEventArgs e)
    {
        DiscardTextChangeIfNecessary();
    }

    private void DiscardTextChangeIfNecessary()
    {
        // Example: "7" is the last valid number and the user clears the box, so LastPageNumber
        // becomes empty. Typing "0" then restores "7" and sets ActivePageIndex to 6. Setting Text
        // here raises TextChanged again, and that pass records "7" as valid.
        if (string.IsNullOrWhiteSpace(_validator.LastPageNumber)
            && !_validator.IsValidPageNumber(AssociatedObject.Text))
        {
            _validator.LastPageNumber = _validator.LastValidPageNumber;
            AssociatedObject.Text = _validator.LastValidPageNumber;
            ActivePageIndex = int.Parse(_validator.LastValidPageNumber) - 1;
            return;
        }

        if (_validator.IsValidPageNumber(AssociatedObject.Text))
        {
            _validator.UpdateLastValidPageNumberTo(AssociatedObject.Text);
            return;
        }

        // An empty box is kept so the user can type a new number. An empty LastPageNumber marks
        // this state for the first branch.
        if (string.IsNullOrWhiteSpace(AssociatedObject.Text))
        {
            _validator.LastPageNumber = string.Empty;
            return;
        }

        DiscardAndRevert();
    }

    /// <summary>
    /// The handler is detached while reverting so the assignment does not run the checks again. For
    /// example "12a" goes back to "12".
    /// </summary>
    private void DiscardAndRevert()
    {
        AssociatedObject.TextChanged -= OnTextChanged;
        AssociatedObject.Text = _validator.LastValidPageNumber;
        AssociatedObject.TextChanged += OnTextChanged;
    }

    private void OnLostFocus(object sender, RoutedEventArgs e)
    {
        ReplaceByTotalPageCountIfNecessary();
    }

    /// <summary>
    /// Text that does not parse as an int is left as it is. With 10 pages, "15" becomes "10".
    /// </summary>
    private void ReplaceByTotalPageCountIfNecessary()
    {
        if (_validator.IsNumberGreaterThanTotalPageCount(AssociatedObject.Text, TotalPageCount))
        {
            AssociatedObject.Text = TotalPageCount.ToString(CultureInfo.InvariantCulture);
        }
    }
}
