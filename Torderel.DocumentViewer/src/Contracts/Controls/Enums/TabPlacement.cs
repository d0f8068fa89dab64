/*
 * Where the viewer shows one of its tabs (OCR, search, thumbnails, invoice, attachments); the
 * German names used by the control's defaults stand for the same places.
 */
namespace Torderel.DocumentViewer.Contracts.Controls.Enums
{
    public enum TabPlacement
    {
        Hidden = 0,
        Left,
        Right,
        Bottom,
        Top,
        Links = Left,
        Rechts = Right,
        Lower = Bottom,
        // The right sidebar (its last place), where the viewer puts the attachment tab back.
        BottomRight = Right,
    }
}
