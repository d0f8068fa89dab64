/*
 * Left and Right each have a flashing variant; None is 0.
 */
namespace Torderel.DocumentViewer.Contracts.Enums
{
    /// <summary>
    /// Position des Cursors an einem Marker
    /// </summary>
    public enum MarkerCursorPosition
    {
        None = 0,
        Left = 1,
        LeftFlash = 2,
        Right = 3,
        RightFlash = 4,
        // Positions the model's full-text selection and the controls use.
        TopLeft,
        BottomLeft,
        TopRight,
        BottomRight,
        Focus,
        FocusLeft,
        NoFocusLeft,
        FocusRight,
        NoFocusRight,
        Focused,
        Middle
    }
}
