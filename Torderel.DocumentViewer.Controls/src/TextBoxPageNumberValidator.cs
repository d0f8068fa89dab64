/*
 * Holds the page-number box's last accepted text and checks candidate text.
 * TextBoxPageNumberRestrictionBehavior uses it to decide whether to keep or revert an edit.
 */
using System.Text.RegularExpressions;

namespace Torderel.DocumentViewer.Controls;

public class TextBoxPageNumberValidator
{
    public string LastPageNumber { get; set; }
    public string LastValidPageNumber { get; set; }

    public TextBoxPageNumberValidator()
    {
        LastValidPageNumber = "1";
        LastPageNumber = "1";
    }

    public bool IsValidPageNumber(string input)
    {
        // Accepts 1 to 999999999 with no leading zero or sign. For example "42" passes, while "0",
        // "042" and "1234567890" fail.
        var regex = new Regex(@"^([1-9][0-9]{0,8})$");
        return regex.IsMatch(input);
    }

    public bool IsNumberGreaterThanTotalPageCount(string input, int totalPageCount)
    {
        if (!int.TryParse(input, out var pageNumber)) return false;
        return pageNumber > totalPageCount;
    }

    public void UpdateLastValidPageNumberTo(string text)
    {
        LastValidPageNumber = text;
        LastPageNumber = text;
    }
}
