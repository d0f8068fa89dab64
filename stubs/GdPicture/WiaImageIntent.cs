// Stand-in for GdPicture.NET's WIA image intents.
namespace TorderelGdPicture
{
    public enum WiaImageIntent
    {
        WIA_INTENT_NONE = 0,
        WIA_INTENT_IMAGE_TYPE_COLOR = 1,
        WIA_INTENT_IMAGE_TYPE_GRAYSCALE = 2,
        WIA_INTENT_IMAGE_TYPE_TEXT = 4
    }
}
