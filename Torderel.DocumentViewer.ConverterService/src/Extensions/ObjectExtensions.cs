/*
 * Reads a public property by name from an object whose type is only known at run time (the
 * attachments handed back by the XML transformer plug-in).
 */
namespace Torderel.DocumentViewer.ConverterService.Extensions
{
    public static class ObjectExtensions
    {
        public static T GetPropertyValue<T>(this object instance, string propertyName)
        {
            var property = instance?.GetType().GetProperty(propertyName);
            return property == null ? default(T) : (T)property.GetValue(instance);
        }
    }
}
