// Stand-in for the helper library's string extensions.
namespace PeldeRel.HelperLibrary.Interface.ExtensionTypes
{
    public static class StringExtensions
    {
        public static bool IsNotNullOrEmpty(this string value) => !string.IsNullOrEmpty(value);
    }
}
